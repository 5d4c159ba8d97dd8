/*
 * Collects the SMTP server, sender address and receiver address for a bug report and returns them
 * as a string-keyed Hashtable. The constructor fills the three boxes, BtnOK_Click checks both
 * sender fields and copies all three into the table, and the caller reads it through
 * getReturnData. The OK and Cancel buttons carry DialogResult values, so the form closes with one
 * of them unless the click handler resets it to None.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Net.Mail;

namespace SelvaTix
{	
	public class DlgBugReport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.Panel panelSeparater;
		private System.Windows.Forms.Label lblSmtpServer;
		private System.Windows.Forms.Label lblSenderEmail;
		private System.Windows.Forms.Label lblReceiverEmail;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.Label lblMessage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// BtnOK_Click refills this table and getReturnData returns the same instance rather than a
		/// copy, so a later OK click changes a table the caller already holds.
		/// </summary>
		private System.Collections.Hashtable ht = new Hashtable();

		private System.Windows.Forms.TextBox textBoxSmtpServer;
		private System.Windows.Forms.TextBox textBoxFromEmail;
		private System.Windows.Forms.TextBox textBoxToEmail;

		/// <summary>
		/// The ToEmail argument replaces the receiver address set in the designer, and the
		/// read-only box keeps the user from editing it.
		/// </summary>
		public DlgBugReport(string SmtpServer, string FromEmail, string ToEmail)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// TextBox.Text turns a null argument into an empty box, which then fails the checks in
			// BtnOK_Click.
			textBoxSmtpServer.Text = SmtpServer;
			textBoxFromEmail.Text = FromEmail;
			textBoxToEmail.Text = ToEmail;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.textBoxSmtpServer = new System.Windows.Forms.TextBox();
			this.textBoxFromEmail = new System.Windows.Forms.TextBox();
			this.lblSmtpServer = new System.Windows.Forms.Label();
			this.lblSenderEmail = new System.Windows.Forms.Label();
			this.panelSeparater = new System.Windows.Forms.Panel();
			this.lblReceiverEmail = new System.Windows.Forms.Label();
			this.textBoxToEmail = new System.Windows.Forms.TextBox();
			this.lblWarning = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(184, 155);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 3;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(264, 155);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 4;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(344, 155);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(72, 23);
			this.BtnHelp.TabIndex = 5;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// textBoxSmtpServer
			// 
			this.textBoxSmtpServer.Location = new System.Drawing.Point(144, 48);
			this.textBoxSmtpServer.MaxLength = 32767;
			this.textBoxSmtpServer.Name = "textBoxSmtpServer";
			this.textBoxSmtpServer.Size = new System.Drawing.Size(272, 20);
			this.textBoxSmtpServer.TabIndex = 1;
			this.textBoxSmtpServer.WordWrap = false;
			// 
			// textBoxFromEmail
			// 
			this.textBoxFromEmail.Location = new System.Drawing.Point(144, 80);
			this.textBoxFromEmail.MaxLength = 32767;
			this.textBoxFromEmail.Name = "textBoxFromEmail";
			this.textBoxFromEmail.Size = new System.Drawing.Size(272, 20);
			this.textBoxFromEmail.TabIndex = 2;
			this.textBoxFromEmail.WordWrap = false;
			// 
			// lblSmtpServer
			// 
			this.lblSmtpServer.Location = new System.Drawing.Point(8, 50);
			this.lblSmtpServer.Name = "lblSmtpServer";
			this.lblSmtpServer.Size = new System.Drawing.Size(120, 16);
			this.lblSmtpServer.TabIndex = 21;
			this.lblSmtpServer.Text = "Sender Smtp Server";
			// 
			// lblSenderEmail
			// 
			this.lblSenderEmail.Location = new System.Drawing.Point(8, 82);
			this.lblSenderEmail.Name = "lblSenderEmail";
			this.lblSenderEmail.Size = new System.Drawing.Size(120, 16);
			this.lblSenderEmail.TabIndex = 22;
			this.lblSenderEmail.Text = "Sender Email Address";
			// 
			// panelSeparater
			// 
			this.panelSeparater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSeparater.Location = new System.Drawing.Point(8, 144);
			this.panelSeparater.Name = "panelSeparater";
			this.panelSeparater.Size = new System.Drawing.Size(408, 4);
			this.panelSeparater.TabIndex = 23;
			// 
			// lblReceiverEmail
			// 
			this.lblReceiverEmail.Location = new System.Drawing.Point(8, 114);
			this.lblReceiverEmail.Name = "lblReceiverEmail";
			this.lblReceiverEmail.Size = new System.Drawing.Size(128, 16);
			this.lblReceiverEmail.TabIndex = 24;
			this.lblReceiverEmail.Text = "Receiver Email Address";
			// 
			// textBoxToEmail
			// 
			this.textBoxToEmail.Location = new System.Drawing.Point(144, 112);
			this.textBoxToEmail.MaxLength = 5;
			this.textBoxToEmail.Name = "textBoxToEmail";
			this.textBoxToEmail.ReadOnly = true;
			this.textBoxToEmail.Size = new System.Drawing.Size(272, 20);
			this.textBoxToEmail.TabIndex = 26;
			this.textBoxToEmail.Text = "bugreport@vendor.example";
			this.textBoxToEmail.WordWrap = false;
			// 
			// lblWarning
			// 
			this.lblWarning.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Location = new System.Drawing.Point(8, 8);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(96, 16);
			this.lblWarning.TabIndex = 27;
			this.lblWarning.Text = "Error happend !!!";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(9, 24);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(408, 16);
			this.lblMessage.TabIndex = 28;
			this.lblMessage.Text = "Click OK to send the bug to development team, click Cancel for nothing";
			// 
			// DlgBugReport
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(426, 186);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.textBoxToEmail);
			this.Controls.Add(this.textBoxSmtpServer);
			this.Controls.Add(this.textBoxFromEmail);
			this.Controls.Add(this.lblReceiverEmail);
			this.Controls.Add(this.panelSeparater);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.lblSmtpServer);
			this.Controls.Add(this.lblSenderEmail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.Name = "DlgBugReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bug Report";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Returns the table filled by the last OK click; it is empty if OK was never clicked.
		/// </summary>
		public System.Collections.Hashtable getReturnData()
		{
			return this.ht;
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			// Each check runs on its own, so with both fields empty the active view gets two
			// SetStatusInfo calls and the dialog stays open.
			if (this.textBoxSmtpServer.Text.Length == 0)
			{
				CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
				view.SetStatusInfo("Please specify sender smtp-server",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				// Setting DialogResult to None keeps the dialog open even though BtnOK has
				// DialogResult.OK, so the user can fill in the missing server before the dialog
				// closes.
				this.DialogResult = DialogResult.None;
			}

			if (this.textBoxFromEmail.Text.Length == 0)
			{
				CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
				view.SetStatusInfo("Please specify sender email address",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				this.DialogResult = DialogResult.None;
			}

			// The table is cleared first so a second OK click after a failed check does not throw
			// on duplicate keys from Hashtable.Add.
			ht.Clear();
			// Callers must look up these exact key strings, including "SMTP_SERVDER" as spelled
			// here.
			ht.Add("SMTP_SERVDER", this.textBoxSmtpServer.Text);
			// The table is filled on every click, even when a check set DialogResult to None, so
			// its contents alone don't show that the dialog was accepted.
			ht.Add("FROM_EMAIL", this.textBoxFromEmail.Text);
			ht.Add("TO_EMAIL", this.textBoxToEmail.Text);
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// The help file path is relative, so it resolves against the current working
			// directory.
			Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Bug Report");
		}
	}
}
