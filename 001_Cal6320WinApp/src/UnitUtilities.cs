using System;
using System.Collections;
using System.Windows.Forms;

namespace Cal6320WinApp
{
    /// <summary>
    /// Contains utilties related to units and meters.
    /// </summary>
    public class UnitUtilities
    {
        protected ArrayList models;
        protected ArrayList phases;

        /// <summary>
        /// Initializes a new instance of the UnitUtilities class
        /// </summary>
        protected UnitUtilities()
        {
            models = new ArrayList();
            phases = new ArrayList();

            // initializes the phases collection with the values 'A', 'B', 'C' 
            // to set up a rotation of probe phases		
            phases.Add('A');
            phases.Add('B');
            phases.Add('C');
        }

        /// <summary>
        /// Matches the exact four-digit text only. Any other input, including a full model number
        /// like "6212-1P-12" or a different case, yields UnitType.Unknown.
        /// </summary>
        public UnitType getUnitType(string u)
        {
            if (u == "6320")
                return UnitType.Unit_6320;
            if (u == "6420")
                return UnitType.Unit_6420;
            if (u == "3350")
                return UnitType.Unit_3350;
            if (u == "6212")
                return UnitType.Unit_6212;
            if (u == "6312")
                return UnitType.Unit_6312;
            if (u == "6412")
                return UnitType.Unit_6412;

            return UnitType.Unknown;
        }
        /// <summary>
        /// Throws if models is empty, because setting SelectedIndex to 0 on an empty list is out of
        /// range.
        /// </summary>
        public void addModelNumbers(ComboBox cb)
        {
            // clear combobox options
            cb.Items.Clear();

            // add model numbers to combobox options
            for (int i = 0; i < models.Count; i++)
            {
                cb.Items.Add(models[i]);
            }

            // select first entry in combobox
            cb.SelectedIndex = 0;
        }




        /// <summary>
        /// Sets -1 (no selection) when the unit's model number is not in this class's model list.
        /// </summary>
        public void setSelectedModelNumberIndex(Unit unit, ComboBox cb)
        {
            cb.SelectedIndex = models.IndexOf(unit.ConfigurationInfo.ModelNumber);
        }



        /// <summary>
        /// Requires a valid selection. With SelectedIndex -1 the ArrayList indexer throws. The
        /// combobox order must match the models order, which holds when the box was filled by
        /// addModelNumbers.
        /// </summary>
        public void setSelectedModelNumber(ComboBox cb, Unit unit)
        {
            unit.ConfigurationInfo.ModelNumber = (string)models[cb.SelectedIndex];
        }




        /// <summary>
        /// Creates a configuration of meters for a unit.  The passed in arguments
        /// control the creation of the meters.
        /// </summary>
        /// <param name="numberOfMeters">number of meters the unit should have</param>
        /// <param name="probesPerMeter">number of probes to assign to each meter</param>
        /// <param name="phaseModulus">based on the number of probes to assign per meter,
        /// determines the number of phases to rotate</param>
        protected void createMeters(Unit unit, int numberOfMeters, int probesPerMeter, int phaseModulus, MeterType mt)
        {

            int phaseIndex = 0;
            Meter meter = null;
            Probe probe = null;

            //Clear the table.
            unit.CircuitsInfo.Clear();

            // create a specified number of meters
            for (int i = 0; i < numberOfMeters; i++)
            {
                //Create the meter number.
                int meterNumber = i + 1;

                // create a new meter
                meter = new Meter();

                // assign a number to the meter
                meter.Number = i;

                // assign a name to the meter
                meter.Name = "Meter " + meterNumber;

                meter.Type = mt;

                // create a specified number of probes
                for (int j = 0; j < probesPerMeter; j++)
                {
                    // create a new probe
                    probe = new Probe(ProbeType.Main);

                    // set probe number
                    probe.Number = j + 1;

                    // set current for probe
                    probe.Current = 200;

                    // use modded index to rotate phases
                    probe.Phase = phases[phaseIndex % phaseModulus].ToString();
                
                    // Probes are keyed by their one-based number, so numbers must stay unique
                    // within one meter.
                    meter.Probes.Add(probe);
                    phaseIndex += 1;
                }

                unit.CircuitsInfo.Add(meter);

            }
        }

        /// <summary>
        /// Looks records up by serial number, so ConfigurationInfo.SerialNumber must be set before
        /// this is called.
        /// </summary>
        public void retrieveManufacturingInfo(Unit unit)
        {

            unit.ManufacturingInfo.DaughterAssembly.retrieveDBValues(unit.ConfigurationInfo.SerialNumber);
            unit.ManufacturingInfo.MainAssembly.retrieveDBValues(unit.ConfigurationInfo.SerialNumber);
            unit.ManufacturingInfo.MechanicalAssembly.retrieveDBValues(unit.ConfigurationInfo.SerialNumber);
        }
    }
}
