/*
 * Shows a fixed-size error dialog that reports a failure, lets the user expand a read-only report
 * box, and closes through one of three buttons. The constructor builds controls from resources,
 * then fills placeholders in four label texts with product or company data. The caller supplies
 * the text through Report, and the user's choices are held in the fields behind SendMail and
 * Restart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using FreeForm.Internals;

namespace FreeForm.Interaction {
    /// <summary>
    /// Summary description for ExceptionDialog.
    /// </summary>
    public sealed class ExceptionDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.Button debug;
        private System.Windows.Forms.TextBox report;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Label description;
        private System.Windows.Forms.CheckBox saveChanges;
        private System.Windows.Forms.Label reportLabel;
        private System.Windows.Forms.Label reportDescription;
        private System.Windows.Forms.Label viewLabel;
        private System.Windows.Forms.LinkLabel viewReport;
        private System.Windows.Forms.Button accept;
        private Panel panel;
        private Button send;
        /// <summary>
        /// Set true only by send and false only by accept; closing through debug leaves it
        /// unchanged.
        /// </summary>
        private bool _sendMail;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts true to match the checkbox, which the designer code sets to checked.
        /// </summary>
        private bool _restart = true;

        public ExceptionDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the label texts it formats are loaded
            // there.
            InitializeControl();
        }

        private void InitializeControl() {
            FormatString(header);
            FormatString(description);
            FormatString(reportDescription);
            FormatString(reportLabel);
        }

        private void FormatString(Control c) {
            string comp = AssemblyData.Instance.Product;
            // Texts beginning with "Report" get the company; all others get the product. Texts
            // must contain no stray braces, or string.Format throws.
            if (c.Text.StartsWith("Report"))
                comp = AssemblyData.Instance.Company;

            c.Text = string.Format(c.Text, comp);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExceptionDialog));
            this.panel = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Label();
            this.debug = new System.Windows.Forms.Button();
            this.description = new System.Windows.Forms.Label();
            this.saveChanges = new System.Windows.Forms.CheckBox();
            this.reportLabel = new System.Windows.Forms.Label();
            this.reportDescription = new System.Windows.Forms.Label();
            this.viewLabel = new System.Windows.Forms.Label();
            this.viewReport = new System.Windows.Forms.LinkLabel();
            this.report = new System.Windows.Forms.TextBox();
            this.accept = new System.Windows.Forms.Button();
            this.send = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AccessibleDescription = ((string)(resources.GetObject("panel.AccessibleDescription")));
            this.panel.AccessibleName = ((string)(resources.GetObject("panel.AccessibleName")));
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel.Anchor")));
            this.panel.AutoScroll = ((bool)(resources.GetObject("panel.AutoScroll")));
            this.panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMargin")));
            this.panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMinSize")));
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel.BackgroundImage")));
            this.panel.Controls.Add(this.header);
            this.panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel.Dock")));
            this.panel.Enabled = ((bool)(resources.GetObject("panel.Enabled")));
            this.panel.Font = ((System.Drawing.Font)(resources.GetObject("panel.Font")));
            this.panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel.ImeMode")));
            this.panel.Location = ((System.Drawing.Point)(resources.GetObject("panel.Location")));
            this.panel.Name = "panel";
            this.panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel.RightToLeft")));
            this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
            this.panel.TabIndex = ((int)(resources.GetObject("panel.TabIndex")));
            this.panel.Text = resources.GetString("panel.Text");
            this.panel.Visible = ((bool)(resources.GetObject("panel.Visible")));
            // 
            // header
            // 
            this.header.AccessibleDescription = ((string)(resources.GetObject("header.AccessibleDescription")));
            this.header.AccessibleName = ((string)(resources.GetObject("header.AccessibleName")));
            this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("header.Anchor")));
            this.header.AutoSize = ((bool)(resources.GetObject("header.AutoSize")));
            this.header.BackColor = System.Drawing.Color.Transparent;
            this.header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("header.Dock")));
            this.header.Enabled = ((bool)(resources.GetObject("header.Enabled")));
            this.header.Font = ((System.Drawing.Font)(resources.GetObject("header.Font")));
            this.header.Image = ((System.Drawing.Image)(resources.GetObject("header.Image")));
            this.header.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("header.ImageAlign")));
            this.header.ImageIndex = ((int)(resources.GetObject("header.ImageIndex")));
            this.header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("header.ImeMode")));
            this.header.Location = ((System.Drawing.Point)(resources.GetObject("header.Location")));
            this.header.Name = "header";
            this.header.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("header.RightToLeft")));
            this.header.Size = ((System.Drawing.Size)(resources.GetObject("header.Size")));
            this.header.TabIndex = ((int)(resources.GetObject("header.TabIndex")));
            this.header.Text = resources.GetString("header.Text");
            this.header.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("header.TextAlign")));
            this.header.Visible = ((bool)(resources.GetObject("header.Visible")));
            // 
            // debug
            // 
            this.debug.AccessibleDescription = ((string)(resources.GetObject("debug.AccessibleDescription")));
            this.debug.AccessibleName = ((string)(resources.GetObject("debug.AccessibleName")));
            this.debug.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("debug.Anchor")));
            this.debug.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("debug.BackgroundImage")));
            this.debug.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("debug.Dock")));
            this.debug.Enabled = ((bool)(resources.GetObject("debug.Enabled")));
            this.debug.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("debug.FlatStyle")));
            this.debug.Font = ((System.Drawing.Font)(resources.GetObject("debug.Font")));
            this.debug.Image = ((System.Drawing.Image)(resources.GetObject("debug.Image")));
            this.debug.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("debug.ImageAlign")));
            this.debug.ImageIndex = ((int)(resources.GetObject("debug.ImageIndex")));
            this.debug.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("debug.ImeMode")));
            this.debug.Location = ((System.Drawing.Point)(resources.GetObject("debug.Location")));
            this.debug.Name = "debug";
            this.debug.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("debug.RightToLeft")));
            this.debug.Size = ((System.Drawing.Size)(resources.GetObject("debug.Size")));
            this.debug.TabIndex = ((int)(resources.GetObject("debug.TabIndex")));
            this.debug.Text = resources.GetString("debug.Text");
            this.debug.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("debug.TextAlign")));
            this.debug.Visible = ((bool)(resources.GetObject("debug.Visible")));
            this.debug.Click += new System.EventHandler(this.debug_Click);
            // 
            // description
            // 
            this.description.AccessibleDescription = ((string)(resources.GetObject("description.AccessibleDescription")));
            this.description.AccessibleName = ((string)(resources.GetObject("description.AccessibleName")));
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("description.Anchor")));
            this.description.AutoSize = ((bool)(resources.GetObject("description.AutoSize")));
            this.description.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("description.Dock")));
            this.description.Enabled = ((bool)(resources.GetObject("description.Enabled")));
            this.description.Font = ((System.Drawing.Font)(resources.GetObject("description.Font")));
            this.description.Image = ((System.Drawing.Image)(resources.GetObject("description.Image")));
            this.description.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("description.ImageAlign")));
            this.description.ImageIndex = ((int)(resources.GetObject("description.ImageIndex")));
            this.description.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("description.ImeMode")));
            this.description.Location = ((System.Drawing.Point)(resources.GetObject("description.Location")));
            this.description.Name = "description";
            this.description.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("description.RightToLeft")));
            this.description.Size = ((System.Drawing.Size)(resources.GetObject("description.Size")));
            this.description.TabIndex = ((int)(resources.GetObject("description.TabIndex")));
            this.description.Text = resources.GetString("description.Text");
            this.description.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("description.TextAlign")));
            this.description.Visible = ((bool)(resources.GetObject("description.Visible")));
            // 
            // saveChanges
            // 
            this.saveChanges.AccessibleDescription = ((string)(resources.GetObject("saveChanges.AccessibleDescription")));
            this.saveChanges.AccessibleName = ((string)(resources.GetObject("saveChanges.AccessibleName")));
            this.saveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("saveChanges.Anchor")));
            this.saveChanges.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("saveChanges.Appearance")));
            this.saveChanges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("saveChanges.BackgroundImage")));
            this.saveChanges.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChanges.CheckAlign")));
            this.saveChanges.Checked = true;
            this.saveChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveChanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("saveChanges.Dock")));
            this.saveChanges.Enabled = ((bool)(resources.GetObject("saveChanges.Enabled")));
            this.saveChanges.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("saveChanges.FlatStyle")));
            this.saveChanges.Font = ((System.Drawing.Font)(resources.GetObject("saveChanges.Font")));
            this.saveChanges.Image = ((System.Drawing.Image)(resources.GetObject("saveChanges.Image")));
            this.saveChanges.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChanges.ImageAlign")));
            this.saveChanges.ImageIndex = ((int)(resources.GetObject("saveChanges.ImageIndex")));
            this.saveChanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("saveChanges.ImeMode")));
            this.saveChanges.Location = ((System.Drawing.Point)(resources.GetObject("saveChanges.Location")));
            this.saveChanges.Name = "saveChanges";
            this.saveChanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("saveChanges.RightToLeft")));
            this.saveChanges.Size = ((System.Drawing.Size)(resources.GetObject("saveChanges.Size")));
            this.saveChanges.TabIndex = ((int)(resources.GetObject("saveChanges.TabIndex")));
            this.saveChanges.Text = resources.GetString("saveChanges.Text");
            this.saveChanges.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChanges.TextAlign")));
            this.saveChanges.Visible = ((bool)(resources.GetObject("saveChanges.Visible")));
            this.saveChanges.CheckedChanged += new System.EventHandler(this.saveChanges_CheckedChanged);
            // 
            // reportLabel
            // 
            this.reportLabel.AccessibleDescription = ((string)(resources.GetObject("reportLabel.AccessibleDescription")));
            this.reportLabel.AccessibleName = ((string)(resources.GetObject("reportLabel.AccessibleName")));
            this.reportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportLabel.Anchor")));
            this.reportLabel.AutoSize = ((bool)(resources.GetObject("reportLabel.AutoSize")));
            this.reportLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportLabel.Dock")));
            this.reportLabel.Enabled = ((bool)(resources.GetObject("reportLabel.Enabled")));
            this.reportLabel.Font = ((System.Drawing.Font)(resources.GetObject("reportLabel.Font")));
            this.reportLabel.Image = ((System.Drawing.Image)(resources.GetObject("reportLabel.Image")));
            this.reportLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportLabel.ImageAlign")));
            this.reportLabel.ImageIndex = ((int)(resources.GetObject("reportLabel.ImageIndex")));
            this.reportLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportLabel.ImeMode")));
            this.reportLabel.Location = ((System.Drawing.Point)(resources.GetObject("reportLabel.Location")));
            this.reportLabel.Name = "reportLabel";
            this.reportLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportLabel.RightToLeft")));
            this.reportLabel.Size = ((System.Drawing.Size)(resources.GetObject("reportLabel.Size")));
            this.reportLabel.TabIndex = ((int)(resources.GetObject("reportLabel.TabIndex")));
            this.reportLabel.Text = resources.GetString("reportLabel.Text");
            this.reportLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportLabel.TextAlign")));
            this.reportLabel.Visible = ((bool)(resources.GetObject("reportLabel.Visible")));
            // 
            // reportDescription
            // 
            this.reportDescription.AccessibleDescription = ((string)(resources.GetObject("reportDescription.AccessibleDescription")));
            this.reportDescription.AccessibleName = ((string)(resources.GetObject("reportDescription.AccessibleName")));
            this.reportDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportDescription.Anchor")));
            this.reportDescription.AutoSize = ((bool)(resources.GetObject("reportDescription.AutoSize")));
            this.reportDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportDescription.Dock")));
            this.reportDescription.Enabled = ((bool)(resources.GetObject("reportDescription.Enabled")));
            this.reportDescription.Font = ((System.Drawing.Font)(resources.GetObject("reportDescription.Font")));
            this.reportDescription.Image = ((System.Drawing.Image)(resources.GetObject("reportDescription.Image")));
            this.reportDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportDescription.ImageAlign")));
            this.reportDescription.ImageIndex = ((int)(resources.GetObject("reportDescription.ImageIndex")));
            this.reportDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportDescription.ImeMode")));
            this.reportDescription.Location = ((System.Drawing.Point)(resources.GetObject("reportDescription.Location")));
            this.reportDescription.Name = "reportDescription";
            this.reportDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportDescription.RightToLeft")));
            this.reportDescription.Size = ((System.Drawing.Size)(resources.GetObject("reportDescription.Size")));
            this.reportDescription.TabIndex = ((int)(resources.GetObject("reportDescription.TabIndex")));
            this.reportDescription.Text = resources.GetString("reportDescription.Text");
            this.reportDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("reportDescription.TextAlign")));
            this.reportDescription.Visible = ((bool)(resources.GetObject("reportDescription.Visible")));
            // 
            // viewLabel
            // 
            this.viewLabel.AccessibleDescription = ((string)(resources.GetObject("viewLabel.AccessibleDescription")));
            this.viewLabel.AccessibleName = ((string)(resources.GetObject("viewLabel.AccessibleName")));
            this.viewLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewLabel.Anchor")));
            this.viewLabel.AutoSize = ((bool)(resources.GetObject("viewLabel.AutoSize")));
            this.viewLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewLabel.Dock")));
            this.viewLabel.Enabled = ((bool)(resources.GetObject("viewLabel.Enabled")));
            this.viewLabel.Font = ((System.Drawing.Font)(resources.GetObject("viewLabel.Font")));
            this.viewLabel.Image = ((System.Drawing.Image)(resources.GetObject("viewLabel.Image")));
            this.viewLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("viewLabel.ImageAlign")));
            this.viewLabel.ImageIndex = ((int)(resources.GetObject("viewLabel.ImageIndex")));
            this.viewLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewLabel.ImeMode")));
            this.viewLabel.Location = ((System.Drawing.Point)(resources.GetObject("viewLabel.Location")));
            this.viewLabel.Name = "viewLabel";
            this.viewLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewLabel.RightToLeft")));
            this.viewLabel.Size = ((System.Drawing.Size)(resources.GetObject("viewLabel.Size")));
            this.viewLabel.TabIndex = ((int)(resources.GetObject("viewLabel.TabIndex")));
            this.viewLabel.Tag = "In order to hide an error report,";
            this.viewLabel.Text = resources.GetString("viewLabel.Text");
            this.viewLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("viewLabel.TextAlign")));
            this.viewLabel.Visible = ((bool)(resources.GetObject("viewLabel.Visible")));
            // 
            // viewReport
            // 
            this.viewReport.AccessibleDescription = ((string)(resources.GetObject("viewReport.AccessibleDescription")));
            this.viewReport.AccessibleName = ((string)(resources.GetObject("viewReport.AccessibleName")));
            this.viewReport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewReport.Anchor")));
            this.viewReport.AutoSize = ((bool)(resources.GetObject("viewReport.AutoSize")));
            this.viewReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.viewReport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewReport.Dock")));
            this.viewReport.Enabled = ((bool)(resources.GetObject("viewReport.Enabled")));
            this.viewReport.Font = ((System.Drawing.Font)(resources.GetObject("viewReport.Font")));
            this.viewReport.Image = ((System.Drawing.Image)(resources.GetObject("viewReport.Image")));
            this.viewReport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("viewReport.ImageAlign")));
            this.viewReport.ImageIndex = ((int)(resources.GetObject("viewReport.ImageIndex")));
            this.viewReport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewReport.ImeMode")));
            this.viewReport.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("viewReport.LinkArea")));
            this.viewReport.Location = ((System.Drawing.Point)(resources.GetObject("viewReport.Location")));
            this.viewReport.Name = "viewReport";
            this.viewReport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewReport.RightToLeft")));
            this.viewReport.Size = ((System.Drawing.Size)(resources.GetObject("viewReport.Size")));
            this.viewReport.TabIndex = ((int)(resources.GetObject("viewReport.TabIndex")));
            this.viewReport.TabStop = true;
            this.viewReport.Tag = "In order to view an error report,";
            this.viewReport.Text = resources.GetString("viewReport.Text");
            this.viewReport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("viewReport.TextAlign")));
            this.viewReport.Visible = ((bool)(resources.GetObject("viewReport.Visible")));
            this.viewReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewReport_LinkClicked);
            // 
            // report
            // 
            this.report.AccessibleDescription = ((string)(resources.GetObject("report.AccessibleDescription")));
            this.report.AccessibleName = ((string)(resources.GetObject("report.AccessibleName")));
            this.report.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("report.Anchor")));
            this.report.AutoSize = ((bool)(resources.GetObject("report.AutoSize")));
            this.report.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("report.BackgroundImage")));
            this.report.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("report.Dock")));
            this.report.Enabled = ((bool)(resources.GetObject("report.Enabled")));
            this.report.Font = ((System.Drawing.Font)(resources.GetObject("report.Font")));
            this.report.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("report.ImeMode")));
            this.report.Location = ((System.Drawing.Point)(resources.GetObject("report.Location")));
            this.report.MaxLength = ((int)(resources.GetObject("report.MaxLength")));
            this.report.Multiline = ((bool)(resources.GetObject("report.Multiline")));
            this.report.Name = "report";
            this.report.PasswordChar = ((char)(resources.GetObject("report.PasswordChar")));
            this.report.ReadOnly = true;
            this.report.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("report.RightToLeft")));
            this.report.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("report.ScrollBars")));
            this.report.Size = ((System.Drawing.Size)(resources.GetObject("report.Size")));
            this.report.TabIndex = ((int)(resources.GetObject("report.TabIndex")));
            this.report.Text = resources.GetString("report.Text");
            this.report.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("report.TextAlign")));
            this.report.Visible = ((bool)(resources.GetObject("report.Visible")));
            this.report.WordWrap = ((bool)(resources.GetObject("report.WordWrap")));
            // 
            // accept
            // 
            this.accept.AccessibleDescription = ((string)(resources.GetObject("accept.AccessibleDescription")));
            this.accept.AccessibleName = ((string)(resources.GetObject("accept.AccessibleName")));
            this.accept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accept.Anchor")));
            this.accept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accept.BackgroundImage")));
            this.accept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accept.Dock")));
            this.accept.Enabled = ((bool)(resources.GetObject("accept.Enabled")));
            this.accept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("accept.FlatStyle")));
            this.accept.Font = ((System.Drawing.Font)(resources.GetObject("accept.Font")));
            this.accept.Image = ((System.Drawing.Image)(resources.GetObject("accept.Image")));
            this.accept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accept.ImageAlign")));
            this.accept.ImageIndex = ((int)(resources.GetObject("accept.ImageIndex")));
            this.accept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accept.ImeMode")));
            this.accept.Location = ((System.Drawing.Point)(resources.GetObject("accept.Location")));
            this.accept.Name = "accept";
            this.accept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accept.RightToLeft")));
            this.accept.Size = ((System.Drawing.Size)(resources.GetObject("accept.Size")));
            this.accept.TabIndex = ((int)(resources.GetObject("accept.TabIndex")));
            this.accept.Text = resources.GetString("accept.Text");
            this.accept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accept.TextAlign")));
            this.accept.Visible = ((bool)(resources.GetObject("accept.Visible")));
            this.accept.Click += new System.EventHandler(this.accept_Click);
            // 
            // send
            // 
            this.send.AccessibleDescription = ((string)(resources.GetObject("send.AccessibleDescription")));
            this.send.AccessibleName = ((string)(resources.GetObject("send.AccessibleName")));
            this.send.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("send.Anchor")));
            this.send.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("send.BackgroundImage")));
            this.send.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("send.Dock")));
            this.send.Enabled = ((bool)(resources.GetObject("send.Enabled")));
            this.send.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("send.FlatStyle")));
            this.send.Font = ((System.Drawing.Font)(resources.GetObject("send.Font")));
            this.send.Image = ((System.Drawing.Image)(resources.GetObject("send.Image")));
            this.send.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("send.ImageAlign")));
            this.send.ImageIndex = ((int)(resources.GetObject("send.ImageIndex")));
            this.send.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("send.ImeMode")));
            this.send.Location = ((System.Drawing.Point)(resources.GetObject("send.Location")));
            this.send.Name = "send";
            this.send.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("send.RightToLeft")));
            this.send.Size = ((System.Drawing.Size)(resources.GetObject("send.Size")));
            this.send.TabIndex = ((int)(resources.GetObject("send.TabIndex")));
            this.send.Text = resources.GetString("send.Text");
            this.send.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("send.TextAlign")));
            this.send.Visible = ((bool)(resources.GetObject("send.Visible")));
            this.send.Click += new System.EventHandler(this.send_Click);
            // 
            // ExceptionDialog
            // 
            this.AcceptButton = this.accept;
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.send);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.viewReport);
            this.Controls.Add(this.viewLabel);
            this.Controls.Add(this.reportLabel);
            this.Controls.Add(this.report);
            this.Controls.Add(this.reportDescription);
            this.Controls.Add(this.saveChanges);
            this.Controls.Add(this.description);
            this.Controls.Add(this.debug);
            this.Controls.Add(this.panel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ExceptionDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Tag = "";
            this.Text = resources.GetString("$this.Text");
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Draws separators 48 px from the top and 40 px from the bottom; the lower one follows
            // height changes made by the report toggle.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - 40, ClientSize.Width, ClientSize.Height - 40);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 48, ClientSize.Width, 48);
        }

        public string Report {
            set { report.Text = value; }
            get { return report.Text; }
        }

        public bool SendMail {
            get { return _sendMail; }
            set { _sendMail = value; }
        }

        public bool Restart {
            get { return _restart; }
            set { _restart = value; }
        }

        private void viewReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Toggles the report box, growing or shrinking the form by 110 px, and sets
            // viewLabel's text from the Tag of viewReport or viewLabel.
            int yOffset = 0;
            report.Visible = !report.Visible;
            if (!report.Visible) {
                yOffset = -110;
                viewLabel.Text = viewReport.Tag.ToString();
            } else {
                yOffset = +110;
                viewLabel.Text = viewLabel.Tag.ToString();
            }
            Height += yOffset;
            // All three buttons take accept's shifted top, so they stay in one row: with accept at
            // 300, showing the report puts each at 410.
            debug.Top = send.Top = accept.Top = accept.Top + yOffset;
            // Repaints so the lower separator is redrawn at the new height.
            Refresh();
        }


        private void debug_Click(object sender, EventArgs e) {
            // Breaks into an attached debugger first, then closes and offers to launch one.
            if (Debugger.IsAttached)
                Debugger.Break();
            Close();
            Debugger.Launch();
        }

        private void accept_Click(object sender, EventArgs e) {
            _sendMail = false;
            Close();
        }

        private void send_Click(object sender, EventArgs e) {
            _sendMail = true;
            Close();
        }

        private void saveChanges_CheckedChanged(object sender, EventArgs e) {
            _restart = saveChanges.Checked;
        }
    }
}
