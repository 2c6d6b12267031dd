/*
 * Sets positions, captions, tooltips and click or change handlers for the meter point, probe and
 * manufacturing tab controls; only the product combo and info grid are constructed here.
 */
namespace Cal6320WinApp
{
    using Encryption;
    using UnitDiscovery;
    using log4net;
    using log4net.Config;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO.Ports;
    using System.Linq;
    using System.Reflection;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Dorsaro.Net.TFtp;
    using System.Configuration.Install;
    using System.Data.SqlClient;
    using HtmlAgilityPack;
    using System.Collections.Generic;

    public partial class Cal6320WinApp : Form
    {
        /// <summary>
        /// Sets properties on controls that must already exist, so it has to run after they are
        /// created; several start hidden.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.MeterPointsButtonPanel.Controls.Add(this.AdjustDialReadingsBtn);
            this.MeterPointsButtonPanel.Controls.Add(this.ResetDemandRdsBtn);
            this.MeterPointsButtonPanel.Location = new System.Drawing.Point(15, 557);
            this.MeterPointsButtonPanel.Name = "MeterPointsButtonPanel";
            this.MeterPointsButtonPanel.Size = new System.Drawing.Size(901, 30);
            this.MeterPointsButtonPanel.TabIndex = 88;
            //
            // ButtonResetDialReadings
            //
            this.ButtonResetDialReadings.Location = new System.Drawing.Point(2, 2);
            this.ButtonResetDialReadings.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonResetDialReadings.Name = "ButtonResetDialReadings";
            this.ButtonResetDialReadings.Size = new System.Drawing.Size(138, 25);
            this.ButtonResetDialReadings.TabIndex = 86;
            this.ButtonResetDialReadings.Text = "Reset All Dial Readings";
            this.ButtonResetDialReadings.Visible = false;
            this.ButtonResetDialReadings.Click += new System.EventHandler(this.ButtonResetDialReadings_Click);
            //
            // ButtonSendPCTime
            //
            this.ButtonSendPCTime.Location = new System.Drawing.Point(144, 2);
            this.ButtonSendPCTime.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonSendPCTime.Name = "ButtonSendPCTime";
            this.ButtonSendPCTime.Size = new System.Drawing.Size(138, 25);
            this.ButtonSendPCTime.TabIndex = 87;
            this.ButtonSendPCTime.Text = "Send PC Time";
            this.ButtonSendPCTime.Click += new System.EventHandler(this.ButtonSendPCTime_Click);
            //
            // AdjustDialReadingsBtn
            //
            this.AdjustDialReadingsBtn.Location = new System.Drawing.Point(286, 2);
            this.AdjustDialReadingsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.AdjustDialReadingsBtn.Name = "AdjustDialReadingsBtn";
            this.AdjustDialReadingsBtn.Size = new System.Drawing.Size(157, 25);
            this.AdjustDialReadingsBtn.TabIndex = 88;
            this.AdjustDialReadingsBtn.Text = "Adjust All Dial Readings";
            this.AdjustDialReadingsBtn.UseVisualStyleBackColor = true;
            this.AdjustDialReadingsBtn.Click += new System.EventHandler(this.AdjustDialReadingsBtn_Click);
            //
            // ResetDemandRdsBtn
            //
            this.ResetDemandRdsBtn.Location = new System.Drawing.Point(447, 2);
            this.ResetDemandRdsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ResetDemandRdsBtn.Name = "ResetDemandRdsBtn";
            this.ResetDemandRdsBtn.Size = new System.Drawing.Size(157, 25);
            this.ResetDemandRdsBtn.TabIndex = 89;
            this.ResetDemandRdsBtn.Text = "Reset Demand Readings";
            this.ResetDemandRdsBtn.UseVisualStyleBackColor = true;
            this.ResetDemandRdsBtn.Click += new System.EventHandler(this.ResetDemandRdsBtn_Click);
            //
            // MeterSettingsGroup
            //
            this.MeterSettingsGroup.Controls.Add(this.RogowskiCoilGroup);
            this.MeterSettingsGroup.Location = new System.Drawing.Point(277, 422);
            this.MeterSettingsGroup.Margin = new System.Windows.Forms.Padding(2);
            this.MeterSettingsGroup.Name = "MeterSettingsGroup";
            this.MeterSettingsGroup.Padding = new System.Windows.Forms.Padding(2);
            this.MeterSettingsGroup.Size = new System.Drawing.Size(313, 110);
            this.MeterSettingsGroup.TabIndex = 86;
            this.MeterSettingsGroup.TabStop = false;
            this.MeterSettingsGroup.Text = "All Meter Settings";
            //
            // RogowskiCoilGroup
            //
            this.RogowskiCoilGroup.Controls.Add(this.IntegratorOffBtn);
            this.RogowskiCoilGroup.Controls.Add(this.IntegratorOnBtn);
            this.RogowskiCoilGroup.Location = new System.Drawing.Point(40, 36);
            this.RogowskiCoilGroup.Margin = new System.Windows.Forms.Padding(2);
            this.RogowskiCoilGroup.Name = "RogowskiCoilGroup";
            this.RogowskiCoilGroup.Padding = new System.Windows.Forms.Padding(2);
            this.RogowskiCoilGroup.Size = new System.Drawing.Size(239, 47);
            this.RogowskiCoilGroup.TabIndex = 86;
            this.RogowskiCoilGroup.TabStop = false;
            this.RogowskiCoilGroup.Text = "Rogowski Coils";
            //
            // IntegratorOffBtn
            //
            this.IntegratorOffBtn.Location = new System.Drawing.Point(136, 16);
            this.IntegratorOffBtn.Margin = new System.Windows.Forms.Padding(2);
            this.IntegratorOffBtn.Name = "IntegratorOffBtn";
            this.IntegratorOffBtn.Size = new System.Drawing.Size(74, 21);
            this.IntegratorOffBtn.TabIndex = 85;
            this.IntegratorOffBtn.Text = "All Off";
            this.mainFrmToolTip.SetToolTip(this.IntegratorOffBtn, "Turn off integrator for all meter points.");
            this.IntegratorOffBtn.UseVisualStyleBackColor = true;
            this.IntegratorOffBtn.Click += new System.EventHandler(this.IntegratorOffBtn_Click);
            //
            // IntegratorOnBtn
            //
            this.IntegratorOnBtn.Location = new System.Drawing.Point(30, 16);
            this.IntegratorOnBtn.Margin = new System.Windows.Forms.Padding(2);
            this.IntegratorOnBtn.Name = "IntegratorOnBtn";
            this.IntegratorOnBtn.Size = new System.Drawing.Size(74, 21);
            this.IntegratorOnBtn.TabIndex = 85;
            this.IntegratorOnBtn.Text = "All On";
            this.mainFrmToolTip.SetToolTip(this.IntegratorOnBtn, "Turn on integrator for all meter points.");
            this.IntegratorOnBtn.UseVisualStyleBackColor = true;
            this.IntegratorOnBtn.Click += new System.EventHandler(this.IntegratorOnBtn_Click);
            //
            // LabelProgSwitchWarning
            //
            this.LabelProgSwitchWarning.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.LabelProgSwitchWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelProgSwitchWarning.ForeColor = System.Drawing.Color.Red;
            this.LabelProgSwitchWarning.Location = new System.Drawing.Point(16, 536);
            this.LabelProgSwitchWarning.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelProgSwitchWarning.Name = "LabelProgSwitchWarning";
            this.LabelProgSwitchWarning.Size = new System.Drawing.Size(573, 20);
            this.LabelProgSwitchWarning.TabIndex = 67;
            this.LabelProgSwitchWarning.Text = "The unit\'s meter configuration cannot be altered because the programming switch i" +
    "s turned off.";
            //
            // GroupBoxCurrent
            //
            this.GroupBoxCurrent.Controls.Add(this.TextBoxMultiProbeCurrent);
            this.GroupBoxCurrent.Controls.Add(this.LabelProbeCurrent);
            this.GroupBoxCurrent.Controls.Add(this.ButtonChangeAllProbes);
            this.GroupBoxCurrent.Controls.Add(this.ButtonChangeProbesCurrent);
            this.GroupBoxCurrent.Location = new System.Drawing.Point(594, 318);
            this.GroupBoxCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxCurrent.Name = "GroupBoxCurrent";
            this.GroupBoxCurrent.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxCurrent.Size = new System.Drawing.Size(332, 214);
            this.GroupBoxCurrent.TabIndex = 66;
            this.GroupBoxCurrent.TabStop = false;
            this.GroupBoxCurrent.Text = "Alter Current for Probes";
            //
            // TextBoxMultiProbeCurrent
            //
            this.TextBoxMultiProbeCurrent.Location = new System.Drawing.Point(158, 34);
            this.TextBoxMultiProbeCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxMultiProbeCurrent.MaxLength = 20;
            this.TextBoxMultiProbeCurrent.Name = "TextBoxMultiProbeCurrent";
            this.TextBoxMultiProbeCurrent.Size = new System.Drawing.Size(100, 20);
            this.TextBoxMultiProbeCurrent.TabIndex = 1;
            this.TextBoxMultiProbeCurrent.Text = "200";
            this.TextBoxMultiProbeCurrent.TextChanged += new System.EventHandler(this.TextBoxMultiProbeCurrent_TextChanged);
            //
            // LabelProbeCurrent
            //
            this.LabelProbeCurrent.Location = new System.Drawing.Point(75, 32);
            this.LabelProbeCurrent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelProbeCurrent.Name = "LabelProbeCurrent";
            this.LabelProbeCurrent.Size = new System.Drawing.Size(65, 24);
            this.LabelProbeCurrent.TabIndex = 2;
            this.LabelProbeCurrent.Text = "Current:";
            this.LabelProbeCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ButtonChangeAllProbes
            //
            this.ButtonChangeAllProbes.Location = new System.Drawing.Point(62, 120);
            this.ButtonChangeAllProbes.Name = "ButtonChangeAllProbes";
            this.ButtonChangeAllProbes.Size = new System.Drawing.Size(208, 23);
            this.ButtonChangeAllProbes.TabIndex = 3;
            this.ButtonChangeAllProbes.Text = "Change all Probes in all Meters";
            this.ButtonChangeAllProbes.Click += new System.EventHandler(this.ButtonChangeAllProbes_Click);
            //
            // ButtonChangeProbesCurrent
            //
            this.ButtonChangeProbesCurrent.Location = new System.Drawing.Point(62, 80);
            this.ButtonChangeProbesCurrent.Name = "ButtonChangeProbesCurrent";
            this.ButtonChangeProbesCurrent.Size = new System.Drawing.Size(208, 23);
            this.ButtonChangeProbesCurrent.TabIndex = 2;
            this.ButtonChangeProbesCurrent.Text = "Change Probes in Selected Meter";
            this.ButtonChangeProbesCurrent.Click += new System.EventHandler(this.ButtonChangeProbesCurrent_Click);
            //
            // GroupBoxBadgeNumbering
            //
            this.GroupBoxBadgeNumbering.Controls.Add(this.BadgeNumPadding);
            this.GroupBoxBadgeNumbering.Controls.Add(this.label46);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample2);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample1);
            this.GroupBoxBadgeNumbering.Controls.Add(this.ButtonBNAssignNumbers);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample);
            this.GroupBoxBadgeNumbering.Controls.Add(this.radioButton1);
            this.GroupBoxBadgeNumbering.Controls.Add(this.TextBoxBNPrefix);
            this.GroupBoxBadgeNumbering.Controls.Add(this.RadioButtonBNIncrement);
            this.GroupBoxBadgeNumbering.Controls.Add(this.TextBoxBNBadgeNumber);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExampleTo);
            this.GroupBoxBadgeNumbering.Controls.Add(this.label40);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBadgeNumber);
            this.GroupBoxBadgeNumbering.Location = new System.Drawing.Point(594, 14);
            this.GroupBoxBadgeNumbering.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxBadgeNumbering.Name = "GroupBoxBadgeNumbering";
            this.GroupBoxBadgeNumbering.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxBadgeNumbering.Size = new System.Drawing.Size(332, 299);
            this.GroupBoxBadgeNumbering.TabIndex = 65;
            this.GroupBoxBadgeNumbering.TabStop = false;
            this.GroupBoxBadgeNumbering.Text = "Badge Numbering";
            //
            // BadgeNumPadding
            //
            this.BadgeNumPadding.Location = new System.Drawing.Point(155, 81);
            this.BadgeNumPadding.Name = "BadgeNumPadding";
            this.BadgeNumPadding.Size = new System.Drawing.Size(34, 20);
            this.BadgeNumPadding.TabIndex = 2;
            this.BadgeNumPadding.Text = "0";
            this.mainFrmToolTip.SetToolTip(this.BadgeNumPadding, "Enter a number from 0 (for no padding) to the desired minimum length of the field." +
        "");
            this.BadgeNumPadding.TextChanged += new System.EventHandler(this.BadgeNumPadding_TextChanged);
            //
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(40, 85);
            this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(112, 13);
            this.label46.TabIndex = 13;
            this.label46.Text = "Badge Number Width:";
            //
            // LabelBNExample2
            //
            this.LabelBNExample2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBNExample2.Location = new System.Drawing.Point(129, 223);
            this.LabelBNExample2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample2.Name = "LabelBNExample2";
            this.LabelBNExample2.Size = new System.Drawing.Size(130, 25);
            this.LabelBNExample2.TabIndex = 12;
            this.LabelBNExample2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LabelBNExample1
            //
            this.LabelBNExample1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBNExample1.Location = new System.Drawing.Point(129, 173);
            this.LabelBNExample1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample1.Name = "LabelBNExample1";
            this.LabelBNExample1.Size = new System.Drawing.Size(130, 24);
            this.LabelBNExample1.TabIndex = 11;
            this.LabelBNExample1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ButtonBNAssignNumbers
            //
            this.ButtonBNAssignNumbers.Location = new System.Drawing.Point(98, 250);
            this.ButtonBNAssignNumbers.Name = "ButtonBNAssignNumbers";
            this.ButtonBNAssignNumbers.Size = new System.Drawing.Size(136, 23);
            this.ButtonBNAssignNumbers.TabIndex = 4;
            this.ButtonBNAssignNumbers.Text = "Assign Badge Numbers";
            this.ButtonBNAssignNumbers.Click += new System.EventHandler(this.ButtonBNAssignNumbers_Click);
            //
            // LabelBNExample
            //
            this.LabelBNExample.BackColor = System.Drawing.Color.Transparent;
            this.LabelBNExample.Location = new System.Drawing.Point(0, 173);
            this.LabelBNExample.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample.Name = "LabelBNExample";
            this.LabelBNExample.Size = new System.Drawing.Size(115, 24);
            this.LabelBNExample.TabIndex = 6;
            this.LabelBNExample.Text = "Example:";
            this.LabelBNExample.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // radioButton1
            //
            this.radioButton1.Location = new System.Drawing.Point(88, 134);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(160, 24);
            this.radioButton1.TabIndex = 11;
            this.radioButton1.Text = "Single badge number";
            //
            // TextBoxBNPrefix
            //
            this.TextBoxBNPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxBNPrefix.Location = new System.Drawing.Point(154, 30);
            this.TextBoxBNPrefix.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxBNPrefix.MaxLength = MAX_BADGENUMBER_LENGTH;
            this.TextBoxBNPrefix.Name = "TextBoxBNPrefix";
            this.TextBoxBNPrefix.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBNPrefix.TabIndex = 0;
            this.mainFrmToolTip.SetToolTip(this.TextBoxBNPrefix, "Enter the badge number prefix here.");
            this.TextBoxBNPrefix.TextChanged += new System.EventHandler(this.TextBoxBNPrefix_TextChanged);
            //
            // RadioButtonBNIncrement
            //
            this.RadioButtonBNIncrement.Checked = true;
            this.RadioButtonBNIncrement.Location = new System.Drawing.Point(88, 110);
            this.RadioButtonBNIncrement.Name = "RadioButtonBNIncrement";
            this.RadioButtonBNIncrement.Size = new System.Drawing.Size(168, 24);
            this.RadioButtonBNIncrement.TabIndex = 3;
            this.RadioButtonBNIncrement.TabStop = true;
            this.RadioButtonBNIncrement.Text = "Incremental badge numbers";
            this.RadioButtonBNIncrement.CheckedChanged += new System.EventHandler(this.RadioButtonBNIncrement_CheckedChanged);
            //
            // TextBoxBNBadgeNumber
            //
            this.TextBoxBNBadgeNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxBNBadgeNumber.Location = new System.Drawing.Point(154, 55);
            this.TextBoxBNBadgeNumber.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxBNBadgeNumber.MaxLength = MAX_BADGENUMBER_LENGTH;
            this.TextBoxBNBadgeNumber.Name = "TextBoxBNBadgeNumber";
            this.TextBoxBNBadgeNumber.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBNBadgeNumber.TabIndex = 1;
            this.mainFrmToolTip.SetToolTip(this.TextBoxBNBadgeNumber, "Enter the starting number of the badge identifier.");
            this.TextBoxBNBadgeNumber.TextChanged += new System.EventHandler(this.TextBoxBNBadgeNumber_TextChanged);
            //
            // LabelBNExampleTo
            //
            this.LabelBNExampleTo.BackColor = System.Drawing.Color.Transparent;
            this.LabelBNExampleTo.Location = new System.Drawing.Point(120, 198);
            this.LabelBNExampleTo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExampleTo.Name = "LabelBNExampleTo";
            this.LabelBNExampleTo.Size = new System.Drawing.Size(115, 24);
            this.LabelBNExampleTo.TabIndex = 10;
            this.LabelBNExampleTo.Text = "To";
            this.LabelBNExampleTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label40
            //
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(30, 28);
            this.label40.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(115, 25);
            this.label40.TabIndex = 4;
            this.label40.Text = "Prefix:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // LabelBadgeNumber
            //
            this.LabelBadgeNumber.BackColor = System.Drawing.Color.Transparent;
            this.LabelBadgeNumber.Location = new System.Drawing.Point(30, 53);
            this.LabelBadgeNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBadgeNumber.Name = "LabelBadgeNumber";
            this.LabelBadgeNumber.Size = new System.Drawing.Size(115, 24);
            this.LabelBadgeNumber.TabIndex = 1;
            this.LabelBadgeNumber.Text = "Badge Number:";
            this.LabelBadgeNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // CircuitsGroup
            //
            this.CircuitsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.CircuitsGroup.Controls.Add(this.cbSendTime);
            this.CircuitsGroup.Controls.Add(this.cbResetCounters);
            this.CircuitsGroup.Controls.Add(this.MetersTreeView);
            this.CircuitsGroup.Location = new System.Drawing.Point(15, 14);
            this.CircuitsGroup.Margin = new System.Windows.Forms.Padding(2);
            this.CircuitsGroup.Name = "CircuitsGroup";
            this.CircuitsGroup.Padding = new System.Windows.Forms.Padding(2);
            this.CircuitsGroup.Size = new System.Drawing.Size(246, 497);
            this.CircuitsGroup.TabIndex = 0;
            this.CircuitsGroup.TabStop = false;
            this.CircuitsGroup.Text = "Meter Points (Circuits) List";
            //
            // cbSendTime
            //
            this.cbSendTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cbSendTime.Location = new System.Drawing.Point(141, 467);
            this.cbSendTime.Margin = new System.Windows.Forms.Padding(2);
            this.cbSendTime.Name = "cbSendTime";
            this.cbSendTime.Size = new System.Drawing.Size(100, 22);
            this.cbSendTime.TabIndex = 3;
            this.cbSendTime.Text = "Send PC Time";
            this.cbSendTime.Visible = false;
            this.cbSendTime.CheckedChanged += new System.EventHandler(this.cbSendTime_CheckedChanged);
            //
            // cbResetCounters
            //
            this.cbResetCounters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cbResetCounters.Location = new System.Drawing.Point(6, 467);
            this.cbResetCounters.Margin = new System.Windows.Forms.Padding(2);
            this.cbResetCounters.Name = "cbResetCounters";
            this.cbResetCounters.Size = new System.Drawing.Size(131, 22);
            this.cbResetCounters.TabIndex = 2;
            this.cbResetCounters.Text = "Reset Dial Readings";
            this.cbResetCounters.Visible = false;
            this.cbResetCounters.CheckedChanged += new System.EventHandler(this.cbResetCounters_CheckedChanged);
            //
            // MetersTreeView
            //
            this.MetersTreeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MetersTreeView.HideSelection = false;
            this.MetersTreeView.HotTracking = true;
            this.MetersTreeView.Location = new System.Drawing.Point(15, 22);
            this.MetersTreeView.Margin = new System.Windows.Forms.Padding(2);
            this.MetersTreeView.Name = "MetersTreeView";
            this.MetersTreeView.Size = new System.Drawing.Size(216, 441);
            this.MetersTreeView.TabIndex = 1;
            this.MetersTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CircuitsTreeView_AfterSelect);
            //
            // CircuitGroup
            //
            this.CircuitGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.CircuitGroup.Controls.Add(this.cbIntegratorUsed);
            this.CircuitGroup.Controls.Add(this.receivedDialReadingLabel);
            this.CircuitGroup.Controls.Add(this.VAhDialLabel);
            this.CircuitGroup.Controls.Add(this.txtReceivedDial);
            this.CircuitGroup.Controls.Add(this.txtBadgeNumber);
            this.CircuitGroup.Controls.Add(this.badgeNumberLabel);
            this.CircuitGroup.Controls.Add(this.txtVAh);
            this.CircuitGroup.Controls.Add(this.cbMeterEnabled);
            this.CircuitGroup.Controls.Add(this.deliveredDialReadingLabel);
            this.CircuitGroup.Controls.Add(this.txtDeliveredDial);
            this.CircuitGroup.Controls.Add(this.ReceivedDialVARhLabel);
            this.CircuitGroup.Controls.Add(this.ProbeGroup);
            this.CircuitGroup.Controls.Add(this.txtDeliveredVARh);
            this.CircuitGroup.Controls.Add(this.label14);
            this.CircuitGroup.Controls.Add(this.txtReceivedVARh);
            this.CircuitGroup.Controls.Add(this.txtCircuitName);
            this.CircuitGroup.Controls.Add(this.DeliveredDialVARhLabel);
            this.CircuitGroup.Location = new System.Drawing.Point(277, 14);
            this.CircuitGroup.Margin = new System.Windows.Forms.Padding(2);
            this.CircuitGroup.Name = "CircuitGroup";
            this.CircuitGroup.Padding = new System.Windows.Forms.Padding(2);
            this.CircuitGroup.Size = new System.Drawing.Size(313, 514);
            this.CircuitGroup.TabIndex = 3;
            this.CircuitGroup.TabStop = false;
            this.CircuitGroup.Text = "Meter # 1";
            //
            // cbIntegratorUsed
            //
            this.cbIntegratorUsed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbIntegratorUsed.Location = new System.Drawing.Point(32, 288);
            this.cbIntegratorUsed.Name = "cbIntegratorUsed";
            this.cbIntegratorUsed.Size = new System.Drawing.Size(120, 24);
            this.cbIntegratorUsed.TabIndex = 7;
            this.cbIntegratorUsed.Text = "Rogowski Coil:";
            this.cbIntegratorUsed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbIntegratorUsed.CheckedChanged += new System.EventHandler(this.cbIntegratorUsed_CheckedChanged);
            //
            // receivedDialReadingLabel
            //
            this.receivedDialReadingLabel.BackColor = System.Drawing.SystemColors.Control;
            this.receivedDialReadingLabel.Location = new System.Drawing.Point(6, 156);
            this.receivedDialReadingLabel.Name = "receivedDialReadingLabel";
            this.receivedDialReadingLabel.Size = new System.Drawing.Size(129, 16);
            this.receivedDialReadingLabel.TabIndex = 86;
            this.receivedDialReadingLabel.Text = "kWh Received:";
            this.receivedDialReadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.receivedDialReadingLabel.Visible = false;
            //
            // VAhDialLabel
            //
            this.VAhDialLabel.BackColor = System.Drawing.SystemColors.Control;
            this.VAhDialLabel.Location = new System.Drawing.Point(40, 257);
            this.VAhDialLabel.Name = "VAhDialLabel";
            this.VAhDialLabel.Size = new System.Drawing.Size(95, 20);
            this.VAhDialLabel.TabIndex = 95;
            this.VAhDialLabel.Text = "kVAh:";
            this.VAhDialLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.VAhDialLabel.Visible = false;
            //
            // txtReceivedDial
            //
            this.txtReceivedDial.Location = new System.Drawing.Point(138, 156);
            this.txtReceivedDial.MaxLength = 20;
            this.txtReceivedDial.Name = "txtReceivedDial";
            this.txtReceivedDial.Size = new System.Drawing.Size(104, 20);
            this.txtReceivedDial.TabIndex = 6;
            this.txtReceivedDial.Visible = false;
            this.txtReceivedDial.TextChanged += new System.EventHandler(this.txtReceivedDial_TextChanged);
            //
            // txtBadgeNumber
            //
            this.txtBadgeNumber.Location = new System.Drawing.Point(138, 92);
            this.txtBadgeNumber.Margin = new System.Windows.Forms.Padding(2);
            this.txtBadgeNumber.MaxLength = MAX_BADGENUMBER_LENGTH;
            this.txtBadgeNumber.Name = "txtBadgeNumber";
            this.txtBadgeNumber.Size = new System.Drawing.Size(104, 20);
            this.txtBadgeNumber.TabIndex = 4;
            this.txtBadgeNumber.TextChanged += new System.EventHandler(this.txtBadgeNumber_TextChanged);
            //
            // badgeNumberLabel
            //
            this.badgeNumberLabel.BackColor = System.Drawing.SystemColors.Control;
            this.badgeNumberLabel.Location = new System.Drawing.Point(30, 93);
            this.badgeNumberLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.badgeNumberLabel.Name = "badgeNumberLabel";
            this.badgeNumberLabel.Size = new System.Drawing.Size(105, 17);
            this.badgeNumberLabel.TabIndex = 83;
            this.badgeNumberLabel.Text = "Badge Number:";
            this.badgeNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtVAh
            //
            this.txtVAh.Location = new System.Drawing.Point(138, 258);
            this.txtVAh.MaxLength = 20;
            this.txtVAh.Name = "txtVAh";
            this.txtVAh.Size = new System.Drawing.Size(104, 20);
            this.txtVAh.TabIndex = 94;
            this.txtVAh.Visible = false;
            this.txtVAh.TextChanged += new System.EventHandler(this.txtVAh_TextChanged);
            //
            // cbMeterEnabled
            //
            this.cbMeterEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbMeterEnabled.Checked = true;
            this.cbMeterEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMeterEnabled.Location = new System.Drawing.Point(56, 24);
            this.cbMeterEnabled.Name = "cbMeterEnabled";
            this.cbMeterEnabled.Size = new System.Drawing.Size(80, 24);
            this.cbMeterEnabled.TabIndex = 2;
            this.cbMeterEnabled.Text = "Enabled:";
            this.cbMeterEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbMeterEnabled.CheckedChanged += new System.EventHandler(this.cbMeterEnabled_CheckedChanged);
            //
            // deliveredDialReadingLabel
            //
            this.deliveredDialReadingLabel.BackColor = System.Drawing.SystemColors.Control;
            this.deliveredDialReadingLabel.Location = new System.Drawing.Point(5, 124);
            this.deliveredDialReadingLabel.Name = "deliveredDialReadingLabel";
            this.deliveredDialReadingLabel.Size = new System.Drawing.Size(130, 16);
            this.deliveredDialReadingLabel.TabIndex = 70;
            this.deliveredDialReadingLabel.Text = "kWh Delivered:";
            this.deliveredDialReadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtDeliveredDial
            //
            this.txtDeliveredDial.Location = new System.Drawing.Point(138, 123);
            this.txtDeliveredDial.MaxLength = 20;
            this.txtDeliveredDial.Name = "txtDeliveredDial";
            this.txtDeliveredDial.Size = new System.Drawing.Size(104, 20);
            this.txtDeliveredDial.TabIndex = 5;
            this.txtDeliveredDial.TextChanged += new System.EventHandler(this.txtDeliveredDial_TextChanged);
            //
            // ReceivedDialVARhLabel
            //
            this.ReceivedDialVARhLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ReceivedDialVARhLabel.Location = new System.Drawing.Point(6, 223);
            this.ReceivedDialVARhLabel.Name = "ReceivedDialVARhLabel";
            this.ReceivedDialVARhLabel.Size = new System.Drawing.Size(129, 16);
            this.ReceivedDialVARhLabel.TabIndex = 92;
            this.ReceivedDialVARhLabel.Text = "kVARh Received:";
            this.ReceivedDialVARhLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ReceivedDialVARhLabel.Visible = false;
            //
            // ProbeGroup
            //
            this.ProbeGroup.Controls.Add(this.cbProbePhase);
            this.ProbeGroup.Controls.Add(this.label17);
            this.ProbeGroup.Controls.Add(this.label16);
            this.ProbeGroup.Controls.Add(this.txtProbeCurrent);
            this.ProbeGroup.Location = new System.Drawing.Point(56, 117);
            this.ProbeGroup.Name = "ProbeGroup";
            this.ProbeGroup.Size = new System.Drawing.Size(223, 90);
            this.ProbeGroup.TabIndex = 6;
            this.ProbeGroup.TabStop = false;
            this.ProbeGroup.Text = "Probe # 1";
            //
            // cbProbePhase
            //
            this.cbProbePhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProbePhase.Items.AddRange(new object[] {
            "A",
            "B",
            "C"});
            this.cbProbePhase.Location = new System.Drawing.Point(81, 52);
            this.cbProbePhase.Margin = new System.Windows.Forms.Padding(2);
            this.cbProbePhase.Name = "cbProbePhase";
            this.cbProbePhase.Size = new System.Drawing.Size(121, 21);
            this.cbProbePhase.TabIndex = 10;
            //
            // label17
            //
            this.label17.Location = new System.Drawing.Point(26, 54);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(54, 17);
            this.label17.TabIndex = 60;
            this.label17.Text = "Phase:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label16
            //
            this.label16.Location = new System.Drawing.Point(26, 18);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(54, 17);
            this.label16.TabIndex = 59;
            this.label16.Text = "Current:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtProbeCurrent
            //
            this.txtProbeCurrent.Location = new System.Drawing.Point(81, 18);
            this.txtProbeCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.txtProbeCurrent.MaxLength = 20;
            this.txtProbeCurrent.Name = "txtProbeCurrent";
            this.txtProbeCurrent.Size = new System.Drawing.Size(121, 20);
            this.txtProbeCurrent.TabIndex = 9;
            //
            // txtDeliveredVARh
            //
            this.txtDeliveredVARh.Location = new System.Drawing.Point(138, 188);
            this.txtDeliveredVARh.MaxLength = 20;
            this.txtDeliveredVARh.Name = "txtDeliveredVARh";
            this.txtDeliveredVARh.Size = new System.Drawing.Size(104, 20);
            this.txtDeliveredVARh.TabIndex = 88;
            this.txtDeliveredVARh.Visible = false;
            this.txtDeliveredVARh.TextChanged += new System.EventHandler(this.txtDeliveredVARh_TextChanged);
            //
            // label14
            //
            this.label14.Location = new System.Drawing.Point(78, 61);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 17);
            this.label14.TabIndex = 57;
            this.label14.Text = "Name:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtReceivedVARh
            //
            this.txtReceivedVARh.Location = new System.Drawing.Point(138, 223);
            this.txtReceivedVARh.MaxLength = 20;
            this.txtReceivedVARh.Name = "txtReceivedVARh";
            this.txtReceivedVARh.Size = new System.Drawing.Size(104, 20);
            this.txtReceivedVARh.TabIndex = 91;
            this.txtReceivedVARh.Visible = false;
            this.txtReceivedVARh.TextChanged += new System.EventHandler(this.txtReceivedVARh_TextChanged);
            //
            // txtCircuitName
            //
            this.txtCircuitName.Location = new System.Drawing.Point(138, 60);
            this.txtCircuitName.Margin = new System.Windows.Forms.Padding(2);
            this.txtCircuitName.MaxLength = 13;
            this.txtCircuitName.Name = "txtCircuitName";
            this.txtCircuitName.Size = new System.Drawing.Size(104, 20);
            this.txtCircuitName.TabIndex = 3;
            this.txtCircuitName.TextChanged += new System.EventHandler(this.txtCircuitName_TextChanged);
            //
            // DeliveredDialVARhLabel
            //
            this.DeliveredDialVARhLabel.BackColor = System.Drawing.SystemColors.Control;
            this.DeliveredDialVARhLabel.Location = new System.Drawing.Point(6, 188);
            this.DeliveredDialVARhLabel.Name = "DeliveredDialVARhLabel";
            this.DeliveredDialVARhLabel.Size = new System.Drawing.Size(129, 16);
            this.DeliveredDialVARhLabel.TabIndex = 89;
            this.DeliveredDialVARhLabel.Text = "kVARh Delivered:";
            this.DeliveredDialVARhLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DeliveredDialVARhLabel.Visible = false;
            //
            // PictureBoxClientMeterPointsTab
            //
            this.PictureBoxClientMeterPointsTab.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.PictureBoxClientMeterPointsTab.Location = new System.Drawing.Point(921, 546);
            this.PictureBoxClientMeterPointsTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxClientMeterPointsTab.Name = "PictureBoxClientMeterPointsTab";
            this.PictureBoxClientMeterPointsTab.Size = new System.Drawing.Size(156, 58);
            this.PictureBoxClientMeterPointsTab.TabIndex = 64;
            this.PictureBoxClientMeterPointsTab.TabStop = false;
            this.PictureBoxClientMeterPointsTab.Visible = false;
            //
            // PictureBoxDorsaroMeterPointsTab
            //
            this.PictureBoxDorsaroMeterPointsTab.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.PictureBoxDorsaroMeterPointsTab.Location = new System.Drawing.Point(998, 588);
            this.PictureBoxDorsaroMeterPointsTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxDorsaroMeterPointsTab.Name = "PictureBoxDorsaroMeterPointsTab";
            this.PictureBoxDorsaroMeterPointsTab.Size = new System.Drawing.Size(98, 21);
            this.PictureBoxDorsaroMeterPointsTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBoxDorsaroMeterPointsTab.TabIndex = 63;
            this.PictureBoxDorsaroMeterPointsTab.TabStop = false;
            this.PictureBoxDorsaroMeterPointsTab.Visible = false;
            //
            // Probes
            //
            this.Probes.AutoScroll = true;
            this.Probes.Controls.Add(this.PictureBoxDorsaroProbesTab);
            this.Probes.Controls.Add(this.PictureBoxClientProbesTab);
            this.Probes.Controls.Add(this.gb3350Probe);
            this.Probes.Controls.Add(this.groupBox2);
            this.Probes.Location = new System.Drawing.Point(4, 22);
            this.Probes.Margin = new System.Windows.Forms.Padding(2);
            this.Probes.Name = "Probes";
            this.Probes.Size = new System.Drawing.Size(1078, 608);
            this.Probes.TabIndex = 4;
            this.Probes.Text = "Probes";
            //
            // PictureBoxDorsaroProbesTab
            //
            this.PictureBoxDorsaroProbesTab.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.PictureBoxDorsaroProbesTab.Location = new System.Drawing.Point(998, 609);
            this.PictureBoxDorsaroProbesTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxDorsaroProbesTab.Name = "PictureBoxDorsaroProbesTab";
            this.PictureBoxDorsaroProbesTab.Size = new System.Drawing.Size(98, 21);
            this.PictureBoxDorsaroProbesTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBoxDorsaroProbesTab.TabIndex = 64;
            this.PictureBoxDorsaroProbesTab.TabStop = false;
            this.PictureBoxDorsaroProbesTab.Visible = false;
            //
            // PictureBoxClientProbesTab
            //
            this.PictureBoxClientProbesTab.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.PictureBoxClientProbesTab.Location = new System.Drawing.Point(921, 567);
            this.PictureBoxClientProbesTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxClientProbesTab.Name = "PictureBoxClientProbesTab";
            this.PictureBoxClientProbesTab.Size = new System.Drawing.Size(156, 58);
            this.PictureBoxClientProbesTab.TabIndex = 65;
            this.PictureBoxClientProbesTab.TabStop = false;
            this.PictureBoxClientProbesTab.Visible = false;
            //
            // gb3350Probe
            //
            this.gb3350Probe.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.gb3350Probe.Controls.Add(this.gbPulseInfo);
            this.gb3350Probe.Controls.Add(this.lbl3350ProbeName);
            this.gb3350Probe.Controls.Add(this.txt3350ProbeName);
            this.gb3350Probe.Controls.Add(this.txt3350ProbeCurrent);
            this.gb3350Probe.Controls.Add(this.lbl3350ProbeCurrent);
            this.gb3350Probe.Controls.Add(this.lbl3350ProbePhase);
            this.gb3350Probe.Controls.Add(this.cb3350ProbePhase);
            this.gb3350Probe.Location = new System.Drawing.Point(354, 14);
            this.gb3350Probe.Margin = new System.Windows.Forms.Padding(2);
            this.gb3350Probe.Name = "gb3350Probe";
            this.gb3350Probe.Padding = new System.Windows.Forms.Padding(2);
            this.gb3350Probe.Size = new System.Drawing.Size(361, 502);
            this.gb3350Probe.TabIndex = 4;
            this.gb3350Probe.TabStop = false;
            this.gb3350Probe.Text = "Probe # 1";
            //
            // gbPulseInfo
            //
            this.gbPulseInfo.Controls.Add(this.lblScaleFactor);
            this.gbPulseInfo.Controls.Add(this.lblMsrmtType);
            this.gbPulseInfo.Controls.Add(this.cbMsrmtType);
            this.gbPulseInfo.Controls.Add(this.txtScaleFactor);
            this.gbPulseInfo.Location = new System.Drawing.Point(38, 138);
            this.gbPulseInfo.Margin = new System.Windows.Forms.Padding(2);
            this.gbPulseInfo.Name = "gbPulseInfo";
            this.gbPulseInfo.Padding = new System.Windows.Forms.Padding(2);
            this.gbPulseInfo.Size = new System.Drawing.Size(285, 102);
            this.gbPulseInfo.TabIndex = 65;
            this.gbPulseInfo.TabStop = false;
            this.gbPulseInfo.Text = "Pulse Info";
            //
            // lblScaleFactor
            //
            this.lblScaleFactor.Location = new System.Drawing.Point(4, 62);
            this.lblScaleFactor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblScaleFactor.Name = "lblScaleFactor";
            this.lblScaleFactor.Size = new System.Drawing.Size(82, 17);
            this.lblScaleFactor.TabIndex = 64;
            this.lblScaleFactor.Text = "Scale Factor:";
            this.lblScaleFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMsrmtType
            //
            this.lblMsrmtType.Location = new System.Drawing.Point(12, 28);
            this.lblMsrmtType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMsrmtType.Name = "lblMsrmtType";
            this.lblMsrmtType.Size = new System.Drawing.Size(74, 16);
            this.lblMsrmtType.TabIndex = 62;
            this.lblMsrmtType.Text = "Type:";
            this.lblMsrmtType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cbMsrmtType
            //
            this.cbMsrmtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMsrmtType.Location = new System.Drawing.Point(86, 26);
            this.cbMsrmtType.Margin = new System.Windows.Forms.Padding(2);
            this.cbMsrmtType.Name = "cbMsrmtType";
            this.cbMsrmtType.Size = new System.Drawing.Size(186, 21);
            this.cbMsrmtType.TabIndex = 61;
            this.cbMsrmtType.SelectedIndexChanged += new System.EventHandler(this.cbMsrmtType_SelectedIndexChanged);
            //
            // txtScaleFactor
            //
            this.txtScaleFactor.Location = new System.Drawing.Point(86, 60);
            this.txtScaleFactor.Margin = new System.Windows.Forms.Padding(2);
            this.txtScaleFactor.MaxLength = 20;
            this.txtScaleFactor.Name = "txtScaleFactor";
            this.txtScaleFactor.Size = new System.Drawing.Size(186, 20);
            this.txtScaleFactor.TabIndex = 63;
            this.txtScaleFactor.TextChanged += new System.EventHandler(this.txtScaleFactor_TextChanged);
            //
            // lbl3350ProbeName
            //
            this.lbl3350ProbeName.Location = new System.Drawing.Point(55, 36);
            this.lbl3350ProbeName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl3350ProbeName.Name = "lbl3350ProbeName";
            this.lbl3350ProbeName.Size = new System.Drawing.Size(55, 18);
            this.lbl3350ProbeName.TabIndex = 57;
            this.lbl3350ProbeName.Text = "Name:";
            this.lbl3350ProbeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txt3350ProbeName
            //
            this.txt3350ProbeName.Location = new System.Drawing.Point(111, 34);
            this.txt3350ProbeName.Margin = new System.Windows.Forms.Padding(2);
            this.txt3350ProbeName.MaxLength = 20;
            this.txt3350ProbeName.Name = "txt3350ProbeName";
            this.txt3350ProbeName.Size = new System.Drawing.Size(194, 20);
            this.txt3350ProbeName.TabIndex = 4;
            this.txt3350ProbeName.TextChanged += new System.EventHandler(this.txt3350ProbeName_TextChanged);
            //
            // txt3350ProbeCurrent
            //
            this.txt3350ProbeCurrent.Location = new System.Drawing.Point(111, 67);
            this.txt3350ProbeCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.txt3350ProbeCurrent.MaxLength = 20;
            this.txt3350ProbeCurrent.Name = "txt3350ProbeCurrent";
            this.txt3350ProbeCurrent.Size = new System.Drawing.Size(194, 20);
            this.txt3350ProbeCurrent.TabIndex = 7;
            this.txt3350ProbeCurrent.TextChanged += new System.EventHandler(this.txt3350ProbeCurrent_TextChanged);
            //
            // lbl3350ProbeCurrent
            //
            this.lbl3350ProbeCurrent.Location = new System.Drawing.Point(55, 68);
            this.lbl3350ProbeCurrent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl3350ProbeCurrent.Name = "lbl3350ProbeCurrent";
            this.lbl3350ProbeCurrent.Size = new System.Drawing.Size(55, 17);
            this.lbl3350ProbeCurrent.TabIndex = 59;
            this.lbl3350ProbeCurrent.Text = "Current:";
            this.lbl3350ProbeCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbl3350ProbePhase
            //
            this.lbl3350ProbePhase.Location = new System.Drawing.Point(55, 102);
            this.lbl3350ProbePhase.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl3350ProbePhase.Name = "lbl3350ProbePhase";
            this.lbl3350ProbePhase.Size = new System.Drawing.Size(55, 17);
            this.lbl3350ProbePhase.TabIndex = 60;
            this.lbl3350ProbePhase.Text = "Phase:";
            this.lbl3350ProbePhase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cb3350ProbePhase
            //
            this.cb3350ProbePhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3350ProbePhase.Items.AddRange(new object[] {
            "A",
            "B",
            "C"});
            this.cb3350ProbePhase.Location = new System.Drawing.Point(111, 100);
            this.cb3350ProbePhase.Margin = new System.Windows.Forms.Padding(2);
            this.cb3350ProbePhase.Name = "cb3350ProbePhase";
            this.cb3350ProbePhase.Size = new System.Drawing.Size(194, 21);
            this.cb3350ProbePhase.TabIndex = 8;
            this.cb3350ProbePhase.SelectedIndexChanged += new System.EventHandler(this.cb3350ProbePhase_SelectedIndexChanged);
            //
            // groupBox2
            //
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.ProbesTreeView);
            this.groupBox2.Location = new System.Drawing.Point(30, 14);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(300, 502);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Probe List";
            //
            // ProbesTreeView
            //
            this.ProbesTreeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ProbesTreeView.Location = new System.Drawing.Point(15, 22);
            this.ProbesTreeView.Margin = new System.Windows.Forms.Padding(2);
            this.ProbesTreeView.Name = "ProbesTreeView";
            this.ProbesTreeView.Size = new System.Drawing.Size(270, 465);
            this.ProbesTreeView.TabIndex = 1;
            this.ProbesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ProbesTreeView_AfterSelect);
            //
            // Manufacturing
            //
            this.Manufacturing.AutoScroll = true;
            this.Manufacturing.Controls.Add(this.DatabaseWarningLbl);
            this.Manufacturing.Controls.Add(this.GroupBoxShippingTemplate);
            this.Manufacturing.Controls.Add(this.GroupBoxManufacturingDB);
            this.Manufacturing.Controls.Add(this.MarketingGroupBox);
            this.Manufacturing.Controls.Add(this.PictureBoxClientManufacturingTab);
            this.Manufacturing.Controls.Add(this.PictureBoxDorsaroManufacturingTab);
            // The supplemental manufacturing fields of each product (Unit.PopulateManufacturingGrid).
            this.ManufacturingProductCombo = new System.Windows.Forms.ComboBox();
            this.ManufacturingProductCombo.Location = new System.Drawing.Point(845, 187);
            this.ManufacturingProductCombo.Name = "ManufacturingProductCombo";
            this.ManufacturingProductCombo.Size = new System.Drawing.Size(220, 21);
            this.ManufacturingProductCombo.SelectedIndexChanged += new System.EventHandler(this.ManufacturingProductCombo_SelectedIndexChanged);
            this.ManufacturingInfoGrid = new System.Windows.Forms.DataGridView();
            this.ManufacturingInfoGrid.Location = new System.Drawing.Point(845, 214);
            this.ManufacturingInfoGrid.Name = "ManufacturingInfoGrid";
            this.ManufacturingInfoGrid.Size = new System.Drawing.Size(220, 371);
            this.Manufacturing.Controls.Add(this.ManufacturingProductCombo);
            this.Manufacturing.Controls.Add(this.ManufacturingInfoGrid);
            this.Manufacturing.Location = new System.Drawing.Point(4, 22);
            this.Manufacturing.Margin = new System.Windows.Forms.Padding(2);
            this.Manufacturing.Name = "Manufacturing";
            this.Manufacturing.Size = new System.Drawing.Size(1078, 608);
            this.Manufacturing.TabIndex = 1;
            this.Manufacturing.Text = "Manufacturing";
            //
            // DatabaseWarningLbl
            //
            this.DatabaseWarningLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatabaseWarningLbl.ForeColor = System.Drawing.Color.Red;
            this.DatabaseWarningLbl.Location = new System.Drawing.Point(414, 124);
            this.DatabaseWarningLbl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DatabaseWarningLbl.Name = "DatabaseWarningLbl";
            this.DatabaseWarningLbl.Size = new System.Drawing.Size(333, 38);
            this.DatabaseWarningLbl.TabIndex = 68;
            this.DatabaseWarningLbl.Text = "Could not connect to manufacturing database. Data is being saved to disk only.";
            //
            // GroupBoxShippingTemplate
            //
            this.GroupBoxShippingTemplate.Controls.Add(this.ButtonLoadShippingTemplate);
            this.GroupBoxShippingTemplate.Controls.Add(this.TextBoxTemplateName);
            this.GroupBoxShippingTemplate.Location = new System.Drawing.Point(387, 17);
            this.GroupBoxShippingTemplate.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxShippingTemplate.Name = "GroupBoxShippingTemplate";
            this.GroupBoxShippingTemplate.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxShippingTemplate.Size = new System.Drawing.Size(442, 95);
            this.GroupBoxShippingTemplate.TabIndex = 44;
            this.GroupBoxShippingTemplate.TabStop = false;
            this.GroupBoxShippingTemplate.Text = "Shipping Template";
            //
            // ButtonLoadShippingTemplate
            //
            this.ButtonLoadShippingTemplate.Location = new System.Drawing.Point(267, 60);
            this.ButtonLoadShippingTemplate.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonLoadShippingTemplate.Name = "ButtonLoadShippingTemplate";
            this.ButtonLoadShippingTemplate.Size = new System.Drawing.Size(157, 24);
            this.ButtonLoadShippingTemplate.TabIndex = 1;
            this.ButtonLoadShippingTemplate.Text = "Load Shipping Template";
            this.ButtonLoadShippingTemplate.Click += new System.EventHandler(this.ButtonLoadShippingTemplate_Click);
            //
            // TextBoxTemplateName
            //
            this.TextBoxTemplateName.Location = new System.Drawing.Point(18, 26);
            this.TextBoxTemplateName.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxTemplateName.Name = "TextBoxTemplateName";
            this.TextBoxTemplateName.ReadOnly = true;
            this.TextBoxTemplateName.Size = new System.Drawing.Size(406, 20);
            this.TextBoxTemplateName.TabIndex = 0;
            //
            // GroupBoxManufacturingDB
            //
            this.GroupBoxManufacturingDB.Controls.Add(this.AdapterGroupPanel);
            this.GroupBoxManufacturingDB.Controls.Add(this.TextBoxDBLocation);
            this.GroupBoxManufacturingDB.Controls.Add(this.LabelDBLocation);
            this.GroupBoxManufacturingDB.Controls.Add(this.MechanicalAssemblyGroupBox);
            this.GroupBoxManufacturingDB.Controls.Add(this.MainAssemblyGroupBox);
            this.GroupBoxManufacturingDB.Controls.Add(this.DaughterAssemblyGroupBox);
            this.GroupBoxManufacturingDB.Location = new System.Drawing.Point(18, 187);
            this.GroupBoxManufacturingDB.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxManufacturingDB.Name = "GroupBoxManufacturingDB";
            this.GroupBoxManufacturingDB.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxManufacturingDB.Size = new System.Drawing.Size(811, 398);
            this.GroupBoxManufacturingDB.TabIndex = 42;
            this.GroupBoxManufacturingDB.TabStop = false;
            this.GroupBoxManufacturingDB.Text = "Manufacturing DB";
            //
            // AdapterGroupPanel
            //
            this.AdapterGroupPanel.Controls.Add(this.AdapterCardPartTxt);
            this.AdapterGroupPanel.Controls.Add(this.AdapterCardRevTxt);
            this.AdapterGroupPanel.Controls.Add(this.label27);
            this.AdapterGroupPanel.Controls.Add(this.label28);
            this.AdapterGroupPanel.Controls.Add(this.AdapterCardSerialNumTxt);
            this.AdapterGroupPanel.Controls.Add(this.label29);
            this.AdapterGroupPanel.Location = new System.Drawing.Point(387, 256);
            this.AdapterGroupPanel.Margin = new System.Windows.Forms.Padding(2);
            this.AdapterGroupPanel.Name = "AdapterGroupPanel";
            this.AdapterGroupPanel.Padding = new System.Windows.Forms.Padding(2);
            this.AdapterGroupPanel.Size = new System.Drawing.Size(341, 128);
            this.AdapterGroupPanel.TabIndex = 7;
            this.AdapterGroupPanel.TabStop = false;
            this.AdapterGroupPanel.Text = "Adapter Card";
            //
            // AdapterCardPartTxt
            //
            this.AdapterCardPartTxt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AdapterCardPartTxt.Location = new System.Drawing.Point(82, 26);
            this.AdapterCardPartTxt.Margin = new System.Windows.Forms.Padding(2);
            this.AdapterCardPartTxt.MaxLength = 256;
            this.AdapterCardPartTxt.Name = "AdapterCardPartTxt";
            this.AdapterCardPartTxt.Size = new System.Drawing.Size(241, 20);
            this.AdapterCardPartTxt.TabIndex = 1;
            //
            // AdapterCardRevTxt
            //
            this.AdapterCardRevTxt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AdapterCardRevTxt.Location = new System.Drawing.Point(82, 60);
            this.AdapterCardRevTxt.Margin = new System.Windows.Forms.Padding(2);
            this.AdapterCardRevTxt.MaxLength = 356;
            this.AdapterCardRevTxt.Name = "AdapterCardRevTxt";
            this.AdapterCardRevTxt.Size = new System.Drawing.Size(241, 20);
            this.AdapterCardRevTxt.TabIndex = 2;
            //
            // label27
            //
            this.label27.Location = new System.Drawing.Point(37, 26);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label27.Size = new System.Drawing.Size(46, 17);
            this.label27.TabIndex = 48;
            this.label27.Text = "Part #:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label28
            //
            this.label28.Location = new System.Drawing.Point(10, 60);
            this.label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label28.Name = "label28";
            this.label28.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label28.Size = new System.Drawing.Size(73, 17);
            this.label28.TabIndex = 47;
            this.label28.Text = "Revision #:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // AdapterCardSerialNumTxt
            //
            this.AdapterCardSerialNumTxt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AdapterCardSerialNumTxt.Location = new System.Drawing.Point(82, 94);
            this.AdapterCardSerialNumTxt.Margin = new System.Windows.Forms.Padding(2);
            this.AdapterCardSerialNumTxt.MaxLength = 256;
            this.AdapterCardSerialNumTxt.Name = "AdapterCardSerialNumTxt";
            this.AdapterCardSerialNumTxt.Size = new System.Drawing.Size(241, 20);
            this.AdapterCardSerialNumTxt.TabIndex = 3;
            //
            // label29
            //
            this.label29.Location = new System.Drawing.Point(28, 94);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label29.Size = new System.Drawing.Size(54, 16);
            this.label29.TabIndex = 46;
            this.label29.Text = "Serial #:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // TextBoxDBLocation
            //
            this.TextBoxDBLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextBoxDBLocation.Location = new System.Drawing.Point(18, 50);
            this.TextBoxDBLocation.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxDBLocation.Name = "TextBoxDBLocation";
            this.TextBoxDBLocation.ReadOnly = true;
            this.TextBoxDBLocation.Size = new System.Drawing.Size(332, 20);
            this.TextBoxDBLocation.TabIndex = 6;
            //
            // LabelDBLocation
            //
            this.LabelDBLocation.Location = new System.Drawing.Point(18, 26);
            this.LabelDBLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelDBLocation.Name = "LabelDBLocation";
            this.LabelDBLocation.Size = new System.Drawing.Size(148, 22);
            this.LabelDBLocation.TabIndex = 5;
            this.LabelDBLocation.Text = "Using Database:";
            //
            // MechanicalAssemblyGroupBox
            //
            this.MechanicalAssemblyGroupBox.Controls.Add(this.txtMechanicalSerial);
            this.MechanicalAssemblyGroupBox.Controls.Add(this.label20);
            this.MechanicalAssemblyGroupBox.Controls.Add(this.txtMechanicalPart);
            this.MechanicalAssemblyGroupBox.Controls.Add(this.txtMechanicalRevision);
            this.MechanicalAssemblyGroupBox.Controls.Add(this.label10);
            this.MechanicalAssemblyGroupBox.Controls.Add(this.label11);
            this.MechanicalAssemblyGroupBox.Location = new System.Drawing.Point(10, 102);
            this.MechanicalAssemblyGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.MechanicalAssemblyGroupBox.Name = "MechanicalAssemblyGroupBox";
            this.MechanicalAssemblyGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.MechanicalAssemblyGroupBox.Size = new System.Drawing.Size(341, 127);
            this.MechanicalAssemblyGroupBox.TabIndex = 2;
            this.MechanicalAssemblyGroupBox.TabStop = false;
            this.MechanicalAssemblyGroupBox.Text = "Mechanical Assembly";
            //
            // txtMechanicalSerial
            //
            this.txtMechanicalSerial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMechanicalSerial.Location = new System.Drawing.Point(82, 94);
            this.txtMechanicalSerial.Margin = new System.Windows.Forms.Padding(2);
            this.txtMechanicalSerial.MaxLength = 256;
            this.txtMechanicalSerial.Name = "txtMechanicalSerial";
            this.txtMechanicalSerial.Size = new System.Drawing.Size(241, 20);
            this.txtMechanicalSerial.TabIndex = 7;
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(18, 94);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label20.Size = new System.Drawing.Size(64, 16);
            this.label20.TabIndex = 56;
            this.label20.Text = "Serial #:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtMechanicalPart
            //
            this.txtMechanicalPart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMechanicalPart.Location = new System.Drawing.Point(82, 26);
            this.txtMechanicalPart.Margin = new System.Windows.Forms.Padding(2);
            this.txtMechanicalPart.MaxLength = 256;
            this.txtMechanicalPart.Name = "txtMechanicalPart";
            this.txtMechanicalPart.Size = new System.Drawing.Size(241, 20);
            this.txtMechanicalPart.TabIndex = 5;
            //
            // txtMechanicalRevision
            //
            this.txtMechanicalRevision.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMechanicalRevision.Location = new System.Drawing.Point(82, 60);
            this.txtMechanicalRevision.Margin = new System.Windows.Forms.Padding(2);
            this.txtMechanicalRevision.MaxLength = 256;
            this.txtMechanicalRevision.Name = "txtMechanicalRevision";
            this.txtMechanicalRevision.Size = new System.Drawing.Size(241, 20);
            this.txtMechanicalRevision.TabIndex = 6;
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(28, 26);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label10.Size = new System.Drawing.Size(54, 17);
            this.label10.TabIndex = 53;
            this.label10.Text = "Part #:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(10, 60);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label11.Size = new System.Drawing.Size(73, 17);
            this.label11.TabIndex = 52;
            this.label11.Text = "Revision #:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // MainAssemblyGroupBox
            //
            this.MainAssemblyGroupBox.Controls.Add(this.txtMainPart);
            this.MainAssemblyGroupBox.Controls.Add(this.txtMainRevision);
            this.MainAssemblyGroupBox.Controls.Add(this.label7);
            this.MainAssemblyGroupBox.Controls.Add(this.label8);
            this.MainAssemblyGroupBox.Controls.Add(this.txtMainSerial);
            this.MainAssemblyGroupBox.Controls.Add(this.label9);
            this.MainAssemblyGroupBox.Location = new System.Drawing.Point(388, 102);
            this.MainAssemblyGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.MainAssemblyGroupBox.Name = "MainAssemblyGroupBox";
            this.MainAssemblyGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.MainAssemblyGroupBox.Size = new System.Drawing.Size(341, 128);
            this.MainAssemblyGroupBox.TabIndex = 3;
            this.MainAssemblyGroupBox.TabStop = false;
            this.MainAssemblyGroupBox.Text = "Main Assembly";
            //
            // txtMainPart
            //
            this.txtMainPart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMainPart.Location = new System.Drawing.Point(82, 26);
            this.txtMainPart.Margin = new System.Windows.Forms.Padding(2);
            this.txtMainPart.MaxLength = 256;
            this.txtMainPart.Name = "txtMainPart";
            this.txtMainPart.Size = new System.Drawing.Size(241, 20);
            this.txtMainPart.TabIndex = 1;
            //
            // txtMainRevision
            //
            this.txtMainRevision.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMainRevision.Location = new System.Drawing.Point(82, 60);
            this.txtMainRevision.Margin = new System.Windows.Forms.Padding(2);
            this.txtMainRevision.MaxLength = 256;
            this.txtMainRevision.Name = "txtMainRevision";
            this.txtMainRevision.Size = new System.Drawing.Size(241, 20);
            this.txtMainRevision.TabIndex = 2;
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(37, 26);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label7.Size = new System.Drawing.Size(46, 17);
            this.label7.TabIndex = 48;
            this.label7.Text = "Part #:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label8
            //
            this.label8.Location = new System.Drawing.Point(10, 60);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(73, 17);
            this.label8.TabIndex = 47;
            this.label8.Text = "Revision #:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtMainSerial
            //
            this.txtMainSerial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMainSerial.Location = new System.Drawing.Point(82, 94);
            this.txtMainSerial.Margin = new System.Windows.Forms.Padding(2);
            this.txtMainSerial.MaxLength = 256;
            this.txtMainSerial.Name = "txtMainSerial";
            this.txtMainSerial.Size = new System.Drawing.Size(241, 20);
            this.txtMainSerial.TabIndex = 3;
            //
            // label9
            //
            this.label9.Location = new System.Drawing.Point(28, 94);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label9.Size = new System.Drawing.Size(54, 16);
            this.label9.TabIndex = 46;
            this.label9.Text = "Serial #:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // DaughterAssemblyGroupBox
            //
            this.DaughterAssemblyGroupBox.Controls.Add(this.label26);
            this.DaughterAssemblyGroupBox.Controls.Add(this.txtDaughterSerial);
            this.DaughterAssemblyGroupBox.Controls.Add(this.label25);
            this.DaughterAssemblyGroupBox.Controls.Add(this.label24);
            this.DaughterAssemblyGroupBox.Controls.Add(this.txtDaughterRevision);
            this.DaughterAssemblyGroupBox.Controls.Add(this.txtDaughterPart);
            this.DaughterAssemblyGroupBox.Location = new System.Drawing.Point(10, 256);
        }
    }
}
