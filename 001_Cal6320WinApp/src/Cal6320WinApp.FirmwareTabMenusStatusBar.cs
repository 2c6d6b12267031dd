/*
 * Sets up the daughter-assembly and marketing fields, the firmware production tab, the meter web
 * page tab, the Unit and Help menus and the status bar, then hooks up their event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Npgsql;

using System.Data.Entity;

using log4net;
using System.Data.Entity.Infrastructure;
using System.Data.Common;
using System.Web;
using Dorsaro.Net.TFtp;
using System.Security;
using HtmlAgilityPack;
using NationalInstruments.NI4882;

namespace Cal6320WinApp
{
    public partial class Cal6320WinApp : Form
    {
        /// <summary>
        /// The ResumeLayout and EndInit calls must stay after every property assignment, so each
        /// anchor and size takes effect in a single layout pass.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cal6320WinApp));
            this.DaughterAssemblyGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.DaughterAssemblyGroupBox.Name = "DaughterAssemblyGroupBox";
            this.DaughterAssemblyGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.DaughterAssemblyGroupBox.Size = new System.Drawing.Size(341, 127);
            this.DaughterAssemblyGroupBox.TabIndex = 4;
            this.DaughterAssemblyGroupBox.TabStop = false;
            this.DaughterAssemblyGroupBox.Text = "Daughter Assembly";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(18, 94);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label26.Size = new System.Drawing.Size(64, 16);
            this.label26.TabIndex = 52;
            this.label26.Text = "Serial #:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDaughterSerial
            // 
            this.txtDaughterSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaughterSerial.Location = new System.Drawing.Point(82, 94);
            this.txtDaughterSerial.Margin = new System.Windows.Forms.Padding(2);
            this.txtDaughterSerial.MaxLength = 256;
            this.txtDaughterSerial.Name = "txtDaughterSerial";
            this.txtDaughterSerial.Size = new System.Drawing.Size(241, 20);
            this.txtDaughterSerial.TabIndex = 3;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 60);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label25.Size = new System.Drawing.Size(73, 17);
            this.label25.TabIndex = 53;
            this.label25.Text = "Revision #:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(37, 26);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label24.Size = new System.Drawing.Size(46, 17);
            this.label24.TabIndex = 54;
            this.label24.Text = "Part #:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDaughterRevision
            // 
            this.txtDaughterRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaughterRevision.Location = new System.Drawing.Point(82, 60);
            this.txtDaughterRevision.Margin = new System.Windows.Forms.Padding(2);
            this.txtDaughterRevision.MaxLength = 256;
            this.txtDaughterRevision.Name = "txtDaughterRevision";
            this.txtDaughterRevision.Size = new System.Drawing.Size(241, 20);
            this.txtDaughterRevision.TabIndex = 2;
            // 
            // txtDaughterPart
            // 
            this.txtDaughterPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaughterPart.Location = new System.Drawing.Point(82, 26);
            this.txtDaughterPart.Margin = new System.Windows.Forms.Padding(2);
            this.txtDaughterPart.MaxLength = 256;
            this.txtDaughterPart.Name = "txtDaughterPart";
            this.txtDaughterPart.Size = new System.Drawing.Size(241, 20);
            this.txtDaughterPart.TabIndex = 1;
            // 
            // MarketingGroupBox
            // 
            this.MarketingGroupBox.Controls.Add(this.txtMarketSerial);
            this.MarketingGroupBox.Controls.Add(this.label21);
            this.MarketingGroupBox.Controls.Add(this.txtMarketRevision);
            this.MarketingGroupBox.Controls.Add(this.label13);
            this.MarketingGroupBox.Controls.Add(this.cbModelNumber);
            this.MarketingGroupBox.Controls.Add(this.label12);
            this.MarketingGroupBox.Controls.Add(this.txtMarketPart);
            this.MarketingGroupBox.Controls.Add(this.label23);
            this.MarketingGroupBox.Location = new System.Drawing.Point(28, 17);
            this.MarketingGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.MarketingGroupBox.Name = "MarketingGroupBox";
            this.MarketingGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.MarketingGroupBox.Size = new System.Drawing.Size(341, 162);
            this.MarketingGroupBox.TabIndex = 1;
            this.MarketingGroupBox.TabStop = false;
            this.MarketingGroupBox.Text = "Marketing Information";
            // 
            // txtMarketSerial
            // 
            this.txtMarketSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMarketSerial.Location = new System.Drawing.Point(82, 127);
            this.txtMarketSerial.Margin = new System.Windows.Forms.Padding(2);
            this.txtMarketSerial.MaxLength = 10;
            this.txtMarketSerial.Name = "txtMarketSerial";
            this.txtMarketSerial.Size = new System.Drawing.Size(241, 20);
            this.txtMarketSerial.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(18, 127);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label21.Size = new System.Drawing.Size(64, 18);
            this.label21.TabIndex = 60;
            this.label21.Text = "Serial #:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMarketRevision
            // 
            this.txtMarketRevision.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMarketRevision.Location = new System.Drawing.Point(82, 94);
            this.txtMarketRevision.Margin = new System.Windows.Forms.Padding(2);
            this.txtMarketRevision.MaxLength = 256;
            this.txtMarketRevision.Name = "txtMarketRevision";
            this.txtMarketRevision.Size = new System.Drawing.Size(241, 20);
            this.txtMarketRevision.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 94);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label13.Size = new System.Drawing.Size(73, 16);
            this.label13.TabIndex = 56;
            this.label13.Text = "Revision #:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbModelNumber
            // 
            this.cbModelNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModelNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelNumber.DropDownWidth = 250;
            this.cbModelNumber.Enabled = false;
            this.cbModelNumber.Location = new System.Drawing.Point(82, 60);
            this.cbModelNumber.Margin = new System.Windows.Forms.Padding(2);
            this.cbModelNumber.Name = "cbModelNumber";
            this.cbModelNumber.Size = new System.Drawing.Size(241, 21);
            this.cbModelNumber.TabIndex = 2;
            this.cbModelNumber.SelectedIndexChanged += new System.EventHandler(this.cbMarketingPartNumber_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(18, 60);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label12.Size = new System.Drawing.Size(64, 17);
            this.label12.TabIndex = 57;
            this.label12.Text = "Model #:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMarketPart
            // 
            this.txtMarketPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMarketPart.Location = new System.Drawing.Point(82, 26);
            this.txtMarketPart.Margin = new System.Windows.Forms.Padding(2);
            this.txtMarketPart.MaxLength = 256;
            this.txtMarketPart.Name = "txtMarketPart";
            this.txtMarketPart.Size = new System.Drawing.Size(241, 20);
            this.txtMarketPart.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(18, 26);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label23.Size = new System.Drawing.Size(64, 17);
            this.label23.TabIndex = 62;
            this.label23.Text = "Part #:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PictureBoxClientManufacturingTab
            // 
            this.PictureBoxClientManufacturingTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBoxClientManufacturingTab.Location = new System.Drawing.Point(921, 567);
            this.PictureBoxClientManufacturingTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxClientManufacturingTab.Name = "PictureBoxClientManufacturingTab";
            this.PictureBoxClientManufacturingTab.Size = new System.Drawing.Size(156, 58);
            this.PictureBoxClientManufacturingTab.TabIndex = 43;
            this.PictureBoxClientManufacturingTab.TabStop = false;
            this.PictureBoxClientManufacturingTab.Visible = false;
            // 
            // PictureBoxDorsaroManufacturingTab
            // 
            this.PictureBoxDorsaroManufacturingTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBoxDorsaroManufacturingTab.Location = new System.Drawing.Point(998, 609);
            this.PictureBoxDorsaroManufacturingTab.Margin = new System.Windows.Forms.Padding(2);
            this.PictureBoxDorsaroManufacturingTab.Name = "PictureBoxDorsaroManufacturingTab";
            this.PictureBoxDorsaroManufacturingTab.Size = new System.Drawing.Size(98, 21);
            this.PictureBoxDorsaroManufacturingTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBoxDorsaroManufacturingTab.TabIndex = 41;
            this.PictureBoxDorsaroManufacturingTab.TabStop = false;
            this.PictureBoxDorsaroManufacturingTab.Visible = false;
            // 
            // FWTab
            // 
            this.FWTab.AutoScroll = true;
            this.FWTab.Controls.Add(this.groupBox12);
            this.FWTab.Controls.Add(this.GroupBoxStep2);
            this.FWTab.Controls.Add(this.pictureBox6);
            this.FWTab.Controls.Add(this.GroupBoxSoftware);
            this.FWTab.Controls.Add(this.groupBox7);
            this.FWTab.Location = new System.Drawing.Point(4, 22);
            this.FWTab.Margin = new System.Windows.Forms.Padding(2);
            this.FWTab.Name = "FWTab";
            this.FWTab.Size = new System.Drawing.Size(1078, 608);
            this.FWTab.TabIndex = 5;
            this.FWTab.Text = "6X12 Production";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label32);
            this.groupBox12.Controls.Add(this.UpdateMeterDefaultsBtn);
            this.groupBox12.Location = new System.Drawing.Point(387, 330);
            this.groupBox12.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox12.Size = new System.Drawing.Size(516, 59);
            this.groupBox12.TabIndex = 26;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "STEP 3: UPDATE METER DEFAULTS";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(52, 17);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(202, 26);
            this.label32.TabIndex = 1;
            this.label32.Text = "Updates the newly created meter to have\r\ncorrected defaults for testing purposes." +
                "";
            // 
            // UpdateMeterDefaultsBtn
            // 
            this.UpdateMeterDefaultsBtn.Location = new System.Drawing.Point(306, 16);
            this.UpdateMeterDefaultsBtn.Margin = new System.Windows.Forms.Padding(2);
            this.UpdateMeterDefaultsBtn.Name = "UpdateMeterDefaultsBtn";
            this.UpdateMeterDefaultsBtn.Size = new System.Drawing.Size(131, 25);
            this.UpdateMeterDefaultsBtn.TabIndex = 0;
            this.UpdateMeterDefaultsBtn.Text = "Update Defaults";
            this.UpdateMeterDefaultsBtn.UseVisualStyleBackColor = true;
            this.UpdateMeterDefaultsBtn.Click += new System.EventHandler(this.UpdateMeterDefaultsBtn_Click);
            // 
            // GroupBoxStep2
            // 
            this.GroupBoxStep2.Controls.Add(this.GroupBoxBackupLoad);
            this.GroupBoxStep2.Controls.Add(this.FWRichTextBoxStep2);
            this.GroupBoxStep2.Controls.Add(this.GroupBoxSkin);
            this.GroupBoxStep2.Location = new System.Drawing.Point(387, 8);
            this.GroupBoxStep2.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxStep2.Name = "GroupBoxStep2";
            this.GroupBoxStep2.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxStep2.Size = new System.Drawing.Size(516, 317);
            this.GroupBoxStep2.TabIndex = 25;
            this.GroupBoxStep2.TabStop = false;
            this.GroupBoxStep2.Text = "STEP 2: BACKUP LOAD/SKIN";
            // 
            // GroupBoxBackupLoad
            // 
            this.GroupBoxBackupLoad.Controls.Add(this.FWComboBoxBackupFirmware);
            this.GroupBoxBackupLoad.Controls.Add(this.label19);
            this.GroupBoxBackupLoad.Controls.Add(this.FWButtonSendBackupLoad);
            this.GroupBoxBackupLoad.Location = new System.Drawing.Point(8, 76);
            this.GroupBoxBackupLoad.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxBackupLoad.Name = "GroupBoxBackupLoad";
            this.GroupBoxBackupLoad.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxBackupLoad.Size = new System.Drawing.Size(498, 68);
            this.GroupBoxBackupLoad.TabIndex = 26;
            this.GroupBoxBackupLoad.TabStop = false;
            this.GroupBoxBackupLoad.Text = "Send Backup Firmware Load";
            this.mainFrmToolTip.SetToolTip(this.GroupBoxBackupLoad, "Optional for 1.5 firmware and higher.");
            // 
            // FWComboBoxBackupFirmware
            // 
            this.FWComboBoxBackupFirmware.ItemHeight = 13;
            this.FWComboBoxBackupFirmware.Location = new System.Drawing.Point(82, 26);
            this.FWComboBoxBackupFirmware.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxBackupFirmware.Name = "FWComboBoxBackupFirmware";
            this.FWComboBoxBackupFirmware.Size = new System.Drawing.Size(195, 21);
            this.FWComboBoxBackupFirmware.TabIndex = 12;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(10, 22);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 25);
            this.label19.TabIndex = 2;
            this.label19.Text = "Version:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FWButtonSendBackupLoad
            // 
            this.FWButtonSendBackupLoad.Location = new System.Drawing.Point(294, 22);
            this.FWButtonSendBackupLoad.Margin = new System.Windows.Forms.Padding(2);
            this.FWButtonSendBackupLoad.Name = "FWButtonSendBackupLoad";
            this.FWButtonSendBackupLoad.Size = new System.Drawing.Size(86, 24);
            this.FWButtonSendBackupLoad.TabIndex = 0;
            this.FWButtonSendBackupLoad.Text = "Send It";
            this.mainFrmToolTip.SetToolTip(this.FWButtonSendBackupLoad, "This command only loads the background. It does not cause it to go to the foreground" +
                    ".");
            this.FWButtonSendBackupLoad.Click += new System.EventHandler(this.FWButtonSendBackupLoad_Click);
            // 
            // FWRichTextBoxStep2
            // 
            this.FWRichTextBoxStep2.BackColor = System.Drawing.SystemColors.Control;
            this.FWRichTextBoxStep2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FWRichTextBoxStep2.Location = new System.Drawing.Point(18, 17);
            this.FWRichTextBoxStep2.Margin = new System.Windows.Forms.Padding(2);
            this.FWRichTextBoxStep2.Name = "FWRichTextBoxStep2";
            this.FWRichTextBoxStep2.ReadOnly = true;
            this.FWRichTextBoxStep2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.FWRichTextBoxStep2.Size = new System.Drawing.Size(495, 56);
            this.FWRichTextBoxStep2.TabIndex = 25;
            this.FWRichTextBoxStep2.Text = resources.GetString("FWRichTextBoxStep2.Text");
            // 
            // GroupBoxSkin
            // 
            this.GroupBoxSkin.Controls.Add(this.label36);
            this.GroupBoxSkin.Controls.Add(this.SkinCombo);
            this.GroupBoxSkin.Controls.Add(this.SkinWarningLabel1);
            this.GroupBoxSkin.Controls.Add(this.label38);
            this.GroupBoxSkin.Controls.Add(this.FWTextBoxWebBannerPrefix);
            this.GroupBoxSkin.Controls.Add(this.FWLabelModelPrefix);
            this.GroupBoxSkin.Controls.Add(this.FWLabelModel);
            this.GroupBoxSkin.Controls.Add(this.FWComboBoxSkin);
            this.GroupBoxSkin.Controls.Add(this.FWButtonSkinIt);
            this.GroupBoxSkin.Location = new System.Drawing.Point(10, 154);
            this.GroupBoxSkin.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxSkin.Name = "GroupBoxSkin";
            this.GroupBoxSkin.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxSkin.Size = new System.Drawing.Size(498, 152);
            this.GroupBoxSkin.TabIndex = 24;
            this.GroupBoxSkin.TabStop = false;
            this.GroupBoxSkin.Text = "Unit Skin";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.Red;
            this.label36.Location = new System.Drawing.Point(19, 125);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(411, 13);
            this.label36.TabIndex = 10;
            this.label36.Text = "Obvavan v1.47: the firmware version box must display version 1.47 for skinning to " +
    "work.";
            // 
            // SkinCombo
            // 
            this.SkinCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SkinCombo.Location = new System.Drawing.Point(138, 24);
            this.SkinCombo.Margin = new System.Windows.Forms.Padding(2);
            this.SkinCombo.Name = "SkinCombo";
            this.SkinCombo.Size = new System.Drawing.Size(138, 21);
            this.SkinCombo.TabIndex = 9;
            this.SkinCombo.SelectedIndexChanged += new System.EventHandler(this.SkinCombo_SelectedIndexChanged);
            // 
            // SkinWarningLabel1
            // 
            this.SkinWarningLabel1.AutoSize = true;
            this.SkinWarningLabel1.ForeColor = System.Drawing.Color.Red;
            this.SkinWarningLabel1.Location = new System.Drawing.Point(293, 28);
            this.SkinWarningLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SkinWarningLabel1.Name = "SkinWarningLabel1";
            this.SkinWarningLabel1.Size = new System.Drawing.Size(168, 26);
            this.SkinWarningLabel1.TabIndex = 7;
            this.SkinWarningLabel1.Text = "NOTE: the unit must be\r\nin 3P-08/3P-02 mode for skinning!";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(18, 22);
            this.label38.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(115, 24);
            this.label38.TabIndex = 6;
            this.label38.Text = "Skin";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FWTextBoxWebBannerPrefix
            // 
            this.FWTextBoxWebBannerPrefix.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FWTextBoxWebBannerPrefix.Location = new System.Drawing.Point(138, 57);
            this.FWTextBoxWebBannerPrefix.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxWebBannerPrefix.Name = "FWTextBoxWebBannerPrefix";
            this.FWTextBoxWebBannerPrefix.ReadOnly = true;
            this.FWTextBoxWebBannerPrefix.Size = new System.Drawing.Size(139, 20);
            this.FWTextBoxWebBannerPrefix.TabIndex = 4;
            // 
            // FWLabelModelPrefix
            // 
            this.FWLabelModelPrefix.Location = new System.Drawing.Point(18, 56);
            this.FWLabelModelPrefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelModelPrefix.Name = "FWLabelModelPrefix";
            this.FWLabelModelPrefix.Size = new System.Drawing.Size(115, 24);
            this.FWLabelModelPrefix.TabIndex = 3;
            this.FWLabelModelPrefix.Text = "Web Banner Prefix";
            this.FWLabelModelPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FWLabelModel
            // 
            this.FWLabelModel.Location = new System.Drawing.Point(18, 90);
            this.FWLabelModel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelModel.Name = "FWLabelModel";
            this.FWLabelModel.Size = new System.Drawing.Size(46, 24);
            this.FWLabelModel.TabIndex = 2;
            this.FWLabelModel.Text = "Model";
            this.FWLabelModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FWComboBoxSkin
            // 
            this.FWComboBoxSkin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FWComboBoxSkin.Location = new System.Drawing.Point(138, 90);
            this.FWComboBoxSkin.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxSkin.Name = "FWComboBoxSkin";
            this.FWComboBoxSkin.Size = new System.Drawing.Size(139, 21);
            this.FWComboBoxSkin.TabIndex = 1;
            this.FWComboBoxSkin.SelectedIndexChanged += new System.EventHandler(this.FWComboBoxSkin_SelectedIndexChanged);
            // 
            // FWButtonSkinIt
            // 
            this.FWButtonSkinIt.Location = new System.Drawing.Point(294, 88);
            this.FWButtonSkinIt.Margin = new System.Windows.Forms.Padding(2);
            this.FWButtonSkinIt.Name = "FWButtonSkinIt";
            this.FWButtonSkinIt.Size = new System.Drawing.Size(86, 24);
            this.FWButtonSkinIt.TabIndex = 0;
            this.FWButtonSkinIt.Text = "Skin It";
            this.FWButtonSkinIt.Click += new System.EventHandler(this.FWButtonSkinIt_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(957, 600);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(120, 26);
            this.pictureBox6.TabIndex = 23;
            this.pictureBox6.TabStop = false;
            // 
            // GroupBoxSoftware
            // 
            this.GroupBoxSoftware.Controls.Add(this.GroupBoxHardware);
            this.GroupBoxSoftware.Controls.Add(this.FWRichTextBoxStep1);
            this.GroupBoxSoftware.Controls.Add(this.groupBox9);
            this.GroupBoxSoftware.Controls.Add(this.FWButtonCancel);
            this.GroupBoxSoftware.Controls.Add(this.groupBox4);
            this.GroupBoxSoftware.Controls.Add(this.FWButtonDownload);
            this.GroupBoxSoftware.Controls.Add(this.groupBox8);
            this.GroupBoxSoftware.Location = new System.Drawing.Point(10, 8);
            this.GroupBoxSoftware.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxSoftware.Name = "GroupBoxSoftware";
            this.GroupBoxSoftware.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxSoftware.Size = new System.Drawing.Size(358, 593);
            this.GroupBoxSoftware.TabIndex = 21;
            this.GroupBoxSoftware.TabStop = false;
            this.GroupBoxSoftware.Text = "STEP 1: - FIRMWARE";
            // 
            // GroupBoxHardware
            // 
            this.GroupBoxHardware.Controls.Add(this.label44);
            this.GroupBoxHardware.Controls.Add(this.FWComboBoxHardware);
            this.GroupBoxHardware.Location = new System.Drawing.Point(5, 418);
            this.GroupBoxHardware.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxHardware.Name = "GroupBoxHardware";
            this.GroupBoxHardware.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxHardware.Size = new System.Drawing.Size(331, 40);
            this.GroupBoxHardware.TabIndex = 24;
            this.GroupBoxHardware.TabStop = false;
            this.GroupBoxHardware.Text = "Hardware";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(56, 8);
            this.label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(61, 25);
            this.label44.TabIndex = 13;
            this.label44.Text = "Revision:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FWComboBoxHardware
            // 
            this.FWComboBoxHardware.ItemHeight = 13;
            this.FWComboBoxHardware.Items.AddRange(new object[] {
            "REV D",
            "REV C"});
            this.FWComboBoxHardware.Location = new System.Drawing.Point(120, 11);
            this.FWComboBoxHardware.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxHardware.Name = "FWComboBoxHardware";
            this.FWComboBoxHardware.Size = new System.Drawing.Size(194, 21);
            this.FWComboBoxHardware.TabIndex = 12;
            this.FWComboBoxHardware.Text = "REV D";
            this.FWComboBoxHardware.SelectedIndexChanged += new System.EventHandler(this.FWComboBoxHardware_SelectedIndexChanged);
            // 
            // FWRichTextBoxStep1
            // 
            this.FWRichTextBoxStep1.BackColor = System.Drawing.SystemColors.Control;
            this.FWRichTextBoxStep1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FWRichTextBoxStep1.Location = new System.Drawing.Point(5, 17);
            this.FWRichTextBoxStep1.Margin = new System.Windows.Forms.Padding(2);
            this.FWRichTextBoxStep1.Name = "FWRichTextBoxStep1";
            this.FWRichTextBoxStep1.ReadOnly = true;
            this.FWRichTextBoxStep1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.FWRichTextBoxStep1.Size = new System.Drawing.Size(349, 81);
            this.FWRichTextBoxStep1.TabIndex = 23;
            this.FWRichTextBoxStep1.Text = resources.GetString("FWRichTextBoxStep1.Text");
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.FullFlashEraseChk);
            this.groupBox9.Controls.Add(this.FWGroupBoxSFG);
            this.groupBox9.Controls.Add(this.FWLabelBootLoad);
            this.groupBox9.Controls.Add(this.FWComboBoxBootload);
            this.groupBox9.Controls.Add(this.groupBox5);
            this.groupBox9.Location = new System.Drawing.Point(5, 189);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox9.Size = new System.Drawing.Size(331, 225);
            this.groupBox9.TabIndex = 22;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Boot Load";
            // 
            // FullFlashEraseChk
            // 
            this.FullFlashEraseChk.AutoSize = true;
            this.FullFlashEraseChk.Checked = true;
            this.FullFlashEraseChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FullFlashEraseChk.Location = new System.Drawing.Point(225, 47);
            this.FullFlashEraseChk.Margin = new System.Windows.Forms.Padding(2);
            this.FullFlashEraseChk.Name = "FullFlashEraseChk";
            this.FullFlashEraseChk.Size = new System.Drawing.Size(96, 17);
            this.FullFlashEraseChk.TabIndex = 21;
            this.FullFlashEraseChk.Text = "Full flash erase";
            this.FullFlashEraseChk.UseVisualStyleBackColor = true;
            this.FullFlashEraseChk.CheckedChanged += new System.EventHandler(this.FullFlashEraseChk_CheckedChanged);
            // 
            // FWGroupBoxSFG
            // 
            this.FWGroupBoxSFG.Controls.Add(this.label60);
            this.FWGroupBoxSFG.Controls.Add(this.FWComboBoxSFG);
            this.FWGroupBoxSFG.Location = new System.Drawing.Point(25, 133);
            this.FWGroupBoxSFG.Margin = new System.Windows.Forms.Padding(2);
            this.FWGroupBoxSFG.Name = "FWGroupBoxSFG";
            this.FWGroupBoxSFG.Padding = new System.Windows.Forms.Padding(2);
            this.FWGroupBoxSFG.Size = new System.Drawing.Size(294, 81);
            this.FWGroupBoxSFG.TabIndex = 20;
            this.FWGroupBoxSFG.TabStop = false;
            this.FWGroupBoxSFG.Text = "Semi-Finished Goods ID";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.ForeColor = System.Drawing.Color.Red;
            this.label60.Location = new System.Drawing.Point(-2, 47);
            this.label60.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(279, 26);
            this.label60.TabIndex = 22;
            this.label60.Text = "Note: models not listed here are available to assign to the \r\nmeter during the ski" +
                "nning stage.";
            // 
            // FWComboBoxSFG
            // 
            this.FWComboBoxSFG.Location = new System.Drawing.Point(6, 19);
            this.FWComboBoxSFG.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxSFG.Name = "FWComboBoxSFG";
            this.FWComboBoxSFG.Size = new System.Drawing.Size(180, 21);
            this.FWComboBoxSFG.TabIndex = 0;
            this.FWComboBoxSFG.SelectedIndexChanged += new System.EventHandler(this.FWComboBoxSFG_SelectedIndexChanged);
            // 
            // FWLabelBootLoad
            // 
            this.FWLabelBootLoad.Location = new System.Drawing.Point(27, 17);
            this.FWLabelBootLoad.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelBootLoad.Name = "FWLabelBootLoad";
            this.FWLabelBootLoad.Size = new System.Drawing.Size(63, 25);
            this.FWLabelBootLoad.TabIndex = 14;
            this.FWLabelBootLoad.Text = "Version:";
            this.FWLabelBootLoad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FWComboBoxBootload
            // 
            this.FWComboBoxBootload.ItemHeight = 13;
            this.FWComboBoxBootload.Location = new System.Drawing.Point(27, 45);
            this.FWComboBoxBootload.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxBootload.Name = "FWComboBoxBootload";
            this.FWComboBoxBootload.Size = new System.Drawing.Size(194, 21);
            this.FWComboBoxBootload.TabIndex = 15;
            this.FWComboBoxBootload.SelectedIndexChanged += new System.EventHandler(this.FWComboBoxBootload_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.FWButtonIncrementMAC);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC06);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC05);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC04);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC03);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC02);
            this.groupBox5.Controls.Add(this.FWTextBoxMAC01);
            this.groupBox5.Location = new System.Drawing.Point(25, 69);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox5.Size = new System.Drawing.Size(294, 59);
            this.groupBox5.TabIndex = 19;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "MAC Address";
            // 
            // FWButtonIncrementMAC
            // 
            this.FWButtonIncrementMAC.Location = new System.Drawing.Point(191, 28);
            this.FWButtonIncrementMAC.Margin = new System.Windows.Forms.Padding(2);
            this.FWButtonIncrementMAC.Name = "FWButtonIncrementMAC";
            this.FWButtonIncrementMAC.Size = new System.Drawing.Size(86, 25);
            this.FWButtonIncrementMAC.TabIndex = 25;
            this.FWButtonIncrementMAC.Text = "Increment";
            this.FWButtonIncrementMAC.Click += new System.EventHandler(this.FWButtonIncrementMAC_Click);
            // 
            // FWTextBoxMAC06
            // 
            this.FWTextBoxMAC06.Location = new System.Drawing.Point(145, 28);
            this.FWTextBoxMAC06.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC06.MaxLength = 2;
            this.FWTextBoxMAC06.Name = "FWTextBoxMAC06";
            this.FWTextBoxMAC06.Size = new System.Drawing.Size(27, 20);
            this.FWTextBoxMAC06.TabIndex = 24;
            this.FWTextBoxMAC06.TextChanged += new System.EventHandler(this.FWTextBoxMAC06_TextChanged);
            // 
            // FWTextBoxMAC05
            // 
            this.FWTextBoxMAC05.Location = new System.Drawing.Point(117, 28);
            this.FWTextBoxMAC05.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC05.MaxLength = 2;
            this.FWTextBoxMAC05.Name = "FWTextBoxMAC05";
            this.FWTextBoxMAC05.Size = new System.Drawing.Size(27, 20);
            this.FWTextBoxMAC05.TabIndex = 23;
            this.FWTextBoxMAC05.TextChanged += new System.EventHandler(this.FWTextBoxMAC05_TextChanged);
            // 
            // FWTextBoxMAC04
            // 
            this.FWTextBoxMAC04.Location = new System.Drawing.Point(90, 28);
            this.FWTextBoxMAC04.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC04.MaxLength = 2;
            this.FWTextBoxMAC04.Name = "FWTextBoxMAC04";
            this.FWTextBoxMAC04.Size = new System.Drawing.Size(26, 20);
            this.FWTextBoxMAC04.TabIndex = 22;
            this.FWTextBoxMAC04.TextChanged += new System.EventHandler(this.FWTextBoxMAC04_TextChanged);
            // 
            // FWTextBoxMAC03
            // 
            this.FWTextBoxMAC03.Location = new System.Drawing.Point(62, 28);
            this.FWTextBoxMAC03.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC03.Name = "FWTextBoxMAC03";
            this.FWTextBoxMAC03.ReadOnly = true;
            this.FWTextBoxMAC03.Size = new System.Drawing.Size(26, 20);
            this.FWTextBoxMAC03.TabIndex = 21;
            this.FWTextBoxMAC03.Text = "B6";
            // 
            // FWTextBoxMAC02
            // 
            this.FWTextBoxMAC02.Location = new System.Drawing.Point(34, 28);
            this.FWTextBoxMAC02.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC02.Name = "FWTextBoxMAC02";
            this.FWTextBoxMAC02.ReadOnly = true;
            this.FWTextBoxMAC02.Size = new System.Drawing.Size(26, 20);
            this.FWTextBoxMAC02.TabIndex = 20;
            this.FWTextBoxMAC02.Text = "21";
            // 
            // FWTextBoxMAC01
            // 
            this.FWTextBoxMAC01.Location = new System.Drawing.Point(6, 28);
            this.FWTextBoxMAC01.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxMAC01.Name = "FWTextBoxMAC01";
            this.FWTextBoxMAC01.ReadOnly = true;
            this.FWTextBoxMAC01.Size = new System.Drawing.Size(27, 20);
            this.FWTextBoxMAC01.TabIndex = 19;
            this.FWTextBoxMAC01.Text = "00";
            // 
            // FWButtonCancel
            // 
            this.FWButtonCancel.Enabled = false;
            this.FWButtonCancel.Location = new System.Drawing.Point(198, 552);
            this.FWButtonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.FWButtonCancel.Name = "FWButtonCancel";
            this.FWButtonCancel.Size = new System.Drawing.Size(92, 26);
            this.FWButtonCancel.TabIndex = 13;
            this.FWButtonCancel.Text = "Cancel";
            this.FWButtonCancel.Click += new System.EventHandler(this.FWButtonCancel_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.FWComboBoxCOMPort);
            this.groupBox4.Controls.Add(this.FWComboBoxBaudRate);
            this.groupBox4.Controls.Add(this.FWLabelCOMPort);
            this.groupBox4.Controls.Add(this.FWLabelBaudRate);
            this.groupBox4.Location = new System.Drawing.Point(5, 107);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(331, 77);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " Communications";
            // 
            // FWComboBoxCOMPort
            // 
            this.FWComboBoxCOMPort.ItemHeight = 13;
            this.FWComboBoxCOMPort.Items.AddRange(new object[] {
            "COM 1",
            "COM 2",
            "COM 3",
            "COM 4",
            "COM 5",
            "COM 6",
            "COM 7",
            "COM 8",
            "COM 9",
            "COM 10",
            "COM 11",
            "COM 12",
            "COM 13",
            "COM 14",
            "COM 15",
            "COM 16",
            "COM 17",
            "COM 18",
            "COM 19",
            "COM 20"});
            this.FWComboBoxCOMPort.Location = new System.Drawing.Point(138, 18);
            this.FWComboBoxCOMPort.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxCOMPort.Name = "FWComboBoxCOMPort";
            this.FWComboBoxCOMPort.Size = new System.Drawing.Size(175, 21);
            this.FWComboBoxCOMPort.TabIndex = 8;
            this.FWComboBoxCOMPort.Text = "COM1";
            this.FWComboBoxCOMPort.DropDown += new System.EventHandler(this.FWComboBoxCOMPort_DropDown);
            // 
            // FWComboBoxBaudRate
            // 
            this.FWComboBoxBaudRate.ItemHeight = 13;
            this.FWComboBoxBaudRate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "28800",
            "19200",
            "14400",
            "9600",
            "7200",
            "4800",
            "2400"});
            this.FWComboBoxBaudRate.Location = new System.Drawing.Point(138, 46);
            this.FWComboBoxBaudRate.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxBaudRate.Name = "FWComboBoxBaudRate";
            this.FWComboBoxBaudRate.Size = new System.Drawing.Size(175, 21);
            this.FWComboBoxBaudRate.TabIndex = 9;
            this.FWComboBoxBaudRate.Text = "115200";
            // 
            // FWLabelCOMPort
            // 
            this.FWLabelCOMPort.Location = new System.Drawing.Point(18, 16);
            this.FWLabelCOMPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelCOMPort.Name = "FWLabelCOMPort";
            this.FWLabelCOMPort.Size = new System.Drawing.Size(115, 25);
            this.FWLabelCOMPort.TabIndex = 7;
            this.FWLabelCOMPort.Text = "COM Port:";
            this.FWLabelCOMPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FWLabelBaudRate
            // 
            this.FWLabelBaudRate.Location = new System.Drawing.Point(18, 42);
            this.FWLabelBaudRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelBaudRate.Name = "FWLabelBaudRate";
            this.FWLabelBaudRate.Size = new System.Drawing.Size(115, 25);
            this.FWLabelBaudRate.TabIndex = 10;
            this.FWLabelBaudRate.Text = "Baud Rate:";
            this.FWLabelBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FWButtonDownload
            // 
            this.FWButtonDownload.Location = new System.Drawing.Point(53, 552);
            this.FWButtonDownload.Margin = new System.Windows.Forms.Padding(2);
            this.FWButtonDownload.Name = "FWButtonDownload";
            this.FWButtonDownload.Size = new System.Drawing.Size(93, 26);
            this.FWButtonDownload.TabIndex = 0;
            this.FWButtonDownload.Text = "Download";
            this.FWButtonDownload.Click += new System.EventHandler(this.buttonDownloadFirmware_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.MeterDownloadPicBox);
            this.groupBox8.Controls.Add(this.FWComboBoxFirmware);
            this.groupBox8.Controls.Add(this.FWLabelFirmware);
            this.groupBox8.Controls.Add(this.PrimerComboBoxFirmware);
            this.groupBox8.Controls.Add(this.label33);
            this.groupBox8.Location = new System.Drawing.Point(5, 462);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox8.Size = new System.Drawing.Size(331, 81);
            this.groupBox8.TabIndex = 21;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Firmware";
            // 
            // MeterDownloadPicBox
            // 
            this.MeterDownloadPicBox.Image = ((System.Drawing.Image)(resources.GetObject("MeterDownloadPicBox.Image")));
            this.MeterDownloadPicBox.Location = new System.Drawing.Point(10, 19);
            this.MeterDownloadPicBox.Name = "MeterDownloadPicBox";
            this.MeterDownloadPicBox.Size = new System.Drawing.Size(53, 57);
            this.MeterDownloadPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MeterDownloadPicBox.TabIndex = 17;
            this.MeterDownloadPicBox.TabStop = false;
            this.MeterDownloadPicBox.Visible = false;
            // 
            // FWComboBoxFirmware
            // 
            this.FWComboBoxFirmware.ItemHeight = 13;
            this.FWComboBoxFirmware.Location = new System.Drawing.Point(118, 17);
            this.FWComboBoxFirmware.Margin = new System.Windows.Forms.Padding(2);
            this.FWComboBoxFirmware.Name = "FWComboBoxFirmware";
            this.FWComboBoxFirmware.Size = new System.Drawing.Size(194, 21);
            this.FWComboBoxFirmware.TabIndex = 15;
            this.FWComboBoxFirmware.SelectedIndexChanged += new System.EventHandler(this.FWComboBoxFirmware_SelectedIndexChanged);
            // 
            // FWLabelFirmware
            // 
            this.FWLabelFirmware.Location = new System.Drawing.Point(51, 14);
            this.FWLabelFirmware.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.FWLabelFirmware.Name = "FWLabelFirmware";
            this.FWLabelFirmware.Size = new System.Drawing.Size(64, 25);
            this.FWLabelFirmware.TabIndex = 14;
            this.FWLabelFirmware.Text = "Version:";
            this.FWLabelFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PrimerComboBoxFirmware
            // 
            this.PrimerComboBoxFirmware.ItemHeight = 13;
            this.PrimerComboBoxFirmware.Location = new System.Drawing.Point(118, 45);
            this.PrimerComboBoxFirmware.Margin = new System.Windows.Forms.Padding(2);
            this.PrimerComboBoxFirmware.Name = "PrimerComboBoxFirmware";
            this.PrimerComboBoxFirmware.Size = new System.Drawing.Size(194, 21);
            this.PrimerComboBoxFirmware.TabIndex = 13;
            this.PrimerComboBoxFirmware.SelectedIndexChanged += new System.EventHandler(this.PrimerComboBoxFirmware_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(51, 42);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 25);
            this.label33.TabIndex = 12;
            this.label33.Text = "Primer:";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.FWTextBoxResults);
            this.groupBox7.Location = new System.Drawing.Point(387, 394);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox7.Size = new System.Drawing.Size(516, 207);
            this.groupBox7.TabIndex = 20;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Results";
            // 
            // FWTextBoxResults
            // 
            this.FWTextBoxResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FWTextBoxResults.Location = new System.Drawing.Point(6, 17);
            this.FWTextBoxResults.Margin = new System.Windows.Forms.Padding(2);
            this.FWTextBoxResults.Name = "FWTextBoxResults";
            this.FWTextBoxResults.ReadOnly = true;
            this.FWTextBoxResults.Size = new System.Drawing.Size(499, 182);
            this.FWTextBoxResults.TabIndex = 3;
            this.FWTextBoxResults.Text = "";
            // 
            // MeterWebPagesTab
            // 
            this.MeterWebPagesTab.Controls.Add(this.MeterBrowser);
            this.MeterWebPagesTab.Location = new System.Drawing.Point(4, 22);
            this.MeterWebPagesTab.Name = "MeterWebPagesTab";
            this.MeterWebPagesTab.Padding = new System.Windows.Forms.Padding(3);
            this.MeterWebPagesTab.Size = new System.Drawing.Size(1078, 608);
            this.MeterWebPagesTab.TabIndex = 6;
            this.MeterWebPagesTab.Text = "Meter Web Pages";
            this.MeterWebPagesTab.UseVisualStyleBackColor = true;
            // 
            // MeterBrowser
            // 
            this.MeterBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeterBrowser.Location = new System.Drawing.Point(3, 3);
            this.MeterBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.MeterBrowser.Name = "MeterBrowser";
            this.MeterBrowser.Size = new System.Drawing.Size(1072, 602);
            this.MeterBrowser.TabIndex = 0;
            // 
            // MainMenu
            // 
            this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainUnitMenu,
            this.MainHelpMenu});
            // 
            // MainUnitMenu
            // 
            this.MainUnitMenu.Index = 0;
            this.MainUnitMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItemOpen,
            this.menuDBConnection,
            this.MenuSplitterAfterDb,
            this.MenuItemSave,
            this.MenuItemSaveAs,
            this.MenuSplitterAfterSaveAs,
            this.MenuItemList,
            this.MenuItemConnect,
            this.MenuItemSend,
            this.MenuSplitterAfterSend,
            this.MenuItemTemplate,
            this.MenuItemSeparatorCalibration,
            this.MenuItemCalibrate,
            this.MenuItemPulseTest,
            this.ExitSeparatorMenuItem,
            this.MenuItemExit});
            this.MainUnitMenu.Text = "Unit";
            // 
            // MenuItemOpen
            // 
            this.MenuItemOpen.Index = 0;
            this.MenuItemOpen.Text = "Open...";
            this.MenuItemOpen.Click += new System.EventHandler(this.LoadMenuItem_Click);
            // 
            // menuDBConnection
            // 
            this.menuDBConnection.Index = 1;
            this.menuDBConnection.RadioCheck = true;
            this.menuDBConnection.Text = "Connect To Database";
            this.menuDBConnection.Visible = false;
            // 
            // MenuSplitterAfterDb
            // 
            this.MenuSplitterAfterDb.Index = 2;
            this.MenuSplitterAfterDb.Text = "-";
            // 
            // MenuItemSave
            // 
            this.MenuItemSave.Index = 3;
            this.MenuItemSave.Text = "Save";
            this.MenuItemSave.Click += new System.EventHandler(this.SaveMenuItem_Click);
            // 
            // MenuItemSaveAs
            // 
            this.MenuItemSaveAs.Index = 4;
            this.MenuItemSaveAs.Text = "Save As...";
            this.MenuItemSaveAs.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
            // 
            // MenuSplitterAfterSaveAs
            // 
            this.MenuSplitterAfterSaveAs.Index = 5;
            this.MenuSplitterAfterSaveAs.Text = "-";
            // 
            // MenuItemList
            // 
            this.MenuItemList.Index = 6;
            this.MenuItemList.Text = "List...";
            this.MenuItemList.Click += new System.EventHandler(this.ListMenuItem_Click);
            // 
            // MenuItemConnect
            // 
            this.MenuItemConnect.Index = 7;
            this.MenuItemConnect.Text = "Connect...";
            this.MenuItemConnect.Click += new System.EventHandler(this.MenuItemConnect_Click);
            // 
            // MenuItemSend
            // 
            this.MenuItemSend.Index = 8;
            this.MenuItemSend.Text = "Send...";
            this.MenuItemSend.Click += new System.EventHandler(this.SendMenuItem_Click);
            // 
            // MenuSplitterAfterSend
            // 
            this.MenuSplitterAfterSend.Index = 9;
            this.MenuSplitterAfterSend.Text = "-";
            // 
            // MenuItemTemplate
            // 
            this.MenuItemTemplate.Index = 10;
            this.MenuItemTemplate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItemOpenTemplate,
            this.TemplateSpliterAfterLoad,
            this.MenuItemTemplateSaveAs});
            this.MenuItemTemplate.Text = "Template";
            // 
            // MenuItemOpenTemplate
            // 
            this.MenuItemOpenTemplate.Index = 0;
            this.MenuItemOpenTemplate.Text = "Load...";
            this.MenuItemOpenTemplate.Click += new System.EventHandler(this.OpenTemplate_Click);
            // 
            // TemplateSpliterAfterLoad
            // 
            this.TemplateSpliterAfterLoad.Index = 1;
            this.TemplateSpliterAfterLoad.Text = "-";
            // 
            // MenuItemTemplateSaveAs
            // 
            this.MenuItemTemplateSaveAs.Index = 2;
            this.MenuItemTemplateSaveAs.Text = "Save As...";
            this.MenuItemTemplateSaveAs.Click += new System.EventHandler(this.SaveAsTemplate_Click);
            // 
            // MenuItemSeparatorCalibration
            // 
            this.MenuItemSeparatorCalibration.Index = 11;
            this.MenuItemSeparatorCalibration.Text = "-";
            this.MenuItemSeparatorCalibration.Visible = false;
            // 
            // MenuItemCalibrate
            // 
            this.MenuItemCalibrate.Enabled = false;
            this.MenuItemCalibrate.Index = 12;
            this.MenuItemCalibrate.Text = "Calibrate...";
            this.MenuItemCalibrate.Visible = false;
            this.MenuItemCalibrate.Click += new System.EventHandler(this.MenuItemCalibrate_Click);
            // 
            // MenuItemPulseTest
            // 
            this.MenuItemPulseTest.Enabled = false;
            this.MenuItemPulseTest.Index = 13;
            this.MenuItemPulseTest.Text = "Pulse Test...";
            this.MenuItemPulseTest.Visible = false;
            this.MenuItemPulseTest.Click += new System.EventHandler(this.menuItemPulseTest_Click);
            // 
            // ExitSeparatorMenuItem
            // 
            this.ExitSeparatorMenuItem.Enabled = false;
            this.ExitSeparatorMenuItem.Index = 14;
            this.ExitSeparatorMenuItem.Text = "-";
            this.ExitSeparatorMenuItem.Visible = false;
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.Index = 15;
            this.MenuItemExit.Text = "Exit";
            this.MenuItemExit.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // MainHelpMenu
            // 
            this.MainHelpMenu.Index = 1;
            this.MainHelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AboutMenuItem});
            this.MainHelpMenu.Text = "Help";
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Index = 0;
            this.AboutMenuItem.Text = "About...";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // StatusBarOEMLogo
            // 
            this.StatusBarOEMLogo.Name = "StatusBarOEMLogo";
            this.StatusBarOEMLogo.Size = new System.Drawing.Size(0, 17);
            // 
            // StatusBarModelInfo
            // 
            this.StatusBarModelInfo.Name = "StatusBarModelInfo";
            this.StatusBarModelInfo.Size = new System.Drawing.Size(0, 17);
            // 
            // StatusSpacerLabel
            // 
            this.StatusSpacerLabel.Name = "StatusSpacerLabel";
            this.StatusSpacerLabel.Size = new System.Drawing.Size(10, 17);
            this.StatusSpacerLabel.Text = " ";
            // 
            // ToolStatusBar
            // 
            this.ToolStatusBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.ToolStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBarOEMLogo,
            this.StatusSpacerLabel1,
            this.AppStatusLabel,
            this.StatusSpring1,
            this.StatusProgressBar,
            this.StatusBarModelInfo,
            this.StatusSpacerLabel});
            this.ToolStatusBar.Location = new System.Drawing.Point(0, 663);
            this.ToolStatusBar.Name = "ToolStatusBar";
            this.ToolStatusBar.Padding = new System.Windows.Forms.Padding(1, 0, 11, 0);
            this.ToolStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ToolStatusBar.Size = new System.Drawing.Size(1123, 22);
            this.ToolStatusBar.TabIndex = 1;
            // 
            // StatusSpacerLabel1
            // 
            this.StatusSpacerLabel1.Name = "StatusSpacerLabel1";
            this.StatusSpacerLabel1.Size = new System.Drawing.Size(10, 17);
            this.StatusSpacerLabel1.Text = " ";
            // 
            // AppStatusLabel
            // 
            this.AppStatusLabel.Name = "AppStatusLabel";
            this.AppStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // StatusSpring1
            // 
            this.StatusSpring1.Name = "StatusSpring1";
            this.StatusSpring1.Size = new System.Drawing.Size(1091, 17);
            this.StatusSpring1.Spring = true;
            // 
            // StatusProgressBar
            // 
            this.StatusProgressBar.Name = "StatusProgressBar";
            this.StatusProgressBar.Size = new System.Drawing.Size(160, 17);
            this.StatusProgressBar.Visible = false;
            // 
            // Cal6320WinApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1123, 685);
            this.Controls.Add(this.ToolStatusBar);
            this.Controls.Add(this.UnitInformationTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Menu = this.MainMenu;
            this.Name = "Cal6320WinApp";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "PowerHawk Configuration Tool";
            this.Load += new System.EventHandler(this.FormLoad);
            this.UnitInformationTabControl.ResumeLayout(false);
            this.Configuration.ResumeLayout(false);
            this.Configuration.PerformLayout();
            this.GroupBoxTimeHost.ResumeLayout(false);
            this.GroupBoxTimeHost.PerformLayout();
            this.MainMeterGroupBox.ResumeLayout(false);
            this.MainMeterGroupBox.PerformLayout();
            this.ReportPeriodGroupBox.ResumeLayout(false);
            this.ReportingOptionsTabCtrl.ResumeLayout(false);
            this.PeriodTabPage.ResumeLayout(false);
            this.TypesTabPage.ResumeLayout(false);
            this.TypesTabPage.PerformLayout();
            this.eventsGroupBox.ResumeLayout(false);
            this.eventsGroupBox.PerformLayout();
            this.IntervalTabPage.ResumeLayout(false);
            this.IntervalTabPage.PerformLayout();
            this.ReportingScheduleGroup.ResumeLayout(false);
            this.ReportingScheduleGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRealInterval)).EndInit();
            this.CalcAndFormatPage.ResumeLayout(false);
            this.PowerFactorGroupBox.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.BACnet.ResumeLayout(false);
            this.BACnet.PerformLayout();
            this.RtuTab.ResumeLayout(false);
            this.CommsOptionGroup.ResumeLayout(false);
            this.CommsOptionGroup.PerformLayout();
            this.RtuCommsPanel.ResumeLayout(false);
            this.RtuCommsPanel.PerformLayout();
            this.UtilityPwdPanel.ResumeLayout(false);
            this.UtilityPwdPanel.PerformLayout();
            this.DemandTab.ResumeLayout(false);
            this.DemandTab.PerformLayout();
            this.DemandResetGroup.ResumeLayout(false);
            this.DemandResetGroup.PerformLayout();
            this.DemandCalcGroupBox.ResumeLayout(false);
            this.DemandCalcGroupBox.PerformLayout();
            this.ModemGroupBox.ResumeLayout(false);
            this.ModemGroupBox.PerformLayout();
            this.HostServerGroupBox.ResumeLayout(false);
            this.HostServerGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroConfigTab)).EndInit();
            this.DefaultConfigurationGroup.ResumeLayout(false);
            this.DefaultConfigurationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientConfigTab)).EndInit();
            this.MeterPoints.ResumeLayout(false);
            this.MeterPoints.PerformLayout();
            this.MeterPointsButtonPanel.ResumeLayout(false);
            this.MeterSettingsGroup.ResumeLayout(false);
            this.RogowskiCoilGroup.ResumeLayout(false);
            this.GroupBoxCurrent.ResumeLayout(false);
            this.GroupBoxCurrent.PerformLayout();
            this.GroupBoxBadgeNumbering.ResumeLayout(false);
            this.GroupBoxBadgeNumbering.PerformLayout();
            this.CircuitsGroup.ResumeLayout(false);
            this.CircuitGroup.ResumeLayout(false);
            this.CircuitGroup.PerformLayout();
            this.ProbeGroup.ResumeLayout(false);
            this.ProbeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientMeterPointsTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroMeterPointsTab)).EndInit();
            this.Probes.ResumeLayout(false);
            this.Probes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroProbesTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientProbesTab)).EndInit();
            this.gb3350Probe.ResumeLayout(false);
            this.gb3350Probe.PerformLayout();
            this.gbPulseInfo.ResumeLayout(false);
            this.gbPulseInfo.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.Manufacturing.ResumeLayout(false);
            this.Manufacturing.PerformLayout();
            this.GroupBoxShippingTemplate.ResumeLayout(false);
            this.GroupBoxShippingTemplate.PerformLayout();
            this.GroupBoxManufacturingDB.ResumeLayout(false);
            this.GroupBoxManufacturingDB.PerformLayout();
            this.AdapterGroupPanel.ResumeLayout(false);
            this.AdapterGroupPanel.PerformLayout();
            this.MechanicalAssemblyGroupBox.ResumeLayout(false);
            this.MechanicalAssemblyGroupBox.PerformLayout();
            this.MainAssemblyGroupBox.ResumeLayout(false);
            this.MainAssemblyGroupBox.PerformLayout();
            this.DaughterAssemblyGroupBox.ResumeLayout(false);
            this.DaughterAssemblyGroupBox.PerformLayout();
            this.MarketingGroupBox.ResumeLayout(false);
            this.MarketingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxClientManufacturingTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDorsaroManufacturingTab)).EndInit();
            this.FWTab.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.GroupBoxStep2.ResumeLayout(false);
            this.GroupBoxBackupLoad.ResumeLayout(false);
            this.GroupBoxSkin.ResumeLayout(false);
            this.GroupBoxSkin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.GroupBoxSoftware.ResumeLayout(false);
            this.GroupBoxHardware.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.FWGroupBoxSFG.ResumeLayout(false);
            this.FWGroupBoxSFG.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MeterDownloadPicBox)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.MeterWebPagesTab.ResumeLayout(false);
            this.ToolStatusBar.ResumeLayout(false);
            this.ToolStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
