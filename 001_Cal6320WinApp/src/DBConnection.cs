/*
 * Resolves the location of an Access database and builds an ODBC connection string for it. The
 * constructor reads Configuration.xml from the application's base directory. When a DorsaroPowerDB
 * element exists, its text replaces the shared static path. A failed load is logged, and the path
 * already held is kept. The connection string is built in finally, so it is set whether or not the
 * file could be read.
 */
using System;
using System.Xml;
using System.Configuration;
using System.Data.Odbc;
using System.Security.Cryptography;
using log4net;

namespace Cal6320WinApp
{
    public class DBConnection
    {
        /// <summary>
        /// Static, so a path read by one instance stays in effect for every later instance and for
        /// getDBLocation, even if a later configuration load fails.
        /// </summary>
        private static string DB = @"C:\PowerHawk\6320\DB\PowerHawk6320";
        public readonly string ConnectionString = string.Empty;
        private static readonly ILog log = LogManager.GetLogger (typeof (DBConnection));
        public DBConnection ()
        {
            try
            {

                XmlDocument xDoc = new XmlDocument ();
                XmlNode tDBNode = null;

                // Path.Combine: a base directory need not end with a separator (under a test
                // runner's application domain it doesn't).
                string filepath = System.IO.Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "Configuration.xml");
                xDoc.Load (filepath);
                tDBNode = xDoc.SelectSingleNode ("//DorsaroPowerDB");
                if (tDBNode != null)
                {
                    DB = tDBNode.InnerText;
                }
            }

           catch (Exception ex)
           {
               log.Error ("DBConnection threw an exception and did not construct properly.", ex);
           }
            finally
            {
                // With a missing or unreadable file this still produces a string, built from the
                // default path; UID and PWD are left blank.
                ConnectionString = "DRIVER={Microsoft Access Driver (*.mdb)};" + "DBQ=" + DB + ";UID=;PWD=;";
            }
        }

        public string getDBLocation ()
        {
            return DB;
        }

        /// <summary>
        /// ODBC binds parameters by position, so callers must add them in the same order as the ?
        /// markers in the command text; the name does not choose the marker.
        /// </summary>
        public static void AddSqlParameter (OdbcCommand cmd, string parmName, object parmValue, OdbcType parmType)
        {
            OdbcParameter p = new OdbcParameter (parmName, parmType);
            p.Value = parmValue;
            cmd.Parameters.Add (p);
        }
    }
}
