/*
 * Drives a Windows Forms wiring display for a pulse test. Meter-point labels sit on the left,
 * current-transformer labels on the right, and each CT has a pair of wire-colour labels; all of
 * them are keyed by display index. The form registers its labels through addLeftRight and
 * addLeftRightWire. configure then fills names and wire colours from a PTModelSpec and shows a
 * second set of panels when any meter index exceeds 25. highLight colours labels with a meter
 * group's test results, and removeHighLights clears those colours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Cal6320WinApp
{
    public class PTUnitMeterDisplay
    {
        /// <summary>
        /// Keyed by integer display index: meter labels on the left, CT labels on the right, and
        /// black-lead and white-lead labels in the two wire lists.
        /// </summary>
        SortedList leftPanelLabels;
        SortedList rightPanelLabels;
        SortedList leftWireLabels;
        SortedList rightWireLabels;

        Panel meterPoints2;
        Panel probes2;
        Panel wires2;
        Label blackLabel;
        Label whiteLabel;

        private static readonly ILog log = LogManager.GetLogger(typeof(PTUnitMeterDisplay));

        // trick to move a connection to bottom
        Label lastMeter;
        Label lastProbe;
        Label lastBlack;
        Label lastWhite;

        public PTUnitMeterDisplay(Panel mp, Panel pr, Panel w, Label bl, Label wl)
        {
            leftPanelLabels = new SortedList();
            rightPanelLabels = new SortedList();
            leftWireLabels = new SortedList();
            rightWireLabels = new SortedList();

            meterPoints2 = mp;
            probes2 = pr;
            wires2 = w;
            blackLabel = bl;
            whiteLabel = wl;
        }

        /// <summary>
        /// SortedList.Add throws on a duplicate key, so each index can be registered only once.
        /// </summary>
        public void addLeftRight(int index, Label l, Label r)
        {
            leftPanelLabels.Add(index, l);
            rightPanelLabels.Add(index, r);
            if (index == 25)
            {
                lastMeter = l;
                lastProbe = r;
            }
        }

        public void addLeftRightWire(int index, Label l, Label r)
        {
            leftWireLabels.Add(index, l);
            rightWireLabels.Add(index, r);
            if (index == 25)
            {
                lastBlack = l;
                lastWhite = r;
            }
        }

        /// <summary>
        /// Expects labels at every index from 1 to 50; a missing index comes back null and setting
        /// its Text throws.
        /// </summary>
        public void clearAll()
        {
            for (int i = 1; i <= 50; i++)
            {
                Label l = (Label)leftPanelLabels[i];
                Label r = (Label)rightPanelLabels[i];
                Label lw = (Label)leftWireLabels[i];
                Label rw = (Label)rightWireLabels[i];
                l.Text = "";
                r.Text = "";
                lw.Text = "";
                rw.Text = "";
            }
        }

        /// <summary>
        /// Clears all text first so names from a previous model do not linger; after that, labels
        /// are only made visible, apart from the hiding pass below.
        /// </summary>
        public void configure(PTModelSpec model)
        {
            bool needsSecondPanels = false;
            clearAll();
            SortedList meters = model.Meters;
            int rightCount = 0;
            for (int i = 0; i < meters.Count; i++)
            {
                PTMeterPoint m = (PTMeterPoint)meters.GetByIndex(i);
                Label l = (Label)leftPanelLabels[m.getDisplayIndex()];
                l.Text = m.getName();
                l.Visible = true;
                if (m.getDisplayIndex() > 25) needsSecondPanels = true;

                ArrayList ctList = m.getCTList();
                for (int j = 0; j < ctList.Count; j++)
                {
                    // Counted before the null check, so a CT whose display index has no label
                    // still advances rightCount.
                    rightCount++;
                    PTCurrentTransformer c = (PTCurrentTransformer)ctList[j];
                    Label r = (Label)rightPanelLabels[c.getDisplayIndex()];
                    // A CT index that has no registered label is logged and skipped, and its wire
                    // labels are left untouched.
                    if (r == null)
                    {
                        log.ErrorFormat("CT index is out of range for supported CT. The display index {0} does not exist.", c.getDisplayIndex());
                        continue;
                    }
                    r.Visible = true;
                    r.Text = c.getName();

                    Label lw = (Label)leftWireLabels[c.getDisplayIndex()];
                    Label rw = (Label)rightWireLabels[c.getDisplayIndex()];
                    lw.Visible = true;
                    rw.Visible = true;
                    lw.BackColor = getColor(c.getBlackLead());
                    rw.BackColor = getColor(c.getWhiteLead());
                }
            }
            // For a model whose name lacks "6320", every index after the total CT count is hidden;
            // with 3 CTs and 50 registered labels, indices 4 to 50 are hidden.
            if (!model.Name.Contains("6320"))
            {
                // remove all other meter/wiring points not in varset
                for (int i = rightCount + 1; i <= leftPanelLabels.Count; i++)
                {
                    ((Label)leftPanelLabels[i]).Visible = false;
                    ((Label)rightPanelLabels[i]).Visible = false;
                    ((Label)leftWireLabels[i]).Visible = false;
                    ((Label)rightWireLabels[i]).Visible = false;
                }
            }
            // The index-25 labels follow the second panels: they are shown with them when a meter
            // sits above 25 and hidden otherwise.
            if (needsSecondPanels)
            {
                blackLabel.Visible = true;
                whiteLabel.Visible = true;
                meterPoints2.Visible = true;
                probes2.Visible = true;
                wires2.Visible = true;
                lastMeter.Visible = true;
                lastProbe.Visible = true;
                lastBlack.Visible = true;
                lastWhite.Visible = true;
            }
            else
            {
                blackLabel.Visible = false;
                whiteLabel.Visible = false;
                meterPoints2.Visible = false;
                probes2.Visible = false;
                wires2.Visible = false;
                lastMeter.Visible = false;
                lastProbe.Visible = false;
                lastBlack.Visible = false;
                lastWhite.Visible = false;
            }
        }

        /// <summary>
        /// Because result is declared outside the loop, a combined result not in the switch keeps
        /// the previous meter's colour, or LightSteelBlue for the first meter.
        /// </summary>
        public void highLight(PTPulseTestMeterGroup mg)
        {
            ArrayList ml = mg.getMeters();
            Color result = Color.LightSteelBlue;
            for (int i = 0; i < ml.Count; i++)
            {
                PTMeterPoint m = (PTMeterPoint)ml[i];
                Label l = (Label)leftPanelLabels[m.getDisplayIndex()];
                switch (m.getCombinedResult())
                {
                    case TestResult.FAILED: result = Color.Firebrick; break;
                    case TestResult.MIXED: result = Color.DarkOrange; break;
                    case TestResult.PASSED: result = Color.SeaGreen; break;
                    case TestResult.UNKNOWN: result = Color.LightSteelBlue; break;
                }
                // An unreliable group turns only the meter label DodgerBlue; its CT labels still
                // get the result colour below.
                if (mg.getIsReliable()) l.BackColor = result;
                else l.BackColor = Color.DodgerBlue;
                ArrayList ctl = m.getCTList();
                for (int j = 0; j < ctl.Count; j++)
                {
                    PTCurrentTransformer c = (PTCurrentTransformer)ctl[j];
                    Label r = (Label)rightPanelLabels[c.getDisplayIndex()];
                    // A group with no coil position colours every CT, otherwise only CTs at the
                    // group's position; a shorted CT ends MediumSlateBlue because that check runs
                    // last.
                    if (mg.getCoilPosition() == PTCoilPosition.NONE)
                    {
                        r.BackColor = result;
                    }
                    else if (c.getCoilPosition() == mg.getCoilPosition())
                    {
                        r.BackColor = result;
                    }
                    if (c.getShorted())
                    {
                        r.BackColor = Color.MediumSlateBlue;
                    }
                }
            }
        }

        /// <summary>
        /// Resets meter and CT labels at indices 1 to 50 to transparent; the wire-label colours set
        /// by configure are left as they are.
        /// </summary>
        public void removeHighLights()
        {
            for (int i = 1; i <= 50; i++)
            {
                Label l = (Label)leftPanelLabels[i];
                Label r = (Label)rightPanelLabels[i];
                l.BackColor = Color.Transparent;
                r.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Any WIRE value not listed falls through to Salmon.
        /// </summary>
        private Color getColor(WIRE w)
        {
            Color c = Color.Salmon;
            switch (w)
            {
                case WIRE.BLACK: c = Color.Black; break;
                case WIRE.BLUE: c = Color.RoyalBlue; break;
                case WIRE.BROWN: c = Color.SaddleBrown; break;
                case WIRE.GREEN: c = Color.Green; break;
                case WIRE.ORANGE: c = Color.Orange; break;
                case WIRE.RED: c = Color.Red; break;
                case WIRE.WHITE: c = Color.White; break;
                case WIRE.YELLOW: c = Color.Yellow; break;
            }
            return c;
        }

    }
}
