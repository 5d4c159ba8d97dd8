/*
 * Collects the settings for copying selected objects around a center point: how many copies, the
 * angle, whether that angle is the total sweep or the step per copy, rotation, deleting the
 * original, direction and the center. Settings outlive each dialog in one static Hashtable: the
 * Closed handler writes every control into it, the constructor with arguments reads it back
 * through setData, and getData hands the table to callers. Every option change invalidates the
 * preview panel, whose Paint handler redraws through DrawPreview. The pick buttons close the
 * dialog with Retry or Abort, so a caller can tell them apart from OK and Cancel.
 */
namespace SelvaTix
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

public class DlgPolarCopyer : System.Windows.Forms.Form
{

		/// <summary>
		/// Shared by all instances. It stays empty until the first dialog closes, and its keys must
		/// match between DlgPolarCopyer_Closed and setData.
		/// </summary>
		static private Hashtable ht = new Hashtable();
	private System.Windows.Forms.Button BtnCancel;
	private System.Windows.Forms.Button BtnOK;
	private System.Windows.Forms.ComboBox ComboDisH;
	private System.Windows.Forms.ComboBox ComboNoH;
	private System.Windows.Forms.Label labelNumber;
	private System.Windows.Forms.CheckBox CheckBoxDeleteOrigenal;
	private System.Windows.Forms.Label labelAngle;
	private System.Windows.Forms.RadioButton RadioTotalAngle;
	private System.Windows.Forms.RadioButton RadioSingleAngle;
	private System.Windows.Forms.CheckBox CheckRoteteObject;
	private System.Windows.Forms.Label labelGrad;
	private System.Windows.Forms.Panel panelPreview;
	private System.Windows.Forms.CheckBox CheckCounterClockwise;
	private System.Windows.Forms.Button BtnPickObject;
	private System.Windows.Forms.Button BtnPickCenter;
	private System.Windows.Forms.Label labelCenterPoint;
	private System.Windows.Forms.Label lblCenterX;
	private System.Windows.Forms.Label lblCenterY;
	private NumBoxLib.NumBox textBoxCenterX;
	private NumBoxLib.NumBox textBoxCenterY;
	private System.Windows.Forms.Label lblPreview;
    /// <summary>
    /// Required designer variable.
    /// </summary>
	private System.ComponentModel.Container components = null;
	private System.Windows.Forms.Button BtnHelp;

	public DlgPolarCopyer()
	{
		InitializeComponent();
	}

