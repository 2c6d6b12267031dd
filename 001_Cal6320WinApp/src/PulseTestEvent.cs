/*
 * Pairs a PulseTestEventType with a message string; both are fixed by the constructor and read
 * back through two getters.
 */
namespace Cal6320WinApp
{
    public class PulseTestEvent
    {
        private PulseTestEventType eventType;
        private string message;
        public PulseTestEvent(PulseTestEventType t, string msg)
        {
            eventType = t;
            message = msg;
        }

        public PulseTestEventType getEventType()
        {
            return eventType;
        }

        public string getMessage()
        {
            return message;
        }
    }
}
