/*
 * Holds one meter's calibration results as public string fields with no behaviour of their own: a
 * name, serial, CFDEN and wScale, then register groups keyed by the letters a, b and c, most of
 * them in three numbered copies 0 to 2.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Cal6320WinApp;
using System.Data.Odbc;
using System.Data.OleDb;
using Npgsql;
using System.ComponentModel.DataAnnotations;

namespace Cal6320WinApp
{
    /// <summary>
    /// The class has no constructor, so every field starts null, and values are kept as text just
    /// as the caller assigns them; nothing here parses or checks them.
    /// </summary>
    public class CalibrationMeterResults6320
    {
        public string name;
        public string serial;
        public string CFDEN;
        public string wScale;

        public string awg0;
        public string awg1;
        public string awg2;

        public string bwg0;
        public string bwg1;
        public string bwg2;

        public string cwg0;
        public string cwg1;
        public string cwg2;

        public string aapos0;
        public string aapos1;
        public string aapos2;

        public string bapos0;
        public string bapos1;
        public string bapos2;

        public string capos0;
        public string capos1;
        public string capos2;

        public string aphcal0;
        public string aphcal1;
        public string aphcal2;

        public string bphcal0;
        public string bphcal1;
        public string bphcal2;

        public string cphcal0;
        public string cphcal1;
        public string cphcal2;

        public string avrmsOS0;
        public string avrmsOS1;
        public string avrmsOS2;

        public string bvrmsOS0;
        public string bvrmsOS1;
        public string bvrmsOS2;

        public string cvrmsOS0;
        public string cvrmsOS1;
        public string cvrmsOS2;

        /// <summary>
        /// The current offsets, and the current scales further down, have one field per letter,
        /// unlike the voltage groups, which have three numbered copies each.
        /// </summary>
        public string airmsOS;
        public string birmsOS;
        public string cirmsOS;

        public string avrmsScale0;
        public string avrmsScale1;
        public string avrmsScale2;

        public string bvrmsScale0;
        public string bvrmsScale1;
        public string bvrmsScale2;

        public string cvrmsScale0;
        public string cvrmsScale1;
        public string cvrmsScale2;

        public string airmsScale;
        public string birmsScale;
        public string cirmsScale;

        public string avag0;
        public string avag1;
        public string avag2;

        public string bvag0;
        public string bvag1;
        public string bvag2;

        public string cvag0;
        public string cvag1;
        public string cvag2;

        /// <summary>
        /// vaScale is one field for the whole meter, like wScale at the top.
        /// </summary>
        public string vaScale;

    }
}
