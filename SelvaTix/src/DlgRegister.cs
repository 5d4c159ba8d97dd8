/*
 * Registration dialog. On load it builds a read-only Pin from the values returned by
 * CSecurity.GetIP. On OK it compares the typed Key with the key CSecurity derives from those same
 * values. A match stores the key as the license and disables the main form's Register menu item. A
 * mismatch shows an error and keeps the dialog open. The link labels open a web page or a mail
 * message, and Help opens the help file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgRegister.
	/// </summary>
	public class DlgRegister : System.Windows.Forms.Form
	{
        private System.Windows.Forms.LinkLabel lbLinkWeb;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxPin;
        private System.Windows.Forms.Label lbPin;
        private System.Windows.Forms.Label lbKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbWeb;
        private System.Windows.Forms.Label lbEmail;
        private System.Windows.Forms.LinkLabel lbLinklEmail;
        /// <summary>
        /// Filled in the Load handler and reused by btnOK_Click, so the key check uses exactly the
        /// values the Pin was built from.
        /// </summary>
        private string[] ssIP ;
        private System.Windows.Forms.Button BtnHelp;
        private MainForm m_MainForm;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The main form receives status messages and has its Register menu item disabled after a
		/// successful registration.
		/// </summary>
		public DlgRegister(MainForm mf)
		{
            m_MainForm = mf;
			InitializeComponent();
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

		private void InitializeComponent()
		{
            this.lbLinkWeb = new System.Windows.Forms.LinkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbLinklEmail = new System.Windows.Forms.LinkLabel();
            this.textBoxPin = new System.Windows.Forms.TextBox();
            this.lbPin = new System.Windows.Forms.Label();
            this.lbKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbWeb = new System.Windows.Forms.Label();
            this.lbEmail = new System.Windows.Forms.Label();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbLinkWeb
            // 
            this.lbLinkWeb.Location = new System.Drawing.Point(99, 16);
            this.lbLinkWeb.Name = "lbLinkWeb";
            this.lbLinkWeb.Size = new System.Drawing.Size(206, 23);
            this.lbLinkWeb.TabIndex = 9;
            this.lbLinkWeb.TabStop = true;
            this.lbLinkWeb.Text = "http://www.cadvendor.example/Application.html";
            this.lbLinkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLinkWeb_LinkClicked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbLinklEmail);
            this.groupBox2.Controls.Add(this.lbLinkWeb);
            this.groupBox2.Location = new System.Drawing.Point(12, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 61);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Registration";
            // 
            // lbLinklEmail
            // 
            this.lbLinklEmail.Location = new System.Drawing.Point(99, 36);
            this.lbLinklEmail.Name = "lbLinklEmail";
            this.lbLinklEmail.Size = new System.Drawing.Size(206, 23);
            this.lbLinklEmail.TabIndex = 10;
            this.lbLinklEmail.TabStop = true;
            this.lbLinklEmail.Text = "registration@cadvendor.example";
            this.lbLinklEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLinklEmail_LinkClicked);
            // 
            // textBoxPin
            // 
            this.textBoxPin.Location = new System.Drawing.Point(40, 12);
            this.textBoxPin.Name = "textBoxPin";
            this.textBoxPin.ReadOnly = true;
            this.textBoxPin.Size = new System.Drawing.Size(113, 20);
            this.textBoxPin.TabIndex = 15;
            // 
            // lbPin
            // 
            this.lbPin.AutoSize = true;
            this.lbPin.Location = new System.Drawing.Point(12, 15);
            this.lbPin.Name = "lbPin";
            this.lbPin.Size = new System.Drawing.Size(22, 13);
            this.lbPin.TabIndex = 13;
            this.lbPin.Text = "Pin";
            // 
            // lbKey
            // 
            this.lbKey.AutoSize = true;
            this.lbKey.Location = new System.Drawing.Point(176, 15);
            this.lbKey.Name = "lbKey";
            this.lbKey.Size = new System.Drawing.Size(25, 13);
            this.lbKey.TabIndex = 16;
            this.lbKey.Text = "Key";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(207, 12);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(121, 20);
            this.textBoxKey.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(95, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(174, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(12, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(255, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Get the Key based on the Pin through online or email";
            // 
            // lbWeb
            // 
            this.lbWeb.AutoSize = true;
            this.lbWeb.Location = new System.Drawing.Point(75, 55);
            this.lbWeb.Name = "lbWeb";
            this.lbWeb.Size = new System.Drawing.Size(33, 13);
            this.lbWeb.TabIndex = 21;
            this.lbWeb.Text = "Web:";
            // 
            // lbEmail
            // 
            this.lbEmail.AutoSize = true;
            this.lbEmail.Location = new System.Drawing.Point(75, 75);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(35, 13);
            this.lbEmail.TabIndex = 22;
            this.lbEmail.Text = "Email:";
            // 
            // BtnHelp
            // 
            this.BtnHelp.Location = new System.Drawing.Point(253, 135);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(75, 23);
            this.BtnHelp.TabIndex = 3;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.UseVisualStyleBackColor = true;
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // DlgRegister
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 166);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.lbEmail);
            this.Controls.Add(this.lbWeb);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbKey);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.lbPin);
            this.Controls.Add(this.textBoxPin);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRegister";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register";
            this.Load += new System.EventHandler(this.DlgRegister_Load);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Each part is parsed as an int and multiplied by its index plus two, and the results are
        /// joined with hyphens. For example, {"10","20","30","40"} becomes "20-60-120-200". A part
        /// that is not numeric makes int.Parse throw, and an empty array gives an empty Pin.
        /// </summary>
        private void DlgRegister_Load(object sender, System.EventArgs e)
        {
            ssIP = new Security.CSecurity().GetIP();
            string s="";
            for (int i = 0; i < ssIP.Length; i++)
            {
                if(i>0)
                    s += "-";

                s +=""+ (int.Parse(ssIP[i])*(i+2));
            }
            textBoxPin.Text = s;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string sKey = this.textBoxKey.Text;

            Security.CSecurity security = new Security.CSecurity();

            string sFactKey = security.GetKey(ssIP);

            // The comparison is ordinal and case-sensitive, so surrounding spaces or a different
            // letter case count as a wrong key.
            if (sKey == sFactKey)
            {
                m_MainForm.SetStatusInfo("Register Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                security.SetLisence(sKey);

                m_MainForm.menuItemRegister.Enabled = false;
            }
            else
            {
                m_MainForm.SetStatusInfo("Key is not correct, please try again", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // btnOK's DialogResult of OK would otherwise close the form. Resetting it to None
                // keeps the dialog open for another try.
                DialogResult = DialogResult.None;
            }
        }

        private void lbLinkWeb_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.cadvendor.example/Application.html");
        }

        private void lbLinklEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:registration@cadvendor.example?subject=SelvaTix Registration");
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // The help file path is relative, so it is resolved against the process's current
            // directory.
            Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Register");
        }
	}
}
