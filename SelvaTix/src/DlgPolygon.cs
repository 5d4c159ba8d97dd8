/*
 * Collects the settings for a regular polygon (center, radius, number of sides, begin angle,
 * circumscribed flag and explode mode) and shows a small preview of the shape. The OK, Pick,
 * Rectangle and Point + Radius buttons all run SetData, which copies every setting into a static
 * Hashtable. Each of these buttons closes the dialog with a different DialogResult (OK, Abort,
 * Retry or Ignore), so the caller can tell which construction path was chosen and then read the
 * values through getData. Because the table is static, the next dialog opens with the last saved
 * values. Changing the begin angle, the side count or the circumscribed flag invalidates the
 * preview panel, which redraws it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgPolygon.
	/// </summary>
	public class DlgPolygon : System.Windows.Forms.Form
	{
		private Button BtnOK;
		private Button BtnCancel;
		private Button BtnHelp;
		private Label lblPolyNo;
		private NumBoxLib.NumBox textBoxCenterY;
		private NumBoxLib.NumBox textBoxCenterX;
		private Label lblCenter;
        private Button BtnPickCenter;
        private NumBoxLib.NumBox textBoxRadius;
        private Label lblRadius;
        private NumericUpDown numericUpDownPolyNumber;

		/// <summary>
		/// Shared by every instance and empty until the first SetData. SetData always writes all
		/// nine keys, so DoPersistance can cast each one without checking whether it exists.
		/// </summary>
		private static Hashtable HT = new Hashtable();
		/// <summary>
		/// Center passed in by the caller. If it equals Utilities.EmptyPointF and settings have
		/// been saved, the saved center is shown instead.
		/// </summary>
		private PointF m_ptCenter;
        private NumBoxLib.NumBox textBoxBeginAngle;
        private Label lblAngle;
        private Label lblDegree;
        private Panel PanelPreview;
        private CheckBox cbxExplode;
        private RadioButton rbToPolyline;
        private RadioButton rbToLine;
        private CheckBox cbIsCircum;
        private Button btnRect;
        private Button btnPointRadius;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components;

		public DlgPolygon(PointF pt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_ptCenter = pt;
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
            this.components = new System.ComponentModel.Container();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.lblPolyNo = new System.Windows.Forms.Label();
            this.textBoxCenterY = new NumBoxLib.NumBox();
            this.textBoxCenterX = new NumBoxLib.NumBox();
            this.lblCenter = new System.Windows.Forms.Label();
            this.BtnPickCenter = new System.Windows.Forms.Button();
            this.textBoxRadius = new NumBoxLib.NumBox();
            this.lblRadius = new System.Windows.Forms.Label();
            this.numericUpDownPolyNumber = new System.Windows.Forms.NumericUpDown();
            this.textBoxBeginAngle = new NumBoxLib.NumBox();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblDegree = new System.Windows.Forms.Label();
            this.PanelPreview = new System.Windows.Forms.Panel();
            this.cbxExplode = new System.Windows.Forms.CheckBox();
            this.rbToPolyline = new System.Windows.Forms.RadioButton();
            this.rbToLine = new System.Windows.Forms.RadioButton();
            this.cbIsCircum = new System.Windows.Forms.CheckBox();
            this.btnRect = new System.Windows.Forms.Button();
            this.btnPointRadius = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPolyNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOK.Location = new System.Drawing.Point(168, 160);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 12;
            this.BtnOK.Text = "&OK";
            this.toolTip.SetToolTip(this.BtnOK, "Exit dialogbox and accept all settings to create the polygon");
            this.BtnOK.Click += new System.EventHandler(this.SetData);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(248, 160);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 13;
            this.BtnCancel.Text = "&Cancel";
            this.toolTip.SetToolTip(this.BtnCancel, "Exit dialogbox and cancel all changes");
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(328, 160);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(75, 23);
            this.BtnHelp.TabIndex = 14;
            this.BtnHelp.Text = "&Help";
            this.toolTip.SetToolTip(this.BtnHelp, "Call online help");
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // lblPolyNo
            // 
            this.lblPolyNo.Location = new System.Drawing.Point(8, 59);
            this.lblPolyNo.Name = "lblPolyNo";
            this.lblPolyNo.Size = new System.Drawing.Size(72, 16);
            this.lblPolyNo.TabIndex = 11;
            this.lblPolyNo.Text = "Poly Number";
            // 
            // textBoxCenterY
            // 
            this.textBoxCenterY.Location = new System.Drawing.Point(112, 8);
            this.textBoxCenterY.Name = "textBoxCenterY";
            this.textBoxCenterY.Size = new System.Drawing.Size(64, 20);
            this.textBoxCenterY.TabIndex = 1;
            this.textBoxCenterY.Text = "0.0";
            this.toolTip.SetToolTip(this.textBoxCenterY, "Y-coordination value");
            // 
            // textBoxCenterX
            // 
            this.textBoxCenterX.Location = new System.Drawing.Point(48, 8);
            this.textBoxCenterX.Name = "textBoxCenterX";
            this.textBoxCenterX.Size = new System.Drawing.Size(56, 20);
            this.textBoxCenterX.TabIndex = 0;
            this.textBoxCenterX.Text = "0.0";
            this.toolTip.SetToolTip(this.textBoxCenterX, "X-coordination value");
            // 
            // lblCenter
            // 
            this.lblCenter.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblCenter.Location = new System.Drawing.Point(8, 11);
            this.lblCenter.Name = "lblCenter";
            this.lblCenter.Size = new System.Drawing.Size(40, 16);
            this.lblCenter.TabIndex = 41;
            this.lblCenter.Text = "Center:";
            // 
            // BtnPickCenter
            // 
            this.BtnPickCenter.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BtnPickCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnPickCenter.Location = new System.Drawing.Point(184, 5);
            this.BtnPickCenter.Name = "BtnPickCenter";
            this.BtnPickCenter.Size = new System.Drawing.Size(64, 24);
            this.BtnPickCenter.TabIndex = 2;
            this.BtnPickCenter.Text = "Pick >";
            this.toolTip.SetToolTip(this.BtnPickCenter, "Pick polygon center point on the screen");
            this.BtnPickCenter.MouseLeave += new System.EventHandler(this.BtnPickCenter_MouseLeave);
            this.BtnPickCenter.Click += new System.EventHandler(this.SetData);
            this.BtnPickCenter.MouseEnter += new System.EventHandler(this.BtnPickCenter_MouseEnter);
            // 
            // textBoxRadius
            // 
            this.textBoxRadius.Location = new System.Drawing.Point(48, 32);
            this.textBoxRadius.Name = "textBoxRadius";
            this.textBoxRadius.Size = new System.Drawing.Size(56, 20);
            this.textBoxRadius.TabIndex = 3;
            this.textBoxRadius.Text = "100.0";
            this.toolTip.SetToolTip(this.textBoxRadius, "Polygon base circle radius");
            // 
            // lblRadius
            // 
            this.lblRadius.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblRadius.Location = new System.Drawing.Point(8, 34);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(40, 16);
            this.lblRadius.TabIndex = 50;
            this.lblRadius.Text = "Radius:";
            // 
            // numericUpDownPolyNumber
            // 
            this.numericUpDownPolyNumber.Location = new System.Drawing.Point(80, 56);
            this.numericUpDownPolyNumber.Maximum = (new decimal(new int[] {
            1000,
            0,
            0,
            0}));
            this.numericUpDownPolyNumber.Minimum = (new decimal(new int[] {
            3,
            0,
            0,
            0}));
            this.numericUpDownPolyNumber.Name = "numericUpDownPolyNumber";
            this.numericUpDownPolyNumber.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPolyNumber.TabIndex = 5;
            this.toolTip.SetToolTip(this.numericUpDownPolyNumber, "Number of polygon segments");
            this.numericUpDownPolyNumber.Value = (new decimal(new int[] {
            3,
            0,
            0,
            0}));
            this.numericUpDownPolyNumber.ValueChanged += new System.EventHandler(this.numericUpDownPolyNumber_ValueChanged);
            // 
            // textBoxBeginAngle
            // 
            this.textBoxBeginAngle.Location = new System.Drawing.Point(80, 80);
            this.textBoxBeginAngle.Name = "textBoxBeginAngle";
            this.textBoxBeginAngle.Size = new System.Drawing.Size(64, 20);
            this.textBoxBeginAngle.TabIndex = 6;
            this.textBoxBeginAngle.Text = "0.0";
            this.toolTip.SetToolTip(this.textBoxBeginAngle, "Start angle of the polygon");
            this.textBoxBeginAngle.TextChanged += new System.EventHandler(this.textBoxBeginAngle_TextChanged);
            // 
            // lblAngle
            // 
            this.lblAngle.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblAngle.Location = new System.Drawing.Point(8, 83);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(72, 16);
            this.lblAngle.TabIndex = 53;
            this.lblAngle.Text = "Begin Angle";
            // 
            // lblDegree
            // 
            this.lblDegree.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblDegree.Location = new System.Drawing.Point(149, 83);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(56, 16);
            this.lblDegree.TabIndex = 54;
            this.lblDegree.Text = "(Degree)";
            // 
            // PanelPreview
            // 
            this.PanelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PanelPreview.Location = new System.Drawing.Point(256, 8);
            this.PanelPreview.Name = "PanelPreview";
            this.PanelPreview.Size = new System.Drawing.Size(144, 144);
            this.PanelPreview.TabIndex = 55;
            this.toolTip.SetToolTip(this.PanelPreview, "Preview canvas");
            this.PanelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelPreview_Paint);
            // 
            // cbxExplode
            // 
            this.cbxExplode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbxExplode.Location = new System.Drawing.Point(8, 104);
            this.cbxExplode.Name = "cbxExplode";
            this.cbxExplode.Size = new System.Drawing.Size(80, 24);
            this.cbxExplode.TabIndex = 7;
            this.cbxExplode.Text = "Explode To";
            this.toolTip.SetToolTip(this.cbxExplode, "Split polygon into segments");
            this.cbxExplode.CheckedChanged += new System.EventHandler(this.cbxExplode_CheckedChanged);
            // 
            // rbToPolyline
            // 
            this.rbToPolyline.Checked = true;
            this.rbToPolyline.Enabled = false;
            this.rbToPolyline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbToPolyline.Location = new System.Drawing.Point(104, 104);
            this.rbToPolyline.Name = "rbToPolyline";
            this.rbToPolyline.Size = new System.Drawing.Size(64, 24);
            this.rbToPolyline.TabIndex = 8;
            this.rbToPolyline.TabStop = true;
            this.rbToPolyline.Text = "Polyline";
            this.toolTip.SetToolTip(this.rbToPolyline, "Create polygon as a closed polyline");
            // 
            // rbToLine
            // 
            this.rbToLine.Enabled = false;
            this.rbToLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbToLine.Location = new System.Drawing.Point(168, 104);
            this.rbToLine.Name = "rbToLine";
            this.rbToLine.Size = new System.Drawing.Size(48, 24);
            this.rbToLine.TabIndex = 9;
            this.rbToLine.Text = "Line";
            this.toolTip.SetToolTip(this.rbToLine, "Create polygon as several line segments");
            // 
            // cbIsCircum
            // 
            this.cbIsCircum.Checked = true;
            this.cbIsCircum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIsCircum.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbIsCircum.Location = new System.Drawing.Point(112, 32);
            this.cbIsCircum.Name = "cbIsCircum";
            this.cbIsCircum.Size = new System.Drawing.Size(96, 24);
            this.cbIsCircum.TabIndex = 4;
            this.cbIsCircum.Text = "Is Circumscrible";
            this.toolTip.SetToolTip(this.cbIsCircum, "Base circle circumscrible or inscrible");
            this.cbIsCircum.CheckStateChanged += new System.EventHandler(this.cbIsCircum_CheckStateChanged);
            // 
            // btnRect
            // 
            this.btnRect.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRect.Location = new System.Drawing.Point(8, 128);
            this.btnRect.Name = "btnRect";
            this.btnRect.Size = new System.Drawing.Size(114, 24);
            this.btnRect.TabIndex = 10;
            this.btnRect.Text = "Rectangle >";
            this.toolTip.SetToolTip(this.btnRect, "Construct polygon with rectangle");
            this.btnRect.MouseLeave += new System.EventHandler(this.btnRect_MouseLeave);
            this.btnRect.Click += new System.EventHandler(this.SetData);
            this.btnRect.MouseEnter += new System.EventHandler(this.btnRect_MouseEnter);
            // 
            // btnPointRadius
            // 
            this.btnPointRadius.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnPointRadius.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPointRadius.Location = new System.Drawing.Point(128, 128);
            this.btnPointRadius.Name = "btnPointRadius";
            this.btnPointRadius.Size = new System.Drawing.Size(120, 24);
            this.btnPointRadius.TabIndex = 11;
            this.btnPointRadius.Tag = "";
            this.btnPointRadius.Text = "Point + Radius >";
            this.toolTip.SetToolTip(this.btnPointRadius, "Construct polygon with point, radius and start angle");
            this.btnPointRadius.MouseLeave += new System.EventHandler(this.btnPointRadius_MouseLeave);
            this.btnPointRadius.Click += new System.EventHandler(this.SetData);
            this.btnPointRadius.MouseEnter += new System.EventHandler(this.btnPointRadius_MouseEnter);
            // 
            // DlgPolygon
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(410, 192);
            this.Controls.Add(this.btnPointRadius);
            this.Controls.Add(this.btnRect);
            this.Controls.Add(this.cbIsCircum);
            this.Controls.Add(this.rbToLine);
            this.Controls.Add(this.rbToPolyline);
            this.Controls.Add(this.cbxExplode);
            this.Controls.Add(this.PanelPreview);
            this.Controls.Add(this.lblDegree);
            this.Controls.Add(this.textBoxBeginAngle);
            this.Controls.Add(this.lblAngle);
            this.Controls.Add(this.numericUpDownPolyNumber);
            this.Controls.Add(this.textBoxRadius);
            this.Controls.Add(this.textBoxCenterY);
            this.Controls.Add(this.textBoxCenterX);
            this.Controls.Add(this.lblRadius);
            this.Controls.Add(this.BtnPickCenter);
            this.Controls.Add(this.lblCenter);
            this.Controls.Add(this.lblPolyNo);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgPolygon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Construct Polygon";
            this.Load += new System.EventHandler(this.DlgPolygon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPolyNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Runs before the dialog is first shown, so the controls are filled before the first
		/// preview paint.
		/// </summary>
		private void DlgPolygon_Load(object sender, System.EventArgs e)
		{
			DoPersistance();
		}

        private void PanelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawPreview();
        }

        /// <summary>
        /// Draws on a Graphics from CreateGraphics, not on the one in the paint event arguments.
        /// The preview ignores the radius and center boxes: it always fits the shape to the panel,
        /// using half the inset height as the radius. For example, an inset height of 136 gives a
        /// radius of 68.
        /// </summary>
        private void DrawPreview()
        {
            int gap = 4;
            Rectangle rec = PanelPreview.ClientRectangle;
            // gap / 2 is 2 in integer math, so the drawing area shrinks by 2 pixels on each side.
            rec.Inflate(-gap / 2, -gap / 2);
            Graphics g = PanelPreview.CreateGraphics();
            Point ptCenter = new Point(rec.Left+ rec.Width / 2, rec.Top + rec.Height / 2);
            Pen pen = new Pen(Color.Red);
            g.DrawLine(pen, new Point(ptCenter.X - gap, ptCenter.Y), new Point(ptCenter.X + gap, ptCenter.Y));
            g.DrawLine(pen, new Point(ptCenter.X, ptCenter.Y - gap), new Point(ptCenter.X, ptCenter.Y + gap));

            pen.Color = Color.Black;

            Hashtable htData = new System.Collections.Hashtable();
            htData["X"] = "" + ptCenter.X;
            htData["Y"] = "" + ptCenter.Y;
            htData["RADIUS"] = "" + rec.Height / 2;
            // Always true here, so the vertices are the same whether or not the box is ticked. The
            // checkbox only changes the blue circle and the arrow's target.
            htData["IS_CIRCUM"] = true;
            htData["POLY_NO"] = numericUpDownPolyNumber.Value;
            // The raw text is passed on as it stands. The TextChanged handler has already undone
            // any edit that failed to convert to a number.
            htData["BEGIN_ANGLE"] = "" + textBoxBeginAngle.Text;

            ArrayList ptVertexAL = Utilities.CreatePolygonVertex(htData);

            PointF[] pts = Utilities.ConvertAL2Array(ptVertexAL);
            g.DrawLines(pen, pts);

            pen.Color = Color.Blue;
            // In circumscribed mode the radius arrow points at the second vertex, which lies on
            // the circle.
            PointF ptTarget = pts[1];
            if (cbIsCircum.Checked)
            {
                g.DrawEllipse(pen, rec);
            }
            else
            {
                PointF pt1 = pts[0];
                PointF pt2 = pts[pts.Length - 2];
                // Otherwise the arrow ends at the midpoint of the first vertex and the
                // second-to-last vertex. The blue circle is centered on the panel center, with its
                // radius equal to the distance to that midpoint.
                ptTarget = Utilities.CenterOfTwoPoints(pt1, pt2);
                double r = Utilities.DistanceOfTwoPoints(ptCenter, ptTarget, false);
                rec = Rectangle.Empty;
                rec.X = (int)(ptCenter.X - r);
                rec.Y = (int)(ptCenter.Y - r);
                rec.Height = rec.Width = (int)(r * 2);
                g.DrawEllipse(pen, rec);
            }

            pen.Color = Color.Brown;
            pen.DashStyle = DashStyle.Solid;
            Dimension dim = new Dimension();
            // Dimension is used here only to give the pen an arrowhead at its end, so the brown
            // line shows as a radius arrow.
            dim.GetStandardLineCap(ref pen, LineCap.NoAnchor, LineCap.ArrowAnchor, Point.Empty, Point.Empty, false, true, false, false);
            g.DrawLine(pen, ptCenter, Point.Round(ptTarget));

            pen.Dispose();
            g.Dispose();
        }

		/// <summary>
		/// On the first open only the center boxes are filled, and every other control keeps its
		/// designer default. Later opens restore all the saved fields.
		/// </summary>
		private void DoPersistance()
		{
			if (HT.Count == 0)
			{
				textBoxCenterX.Text = "" + m_ptCenter.X;
				textBoxCenterY.Text = "" + m_ptCenter.Y;
			}
			else
			{
				if (m_ptCenter == Utilities.EmptyPointF)
				{
					textBoxCenterX.Text = (string)HT["X"];
					textBoxCenterY.Text = (string)HT["Y"];
				}
				else
				{
					textBoxCenterX.Text = "" + m_ptCenter.X;
					textBoxCenterY.Text = "" + m_ptCenter.Y;
				}

				textBoxRadius.Text = (string)HT["RADIUS"];
				cbIsCircum.Checked = (bool)HT["IS_CIRCUM"];
				numericUpDownPolyNumber.Value = (decimal)HT["POLY_NO"];
				textBoxBeginAngle.Text = (string)HT["BEGIN_ANGLE"];
                cbxExplode.Checked = (bool)HT["IS_EXPLODE"];
                rbToPolyline.Enabled = (bool)HT["POLYLINE_ABLE"];
                rbToLine.Enabled = (bool)HT["POLYLINE_ABLE"];
                rbToPolyline.Checked = (bool)HT["IS_POLYLINE"];
                rbToLine.Checked = !((bool)HT["IS_POLYLINE"]);
			}
		}

        private void SetData()
		{
			// The table is cleared before being refilled. A caller still holding the table from
			// getData sees the new values in place.
			HT.Clear();
			HT["X"] = textBoxCenterX.Text;
			HT["Y"] = textBoxCenterY.Text;
			HT["RADIUS"] = textBoxRadius.Text;
			HT["IS_CIRCUM"] = cbIsCircum.Checked;
			HT["POLY_NO"] = numericUpDownPolyNumber.Value;
			HT["BEGIN_ANGLE"] = textBoxBeginAngle.Text;
			HT["IS_EXPLODE"] = cbxExplode.Checked;
			HT["IS_POLYLINE"] = rbToPolyline.Checked;
			HT["POLYLINE_ABLE"] = rbToPolyline.Enabled;
		}

        /// <summary>
        /// The boxes are greyed out only while the pointer is over the button, and MouseLeave
        /// enables them again.
        /// </summary>
        private void btnRect_MouseEnter(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = false;
            textBoxCenterY.Enabled = false;
            textBoxRadius.Enabled = false;
        }

        private void btnRect_MouseLeave(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = true;
            textBoxCenterY.Enabled = true;
            textBoxRadius.Enabled = true;
        }

        private void btnPointRadius_MouseEnter(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = false;
            textBoxCenterY.Enabled = false;
            textBoxRadius.Enabled = false;
            textBoxBeginAngle.Enabled = false;
        }

        private void btnPointRadius_MouseLeave(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = true;
            textBoxCenterY.Enabled = true;
            textBoxRadius.Enabled = true;
            textBoxBeginAngle.Enabled = true;
        }

        private void BtnPickCenter_MouseEnter(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = false;
            textBoxCenterY.Enabled = false;
        }

        private void BtnPickCenter_MouseLeave(object sender, System.EventArgs e)
        {
            textBoxCenterX.Enabled = true;
            textBoxCenterY.Enabled = true;
        }

        /// <summary>
        /// Convert.ToSingle throws on text that is not a number, including empty text. In that case
        /// Undo reverts the last edit, so clearing the box or typing a letter is rolled back.
        /// </summary>
        private void textBoxBeginAngle_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                Convert.ToSingle(textBoxBeginAngle.Text);
            }
            catch (Exception ex)
            {
                ex.ToString();
                textBoxBeginAngle.Undo();
            }

            PanelPreview.Invalidate();
        }

        private void numericUpDownPolyNumber_ValueChanged(object sender, System.EventArgs e)
        {
            PanelPreview.Invalidate();
        }

        private void cbIsCircum_CheckStateChanged(object sender, System.EventArgs e)
        {
            PanelPreview.Invalidate();
        }

        private void cbxExplode_CheckedChanged(object sender, System.EventArgs e)
        {
            // The Polyline and Line choices are enabled only while Explode is checked. Their
            // enabled state is saved as POLYLINE_ABLE.
            rbToPolyline.Enabled = rbToLine.Enabled = cbxExplode.Checked;
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "Help\\SelvaTix.chm", System.Windows.Forms.HelpNavigator.KeywordIndex, "Dialogbox Polygon");
        }
		/// <summary>
		/// Returns the shared static table itself, so its contents change the next time any
		/// instance calls SetData.
		/// </summary>
		public Hashtable getData()
		{
			return HT;
		}

        /// <summary>
        /// Wired to four buttons. The click handler saves the values, and the button's DialogResult
        /// then closes the form.
        /// </summary>
        private void SetData(object sender, System.EventArgs e)
        {
            SetData();
        }
    }
}
