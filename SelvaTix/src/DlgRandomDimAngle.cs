/*
 * A modal dialog for picking an angle in degrees in one of three ways: parallel to a segment
 * between two consecutive points of the passed list, parallel to any two chosen points, or typed
 * directly. The constructor fills the combos with 1-based point numbers, and each radio change
 * goes through _setComponentState so only the matching controls are enabled. On OK, _setReturnData
 * turns the chosen points into an arctangent angle, or parses the typed text, and stores it in a
 * static field that getReturnData reads once the dialog has closed. The typed-angle box rewrites
 * its own text on each change so only digits and a leading minus remain.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{

	/// <summary>
	/// Summary description for DlgRandomDimAngle.
	/// </summary>
	public class DlgRandomDimAngle : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.RadioButton radioButtonParaLine;
		private System.Windows.Forms.RadioButton radioButtonParaPoints;
		private System.Windows.Forms.RadioButton radioButtonSpecifyAngle;
		private System.Windows.Forms.Label labelGrad;
		private System.Windows.Forms.TextBox textBoxExplain;
		private NumBoxLib.NumBox textBoxSpecifyAngle;
		private System.Windows.Forms.ComboBox ComboParaLine;
		private System.Windows.Forms.ComboBox ComboPoint0;
		private System.Windows.Forms.Button BtnPickLine;
		private System.Windows.Forms.ComboBox ComboPoint1;
		private System.Windows.Forms.Button BtnPickPoints;

		/// <summary>
		/// Static, so the last angle outlives the dialog and getReturnData returns it even after
		/// Cancel or on a new instance.
		/// </summary>
		private static double sdRandomAngle = 0;
		/// <summary>
		/// The caller's list, held by reference and read only when OK is clicked; each element must
		/// be a System.Drawing.Point, because _setReturnData casts to that type.
		/// </summary>
		private System.Collections.ArrayList alPoint;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Converts radians to degrees, 180 / PI ≈ 57.2958.
		/// </summary>
		private double GRAD_TO_DEGREE = 180/Math.PI; 

		/// <summary>
		/// Expects at least two points: with fewer, ComboParaLine and ComboPoint0 stay empty, and
		/// setting SelectedIndex to 0 on an empty combo throws.
		/// </summary>
		public DlgRandomDimAngle(System.Collections.ArrayList alPoint)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.alPoint = alPoint;
			
			// Clearing first removes the designer's placeholder items "1" and "2", so only numbers
			// taken from the list remain.
			ComboParaLine.Items.Clear();
			ComboPoint0.Items.Clear();
			ComboPoint1.Items.Clear();

			// Combos show 1-based point numbers. With 4 points, segments are 1..3, Point0 offers
			// 1..3 and Point1 offers 2..4.
			for(int i = 0; i < this.alPoint.Count; i++)
			{
				if(i < this.alPoint.Count - 1)
					ComboParaLine.Items.Add(i + 1);
				if(i < this.alPoint.Count - 1)
					ComboPoint0.Items.Add(i + 1);
				if(i > 0)
					ComboPoint1.Items.Add(i + 1);
			}

			ComboParaLine.SelectedIndex = 0;
			// This raises ComboPoint0_SelectedIndexChanged while ComboPoint1 still has nothing
			// selected, and the null check in that handler makes it return early.
			ComboPoint0.SelectedIndex = 0;
			// Point1 holds Count-1 items, so index Count-2 selects the last point.
			ComboPoint1.SelectedIndex = alPoint.Count - 2;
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
			ComboParaLine = new System.Windows.Forms.ComboBox();
			ComboPoint0 = new System.Windows.Forms.ComboBox();
			BtnOK = new System.Windows.Forms.Button();
			BtnCancel = new System.Windows.Forms.Button();
			BtnHelp = new System.Windows.Forms.Button();
			ComboPoint1 = new System.Windows.Forms.ComboBox();
			BtnPickLine = new System.Windows.Forms.Button();
			radioButtonParaLine = new System.Windows.Forms.RadioButton();
			radioButtonParaPoints = new System.Windows.Forms.RadioButton();
			BtnPickPoints = new System.Windows.Forms.Button();
			radioButtonSpecifyAngle = new System.Windows.Forms.RadioButton();
			labelGrad = new System.Windows.Forms.Label();
			textBoxExplain = new System.Windows.Forms.TextBox();
			textBoxSpecifyAngle = new NumBoxLib.NumBox();
			this.SuspendLayout();
			// 
			// ComboParaLine
			// 
			ComboParaLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ComboParaLine.Enabled = false;
			ComboParaLine.Items.AddRange(new object[] {"1"});
			ComboParaLine.Location = new System.Drawing.Point(152, 8);
			ComboParaLine.Name = "ComboParaLine";
			ComboParaLine.Size = new System.Drawing.Size(88, 21);
			ComboParaLine.TabIndex = 1;
			// 
			// ComboPoint0
			// 
			ComboPoint0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ComboPoint0.Items.AddRange(new object[] {"1"});
			ComboPoint0.Location = new System.Drawing.Point(152, 40);
			ComboPoint0.Name = "ComboPoint0";
			ComboPoint0.Size = new System.Drawing.Size(88, 21);
			ComboPoint0.TabIndex = 4;
			ComboPoint0.SelectedIndexChanged += new System.EventHandler(ComboPoint0_SelectedIndexChanged);
			// 
			// BtnOK
			// 
			BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			BtnOK.Location = new System.Drawing.Point(207, 131);
			BtnOK.Name = "BtnOK";
			BtnOK.Size = new System.Drawing.Size(75, 23);
			BtnOK.TabIndex = 9;
			BtnOK.Text = "&OK";
			BtnOK.Click += new System.EventHandler(BtnOK_Click);
			// 
			// BtnCancel
			// 
			BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			BtnCancel.Location = new System.Drawing.Point(287, 131);
			BtnCancel.Name = "BtnCancel";
			BtnCancel.Size = new System.Drawing.Size(75, 23);
			BtnCancel.TabIndex = 10;
			BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			BtnHelp.Location = new System.Drawing.Point(367, 131);
			BtnHelp.Name = "BtnHelp";
			BtnHelp.Size = new System.Drawing.Size(75, 23);
			BtnHelp.TabIndex = 11;
			BtnHelp.Text = "&Help";
			BtnHelp.Click += new System.EventHandler(BtnHelp_Click);
			// 
			// ComboPoint1
			// 
			ComboPoint1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ComboPoint1.Items.AddRange(new object[] {"2"});
			ComboPoint1.Location = new System.Drawing.Point(248, 40);
			ComboPoint1.Name = "ComboPoint1";
			ComboPoint1.Size = new System.Drawing.Size(88, 21);
			ComboPoint1.TabIndex = 5;
			// 
			// BtnPickLine
			// 
			BtnPickLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
			BtnPickLine.Location = new System.Drawing.Point(344, 8);
			BtnPickLine.Name = "BtnPickLine";
			BtnPickLine.Size = new System.Drawing.Size(96, 23);
			BtnPickLine.TabIndex = 2;
			BtnPickLine.Text = "&Pick >";
			BtnPickLine.Click += new System.EventHandler(BtnPickLine_Click);
			// 
			// radioButtonParaLine
			// 
			radioButtonParaLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
			radioButtonParaLine.Location = new System.Drawing.Point(8, 8);
			radioButtonParaLine.Name = "radioButtonParaLine";
			radioButtonParaLine.Size = new System.Drawing.Size(144, 24);
			radioButtonParaLine.TabIndex = 0;
			radioButtonParaLine.Text = "Paralle to line segment";
			radioButtonParaLine.CheckedChanged += new System.EventHandler(radioButtonParaLine_CheckedChanged);
			// 
			// radioButtonParaPoints
			// 
			radioButtonParaPoints.Checked = true;
			radioButtonParaPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
			radioButtonParaPoints.Location = new System.Drawing.Point(8, 40);
			radioButtonParaPoints.Name = "radioButtonParaPoints";
			radioButtonParaPoints.Size = new System.Drawing.Size(120, 24);
			radioButtonParaPoints.TabIndex = 3;
			radioButtonParaPoints.TabStop = true;
			radioButtonParaPoints.Text = "Paralle to 2 points";
			radioButtonParaPoints.CheckedChanged += new System.EventHandler(radioButtonParaPoints_CheckedChanged);
			// 
			// BtnPickPoints
			// 
			BtnPickPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
			BtnPickPoints.Location = new System.Drawing.Point(344, 39);
			BtnPickPoints.Name = "BtnPickPoints";
			BtnPickPoints.Size = new System.Drawing.Size(96, 23);
			BtnPickPoints.TabIndex = 6;
			BtnPickPoints.Text = "&Pick >";
			BtnPickPoints.Click += new System.EventHandler(BtnPickPoints_Click);
			// 
			// radioButtonSpecifyAngle
			// 
			radioButtonSpecifyAngle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			radioButtonSpecifyAngle.Location = new System.Drawing.Point(8, 72);
			radioButtonSpecifyAngle.Name = "radioButtonSpecifyAngle";
			radioButtonSpecifyAngle.Size = new System.Drawing.Size(120, 24);
			radioButtonSpecifyAngle.TabIndex = 7;
			radioButtonSpecifyAngle.Text = "Specify angle";
			radioButtonSpecifyAngle.CheckedChanged += new System.EventHandler(radioButtonSpecifyAngle_CheckedChanged);
			// 
			// labelGrad
			// 
			labelGrad.Location = new System.Drawing.Point(248, 75);
			labelGrad.Name = "labelGrad";
			labelGrad.Size = new System.Drawing.Size(44, 16);
			labelGrad.TabIndex = 18;
			labelGrad.Text = "Degree";
			// 
			// textBoxExplain
			// 
			textBoxExplain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBoxExplain.Location = new System.Drawing.Point(8, 104);
			textBoxExplain.Name = "textBoxExplain";
			textBoxExplain.ReadOnly = true;
			textBoxExplain.Size = new System.Drawing.Size(432, 20);
			textBoxExplain.TabIndex = 10;
			textBoxExplain.Text = "Paralle to selected line segment or pick others from screen";
			// 
			// textBoxSpecifyAngle
			// 
			textBoxSpecifyAngle.Enabled = false;
			textBoxSpecifyAngle.Location = new System.Drawing.Point(152, 72);
			textBoxSpecifyAngle.MaxLength = 4;
			textBoxSpecifyAngle.Name = "textBoxSpecifyAngle";
			textBoxSpecifyAngle.Size = new System.Drawing.Size(88, 20);
			textBoxSpecifyAngle.TabIndex = 8;
			textBoxSpecifyAngle.Text = "0";
			textBoxSpecifyAngle.WordWrap = false;
			textBoxSpecifyAngle.TextChanged += new System.EventHandler(textBoxSpecifyAngle_TextChanged);
			// 
			// DlgRandomDimAngle
			// 
			AcceptButton = BtnOK;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = BtnCancel;
			ClientSize = new System.Drawing.Size(450, 160);
			Controls.Add(textBoxSpecifyAngle);
			Controls.Add(textBoxExplain);
			Controls.Add(labelGrad);
			Controls.Add(radioButtonSpecifyAngle);
			Controls.Add(BtnPickPoints);
			Controls.Add(radioButtonParaPoints);
			Controls.Add(radioButtonParaLine);
			Controls.Add(BtnPickLine);
			Controls.Add(ComboPoint1);
			Controls.Add(BtnHelp);
			Controls.Add(BtnCancel);
			Controls.Add(BtnOK);
			Controls.Add(ComboPoint0);
			Controls.Add(ComboParaLine);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			HelpButton = true;
			Name = "DlgRandomDimAngle";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Random Dimention Angle";
			ResumeLayout(false);
			PerformLayout();

		}

		/// <summary>
		/// Only _setReturnData writes the value, and it runs only from the OK click.
		/// </summary>
		public double getReturnData()
		{
			return sdRandomAngle;
		}

		/// <summary>
		/// Picks the two points for the checked mode and computes their angle; the typed mode
		/// parses the text instead and returns early.
		/// </summary>
		private void _setReturnData()
		{
			String temp = "";
			System.Drawing.Point pt0, pt1;
			
			if(radioButtonParaLine.Checked)
			{
				temp = ComboParaLine.Text;

				// The combo items are ints, so the text is always a plain number that parses.
				int lineNo = int.Parse(temp);

				// Segment n joins point n and n+1, which are alPoint[n-1] and alPoint[n].
				pt0 = (System.Drawing.Point)alPoint[lineNo - 1];
				pt1 = (System.Drawing.Point)alPoint[lineNo];
			}
			else if(radioButtonParaPoints.Checked)
			{
				String temp0 = ComboPoint0.Text;
				String temp1 = ComboPoint1.Text;

				int indexOfPoint0 = int.Parse(temp0);
				int indexOfPoint1 = int.Parse(temp1);

				pt0 = (System.Drawing.Point)alPoint[indexOfPoint0 - 1];
				pt1 = (System.Drawing.Point)alPoint[indexOfPoint1 - 1];
			}
			else
			{
				// The filter keeps integer digits only and MaxLength is 4, so the value lies
				// between -999 and 9999 and is stored as is, without wrapping to 360.
				temp = textBoxSpecifyAngle.Text;
				if(!double.TryParse(temp, out sdRandomAngle))
					sdRandomAngle = 0;
				return;
			}

			// Atan gives -90 to 90 degrees, so a line and its reverse give the same angle.
			// Example: (0,0) to (10,10) gives atan(1) * 57.2958 = 45. The * 1.0 makes this a
			// double division, so equal X values give ±90 instead of throwing.
			// The same point twice gives no direction, so the previous angle is kept.
			if(pt0 == pt1)
				return;
			sdRandomAngle = Math.Atan((pt1.Y - pt0.Y) * 1.0 / ((pt1.X - pt0.X) * 1.0)) * GRAD_TO_DEGREE;
		}

		/// <summary>
		/// It reads all three radio states rather than the sender, so the unchecking and the
		/// checking event of one click both leave the same result.
		/// </summary>
		private void _setComponentState()
		{
			bool cond;

			cond = radioButtonParaLine.Checked;

			ComboParaLine.Enabled = cond;
			BtnPickLine.Enabled = cond;

			cond = radioButtonParaPoints.Checked;

			ComboPoint0.Enabled = cond;
			ComboPoint1.Enabled = cond;
			BtnPickPoints.Enabled = cond;

			cond = radioButtonSpecifyAngle.Checked;

			textBoxSpecifyAngle.Enabled = cond;

			if(radioButtonParaLine.Checked)
			{
				textBoxExplain.Text = "Paralle to selected line segment or pick others from screen";
			}
			else if(radioButtonParaPoints.Checked)
			{
				textBoxExplain.Text = "Paralle to any of 2 selected points or pick others from screen";
			}
			else
			{
				textBoxExplain.Text = "Type angle number from 0 to +/-360 grad";
			}
		}


		private void radioButtonParaLine_CheckedChanged(object sender, System.EventArgs e)
		{
			_setComponentState();
		}

		private void radioButtonParaPoints_CheckedChanged(object sender, System.EventArgs e)
		{
			_setComponentState();
		}

		private void radioButtonSpecifyAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			_setComponentState();
		}

		private void BtnPickLine_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		private void BtnPickPoints_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		private void ComboPoint0_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips the constructor's first selection, when ComboPoint1 has no selected item yet.
			if(ComboPoint1.SelectedItem == null)
			{
				return;
			}

			// Point0 items start at 1 with no gaps, so SelectedIndex + 1 is the point number
			// shown.
			int indexOfComboPoint0 = ComboPoint0.SelectedIndex + 1;
			// Point1 is read by its text, not its index, because after a rebuild its items no
			// longer line up with their positions.
			int indexOfComboPoint1 = int.Parse((String)ComboPoint1.Text);

			// If both combos name the same point, Point1 is rebuilt without that point and moved
			// on to the next number.
			if(indexOfComboPoint0 == indexOfComboPoint1)
			{
				// Example: with 4 points, Point0 set to 2 while Point1 shows 2 rebuilds Point1 as
				// 1, 3, 4 and sets its text to "3".
				ComboPoint1.Items.Clear();

				for(int i = 0; i < alPoint.Count; i++)
				{
					if(i != indexOfComboPoint0 - 1)
						ComboPoint1.Items.Add(i + 1);
				}

				ComboPoint1.Text = "" + (indexOfComboPoint1 + 1);
			}
		}


		private void textBoxSpecifyAngle_TextChanged(object sender, System.EventArgs e)
		{
			// Example: "-1a2" becomes "-12", and "5-3" becomes "53" because a minus after the
			// first character is dropped.
			String temps = textBoxSpecifyAngle.Text;
			String tempt = "";

			// An empty box becomes "0"; a lone minus sign is read as 0 in _setReturnData.
			if(temps.Length == 0)
			{
				tempt = "0";
			}
			else
			{
				// Only a leading minus is kept; every other character except digits is dropped.
				if(temps[0] == '-')
				{
					tempt += temps[0];
				}
				for(int i = 0; i < temps.Length; i++)
				{
					if(temps[i] == '0' || temps[i] == '1' || temps[i] == '2' || temps[i] == '3' || 
						temps[i] == '4' || temps[i] == '5' || temps[i] == '6' || temps[i] == '7' || 
						temps[i] == '8' || temps[i] == '9')
					{
						tempt += temps[i];
					}
				}
			}

			// Setting Text raises TextChanged again, but the second pass leaves the filtered text
			// unchanged, so it stops.
			textBoxSpecifyAngle.Text = tempt;
		}

		/// <summary>
		/// BtnOK's DialogResult closes the form after this handler, so the angle is stored before
		/// the caller reads it.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			_setReturnData();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file by a path relative to the working directory, at the keyword
			// index entry for this dialog.
			Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Random Dim. Angle");
		}

	}
}
