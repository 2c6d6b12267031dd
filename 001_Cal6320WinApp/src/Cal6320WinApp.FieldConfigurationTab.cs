/*
 * Sets layout, default values, tooltips and event handlers for the form's power factor, BACnet,
 * comms, demand, modem, host server and network controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace Cal6320WinApp
{
    public partial class Cal6320WinApp : Form
    {
        /// <summary>
        /// Each control it touches must already be constructed, because the method only sets
        /// properties on them and adds them to parent containers.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cal6320WinApp));

            //Power factor group
            this.PowerFactorGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.PowerFactorGroupBox.Size = new System.Drawing.Size(194, 211);
            this.PowerFactorGroupBox.TabIndex = 4;
            this.PowerFactorGroupBox.TabStop = false;
            this.PowerFactorGroupBox.Text = "Power Factor";

            this.groupBox11.Controls.Add(VectorPwrFacRadio);
            this.groupBox11.Controls.Add(ArithmeticPwrFacRadio);
            this.groupBox11.Location = new System.Drawing.Point(6, 119);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox11.Size = new System.Drawing.Size(178, 68);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Method of calculation";
            // 
            // VectorPwrFacRadio
            // 
            this.VectorPwrFacRadio.AutoSize = true;
            this.VectorPwrFacRadio.Checked = true;
            this.VectorPwrFacRadio.Location = new System.Drawing.Point(107, 30);
            this.VectorPwrFacRadio.Margin = new System.Windows.Forms.Padding(2);
            this.VectorPwrFacRadio.Name = "VectorPwrFacRadio";
            this.VectorPwrFacRadio.Size = new System.Drawing.Size(56, 17);
            this.VectorPwrFacRadio.TabIndex = 1;
            this.VectorPwrFacRadio.TabStop = true;
            this.VectorPwrFacRadio.Text = "Vector";
            this.VectorPwrFacRadio.UseVisualStyleBackColor = true;
            // 
            // ArithmeticPwrFacRadio
            // 
            this.ArithmeticPwrFacRadio.AutoSize = true;
            this.ArithmeticPwrFacRadio.Location = new System.Drawing.Point(15, 30);
            this.ArithmeticPwrFacRadio.Margin = new System.Windows.Forms.Padding(2);
            this.ArithmeticPwrFacRadio.Name = "ArithmeticPwrFacRadio";
            this.ArithmeticPwrFacRadio.Size = new System.Drawing.Size(74, 17);
            this.ArithmeticPwrFacRadio.TabIndex = 0;
            this.ArithmeticPwrFacRadio.Text = "Arithmetic ";
            this.ArithmeticPwrFacRadio.UseVisualStyleBackColor = true;

            this.groupBox10.Controls.Add(this.IECPwrFacFrmtRadio);
            this.groupBox10.Controls.Add(this.IEEEPwrFacFrmtRadio);
            this.groupBox10.Location = new System.Drawing.Point(6, 23);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox10.Size = new System.Drawing.Size(172, 68);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Format";
            // 
            // IECPwrFacFrmtRadio
            // 
            this.IECPwrFacFrmtRadio.AutoSize = true;
            this.IECPwrFacFrmtRadio.Checked = true;
            this.IECPwrFacFrmtRadio.Location = new System.Drawing.Point(96, 30);
            this.IECPwrFacFrmtRadio.Margin = new System.Windows.Forms.Padding(2);
            this.IECPwrFacFrmtRadio.Name = "IECPwrFacFrmtRadio";
            this.IECPwrFacFrmtRadio.Size = new System.Drawing.Size(42, 17);
            this.IECPwrFacFrmtRadio.TabIndex = 1;
            this.IECPwrFacFrmtRadio.TabStop = true;
            this.IECPwrFacFrmtRadio.Text = "IEC";
            mainFrmToolTip.SetToolTip(this.IECPwrFacFrmtRadio, "Sign indicates direction of active power. \r\nAdditional indicator for capacitive o" +
                    "r inductive (lead or lag).");
            this.IECPwrFacFrmtRadio.UseVisualStyleBackColor = true;
            // 
            // IEEEPwrFacFrmtRadio
            // 
            this.IEEEPwrFacFrmtRadio.AutoSize = true;
            this.IEEEPwrFacFrmtRadio.Location = new System.Drawing.Point(15, 30);
            this.IEEEPwrFacFrmtRadio.Margin = new System.Windows.Forms.Padding(2);
            this.IEEEPwrFacFrmtRadio.Name = "IEEEPwrFacFrmtRadio";
            this.IEEEPwrFacFrmtRadio.Size = new System.Drawing.Size(49, 17);
            this.IEEEPwrFacFrmtRadio.TabIndex = 0;
            this.IEEEPwrFacFrmtRadio.Text = "IEEE";
            mainFrmToolTip.SetToolTip(this.IEEEPwrFacFrmtRadio, "Sign indicates leading or lagging (+ = leading, - = lagging).\r\nDirection of activ" +
                    "e power is not indicated.");
            this.IEEEPwrFacFrmtRadio.UseVisualStyleBackColor = true;

            //BACnet Tab
            this.BACnet.BackColor = System.Drawing.SystemColors.Control;
            this.BACnet.Controls.Add(this.BACnetBBMDTtlText);
            this.BACnet.Controls.Add(this.label57);
            this.BACnet.Controls.Add(this.BACnetUTCOffsetText);
            this.BACnet.Controls.Add(this.label56);
            this.BACnet.Controls.Add(this.BACnetSoftVerText);
            this.BACnet.Controls.Add(this.label55);
            this.BACnet.Controls.Add(this.BACnetObjNameText);
            this.BACnet.Controls.Add(this.label54);
            this.BACnet.Controls.Add(this.BACnetLocationText);
            this.BACnet.Controls.Add(this.label53);
            this.BACnet.Controls.Add(this.BACnetVendorNameText);
            this.BACnet.Controls.Add(this.label52);
            this.BACnet.Controls.Add(this.BACnetVendIdText);
            this.BACnet.Controls.Add(this.label51);
            this.BACnet.Controls.Add(this.BACnetDescText);
            this.BACnet.Controls.Add(this.label50);
            this.BACnet.Controls.Add(this.BACnetBBMDAddrText);
            this.BACnet.Controls.Add(this.label49);
            this.BACnet.Controls.Add(this.BACnetPortText);
            this.BACnet.Controls.Add(this.label48);
            this.BACnet.Controls.Add(this.BACnetIDText);
            this.BACnet.Controls.Add(this.label45);
            this.BACnet.Location = new System.Drawing.Point(4, 22);
            this.BACnet.Margin = new System.Windows.Forms.Padding(2);
            this.BACnet.Name = "BACnet";
            this.BACnet.Size = new System.Drawing.Size(540, 249);
            this.BACnet.TabIndex = 4;
            this.BACnet.Text = "BACnet";

            this.BACnetBBMDTtlText.Location = new System.Drawing.Point(102, 90);
            this.BACnetBBMDTtlText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetBBMDTtlText.Name = "BACnetBBMDTtlText";
            this.BACnetBBMDTtlText.Size = new System.Drawing.Size(116, 20);
            this.BACnetBBMDTtlText.TabIndex = 2;
            this.BACnetBBMDTtlText.Text = "60000";
            mainFrmToolTip.SetToolTip(this.BACnetBBMDTtlText, "This value must be an integer.");
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(2, 94);
            this.label57.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(78, 13);
            this.label57.TabIndex = 20;
            this.label57.Text = "BBMD timeout:";

            this.BACnetUTCOffsetText.Location = new System.Drawing.Point(335, 89);
            this.BACnetUTCOffsetText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetUTCOffsetText.Name = "BACnetUTCOffsetText";
            this.BACnetUTCOffsetText.Size = new System.Drawing.Size(116, 20);
            this.BACnetUTCOffsetText.TabIndex = 8;
            this.BACnetUTCOffsetText.Text = "0";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(255, 89);
            this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(63, 13);
            this.label56.TabIndex = 18;
            this.label56.Text = "UTC Offset:";

            this.BACnetSoftVerText.Location = new System.Drawing.Point(335, 55);
            this.BACnetSoftVerText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetSoftVerText.Name = "BACnetSoftVerText";
            this.BACnetSoftVerText.Size = new System.Drawing.Size(116, 20);
            this.BACnetSoftVerText.TabIndex = 7;
            this.BACnetSoftVerText.Text = "1.4";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(229, 58);
            this.label55.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(87, 13);
            this.label55.TabIndex = 16;
            this.label55.Text = "Sofware Version:";

            this.BACnetObjNameText.Location = new System.Drawing.Point(335, 145);
            this.BACnetObjNameText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetObjNameText.Name = "BACnetObjNameText";
            this.BACnetObjNameText.Size = new System.Drawing.Size(116, 20);
            this.BACnetObjNameText.TabIndex = 10;
            this.BACnetObjNameText.Text = "PowerHawk Meter";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(248, 148);
            this.label54.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(70, 13);
            this.label54.TabIndex = 14;
            this.label54.Text = "Object name:";

            this.BACnetLocationText.Location = new System.Drawing.Point(335, 114);
            this.BACnetLocationText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetLocationText.Name = "BACnetLocationText";
            this.BACnetLocationText.Size = new System.Drawing.Size(116, 20);
            this.BACnetLocationText.TabIndex = 9;
            this.BACnetLocationText.Text = "Unknown";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(270, 122);
            this.label53.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(51, 13);
            this.label53.TabIndex = 12;
            this.label53.Text = "Location:";

            this.BACnetVendorNameText.Location = new System.Drawing.Point(138, 212);
            this.BACnetVendorNameText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetVendorNameText.Name = "BACnetVendorNameText";
            this.BACnetVendorNameText.Size = new System.Drawing.Size(270, 20);
            this.BACnetVendorNameText.TabIndex = 6;
            this.BACnetVendorNameText.Text = "Dorsaro Power Technologies, Inc.";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(47, 215);
            this.label52.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(73, 13);
            this.label52.TabIndex = 10;
            this.label52.Text = "Vendor name:";

            this.BACnetVendIdText.Location = new System.Drawing.Point(102, 173);
            this.BACnetVendIdText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetVendIdText.Name = "BACnetVendIdText";
            this.BACnetVendIdText.Size = new System.Drawing.Size(116, 20);
            this.BACnetVendIdText.TabIndex = 5;
            this.BACnetVendIdText.Text = "425";
            mainFrmToolTip.SetToolTip(this.BACnetVendIdText, "This value must be an integer.");
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(24, 174);
            this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(58, 13);
            this.label51.TabIndex = 8;
            this.label51.Text = "Vendor ID:";

            this.BACnetDescText.Location = new System.Drawing.Point(102, 145);
            this.BACnetDescText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetDescText.Name = "BACnetDescText";
            this.BACnetDescText.Size = new System.Drawing.Size(116, 20);
            this.BACnetDescText.TabIndex = 4;
            this.BACnetDescText.Text = "Power Meter";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(18, 148);
            this.label50.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(63, 13);
            this.label50.TabIndex = 6;
            this.label50.Text = "Description:";

            this.BACnetBBMDAddrText.Location = new System.Drawing.Point(102, 122);
            this.BACnetBBMDAddrText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetBBMDAddrText.Name = "BACnetBBMDAddrText";
            this.BACnetBBMDAddrText.Size = new System.Drawing.Size(116, 20);
            this.BACnetBBMDAddrText.TabIndex = 3;
            mainFrmToolTip.SetToolTip(this.BACnetBBMDAddrText, "This value must be an integer.");
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(2, 122);
            this.label49.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(81, 13);
            this.label49.TabIndex = 4;
            this.label49.Text = "BBMD address:";

            this.BACnetPortText.Location = new System.Drawing.Point(102, 60);
            this.BACnetPortText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetPortText.Name = "BACnetPortText";
            this.BACnetPortText.Size = new System.Drawing.Size(116, 20);
            this.BACnetPortText.TabIndex = 1;
            this.BACnetPortText.Text = "47808";
            mainFrmToolTip.SetToolTip(this.BACnetPortText, "This value must be an integer.");
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(14, 62);
            this.label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(71, 13);
            this.label48.TabIndex = 2;
            this.label48.Text = "Network port:";

            this.BACnetIDText.Location = new System.Drawing.Point(102, 29);
            this.BACnetIDText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetIDText.Name = "BACnetIDText";
            this.BACnetIDText.Size = new System.Drawing.Size(116, 20);
            this.BACnetIDText.TabIndex = 0;
            this.BACnetIDText.Text = "4194303";
            mainFrmToolTip.SetToolTip(this.BACnetIDText, "This value must be an integer.");
            this.BACnetIDText.TextChanged += new System.EventHandler(this.BACnetIDText_TextChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(29, 32);
            this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(58, 13);
            this.label45.TabIndex = 0;
            this.label45.Text = "Device ID:";


            //RTU tab
            // 
            // RtuTab
            // 
            this.RtuTab.BackColor = System.Drawing.SystemColors.Control;
            this.RtuTab.Controls.Add(this.CommsOptionGroup);
            this.RtuTab.Controls.Add(this.UtilityPwdPanel);
            this.RtuTab.Location = new System.Drawing.Point(4, 22);
            this.RtuTab.Margin = new System.Windows.Forms.Padding(2);
            this.RtuTab.Name = "RtuTab";
            this.RtuTab.Padding = new System.Windows.Forms.Padding(2);
            this.RtuTab.Size = new System.Drawing.Size(540, 249);
            this.RtuTab.TabIndex = 5;
            this.RtuTab.Text = "Comms";

            this.CommsOptionGroup.Controls.Add(this.RtuCommsPanel);
            this.CommsOptionGroup.Controls.Add(this.CommOptionList);
            this.CommsOptionGroup.Controls.Add(this.label58);
            this.CommsOptionGroup.Location = new System.Drawing.Point(66, 6);
            this.CommsOptionGroup.Margin = new System.Windows.Forms.Padding(2);
            this.CommsOptionGroup.Name = "CommsOptionGroup";
            this.CommsOptionGroup.Padding = new System.Windows.Forms.Padding(2);
            this.CommsOptionGroup.Size = new System.Drawing.Size(344, 106);
            this.CommsOptionGroup.TabIndex = 9;
            this.CommsOptionGroup.TabStop = false;
            this.CommsOptionGroup.Text = "Parameters";

            // 
            // RtuCommsPanel
            // 
            this.RtuCommsPanel.Controls.Add(this.RTUBaseAddress);
            this.RtuCommsPanel.Controls.Add(this.label30);
            this.RtuCommsPanel.Controls.Add(this.RTUCommsConfig);
            this.RtuCommsPanel.Controls.Add(this.label59);
            this.RtuCommsPanel.Location = new System.Drawing.Point(34, 38);
            this.RtuCommsPanel.Margin = new System.Windows.Forms.Padding(2);
            this.RtuCommsPanel.Name = "RtuCommsPanel";
            this.RtuCommsPanel.Size = new System.Drawing.Size(276, 58);
            this.RtuCommsPanel.TabIndex = 10;
            this.RtuCommsPanel.Visible = false;
            // 
            // RTUBaseAddress
            // 
            this.RTUBaseAddress.Location = new System.Drawing.Point(145, 34);
            this.RTUBaseAddress.Margin = new System.Windows.Forms.Padding(2);
            this.RTUBaseAddress.Name = "RTUBaseAddress";
            this.RTUBaseAddress.Size = new System.Drawing.Size(116, 20);
            this.RTUBaseAddress.TabIndex = 1;
            this.RTUBaseAddress.Text = "1";
            mainFrmToolTip.SetToolTip(this.RTUBaseAddress, "Possible values: 1-247");
            this.RTUBaseAddress.TextChanged += new System.EventHandler(this.RTUBaseAddress_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(33, 37);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(90, 13);
            this.label30.TabIndex = 8;
            this.label30.Text = "Modbus Slave Id:";
            // 
            // RTUCommsConfig
            // 
            this.RTUCommsConfig.Location = new System.Drawing.Point(145, 6);
            this.RTUCommsConfig.Margin = new System.Windows.Forms.Padding(2);
            this.RTUCommsConfig.Name = "RTUCommsConfig";
            this.RTUCommsConfig.Size = new System.Drawing.Size(116, 20);
            this.RTUCommsConfig.TabIndex = 0;
            this.RTUCommsConfig.Text = "19200,8,1,e";
            mainFrmToolTip.SetToolTip(this.RTUCommsConfig, "Recommended values: 19200,8,1,e (default) or  9600,8,1,e");
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(22, 9);
            this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(101, 13);
            this.label59.TabIndex = 6;
            this.label59.Text = "RTU comms config:";
            // 
            // CommOptionList
            // 
            this.CommOptionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CommOptionList.DisplayMember = "0";
            this.CommOptionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CommOptionList.DropDownWidth = 250;
            this.CommOptionList.Items.AddRange(new object[] {
            "Modem",
            "None",
            "RTU Adapter"});
            this.CommOptionList.Location = new System.Drawing.Point(181, 10);
            this.CommOptionList.Margin = new System.Windows.Forms.Padding(2);
            this.CommOptionList.Name = "CommOptionList";
            this.CommOptionList.Size = new System.Drawing.Size(130, 21);
            this.CommOptionList.TabIndex = 0;
            mainFrmToolTip.SetToolTip(this.CommOptionList, "Modem = 0,  None = 1, RTU adapter = 2");
            this.CommOptionList.SelectedIndexChanged += new System.EventHandler(this.CommOptionList_SelectedIndexChanged);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(86, 13);
            this.label58.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(76, 13);
            this.label58.TabIndex = 8;
            this.label58.Text = "Comms option:";

            this.UtilityPwdPanel.Controls.Add(this.ChangePasswordBtn);
            this.UtilityPwdPanel.Controls.Add(this.NewUtilityPasswordBox2);
            this.UtilityPwdPanel.Controls.Add(this.EnterNewPwdLbl2);
            this.UtilityPwdPanel.Controls.Add(this.CurrentUtilityPasswordBox);
            this.UtilityPwdPanel.Controls.Add(this.label34);
            this.UtilityPwdPanel.Controls.Add(this.NewUtilityPasswordBox1);
            this.UtilityPwdPanel.Controls.Add(this.EnterNewPwdLbl1);
            this.UtilityPwdPanel.Location = new System.Drawing.Point(33, 118);
            this.UtilityPwdPanel.Margin = new System.Windows.Forms.Padding(2);
            this.UtilityPwdPanel.Name = "UtilityPwdPanel";
            this.UtilityPwdPanel.Padding = new System.Windows.Forms.Padding(2);
            this.UtilityPwdPanel.Size = new System.Drawing.Size(412, 126);
            this.UtilityPwdPanel.TabIndex = 8;
            this.UtilityPwdPanel.TabStop = false;
            this.UtilityPwdPanel.Text = "Utility Password";
            // 
            // ChangePasswordBtn
            // 
            this.ChangePasswordBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChangePasswordBtn.AutoSize = true;
            this.ChangePasswordBtn.Location = new System.Drawing.Point(323, 23);
            this.ChangePasswordBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ChangePasswordBtn.Name = "ChangePasswordBtn";
            this.ChangePasswordBtn.Size = new System.Drawing.Size(54, 23);
            this.ChangePasswordBtn.TabIndex = 1;
            this.ChangePasswordBtn.Text = "Change";
            this.ChangePasswordBtn.UseVisualStyleBackColor = true;
            this.ChangePasswordBtn.CheckedChanged += new System.EventHandler(this.ChangePasswordBtn_CheckedChanged);
            // 
            // NewUtilityPasswordBox2
            // 
            this.NewUtilityPasswordBox2.Location = new System.Drawing.Point(169, 94);
            this.NewUtilityPasswordBox2.Margin = new System.Windows.Forms.Padding(2);
            this.NewUtilityPasswordBox2.Name = "NewUtilityPasswordBox2";
            this.NewUtilityPasswordBox2.PasswordChar = '*';
            this.NewUtilityPasswordBox2.Size = new System.Drawing.Size(149, 20);
            this.NewUtilityPasswordBox2.TabIndex = 3;
            mainFrmToolTip.SetToolTip(this.NewUtilityPasswordBox2, "To change the password enter the new password twice, once in this box and the one" +
                    " above.");
            this.NewUtilityPasswordBox2.TextChanged += new System.EventHandler(this.NewUtilityPasswordBox2_TextChanged);
            // 
            // EnterNewPwdLbl2
            // 
            this.EnterNewPwdLbl2.AutoSize = true;
            this.EnterNewPwdLbl2.Location = new System.Drawing.Point(6, 97);
            this.EnterNewPwdLbl2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EnterNewPwdLbl2.Name = "EnterNewPwdLbl2";
            this.EnterNewPwdLbl2.Size = new System.Drawing.Size(135, 13);
            this.EnterNewPwdLbl2.TabIndex = 48;
            this.EnterNewPwdLbl2.Text = "Enter new password again:";
            // 
            // CurrentUtilityPasswordBox
            // 
            this.CurrentUtilityPasswordBox.Location = new System.Drawing.Point(169, 23);
            this.CurrentUtilityPasswordBox.Margin = new System.Windows.Forms.Padding(2);
            this.CurrentUtilityPasswordBox.Name = "CurrentUtilityPasswordBox";
            this.CurrentUtilityPasswordBox.PasswordChar = '*';
            this.CurrentUtilityPasswordBox.Size = new System.Drawing.Size(149, 20);
            this.CurrentUtilityPasswordBox.TabIndex = 0;
            mainFrmToolTip.SetToolTip(this.CurrentUtilityPasswordBox, "Enter the current utility password here in order to change it. If you change the" +
                    " password,\r\nyou will need to enter the new password each time in this box to co" +
                    "nfigure the meter.");
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(54, 26);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(93, 13);
            this.label34.TabIndex = 46;
            this.label34.Text = "Current Password:";
            // 
            // NewUtilityPasswordBox1
            // 
            this.NewUtilityPasswordBox1.Location = new System.Drawing.Point(169, 58);
            this.NewUtilityPasswordBox1.Margin = new System.Windows.Forms.Padding(2);
            this.NewUtilityPasswordBox1.Name = "NewUtilityPasswordBox1";
            this.NewUtilityPasswordBox1.PasswordChar = '*';
            this.NewUtilityPasswordBox1.Size = new System.Drawing.Size(149, 20);
            this.NewUtilityPasswordBox1.TabIndex = 2;
            mainFrmToolTip.SetToolTip(this.NewUtilityPasswordBox1, "To change the password enter the new password twice, once in this box and the one" +
                    " below.");
            this.NewUtilityPasswordBox1.TextChanged += new System.EventHandler(this.NewUtilityPasswordBox1_TextChanged);
            // 
            // EnterNewPwdLbl1
            // 
            this.EnterNewPwdLbl1.AutoSize = true;
            this.EnterNewPwdLbl1.Location = new System.Drawing.Point(39, 62);
            this.EnterNewPwdLbl1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EnterNewPwdLbl1.Name = "EnterNewPwdLbl1";
            this.EnterNewPwdLbl1.Size = new System.Drawing.Size(106, 13);
            this.EnterNewPwdLbl1.TabIndex = 44;
            this.EnterNewPwdLbl1.Text = "Enter new password:";

            //Demand tab
            this.DemandTab.BackColor = System.Drawing.SystemColors.Control;
            this.DemandTab.Controls.Add(this.DemandResetGroup);
            this.DemandTab.Controls.Add(this.GetCurrentDemandResetCodeBtn);
            this.DemandTab.Controls.Add(this.ManualDemandResetLabel);
            this.DemandTab.Controls.Add(this.DemandResetEnabledChk);
            this.DemandTab.Controls.Add(this.DemandResetPinBox);
            this.DemandTab.Controls.Add(this.DemandReportingOnNoticeLabel);
            this.DemandTab.Controls.Add(this.DemandCalcGroupBox);
            this.DemandTab.Location = new System.Drawing.Point(4, 22);
            this.DemandTab.Name = "DemandTab";
            this.DemandTab.Size = new System.Drawing.Size(540, 249);
            this.DemandTab.TabIndex = 6;
            this.DemandTab.Text = "Demand";
            // 
            // DemandResetGroup
            // 
            this.DemandResetGroup.Controls.Add(this.DemandResetTimeBox);
            this.DemandResetGroup.Controls.Add(this.DemandResetTimeLabel);
            this.DemandResetGroup.Controls.Add(this.DemandResetDayLabel);
            this.DemandResetGroup.Controls.Add(this.DemandResetDayBox);
            this.DemandResetGroup.Location = new System.Drawing.Point(39, 37);
            this.DemandResetGroup.Name = "DemandResetGroup";
            this.DemandResetGroup.Size = new System.Drawing.Size(449, 68);
            this.DemandResetGroup.TabIndex = 51;
            this.DemandResetGroup.TabStop = false;
            this.DemandResetGroup.Text = "Automatic Demand Reset";
            // 
            // DemandResetTimeBox
            // 
            this.DemandResetTimeBox.CustomFormat = "hh:mm tt";
            this.DemandResetTimeBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DemandResetTimeBox.Location = new System.Drawing.Point(162, 40);
            this.DemandResetTimeBox.Margin = new System.Windows.Forms.Padding(2);
            this.DemandResetTimeBox.Name = "DemandResetTimeBox";
            this.DemandResetTimeBox.ShowUpDown = true;
            this.DemandResetTimeBox.Size = new System.Drawing.Size(139, 20);
            this.DemandResetTimeBox.TabIndex = 56;
            this.DemandResetTimeBox.ValueChanged += new System.EventHandler(this.DemandResetTime_ValueChanged);
            // 
            // DemandResetTimeLabel
            // 
            this.DemandResetTimeLabel.AutoSize = true;
            this.DemandResetTimeLabel.Location = new System.Drawing.Point(55, 42);
            this.DemandResetTimeLabel.Name = "DemandResetTimeLabel";
            this.DemandResetTimeLabel.Size = new System.Drawing.Size(98, 13);
            this.DemandResetTimeLabel.TabIndex = 52;
            this.DemandResetTimeLabel.Text = "Demand reset time:";
            // 
            // DemandResetDayLabel
            // 
            this.DemandResetDayLabel.AutoSize = true;
            this.DemandResetDayLabel.Location = new System.Drawing.Point(56, 19);
            this.DemandResetDayLabel.Name = "DemandResetDayLabel";
            this.DemandResetDayLabel.Size = new System.Drawing.Size(96, 13);
            this.DemandResetDayLabel.TabIndex = 51;
            this.DemandResetDayLabel.Text = "Demand reset day:";
            // 
            // DemandResetDayBox
            // 
            this.DemandResetDayBox.Location = new System.Drawing.Point(162, 16);
            this.DemandResetDayBox.Name = "DemandResetDayBox";
            this.DemandResetDayBox.Size = new System.Drawing.Size(38, 20);
            this.DemandResetDayBox.TabIndex = 50;
            mainFrmToolTip.SetToolTip(this.DemandResetDayBox, resources.GetString("DemandResetDayBox.ToolTip"));
            this.DemandResetDayBox.TextChanged += new System.EventHandler(this.DemandResetDayBox_TextChanged);
            // 
            // GetCurrentDemandResetCodeBtn
            // 
            this.GetCurrentDemandResetCodeBtn.Location = new System.Drawing.Point(442, 7);
            this.GetCurrentDemandResetCodeBtn.Name = "GetCurrentDemandResetCodeBtn";
            this.GetCurrentDemandResetCodeBtn.Size = new System.Drawing.Size(46, 24);
            this.GetCurrentDemandResetCodeBtn.TabIndex = 55;
            this.GetCurrentDemandResetCodeBtn.Text = "Get ...";
            mainFrmToolTip.SetToolTip(this.GetCurrentDemandResetCodeBtn, "Retrieves currently programmed value from the device.");
            this.GetCurrentDemandResetCodeBtn.UseVisualStyleBackColor = true;
            this.GetCurrentDemandResetCodeBtn.Click += new System.EventHandler(this.GetCurrentDemandResetCodeBtn_Click);
            // 
            // ManualDemandResetLabel
            // 
            this.ManualDemandResetLabel.AutoSize = true;
            this.ManualDemandResetLabel.Location = new System.Drawing.Point(253, 12);
            this.ManualDemandResetLabel.Name = "ManualDemandResetLabel";
            this.ManualDemandResetLabel.Size = new System.Drawing.Size(139, 13);
            this.ManualDemandResetLabel.TabIndex = 54;
            this.ManualDemandResetLabel.Text = "Manual demand reset code:";
            // 
            // DemandResetEnabledChk
            // 
            this.DemandResetEnabledChk.AutoSize = true;
            this.DemandResetEnabledChk.Location = new System.Drawing.Point(43, 11);
            this.DemandResetEnabledChk.Name = "DemandResetEnabledChk";
            this.DemandResetEnabledChk.Size = new System.Drawing.Size(177, 17);
            this.DemandResetEnabledChk.TabIndex = 50;
            this.DemandResetEnabledChk.Text = "Manual Demand Reset Enabled";
            this.DemandResetEnabledChk.UseVisualStyleBackColor = true;
            this.DemandResetEnabledChk.CheckedChanged += new System.EventHandler(this.DemandResetEnabled_CheckedChanged);
            // 
            // DemandResetPinBox
            // 
            this.DemandResetPinBox.Location = new System.Drawing.Point(398, 9);
            this.DemandResetPinBox.MaxLength = 4;
            this.DemandResetPinBox.Name = "DemandResetPinBox";
            this.DemandResetPinBox.Size = new System.Drawing.Size(38, 20);
            this.DemandResetPinBox.TabIndex = 53;
            mainFrmToolTip.SetToolTip(this.DemandResetPinBox, "The demand reset code is a numeric PIN that is used to\r\ncause a demand reset using" +
                    " a unit's buttons.\r\n\r\nThe PIN is 4 digits long. Enter 0000 to reset the PIN.");
            this.DemandResetPinBox.TextChanged += new System.EventHandler(this.DemandResetPinBox_TextChanged);
            // 
            // DemandReportingOnNoticeLabel
            // 
            this.DemandReportingOnNoticeLabel.AutoSize = true;
            this.DemandReportingOnNoticeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DemandReportingOnNoticeLabel.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.DemandReportingOnNoticeLabel.Location = new System.Drawing.Point(192, 227);
            this.DemandReportingOnNoticeLabel.Name = "DemandReportingOnNoticeLabel";
            this.DemandReportingOnNoticeLabel.Size = new System.Drawing.Size(278, 13);
            this.DemandReportingOnNoticeLabel.TabIndex = 48;
            this.DemandReportingOnNoticeLabel.Text = "Demand reporting must be turned on before configuring it.";
            // 
            // DemandCalcGroupBox
            // 
            this.DemandCalcGroupBox.Controls.Add(this.cbDemandSubInterval);
            this.DemandCalcGroupBox.Controls.Add(this.SubIntervalLabel);
            this.DemandCalcGroupBox.Controls.Add(this.cbDemandInterval);
            this.DemandCalcGroupBox.Controls.Add(this.label31);
            this.DemandCalcGroupBox.Controls.Add(this.SlidingWindowDemandRadio);
            this.DemandCalcGroupBox.Controls.Add(this.BlockDemandRadio);
            this.DemandCalcGroupBox.Location = new System.Drawing.Point(39, 113);
            this.DemandCalcGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.DemandCalcGroupBox.Name = "DemandCalcGroupBox";
            this.DemandCalcGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.DemandCalcGroupBox.Size = new System.Drawing.Size(449, 112);
            this.DemandCalcGroupBox.TabIndex = 46;
            this.DemandCalcGroupBox.TabStop = false;
            this.DemandCalcGroupBox.Text = "Demand Interval Setup:";
            // 
            // cbDemandSubInterval
            // 
            this.cbDemandSubInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDemandSubInterval.Enabled = false;
            this.cbDemandSubInterval.FormattingEnabled = true;
            this.cbDemandSubInterval.Items.AddRange(new object[] {
            "2",
            "3"});
            this.cbDemandSubInterval.Location = new System.Drawing.Point(190, 82);
            this.cbDemandSubInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbDemandSubInterval.Name = "cbDemandSubInterval";
            this.cbDemandSubInterval.Size = new System.Drawing.Size(56, 21);
            this.cbDemandSubInterval.TabIndex = 3;
            mainFrmToolTip.SetToolTip(this.cbDemandSubInterval, resources.GetString("cbDemandSubInterval.ToolTip"));
            this.cbDemandSubInterval.Visible = false;
            this.cbDemandSubInterval.SelectedIndexChanged += new System.EventHandler(this.cbDemandSubInterval_SelectedIndexChanged);
            // 
            // SubIntervalLabel
            // 
            this.SubIntervalLabel.AutoSize = true;
            this.SubIntervalLabel.Location = new System.Drawing.Point(57, 85);
            this.SubIntervalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SubIntervalLabel.Name = "SubIntervalLabel";
            this.SubIntervalLabel.Size = new System.Drawing.Size(123, 13);
            this.SubIntervalLabel.TabIndex = 59;
            this.SubIntervalLabel.Text = "Number of Sub-intervals:";
            this.SubIntervalLabel.Visible = false;
            // 
            // cbDemandInterval
            // 
            this.cbDemandInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDemandInterval.FormattingEnabled = true;
            this.cbDemandInterval.Location = new System.Drawing.Point(190, 51);
            this.cbDemandInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbDemandInterval.Name = "cbDemandInterval";
            this.cbDemandInterval.Size = new System.Drawing.Size(56, 21);
            this.cbDemandInterval.TabIndex = 2;
            mainFrmToolTip.SetToolTip(this.cbDemandInterval, "There\u00A0must be an integer number\u00A0of\u00A0recording intervals in one hour.\r\n\r\nA demand " +
                    "interval must be an integer multiple of the recording interval.");
            this.cbDemandInterval.SelectedIndexChanged += new System.EventHandler(this.cbDemandInterval_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(40, 55);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(139, 13);
            this.label31.TabIndex = 57;
            this.label31.Text = "Demand Interval in Minutes:";
            // 
            // SlidingWindowDemandRadio
            // 
            this.SlidingWindowDemandRadio.AutoSize = true;
            this.SlidingWindowDemandRadio.Location = new System.Drawing.Point(195, 19);
            this.SlidingWindowDemandRadio.Margin = new System.Windows.Forms.Padding(2);
            this.SlidingWindowDemandRadio.Name = "SlidingWindowDemandRadio";
            this.SlidingWindowDemandRadio.Size = new System.Drawing.Size(141, 17);
            this.SlidingWindowDemandRadio.TabIndex = 1;
            this.SlidingWindowDemandRadio.Text = "Sliding Window Demand";
            this.SlidingWindowDemandRadio.UseVisualStyleBackColor = true;
            this.SlidingWindowDemandRadio.CheckedChanged += new System.EventHandler(this.SlidingWindowDemandRadio_CheckedChanged);
            // 
            // BlockDemandRadio
            // 
            this.BlockDemandRadio.AutoSize = true;
            this.BlockDemandRadio.Checked = true;
            this.BlockDemandRadio.Location = new System.Drawing.Point(74, 19);
            this.BlockDemandRadio.Margin = new System.Windows.Forms.Padding(2);
            this.BlockDemandRadio.Name = "BlockDemandRadio";
            this.BlockDemandRadio.Size = new System.Drawing.Size(95, 17);
            this.BlockDemandRadio.TabIndex = 0;
            this.BlockDemandRadio.TabStop = true;
            this.BlockDemandRadio.Text = "Block Demand";
            this.BlockDemandRadio.UseVisualStyleBackColor = true;
            this.BlockDemandRadio.CheckedChanged += new System.EventHandler(this.BlockDemandRadio_CheckedChanged);

            //Dial out-Host Server
            // 
            // ModemGroupBox
            // 
            this.ModemGroupBox.Controls.Add(this.cbWaitForDialTone);
            this.ModemGroupBox.Controls.Add(this.txtATString);
            this.ModemGroupBox.Controls.Add(this.txtPhoneNo);
            this.ModemGroupBox.Controls.Add(this.cbATString);
            this.ModemGroupBox.Controls.Add(this.lblAltPhoneNo);
            this.ModemGroupBox.Controls.Add(this.lblATString);
            this.ModemGroupBox.Controls.Add(this.txtAltPhoneNo);
            this.ModemGroupBox.Controls.Add(this.lblPhoneNo);
            this.ModemGroupBox.Location = new System.Drawing.Point(581, 104);
            this.ModemGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.ModemGroupBox.Name = "ModemGroupBox";
            this.ModemGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.ModemGroupBox.Size = new System.Drawing.Size(322, 118);
            this.ModemGroupBox.TabIndex = 0;
            this.ModemGroupBox.TabStop = false;
            this.ModemGroupBox.Text = "Modem";
            // 
            // cbWaitForDialTone
            // 
            this.cbWaitForDialTone.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbWaitForDialTone.Location = new System.Drawing.Point(15, 90);
            this.cbWaitForDialTone.Margin = new System.Windows.Forms.Padding(2);
            this.cbWaitForDialTone.Name = "cbWaitForDialTone";
            this.cbWaitForDialTone.Size = new System.Drawing.Size(138, 26);
            this.cbWaitForDialTone.TabIndex = 3;
            this.cbWaitForDialTone.Text = "Wait for Dial Tone:";
            this.cbWaitForDialTone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbWaitForDialTone.CheckedChanged += new System.EventHandler(this.cbWaitForDialTone_CheckedChanged);
            // 
            // txtATString
            // 
            this.txtATString.Location = new System.Drawing.Point(138, 68);
            this.txtATString.Margin = new System.Windows.Forms.Padding(2);
            this.txtATString.MaxLength = 32;
            this.txtATString.Name = "txtATString";
            this.txtATString.Size = new System.Drawing.Size(121, 20);
            this.txtATString.TabIndex = 2;
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.Location = new System.Drawing.Point(138, 17);
            this.txtPhoneNo.Margin = new System.Windows.Forms.Padding(2);
            this.txtPhoneNo.MaxLength = 32;
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(145, 20);
            this.txtPhoneNo.TabIndex = 0;
            // 
            // cbATString
            // 
            this.cbATString.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbATString.DropDownWidth = 205;
            this.cbATString.Location = new System.Drawing.Point(258, 68);
            this.cbATString.Margin = new System.Windows.Forms.Padding(2);
            this.cbATString.MaxDropDownItems = 100;
            this.cbATString.MaxLength = 40;
            this.cbATString.Name = "cbATString";
            this.cbATString.Size = new System.Drawing.Size(25, 21);
            this.cbATString.TabIndex = 14;
            this.cbATString.SelectedIndexChanged += new System.EventHandler(this.cbATString_SelectedIndexChanged);
            // 
            // lblAltPhoneNo
            // 
            this.lblAltPhoneNo.Location = new System.Drawing.Point(14, 42);
            this.lblAltPhoneNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAltPhoneNo.Name = "lblAltPhoneNo";
            this.lblAltPhoneNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAltPhoneNo.Size = new System.Drawing.Size(120, 18);
            this.lblAltPhoneNo.TabIndex = 31;
            this.lblAltPhoneNo.Text = "Alternate Phone #:";
            this.lblAltPhoneNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblATString
            // 
            this.lblATString.Location = new System.Drawing.Point(61, 68);
            this.lblATString.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblATString.Name = "lblATString";
            this.lblATString.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblATString.Size = new System.Drawing.Size(74, 17);
            this.lblATString.TabIndex = 30;
            this.lblATString.Text = "AT String:";
            this.lblATString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAltPhoneNo
            // 
            this.txtAltPhoneNo.Location = new System.Drawing.Point(138, 42);
            this.txtAltPhoneNo.Margin = new System.Windows.Forms.Padding(2);
            this.txtAltPhoneNo.MaxLength = 32;
            this.txtAltPhoneNo.Name = "txtAltPhoneNo";
            this.txtAltPhoneNo.Size = new System.Drawing.Size(145, 20);
            this.txtAltPhoneNo.TabIndex = 1;
            // 
            // lblPhoneNo
            // 
            this.lblPhoneNo.Location = new System.Drawing.Point(61, 17);
            this.lblPhoneNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPhoneNo.Name = "lblPhoneNo";
            this.lblPhoneNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPhoneNo.Size = new System.Drawing.Size(74, 18);
            this.lblPhoneNo.TabIndex = 29;
            this.lblPhoneNo.Text = "Phone #:";
            this.lblPhoneNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // HostServerGroupBox
            // 
            this.HostServerGroupBox.Controls.Add(this.groupBox1);
            this.HostServerGroupBox.Controls.Add(this.txtServerIPAddress);
            this.HostServerGroupBox.Controls.Add(this.label5);
            this.HostServerGroupBox.Controls.Add(this.label4);
            this.HostServerGroupBox.Controls.Add(this.txtUploadDirPath);
            this.HostServerGroupBox.Controls.Add(this.groupBox6);
            this.HostServerGroupBox.Controls.Add(this.label22);
            this.HostServerGroupBox.Controls.Add(this.txtDownloadDirPath);
            this.HostServerGroupBox.Location = new System.Drawing.Point(581, 240);
            this.HostServerGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.HostServerGroupBox.Name = "HostServerGroupBox";
            this.HostServerGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.HostServerGroupBox.Size = new System.Drawing.Size(322, 265);
            this.HostServerGroupBox.TabIndex = 15;
            this.HostServerGroupBox.TabStop = false;
            this.HostServerGroupBox.Text = "Host Server";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtPppPassword);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtPppUserName);
            this.groupBox1.Location = new System.Drawing.Point(18, 187);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(286, 77);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PPP Login";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(43, 42);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label6.Size = new System.Drawing.Size(74, 18);
            this.label6.TabIndex = 47;
            this.label6.Text = "Password:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPppPassword
            // 
            this.txtPppPassword.Location = new System.Drawing.Point(120, 42);
            this.txtPppPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtPppPassword.MaxLength = 20;
            this.txtPppPassword.Name = "txtPppPassword";
            this.txtPppPassword.Size = new System.Drawing.Size(148, 20);
            this.txtPppPassword.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(43, 17);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label15.Size = new System.Drawing.Size(74, 18);
            this.label15.TabIndex = 45;
            this.label15.Text = "User Name:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPppUserName
            // 
            this.txtPppUserName.Location = new System.Drawing.Point(120, 17);
            this.txtPppUserName.Margin = new System.Windows.Forms.Padding(2);
            this.txtPppUserName.MaxLength = 20;
            this.txtPppUserName.Name = "txtPppUserName";
            this.txtPppUserName.Size = new System.Drawing.Size(148, 20);
            this.txtPppUserName.TabIndex = 0;
            // 
            // txtServerIPAddress
            // 
            this.txtServerIPAddress.Location = new System.Drawing.Point(138, 17);
            this.txtServerIPAddress.Margin = new System.Windows.Forms.Padding(2);
            this.txtServerIPAddress.MaxLength = 15;
            this.txtServerIPAddress.Name = "txtServerIPAddress";
            this.txtServerIPAddress.Size = new System.Drawing.Size(149, 20);
            this.txtServerIPAddress.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(39, 17);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(96, 18);
            this.label5.TabIndex = 49;
            this.label5.Text = "Host Address:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 42);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(110, 18);
            this.label4.TabIndex = 47;
            this.label4.Text = "Upload Directory:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUploadDirPath
            // 
            this.txtUploadDirPath.Location = new System.Drawing.Point(138, 42);
            this.txtUploadDirPath.Margin = new System.Windows.Forms.Padding(2);
            this.txtUploadDirPath.MaxLength = 32;
            this.txtUploadDirPath.Name = "txtUploadDirPath";
            this.txtUploadDirPath.Size = new System.Drawing.Size(149, 20);
            this.txtUploadDirPath.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.txtFtpPassword);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.txtFtpUserName);
            this.groupBox6.Location = new System.Drawing.Point(18, 102);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox6.Size = new System.Drawing.Size(286, 77);
            this.groupBox6.TabIndex = 19;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "FTP Login";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(43, 42);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(74, 18);
            this.label2.TabIndex = 47;
            this.label2.Text = "Password:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Location = new System.Drawing.Point(120, 42);
            this.txtFtpPassword.Margin = new System.Windows.Forms.Padding(2);
            this.txtFtpPassword.MaxLength = 20;
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.Size = new System.Drawing.Size(148, 20);
            this.txtFtpPassword.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(43, 17);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(74, 18);
            this.label1.TabIndex = 45;
            this.label1.Text = "User Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFtpUserName
            // 
            this.txtFtpUserName.Location = new System.Drawing.Point(120, 17);
            this.txtFtpUserName.Margin = new System.Windows.Forms.Padding(2);
            this.txtFtpUserName.MaxLength = 20;
            this.txtFtpUserName.Name = "txtFtpUserName";
            this.txtFtpUserName.Size = new System.Drawing.Size(148, 20);
            this.txtFtpUserName.TabIndex = 0;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 68);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label22.Size = new System.Drawing.Size(129, 17);
            this.label22.TabIndex = 53;
            this.label22.Text = "Download Directory:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDownloadDirPath
            // 
            this.txtDownloadDirPath.Location = new System.Drawing.Point(138, 68);
            this.txtDownloadDirPath.Margin = new System.Windows.Forms.Padding(2);
            this.txtDownloadDirPath.MaxLength = 32;
            this.txtDownloadDirPath.Name = "txtDownloadDirPath";
            this.txtDownloadDirPath.Size = new System.Drawing.Size(149, 20);
            this.txtDownloadDirPath.TabIndex = 2;
            // 
            // PictureBoxDorsaroConfigTab
            // 
            this.PictureBoxDorsaroConfigTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBoxDorsaroConfigTab.Location = new System.Drawing.Point(-2204, 2943);
            this.PictureBoxDorsaroConfigTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxDorsaroConfigTab.Name = "PictureBoxDorsaroConfigTab";
            this.PictureBoxDorsaroConfigTab.Size = new System.Drawing.Size(98, 21);
            this.PictureBoxDorsaroConfigTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBoxDorsaroConfigTab.TabIndex = 27;
            this.PictureBoxDorsaroConfigTab.TabStop = false;
            this.PictureBoxDorsaroConfigTab.Visible = false;

            // DefaultConfigurationGroup
            // 
            this.DefaultConfigurationGroup.Controls.Add(this.label41);
            this.DefaultConfigurationGroup.Controls.Add(this.label42);
            this.DefaultConfigurationGroup.Controls.Add(this.label43);
            this.DefaultConfigurationGroup.Controls.Add(this.txtDefaultGateway);
            this.DefaultConfigurationGroup.Controls.Add(this.txtDefaultNetmask);
            this.DefaultConfigurationGroup.Controls.Add(this.txtDefaultIPAddress);
            this.DefaultConfigurationGroup.Controls.Add(this.CheckBoxDHCP);
            this.DefaultConfigurationGroup.Controls.Add(this.TextBoxDNSPrimary);
            this.DefaultConfigurationGroup.Controls.Add(this.LabelDNSPrimary);
            this.DefaultConfigurationGroup.Controls.Add(this.LabelDNSSecondary);
            this.DefaultConfigurationGroup.Controls.Add(this.TextBoxDNSSecondary);
            this.DefaultConfigurationGroup.Location = new System.Drawing.Point(4, 102);
            this.DefaultConfigurationGroup.Margin = new System.Windows.Forms.Padding(2);
            this.DefaultConfigurationGroup.Name = "DefaultConfigurationGroup";
            this.DefaultConfigurationGroup.Padding = new System.Windows.Forms.Padding(2);
            this.DefaultConfigurationGroup.Size = new System.Drawing.Size(348, 202);
            this.DefaultConfigurationGroup.TabIndex = 3;
            this.DefaultConfigurationGroup.TabStop = false;
            this.DefaultConfigurationGroup.Text = "Default IP Configuration";

            this.label41.Location = new System.Drawing.Point(79, 39);
            this.label41.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label41.Name = "label41";
            this.label41.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label41.Size = new System.Drawing.Size(74, 17);
            this.label41.TabIndex = 39;
            this.label41.Text = "IP Address:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(79, 64);
            this.label42.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label42.Name = "label42";
            this.label42.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label42.Size = new System.Drawing.Size(74, 18);
            this.label42.TabIndex = 40;
            this.label42.Text = "Netmask:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(79, 91);
            this.label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label43.Name = "label43";
            this.label43.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label43.Size = new System.Drawing.Size(74, 17);
            this.label43.TabIndex = 41;
            this.label43.Text = "Gateway:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDefaultGateway
            // 
            this.txtDefaultGateway.Location = new System.Drawing.Point(157, 90);
            this.txtDefaultGateway.Margin = new System.Windows.Forms.Padding(2);
            this.txtDefaultGateway.MaxLength = 20;
            this.txtDefaultGateway.Name = "txtDefaultGateway";
            this.txtDefaultGateway.Size = new System.Drawing.Size(138, 20);
            this.txtDefaultGateway.TabIndex = 2;
            // 
            // txtDefaultNetmask
            // 
            this.txtDefaultNetmask.Location = new System.Drawing.Point(157, 64);
            this.txtDefaultNetmask.Margin = new System.Windows.Forms.Padding(2);
            this.txtDefaultNetmask.MaxLength = 20;
            this.txtDefaultNetmask.Name = "txtDefaultNetmask";
            this.txtDefaultNetmask.Size = new System.Drawing.Size(138, 20);
            this.txtDefaultNetmask.TabIndex = 1;
            // 
            // txtDefaultIPAddress
            // 
            this.txtDefaultIPAddress.Location = new System.Drawing.Point(157, 38);
            this.txtDefaultIPAddress.Margin = new System.Windows.Forms.Padding(2);
            this.txtDefaultIPAddress.MaxLength = 20;
            this.txtDefaultIPAddress.Name = "txtDefaultIPAddress";
            this.txtDefaultIPAddress.Size = new System.Drawing.Size(138, 20);
            this.txtDefaultIPAddress.TabIndex = 0;
            // 
            // CheckBoxDHCP
            // 
            this.CheckBoxDHCP.Location = new System.Drawing.Point(157, 166);
            this.CheckBoxDHCP.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxDHCP.Name = "CheckBoxDHCP";
            this.CheckBoxDHCP.Size = new System.Drawing.Size(120, 26);
            this.CheckBoxDHCP.TabIndex = 5;
            this.CheckBoxDHCP.Text = "DHCP Enabled";
            // 
            // TextBoxDNSPrimary
            // 
            this.TextBoxDNSPrimary.Location = new System.Drawing.Point(157, 115);
            this.TextBoxDNSPrimary.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxDNSPrimary.MaxLength = 20;
            this.TextBoxDNSPrimary.Name = "TextBoxDNSPrimary";
            this.TextBoxDNSPrimary.Size = new System.Drawing.Size(138, 20);
            this.TextBoxDNSPrimary.TabIndex = 3;
            // 
            // LabelDNSPrimary
            // 
            this.LabelDNSPrimary.Location = new System.Drawing.Point(61, 116);
            this.LabelDNSPrimary.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelDNSPrimary.Name = "LabelDNSPrimary";
            this.LabelDNSPrimary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelDNSPrimary.Size = new System.Drawing.Size(92, 17);
            this.LabelDNSPrimary.TabIndex = 41;
            this.LabelDNSPrimary.Text = "DNS Primary:";
            this.LabelDNSPrimary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelDNSSecondary
            // 
            this.LabelDNSSecondary.Location = new System.Drawing.Point(51, 140);
            this.LabelDNSSecondary.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelDNSSecondary.Name = "LabelDNSSecondary";
            this.LabelDNSSecondary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelDNSSecondary.Size = new System.Drawing.Size(102, 18);
            this.LabelDNSSecondary.TabIndex = 43;
            this.LabelDNSSecondary.Text = "DNS Secondary:";
            this.LabelDNSSecondary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBoxDNSSecondary
            // 
            this.TextBoxDNSSecondary.Location = new System.Drawing.Point(157, 140);
            this.TextBoxDNSSecondary.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxDNSSecondary.MaxLength = 20;
            this.TextBoxDNSSecondary.Name = "TextBoxDNSSecondary";
            this.TextBoxDNSSecondary.Size = new System.Drawing.Size(138, 20);
            this.TextBoxDNSSecondary.TabIndex = 4;

            // 
            // txtUnitMACAddress
            // 
            this.txtUnitMACAddress.Location = new System.Drawing.Point(157, 50);
            this.txtUnitMACAddress.Margin = new System.Windows.Forms.Padding(2);
            this.txtUnitMACAddress.MaxLength = 25;
            this.txtUnitMACAddress.Name = "txtUnitMACAddress";
            this.txtUnitMACAddress.Size = new System.Drawing.Size(138, 20);
            this.txtUnitMACAddress.TabIndex = 1;
            // 
            // txtUnitIPAddress
            // 
            this.txtUnitIPAddress.Location = new System.Drawing.Point(157, 26);
            this.txtUnitIPAddress.Margin = new System.Windows.Forms.Padding(2);
            this.txtUnitIPAddress.MaxLength = 15;
            this.txtUnitIPAddress.Name = "txtUnitIPAddress";
            this.txtUnitIPAddress.ReadOnly = true;
            this.txtUnitIPAddress.Size = new System.Drawing.Size(138, 20);
            this.txtUnitIPAddress.TabIndex = 0;
            //   
            // txtUnitConfigRevision
            // 
            this.txtUnitConfigRevision.Location = new System.Drawing.Point(157, 77);
            this.txtUnitConfigRevision.Margin = new System.Windows.Forms.Padding(2);
            this.txtUnitConfigRevision.MaxLength = 20;
            this.txtUnitConfigRevision.Name = "txtUnitConfigRevision";
            this.txtUnitConfigRevision.Size = new System.Drawing.Size(138, 20);
            this.txtUnitConfigRevision.TabIndex = 2;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(37, 26);
            this.lblIPAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIPAddress.Size = new System.Drawing.Size(120, 17);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "Current IP Address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConfigRev
            // 
            this.lblConfigRev.Location = new System.Drawing.Point(74, 77);
            this.lblConfigRev.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblConfigRev.Name = "lblConfigRev";
            this.lblConfigRev.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblConfigRev.Size = new System.Drawing.Size(83, 18);
            this.lblConfigRev.TabIndex = 26;
            this.lblConfigRev.Text = "Revision:";
            this.lblConfigRev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMAC
            // 
            this.lblMAC.Location = new System.Drawing.Point(64, 50);
            this.lblMAC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMAC.Name = "lblMAC";
            this.lblMAC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMAC.Size = new System.Drawing.Size(93, 18);
            this.lblMAC.TabIndex = 4;
            this.lblMAC.Text = "MAC Address:";
            this.lblMAC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;


            // PictureBoxClientConfigTab
            // 
            this.PictureBoxClientConfigTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBoxClientConfigTab.Location = new System.Drawing.Point(-2281, 2925);
            this.PictureBoxClientConfigTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxClientConfigTab.Name = "PictureBoxClientConfigTab";
            this.PictureBoxClientConfigTab.Size = new System.Drawing.Size(156, 58);
            this.PictureBoxClientConfigTab.TabIndex = 39;
            this.PictureBoxClientConfigTab.TabStop = false;

            //Meter points tab
            // 
            // MeterPoints
            // 
            this.MeterPoints.AutoScroll = true;
            this.MeterPoints.Controls.Add(this.MeterPointsButtonPanel);
            this.MeterPoints.Controls.Add(this.MeterSettingsGroup);
            this.MeterPoints.Controls.Add(this.LabelProgSwitchWarning);
            this.MeterPoints.Controls.Add(this.GroupBoxCurrent);
            this.MeterPoints.Controls.Add(this.GroupBoxBadgeNumbering);
            this.MeterPoints.Controls.Add(this.CircuitsGroup);
            this.MeterPoints.Controls.Add(this.CircuitGroup);
            this.MeterPoints.Controls.Add(this.PictureBoxClientMeterPointsTab);
            this.MeterPoints.Controls.Add(this.PictureBoxDorsaroMeterPointsTab);
            this.MeterPoints.Location = new System.Drawing.Point(4, 22);
            this.MeterPoints.Margin = new System.Windows.Forms.Padding(2);
            this.MeterPoints.Name = "MeterPoints";
            this.MeterPoints.Size = new System.Drawing.Size(1078, 608);
            this.MeterPoints.TabIndex = 2;
            this.MeterPoints.Text = "Meter Points (Circuits)";

            //MeterPointsButtonPanel
            this.MeterPointsButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MeterPointsButtonPanel.Controls.Add(this.ButtonResetDialReadings);
            this.MeterPointsButtonPanel.Controls.Add(this.ButtonSendPCTime);
        }
    }
}
