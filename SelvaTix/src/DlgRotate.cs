/*
 * Runs a rotation dialog that collects an angle in degrees, a center mode, a rotate-object flag, a
 * direction flag and center coordinates, and draws a live preview of the rotation. The settings
 * live in a static Hashtable shared by every instance. The Closed handler rewrites it from the
 * controls, setData copies it back into the next dialog, and getData hands it to callers. Each
 * control change invalidates the preview panel, whose Paint handler redraws the whole preview from
 * the current control state. OK starts enabled or disabled by the selected-object count, and later
 * edits to either coordinate box re-enable or disable it.
 */
namespace SelvaTix
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using NumBoxLib;

	/// <summary>
	/// Rotate - dialogbox  Class
	/// </summary>
	public class DlgRotate : System.Windows.Forms.Form
	{
		#region dialogbox fields

		private Button BtnCancel;
		private Button BtnOK;
		private ComboBox ComboDisH;
		private Label labelAngle;
		private CheckBox CheckRoteteObject;
		private Label labelGrad;
		private Panel panelPreview;
		private CheckBox CheckCounterClockwise;
		private Button BtnPickObject;
		private Button BtnPickCenter;
		private RadioButton RadioCenterItself;
		private RadioButton RadioPickedCenter;
		private Label labelX;
		private NumBox textBoxX;
		private Label labelY;
		private NumBox textBoxY;
		private Button BtnHelp;
		/// <summary>
		/// Static, so the last settings outlive each dialog and seed the next one; it stays empty
		/// until the first dialog closes.
		/// </summary>
		private static Hashtable ht = new Hashtable();
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Initialization

		/// <summary>
		/// 初始化  Class <see cref="DlgRotate">DlgRotate</see> 的新实例.
		/// </summary>
		public DlgRotate()
		{
			// Required designer support.
			InitializeComponent();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nObjs">Amounts of the selected objects</param>
		/// <param name="pt">Reference point</param>
		public DlgRotate(int nObjs, Point pt)
		{
			// Required designer support.
			InitializeComponent();

			// Initialize the data.
			setData();

			// Set reference Point if it is not empty
			if (pt != Utilities.EmptyPoint)
			{
				// Runs after setData, so a given point replaces the stored center. Setting Text
				// fires the TextChanged handlers, which set BtnOK, but the object-count check
				// below runs last and decides its state.
				textBoxX.Text = pt.X.ToString();
				textBoxY.Text = pt.Y.ToString();
			}

			//The title of the dialog.
			this.Text = "Rotate" + "; Selected Objects: " + nObjs;

			//Enable the OK button, when there is some piked object
			if (nObjs > 0)
				BtnOK.Enabled = true;
			else
				BtnOK.Enabled = false;
		}

		#endregion

		#region Events Hadler
		/// <summary>
		/// Cleaning any used resources.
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

		/// <summary>
		/// Initializations
		/// </summary>
		private void InitializeComponent()
		{
			this.BtnPickObject = new System.Windows.Forms.Button();
			this.BtnPickCenter = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.ComboDisH = new System.Windows.Forms.ComboBox();
			this.labelAngle = new System.Windows.Forms.Label();
			this.RadioCenterItself = new System.Windows.Forms.RadioButton();
			this.RadioPickedCenter = new System.Windows.Forms.RadioButton();
			this.CheckRoteteObject = new System.Windows.Forms.CheckBox();
			this.labelGrad = new System.Windows.Forms.Label();
			this.CheckCounterClockwise = new System.Windows.Forms.CheckBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.labelX = new System.Windows.Forms.Label();
			this.textBoxX = new NumBoxLib.NumBox();
			this.labelY = new System.Windows.Forms.Label();
			this.textBoxY = new NumBoxLib.NumBox();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// BtnPickObject
			// 
			this.BtnPickObject.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.BtnPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnPickObject.Location = new System.Drawing.Point(8, 115);
			this.BtnPickObject.Name = "BtnPickObject";
			this.BtnPickObject.Size = new System.Drawing.Size(88, 23);
			this.BtnPickObject.TabIndex = 7;
			this.BtnPickObject.Text = "&Pick Object >";
			// 
			// BtnPickCenter
			// 
			this.BtnPickCenter.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.BtnPickCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnPickCenter.Location = new System.Drawing.Point(117, 115);
			this.BtnPickCenter.Name = "BtnPickCenter";
			this.BtnPickCenter.Size = new System.Drawing.Size(88, 23);
			this.BtnPickCenter.TabIndex = 8;
			this.BtnPickCenter.Text = "&Pick Center >";
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(196, 150);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 10;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(116, 150);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 9;
			this.BtnOK.Text = "&OK";
			// 
			// ComboDisH
			// 
			this.ComboDisH.Items.AddRange(new object[] {
											"0",
											"15",
											"30",
											"45",
											"60",
											"75",
											"90",
											"105",
											"120",
											"135",
											"150",
											"165",
											"180",
											"195",
											"210",
											"225",
											"240",
											"255",
											"270",
											"285",
											"300",
											"315",
											"330",
											"345",
											"360"});
			this.ComboDisH.Location = new System.Drawing.Point(48, 8);
			this.ComboDisH.Name = "ComboDisH";
			this.ComboDisH.Size = new System.Drawing.Size(122, 21);
			this.ComboDisH.TabIndex = 0;
			this.ComboDisH.Text = "90";
			this.ComboDisH.Validating += new System.ComponentModel.CancelEventHandler(this.ComboNumValidate);
			this.ComboDisH.SelectedIndexChanged += new System.EventHandler(this.ComboDisH_SelectedIndexChanged);
			this.ComboDisH.Click += new System.EventHandler(this.ComboDisH_Click);
			// 
			// labelAngle
			// 
			this.labelAngle.Location = new System.Drawing.Point(8, 11);
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new System.Drawing.Size(40, 16);
			this.labelAngle.TabIndex = 21;
			this.labelAngle.Text = "Angle";
			// 
			// RadioCenterItself
			// 
			this.RadioCenterItself.Checked = true;
			this.RadioCenterItself.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RadioCenterItself.Location = new System.Drawing.Point(8, 32);
			this.RadioCenterItself.Name = "RadioCenterItself";
			this.RadioCenterItself.Size = new System.Drawing.Size(104, 24);
			this.RadioCenterItself.TabIndex = 1;
			this.RadioCenterItself.TabStop = true;
			this.RadioCenterItself.Text = "Center Itself";
			this.RadioCenterItself.CheckedChanged += new System.EventHandler(this.RadioTotalAngle_CheckedChanged);
			// 
			// RadioPickedCenter
			// 
			this.RadioPickedCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RadioPickedCenter.Location = new System.Drawing.Point(104, 32);
			this.RadioPickedCenter.Name = "RadioPickedCenter";
			this.RadioPickedCenter.Size = new System.Drawing.Size(104, 24);
			this.RadioPickedCenter.TabIndex = 2;
			this.RadioPickedCenter.Text = "Picked Center";
			this.RadioPickedCenter.CheckedChanged += new System.EventHandler(this.RadioSingleAngle_CheckedChanged);
			// 
			// CheckRoteteObject
			// 
			this.CheckRoteteObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckRoteteObject.Location = new System.Drawing.Point(8, 59);
			this.CheckRoteteObject.Name = "CheckRoteteObject";
			this.CheckRoteteObject.Size = new System.Drawing.Size(96, 24);
			this.CheckRoteteObject.TabIndex = 3;
			this.CheckRoteteObject.Text = "Rotete Object";
			this.CheckRoteteObject.CheckedChanged += new System.EventHandler(this.CheckRoteteObject_CheckedChanged);
			// 
			// labelGrad
			// 
			this.labelGrad.Location = new System.Drawing.Point(176, 12);
			this.labelGrad.Name = "labelGrad";
			this.labelGrad.Size = new System.Drawing.Size(32, 16);
			this.labelGrad.TabIndex = 31;
			this.labelGrad.Text = "Grad";
			// 
			// CheckCounterClockwise
			// 
			this.CheckCounterClockwise.Checked = true;
			this.CheckCounterClockwise.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckCounterClockwise.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckCounterClockwise.Location = new System.Drawing.Point(104, 59);
			this.CheckCounterClockwise.Name = "CheckCounterClockwise";
			this.CheckCounterClockwise.Size = new System.Drawing.Size(120, 24);
			this.CheckCounterClockwise.TabIndex = 4;
			this.CheckCounterClockwise.Text = "Counter Clockwise";
			this.CheckCounterClockwise.CheckedChanged += new System.EventHandler(this.CheckCounterClockwise_CheckedChanged);
			// 
			// panelPreview
			// 
			this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(224, 8);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(128, 128);
			this.panelPreview.TabIndex = 33;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// labelX
			// 
			this.labelX.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelX.Location = new System.Drawing.Point(7, 93);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(24, 16);
			this.labelX.TabIndex = 38;
			this.labelX.Text = "X:";
			// 
			// textBoxX
			// 
			this.textBoxX.Location = new System.Drawing.Point(26, 89);
			this.textBoxX.Name = "textBoxX";
			this.textBoxX.Size = new System.Drawing.Size(70, 20);
			this.textBoxX.TabIndex = 5;
			this.textBoxX.Text = "0.0";
			this.textBoxX.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
			// 
			// labelY
			// 
			this.labelY.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelY.Location = new System.Drawing.Point(114, 91);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(17, 16);
			this.labelY.TabIndex = 40;
			this.labelY.Text = "Y:";
			// 
			// textBoxY
			// 
			this.textBoxY.Location = new System.Drawing.Point(135, 87);
			this.textBoxY.Name = "textBoxY";
			this.textBoxY.Size = new System.Drawing.Size(70, 20);
			this.textBoxY.TabIndex = 6;
			this.textBoxY.Text = "0.0";
			this.textBoxY.TextChanged += new System.EventHandler(this.textBoxY_TextChanged);
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(277, 150);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 11;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgRotate
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(360, 183);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.textBoxY);
			this.Controls.Add(this.textBoxX);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.CheckCounterClockwise);
			this.Controls.Add(this.labelGrad);
			this.Controls.Add(this.CheckRoteteObject);
			this.Controls.Add(this.RadioPickedCenter);
			this.Controls.Add(this.RadioCenterItself);
			this.Controls.Add(this.ComboDisH);
			this.Controls.Add(this.labelAngle);
			this.Controls.Add(this.BtnPickObject);
			this.Controls.Add(this.BtnPickCenter);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.panelPreview);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgRotate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rotate";
			this.Closed += new System.EventHandler(this.DlgRotate_Closed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Events Hadler

		/// <summary>
		/// Contains the inputed data.
		/// </summary>
		/// <returns></returns>
		public Hashtable getData()
		{
			return ht;
		}

		/// <summary>
		/// Initialize the data.
		/// </summary>
		private void setData()
		{
			// On first use the controls keep their designer defaults: 90 degrees, center itself,
			// counter clockwise, center 0.0.
			if (ht.Count == 0)
			{
				return;
			}

			// The casts expect every key to be present, which holds because DlgRotate_Closed
			// always adds all six together.
			ComboDisH.Text = (String) ht["ANGLE"];

			RadioCenterItself.Checked = (bool) ht["CENTER_ITSELF"];
			RadioPickedCenter.Checked = (bool) ht["PICKED_CENTER"];
			CheckRoteteObject.Checked = (bool) ht["ROTATE"];
			CheckCounterClockwise.Checked = (bool) ht["CLOCKWISE"];

			textBoxX.Text = ((PointF) ht["ROTATE_CENTER"]).X.ToString();
			textBoxY.Text = ((PointF) ht["ROTATE_CENTER"]).Y.ToString();

		}

		#region Draw Preview
		/// <summary>
		/// Pick by buttoms.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnPick_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Draw Preview.
		/// </summary>
		private void DrawPreview()
		{
			// LENGTH is half the side of a marker square; the circle is inset from the panel so
			// markers on its edge stay visible.
			const int LENGTH = 4;
			Rectangle rc = panelPreview.ClientRectangle;
			rc.Height -= LENGTH * 3;
			rc.Width -= LENGTH * 3;
			rc.X += LENGTH + 1;
			rc.Y += LENGTH + 1;

            Graphics g = panelPreview.CreateGraphics();

            // Draw a circle
			g.DrawEllipse(new Pen(Color.Blue), rc);

            // Center of the circle
			Point ptCenter = new Point(rc.Left + rc.Width / 2, 
				rc.Top + rc.Height / 2);

			// The extra pixel puts markers slightly outside the drawn outline.
			int radius = rc.Height / 2 + 1;

			// Converts degrees to radians and negates for counter clockwise, because screen y
			// grows downward: at 90 counter clockwise, sin is -1 and the point lands at the top of
			// the circle.
			double coef = Math.PI / 180 * (CheckCounterClockwise.Checked ? -1 : 1);

			int x, y;
			Point[] pts = new Point[5];
			SolidBrush sb;

			// Stops drawing if the combo text is not a number; validation runs only when focus leaves the
			// combo, and Paint can come sooner.
			double dAngle;
			if (!double.TryParse(ComboDisH.Text, out dAngle))
			{
				g.Dispose();
				return;
			}
			double dTotalAngle = 0;

			// Sets the preview buttons.
			CheckRoteteObject.Enabled = ! RadioCenterItself.Checked;
			// The coordinate boxes, the pick button and the rotate-object option matter only when
			// rotating about a picked center.
			textBoxX.Enabled = ! RadioCenterItself.Checked;
			textBoxY.Enabled = ! RadioCenterItself.Checked;
			BtnPickCenter.Enabled = ! RadioCenterItself.Checked;

			// for Single angle
			if (! RadioCenterItself.Checked)
			{
				dTotalAngle = dAngle;
				double angle = dTotalAngle;

				// The first marker sits at angle zero, on the right edge of the circle.
				x = ptCenter.X + radius;
				y = ptCenter.Y;

				// Draw the first marker.
				pts[0] = new Point(x - LENGTH, y + LENGTH);
				pts[1] = new Point(x + LENGTH, y + LENGTH);
				pts[2] = new Point(x + LENGTH, y - LENGTH);
				pts[3] = new Point(x - LENGTH, y - LENGTH);
				pts[4] = pts[0];
		
				sb = new SolidBrush(Color.Black);
				g.FillPolygon(sb, pts);

				g.DrawLine(new Pen(Color.DarkGoldenrod), ptCenter, new Point(x, y));

                //after translate
			    double dCos = Math.Cos(angle * coef);
			    double dSin = Math.Sin(angle * coef);

				// The int casts truncate toward zero, so the point can sit a pixel inside the
				// circle.
				x = ptCenter.X + (int) (radius * dCos);
				y = ptCenter.Y + (int) (radius * dSin);

				// Draw the rotated radius.
				g.DrawLine(new Pen(Color.DarkGoldenrod), ptCenter, new Point(x, y));

				int cs, ss, _cs, _ss, css, sss, _css, _sss;

				// With all offsets equal to LENGTH the second marker is the same axis-aligned
				// square as the first.
				cs = ss = _cs = _ss = css = sss = _css = _sss = LENGTH;

				if (CheckRoteteObject.Checked)
				{
					// Combining cos and sin turns the square's corners with the angle. At 0 every
					// offset is 4, giving the plain square; at 45 clockwise the offsets are 6 or
					// 0, giving a diamond (x-6,y), (x,y+6), (x+6,y), (x,y-6).
					cs = (int) Math.Round(LENGTH * (dCos + dSin));
					ss = (int) Math.Round(LENGTH * (dCos - dSin));
					_cs = (int) Math.Round(LENGTH * (dCos - dSin));
					_ss = (int) Math.Round(LENGTH * (dCos + dSin));
					css = (int) Math.Round(LENGTH * (dCos + dSin));
					sss = (int) Math.Round(LENGTH * (dCos - dSin));
					_css = (int) Math.Round(LENGTH * (dCos - dSin)) ;
					_sss = (int) Math.Round(LENGTH * (dCos + dSin ));
				}

				// Draw the second marker.
				pts[0] = new Point(x - cs, y + ss);
				pts[1] = new Point(x + _cs, y + _ss);
				pts[2] = new Point(x + css, y - sss);
				pts[3] = new Point(x - _css, y - _sss);
				pts[4] = pts[0];

				sb = new SolidBrush(Color.Red);
				g.FillPolygon(sb, pts);
			}
			else
			{
                // Draw a sheet around the center
				x = ptCenter.X; 
				// The sheet is a 48 by 32 rectangle centered on the circle, with its bottom edge
				// drawn thick so its turn is visible.
				y = ptCenter.Y;

				// Corners of the sheet.
				pts[0] = new Point(x - LENGTH * 6, y + LENGTH * 4);
				pts[1] = new Point(x + LENGTH * 6, y + LENGTH * 4);
				pts[2] = new Point(x + LENGTH * 6, y - LENGTH * 4);
				pts[3] = new Point(x - LENGTH * 6, y - LENGTH * 4);
				pts[4] = pts[0];

				// Draw the sheet.
				g.DrawRectangle(new Pen(Color.Black), pts[3].X, pts[3].Y, LENGTH * 12, LENGTH * 8);

				// Draw the bottom edge of the sheet.
				g.DrawLine(new Pen(Color.Black,3), pts[0], pts[1]);

				// Turn around the paper.
				Matrix m = new Matrix();
				// GDI+ rotates positive angles clockwise on screen, so the angle is negated to
				// turn a positive value counter clockwise about the center.
				m.RotateAt((float) dAngle * -1, ptCenter, MatrixOrder.Append);
				g.Transform = m;

				g.DrawRectangle(new Pen(Color.Red), pts[3].X, pts[3].Y, LENGTH * 12, LENGTH * 8);
				g.DrawLine(new Pen(Color.Red, 3), pts[0], pts[1]);
            }
			// A Graphics from CreateGraphics has to be disposed by its creator, here and on the
			// early return above.
			g.Dispose();
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
			// Each repaint redraws the whole preview from the current control values.
			DrawPreview();
		}

		private void CheckRoteteObject_CheckedChanged(object sender, System.EventArgs e)
		{
			// Invalidate queues a Paint of the panel, which calls DrawPreview.
			panelPreview.Invalidate();
		}

		private void CheckCounterClockwise_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void RadioTotalAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void RadioSingleAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void ComboDisH_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void ComboDisH_Click(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void CheckBoxDeleteOrigenal_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}
		#endregion Draw Preview

		private void DlgRotate_Closed(object sender, System.EventArgs e)
		{
			// Clearing first is needed because Hashtable.Add throws on a key that already exists.
			// This handler runs on every close, including Cancel and the pick buttons.
			ht.Clear();
			ht.Add("ANGLE", ComboDisH.Text);
			ht.Add("CENTER_ITSELF", RadioCenterItself.Checked);
			ht.Add("PICKED_CENTER", RadioPickedCenter.Checked);
			ht.Add("ROTATE", CheckRoteteObject.Checked);
			// The stored value is the counter clockwise checkbox state.
			ht.Add("CLOCKWISE", CheckCounterClockwise.Checked);
			float centerX, centerY;
			// A coordinate that does not parse is stored as 0.
			float.TryParse(textBoxX.Text, out centerX);
			float.TryParse(textBoxY.Text, out centerY);
			ht.Add("ROTATE_CENTER", new PointF(centerX, centerY));
		}

		private void textBoxX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Both boxes are parsed, so OK is enabled only when X and Y are both numbers;
				// Parse throws otherwise and the catch disables it.
				float.Parse(textBoxX.Text);
				float.Parse(textBoxY.Text);
				BtnOK.Enabled = true;
			}
			catch(Exception ex)
			{
				string msg = ex.ToString();
				// Focus returns to the box being edited so the bad value can be corrected.
				textBoxX.Focus();
				BtnOK.Enabled = false;
			}
		}

		private void textBoxY_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same check as for X; either box can make OK valid again once both parse.
				float.Parse(textBoxX.Text);
				float.Parse(textBoxY.Text);
				BtnOK.Enabled = true;
			}
			catch(Exception ex)
			{
				string msg = ex.ToString();
				textBoxY.Focus();
				BtnOK.Enabled = false;
			}
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// The help file path is relative to the current working directory and opens at this
			// dialog's keyword.
			Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Rotate");
		}

		private void ComboNumValidate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Get the text
			string combotext = ((ComboBox)sender).Text;

			// if the angle is not a number
			int copyCount   = 0;
            // Validation accepts only integers, although the preview parses the text as a double.
            if (!int.TryParse(combotext, out copyCount))
            {
                // If it is not a number it will prompt
				e.Cancel = true;
				// Cancelling the event keeps focus in the combo, and the message appears in the
				// main form's status area.
				MainForm.m_MainFoorm.SetStatusInfo("Combobox import must be an intager number", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	}
}
