using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Zoom > Scale: the zoom scale factor the view takes.
	/// </summary>
	public class DlgZoomScale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so the last factor entered is offered again the next time.
		/// </summary>
		static private string m_strScale = "2";

		private System.Windows.Forms.Label lblScale;
		private NumBoxLib.NumBox textBoxScale;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgZoomScale()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.textBoxScale.Text = m_strScale;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.lblScale = new System.Windows.Forms.Label();
			this.textBoxScale = new NumBoxLib.NumBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblScale
			// 
			this.lblScale.Location = new System.Drawing.Point(8, 15);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(72, 16);
			this.lblScale.TabIndex = 0;
			this.lblScale.Text = "Scale factor:";
			// 
			// textBoxScale
			// 
			this.textBoxScale.Location = new System.Drawing.Point(88, 12);
			this.textBoxScale.Name = "textBoxScale";
			this.textBoxScale.Size = new System.Drawing.Size(109, 20);
			this.textBoxScale.TabIndex = 1;
			this.textBoxScale.Text = "2";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(8, 44);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(61, 23);
			this.BtnOK.TabIndex = 2;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(72, 44);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(61, 23);
			this.BtnCancel.TabIndex = 3;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(136, 44);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(61, 23);
			this.BtnHelp.TabIndex = 4;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgZoomScale
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(206, 75);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.textBoxScale);
			this.Controls.Add(this.lblScale);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgZoomScale";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zoom Scale";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The factor as text, the way the view parses it.
		/// </summary>
		public string getData()
		{
			return m_strScale;
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			float f;
			// None keeps the dialog open despite the button's own DialogResult.
			if (!float.TryParse(textBoxScale.Text, out f))
			{
				MainForm.m_MainFoorm.SetStatusInfo( "Value \""+ textBoxScale.Text + "\" is not valide", MessageBoxButtons.OK, MessageBoxIcon.Error );
				DialogResult = DialogResult.None;
				return;
			}

			m_strScale = textBoxScale.Text;
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"Help\\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Zoom Scale");
		}
	}
}