    /// <summary>
    /// OK is disabled when nObjs is zero. setData runs after InitializeComponent so stored values
    /// replace the designer defaults. A pt other than Utilities.EmptyPoint then replaces the stored
    /// center.
    /// </summary>
    public DlgPolarCopyer(int nObjs, Point pt)
    {
        InitializeComponent();
        this.Text += ", Selected: " + nObjs;
        this.BtnOK.Enabled = nObjs > 0;
        this.setData();
        if (pt != Utilities.EmptyPoint)
        {
            this.textBoxCenterX.Text = pt.X.ToString();
            this.textBoxCenterY.Text = pt.Y.ToString();
        }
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
        this.BtnPickObject = new System.Windows.Forms.Button();
        this.BtnPickCenter = new System.Windows.Forms.Button();
        this.BtnCancel = new System.Windows.Forms.Button();
        this.BtnOK = new System.Windows.Forms.Button();
        this.ComboDisH = new System.Windows.Forms.ComboBox();
        this.ComboNoH = new System.Windows.Forms.ComboBox();
        this.labelAngle = new System.Windows.Forms.Label();
        this.labelNumber = new System.Windows.Forms.Label();
        this.CheckBoxDeleteOrigenal = new System.Windows.Forms.CheckBox();
        this.RadioTotalAngle = new System.Windows.Forms.RadioButton();
        this.RadioSingleAngle = new System.Windows.Forms.RadioButton();
        this.CheckRoteteObject = new System.Windows.Forms.CheckBox();
        this.labelGrad = new System.Windows.Forms.Label();
        this.CheckCounterClockwise = new System.Windows.Forms.CheckBox();
        this.panelPreview = new System.Windows.Forms.Panel();
        this.labelCenterPoint = new System.Windows.Forms.Label();
        this.lblCenterX = new System.Windows.Forms.Label();
        this.lblCenterY = new System.Windows.Forms.Label();
        this.textBoxCenterX = new NumBoxLib.NumBox();
        this.textBoxCenterY = new NumBoxLib.NumBox();
        this.lblPreview = new System.Windows.Forms.Label();
        this.BtnHelp = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // BtnPickObject
        // 
        this.BtnPickObject.DialogResult = System.Windows.Forms.DialogResult.Retry;
        this.BtnPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BtnPickObject.Location = new System.Drawing.Point(8, 160);
        this.BtnPickObject.Name = "BtnPickObject";
        this.BtnPickObject.Size = new System.Drawing.Size(79, 23);
        this.BtnPickObject.TabIndex = 9;
        this.BtnPickObject.Text = "&Pick Object >";
        this.BtnPickObject.Click += new System.EventHandler(this.BtnPickObject_Click);
        // 
        // BtnPickCenter
        // 
        this.BtnPickCenter.DialogResult = System.Windows.Forms.DialogResult.Abort;
        this.BtnPickCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BtnPickCenter.Location = new System.Drawing.Point(93, 160);
        this.BtnPickCenter.Name = "BtnPickCenter";
        this.BtnPickCenter.Size = new System.Drawing.Size(78, 23);
        this.BtnPickCenter.TabIndex = 10;
        this.BtnPickCenter.Text = "&Pick Center >";
        this.BtnPickCenter.Click += new System.EventHandler(this.BtnPickCenter_Click);
        // 
        // BtnCancel
        // 
        this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BtnCancel.Location = new System.Drawing.Point(256, 160);
        this.BtnCancel.Name = "BtnCancel";
        this.BtnCancel.Size = new System.Drawing.Size(62, 23);
        this.BtnCancel.TabIndex = 12;
        this.BtnCancel.Text = "&Cancel";
        // 
        // BtnOK
        // 
        this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BtnOK.Location = new System.Drawing.Point(188, 160);
        this.BtnOK.Name = "BtnOK";
        this.BtnOK.Size = new System.Drawing.Size(62, 23);
        this.BtnOK.TabIndex = 11;
        this.BtnOK.Text = "&OK";
        // 
        // ComboDisH
        // 
        this.ComboDisH.Items.AddRange(new object[] {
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
        this.ComboDisH.Location = new System.Drawing.Point(56, 32);
        this.ComboDisH.Name = "ComboDisH";
        this.ComboDisH.Size = new System.Drawing.Size(85, 21);
        this.ComboDisH.TabIndex = 1;
        this.ComboDisH.Text = "180";
        this.ComboDisH.Validating += new System.ComponentModel.CancelEventHandler(this.ComboNumValidate);
        this.ComboDisH.SelectedIndexChanged += new System.EventHandler(this.ComboDisH_SelectedIndexChanged);
        this.ComboDisH.Click += new System.EventHandler(this.ComboDisH_Click);
        // 
        // ComboNoH
        // 
        this.ComboNoH.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
        this.ComboNoH.Location = new System.Drawing.Point(56, 8);
        this.ComboNoH.Name = "ComboNoH";
        this.ComboNoH.Size = new System.Drawing.Size(85, 21);
        this.ComboNoH.TabIndex = 0;
        this.ComboNoH.Text = "4";
        this.ComboNoH.Validating += new System.ComponentModel.CancelEventHandler(this.ComboNumValidate);
        this.ComboNoH.SelectedIndexChanged += new System.EventHandler(this.ComboNoH_SelectedIndexChanged);
        this.ComboNoH.Click += new System.EventHandler(this.ComboNoH_Click);
        // 
        // labelAngle
        // 
        this.labelAngle.Location = new System.Drawing.Point(8, 34);
        this.labelAngle.Name = "labelAngle";
        this.labelAngle.Size = new System.Drawing.Size(40, 16);
        this.labelAngle.TabIndex = 21;
        this.labelAngle.Text = "Angle";
        // 
        // labelNumber
        // 
        this.labelNumber.Location = new System.Drawing.Point(8, 10);
        this.labelNumber.Name = "labelNumber";
        this.labelNumber.Size = new System.Drawing.Size(48, 16);
        this.labelNumber.TabIndex = 20;
        this.labelNumber.Text = "Number";
        // 
        // CheckBoxDeleteOrigenal
        // 
        this.CheckBoxDeleteOrigenal.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.CheckBoxDeleteOrigenal.Location = new System.Drawing.Point(8, 102);
        this.CheckBoxDeleteOrigenal.Name = "CheckBoxDeleteOrigenal";
        this.CheckBoxDeleteOrigenal.Size = new System.Drawing.Size(104, 24);
        this.CheckBoxDeleteOrigenal.TabIndex = 5;
        this.CheckBoxDeleteOrigenal.Text = "Delete Origenal";
        this.CheckBoxDeleteOrigenal.CheckedChanged += new System.EventHandler(this.CheckBoxDeleteOrigenal_CheckedChanged);
        // 
        // RadioTotalAngle
        // 
        this.RadioTotalAngle.Checked = true;
        this.RadioTotalAngle.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RadioTotalAngle.Location = new System.Drawing.Point(8, 56);
        this.RadioTotalAngle.Name = "RadioTotalAngle";
        this.RadioTotalAngle.Size = new System.Drawing.Size(104, 24);
        this.RadioTotalAngle.TabIndex = 2;
        this.RadioTotalAngle.TabStop = true;
        this.RadioTotalAngle.Text = "Total Angle";
        this.RadioTotalAngle.CheckedChanged += new System.EventHandler(this.RadioTotalAngle_CheckedChanged);
        // 
        // RadioSingleAngle
        // 
        this.RadioSingleAngle.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RadioSingleAngle.Location = new System.Drawing.Point(142, 56);
        this.RadioSingleAngle.Name = "RadioSingleAngle";
        this.RadioSingleAngle.Size = new System.Drawing.Size(104, 24);
        this.RadioSingleAngle.TabIndex = 3;
        this.RadioSingleAngle.Text = "Single Angle";
        this.RadioSingleAngle.CheckedChanged += new System.EventHandler(this.RadioSingleAngle_CheckedChanged);
        // 
        // CheckRoteteObject
        // 
        this.CheckRoteteObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.CheckRoteteObject.Location = new System.Drawing.Point(8, 79);
        this.CheckRoteteObject.Name = "CheckRoteteObject";
        this.CheckRoteteObject.Size = new System.Drawing.Size(96, 24);
        this.CheckRoteteObject.TabIndex = 4;
        this.CheckRoteteObject.Text = "Rotete Object";
        this.CheckRoteteObject.CheckedChanged += new System.EventHandler(this.CheckRoteteObject_CheckedChanged);
        // 
        // labelGrad
        // 
        this.labelGrad.Location = new System.Drawing.Point(152, 35);
        this.labelGrad.Name = "labelGrad";
        this.labelGrad.Size = new System.Drawing.Size(45, 16);
        this.labelGrad.TabIndex = 31;
        this.labelGrad.Text = "Degree";
        // 
        // CheckCounterClockwise
        // 
        this.CheckCounterClockwise.Checked = true;
        this.CheckCounterClockwise.CheckState = System.Windows.Forms.CheckState.Checked;
        this.CheckCounterClockwise.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.CheckCounterClockwise.Location = new System.Drawing.Point(8, 125);
        this.CheckCounterClockwise.Name = "CheckCounterClockwise";
        this.CheckCounterClockwise.Size = new System.Drawing.Size(120, 24);
        this.CheckCounterClockwise.TabIndex = 6;
        this.CheckCounterClockwise.Text = "Counter Clockwise";
        this.CheckCounterClockwise.CheckedChanged += new System.EventHandler(this.CheckCounterClockwise_CheckedChanged);
        // 
        // panelPreview
        // 
        this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
        this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panelPreview.Location = new System.Drawing.Point(255, 21);
        this.panelPreview.Name = "panelPreview";
        this.panelPreview.Size = new System.Drawing.Size(128, 128);
        this.panelPreview.TabIndex = 33;
        this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
        // 
        // labelCenterPoint
        // 
        this.labelCenterPoint.ForeColor = System.Drawing.SystemColors.ControlText;
        this.labelCenterPoint.Location = new System.Drawing.Point(140, 84);
        this.labelCenterPoint.Name = "labelCenterPoint";
        this.labelCenterPoint.Size = new System.Drawing.Size(72, 16);
        this.labelCenterPoint.TabIndex = 36;
        this.labelCenterPoint.Text = "Center Point:";
        // 
        // lblCenterX
        // 
        this.lblCenterX.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCenterX.Location = new System.Drawing.Point(140, 106);
        this.lblCenterX.Name = "lblCenterX";
        this.lblCenterX.Size = new System.Drawing.Size(16, 16);
        this.lblCenterX.TabIndex = 37;
        this.lblCenterX.Text = "X:";
        // 
        // lblCenterY
        // 
        this.lblCenterY.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCenterY.Location = new System.Drawing.Point(140, 130);
        this.lblCenterY.Name = "lblCenterY";
        this.lblCenterY.Size = new System.Drawing.Size(16, 16);
        this.lblCenterY.TabIndex = 38;
        this.lblCenterY.Text = "Y:";
        // 
        // textBoxCenterX
        // 
        this.textBoxCenterX.Location = new System.Drawing.Point(163, 103);
        this.textBoxCenterX.Name = "textBoxCenterX";
        this.textBoxCenterX.Size = new System.Drawing.Size(72, 20);
        this.textBoxCenterX.TabIndex = 7;
        this.textBoxCenterX.Text = "0";
        // 
        // textBoxCenterY
        // 
        this.textBoxCenterY.Location = new System.Drawing.Point(163, 128);
        this.textBoxCenterY.Name = "textBoxCenterY";
        this.textBoxCenterY.Size = new System.Drawing.Size(72, 20);
        this.textBoxCenterY.TabIndex = 8;
        this.textBoxCenterY.Text = "0";
        // 
        // lblPreview
        // 
        this.lblPreview.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblPreview.Location = new System.Drawing.Point(253, 4);
        this.lblPreview.Name = "lblPreview";
        this.lblPreview.Size = new System.Drawing.Size(72, 16);
        this.lblPreview.TabIndex = 41;
        this.lblPreview.Text = "Preview";
        // 
        // BtnHelp
        // 
        this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.BtnHelp.Location = new System.Drawing.Point(324, 160);
        this.BtnHelp.Name = "BtnHelp";
        this.BtnHelp.Size = new System.Drawing.Size(62, 23);
        this.BtnHelp.TabIndex = 13;
        this.BtnHelp.Text = "&Help";
        this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
        // 
        // DlgPolarCopyer
        // 
        this.AcceptButton = this.BtnOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.BtnCancel;
        this.ClientSize = new System.Drawing.Size(394, 192);
        this.Controls.Add(this.BtnHelp);
        this.Controls.Add(this.lblPreview);
        this.Controls.Add(this.textBoxCenterY);
        this.Controls.Add(this.textBoxCenterX);
        this.Controls.Add(this.lblCenterY);
        this.Controls.Add(this.lblCenterX);
        this.Controls.Add(this.labelCenterPoint);
        this.Controls.Add(this.CheckCounterClockwise);
        this.Controls.Add(this.labelGrad);
        this.Controls.Add(this.CheckRoteteObject);
        this.Controls.Add(this.RadioSingleAngle);
        this.Controls.Add(this.RadioTotalAngle);
        this.Controls.Add(this.CheckBoxDeleteOrigenal);
        this.Controls.Add(this.ComboDisH);
        this.Controls.Add(this.ComboNoH);
        this.Controls.Add(this.labelAngle);
        this.Controls.Add(this.labelNumber);
        this.Controls.Add(this.BtnPickObject);
        this.Controls.Add(this.BtnPickCenter);
        this.Controls.Add(this.BtnCancel);
        this.Controls.Add(this.BtnOK);
        this.Controls.Add(this.panelPreview);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "DlgPolarCopyer";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Polar Copyer";
        this.Closed += new System.EventHandler(this.DlgPolarCopyer_Closed);
        this.ResumeLayout(false);
        this.PerformLayout();

	}
	#endregion
	/// <summary>
	/// Returns the static table itself, so it holds whatever the most recently closed dialog wrote.
	/// </summary>
	public System.Collections.Hashtable	getData()
	{
		return ht;
	}

	/// <summary>
	/// Each cast expects the type that DlgPolarCopyer_Closed stored under that key: strings for the
	/// combos, bools for the checks and radios, and a Point for the center.
	/// </summary>
	private void setData()
	{
        // Nothing stored yet, so the designer defaults stay.
        if (DlgPolarCopyer.ht.Count == 0) return;

        this.ComboNoH.Text = (string)DlgPolarCopyer.ht["NUMBER"];
        this.ComboDisH.Text = (string)DlgPolarCopyer.ht["ANGLE"];
        this.CheckBoxDeleteOrigenal.Checked = (bool)DlgPolarCopyer.ht["DELETE_ORIGENAL"];
        this.RadioTotalAngle.Checked = (bool)DlgPolarCopyer.ht["TOTAL_ANGLE"];
        this.RadioSingleAngle.Checked = (bool)DlgPolarCopyer.ht["SINGLE_ANGLE"];
		this.CheckRoteteObject.Checked = (bool)DlgPolarCopyer.ht["ROTATE"];
        // CLOCKWISE holds the Counter Clockwise box state.
        this.CheckCounterClockwise.Checked = (bool)DlgPolarCopyer.ht["CLOCKWISE"];
		this.textBoxCenterX.Text = ((Point)DlgPolarCopyer.ht["CENTER_POINT"]).X.ToString();
		this.textBoxCenterY.Text = ((Point)DlgPolarCopyer.ht["CENTER_POINT"]).Y.ToString();
	}

	private void BtnPick_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}
	
	private void DrawPreview()
	{
		int parsed;
		// Stops when either combo text is not an integer; once both pass, the Double.Parse calls
		// below cannot fail.
		if ((!int.TryParse(ComboNoH.Text, out parsed)) || (!int.TryParse(ComboDisH.Text, out parsed))) return;

		const int cPreviewPointSize = 4;

		// Shrinks the circle by 12 pixels each way and shifts it by 5, so the 4-pixel markers
		// drawn on its edge stay inside the panel.
		Rectangle r = this.panelPreview.ClientRectangle;
		r.Height -= cPreviewPointSize * 3; 
		r.Width -= cPreviewPointSize * 3;
		r.X += cPreviewPointSize + 1;
		r.Y += cPreviewPointSize + 1;

        Graphics g = this.panelPreview.CreateGraphics();
        g.DrawEllipse(new Pen(Color.Blue), r);

        Point center = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        int radius = (r.Height / 2) + 1;

        // Converts degrees to radians. It is negated for counter clockwise because screen y grows
        // downward, so negative angles turn visually counter clockwise.
        double angularAdjust = Math.PI / 180 * (this.CheckCounterClockwise.Checked ? -1 : 1);  

        Point[] pts = new Point[5];
        int x, y;
        SolidBrush br;

        double totalAngle = Double.Parse(ComboDisH.Text);
        double totalNumber = Double.Parse(ComboNoH.Text);;
        double lastAngle;
        double angle;

        // Total mode spreads the angle over the copies: 180 with 4 gives a step of 45 and markers
        // at 0, 45, 90, 135 and 180. Single mode repeats the angle: 30 with 4 gives a last angle
        // of 120 and markers at 0, 30, 60, 90 and 120.
        if (RadioTotalAngle.Checked)
        {
            lastAngle = totalAngle;
            angle = totalAngle / totalNumber;
        }
        else
        {
            lastAngle = totalAngle * totalNumber;
            angle = totalAngle;
        }

        // The angle > 0 test keeps the loop finite. A zero angle draws no markers. In total mode a
        // count of 0 gives an infinite step, so only the marker at 0 is drawn.
        for (double num = 0; angle > 0 && num <= lastAngle; num += angle)
        {
            double cos = Math.Cos(num * angularAdjust);
            double sin = Math.Sin(num * angularAdjust);

            x = center.X + (int)(radius * cos);
            y = center.Y + (int)(radius * sin);

            g.DrawLine(new Pen(Color.DarkGoldenrod), center, new Point(x, y));

			int a = cPreviewPointSize;
			int b = cPreviewPointSize;
			int c = cPreviewPointSize;
			int d = cPreviewPointSize;
			int e = cPreviewPointSize;
			int f = cPreviewPointSize;
			int g1 = cPreviewPointSize;
			int h = cPreviewPointSize;
			// Rotation makes the corner offsets 4*(cos±sin), which turns the square with its
			// radius. At 0 degrees (cos 1, sin 0) every offset is 4, the same as the unrotated
			// square.
			if (this.CheckRoteteObject.Checked)
			{
				a = (int)(Math.Round(cPreviewPointSize * (cos + sin)));
				b = (int)(Math.Round(cPreviewPointSize * (cos - sin)));
				c = (int)(Math.Round(cPreviewPointSize * (cos - sin)));
				d = (int)(Math.Round(cPreviewPointSize * (cos + sin)));
				e = (int)(Math.Round(cPreviewPointSize * (cos + sin)));
				f = (int)(Math.Round(cPreviewPointSize * (cos - sin)));
				g1 = (int)(Math.Round(cPreviewPointSize * (cos - sin)));
				h = (int)(Math.Round(cPreviewPointSize * (cos + sin)));
			}

			pts[0] = new Point(x - a, y + b);
			pts[1] = new Point(x + c, y + d);
			pts[2] = new Point(x + e, y - f);
			pts[3] = new Point(x - g1, y - h);
			// Repeats the first corner to close the polygon.
			pts[4] = pts[0];;

            // The marker at 0 stands for the original: green when it will be deleted, black
            // otherwise. Copies are red.
            if (num == 0)
            {
                br = new SolidBrush(this.CheckBoxDeleteOrigenal.Checked ? Color.Green : Color.Black);
            }
            else
            {
                br = new SolidBrush(Color.Red);
            }

            g.FillPolygon(br, pts);
        }

		// Releases the Graphics obtained from CreateGraphics.
		g.Dispose();
	}

	/// <summary>
	/// Every Invalidate from the option handlers ends up here.
	/// </summary>
	private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		DrawPreview();
	}

