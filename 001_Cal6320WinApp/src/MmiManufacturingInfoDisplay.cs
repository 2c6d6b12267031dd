/*
 * Shows a unit's manufacturing information. The constructor keeps six text boxes owned by the
 * caller, and populate copies the three part numbers, revision letter, revision ID and serial
 * number from an MmiInfo into them, one value per box.
 */
namespace Cal6320WinApp
{
    using System.Windows.Forms;

    public class MmiManufacturingInfoDisplay
    {
        private TextBox partNumber1;
        private TextBox partNumber2;
        private TextBox partNumber3;
        private TextBox revLetter;
        private TextBox revID;
        private TextBox serialNumber;
        public MmiManufacturingInfoDisplay(TextBox pn1, TextBox pn2, TextBox pn3, TextBox rl, TextBox rn, TextBox sn)
        {
            partNumber1 = pn1;
            partNumber2 = pn2;
            partNumber3 = pn3;
            revLetter = rl;
            revID = rn;
            serialNumber = sn;
        }
        /// <summary>
        /// Overwrites every box on each call; a null mi throws on the first getter.
        /// </summary>
        public void populate(MmiInfo mi)
        {
            partNumber1.Text = mi.getPartNumber1();
            partNumber2.Text = mi.getPartNumber2();
            partNumber3.Text = mi.getPartNumber3();
            revLetter.Text = mi.getRevisionLetter();
            revID.Text = mi.getRevisionID();
            serialNumber.Text = mi.getSerialNumber();

        }
    }
}
