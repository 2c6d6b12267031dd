namespace Cal6320WinApp
{
	public class PTPulseTest
	{
		PTModelSpec model;
		string name;
		/// <summary>
		/// Held as an untyped list; resetTestResults casts every element to PTPulseTestMeterGroup,
		/// so anything else added through getMeterGroups makes the reset throw.
		/// </summary>
		System.Collections.ArrayList meterGroups; // array of PTPulseTestMeterGroup	
		
		public PTPulseTest (string n, PTModelSpec m)
		{
			model = m;
			name = n;
			meterGroups = new System.Collections.ArrayList();
		}
		
		public void addMeterGroup(PTPulseTestMeterGroup mg) {
			meterGroups.Add(mg);
		}
		
		/// <summary>
		/// Hands out the live list, so callers' changes alter this test's groups.
		/// </summary>
		public System.Collections.ArrayList getMeterGroups() {
			return meterGroups;
		}
		
		public PTModelSpec getModel() {
			return model;
		}
		
		public string getName() {
			return name;
		}
		
		public override string ToString()
		{
			// Gives the type name, not the test's name.
			return base.ToString ();
		}
		
		public void resetTestResults() {
			for (int i = 0; i < meterGroups.Count; i++) {
				PTPulseTestMeterGroup group = (PTPulseTestMeterGroup)meterGroups[i];
				group.resetTestResults();
			}
		}
	}
}
