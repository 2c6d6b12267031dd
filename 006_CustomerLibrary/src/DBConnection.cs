/*
 * Holds the single connection string that every query in this library reads.
 */
namespace CustomerLibrary
{
	public class DBConnection
	{
		public static string ConnectionString = "DRIVER={Microsoft Access Driver (*.mdb)};DBQ=C:\\PowerHawk\\6320\\DB\\PowerHawk6320;UID=;PWD=;";

		public DBConnection()
		{
		}
	}
}
