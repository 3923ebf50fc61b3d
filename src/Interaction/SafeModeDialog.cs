/*
 * Modal dialog shown for a SafeModeException, whose result decides whether the caller exits. The
 * exit button and a successful recovery both set DialogResult to Abort, while the accept button
 * only closes the form. Layout and most texts come from the form's resources, but the two
 * message-box texts are kept in the Tag strings of descriptionMode and useMode. Recovery goes
 * through an IRecoverService looked up via ServiceProvider.
 */
using System;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;

namespace FreeForm.Interaction
{
	public class SafeModeDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label descriptionMode;
        private System.Windows.Forms.Label useMode;
        private System.Windows.Forms.Button accept;
        private System.Windows.Forms.Button exit;
        private System.Windows.Forms.Label recoverText;
        private System.Windows.Forms.LinkLabel recover;

        public SafeModeDialog()
        {
            InitializeComponent();
        }

		protected override void Dispose( bool disposing )
		{
            base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SafeModeDialog));
            this.panel = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Label();
            this.descriptionMode = new System.Windows.Forms.Label();
            this.useMode = new System.Windows.Forms.Label();
            this.accept = new System.Windows.Forms.Button();
            this.exit = new System.Windows.Forms.Button();
            this.recoverText = new System.Windows.Forms.Label();
            this.recover = new System.Windows.Forms.LinkLabel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AccessibleDescription = resources.GetString("panel.AccessibleDescription");
            this.panel.AccessibleName = resources.GetString("panel.AccessibleName");
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel.Anchor")));
            this.panel.AutoScroll = ((bool)(resources.GetObject("panel.AutoScroll")));
            this.panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMargin")));
            this.panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMinSize")));
            this.panel.BackColor = System.Drawing.SystemColors.Window;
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
            this.header.AccessibleDescription = resources.GetString("header.AccessibleDescription");
            this.header.AccessibleName = resources.GetString("header.AccessibleName");
            this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("header.Anchor")));
            this.header.AutoSize = ((bool)(resources.GetObject("header.AutoSize")));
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
            // descriptionMode
            // 
            this.descriptionMode.AccessibleDescription = resources.GetString("descriptionMode.AccessibleDescription");
            this.descriptionMode.AccessibleName = resources.GetString("descriptionMode.AccessibleName");
            this.descriptionMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionMode.Anchor")));
            this.descriptionMode.AutoSize = ((bool)(resources.GetObject("descriptionMode.AutoSize")));
            this.descriptionMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionMode.Dock")));
            this.descriptionMode.Enabled = ((bool)(resources.GetObject("descriptionMode.Enabled")));
            this.descriptionMode.Font = ((System.Drawing.Font)(resources.GetObject("descriptionMode.Font")));
            this.descriptionMode.Image = ((System.Drawing.Image)(resources.GetObject("descriptionMode.Image")));
            this.descriptionMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionMode.ImageAlign")));
            this.descriptionMode.ImageIndex = ((int)(resources.GetObject("descriptionMode.ImageIndex")));
            this.descriptionMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionMode.ImeMode")));
            this.descriptionMode.Location = ((System.Drawing.Point)(resources.GetObject("descriptionMode.Location")));
            this.descriptionMode.Name = "descriptionMode";
            this.descriptionMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionMode.RightToLeft")));
            this.descriptionMode.Size = ((System.Drawing.Size)(resources.GetObject("descriptionMode.Size")));
            this.descriptionMode.TabIndex = ((int)(resources.GetObject("descriptionMode.TabIndex")));
            this.descriptionMode.Tag = "The program would be restarted after this operation. Do you want to continue?";
            this.descriptionMode.Text = resources.GetString("descriptionMode.Text");
            this.descriptionMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionMode.TextAlign")));
            this.descriptionMode.Visible = ((bool)(resources.GetObject("descriptionMode.Visible")));
            // 
            // useMode
            // 
            this.useMode.AccessibleDescription = resources.GetString("useMode.AccessibleDescription");
            this.useMode.AccessibleName = resources.GetString("useMode.AccessibleName");
            this.useMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("useMode.Anchor")));
            this.useMode.AutoSize = ((bool)(resources.GetObject("useMode.AutoSize")));
            this.useMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("useMode.Dock")));
            this.useMode.Enabled = ((bool)(resources.GetObject("useMode.Enabled")));
            this.useMode.Font = ((System.Drawing.Font)(resources.GetObject("useMode.Font")));
            this.useMode.Image = ((System.Drawing.Image)(resources.GetObject("useMode.Image")));
            this.useMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useMode.ImageAlign")));
            this.useMode.ImageIndex = ((int)(resources.GetObject("useMode.ImageIndex")));
            this.useMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("useMode.ImeMode")));
            this.useMode.Location = ((System.Drawing.Point)(resources.GetObject("useMode.Location")));
            this.useMode.Name = "useMode";
            this.useMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("useMode.RightToLeft")));
            this.useMode.Size = ((System.Drawing.Size)(resources.GetObject("useMode.Size")));
            this.useMode.TabIndex = ((int)(resources.GetObject("useMode.TabIndex")));
            this.useMode.Tag = "The recovering process failed. Please reinstall an application.";
            this.useMode.Text = resources.GetString("useMode.Text");
            this.useMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("useMode.TextAlign")));
            this.useMode.Visible = ((bool)(resources.GetObject("useMode.Visible")));
            // 
            // accept
            // 
            this.accept.AccessibleDescription = resources.GetString("accept.AccessibleDescription");
            this.accept.AccessibleName = resources.GetString("accept.AccessibleName");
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
            // exit
            // 
            this.exit.AccessibleDescription = resources.GetString("exit.AccessibleDescription");
            this.exit.AccessibleName = resources.GetString("exit.AccessibleName");
            this.exit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("exit.Anchor")));
            this.exit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exit.BackgroundImage")));
            this.exit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("exit.Dock")));
            this.exit.Enabled = ((bool)(resources.GetObject("exit.Enabled")));
            this.exit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("exit.FlatStyle")));
            this.exit.Font = ((System.Drawing.Font)(resources.GetObject("exit.Font")));
            this.exit.Image = ((System.Drawing.Image)(resources.GetObject("exit.Image")));
            this.exit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exit.ImageAlign")));
            this.exit.ImageIndex = ((int)(resources.GetObject("exit.ImageIndex")));
            this.exit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("exit.ImeMode")));
            this.exit.Location = ((System.Drawing.Point)(resources.GetObject("exit.Location")));
            this.exit.Name = "exit";
            this.exit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("exit.RightToLeft")));
            this.exit.Size = ((System.Drawing.Size)(resources.GetObject("exit.Size")));
            this.exit.TabIndex = ((int)(resources.GetObject("exit.TabIndex")));
            this.exit.Text = resources.GetString("exit.Text");
            this.exit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exit.TextAlign")));
            this.exit.Visible = ((bool)(resources.GetObject("exit.Visible")));
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // recoverText
            // 
            this.recoverText.AccessibleDescription = resources.GetString("recoverText.AccessibleDescription");
            this.recoverText.AccessibleName = resources.GetString("recoverText.AccessibleName");
            this.recoverText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("recoverText.Anchor")));
            this.recoverText.AutoSize = ((bool)(resources.GetObject("recoverText.AutoSize")));
            this.recoverText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("recoverText.Dock")));
            this.recoverText.Enabled = ((bool)(resources.GetObject("recoverText.Enabled")));
            this.recoverText.Font = ((System.Drawing.Font)(resources.GetObject("recoverText.Font")));
            this.recoverText.Image = ((System.Drawing.Image)(resources.GetObject("recoverText.Image")));
            this.recoverText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("recoverText.ImageAlign")));
            this.recoverText.ImageIndex = ((int)(resources.GetObject("recoverText.ImageIndex")));
            this.recoverText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("recoverText.ImeMode")));
            this.recoverText.Location = ((System.Drawing.Point)(resources.GetObject("recoverText.Location")));
            this.recoverText.Name = "recoverText";
            this.recoverText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("recoverText.RightToLeft")));
            this.recoverText.Size = ((System.Drawing.Size)(resources.GetObject("recoverText.Size")));
            this.recoverText.TabIndex = ((int)(resources.GetObject("recoverText.TabIndex")));
            this.recoverText.Text = resources.GetString("recoverText.Text");
            this.recoverText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("recoverText.TextAlign")));
            this.recoverText.Visible = ((bool)(resources.GetObject("recoverText.Visible")));
            // 
            // recover
            // 
            this.recover.AccessibleDescription = resources.GetString("recover.AccessibleDescription");
            this.recover.AccessibleName = resources.GetString("recover.AccessibleName");
            this.recover.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("recover.Anchor")));
            this.recover.AutoSize = ((bool)(resources.GetObject("recover.AutoSize")));
            this.recover.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("recover.Dock")));
            this.recover.Enabled = ((bool)(resources.GetObject("recover.Enabled")));
            this.recover.Font = ((System.Drawing.Font)(resources.GetObject("recover.Font")));
            this.recover.Image = ((System.Drawing.Image)(resources.GetObject("recover.Image")));
            this.recover.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("recover.ImageAlign")));
            this.recover.ImageIndex = ((int)(resources.GetObject("recover.ImageIndex")));
            this.recover.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("recover.ImeMode")));
            this.recover.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("recover.LinkArea")));
            this.recover.Location = ((System.Drawing.Point)(resources.GetObject("recover.Location")));
            this.recover.Name = "recover";
            this.recover.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("recover.RightToLeft")));
            this.recover.Size = ((System.Drawing.Size)(resources.GetObject("recover.Size")));
            this.recover.TabIndex = ((int)(resources.GetObject("recover.TabIndex")));
            this.recover.TabStop = true;
            this.recover.Text = resources.GetString("recover.Text");
            this.recover.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("recover.TextAlign")));
            this.recover.Visible = ((bool)(resources.GetObject("recover.Visible")));
            this.recover.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.recover_LinkClicked);
            // 
            // SafeModeDialog
            // 
            this.AcceptButton = this.accept;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.recover);
            this.Controls.Add(this.recoverText);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.useMode);
            this.Controls.Add(this.descriptionMode);
            this.Controls.Add(this.panel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SafeModeDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The separator rules are fixed pixel rows 40 and 182, drawn across the full client
            // width, so they must be moved by hand if the control layout changes.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 40, ClientSize.Width, 40);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 182, ClientSize.Width, 182);
        }

        private void recover_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show(this, descriptionMode.Tag.ToString(),
                                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                == DialogResult.No)
                                return;

            IRecoverService serv = (IRecoverService)
                                   ServiceProvider.GetService(typeof(IRecoverService));

            // A missing service and a failed Recover are handled alike: the error text is shown,
            // and the dialog stays open with no result set.
            if (serv == null || !serv.Recover())
            {
                MessageBox.Show(this, useMode.Tag.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Closing returns, so the new "-nologo" process starts while this one is still closing.
            DialogResult = DialogResult.Abort;

            // Restart core
            Process.Start(
                Application.ExecutablePath, "-nologo"
                );
        }

        private void exit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        private void accept_Click(object sender, EventArgs e)
        {
            // Normal execution
            Close();
        }
	}
}
