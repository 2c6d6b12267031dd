using System.Collections;

namespace Cal6320WinApp
{
	/// <summary>
	/// Meter Table class used to manage a group of meters.
	/// </summary>
	public class MeterTable
	{
		private Hashtable myList;

		public MeterTable()
		{
			myList = new Hashtable();
		}

		public Hashtable List
		{
			get { return myList;}
			set { myList = value;}
		}
	}
}
