/*
 * Edits a coordinate origin (X, Y), an axis angle and a clockwise flag, keeping the accepted
 * values in a static table shared by every instance so the next dialog starts from them. The
 * constructor fills the boxes from that table and then lets a picked point replace X and Y. OK and
 * Pick both run saveData, which parses all three boxes and either keeps the dialog open with an
 * error or replaces the table. Callers read the result through getData.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Set Coord. Origin: the origin's coordinates (display units), the axes' angle and their turn.
	/// </summary>
	public class DlgCoordOrigin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so the values outlive each dialog and are offered again the next time.
		/// </summary>
		static private Hashtable HT = new Hashtable();

		private System.Windows.Forms.GroupBox groupBoxOrigin;
		private System.Windows.Forms.Label lbX;
		private System.Windows.Forms.Label lbY;
		private NumBoxLib.NumBox numBoxX;
		private NumBoxLib.NumBox numBoxY;
		private System.Windows.Forms.Button btnPick;
		private System.Windows.Forms.Label lblAngle;
		private NumBoxLib.NumBox numBoxAngle;
		private System.Windows.Forms.Label lblDegree;
		private System.Windows.Forms.CheckBox checkBoxClockwise;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgCoordOrigin(PointF pt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The remembered values come first, so a picked point overrides the remembered origin.
			setData();

			// Utilities.EmptyPointF means no point was picked, so only a real point replaces the
			// remembered X and Y.
			if (pt != Utilities.EmptyPointF)
			{
				this.numBoxX.Text = pt.X.ToString();
				this.numBoxY.Text = pt.Y.ToString();
			}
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
			this.groupBoxOrigin = new System.Windows.Forms.GroupBox();
			this.lbX = new System.Windows.Forms.Label();
			this.lbY = new System.Windows.Forms.Label();
			this.numBoxX = new NumBoxLib.NumBox();
			this.numBoxY = new NumBoxLib.NumBox();
			this.btnPick = new System.Windows.Forms.Button();
			this.lblAngle = new System.Windows.Forms.Label();
			this.numBoxAngle = new NumBoxLib.NumBox();
			this.lblDegree = new System.Windows.Forms.Label();
			this.checkBoxClockwise = new System.Windows.Forms.CheckBox();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.groupBoxOrigin.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxOrigin
			// 
			this.groupBoxOrigin.Controls.Add(this.lbX);
			this.groupBoxOrigin.Controls.Add(this.lbY);
			this.groupBoxOrigin.Controls.Add(this.numBoxX);
			this.groupBoxOrigin.Controls.Add(this.numBoxY);
			this.groupBoxOrigin.Controls.Add(this.btnPick);
			this.groupBoxOrigin.Location = new System.Drawing.Point(8, 8);
			this.groupBoxOrigin.Name = "groupBoxOrigin";
			this.groupBoxOrigin.Size = new System.Drawing.Size(190, 80);
			this.groupBoxOrigin.TabIndex = 0;
			this.groupBoxOrigin.TabStop = false;
			this.groupBoxOrigin.Text = "Origin";
			// 
			// lbX
			// 
			this.lbX.Location = new System.Drawing.Point(8, 23);
			this.lbX.Name = "lbX";
			this.lbX.Size = new System.Drawing.Size(17, 16);
			this.lbX.TabIndex = 0;
			this.lbX.Text = "X:";
			// 
			// lbY
			// 
			this.lbY.Location = new System.Drawing.Point(8, 50);
			this.lbY.Name = "lbY";
			this.lbY.Size = new System.Drawing.Size(17, 16);
			this.lbY.TabIndex = 2;
			this.lbY.Text = "Y:";
			// 
			// numBoxX
			// 
			this.numBoxX.Location = new System.Drawing.Point(30, 20);
			this.numBoxX.Name = "numBoxX";
			this.numBoxX.Size = new System.Drawing.Size(70, 20);
			this.numBoxX.TabIndex = 1;
			this.numBoxX.Text = "0";
			// 
			// numBoxY
			// 
			this.numBoxY.Location = new System.Drawing.Point(30, 47);
			this.numBoxY.Name = "numBoxY";
			this.numBoxY.Size = new System.Drawing.Size(70, 20);
			this.numBoxY.TabIndex = 3;
			this.numBoxY.Text = "0";
			// 
			// btnPick
			// 
			this.btnPick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnPick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPick.Location = new System.Drawing.Point(112, 46);
			this.btnPick.Name = "btnPick";
			this.btnPick.Size = new System.Drawing.Size(70, 23);
			this.btnPick.TabIndex = 4;
			this.btnPick.Text = "Pick >";
			this.btnPick.Click += new System.EventHandler(this.btnPick_Click);
			// 
			// lblAngle
			// 
			this.lblAngle.Location = new System.Drawing.Point(8, 101);
			this.lblAngle.Name = "lblAngle";
			this.lblAngle.Size = new System.Drawing.Size(40, 16);
			this.lblAngle.TabIndex = 1;
			this.lblAngle.Text = "Angle";
			// 
			// numBoxAngle
			// 
			this.numBoxAngle.Location = new System.Drawing.Point(56, 98);
			this.numBoxAngle.Name = "numBoxAngle";
			this.numBoxAngle.Size = new System.Drawing.Size(70, 20);
			this.numBoxAngle.TabIndex = 5;
			this.numBoxAngle.Text = "0";
			// 
			// lblDegree
			// 
			this.lblDegree.Location = new System.Drawing.Point(132, 101);
			this.lblDegree.Name = "lblDegree";
			this.lblDegree.Size = new System.Drawing.Size(45, 16);
			this.lblDegree.TabIndex = 6;
			this.lblDegree.Text = "Degree";
			// 
			// checkBoxClockwise
			// 
			this.checkBoxClockwise.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxClockwise.Location = new System.Drawing.Point(8, 124);
			this.checkBoxClockwise.Name = "checkBoxClockwise";
			this.checkBoxClockwise.Size = new System.Drawing.Size(104, 24);
			this.checkBoxClockwise.TabIndex = 7;
			this.checkBoxClockwise.Text = "Clockwise";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(8, 156);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(61, 23);
			this.BtnOK.TabIndex = 8;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(72, 156);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(61, 23);
			this.BtnCancel.TabIndex = 9;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(137, 156);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(61, 23);
			this.BtnHelp.TabIndex = 10;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgCoordOrigin
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(206, 187);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.checkBoxClockwise);
			this.Controls.Add(this.lblDegree);
			this.Controls.Add(this.numBoxAngle);
			this.Controls.Add(this.lblAngle);
			this.Controls.Add(this.groupBoxOrigin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgCoordOrigin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Coordination Origin";
			this.groupBoxOrigin.ResumeLayout(false);
			this.groupBoxOrigin.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void setData()
		{
			// The table stays empty until the first successful saveData, so the first dialog keeps
			// the designer's "0" defaults.
			if( HT.Count == 0 )
				return;

			numBoxX.Text = ((PointF)HT["COORD_ORIGIN"]).X.ToString();
			numBoxY.Text = ((PointF)HT["COORD_ORIGIN"]).Y.ToString();
			// ANGLE is stored as the typed text, not the parsed float, so it comes back exactly as
			// entered.
			numBoxAngle.Text = (string)HT["ANGLE"];
			checkBoxClockwise.Checked = (bool)HT["CLOCKWISE"];
		}

		private void saveData()
		{
			float fX, fY, f;
			// sTemp holds the text being parsed, so the error quotes the failing box: if X parses
			// and Y holds "abc", the message shows "abc".
			string sTemp = "";
			try
			{
				sTemp = numBoxX.Text;
				fX = float.Parse(sTemp);

				sTemp = numBoxY.Text;
				fY = float.Parse(sTemp);

				sTemp = numBoxAngle.Text;
				f = float.Parse(sTemp);
			}
			catch (Exception)
			{
				MainForm.m_MainFoorm.SetStatusInfo( "Value \""+ sTemp + "\" is not valide", MessageBoxButtons.OK, MessageBoxIcon.Error );
				// None keeps the dialog open despite the button's own DialogResult.
				DialogResult = DialogResult.None;
				return;
			}

			// The table changes only after all three values parse, so a bad entry leaves the
			// earlier values intact; Clear comes first because Hashtable.Add throws on an existing
			// key.
			HT.Clear();
			HT.Add("COORD_ORIGIN", new PointF(fX, fY));
			HT.Add("ANGLE", numBoxAngle.Text);
			HT.Add("CLOCKWISE", checkBoxClockwise.Checked);
		}

		/// <summary>
		/// Returns the shared static table itself: COORD_ORIGIN (PointF), ANGLE (text) and
		/// CLOCKWISE (bool).
		/// </summary>
		public Hashtable getData()
		{
			// This is the live table, so a caller that changes it changes what the next dialog
			// shows.
			return HT;
		}

		/// <summary>
		/// btnPick's DialogResult is Retry, so after a successful save the dialog closes with Retry
		/// and the caller can start the pick.
		/// </summary>
		private void btnPick_Click(object sender, System.EventArgs e)
		{
			// The values typed so far wait for the picked point.
			saveData();
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			saveData();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"Help\\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Coordination Origin");
		}
	}
}
