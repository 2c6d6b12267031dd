using System.Collections;

//Powertools Class to store and manage PowerTools energy types presets

namespace Cal6320WinApp
{
	/// <summary>
	/// Holds the fixed set of energy types, each paired with the instrument command that selects
	/// it, keyed by type.
	/// </summary>
	public class PTEnergyTypePresets
	{
		private SortedList standardEnergyTypes;
		public PTEnergyTypePresets()
		{
			PTEnergyType PTEC;

			standardEnergyTypes = new SortedList();
			// SortedList rejects duplicate keys, so each PTEnergyTypeEnum value may be added only
			// once.
			PTEC = new PTEnergyType("Active", PTEnergyTypeEnum.ACTIVE, "SOUR:ENER:UNIT REAL");
			PTEC.setEnabled(true);
			standardEnergyTypes.Add(PTEC.getType(), PTEC);
			PTEC = new PTEnergyType("Reactive", PTEnergyTypeEnum.REACTIVE, "SOUR:ENER:UNIT REAC");
			PTEC.setEnabled(true);
			standardEnergyTypes.Add(PTEC.getType(), PTEC);
		}

		/// <summary>
		/// Sets all presets to be enabled or disabled
		/// </summary>
		/// <param name="f"></param>
		public void setAllEnabled(bool f)
		{
			// Iterates by index because the values are stored untyped in a non-generic SortedList.
			for (int i = 0; i < standardEnergyTypes.Count; i++)
				((PTEnergyType)standardEnergyTypes.GetByIndex(i)).setEnabled(f);
		}

		public SortedList getStandardEnergyTypes()
		{
			return standardEnergyTypes;
		}


	}
}
