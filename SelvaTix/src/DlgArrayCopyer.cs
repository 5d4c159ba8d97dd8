/*
 * Dialog that asks how many rows and columns to copy the selected objects into, and how far apart
 * to put them. The values live in the static table, so they carry over from one dialog to the
 * next. The constructor loads them into the boxes. OK and Select Objects both call saveData, which
 * checks all four boxes and stores them only when every one parses. getData hands the same table
 * to the caller.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Edit > Array Copy: how many rows and columns the selected objects are copied into, and the
	/// distance between them (display units).
	/// </summary>
	public class DlgArrayCopyer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so the values outlive each dialog and are offered again the next time.
		/// </summary>
		static private Hashtable HT = new Hashtable();

		private System.Windows.Forms.Label lblRows;
		private System.Windows.Forms.Label lblColumns;
		private System.Windows.Forms.Label lblRowDistance;
		private System.Windows.Forms.Label lblColumnDistance;
		private NumBoxLib.NumBox numBoxRows;
		private NumBoxLib.NumBox numBoxColumns;
		private NumBoxLib.NumBox numBoxRowDistance;
		private NumBoxLib.NumBox numBoxColumnDistance;
		private System.Windows.Forms.Button btnSelObj;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgArrayCopyer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent because it writes into the boxes created there; on
			// the first use the table is empty and the designer defaults 2, 2, 10 and 10 stay.
			setData();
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
			this.lblRows = new System.Windows.Forms.Label();
			this.lblColumns = new System.Windows.Forms.Label();
			this.lblRowDistance = new System.Windows.Forms.Label();
			this.lblColumnDistance = new System.Windows.Forms.Label();
			this.numBoxRows = new NumBoxLib.NumBox();
			this.numBoxColumns = new NumBoxLib.NumBox();
			this.numBoxRowDistance = new NumBoxLib.NumBox();
			this.numBoxColumnDistance = new NumBoxLib.NumBox();
			this.btnSelObj = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblRows
			// 
			this.lblRows.Location = new System.Drawing.Point(8, 15);
			this.lblRows.Name = "lblRows";
			this.lblRows.Size = new System.Drawing.Size(56, 16);
			this.lblRows.TabIndex = 0;
			this.lblRows.Text = "Rows:";
			// 
			// numBoxRows
			// 
			this.numBoxRows.InputType = NumBoxLib.NumBox.NUM_TYPE.INTEGER;
			this.numBoxRows.Location = new System.Drawing.Point(64, 12);
			this.numBoxRows.Name = "numBoxRows";
			this.numBoxRows.Size = new System.Drawing.Size(60, 20);
			this.numBoxRows.TabIndex = 1;
			this.numBoxRows.Text = "2";
			// 
			// lblColumns
			// 
			this.lblColumns.Location = new System.Drawing.Point(140, 15);
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Size = new System.Drawing.Size(56, 16);
			this.lblColumns.TabIndex = 2;
			this.lblColumns.Text = "Columns:";
			// 
			// numBoxColumns
			// 
			this.numBoxColumns.InputType = NumBoxLib.NumBox.NUM_TYPE.INTEGER;
			this.numBoxColumns.Location = new System.Drawing.Point(196, 12);
			this.numBoxColumns.Name = "numBoxColumns";
			this.numBoxColumns.Size = new System.Drawing.Size(60, 20);
			this.numBoxColumns.TabIndex = 3;
			this.numBoxColumns.Text = "2";
			// 
			// lblRowDistance
			// 
			this.lblRowDistance.Location = new System.Drawing.Point(8, 47);
			this.lblRowDistance.Name = "lblRowDistance";
			this.lblRowDistance.Size = new System.Drawing.Size(56, 28);
			this.lblRowDistance.TabIndex = 4;
			this.lblRowDistance.Text = "Row distance:";
			// 
			// numBoxRowDistance
			// 
			this.numBoxRowDistance.Location = new System.Drawing.Point(64, 50);
			this.numBoxRowDistance.Name = "numBoxRowDistance";
			this.numBoxRowDistance.Size = new System.Drawing.Size(60, 20);
			this.numBoxRowDistance.TabIndex = 5;
			this.numBoxRowDistance.Text = "10";
			// 
			// lblColumnDistance
			// 
			this.lblColumnDistance.Location = new System.Drawing.Point(140, 47);
			this.lblColumnDistance.Name = "lblColumnDistance";
			this.lblColumnDistance.Size = new System.Drawing.Size(56, 28);
			this.lblColumnDistance.TabIndex = 6;
			this.lblColumnDistance.Text = "Column distance:";
			// 
			// numBoxColumnDistance
			// 
			this.numBoxColumnDistance.Location = new System.Drawing.Point(196, 50);
			this.numBoxColumnDistance.Name = "numBoxColumnDistance";
			this.numBoxColumnDistance.Size = new System.Drawing.Size(60, 20);
			this.numBoxColumnDistance.TabIndex = 7;
			this.numBoxColumnDistance.Text = "10";
			// 
			// btnSelObj
			// 
			this.btnSelObj.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnSelObj.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelObj.Location = new System.Drawing.Point(8, 88);
			this.btnSelObj.Name = "btnSelObj";
			this.btnSelObj.Size = new System.Drawing.Size(101, 23);
			this.btnSelObj.TabIndex = 8;
			this.btnSelObj.Text = "&Select Objects >";
			this.btnSelObj.Click += new System.EventHandler(this.btnSelObj_Click);
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(112, 88);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(46, 23);
			this.BtnOK.TabIndex = 9;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(161, 88);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(50, 23);
			this.BtnCancel.TabIndex = 10;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(214, 88);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(42, 23);
			this.BtnHelp.TabIndex = 11;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgArrayCopyer
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(264, 119);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.btnSelObj);
			this.Controls.Add(this.numBoxColumnDistance);
			this.Controls.Add(this.lblColumnDistance);
			this.Controls.Add(this.numBoxRowDistance);
			this.Controls.Add(this.lblRowDistance);
			this.Controls.Add(this.numBoxColumns);
			this.Controls.Add(this.lblColumns);
			this.Controls.Add(this.numBoxRows);
			this.Controls.Add(this.lblRows);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgArrayCopyer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Array Copyer";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void setData()
		{
			if( HT.Count == 0 )
				return;

			numBoxRows.Text = (string)HT["NOV"];
			numBoxColumns.Text = (string)HT["NOH"];
			numBoxRowDistance.Text = (string)HT["DISV"];
			numBoxColumnDistance.Text = (string)HT["DISH"];
		}

		private void saveData()
		{
			int n;
			float f;
			string sTemp = "";
			// Parsing only checks the text: n and f are thrown away, and sTemp keeps the text
			// being parsed so the message can quote it; for example "abc" in Columns shows "abc"
			// and leaves the table unchanged.
			try
			{
				sTemp = numBoxRows.Text;
				n = int.Parse(sTemp);

				sTemp = numBoxColumns.Text;
				n = int.Parse(sTemp);

				sTemp = numBoxRowDistance.Text;
				f = float.Parse(sTemp);

				sTemp = numBoxColumnDistance.Text;
				f = float.Parse(sTemp);
			}
			catch (Exception)
			{
				MainForm.m_MainFoorm.SetStatusInfo( "Value \""+ sTemp + "\" is not valide", MessageBoxButtons.OK, MessageBoxIcon.Error );
				// None keeps the dialog open despite the button's own DialogResult.
				DialogResult = DialogResult.None;
				return;
			}

			// Columns run along X (H), rows along Y (V).
			HT.Clear();
			// Clear must come first, because Hashtable.Add throws on a key that already exists.
			HT.Add("NOH", numBoxColumns.Text);
			HT.Add("NOV", numBoxRows.Text);
			HT.Add("DISH", numBoxColumnDistance.Text);
			HT.Add("DISV", numBoxRowDistance.Text);
		}

		/// <summary>
		/// Returns the shared static table itself: NOH, NOV, DISH and DISV, each as text.
		/// </summary>
		public Hashtable getData()
		{
			// Callers get the shared instance, so any change they make shows up in the next
			// dialog.
			return HT;
		}

		/// <summary>
		/// The button's DialogResult of Retry closes the dialog after this handler unless saveData
		/// has set None.
		/// </summary>
		private void btnSelObj_Click(object sender, System.EventArgs e)
		{
			// The values typed so far wait for the selection.
			saveData();
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			saveData();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"Help\\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Array Copyer");
		}
	}
}
