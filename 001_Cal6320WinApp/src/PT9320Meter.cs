/*
 * Holds the state of one meter position: its number, its enable and active flags, its constant,
 * the raw count read, the expected count, the percentage error and a reliability flag. The
 * constructor takes four of these from the caller and gives the rest fixed starting values.
 */
namespace Cal6320WinApp
{
    public class PT9320Meter
    {
        int meter;
        bool enable;
        double constant;
        double rawCount;
        /// <summary>
        /// Stored as float while the counts and the constant are double, so a double result must be
        /// cast and loses precision here.
        /// </summary>
        float percentageError;
        bool reliable;
        double expectedCountTest;
        bool isActive;

        public int Meter
        {
            get { return meter; }
            set { meter = value; }
        }

        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public double Constant
        {
            get { return constant; }
            set { constant = value; }
        }

        public double RawCount
        {
            get { return rawCount; }
            set { rawCount = value; }
        }

        public float PercentageError
        {
            get { return percentageError; }
            set { percentageError = value; }
        }

        public bool IsReliable
        {
            get { return reliable; }
            set { reliable = value; }
        }

        public double ExpectedCountTest
        {
            get { return expectedCountTest; }
            set { expectedCountTest = value; }
        }

        /// <summary>
        /// Backed by isActive and separate from Enable; the constructor fills the two flags from
        /// different arguments, so they can differ.
        /// </summary>
        public bool active
        {
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// RawCount starts at 0, PercentageError and ExpectedCountTest start at -1, and IsReliable
        /// starts true, so a new meter reads as reliable before any count is taken.
        /// </summary>
        public PT9320Meter(int m, bool e, double c, bool a)
        {
            this.Meter = m;
            this.Enable = e;
            this.Constant = c;
            this.RawCount = 0;
            this.PercentageError = -1;
            this.active = a;
            this.ExpectedCountTest = -1;
            this.IsReliable = true;
        }
    }
}
