/*
 * Collects a start point and a target point or distance for a move or copy, and keeps the entered
 * values in a static table between openings. Each constructor builds the controls, then setData
 * restores saved entries and UpdateState enables controls to match the check boxes and radio
 * buttons. OK, both Pick buttons and Select Objects call saveData, which checks the four boxes and
 * rewrites the table; the Pick and Select buttons then record in REPEAT which one was pressed.
 * Callers read the table through getData, and a later opening with a picked point writes it into
 * the pair named by REPEAT.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	public class DlgMoveCopy : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so entries outlive each dialog and are shared by every instance; this is how
		/// values are remembered for the next opening.
		/// </summary>
		static private Hashtable HT = new Hashtable();

		private System.Windows.Forms.Label lbX;
		private System.Windows.Forms.Label lbY;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.Button btnFrom;
		private NumBoxLib.NumBox numBoxFromX;
		private NumBoxLib.NumBox numBoxFromY;
		private NumBoxLib.NumBox numBoxToY;
		private NumBoxLib.NumBox numBoxToX;
		private System.Windows.Forms.Button btnTo;
		private System.Windows.Forms.GroupBox groupBoxFrom;
		private System.Windows.Forms.CheckBox checkBoxFrom;
		private System.Windows.Forms.GroupBox groupBoxTo;
		private System.Windows.Forms.RadioButton radioButtonDis;
		private System.Windows.Forms.RadioButton radioButtonPoint;
		public System.Windows.Forms.Button btnSelObj;
		private System.Windows.Forms.CheckBox checkBoxToPoint;
		/// <summary>
		/// Objects handed in by the caller; setData may replace it with the remembered list, and
		/// saveData stores this same reference under SPOT_POINT.
		/// </summary>
		private ArrayList m_al;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// With no picked point and m_al still null, setData takes any remembered SPOT_POINT list.
		/// </summary>
		public DlgMoveCopy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			setData();

		}
        /// <summary>
        /// pt is the point picked by the caller, or Utilities.EmptyPoint when nothing was picked.
        /// </summary>
        public DlgMoveCopy(Point pt, ArrayList _al)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.btnSelObj.Visible = true;

            m_al = _al;
            // Restore the remembered entries first, so the picked point below overrides the
            // remembered text.
            setData();
			
            if (pt != Utilities.EmptyPoint)
            {
                // REPEAT holds the pick button pressed on the previous opening and decides which
                // pair of boxes gets the picked point; PICK_POINT leaves both pairs unchanged.
                if ((string)HT["REPEAT"] == "FROM_POINT")
                {
                    this.numBoxFromX.Text = pt.X.ToString();
                    this.numBoxFromY.Text = pt.Y.ToString();
                }
                else if ((string)HT["REPEAT"] == "TO_POINT")
                {
                    this.numBoxToX.Text = pt.X.ToString();
                    this.numBoxToY.Text = pt.Y.ToString();
                }
                else if ((string)HT["REPEAT"] == "PICK_POINT")
                {
                }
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
            this.lbX = new System.Windows.Forms.Label();
            this.lbY = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.btnFrom = new System.Windows.Forms.Button();
            this.numBoxFromX = new NumBoxLib.NumBox();
            this.numBoxFromY = new NumBoxLib.NumBox();
            this.numBoxToY = new NumBoxLib.NumBox();
            this.numBoxToX = new NumBoxLib.NumBox();
            this.btnTo = new System.Windows.Forms.Button();
            this.groupBoxFrom = new System.Windows.Forms.GroupBox();
            this.checkBoxFrom = new System.Windows.Forms.CheckBox();
            this.groupBoxTo = new System.Windows.Forms.GroupBox();
            this.checkBoxToPoint = new System.Windows.Forms.CheckBox();
            this.radioButtonDis = new System.Windows.Forms.RadioButton();
            this.radioButtonPoint = new System.Windows.Forms.RadioButton();
            this.btnSelObj = new System.Windows.Forms.Button();
            this.groupBoxFrom.SuspendLayout();
            this.groupBoxTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbX
            // 
            this.lbX.Location = new System.Drawing.Point(8, 43);
            this.lbX.Name = "lbX";
            this.lbX.Size = new System.Drawing.Size(17, 16);
            this.lbX.TabIndex = 0;
            this.lbX.Text = "X:";
            // 
            // lbY
            // 
            this.lbY.Location = new System.Drawing.Point(8, 70);
            this.lbY.Name = "lbY";
            this.lbY.Size = new System.Drawing.Size(17, 16);
            this.lbY.TabIndex = 1;
            this.lbY.Text = "Y:";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOK.Location = new System.Drawing.Point(136, 138);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(61, 23);
            this.BtnOK.TabIndex = 11;
            this.BtnOK.Text = "&OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(203, 138);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(61, 23);
            this.BtnCancel.TabIndex = 12;
            this.BtnCancel.Text = "&Cancel";
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(269, 138);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(61, 23);
            this.BtnHelp.TabIndex = 13;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // btnFrom
            // 
            this.btnFrom.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnFrom.Enabled = false;
            this.btnFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFrom.Location = new System.Drawing.Point(49, 92);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(70, 23);
            this.btnFrom.TabIndex = 4;
            this.btnFrom.Text = "Pick >";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // numBoxFromX
            // 
            this.numBoxFromX.Enabled = false;
            this.numBoxFromX.Location = new System.Drawing.Point(49, 39);
            this.numBoxFromX.Name = "numBoxFromX";
            this.numBoxFromX.Size = new System.Drawing.Size(70, 20);
            this.numBoxFromX.TabIndex = 2;
            this.numBoxFromX.Text = "0";
            // 
            // numBoxFromY
            // 
            this.numBoxFromY.Enabled = false;
            this.numBoxFromY.Location = new System.Drawing.Point(49, 66);
            this.numBoxFromY.Name = "numBoxFromY";
            this.numBoxFromY.Size = new System.Drawing.Size(70, 20);
            this.numBoxFromY.TabIndex = 3;
            this.numBoxFromY.Text = "0";
            // 
            // numBoxToY
            // 
            this.numBoxToY.Location = new System.Drawing.Point(165, 66);
            this.numBoxToY.Name = "numBoxToY";
            this.numBoxToY.Size = new System.Drawing.Size(70, 20);
            this.numBoxToY.TabIndex = 6;
            this.numBoxToY.Text = "0";
            // 
            // numBoxToX
            // 
            this.numBoxToX.Location = new System.Drawing.Point(165, 39);
            this.numBoxToX.Name = "numBoxToX";
            this.numBoxToX.Size = new System.Drawing.Size(70, 20);
            this.numBoxToX.TabIndex = 5;
            this.numBoxToX.Text = "0";
            // 
            // btnTo
            // 
            this.btnTo.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTo.Location = new System.Drawing.Point(165, 92);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(70, 23);
            this.btnTo.TabIndex = 7;
            this.btnTo.Text = "Pick >";
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // groupBoxFrom
            // 
            this.groupBoxFrom.Controls.Add(this.checkBoxFrom);
            this.groupBoxFrom.Location = new System.Drawing.Point(36, 13);
            this.groupBoxFrom.Name = "groupBoxFrom";
            this.groupBoxFrom.Size = new System.Drawing.Size(98, 113);
            this.groupBoxFrom.TabIndex = 25;
            this.groupBoxFrom.TabStop = false;
            // 
            // checkBoxFrom
            // 
            this.checkBoxFrom.AutoSize = true;
            this.checkBoxFrom.Location = new System.Drawing.Point(13, -1);
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.checkBoxFrom.Size = new System.Drawing.Size(73, 17);
            this.checkBoxFrom.TabIndex = 0;
            this.checkBoxFrom.Text = "FromPoint";
            this.checkBoxFrom.UseVisualStyleBackColor = true;
            this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
            // 
            // groupBoxTo
            // 
            this.groupBoxTo.Controls.Add(this.checkBoxToPoint);
            this.groupBoxTo.Controls.Add(this.radioButtonDis);
            this.groupBoxTo.Controls.Add(this.radioButtonPoint);
            this.groupBoxTo.Location = new System.Drawing.Point(151, 13);
            this.groupBoxTo.Name = "groupBoxTo";
            this.groupBoxTo.Size = new System.Drawing.Size(179, 113);
            this.groupBoxTo.TabIndex = 26;
            this.groupBoxTo.TabStop = false;
            // 
            // checkBoxToPoint
            // 
            this.checkBoxToPoint.AutoSize = true;
            this.checkBoxToPoint.Checked = true;
            this.checkBoxToPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxToPoint.Enabled = false;
            this.checkBoxToPoint.Location = new System.Drawing.Point(14, -1);
            this.checkBoxToPoint.Name = "checkBoxToPoint";
            this.checkBoxToPoint.Size = new System.Drawing.Size(95, 17);
            this.checkBoxToPoint.TabIndex = 1;
            this.checkBoxToPoint.Text = "To Point / Dis.";
            this.checkBoxToPoint.UseVisualStyleBackColor = true;
            this.checkBoxToPoint.CheckedChanged += new System.EventHandler(this.checkBoxToPoint_CheckedChanged);
            // 
            // radioButtonDis
            // 
            this.radioButtonDis.AutoSize = true;
            this.radioButtonDis.Checked = true;
            this.radioButtonDis.Location = new System.Drawing.Point(102, 54);
            this.radioButtonDis.Name = "radioButtonDis";
            this.radioButtonDis.Size = new System.Drawing.Size(67, 17);
            this.radioButtonDis.TabIndex = 9;
            this.radioButtonDis.TabStop = true;
            this.radioButtonDis.Text = "Distance";
            this.radioButtonDis.UseVisualStyleBackColor = true;
            this.radioButtonDis.CheckedChanged += new System.EventHandler(this.radioButtonDis_CheckedChanged);
            // 
            // radioButtonPoint
            // 
            this.radioButtonPoint.AutoSize = true;
            this.radioButtonPoint.Location = new System.Drawing.Point(102, 26);
            this.radioButtonPoint.Name = "radioButtonPoint";
            this.radioButtonPoint.Size = new System.Drawing.Size(49, 17);
            this.radioButtonPoint.TabIndex = 8;
            this.radioButtonPoint.Text = "Point";
            this.radioButtonPoint.UseVisualStyleBackColor = true;
            // 
            // btnSelObj
            // 
            this.btnSelObj.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnSelObj.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelObj.Location = new System.Drawing.Point(9, 138);
            this.btnSelObj.Name = "btnSelObj";
            this.btnSelObj.Size = new System.Drawing.Size(101, 23);
            this.btnSelObj.TabIndex = 10;
            this.btnSelObj.Text = "&Select Objects >";
            this.btnSelObj.Click += new System.EventHandler(this.btnSelObj_Click);
            // 
            // DlgMoveCopy
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(339, 169);
            this.Controls.Add(this.btnSelObj);
            this.Controls.Add(this.numBoxToY);
            this.Controls.Add(this.numBoxToX);
            this.Controls.Add(this.btnTo);
            this.Controls.Add(this.numBoxFromY);
            this.Controls.Add(this.numBoxFromX);
            this.Controls.Add(this.btnFrom);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.lbY);
            this.Controls.Add(this.lbX);
            this.Controls.Add(this.groupBoxFrom);
            this.Controls.Add(this.groupBoxTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgMoveCopy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy";
            this.groupBoxFrom.ResumeLayout(false);
            this.groupBoxFrom.PerformLayout();
            this.groupBoxTo.ResumeLayout(false);
            this.groupBoxTo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Called after setData restores values and whenever either check box or the Distance radio
		/// changes. Picking Point also fires Distance's CheckedChanged as it unchecks, so one radio
		/// handler covers both. Example: FromPoint checked with Distance selected gives true
		/// &amp;&amp; false, so the From boxes and button are disabled.
		/// </summary>
		private void UpdateState()
		{
			// The start point only counts in point mode, so its boxes and button stay disabled
			// when Distance is chosen.
			bool bState = checkBoxFrom.Checked && !radioButtonDis.Checked;
			numBoxFromX.Enabled	= numBoxFromY.Enabled
				= btnFrom.Enabled = bState;
			
			// Unchecking To Point disables the To boxes, the To Pick button and both radios
			// together.
			bState = checkBoxToPoint.Checked;
			numBoxToX.Enabled	= numBoxToY.Enabled
				= btnTo.Enabled = radioButtonPoint.Enabled = radioButtonDis.Enabled = bState;
		}

		private void setData()
		{
			// A table without the saved entries means no earlier opening saved anything, so the
			// designer defaults stay.
			if( !HT.Contains("FROM_POINT") )
			{
			}
			else
			{
				// The casts assume every key written by saveData is present, which holds because
				// saveData always adds them together.
				checkBoxFrom.Checked = (bool)HT["FROM_POINT"];
				numBoxFromX.Text = (string)HT["FROM_POINT_X"];
				numBoxFromY.Text = (string)HT["FROM_POINT_Y"];
				
				checkBoxToPoint.Checked = (bool)HT["TO_POINT"];
				numBoxToX.Text = (string)HT["TO_POINT_X"];
				numBoxToY.Text = (string)HT["TO_POINT_Y"];
				
				radioButtonPoint.Checked = (bool)HT["IS_TO_POINT"];
				radioButtonDis.Checked = !(bool)HT["IS_TO_POINT"];

                // Remembered objects are used only when the caller passed none.
                if (HT.Contains("SPOT_POINT") && (m_al == null || m_al.Count == 0))
                {
                    // If SPOT_POINT holds something other than an ArrayList, the as cast leaves
                    // m_al null.
                    m_al = HT["SPOT_POINT"] as ArrayList;
                }

				UpdateState();
			}
		}

		/// <summary>
		/// Validates first and writes nothing on failure, so the table holds either a full set of
		/// keys from one opening or the previous set.
		/// </summary>
		private void saveData()
		{
			float f;
			// sTemp keeps the text of the box being parsed, so the message names the value that
			// failed; for example "1,5" under a culture using a dot fails on that box.
			string sTemp = "";
			// All four boxes are checked, even disabled ones, and float.Parse follows the current
			// culture's number format.
			try
			{
				sTemp = numBoxFromX.Text;
				f = float.Parse(sTemp);
				
				sTemp = numBoxFromY.Text;
				f = float.Parse(sTemp);
				
				sTemp = numBoxToX.Text;
				f = float.Parse(sTemp);
				
				sTemp = numBoxToY.Text;
				f = float.Parse(sTemp);

			}
			catch (Exception)
			{
				MainForm.m_MainFoorm.SetStatusInfo( "Value \""+ sTemp + "\" is not valide", MessageBoxButtons.OK, MessageBoxIcon.Error );
				// None keeps the dialog open despite the button's own DialogResult, and returning
				// here leaves the table and earlier values unchanged.
				DialogResult = DialogResult.None;
				return;	
			}

			// Clear drops REPEAT as well, so callers must set it after this call.
			HT.Clear();
			// Stores the window caption as it is at save time.
			HT.Add("IS_COPY", this.Text);
			HT.Add("FROM_POINT", checkBoxFrom.Checked);
			HT.Add("FROM_POINT_X", numBoxFromX.Text);
			HT.Add("FROM_POINT_Y", numBoxFromY.Text);
			
			HT.Add("TO_POINT", checkBoxToPoint.Checked);
			HT.Add("TO_POINT_X", numBoxToX.Text);
			HT.Add("TO_POINT_Y", numBoxToY.Text);
			
			HT.Add("IS_TO_POINT", radioButtonPoint.Checked);

            // When m_al is null, no SPOT_POINT entry is written, so the next opening has no
            // remembered objects.
            if (m_al != null)
                HT.Add("SPOT_POINT", m_al);
		}

		/// <summary>
		/// Returns the shared static table itself, not a copy, so changes made by the caller are
		/// seen on the next opening.
		/// </summary>
		public Hashtable getData()
		{
			return HT;
		}

		private void checkBoxFrom_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateState();
		}

		private void checkBoxToPoint_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateState();
		}

		private void btnFrom_Click(object sender, System.EventArgs e)
		{
            saveData();
            // Must come after saveData, which clears the table.
            HT["REPEAT"] = "FROM_POINT";
		}

		private void btnTo_Click(object sender, System.EventArgs e)
		{
            saveData();
            HT["REPEAT"] = "TO_POINT";
		}

        private void btnSelObj_Click(object sender, System.EventArgs e)
        {
            saveData();

            HT["REPEAT"] = "PICK_POINT";
        }

		/// <summary>
		/// Cancel has no handler, so closing by Cancel leaves the table from the last save.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			saveData();
		}

		private void radioButtonDis_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateState();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the keyword index of the compiled help file at the entry for this dialog.
			Help.ShowHelp(this,"Help\\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Move Copy");
		}
	}
}
