/*
 * Collects two corner points, column and row counts, fixed cell sizes and dynamic-size flags for a
 * table, draws a schematic preview, and enables OK and Create only when the points give a large
 * enough grid. Values are kept in a static Hashtable shared by every instance: the constructor
 * restores from it, closing the form rewrites it through SetData, and callers read it through
 * GetData. The Window, Create and Pick buttons carry distinct DialogResult values (Abort, Yes,
 * Retry, Ignore), so a modal caller can tell which one closed the dialog. SetOKbtnState recomputes
 * the derived cell sizes whenever a point, count or checkbox changes.
 */
namespace SelvaTix
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// This class is used to construct table
	/// </summary>
	public class DlgTable : Form, IWinForm
	{
		private Button BtnCancel;
		private Button BtnOK;
		private Panel panelPreview;
		private GroupBox groupBox2;
		private GroupBox groupBox4;
		private Button btnPickFirstPoint;
		private Label label2;
		private Label label3;
		private Button btnPickSecondPoint;
		private NumBoxLib.NumBox textBoxFirstPointX;
		private NumBoxLib.NumBox textBoxFirstPointY;
		private NumBoxLib.NumBox textBoxSecondPointY;
		private NumBoxLib.NumBox textBoxSecondPointX;
		private System.ComponentModel.IContainer components = null;
		private Button BtnHelp;
		private Label label1;
		private Label label4;
		private Label label5;
		private Label label6;
		private Panel panelRow;
		private NumericUpDown nudRowHeight;
		private NumericUpDown nudColumnWidth;
		private NumericUpDown nudRowNumber;
		private NumericUpDown nudColumnNumber;
		private Panel panelColumn;
		private ToolTip toolTip;
		private Button btnWindow;
		private NumBoxLib.NumBox textBoxColumnWidth;
		private System.Windows.Forms.CheckBox chbDynamicWidth;
		private NumBoxLib.NumBox textBoxRowHeight;
		private System.Windows.Forms.CheckBox chbDynamicHeight;
		private Button BtnCreate;
		/// <summary>
		/// Static, so it outlives each dialog and carries the last closed state into the next one;
		/// SetData clears and refills it.
		/// </summary>
		private static Hashtable HT = new Hashtable();					// hash table
		/// <summary>
		/// Used only when a Dynamic checkbox is checked, and compared after dividing by the global
		/// unit.
		/// </summary>
		private float MIN_WIDTH = 100;									// Minimum width in centemeter
		private float MIN_HEIGHT = 10;									// Minimum height in centemeter

		public DlgTable()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The order matters: DoPersistance first restores the last saved values, then any point
		/// that differs from Utilities.EmptyPointF overrides both the text boxes and the table.
		/// Each assignment raises TextChanged, which reruns SetOKbtnState.
		/// </summary>
		public DlgTable(PointF ptFirst, PointF ptSecond)
		{
			InitializeComponent();
			DoPersistance();
			if (ptFirst != Utilities.EmptyPointF)
			{
				HT["FIRST_POINT_X"] = textBoxFirstPointX.Text = string.Empty + ptFirst.X;
				HT["FIRST_POINT_Y"] = textBoxFirstPointY.Text = string.Empty + ptFirst.Y;
			}
			if (ptSecond != Utilities.EmptyPointF)
			{
				HT["SECOND_POINT_X"] = textBoxSecondPointX.Text = string.Empty + ptSecond.X;
				HT["SECOND_POINT_Y"] = textBoxSecondPointY.Text = string.Empty + ptSecond.Y;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chbDynamicHeight = new System.Windows.Forms.CheckBox();
			this.textBoxRowHeight = new NumBoxLib.NumBox();
			this.chbDynamicWidth = new System.Windows.Forms.CheckBox();
			this.panelRow = new System.Windows.Forms.Panel();
			this.nudRowHeight = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.nudColumnWidth = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.nudRowNumber = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.nudColumnNumber = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.panelColumn = new System.Windows.Forms.Panel();
			this.textBoxColumnWidth = new NumBoxLib.NumBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnPickSecondPoint = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnPickFirstPoint = new System.Windows.Forms.Button();
			this.textBoxFirstPointX = new NumBoxLib.NumBox();
			this.textBoxFirstPointY = new NumBoxLib.NumBox();
			this.textBoxSecondPointY = new NumBoxLib.NumBox();
			this.textBoxSecondPointX = new NumBoxLib.NumBox();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.btnWindow = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.BtnCreate = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRowHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudColumnWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRowNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudColumnNumber)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(185, 262);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 15;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(105, 262);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 14;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// panelPreview
			// 
			this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(211, 8);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(128, 128);
			this.panelPreview.TabIndex = 33;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chbDynamicHeight);
			this.groupBox2.Controls.Add(this.textBoxRowHeight);
			this.groupBox2.Controls.Add(this.chbDynamicWidth);
			this.groupBox2.Controls.Add(this.panelRow);
			this.groupBox2.Controls.Add(this.nudRowHeight);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.nudColumnWidth);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.nudRowNumber);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.nudColumnNumber);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.panelColumn);
			this.groupBox2.Controls.Add(this.textBoxColumnWidth);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 141);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(333, 114);
			this.groupBox2.TabIndex = 45;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Column && Row Settings";
			// 
			// chbDynamicHeight
			// 
			this.chbDynamicHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbDynamicHeight.Location = new System.Drawing.Point(222, 86);
			this.chbDynamicHeight.Name = "chbDynamicHeight";
			this.chbDynamicHeight.Size = new System.Drawing.Size(104, 15);
			this.chbDynamicHeight.TabIndex = 12;
			this.chbDynamicHeight.Text = "Dynamic Height";
			this.toolTip.SetToolTip(this.chbDynamicHeight, "Fixed or calculate cell height");
			this.chbDynamicHeight.CheckedChanged += new System.EventHandler(this.checkBoxDynamicHeight_CheckedChanged);
			// 
			// textBoxRowHeight
			// 
			this.textBoxRowHeight.Location = new System.Drawing.Point(158, 83);
			this.textBoxRowHeight.Name = "textBoxRowHeight";
			this.textBoxRowHeight.ReadOnly = true;
			this.textBoxRowHeight.Size = new System.Drawing.Size(56, 20);
			this.textBoxRowHeight.TabIndex = 55;
			this.textBoxRowHeight.Text = "0.0";
			this.toolTip.SetToolTip(this.textBoxRowHeight, "Calculated by first-second point");
			// 
			// chbDynamicWidth
			// 
			this.chbDynamicWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbDynamicWidth.Location = new System.Drawing.Point(222, 43);
			this.chbDynamicWidth.Name = "chbDynamicWidth";
			this.chbDynamicWidth.Size = new System.Drawing.Size(104, 15);
			this.chbDynamicWidth.TabIndex = 9;
			this.chbDynamicWidth.Text = "Dynamic Width";
			this.toolTip.SetToolTip(this.chbDynamicWidth, "Fixed or calculate cell width");
			this.chbDynamicWidth.CheckedChanged += new System.EventHandler(this.chbDynamicWidth_CheckedChanged);
			// 
			// panelRow
			// 
			this.panelRow.Location = new System.Drawing.Point(6, 81);
			this.panelRow.Name = "panelRow";
			this.panelRow.Size = new System.Drawing.Size(24, 24);
			this.panelRow.TabIndex = 14;
			// 
			// nudRowHeight
			// 
			this.nudRowHeight.Location = new System.Drawing.Point(96, 84);
			this.nudRowHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudRowHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudRowHeight.Name = "nudRowHeight";
			this.nudRowHeight.Size = new System.Drawing.Size(56, 20);
			this.nudRowHeight.TabIndex = 11;
			this.toolTip.SetToolTip(this.nudRowHeight, "Fixed cell height");
			this.nudRowHeight.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(94, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 19);
			this.label5.TabIndex = 11;
			this.label5.Text = "Cell Height:";
			// 
			// nudColumnWidth
			// 
			this.nudColumnWidth.Location = new System.Drawing.Point(96, 40);
			this.nudColumnWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nudColumnWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudColumnWidth.Name = "nudColumnWidth";
			this.nudColumnWidth.Size = new System.Drawing.Size(56, 20);
			this.nudColumnWidth.TabIndex = 8;
			this.toolTip.SetToolTip(this.nudColumnWidth, "Fixed cell width");
			this.nudColumnWidth.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(94, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 19);
			this.label6.TabIndex = 9;
			this.label6.Text = "Cell Width:";
			// 
			// nudRowNumber
			// 
			this.nudRowNumber.Location = new System.Drawing.Point(34, 83);
			this.nudRowNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudRowNumber.Name = "nudRowNumber";
			this.nudRowNumber.Size = new System.Drawing.Size(56, 20);
			this.nudRowNumber.TabIndex = 10;
			this.nudRowNumber.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.nudRowNumber.ValueChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(31, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 19);
			this.label4.TabIndex = 7;
			this.label4.Text = "Number:";
			// 
			// nudColumnNumber
			// 
			this.nudColumnNumber.Location = new System.Drawing.Point(34, 39);
			this.nudColumnNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudColumnNumber.Name = "nudColumnNumber";
			this.nudColumnNumber.Size = new System.Drawing.Size(56, 20);
			this.nudColumnNumber.TabIndex = 7;
			this.nudColumnNumber.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.nudColumnNumber.ValueChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(31, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 19);
			this.label1.TabIndex = 5;
			this.label1.Text = "Number:";
			// 
			// panelColumn
			// 
			this.panelColumn.Location = new System.Drawing.Point(7, 37);
			this.panelColumn.Name = "panelColumn";
			this.panelColumn.Size = new System.Drawing.Size(24, 24);
			this.panelColumn.TabIndex = 15;
			// 
			// textBoxColumnWidth
			// 
			this.textBoxColumnWidth.Location = new System.Drawing.Point(158, 40);
			this.textBoxColumnWidth.Name = "textBoxColumnWidth";
			this.textBoxColumnWidth.ReadOnly = true;
			this.textBoxColumnWidth.Size = new System.Drawing.Size(56, 20);
			this.textBoxColumnWidth.TabIndex = 53;
			this.textBoxColumnWidth.Text = "0.0";
			this.toolTip.SetToolTip(this.textBoxColumnWidth, "Calculated by first-second point");
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnPickSecondPoint);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.btnPickFirstPoint);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(8, 15);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(193, 121);
			this.groupBox4.TabIndex = 47;
			this.groupBox4.TabStop = false;
			// 
			// btnPickSecondPoint
			// 
			this.btnPickSecondPoint.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.btnPickSecondPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPickSecondPoint.Location = new System.Drawing.Point(136, 87);
			this.btnPickSecondPoint.Name = "btnPickSecondPoint";
			this.btnPickSecondPoint.Size = new System.Drawing.Size(48, 23);
			this.btnPickSecondPoint.TabIndex = 6;
			this.btnPickSecondPoint.Text = "Pick >";
			this.btnPickSecondPoint.MouseLeave += new System.EventHandler(this.btnPickSecondPoint_MouseLeave);
			this.btnPickSecondPoint.Click += new System.EventHandler(this.btnPickSecondPoint_Click);
			this.btnPickSecondPoint.MouseEnter += new System.EventHandler(this.btnPickSecondPoint_MouseEnter);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 19);
			this.label3.TabIndex = 3;
			this.label3.Text = "Second Point:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 19);
			this.label2.TabIndex = 2;
			this.label2.Text = "First Point:";
			// 
			// btnPickFirstPoint
			// 
			this.btnPickFirstPoint.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnPickFirstPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPickFirstPoint.Location = new System.Drawing.Point(136, 39);
			this.btnPickFirstPoint.Name = "btnPickFirstPoint";
			this.btnPickFirstPoint.Size = new System.Drawing.Size(48, 23);
			this.btnPickFirstPoint.TabIndex = 3;
			this.btnPickFirstPoint.Text = "Pick >";
			this.btnPickFirstPoint.MouseLeave += new System.EventHandler(this.btnPickFirstPoint_MouseLeave);
			this.btnPickFirstPoint.Click += new System.EventHandler(this.btnPickFirstPoint_Click);
			this.btnPickFirstPoint.MouseEnter += new System.EventHandler(this.btnPickFirstPoint_MouseEnter);
			// 
			// textBoxFirstPointX
			// 
			this.textBoxFirstPointX.Location = new System.Drawing.Point(17, 56);
			this.textBoxFirstPointX.Name = "textBoxFirstPointX";
			this.textBoxFirstPointX.Size = new System.Drawing.Size(56, 20);
			this.textBoxFirstPointX.TabIndex = 1;
			this.textBoxFirstPointX.Text = "0.0";
			this.textBoxFirstPointX.TextChanged += new System.EventHandler(this.SetOKbtnState);
			// 
			// textBoxFirstPointY
			// 
			this.textBoxFirstPointY.Location = new System.Drawing.Point(80, 56);
			this.textBoxFirstPointY.Name = "textBoxFirstPointY";
			this.textBoxFirstPointY.Size = new System.Drawing.Size(56, 20);
			this.textBoxFirstPointY.TabIndex = 2;
			this.textBoxFirstPointY.Text = "0.0";
			this.textBoxFirstPointY.TextChanged += new System.EventHandler(this.SetOKbtnState);
			// 
			// textBoxSecondPointY
			// 
			this.textBoxSecondPointY.Location = new System.Drawing.Point(80, 104);
			this.textBoxSecondPointY.Name = "textBoxSecondPointY";
			this.textBoxSecondPointY.Size = new System.Drawing.Size(56, 20);
			this.textBoxSecondPointY.TabIndex = 5;
			this.textBoxSecondPointY.Text = "0.0";
			this.textBoxSecondPointY.TextChanged += new System.EventHandler(this.SetOKbtnState);
			// 
			// textBoxSecondPointX
			// 
			this.textBoxSecondPointX.Location = new System.Drawing.Point(17, 104);
			this.textBoxSecondPointX.Name = "textBoxSecondPointX";
			this.textBoxSecondPointX.Size = new System.Drawing.Size(56, 20);
			this.textBoxSecondPointX.TabIndex = 4;
			this.textBoxSecondPointX.Text = "0.0";
			this.textBoxSecondPointX.TextChanged += new System.EventHandler(this.SetOKbtnState);
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(265, 262);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 16;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// btnWindow
			// 
			this.btnWindow.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnWindow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnWindow.Location = new System.Drawing.Point(18, 11);
			this.btnWindow.Name = "btnWindow";
			this.btnWindow.Size = new System.Drawing.Size(69, 23);
			this.btnWindow.TabIndex = 0;
			this.btnWindow.Text = "Window >";
			this.btnWindow.MouseLeave += new System.EventHandler(this.btnWindow_MouseLeave);
			this.btnWindow.MouseEnter += new System.EventHandler(this.btnWindow_MouseEnter);
			// 
			// BtnCreate
			// 
			this.BtnCreate.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.BtnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCreate.Location = new System.Drawing.Point(8, 262);
			this.BtnCreate.Name = "BtnCreate";
			this.BtnCreate.Size = new System.Drawing.Size(75, 23);
			this.BtnCreate.TabIndex = 13;
			this.BtnCreate.Text = "&Create";
			this.toolTip.SetToolTip(this.BtnCreate, "Set table position dynamicly");
			this.BtnCreate.MouseLeave += new System.EventHandler(this.BtnCreate_MouseLeave);
			this.BtnCreate.MouseEnter += new System.EventHandler(this.BtnCreate_MouseEnter);
			// 
			// DlgTable
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(350, 293);
			this.Controls.Add(this.BtnCreate);
			this.Controls.Add(this.btnWindow);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.textBoxSecondPointY);
			this.Controls.Add(this.textBoxSecondPointX);
			this.Controls.Add(this.textBoxFirstPointY);
			this.Controls.Add(this.textBoxFirstPointX);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgTable";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Construct Table";
			this.Closed += new System.EventHandler(this.DlgConstructTable_Closed);
			this.Load += new System.EventHandler(this.DlgConstructTable_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRowHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudColumnWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRowNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudColumnNumber)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void DlgConstructTable_Load(object sender, EventArgs e)
		{
			// Evaluates the button state once for the initial values, because TextChanged only
			// fires when a text actually changes.
			SetOKbtnState(null, null);
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
			DrawPreview();
		}


		/// <summary>
		/// Event handle be raised when value changed; the cell sizes and buttons follow the counts.
		/// </summary>
		private void RefreshPreview(object sender, EventArgs e)
		{
			// Invalidate triggers the Paint handler, which redraws through DrawPreview; the
			// derived sizes depend on the counts, so the buttons are re-evaluated as well.
			panelPreview.Invalidate();
			SetOKbtnState(sender, e);
		}

		/// <summary>
		/// Return user's information
		/// </summary>
		/// <returns>user's information encapusulated in Hashtable</returns>
		public Hashtable GetData()
		{
			return HT;
		}

		/// <summary>
		/// The preview uses two more rows than the count, matching the +2 in SetOKbtnState. The
		/// column and row icons have no Paint handler of their own, so they are redrawn only when
		/// the preview panel paints.
		/// </summary>
		private void DrawPreview()
		{
			using (Graphics g = panelPreview.CreateGraphics())
			{
				Rectangle rect = panelPreview.ClientRectangle;
				rect.Inflate(-3, -3);
				int nRow = (int)nudRowNumber.Value + 2;
				int nColumn = (int)nudColumnNumber.Value;
				// Integer division drops the remainder: for example, a 118-pixel-wide rectangle
				// with 3 columns gives w = 39, so the last column absorbs the extra 1 pixel.
				int w = rect.Width / nColumn;
				float h = 1.0f * rect.Height / nRow;
				using (Pen pen = new Pen(Color.Blue, 1f))
				{
					g.DrawRectangle(pen, rect);

					// Vertical dividers start at y = h, so the top row spans the full width; the
					// first line plus nColumn - 2 more gives nColumn - 1 dividers.
					Point sp = rect.Location;
					sp.Offset(w, (int)h);
					Point ep = sp;
					ep.Y = rect.Bottom;
					g.DrawLine(pen, sp, ep);
					for (int i = 0; i < nColumn - 2; i++)
					{
						sp.Offset(w, 0);
						ep.Offset(w, 0);
						g.DrawLine(pen, sp, ep);
					}

					// Horizontal dividers fall at rounded multiples of the float row height,
					// giving nRow - 1 lines without cumulative drift.
					Point spy = rect.Location;
					spy.Offset(0, (int)Math.Round(h));
					Point epy = spy;
					epy.X = rect.Right;
					g.DrawLine(pen, spy, epy);
					for (int i = 0; i < nRow - 2; i++)
					{
						spy.Y = (int)(Math.Round(h * (i + 2)));
						epy.Y = (int)(Math.Round(h * (i + 2)));
						g.DrawLine(pen, spy, epy);
					}
				}

			}

			// Each icon is its inset rectangle cut into thirds by two lines.
			using (Graphics g = panelColumn.CreateGraphics())
			{
				Rectangle rect = panelColumn.ClientRectangle;
				rect.Inflate(-3, -3);
				using (Pen pen = new Pen(Color.Red, 1f))
				{
					g.DrawRectangle(pen, rect);

					int w = rect.Width / 3;
					Point sp = rect.Location;
					sp.Offset(w, 0);
					Point ep = sp;
					ep.Y = rect.Bottom;
					g.DrawLine(pen, sp, ep);
					sp.Offset(w, 0);
					ep.Offset(w, 0);
					g.DrawLine(pen, sp, ep);
				}
			}

			using (Graphics g = panelRow.CreateGraphics())
			{
				Rectangle rect = panelRow.ClientRectangle;
				rect.Inflate(-3, -3);
				using (Pen pen = new Pen(Color.Red, 1f))
				{
					g.DrawRectangle(pen, rect);

					int h = rect.Height / 3;
					Point sp = rect.Location;
					sp.Offset(0, h);
					Point ep = sp;
					ep.X = rect.Right;
					g.DrawLine(pen, sp, ep);
					sp.Offset(0, h);
					ep.Offset(0, h);
					g.DrawLine(pen, sp, ep);
				}
			}
		}

		#region IWinForm
		/// <summary>
		/// Set user's information
		/// </summary>
		private void DoPersistance()
		{
			// An empty table means nothing has been saved yet, so the designer defaults remain.
			// The casts assume the types SetData writes: strings for points, decimals for counts
			// and sizes, and bools for flags.
			if (HT.Count == 0) return;
			float curUnit = MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
			if (HT.Contains("FIRST_POINT_X"))
				textBoxFirstPointX.Text = (string)HT["FIRST_POINT_X"];

			if (HT.Contains("FIRST_POINT_Y"))
				textBoxFirstPointY.Text = (string)HT["FIRST_POINT_Y"];

			if (HT.Contains("SECOND_POINT_X"))
				textBoxSecondPointX.Text = (string)HT["SECOND_POINT_X"];

			if (HT.Contains("SECOND_POINT_Y"))
				textBoxSecondPointY.Text = (string)HT["SECOND_POINT_Y"];

			if (HT.Contains("COLUMN_NUMBER"))
				nudColumnNumber.Value = (decimal)HT["COLUMN_NUMBER"];

			// Sizes are stored multiplied by the global unit and shown divided by it; for example,
			// a stored 500 with a unit of 10 shows 50. If the quotient falls outside the control's
			// Minimum or Maximum, the NumericUpDown Value setter throws.
			if (HT.Contains("COLUMN_WIDTH"))
				nudColumnWidth.Value = (decimal)(HT["COLUMN_WIDTH"]) / (decimal)curUnit;

			if (HT.Contains("ROW_NUMBER"))
				nudRowNumber.Value = (decimal)HT["ROW_NUMBER"];

			if (HT.Contains("ROW_HEIGHT"))
				nudRowHeight.Value = (decimal)(HT["ROW_HEIGHT"]) / (decimal)curUnit;

			// Restored after the sizes because setting Checked raises CheckedChanged, which
			// disables the matching NumericUpDown and reruns SetOKbtnState.
			if (HT.Contains("IS_DYNAMIC_WIDTH"))
				chbDynamicWidth.Checked = (bool)HT["IS_DYNAMIC_WIDTH"];
			
			if (HT.Contains("IS_DYNAMIC_HEIGHT"))
				chbDynamicHeight.Checked = (bool)HT["IS_DYNAMIC_HEIGHT"];
		}

		/// <summary>
		/// Get user's information and save it
		/// </summary>
		private void SetData()
		{
			// Runs from the Closed event, so the state is saved however the dialog is closed,
			// Cancel included.
			HT.Clear();
			float curUnit = MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
			HT["FIRST_POINT_X"] = textBoxFirstPointX.Text;
			HT["FIRST_POINT_Y"] = textBoxFirstPointY.Text;
			HT["SECOND_POINT_X"] = textBoxSecondPointX.Text;
			HT["SECOND_POINT_Y"] = textBoxSecondPointY.Text;

			HT["COLUMN_NUMBER"] = nudColumnNumber.Value;
			HT["COLUMN_WIDTH"] = nudColumnWidth.Value * (decimal)curUnit;

			HT["ROW_NUMBER"] = nudRowNumber.Value;
			HT["ROW_HEIGHT"] = nudRowHeight.Value * (decimal)curUnit;

			// These derived sizes are stored as unit-scaled strings, unlike the decimal fixed
			// sizes. They are written only for GetData callers and are not restored by
			// DoPersistance.
			HT["DYNAMIC_WIDTH"] = string.Empty + float.Parse(textBoxColumnWidth.Text) * curUnit;
			HT["DYNAMIC_HEIGHT"] = string.Empty + float.Parse(textBoxRowHeight.Text) * curUnit;

			HT["IS_DYNAMIC_WIDTH"] = chbDynamicWidth.Checked;
			HT["IS_DYNAMIC_HEIGHT"] = chbDynamicHeight.Checked;
		}

		private void DlgConstructTable_Closed(object sender, EventArgs e)
		{
			SetData();
		}
		#endregion



		private void BtnOK_Click(object sender, EventArgs e)
		{

		}

		private void btnPickFirstPoint_Click(object sender, EventArgs e)
		{

		}

		private void btnPickSecondPoint_Click(object sender, EventArgs e)
		{

		}

		#region IWinForm 成员

		/// <summary>
		/// Create Graphics in panelPreview
		/// </summary>
		/// <returns>The Graphics instance created</returns>
		public Graphics GetGraphics()
		{
			// The caller owns the returned Graphics and should dispose it.
			return panelPreview.CreateGraphics();
		}
		/// <summary>
		/// Convert world coordinate to page coordinte
		/// </summary>
		/// <param name="point">point in world coordinate</param>
		/// <returns>Point in page coordinate</returns>

		public System.Drawing.Point World2PagePoint(System.Drawing.Point point)
		{
			return new System.Drawing.Point();
		}

		void IWinForm.World2PagePoint(ref System.Drawing.Point[] points)
		{
		}

		/// <summary>
		/// Convert world coordinate to page coordinte
		/// </summary>
		/// <param name="points">points in world coordinate</param>
		public void World2PagePointF(ref System.Drawing.PointF[] points)
		{

		}
		/// <summary>
		/// Convert world coordinate to page coordinte
		/// </summary>
		/// <param name="rect">rectangle in world coordinate</param>
		/// <returns>rectangle in page coordinate</returns>
		public System.Drawing.Rectangle World2PageRect(System.Drawing.Rectangle rect)
		{
			return Rectangle.Empty;
		}
		/// <summary>
		/// Get zoom factor
		/// </summary>
		/// <returns>float type</returns>
		public float GetZoomFactor()
		{
			return 1;

		}
		#endregion


		#region-Window
		/// <summary>
		/// While the pointer is over a button that closes the dialog, the point boxes it relates to
		/// are disabled, and leaving re-enables them. The Window and Create buttons cover all four
		/// boxes, while each Pick button covers only its own pair.
		/// </summary>
		private void btnWindow_MouseEnter(object sender, EventArgs e)
		{
			// disable textbox
			textBoxFirstPointX.Enabled = false;
			textBoxFirstPointY.Enabled = false;
			textBoxSecondPointX.Enabled = false;
			textBoxSecondPointY.Enabled = false;
		}


		private void btnWindow_MouseLeave(object sender, EventArgs e)
		{
			// enable textbox
			textBoxFirstPointX.Enabled = true;
			textBoxFirstPointY.Enabled = true;
			textBoxSecondPointX.Enabled = true;
			textBoxSecondPointY.Enabled = true;
		}

		private void btnPickFirstPoint_MouseEnter(object sender, EventArgs e)
		{
			// disable textbox			
			textBoxFirstPointX.Enabled = false;
			textBoxFirstPointY.Enabled = false;

		}

		private void btnPickFirstPoint_MouseLeave(object sender, EventArgs e)
		{
			// enable textbox
			textBoxFirstPointX.Enabled = true;
			textBoxFirstPointY.Enabled = true;
		}

		private void btnPickSecondPoint_MouseEnter(object sender, EventArgs e)
		{
			// disable textbox
			textBoxSecondPointX.Enabled = false;
			textBoxSecondPointY.Enabled = false;
		}

		private void btnPickSecondPoint_MouseLeave(object sender, EventArgs e)
		{
			// enable textbox
			textBoxSecondPointX.Enabled = true;
			textBoxSecondPointY.Enabled = true;
		}

		private void BtnCreate_MouseEnter(object sender, EventArgs e)
		{
			textBoxFirstPointX.Enabled = false;
			textBoxFirstPointY.Enabled = false;
			textBoxSecondPointX.Enabled = false;
			textBoxSecondPointY.Enabled = false;
		}

		private void BtnCreate_MouseLeave(object sender, EventArgs e)
		{
			textBoxFirstPointX.Enabled = true;
			textBoxFirstPointY.Enabled = true;
			textBoxSecondPointX.Enabled = true;
			textBoxSecondPointY.Enabled = true;
		}

		private void SetOKbtnState(object sender, EventArgs e)
		{
			try
			{

				// Any unparsable text, such as empty input, throws into the empty catch, leaving
				// the buttons and derived boxes as they were.
				float x1 = float.Parse(textBoxFirstPointX.Text);
				float y1 = float.Parse(textBoxFirstPointY.Text);
				float x2 = float.Parse(textBoxSecondPointX.Text);
				float y2 = float.Parse(textBoxSecondPointY.Text);
				int nColumn = (int)nudColumnNumber.Value;
				int nRow = (int)nudRowNumber.Value + 2;
				// For example, points (0,0) and (300,120) with 3 columns and 2 rows give w = 300/3
				// = 100 and h = 120/(2+2) = 30.
				float w = Math.Abs(x1 - x2) / nColumn;
				float h = Math.Abs(y1 - y2) / nRow;
				// A point counts as unset only when both of its coordinates equal EmptyPointF's;
				// if just one coordinate matches, the point counts as set.
				bool isEnable = (!(x1 == Utilities.EmptyPointF.X && y1 == Utilities.EmptyPointF.Y))
					&& !(x2 == Utilities.EmptyPointF.X && y2 == Utilities.EmptyPointF.Y);
				// The derived sizes are shown even when the result ends up disabled.
				textBoxColumnWidth.Text = "" + w;
				textBoxRowHeight.Text = string.Empty + h;
				if (isEnable)
				{
					if (chbDynamicWidth.Checked)
					{
						// The comparison is strict: with a unit of 1, w = 100 against MIN_WIDTH
						// 100 disables the buttons.
						isEnable = w > MIN_WIDTH / MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
					}
					if (isEnable && chbDynamicHeight.Checked)
					{
						isEnable = h > MIN_HEIGHT / MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
					}
				}
				if (!isEnable)
				{
					string str = "Width and Height must be larger then minimium value";
					// This warning is posted on every evaluation that ends disabled.
					MainForm.m_MainFoorm.SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				BtnOK.Enabled = isEnable;
				BtnCreate.Enabled = isEnable;
			}
			catch
			{
			}
		}
		#endregion

		private void chbDynamicWidth_CheckedChanged(object sender, EventArgs e)
		{
			// When the width is dynamic, it comes from the points, so the fixed width control is
			// disabled; the same pattern applies to the height below.
			nudColumnWidth.Enabled = !chbDynamicWidth.Checked;
			SetOKbtnState(sender, e);
		}

		private void checkBoxDynamicHeight_CheckedChanged(object sender, EventArgs e)
		{
			nudRowHeight.Enabled = !chbDynamicHeight.Checked;
			SetOKbtnState(sender, e);
		}

		private void BtnHelp_Click(object sender, EventArgs e)
		{
			// Opens the compiled help file at a relative path, at the keyword index entry for this
			// dialog.
			Help.ShowHelp(this, @"Help\SelvaTix.chm",
						  HelpNavigator.KeywordIndex,
						  "Dialogbox Table");
		}
	}
}
