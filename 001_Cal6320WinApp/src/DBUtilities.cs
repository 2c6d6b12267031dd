/*
 * Declares DBUtilities, which has only an empty constructor and holds no state.
 */
using System.Windows.Forms;
using System.Data.Odbc;

namespace Cal6320WinApp
{
    public class DBUtilities
    {
        public DBUtilities()
        {
        }
    }
}