	/// <summary>
	/// This and the following option handlers only invalidate the panel, so the preview repaints
	/// with the new setting.
	/// </summary>
	private void CheckRoteteObject_CheckedChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void CheckCounterClockwise_CheckedChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void RadioTotalAngle_CheckedChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void RadioSingleAngle_CheckedChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void ComboNoH_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void ComboDisH_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
		
	}

	private void ComboDisH_Click(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void CheckBoxDeleteOrigenal_CheckedChanged(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void ComboNoH_Click(object sender, System.EventArgs e)
	{
		this.panelPreview.Invalidate();
	}

	private void BtnPickObject_Click(object sender, System.EventArgs e)
	{
	
	}

	private void BtnPickCenter_Click(object sender, System.EventArgs e)
	{
		
	}

	/// <summary>
	/// Runs on every close, Cancel included, so the table always reflects the last dialog. Clear
	/// comes first because Hashtable.Add throws on a key already present. int.Parse throws if a
	/// center box does not hold an integer.
	/// </summary>
	private void DlgPolarCopyer_Closed(object sender, System.EventArgs e)
	{
	    DlgPolarCopyer.ht.Clear();
	    DlgPolarCopyer.ht.Add("NUMBER", this.ComboNoH.Text);
        DlgPolarCopyer.ht.Add("ANGLE", this.ComboDisH.Text);
        DlgPolarCopyer.ht.Add("DELETE_ORIGENAL", this.CheckBoxDeleteOrigenal.Checked);
        DlgPolarCopyer.ht.Add("TOTAL_ANGLE", this.RadioTotalAngle.Checked);
        DlgPolarCopyer.ht.Add("SINGLE_ANGLE", this.RadioSingleAngle.Checked);
        DlgPolarCopyer.ht.Add("ROTATE", this.CheckRoteteObject.Checked);
        DlgPolarCopyer.ht.Add("CLOCKWISE", this.CheckCounterClockwise.Checked);
        DlgPolarCopyer.ht.Add("CENTER_POINT", new Point(int.Parse(this.textBoxCenterX.Text), int.Parse(this.textBoxCenterY.Text)));
	}

	private void BtnHelp_Click(object sender, System.EventArgs e)
	{
		// The help file path is relative to the current directory. The dialog opens at its keyword
		// index entry.
		Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Polar Copyer");
	}
    
    /// <summary>
    /// Validating handler for both combos. Text that is not an integer cancels validation, which
    /// keeps focus in the combo, and the message goes to the main form's status. The range is not
    /// checked, so 0 or negative numbers pass.
    /// </summary>
    private void ComboNumValidate(object sender, System.ComponentModel.CancelEventArgs e)
    {
        string strCtlText = ((ComboBox)sender).Text;
        int temp = 0;
        if (!int.TryParse(strCtlText, out temp))
        {
            e.Cancel = true;
			MainForm.m_MainFoorm.SetStatusInfo("Combobox import must be an intager number", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
        }
        
    }
	}
}
