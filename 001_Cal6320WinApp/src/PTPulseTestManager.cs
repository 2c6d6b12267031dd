/*
 * Runs and records pulse tests of a connected unit. The window is reached only through the sink.
 * RunTests reads the settings, checks them, and opens the Fluke over GPIB when it is the
 * reference. It then calls RunOne once for each power factor and energy type pair. Each RunOne
 * builds a fresh 9320 counter and meter group, counts, judges every meter against the unit spec's
 * limit, and appends result rows. Store adds those rows to Results, writes the parameters record
 * and then one result per row to the database, and shows the stored run. CancelTest sets a flag
 * that RunTests checks before each pair. Results builds up across runs until ClearResults, and
 * ExportToCSV writes it out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cal6320WinApp.Utility;
using log4net;

namespace Cal6320WinApp
{
    /// <summary>
    /// What the pulse-test window is set to for a run.
    /// </summary>
    public class PTRunSetup
    {
        public Unit Unit;
        public string SerialNumber;
        public string Address9320;
        public int Timeout;
        /// <summary>
        /// Only FLUKE makes the manager open and drive a GPIB source; any other type counts with no
        /// source set up.
        /// </summary>
        public ReferenceMeterType MeterType;
        public int GPIBBoard;
        public byte GPIBPrimary;
        public byte GPIBSecondary;
        public PTFlukeConfig Fluke;
        /// <summary>
        /// Seconds: TestRampUp sleeps RampUpTime * 1000 ms.
        /// </summary>
        public int RampUpTime;
        /// <summary>
        /// Passed to each meter input, and also truncated to int when results are stored.
        /// </summary>
        public double MeterConstant;
        public int ReferenceConstant;
        /// <summary>
        /// Also scales each meter's expected count: PulsesToCount * MeterConstant /
        /// ReferenceConstant.
        /// </summary>
        public int PulsesToCount;
        /// <summary>The energy types each power factor is tested with.</summary>
        public List<PTEnergyTypeEnum> EnergyTypes = new List<PTEnergyTypeEnum>();
    }

    /// <summary>
    /// One meter's result at one power factor and energy type.
    /// </summary>
    public class PTResultRow
    {
        /// <summary>
        /// Empty when RunTests was given an empty run name.
        /// </summary>
        public string Run;
        public string PowerFactor;
        /// <summary>
        /// The numeric power factor, which is what the database stores; PowerFactor holds the
        /// display name.
        /// </summary>
        public float PowerFactorValue;
        public string EnergyType;
        public int Meter;
        public string Name;
        public double RawCount;
        /// <summary>
        /// Percentage error as reported by the 9320 meter; Passed compares its absolute value with
        /// Limit.
        /// </summary>
        public float Error;
        public float Limit;
        public bool Passed;
    }

    /// <summary>
    /// The pulse-test window as the test manager sees it: its settings, and where results and
    /// failures are shown.
    /// </summary>
    public class PTPulseTestUISinker
    {
        private PTPulseTest6X12Form form;

        public PTPulseTestUISinker(PTPulseTest6X12Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// Handed to each PT9320 as its owner form and used as the parent of message boxes and
        /// dialogs.
        /// </summary>
        public Form Form { get { return form; } }

        /// <summary>
        /// May throw when a setting cannot be read; both RunTests and TestRampUp catch this and
        /// report it through Failed.
        /// </summary>
        public PTRunSetup GetSetup() { return form.GetRunSetup(); }

        public void Report(string line) { form.ShowResult(line); }

        public void ShowLimits(PowerFactorType pf, PTLimits limits) { form.ShowLimits(pf, limits); }

        public void Running(bool running) { form.ShowRunning(running); }

        /// <summary>Shows the unit's pulse tests stored up to the run at `when`, that day's first.</summary>
        public void ShowStored(string serialNumber, DateTime when)
        {
            using (ResultsDlgBox results = new ResultsDlgBox(ResultsType.PulseTesting))
            {
                results.UnitSerialNumber = serialNumber;
                // The range runs from midnight of that day to the stored run's own timestamp, so
                // the run just stored is the last one shown.
                results.StartDate = when.Date;
                results.EndDate = when;
                results.ShowDialog(form);
            }
        }

        public void Failed(string message)
        {
            // Writes the message to the results view as well as showing it in a modal box, so it
            // stays in the log after the box is closed.
            Report(message);
            MessageBox.Show(form, message, "Pulse Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Runs pulse tests of the unit under test: for each power factor and energy type, sets up the
    /// Fluke (when it is the reference), has the 9320 count each enabled meter's pulses against the
    /// reference, judges each meter's error against the unit spec's limit, shows and stores the results.
    /// </summary>
    public class PTPulseTestManager
    {
        /// <summary>
        /// Used only when the parameters record cannot be inserted.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(PTPulseTestManager));

        /// <summary>The power factors, with their Fluke current phase angles.</summary>
        public static readonly SortedList PowerFactors = new SortedList {
            { PowerFactorType.PF1, new PTPowerFactor(PowerFactorType.PF1, "1.0", 1.0f, 0f) },
            { PowerFactorType.PF0_5Leading, new PTPowerFactor(PowerFactorType.PF0_5Leading, "0.5 Lead", 0.5f, -60f) },
            { PowerFactorType.PF0_866Leading, new PTPowerFactor(PowerFactorType.PF0_866Leading, "0.866 Lead", 0.866f, -30f) },
            { PowerFactorType.PF0_5Lagging, new PTPowerFactor(PowerFactorType.PF0_5Lagging, "0.5 Lag", 0.5f, 60f) },
            { PowerFactorType.PF0Reactive, new PTPowerFactor(PowerFactorType.PF0Reactive, "0 Reactive", 0f, 90f) },
        };

        private PTPulseTestUISinker sink;
        private PTEnergyTypePresets energyTypes = new PTEnergyTypePresets();
        /// <summary>
        /// Written by CancelTest while RunTests pumps messages, and read before each power factor
        /// and energy type run.
        /// </summary>
        private bool cancelRequested;

        /// <summary>The results of the runs since the window opened or was last cleared.</summary>
        public List<PTResultRow> Results { get; private set; }

        public PTPulseTestManager(PTPulseTestUISinker sink)
        {
            this.sink = sink;
            Results = new List<PTResultRow>();
        }

        /// <summary>
        /// Runs the test at each power factor in turn (a run named runName, at the coil position
        /// coil), and stores it: PulseTestParameters with whether all passed, PulseTestResults per
        /// meter. Returns true when every meter passed.
        /// </summary>
        public bool RunTests(string runName, PTCoilPosition coil, params PowerFactorType[] pfs)
        {
            PTRunSetup setup;
            try
            {
                setup = sink.GetSetup();
            }
            catch (Exception e)
            {
                sink.Failed("Check the test settings: " + e.Message);
                return false;
            }
            // These checks run before any hardware is opened, so a rejected run leaves the Fluke
            // and the 9320 untouched.
            if (setup.Unit == null)
            {
                sink.Failed("No unit is connected.");
                return false;
            }
            if (string.IsNullOrEmpty(setup.Address9320))
            {
                sink.Failed("Choose the 9320 to count with.");
                return false;
            }
            if (setup.EnergyTypes.Count == 0)
            {
                sink.Failed("The Fluke has no setting for apparent energy; choose Active, Reactive or All.");
                return false;
            }
            if (pfs.Length == 0)
            {
                sink.Failed("Check at least one power factor.");
                return false;
            }
            // Returns null for a non-Fluke reference as well, so only a failed open, which
            // OpenFluke has already reported, stops the run here.
            GPIB fluke = OpenFluke(setup);
            if (setup.MeterType == ReferenceMeterType.FLUKE && fluke == null)
                return false;

            // Cleared here so that a cancel from an earlier run does not stop this one.
            cancelRequested = false;
            sink.Running(true);
            // Stored to the second, so that its result rows match it.
            DateTime when = Var.ToWholeSecond(DateTime.Now);
            List<PTResultRow> rows = new List<PTResultRow>();
            // The &= does not short-circuit, so later runs still execute after a failing one; one
            // failure fails the unit.
            bool passed = true;
            try
            {
                foreach (PowerFactorType pf in pfs)
                {
                    foreach (PTEnergyTypeEnum et in setup.EnergyTypes)
                    {
                        // Lets a click on Cancel through between runs.
                        Application.DoEvents();
                        // The break leaves only the energy-type loop, but every later power factor
                        // hits it at its first check, so no further run starts.
                        if (cancelRequested)
                            break;
                        passed &= RunOne(runName, coil, setup, fluke, (PTPowerFactor)PowerFactors[pf],
                                         (PTEnergyType)energyTypes.getStandardEnergyTypes()[et], rows);
                    }
                }
            }
            finally
            {
                // Restores the window even when RunOne throws; the exception then leaves RunTests
                // without anything being stored.
                sink.Running(false);
            }
            // A cancelled test returns before Store, so rows from runs already completed are
            // neither added to Results nor written to the database.
            if (cancelRequested)
            {
                sink.Report("Test cancelled.");
                return false;
            }
            sink.Report(passed ? "Unit PASSED the pulse test." : "Unit FAILED the pulse test.");
            Store(setup, when, passed, rows);
            return passed;
        }

        private GPIB OpenFluke(PTRunSetup setup)
        {
            // A null return here means "no source", not a failure; RunTests tells the two apart by
            // MeterType.
            if (setup.MeterType != ReferenceMeterType.FLUKE)
                return null;
            GPIB fluke = new GPIB(setup.GPIBBoard, setup.GPIBPrimary, setup.GPIBSecondary);
            if (!fluke.Open())
            {
                sink.Failed("Could not open the Fluke on the GPIB: " + fluke.Results);
                return null;
            }
            fluke.RampUpTime = setup.RampUpTime;
            return fluke;
        }

        private bool RunOne(string runName, PTCoilPosition coil, PTRunSetup setup, GPIB fluke, PTPowerFactor pf, PTEnergyType et, List<PTResultRow> rows)
        {
            // The limits come from the unit's spec, keyed by power factor; reactive runs use the
            // Reactive limit and all others use the Active one.
            PTLimits limits = (PTLimits)setup.Unit.UnitSpec.getFactoryPulseTestLimits()[pf.getType()];
            sink.ShowLimits(pf.getType(), limits);
            float limit = et.getType() == PTEnergyTypeEnum.REACTIVE ? limits.Reactive : limits.Active;

            PT9320 counter = new PT9320(sink.Form, setup.Address9320);
            counter.setPulsesToCount(setup.PulsesToCount);
            counter.setReferenceMeterPulseConstant(setup.ReferenceConstant);
            counter.setTimeout(setup.Timeout);
            string failure = null;
            // The closure keeps the last failure event's message; a thrown exception below
            // overwrites it.
            counter.PTEventHandler += (e) => failure = e.getMessage();

            PTPulseTestMeterGroup group = new PTPulseTestMeterGroup();
            group.CoilPos = coil;
            // Any coil position other than NONE asks for the results to be split by coil.
            group.SplitResults = coil != PTCoilPosition.NONE;
            List<Meter> meters = setup.Unit.CircuitsInfo;
            // The unit's n-th circuit is counted on the 9320's meter input n.
            for (int i = 0; i < meters.Count && i < 20; i++)
            {
                if (!meters[i].Enabled)
                    continue;
                group.addMeter(new PTMeterPoint(i + 1, meters[i].Name));
                counter.configureMeter(i + 1, true, setup.MeterConstant,
                                       setup.PulsesToCount * setup.MeterConstant / setup.ReferenceConstant);
            }

            // Heading such as "Run A, PF 0.5 Lead, <energy type>:"; an empty run name drops the
            // "Run A, " part.
            sink.Report(string.Format("{0}PF {1}, {2}:", runName == "" ? "" : runName + ", ", pf.getName(), et.getName()));
            try
            {
                if (fluke != null)
                {
                    fluke.setCommonPulseTestingParameters(setup.Fluke, counter);
                    fluke.setPowerFactorAndEnergyType(setup.Fluke, pf, et);
                }
                // With no Fluke, PerformTest receives null and counts against whatever source is
                // already running.
                counter.PerformTest(fluke, setup.Fluke, group);
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            finally
            {
                // Output is switched off after every run, even a failed one, so the source is
                // never left energised between runs.
                if (fluke != null)
                    fluke.Write("OUTP:STAT OFF");
            }
            // A failure from either the event or an exception fails the whole run and adds no rows
            // for it.
            if (failure != null)
            {
                sink.Failed("The pulse test at PF " + pf.getName() + " failed: " + failure);
                return false;
            }

            bool allPassed = true;
            foreach (PTMeterPoint point in group.getMeters())
            {
                PT9320Meter m = counter.getMeter(point.getDisplayIndex());
                // A meter passes only if the group and the meter both count as reliable and
                // |error| is within the limit. With a limit of 0.5, -0.42% passes and -0.51%
                // fails.
                bool ok = group.getIsReliable() && m.IsReliable && Math.Abs(m.PercentageError) <= limit;
                point.addResult(ok ? TestResult.PASSED : TestResult.FAILED);
                allPassed &= ok;
                rows.Add(new PTResultRow { Run = runName, PowerFactor = pf.getName(), PowerFactorValue = pf.getPowerFactor(), EnergyType = et.getName(), Meter = m.Meter,
                    Name = point.getName(), RawCount = m.RawCount, Error = m.PercentageError, Limit = limit, Passed = ok });
                sink.Report(string.Format("  Meter {0,2} {1,-12} count {2,8}  error {3,8:0.000}%  limit +/-{4:0.0##}%  {5}",
                    m.Meter, point.getName(), m.RawCount, m.PercentageError, limit, ok ? "PASS" : "FAIL"));
            }
            return allPassed;
        }

        private void Store(PTRunSetup setup, DateTime when, bool passed, List<PTResultRow> rows)
        {
            // Added before the database writes, so the CSV export includes these rows even when
            // storing fails.
            Results.AddRange(rows);
            DBPulseTestParameters parameters = new DBPulseTestParameters(setup.SerialNumber, when, passed, setup.Fluke.getWarmup(), setup.PulsesToCount);
            if (!parameters.Insert())
            {
                log.Error("Storing the pulse test of " + setup.SerialNumber + ": " + parameters.Msg);
                sink.Report("The results were not stored: " + parameters.Msg);
                return;
            }
            DBPulseTestResults results = new DBPulseTestResults(setup.SerialNumber, when);
            // Rows go in one by one under the same serial number and timestamp; the first failed
            // insert stops the loop, and rows already inserted stay.
            foreach (PTResultRow row in rows)
            {
                if (!results.Insert(row.Meter, (int)setup.MeterConstant, row.PowerFactorValue, row.Error))
                {
                    sink.Report("The results were not stored: " + results.Msg);
                    return;
                }
            }
            // Reached only when the parameters record and every row were stored.
            sink.ShowStored(setup.SerialNumber, when);
        }

        /// <summary>
        /// Switches the Fluke's output on for the ramp-up time at the window's voltage and
        /// current (power factor 1.0, active energy), then off again.
        /// </summary>
        public void TestRampUp()
        {
            PTRunSetup setup;
            try
            {
                setup = sink.GetSetup();
            }
            catch (Exception e)
            {
                sink.Failed("Check the test settings: " + e.Message);
                return;
            }
            // Unlike RunTests, this needs the Fluke, because it only drives the source.
            if (setup.MeterType != ReferenceMeterType.FLUKE)
            {
                sink.Failed("The ramp-up test needs the Fluke as the reference.");
                return;
            }
            GPIB fluke = OpenFluke(setup);
            if (fluke == null)
                return;
            // The counter is built only so the common Fluke parameters can be set from it; it
            // never counts here.
            PT9320 counter = new PT9320(sink.Form, setup.Address9320);
            counter.setPulsesToCount(setup.PulsesToCount);
            counter.setReferenceMeterPulseConstant(setup.ReferenceConstant);
            try
            {
                fluke.setCommonPulseTestingParameters(setup.Fluke, counter);
                fluke.setPowerFactorAndEnergyType(setup.Fluke, (PTPowerFactor)PowerFactors[PowerFactorType.PF1],
                                                  (PTEnergyType)energyTypes.getStandardEnergyTypes()[PTEnergyTypeEnum.ACTIVE]);
                if (!fluke.Write("OUTP:STAT ON"))
                    throw new Exception("Unable to enable Power!");
                // Blocks the UI thread for the whole ramp-up, so Cancel and repaints wait until it
                // ends.
                Thread.Sleep(setup.RampUpTime * 1000);
                sink.Report("Ramp-up of " + setup.RampUpTime + " s done.");
            }
            catch (Exception e)
            {
                sink.Failed("The ramp-up test failed: " + e.Message);
            }
            finally
            {
                // Runs after a failure as well, so the output is always switched off at the end.
                fluke.Write("OUTP:STAT OFF");
            }
        }

        /// <summary>Stops a run after its current power factor.</summary>
        public void CancelTest()
        {
            // Has an effect only while RunTests is pumping messages, and only at its next check
            // between runs.
            cancelRequested = true;
        }

        /// <summary>Forgets the results of the runs so far.</summary>
        public void ClearResults()
        {
            Results.Clear();
        }

        /// <summary>
        /// Writes the results so far to a CSV file, one row per meter and run.
        /// </summary>
        public void ExportToCSV(string fileName)
        {
            // An existing file of that name is overwritten.
            using (StreamWriter w = new StreamWriter(fileName))
            {
                w.WriteLine("Run,Power Factor,Energy Type,Meter,Name,Raw Count,% Error,Limit,Result");
                foreach (PTResultRow r in Results)
                    w.WriteLine(string.Join(",", r.Run, r.PowerFactor, r.EnergyType, r.Meter, r.Name, r.RawCount,
                        r.Error.ToString(CultureInfo.InvariantCulture), r.Limit.ToString(CultureInfo.InvariantCulture), r.Passed ? "PASS" : "FAIL"));
            }
        }
    }
}
