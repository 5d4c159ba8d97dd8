/*
 * Collects the geometry of a circle or ellipse in one of three ways: two corner points, one point
 * with axis lengths, or three points. All field values live in a static string table that every
 * instance shares. _SaveData writes that table when OK is accepted or a Pick button is clicked,
 * _SetData restores it in the constructor, and getData hands the same table out. A Pick button
 * records in pickPointFor which pair of fields the next point belongs to and closes the dialog
 * with Retry. A new instance given a point writes it into that pair after restoring the rest. OK
 * checks only the tab that is shown before saving.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Tools;

namespace SelvaTix
{
	public class DlgCircleEllipseImport  : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so the choice made by a Pick button outlives the closed dialog and reaches the
		/// next instance that receives the picked point.
		/// </summary>
		public static PICK_POINT_FOR	pickPointFor		= PICK_POINT_FOR.NULL;
		/// <summary>
		/// Holds the last input of all tabs as strings. It is static and shared by every instance,
		/// and getData returns this same table.
		/// </summary>
		private static System.Collections.Hashtable	s_htData		= new System.Collections.Hashtable();
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.TabPage tabPage3Points;
		private System.Windows.Forms.TabPage tabPageCornerPoint;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label label0BottomRightY;
		private System.Windows.Forms.Label label0BottomRightX;
		private System.Windows.Forms.Label label0TopLeftY;
		private System.Windows.Forms.Label label0TopLeftX;
		private System.Windows.Forms.Button button1CenterPointPick;
		private System.Windows.Forms.Label label1Y;
		private System.Windows.Forms.Label label1X;
		private System.Windows.Forms.GroupBox groupBox1CenterPoint;
		private System.Windows.Forms.GroupBox groupBox0Corner2;
		private System.Windows.Forms.GroupBox groupBox0Corner1;
		private System.Windows.Forms.GroupBox groupBox1RadiusDiameter;
		private System.Windows.Forms.RadioButton radioButton1Radius;
		private System.Windows.Forms.RadioButton radioButton1Diameter;
		private System.Windows.Forms.Button button21Pick;
		private System.Windows.Forms.Label label21Y;
		private System.Windows.Forms.Label label21X;
		private System.Windows.Forms.Button button22Pick;
		private System.Windows.Forms.Label label22Y;
		private System.Windows.Forms.Label label22X;
		private System.Windows.Forms.Button button23Pick;
		private System.Windows.Forms.Label label23Y;
		private System.Windows.Forms.Label label23X;
		private System.Windows.Forms.RadioButton radioButtonInnernSquare;
		private System.Windows.Forms.RadioButton radioButtonOuterSquare;
		private NumBoxLib.NumBox textBox0Corner1X;
		private NumBoxLib.NumBox textBox0Corner2Y;
		private NumBoxLib.NumBox textBox0Corner2X;
		private System.Windows.Forms.Button button0Corner1Pick;
		private System.Windows.Forms.Button button0Corner2Pick;
		private NumBoxLib.NumBox textBox0Corner1Y;
		private NumBoxLib.NumBox textBox1X;
		private NumBoxLib.NumBox textBox1Y;
		private NumBoxLib.NumBox textBox21X;
		private NumBoxLib.NumBox textBox23Y;
		private NumBoxLib.NumBox textBox23X;
		private NumBoxLib.NumBox textBox22Y;
		private NumBoxLib.NumBox textBox22X;
		private NumBoxLib.NumBox textBox21Y;
		private NumBoxLib.NumBox textBox1RadiusDiameterX;
		private NumBoxLib.NumBox textBox1RadiusDiameterY;
		private TabPage tabPagePointRadiusDiameter;
		private ComboBox comboBox1PointCategory;
		private Label label1;
		private Label label2;
		private ComboBox comboBoxRotate;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Decides the captions and visibility set in _SetLayout, whether _SetData disables the
		/// third tab, whether OK checks the Y length, and whether OK is disabled on the 3-Points
		/// tab.
		/// </summary>
		private Tools.DRAW_TYPE		drawType;

		/// <summary>
		/// Builds the dialog for a circle or ellipse. The constructor order matters: the layout is
		/// set before the saved values are restored, and a picked point is written last so it
		/// overrides the restored fields.
		/// </summary>
		public DlgCircleEllipseImport(Tools.DRAW_TYPE drawType, Point pt, int nTabInd)
		{
			InitializeComponent();
			this.drawType = drawType;
			// Must run before _SetData, because it sets the default visibility and captions that
			// the restored values then fill in.
			_SetLayout();
			// Gives the point category combo a valid selection on first use, when _SetData returns
			// early and restores nothing.
			if ( comboBox1PointCategory.SelectedIndex < 0 )
			{
				comboBox1PointCategory.SelectedIndex	= 0;
			}


			// A negative nTabInd keeps the saved tab. On first use, a negative value leaves the
			// designer's tab 0 selected.
			_SetData(nTabInd);

			// When the dialog is reopened after a pick, pickPointFor (still set by the previous
			// instance) decides which pair of fields receives this point.
			if ( pt != Utilities.EmptyPoint )
			{
				_SetClickedPoint(pt);
			}

			// Called directly so the OK button state matches the tab shown at start, even if
			// setting SelectedIndex raised no change event.
			tabControl_SelectedIndexChanged(null, null);

		}


		/// <summary>
		/// The designer container is disposed only on the disposing path, not when called from the
		/// finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( null != components )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each Pick button carries DialogResult.Retry and Cancel carries DialogResult.Cancel, so
		/// those buttons close the modal dialog without code. OK has no DialogResult and sets one
		/// itself only after its checks pass. The order of the point category items fixes the index
		/// that _SaveData stores.
		/// </summary>
		private void InitializeComponent()
		{
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageCornerPoint = new System.Windows.Forms.TabPage();
			this.radioButtonOuterSquare = new System.Windows.Forms.RadioButton();
			this.radioButtonInnernSquare = new System.Windows.Forms.RadioButton();
			this.button0Corner2Pick = new System.Windows.Forms.Button();
			this.label0BottomRightY = new System.Windows.Forms.Label();
			this.label0BottomRightX = new System.Windows.Forms.Label();
			this.groupBox0Corner2 = new System.Windows.Forms.GroupBox();
			this.textBox0Corner2Y = new NumBoxLib.NumBox();
			this.textBox0Corner2X = new NumBoxLib.NumBox();
			this.button0Corner1Pick = new System.Windows.Forms.Button();
			this.label0TopLeftY = new System.Windows.Forms.Label();
			this.label0TopLeftX = new System.Windows.Forms.Label();
			this.groupBox0Corner1 = new System.Windows.Forms.GroupBox();
			this.textBox0Corner1Y = new NumBoxLib.NumBox();
			this.textBox0Corner1X = new NumBoxLib.NumBox();
			this.tabPagePointRadiusDiameter = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1RadiusDiameter = new System.Windows.Forms.GroupBox();
			this.textBox1RadiusDiameterY = new NumBoxLib.NumBox();
			this.textBox1RadiusDiameterX = new NumBoxLib.NumBox();
			this.radioButton1Diameter = new System.Windows.Forms.RadioButton();
			this.radioButton1Radius = new System.Windows.Forms.RadioButton();
			this.button1CenterPointPick = new System.Windows.Forms.Button();
			this.label1Y = new System.Windows.Forms.Label();
			this.textBox1Y = new NumBoxLib.NumBox();
			this.label1X = new System.Windows.Forms.Label();
			this.textBox1X = new NumBoxLib.NumBox();
			this.groupBox1CenterPoint = new System.Windows.Forms.GroupBox();
			this.comboBox1PointCategory = new System.Windows.Forms.ComboBox();
			this.tabPage3Points = new System.Windows.Forms.TabPage();
			this.textBox23Y = new NumBoxLib.NumBox();
			this.textBox23X = new NumBoxLib.NumBox();
			this.textBox22Y = new NumBoxLib.NumBox();
			this.textBox22X = new NumBoxLib.NumBox();
			this.textBox21Y = new NumBoxLib.NumBox();
			this.textBox21X = new NumBoxLib.NumBox();
			this.button23Pick = new System.Windows.Forms.Button();
			this.label23Y = new System.Windows.Forms.Label();
			this.label23X = new System.Windows.Forms.Label();
			this.button22Pick = new System.Windows.Forms.Button();
			this.label22Y = new System.Windows.Forms.Label();
			this.label22X = new System.Windows.Forms.Label();
			this.button21Pick = new System.Windows.Forms.Button();
			this.label21Y = new System.Windows.Forms.Label();
			this.label21X = new System.Windows.Forms.Label();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.comboBoxRotate = new System.Windows.Forms.ComboBox();
			this.tabControl.SuspendLayout();
			this.tabPageCornerPoint.SuspendLayout();
			this.groupBox0Corner2.SuspendLayout();
			this.groupBox0Corner1.SuspendLayout();
			this.tabPagePointRadiusDiameter.SuspendLayout();
			this.groupBox1RadiusDiameter.SuspendLayout();
			this.groupBox1CenterPoint.SuspendLayout();
			this.tabPage3Points.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(8, 233);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 10;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(88, 233);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 11;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(168, 233);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 12;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageCornerPoint);
			this.tabControl.Controls.Add(this.tabPagePointRadiusDiameter);
			this.tabControl.Controls.Add(this.tabPage3Points);
			this.tabControl.Location = new System.Drawing.Point(16, 27);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(218, 191);
			this.tabControl.TabIndex = 6;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageCornerPoint
			// 
			this.tabPageCornerPoint.Controls.Add(this.radioButtonOuterSquare);
			this.tabPageCornerPoint.Controls.Add(this.radioButtonInnernSquare);
			this.tabPageCornerPoint.Controls.Add(this.button0Corner2Pick);
			this.tabPageCornerPoint.Controls.Add(this.label0BottomRightY);
			this.tabPageCornerPoint.Controls.Add(this.label0BottomRightX);
			this.tabPageCornerPoint.Controls.Add(this.groupBox0Corner2);
			this.tabPageCornerPoint.Controls.Add(this.button0Corner1Pick);
			this.tabPageCornerPoint.Controls.Add(this.label0TopLeftY);
			this.tabPageCornerPoint.Controls.Add(this.label0TopLeftX);
			this.tabPageCornerPoint.Controls.Add(this.groupBox0Corner1);
			this.tabPageCornerPoint.Location = new System.Drawing.Point(4, 22);
			this.tabPageCornerPoint.Name = "tabPageCornerPoint";
			this.tabPageCornerPoint.Size = new System.Drawing.Size(210, 165);
			this.tabPageCornerPoint.TabIndex = 2;
			this.tabPageCornerPoint.Text = "Corner Point";
			// 
			// radioButtonOuterSquare
			// 
			this.radioButtonOuterSquare.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOuterSquare.Location = new System.Drawing.Point(104, 146);
			this.radioButtonOuterSquare.Name = "radioButtonOuterSquare";
			this.radioButtonOuterSquare.Size = new System.Drawing.Size(96, 16);
			this.radioButtonOuterSquare.TabIndex = 8;
			this.radioButtonOuterSquare.TabStop = true;
			this.radioButtonOuterSquare.Text = "Outer Square";
			// 
			// radioButtonInnernSquare
			// 
			this.radioButtonInnernSquare.Checked = true;
			this.radioButtonInnernSquare.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonInnernSquare.Location = new System.Drawing.Point(8, 146);
			this.radioButtonInnernSquare.Name = "radioButtonInnernSquare";
			this.radioButtonInnernSquare.Size = new System.Drawing.Size(96, 16);
			this.radioButtonInnernSquare.TabIndex = 7;
			this.radioButtonInnernSquare.TabStop = true;
			this.radioButtonInnernSquare.Text = "Innern Square";
			// 
			// button0Corner2Pick
			// 
			this.button0Corner2Pick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button0Corner2Pick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button0Corner2Pick.Location = new System.Drawing.Point(128, 100);
			this.button0Corner2Pick.Name = "button0Corner2Pick";
			this.button0Corner2Pick.Size = new System.Drawing.Size(64, 23);
			this.button0Corner2Pick.TabIndex = 6;
			this.button0Corner2Pick.Text = "Pick >";
			this.button0Corner2Pick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label0BottomRightY
			// 
			this.label0BottomRightY.Location = new System.Drawing.Point(16, 114);
			this.label0BottomRightY.Name = "label0BottomRightY";
			this.label0BottomRightY.Size = new System.Drawing.Size(16, 16);
			this.label0BottomRightY.TabIndex = 10;
			this.label0BottomRightY.Text = "Y:";
			// 
			// label0BottomRightX
			// 
			this.label0BottomRightX.Location = new System.Drawing.Point(16, 90);
			this.label0BottomRightX.Name = "label0BottomRightX";
			this.label0BottomRightX.Size = new System.Drawing.Size(16, 16);
			this.label0BottomRightX.TabIndex = 8;
			this.label0BottomRightX.Text = "X:";
			// 
			// groupBox0Corner2
			// 
			this.groupBox0Corner2.Controls.Add(this.textBox0Corner2Y);
			this.groupBox0Corner2.Controls.Add(this.textBox0Corner2X);
			this.groupBox0Corner2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox0Corner2.Location = new System.Drawing.Point(8, 72);
			this.groupBox0Corner2.Name = "groupBox0Corner2";
			this.groupBox0Corner2.Size = new System.Drawing.Size(192, 70);
			this.groupBox0Corner2.TabIndex = 12;
			this.groupBox0Corner2.TabStop = false;
			this.groupBox0Corner2.Text = "Corner-2";
			// 
			// textBox0Corner2Y
			// 
			this.textBox0Corner2Y.Location = new System.Drawing.Point(32, 40);
			this.textBox0Corner2Y.Name = "textBox0Corner2Y";
			this.textBox0Corner2Y.Size = new System.Drawing.Size(80, 20);
			this.textBox0Corner2Y.TabIndex = 5;
			this.textBox0Corner2Y.Text = "0.0";
			// 
			// textBox0Corner2X
			// 
			this.textBox0Corner2X.Location = new System.Drawing.Point(32, 14);
			this.textBox0Corner2X.Name = "textBox0Corner2X";
			this.textBox0Corner2X.Size = new System.Drawing.Size(80, 20);
			this.textBox0Corner2X.TabIndex = 4;
			this.textBox0Corner2X.Text = "0.0";
			// 
			// button0Corner1Pick
			// 
			this.button0Corner1Pick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button0Corner1Pick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button0Corner1Pick.Location = new System.Drawing.Point(128, 28);
			this.button0Corner1Pick.Name = "button0Corner1Pick";
			this.button0Corner1Pick.Size = new System.Drawing.Size(64, 23);
			this.button0Corner1Pick.TabIndex = 3;
			this.button0Corner1Pick.Text = "Pick >";
			this.button0Corner1Pick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label0TopLeftY
			// 
			this.label0TopLeftY.Location = new System.Drawing.Point(16, 42);
			this.label0TopLeftY.Name = "label0TopLeftY";
			this.label0TopLeftY.Size = new System.Drawing.Size(16, 16);
			this.label0TopLeftY.TabIndex = 4;
			this.label0TopLeftY.Text = "Y:";
			// 
			// label0TopLeftX
			// 
			this.label0TopLeftX.Location = new System.Drawing.Point(16, 18);
			this.label0TopLeftX.Name = "label0TopLeftX";
			this.label0TopLeftX.Size = new System.Drawing.Size(16, 16);
			this.label0TopLeftX.TabIndex = 2;
			this.label0TopLeftX.Text = "X:";
			// 
			// groupBox0Corner1
			// 
			this.groupBox0Corner1.Controls.Add(this.textBox0Corner1Y);
			this.groupBox0Corner1.Controls.Add(this.textBox0Corner1X);
			this.groupBox0Corner1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox0Corner1.Location = new System.Drawing.Point(8, 1);
			this.groupBox0Corner1.Name = "groupBox0Corner1";
			this.groupBox0Corner1.Size = new System.Drawing.Size(192, 67);
			this.groupBox0Corner1.TabIndex = 6;
			this.groupBox0Corner1.TabStop = false;
			this.groupBox0Corner1.Text = "Corner-1";
			// 
			// textBox0Corner1Y
			// 
			this.textBox0Corner1Y.Location = new System.Drawing.Point(32, 37);
			this.textBox0Corner1Y.Name = "textBox0Corner1Y";
			this.textBox0Corner1Y.Size = new System.Drawing.Size(80, 20);
			this.textBox0Corner1Y.TabIndex = 2;
			this.textBox0Corner1Y.Text = "0.0";
			// 
			// textBox0Corner1X
			// 
			this.textBox0Corner1X.Location = new System.Drawing.Point(32, 13);
			this.textBox0Corner1X.Name = "textBox0Corner1X";
			this.textBox0Corner1X.Size = new System.Drawing.Size(80, 20);
			this.textBox0Corner1X.TabIndex = 1;
			this.textBox0Corner1X.Text = "0.0";
			// 
			// tabPagePointRadiusDiameter
			// 
			this.tabPagePointRadiusDiameter.Controls.Add(this.label2);
			this.tabPagePointRadiusDiameter.Controls.Add(this.label1);
			this.tabPagePointRadiusDiameter.Controls.Add(this.groupBox1RadiusDiameter);
			this.tabPagePointRadiusDiameter.Controls.Add(this.button1CenterPointPick);
			this.tabPagePointRadiusDiameter.Controls.Add(this.label1Y);
			this.tabPagePointRadiusDiameter.Controls.Add(this.textBox1Y);
			this.tabPagePointRadiusDiameter.Controls.Add(this.label1X);
			this.tabPagePointRadiusDiameter.Controls.Add(this.textBox1X);
			this.tabPagePointRadiusDiameter.Controls.Add(this.groupBox1CenterPoint);
			this.tabPagePointRadiusDiameter.Location = new System.Drawing.Point(4, 22);
			this.tabPagePointRadiusDiameter.Name = "tabPagePointRadiusDiameter";
			this.tabPagePointRadiusDiameter.Size = new System.Drawing.Size(210, 165);
			this.tabPagePointRadiusDiameter.TabIndex = 0;
			this.tabPagePointRadiusDiameter.Text = "Point/Rad.-Dia.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 135);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 16);
			this.label2.TabIndex = 26;
			this.label2.Text = "Y-Direction:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 110);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 16);
			this.label1.TabIndex = 23;
			this.label1.Text = "X-Direction:";
			// 
			// groupBox1RadiusDiameter
			// 
			this.groupBox1RadiusDiameter.Controls.Add(this.textBox1RadiusDiameterY);
			this.groupBox1RadiusDiameter.Controls.Add(this.textBox1RadiusDiameterX);
			this.groupBox1RadiusDiameter.Controls.Add(this.radioButton1Diameter);
			this.groupBox1RadiusDiameter.Controls.Add(this.radioButton1Radius);
			this.groupBox1RadiusDiameter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1RadiusDiameter.Location = new System.Drawing.Point(9, 90);
			this.groupBox1RadiusDiameter.Name = "groupBox1RadiusDiameter";
			this.groupBox1RadiusDiameter.Size = new System.Drawing.Size(192, 72);
			this.groupBox1RadiusDiameter.TabIndex = 22;
			this.groupBox1RadiusDiameter.TabStop = false;
			this.groupBox1RadiusDiameter.Text = "Axil Length";
			// 
			// textBox1RadiusDiameterY
			// 
			this.textBox1RadiusDiameterY.Location = new System.Drawing.Point(82, 43);
			this.textBox1RadiusDiameterY.Name = "textBox1RadiusDiameterY";
			this.textBox1RadiusDiameterY.Size = new System.Drawing.Size(102, 20);
			this.textBox1RadiusDiameterY.TabIndex = 8;
			this.textBox1RadiusDiameterY.Text = "1.0";
			// 
			// textBox1RadiusDiameterX
			// 
			this.textBox1RadiusDiameterX.Location = new System.Drawing.Point(82, 17);
			this.textBox1RadiusDiameterX.Name = "textBox1RadiusDiameterX";
			this.textBox1RadiusDiameterX.Size = new System.Drawing.Size(102, 20);
			this.textBox1RadiusDiameterX.TabIndex = 7;
			this.textBox1RadiusDiameterX.Text = "1.0";
			// 
			// radioButton1Diameter
			// 
			this.radioButton1Diameter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton1Diameter.Location = new System.Drawing.Point(64, 0);
			this.radioButton1Diameter.Name = "radioButton1Diameter";
			this.radioButton1Diameter.Size = new System.Drawing.Size(72, 16);
			this.radioButton1Diameter.TabIndex = 6;
			this.radioButton1Diameter.Text = "Diameter";
			// 
			// radioButton1Radius
			// 
			this.radioButton1Radius.Checked = true;
			this.radioButton1Radius.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton1Radius.Location = new System.Drawing.Point(9, 0);
			this.radioButton1Radius.Name = "radioButton1Radius";
			this.radioButton1Radius.Size = new System.Drawing.Size(64, 16);
			this.radioButton1Radius.TabIndex = 5;
			this.radioButton1Radius.TabStop = true;
			this.radioButton1Radius.Text = "Radius";
			// 
			// button1CenterPointPick
			// 
			this.button1CenterPointPick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button1CenterPointPick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1CenterPointPick.Location = new System.Drawing.Point(129, 45);
			this.button1CenterPointPick.Name = "button1CenterPointPick";
			this.button1CenterPointPick.Size = new System.Drawing.Size(64, 23);
			this.button1CenterPointPick.TabIndex = 4;
			this.button1CenterPointPick.Text = "Pick >";
			this.button1CenterPointPick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label1Y
			// 
			this.label1Y.Location = new System.Drawing.Point(17, 60);
			this.label1Y.Name = "label1Y";
			this.label1Y.Size = new System.Drawing.Size(16, 16);
			this.label1Y.TabIndex = 16;
			this.label1Y.Text = "Y:";
			// 
			// textBox1Y
			// 
			this.textBox1Y.Location = new System.Drawing.Point(41, 58);
			this.textBox1Y.Name = "textBox1Y";
			this.textBox1Y.Size = new System.Drawing.Size(80, 20);
			this.textBox1Y.TabIndex = 3;
			this.textBox1Y.Text = "0.0";
			// 
			// label1X
			// 
			this.label1X.Location = new System.Drawing.Point(17, 36);
			this.label1X.Name = "label1X";
			this.label1X.Size = new System.Drawing.Size(16, 16);
			this.label1X.TabIndex = 14;
			this.label1X.Text = "X:";
			// 
			// textBox1X
			// 
			this.textBox1X.Location = new System.Drawing.Point(41, 34);
			this.textBox1X.Name = "textBox1X";
			this.textBox1X.Size = new System.Drawing.Size(80, 20);
			this.textBox1X.TabIndex = 2;
			this.textBox1X.Text = "0";
			// 
			// groupBox1CenterPoint
			// 
			this.groupBox1CenterPoint.Controls.Add(this.comboBox1PointCategory);
			this.groupBox1CenterPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1CenterPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1CenterPoint.Location = new System.Drawing.Point(9, 6);
			this.groupBox1CenterPoint.Name = "groupBox1CenterPoint";
			this.groupBox1CenterPoint.Size = new System.Drawing.Size(192, 81);
			this.groupBox1CenterPoint.TabIndex = 18;
			this.groupBox1CenterPoint.TabStop = false;
			// 
			// comboBox1PointCategory
			// 
			this.comboBox1PointCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1PointCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox1PointCategory.Items.AddRange(new object[] {
            "Center Point",
            "Top-Left Corner",
            "Top-Right Corner",
            "Bottom-Left Corner",
            "Bottom-Right Corner"});
			this.comboBox1PointCategory.Location = new System.Drawing.Point(10, 0);
			this.comboBox1PointCategory.Name = "comboBox1PointCategory";
			this.comboBox1PointCategory.Size = new System.Drawing.Size(102, 21);
			this.comboBox1PointCategory.TabIndex = 1;
			// 
			// tabPage3Points
			// 
			this.tabPage3Points.Controls.Add(this.textBox23Y);
			this.tabPage3Points.Controls.Add(this.textBox23X);
			this.tabPage3Points.Controls.Add(this.textBox22Y);
			this.tabPage3Points.Controls.Add(this.textBox22X);
			this.tabPage3Points.Controls.Add(this.textBox21Y);
			this.tabPage3Points.Controls.Add(this.textBox21X);
			this.tabPage3Points.Controls.Add(this.button23Pick);
			this.tabPage3Points.Controls.Add(this.label23Y);
			this.tabPage3Points.Controls.Add(this.label23X);
			this.tabPage3Points.Controls.Add(this.button22Pick);
			this.tabPage3Points.Controls.Add(this.label22Y);
			this.tabPage3Points.Controls.Add(this.label22X);
			this.tabPage3Points.Controls.Add(this.button21Pick);
			this.tabPage3Points.Controls.Add(this.label21Y);
			this.tabPage3Points.Controls.Add(this.label21X);
			this.tabPage3Points.Location = new System.Drawing.Point(4, 22);
			this.tabPage3Points.Name = "tabPage3Points";
			this.tabPage3Points.Size = new System.Drawing.Size(210, 165);
			this.tabPage3Points.TabIndex = 3;
			this.tabPage3Points.Text = "3-Points";
			// 
			// textBox23Y
			// 
			this.textBox23Y.Location = new System.Drawing.Point(49, 138);
			this.textBox23Y.Name = "textBox23Y";
			this.textBox23Y.Size = new System.Drawing.Size(80, 20);
			this.textBox23Y.TabIndex = 8;
			this.textBox23Y.Text = "0.0";
			// 
			// textBox23X
			// 
			this.textBox23X.Location = new System.Drawing.Point(49, 112);
			this.textBox23X.Name = "textBox23X";
			this.textBox23X.Size = new System.Drawing.Size(80, 20);
			this.textBox23X.TabIndex = 7;
			this.textBox23X.Text = "0.0";
			// 
			// textBox22Y
			// 
			this.textBox22Y.Location = new System.Drawing.Point(49, 83);
			this.textBox22Y.Name = "textBox22Y";
			this.textBox22Y.Size = new System.Drawing.Size(80, 20);
			this.textBox22Y.TabIndex = 5;
			this.textBox22Y.Text = "0.0";
			// 
			// textBox22X
			// 
			this.textBox22X.Location = new System.Drawing.Point(49, 60);
			this.textBox22X.Name = "textBox22X";
			this.textBox22X.Size = new System.Drawing.Size(80, 20);
			this.textBox22X.TabIndex = 4;
			this.textBox22X.Text = "0.0";
			// 
			// textBox21Y
			// 
			this.textBox21Y.Location = new System.Drawing.Point(49, 31);
			this.textBox21Y.Name = "textBox21Y";
			this.textBox21Y.Size = new System.Drawing.Size(80, 20);
			this.textBox21Y.TabIndex = 2;
			this.textBox21Y.Text = "0.0";
			// 
			// textBox21X
			// 
			this.textBox21X.Location = new System.Drawing.Point(49, 7);
			this.textBox21X.Name = "textBox21X";
			this.textBox21X.Size = new System.Drawing.Size(80, 20);
			this.textBox21X.TabIndex = 1;
			this.textBox21X.Text = "0";
			// 
			// button23Pick
			// 
			this.button23Pick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button23Pick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button23Pick.Location = new System.Drawing.Point(137, 126);
			this.button23Pick.Name = "button23Pick";
			this.button23Pick.Size = new System.Drawing.Size(64, 23);
			this.button23Pick.TabIndex = 9;
			this.button23Pick.Text = "Pick >";
			this.button23Pick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label23Y
			// 
			this.label23Y.Location = new System.Drawing.Point(9, 140);
			this.label23Y.Name = "label23Y";
			this.label23Y.Size = new System.Drawing.Size(30, 16);
			this.label23Y.TabIndex = 19;
			this.label23Y.Text = "3. Y:";
			// 
			// label23X
			// 
			this.label23X.Location = new System.Drawing.Point(9, 116);
			this.label23X.Name = "label23X";
			this.label23X.Size = new System.Drawing.Size(30, 16);
			this.label23X.TabIndex = 17;
			this.label23X.Text = "3. X:";
			// 
			// button22Pick
			// 
			this.button22Pick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button22Pick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button22Pick.Location = new System.Drawing.Point(138, 73);
			this.button22Pick.Name = "button22Pick";
			this.button22Pick.Size = new System.Drawing.Size(64, 23);
			this.button22Pick.TabIndex = 6;
			this.button22Pick.Text = "Pick >";
			this.button22Pick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label22Y
			// 
			this.label22Y.Location = new System.Drawing.Point(10, 87);
			this.label22Y.Name = "label22Y";
			this.label22Y.Size = new System.Drawing.Size(30, 16);
			this.label22Y.TabIndex = 14;
			this.label22Y.Text = "2. Y:";
			// 
			// label22X
			// 
			this.label22X.Location = new System.Drawing.Point(10, 63);
			this.label22X.Name = "label22X";
			this.label22X.Size = new System.Drawing.Size(30, 16);
			this.label22X.TabIndex = 12;
			this.label22X.Text = "2. X:";
			// 
			// button21Pick
			// 
			this.button21Pick.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.button21Pick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button21Pick.Location = new System.Drawing.Point(139, 20);
			this.button21Pick.Name = "button21Pick";
			this.button21Pick.Size = new System.Drawing.Size(64, 23);
			this.button21Pick.TabIndex = 3;
			this.button21Pick.Text = "Pick >";
			this.button21Pick.Click += new System.EventHandler(this.ButtonPick_Click);
			// 
			// label21Y
			// 
			this.label21Y.Location = new System.Drawing.Point(11, 34);
			this.label21Y.Name = "label21Y";
			this.label21Y.Size = new System.Drawing.Size(30, 16);
			this.label21Y.TabIndex = 9;
			this.label21Y.Text = "1. Y:";
			// 
			// label21X
			// 
			this.label21X.Location = new System.Drawing.Point(11, 10);
			this.label21X.Name = "label21X";
			this.label21X.Size = new System.Drawing.Size(30, 16);
			this.label21X.TabIndex = 7;
			this.label21X.Text = "1. X:";
			// 
			// groupBox
			// 
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Location = new System.Drawing.Point(8, 6);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(235, 218);
			this.groupBox.TabIndex = 7;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Geometric Data";
			// 
			// comboBoxRotate
			// 
			this.comboBoxRotate.Enabled = false;
			this.comboBoxRotate.Items.AddRange(new object[] {
            "Rotate Angle",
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
			this.comboBoxRotate.Location = new System.Drawing.Point(97, 2);
			this.comboBoxRotate.Name = "comboBoxRotate";
			this.comboBoxRotate.Size = new System.Drawing.Size(88, 21);
			this.comboBoxRotate.TabIndex = 0;
			this.comboBoxRotate.Text = "Rotate Angle";
			// 
			// DlgCircleEllipseImport
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(250, 263);
			this.Controls.Add(this.comboBoxRotate);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.groupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgCircleEllipseImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Circle Import";
			this.tabControl.ResumeLayout(false);
			this.tabPageCornerPoint.ResumeLayout(false);
			this.groupBox0Corner2.ResumeLayout(false);
			this.groupBox0Corner2.PerformLayout();
			this.groupBox0Corner1.ResumeLayout(false);
			this.groupBox0Corner1.PerformLayout();
			this.tabPagePointRadiusDiameter.ResumeLayout(false);
			this.tabPagePointRadiusDiameter.PerformLayout();
			this.groupBox1RadiusDiameter.ResumeLayout(false);
			this.groupBox1RadiusDiameter.PerformLayout();
			this.groupBox1CenterPoint.ResumeLayout(false);
			this.tabPage3Points.ResumeLayout(false);
			this.tabPage3Points.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Init expected layout according to draw type
		/// </summary>
		private void _SetLayout()
		{
			// Only CIRCLE and ELLIPSE change the layout. Any other draw type keeps the designer
			// captions and visibility.
			if ( Tools.DRAW_TYPE.CIRCLE == drawType )
			{
				this.Text							= "Circle Data Import";
				comboBoxRotate.Visible				= false;
				radioButton1Radius.Text				= "Radius";
				radioButton1Diameter.Text			= "Diameter";

				label1.Visible						= false;
				label2.Visible						= false;
				textBox1RadiusDiameterY.Visible		= false;
				// For a circle, only one length box is shown. The radio buttons and the X box are
				// moved down to use the freed space.
				radioButton1Radius.Top				= radioButton1Diameter.Top	= (int)( radioButton1Radius.Height * 1.2	);
				// At the designer sizes, Top 17 and Height 20 move the box to 17 + 24 = 41. The
				// radio buttons, with Height 16, get Top (int)19.2 = 19.
				textBox1RadiusDiameterX.Top			= (int)( textBox1RadiusDiameterX.Top + textBox1RadiusDiameterX.Height * 1.2 );

	
			}
			else if ( Tools.DRAW_TYPE.ELLIPSE == drawType )
			{
				this.Text							= "Ellipse Data Import";
				comboBoxRotate.Visible				= true;
				radioButton1Radius.Text				= "Half";
				radioButton1Diameter.Text			= "Whole";
				
				label1.Text							= "X-Dirction:";
				label2.Visible						= true;
				textBox1RadiusDiameterY.Visible		= true;
			}
		}

		/// <summary>
		/// Set clicked point into the corresponding controls
		/// </summary>
		/// <param name="pt"></param>
		private void _SetClickedPoint(Point pt)
		{

			// Corner-1
			if ( PICK_POINT_FOR.CONER_11 == pickPointFor )
			{
				// Each branch writes the integer coordinates as text, so (120, 45) fills "120" and
				// "45". When pickPointFor is NULL or matches no branch, no field changes. Nothing
				// here resets pickPointFor, so it stays set for later instances.
				textBox0Corner1X.Text	= "" + pt.X;
				textBox0Corner1Y.Text	= "" + pt.Y;
			}
			// Corner-2
			else if ( PICK_POINT_FOR.CONER_12 == pickPointFor )
			{
				textBox0Corner2X.Text	= "" + pt.X;
				textBox0Corner2Y.Text	= "" + pt.Y;
			}
			// Point
			else if ( PICK_POINT_FOR.POINT_2X == pickPointFor )
			{
				textBox1X.Text	= "" + pt.X;
				textBox1Y.Text	= "" + pt.Y;
			}
			// 3-Point, point 1
			else if ( PICK_POINT_FOR.POINT_31 == pickPointFor )
			{
				textBox21X.Text	= "" + pt.X;
				textBox21Y.Text	= "" + pt.Y;
			}
			// 3-Point, point 2
			else if ( PICK_POINT_FOR.POINT_32 == pickPointFor )
			{
				textBox22X.Text	= "" + pt.X;
				textBox22Y.Text	= "" + pt.Y;
			}

			// 3-Point, point 3
			else if ( PICK_POINT_FOR.POINT_33 == pickPointFor )
			{
				textBox23X.Text	= "" + pt.X;
				textBox23Y.Text	= "" + pt.Y;
			}
			
		}

		/// <summary>
		/// Checks the input of the active tab and keeps the dialog open when it is rejected. Only
		/// accepted input is saved and returned as OK.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			
			// Only the selected tab is checked. The fields of the other tabs are saved as they
			// stand.
			switch( tabControl.SelectedIndex )
			{
				case 0: // Corner Point
					// The shape is rejected if the corners differ by less than 1 on either axis.
					// For example, (0,0) and (10,0.5) give a height of 0.5, which fails.
					if ( Math.Abs( double.Parse(textBox0Corner1X.Text) - double.Parse(textBox0Corner2X.Text) ) < 1 ||
						Math.Abs( double.Parse(textBox0Corner1Y.Text) - double.Parse(textBox0Corner2Y.Text) ) < 1 )
					{
						
						// On rejection the message goes to the active view's status. The method
						// returns before _SaveData, so the shared table keeps its previous
						// contents and DialogResult stays unset, which keeps the dialog open.
						CGarveLinView	vw	= MainForm.m_MainFoorm.GetActiveView();
						vw.SetStatusInfo("Invalide circle, points duplicated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;

					}
					break;
				case 1: // Center Point/Radius-Diameter
					// Each axis length in use must be at least 1, for example 0.5 is rejected.
					if ( double.Parse(textBox1RadiusDiameterX.Text) < 1 ||
						( DRAW_TYPE.ELLIPSE == drawType && double.Parse(textBox1RadiusDiameterY.Text) < 1 ) )
					{
						CGarveLinView	vw	= MainForm.m_MainFoorm.GetActiveView();
						vw.SetStatusInfo("Invalide circle radius/diameter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					break;
				case 2: // Three Points
					// The input is rejected when any two of the three points lie within 1 of each
					// other on both X and Y. For example, (0,0) and (0.5,0.9) count as the same
					// point.
					if (	( Math.Abs( double.Parse(textBox21X.Text) - double.Parse(textBox22X.Text) ) < 1 && 
						Math.Abs( double.Parse(textBox21Y.Text) - double.Parse(textBox22Y.Text) ) < 1 )
						||
						( Math.Abs( double.Parse(textBox21X.Text) - double.Parse(textBox23X.Text) ) < 1 && 
						Math.Abs( double.Parse(textBox21Y.Text) - double.Parse(textBox23Y.Text) ) < 1 )
						||
						( Math.Abs( double.Parse(textBox23X.Text) - double.Parse(textBox22X.Text) ) < 1 && 
						Math.Abs( double.Parse(textBox23Y.Text) - double.Parse(textBox22Y.Text) ) < 1 )
						)
					{
						CGarveLinView	vw	= MainForm.m_MainFoorm.GetActiveView();
						vw.SetStatusInfo("Invalide circle, points duplicated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					break;
			}

			// Saving before DialogResult is set means the table already holds this input once
			// ShowDialog returns OK.
			_SaveData();
			DialogResult	= DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Every Pick button also has DialogResult.Retry, so the click closes the modal dialog
		/// after this handler runs. The data is saved first so the next instance can restore it.
		/// </summary>
		private void ButtonPick_Click(object sender, System.EventArgs e)
		{
			if ( sender == button0Corner1Pick )
			{
				pickPointFor	= PICK_POINT_FOR.CONER_11;
			}
			else if ( sender == button0Corner2Pick )
			{
				pickPointFor	= PICK_POINT_FOR.CONER_12;
			}
			else if ( sender == button1CenterPointPick )
			{
				pickPointFor	= PICK_POINT_FOR.POINT_2X;
			}
			else if ( sender == button21Pick )
			{
				pickPointFor	= PICK_POINT_FOR.POINT_31;
			}
			else if ( sender == button22Pick )
			{
				pickPointFor	= PICK_POINT_FOR.POINT_32;
			}
			else if ( sender == button23Pick )
			{
				pickPointFor	= PICK_POINT_FOR.POINT_33;
			}

			// The saved TAB_IND is the tab shown at the click. A later instance given a negative
			// tab index therefore reopens on the same tab.
			_SaveData();
		}

		/// <summary>
		/// Save controls unit per hash table
		/// </summary>
		private void _SaveData()
		{
			// Cleared first because Hashtable.Add throws on a key that is already present.
			s_htData.Clear();

			// Every value is stored as a string. _SetData turns indexes back with int.Parse and
			// flags back with a "TRUE" comparison, so both methods must use the same keys.
			s_htData.Add("TAB_IND",			"" + tabControl.SelectedIndex);
			s_htData.Add("ROTATE_ANGLE",	"" + comboBoxRotate.Text);
			// Corner point
			s_htData.Add("TB0C1X",		textBox0Corner1X.Text);
			s_htData.Add("TB0C1Y",		textBox0Corner1Y.Text);
			s_htData.Add("TB0C2X",		textBox0Corner2X.Text);
			s_htData.Add("TB0C2Y",		textBox0Corner2Y.Text);
			// Only the inner-square state is stored. _SetData sets the outer button to its
			// opposite.
			s_htData.Add("IS_INNEN_RECT",	radioButtonInnernSquare.Checked ? "TRUE" : "FALSE");
			// Center point & radius-diameter

			s_htData.Add("TB1X",		textBox1X.Text);
			s_htData.Add("TB1Y",		textBox1Y.Text);
			// The index follows the combo's item order, from Center Point at 0 to Bottom-Right
			// Corner at 4.
			s_htData.Add("POINT_CATEGORY",	"" + comboBox1PointCategory.SelectedIndex	);

			// The Diameter choice is not stored on its own. It is restored as the opposite of this
			// flag.
			s_htData.Add("IS_RD",		radioButton1Radius.Checked ? "TRUE" : "FALSE");
			s_htData.Add("TB1RDX",		textBox1RadiusDiameterX.Text);
			s_htData.Add("TB1RDY",		textBox1RadiusDiameterY.Text);
			
			// 3 Points

			s_htData.Add("TB21X",		textBox21X.Text);
			s_htData.Add("TB21Y",		textBox21Y.Text);
			s_htData.Add("TB22X",		textBox22X.Text);
			s_htData.Add("TB22Y",		textBox22Y.Text);
			s_htData.Add("TB23X",		textBox23X.Text);
			s_htData.Add("TB23Y",		textBox23Y.Text);
		}

		/// <summary>
		/// reset controls to prior status.
		/// </summary>
		private void _SetData(int nTabInd)
		{

			// An empty table means nothing has been saved yet. The designer defaults stay in place
			// and only a requested tab is selected.
			if ( s_htData.Count == 0 )
			{
				
				// Clicked point
				if ( nTabInd >= 0 ) tabControl.SelectedIndex = nTabInd;
				// Use default ...
				return;
			}

			if ( DRAW_TYPE.ELLIPSE == drawType )
			{
				// For an ellipse, the third tab is disabled. This happens only when saved data
				// exists, because the early return above skips it.
				this.tabControl.GetControl(2).Enabled			= false;
			}

			// A non-negative nTabInd from the caller takes priority over the saved tab index.
			tabControl.SelectedIndex						= nTabInd >= 0 ? nTabInd : int.Parse( (string)s_htData["TAB_IND"] );
			// ROTATE_ANGLE holds the combo's text, so "Rotate Angle" or a number such as "45"
			// comes back as it was shown.
			comboBoxRotate.Text								= (string)s_htData["ROTATE_ANGLE"];
			// Corner point
			textBox0Corner1X.Text							= (string)s_htData["TB0C1X"];
			textBox0Corner1Y.Text							= (string)s_htData["TB0C1Y"];
			textBox0Corner2X.Text							= (string)s_htData["TB0C2X"];
			textBox0Corner2Y.Text							= (string)s_htData["TB0C2Y"];
			// Both buttons are set from the one stored flag, so exactly one of them ends up
			// checked.
			radioButtonInnernSquare.Checked					= ((string)s_htData["IS_INNEN_RECT"]		== "TRUE");
			radioButtonOuterSquare.Checked					= ((string)s_htData["IS_INNEN_RECT"]		!= "TRUE");
			
			textBox1X.Text									= (string)s_htData["TB1X"];
			textBox1Y.Text									= (string)s_htData["TB1Y"];
			// This overrides the 0 set in the constructor. For example, "3" selects Bottom-Left
			// Corner.
			comboBox1PointCategory.SelectedIndex			= int.Parse( ((string)s_htData["POINT_CATEGORY"])	);

			// As with the square buttons, the Radius and Diameter pair is set from one flag so
			// that exactly one is checked.
			radioButton1Radius.Checked						= ((string)s_htData["IS_RD"]				== "TRUE");
			radioButton1Diameter.Checked					= ((string)s_htData["IS_RD"]				!= "TRUE");
			textBox1RadiusDiameterX.Text					= (string)s_htData["TB1RDX"]			;
			textBox1RadiusDiameterY.Text					= (string)s_htData["TB1RDY"]			;
			
			// The three points are restored for an ellipse as well, even though that tab is
			// disabled and OK is off there.
			textBox21X.Text									= (string)s_htData["TB21X"]				;
			textBox21Y.Text									= (string)s_htData["TB21Y"]				;
			textBox22X.Text									= (string)s_htData["TB22X"]				;
			textBox22Y.Text									= (string)s_htData["TB22Y"]				;
			textBox23X.Text									= (string)s_htData["TB23X"]				;
			textBox23Y.Text									= (string)s_htData["TB23Y"]				;

		}

		/// <summary>
		/// Returns the shared table itself, so the caller reads the last saved values without a
		/// copy being made.
		/// </summary>
		public static System.Collections.Hashtable getData()
		{
			// The table is cleared and refilled by each save. Values a caller reads through this
			// reference therefore change after the next accepted OK or Pick click.
			return	s_htData;
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file's keyword index at the entry for this dialog.
			Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Circle Ellipse Import" );
		}

		/// <summary>
		/// OK is disabled while the 3-Points tab is shown for an ellipse, which three points do
		/// not give.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// sender and e are not used, which lets the constructor call this with nulls. The
			// check reads only the selected tab and drawType.
			if ( this.tabControl.SelectedIndex == 2 && DRAW_TYPE.ELLIPSE == drawType )
			{
				BtnOK.Enabled	= false;
			}
			else
			{
				BtnOK.Enabled	= true;
			}

		}

	}
}
