using System;
using System.Collections;

namespace Cal6320WinApp
{
    /// <summary>
    /// The ADE7754 energy chip registers the calibration reads and writes.
    /// </summary>
    public enum RegNumber
    {
        AWG,
        BWG,
        CWG,
        APHCAL,
        BPHCAL,
        CPHCAL,
        AAPOS,
        BAPOS,
        CAPOS,
        WATMODE,
        RSTATUS,
        LAENERGY,
        CFDEN,
        LINCYC
    }

    /// <summary>
    /// One ADE7754 register and the value to write to it or last read from it.
    /// </summary>
    public class Register
    {
        public RegNumber Number { get; private set; }
        public int Value { get; set; }

        public Register(RegNumber number)
        {
            Number = number;
        }

        /// <summary>
        /// Reads the register of the given chip; the unit replies "Get_Register,0,1,value".
        /// </summary>
        public static string GetCommand(short chip, Register register)
        {
            return "<Get_Register>" + chip + "," + register.Number + "</Get_Register>";
        }

        /// <summary>
        /// Writes the register's value to the given chip.
        /// </summary>
        public static string SetCommand(short chip, Register register)
        {
            return "<Set_Register>" + chip + "," + register.Number + "," + register.Value + "</Set_Register>";
        }
    }

    /// <summary>
    /// The ADE7754 register set, one Register per RegNumber, all at 0.
    /// </summary>
    public class Registers
    {
        public Hashtable List { get; private set; }

        public Registers()
        {
            List = new Hashtable();
            foreach (RegNumber number in Enum.GetValues(typeof(RegNumber)))
            {
                List.Add(number, new Register(number));
            }
        }
    }
}
