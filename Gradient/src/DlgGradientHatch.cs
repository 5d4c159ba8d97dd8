/*
 * A modal Windows Forms dialog for gradient fill settings: two colours, one of six gradient modes,
 * an angle, a centre point in percent, and an optional nine-point blend curve, with a live
 * preview. Control events update the colour fields or control values and then call DrawPreview,
 * which builds a LinearGradientBrush or PathGradientBrush from the current state and paints the
 * preview panel. The OK and Create Hatch buttons call SetData, which rewrites a static Hashtable
 * with every setting. On the next Load, DoPersistance reads that table back before the colour
 * lists are filled. GetData hands the same table to callers, and Cancel leaves it as last saved.
 */
namespace Gradient
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Collections;

	public class DlgGradientHatch : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns the tool tip and is disposed in Dispose when the form is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One dialog serves both colour buttons, so it opens on whichever colour was picked last.
		/// </summary>
		private System.Windows.Forms.ColorDialog colorDialog;
		/// <summary>
		/// Shows each track bar's percentage; only ImageBlend sets these texts.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.RadioButton radioButtonPickInsidePoint;
		private System.Windows.Forms.RadioButton radioButtonPickObject;
		/// <summary>
		/// Saved and restored under EREASE_BOUNDER; nothing else in this dialog reads it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxEreaseBounder;
		/// <summary>
		/// Painted only through DrawPreview, from its Paint event and from the value-change
		/// handlers.
		/// </summary>
		private System.Windows.Forms.Panel panelPreview;
		/// <summary>
		/// A one-pixel-wide gray panel that draws a vertical rule between the settings column and
		/// the blend controls.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAngle;
		/// <summary>
		/// Its DialogResult is Yes, so a click saves through SetData and closes the modal dialog
		/// with Yes rather than OK.
		/// </summary>
		private System.Windows.Forms.Button btnHatch;
		/// <summary>
		/// Also the form's AcceptButton, so Enter saves and closes with OK.
		/// </summary>
		private System.Windows.Forms.Button BtnOK;
		/// <summary>
		/// Has no click handler, so cancelling leaves the shared table as it was after the last
		/// save.
		/// </summary>
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.Label lblDegrees;
		private System.Windows.Forms.Label label_CenterWidth;
		private System.Windows.Forms.Label label_CenterHeight;
		private System.Windows.Forms.Label lblMode;
		/// <summary>
		/// Scale marks for the vertical track bars, whose low end is at the bottom.
		/// </summary>
		private System.Windows.Forms.Label label_100;
		private System.Windows.Forms.Label label_000;
		/// <summary>
		/// Item order must match the case indexes in DrawPreview and the indexes DoPersistance
		/// assigns.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_GradientMode;
		/// <summary>
		/// Both colour lists are filled in Load with the same names in the same order.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_StartColor;
		private System.Windows.Forms.ComboBox comboBox_EndColor;
		private System.Windows.Forms.Button BtnBeginColor;
		private System.Windows.Forms.Button BtnEndColor;
		/// <summary>
		/// Limited to 0..360 and read-only, so only the arrows change it; it is enabled only in
		/// Angle mode.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_Angle;
		/// <summary>
		/// Keeps the NumericUpDown default range of 0..100, which fits a percentage, and starts at
		/// 50.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_CenterWidth;
		private System.Windows.Forms.NumericUpDown numericUpDown_CenterHeight;
		private System.Windows.Forms.CheckBox checkBox_ImageEnableBlend;
		/// <summary>
		/// Nine vertical bars with range 0..100; their designer values 0, 20, 40, 60, 70, 80, 90,
		/// 95, 100 are the same as the "Default" preset.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBar_Blend1;
		private System.Windows.Forms.TrackBar trackBar_Blend2;
		private System.Windows.Forms.TrackBar trackBar_Blend3;
		private System.Windows.Forms.TrackBar trackBar_Blend4;
		private System.Windows.Forms.TrackBar trackBar_Blend5;
		private System.Windows.Forms.TrackBar trackBar_Blend6;
		private System.Windows.Forms.TrackBar trackBar_Blend7;
		private System.Windows.Forms.TrackBar trackBar_Blend8;
		private System.Windows.Forms.TrackBar trackBar_Blend9;
		/// <summary>
		/// Selecting an entry loads a preset curve into the nine track bars.
		/// </summary>
		private System.Windows.Forms.ListBox listBox_ImageBlendExamples;

		/// <summary>
		/// Current colours used by the preview and by SetData; black to white until a colour is
		/// picked or restored.
		/// </summary>
		private Color m_BeginColor = Color.Black;
		private Color m_EndColor = Color.White;
		/// <summary>
		/// Written only by SetData and DoPersistance; the preview reads the angle control directly.
		/// </summary>
		private float m_AngleGradient = 0.0f;

		/// <summary>
		/// InitializeComponent creates the controls and wires the events; the settings themselves
		/// are applied later, in Load.
		/// </summary>
		public DlgGradientHatch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_000 = new System.Windows.Forms.Label();
			this.checkBox_ImageEnableBlend = new System.Windows.Forms.CheckBox();
			this.trackBar_Blend6 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend8 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend4 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend3 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend9 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend2 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend7 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend1 = new System.Windows.Forms.TrackBar();
			this.trackBar_Blend5 = new System.Windows.Forms.TrackBar();
			this.listBox_ImageBlendExamples = new System.Windows.Forms.ListBox();
			this.numericUpDown_Angle = new System.Windows.Forms.NumericUpDown();
			this.lblMode = new System.Windows.Forms.Label();
			this.comboBox_EndColor = new System.Windows.Forms.ComboBox();
			this.comboBox_StartColor = new System.Windows.Forms.ComboBox();
			this.numericUpDown_CenterWidth = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_CenterHeight = new System.Windows.Forms.NumericUpDown();
			this.label_CenterWidth = new System.Windows.Forms.Label();
			this.label_CenterHeight = new System.Windows.Forms.Label();
			this.comboBox_GradientMode = new System.Windows.Forms.ComboBox();
			this.lblDegrees = new System.Windows.Forms.Label();
			this.lblAngle = new System.Windows.Forms.Label();
			this.BtnEndColor = new System.Windows.Forms.Button();
			this.BtnBeginColor = new System.Windows.Forms.Button();
			this.label_100 = new System.Windows.Forms.Label();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.radioButtonPickObject = new System.Windows.Forms.RadioButton();
			this.radioButtonPickInsidePoint = new System.Windows.Forms.RadioButton();
			this.btnHatch = new System.Windows.Forms.Button();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.checkBoxEreaseBounder = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Angle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenterWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenterHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Gray;
			this.panel1.ForeColor = System.Drawing.Color.IndianRed;
			this.panel1.Location = new System.Drawing.Point(160, 90);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1, 179);
			this.panel1.TabIndex = 35;
			// 
			// label_000
			// 
			this.label_000.Location = new System.Drawing.Point(174, 170);
			this.label_000.Name = "label_000";
			this.label_000.Size = new System.Drawing.Size(9, 16);
			this.label_000.TabIndex = 34;
			this.label_000.Text = "0";
			// 
			// checkBox_ImageEnableBlend
			// 
			this.checkBox_ImageEnableBlend.Location = new System.Drawing.Point(168, 88);
			this.checkBox_ImageEnableBlend.Name = "checkBox_ImageEnableBlend";
			this.checkBox_ImageEnableBlend.Size = new System.Drawing.Size(104, 24);
			this.checkBox_ImageEnableBlend.TabIndex = 11;
			this.checkBox_ImageEnableBlend.Text = "Enable Blend";
			this.checkBox_ImageEnableBlend.CheckedChanged += new System.EventHandler(this.checkBox_ImageEnableBlend_CheckedChanged);
			// 
			// trackBar_Blend6
			// 
			this.trackBar_Blend6.AutoSize = false;
			this.trackBar_Blend6.Location = new System.Drawing.Point(352, 112);
			this.trackBar_Blend6.Maximum = 100;
			this.trackBar_Blend6.Name = "trackBar_Blend6";
			this.trackBar_Blend6.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend6.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend6.TabIndex = 28;
			this.trackBar_Blend6.TickFrequency = 10;
			this.trackBar_Blend6.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend6.Value = 80;
			this.trackBar_Blend6.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend8
			// 
			this.trackBar_Blend8.AutoSize = false;
			this.trackBar_Blend8.Location = new System.Drawing.Point(416, 112);
			this.trackBar_Blend8.Maximum = 100;
			this.trackBar_Blend8.Name = "trackBar_Blend8";
			this.trackBar_Blend8.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend8.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend8.TabIndex = 30;
			this.trackBar_Blend8.TickFrequency = 10;
			this.trackBar_Blend8.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend8.Value = 95;
			this.trackBar_Blend8.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend4
			// 
			this.trackBar_Blend4.AutoSize = false;
			this.trackBar_Blend4.Location = new System.Drawing.Point(288, 112);
			this.trackBar_Blend4.Maximum = 100;
			this.trackBar_Blend4.Name = "trackBar_Blend4";
			this.trackBar_Blend4.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend4.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend4.TabIndex = 26;
			this.trackBar_Blend4.TickFrequency = 10;
			this.trackBar_Blend4.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend4.Value = 60;
			this.trackBar_Blend4.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend3
			// 
			this.trackBar_Blend3.AutoSize = false;
			this.trackBar_Blend3.Location = new System.Drawing.Point(256, 112);
			this.trackBar_Blend3.Maximum = 100;
			this.trackBar_Blend3.Name = "trackBar_Blend3";
			this.trackBar_Blend3.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend3.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend3.TabIndex = 25;
			this.trackBar_Blend3.TickFrequency = 10;
			this.trackBar_Blend3.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend3.Value = 40;
			this.trackBar_Blend3.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend9
			// 
			this.trackBar_Blend9.AutoSize = false;
			this.trackBar_Blend9.Location = new System.Drawing.Point(448, 112);
			this.trackBar_Blend9.Maximum = 100;
			this.trackBar_Blend9.Name = "trackBar_Blend9";
			this.trackBar_Blend9.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend9.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend9.TabIndex = 31;
			this.trackBar_Blend9.TickFrequency = 10;
			this.trackBar_Blend9.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend9.Value = 100;
			this.trackBar_Blend9.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend2
			// 
			this.trackBar_Blend2.AutoSize = false;
			this.trackBar_Blend2.Location = new System.Drawing.Point(224, 112);
			this.trackBar_Blend2.Maximum = 100;
			this.trackBar_Blend2.Name = "trackBar_Blend2";
			this.trackBar_Blend2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend2.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend2.TabIndex = 24;
			this.trackBar_Blend2.TickFrequency = 10;
			this.trackBar_Blend2.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend2.Value = 20;
			this.trackBar_Blend2.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend7
			// 
			this.trackBar_Blend7.AutoSize = false;
			this.trackBar_Blend7.Location = new System.Drawing.Point(384, 112);
			this.trackBar_Blend7.Maximum = 100;
			this.trackBar_Blend7.Name = "trackBar_Blend7";
			this.trackBar_Blend7.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend7.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend7.TabIndex = 29;
			this.trackBar_Blend7.TickFrequency = 10;
			this.trackBar_Blend7.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend7.Value = 90;
			this.trackBar_Blend7.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend1
			// 
			this.trackBar_Blend1.AutoSize = false;
			this.trackBar_Blend1.Location = new System.Drawing.Point(192, 112);
			this.trackBar_Blend1.Maximum = 100;
			this.trackBar_Blend1.Name = "trackBar_Blend1";
			this.trackBar_Blend1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend1.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend1.TabIndex = 23;
			this.trackBar_Blend1.TickFrequency = 10;
			this.trackBar_Blend1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend1.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// trackBar_Blend5
			// 
			this.trackBar_Blend5.AutoSize = false;
			this.trackBar_Blend5.Location = new System.Drawing.Point(320, 112);
			this.trackBar_Blend5.Maximum = 100;
			this.trackBar_Blend5.Name = "trackBar_Blend5";
			this.trackBar_Blend5.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_Blend5.Size = new System.Drawing.Size(32, 80);
			this.trackBar_Blend5.TabIndex = 27;
			this.trackBar_Blend5.TickFrequency = 10;
			this.trackBar_Blend5.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar_Blend5.Value = 70;
			this.trackBar_Blend5.Scroll += new System.EventHandler(this.trackBar_Blend_Scroll);
			// 
			// listBox_ImageBlendExamples
			// 
			this.listBox_ImageBlendExamples.Items.AddRange(new object[] {
																			"Default",
																			"Bell - Thin Left",
																			"Bell - Thick Left",
																			"Bell - Thin Center",
																			"Bell - Thick Center",
																			"Bell - Thin Right",
																			"Bell - Thick Right",
																			"Linear",
																			"Sine 1",
																			"Sine 2",
																			"Sine 3",
																			"Sine 4",
																			"Triangle - Peek Left",
																			"Triangle - Peek Center",
																			"Triangle - Peek Right"});
			this.listBox_ImageBlendExamples.Location = new System.Drawing.Point(168, 200);
			this.listBox_ImageBlendExamples.Name = "listBox_ImageBlendExamples";
			this.listBox_ImageBlendExamples.Size = new System.Drawing.Size(312, 69);
			this.listBox_ImageBlendExamples.TabIndex = 12;
			this.listBox_ImageBlendExamples.SelectedIndexChanged += new System.EventHandler(this.listBox_ImageBlendExamples_SelectedIndexChanged);
			// 
			// numericUpDown_Angle
			// 
			this.numericUpDown_Angle.Enabled = false;
			this.numericUpDown_Angle.Location = new System.Drawing.Point(42, 182);
			this.numericUpDown_Angle.Maximum = new System.Decimal(new int[] {
																				360,
																				0,
																				0,
																				0});
			this.numericUpDown_Angle.Name = "numericUpDown_Angle";
			this.numericUpDown_Angle.ReadOnly = true;
			this.numericUpDown_Angle.Size = new System.Drawing.Size(71, 20);
			this.numericUpDown_Angle.TabIndex = 8;
			this.numericUpDown_Angle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_Angle.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDown_Angle.ValueChanged += new System.EventHandler(this.numericUpDown_Angle_ValueChanged);
			// 
			// lblMode
			// 
			this.lblMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMode.Location = new System.Drawing.Point(8, 155);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(32, 16);
			this.lblMode.TabIndex = 20;
			this.lblMode.Text = "Mode";
			// 
			// comboBox_EndColor
			// 
			this.comboBox_EndColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_EndColor.Location = new System.Drawing.Point(8, 120);
			this.comboBox_EndColor.Name = "comboBox_EndColor";
			this.comboBox_EndColor.Size = new System.Drawing.Size(121, 21);
			this.comboBox_EndColor.TabIndex = 5;
			this.comboBox_EndColor.SelectedIndexChanged += new System.EventHandler(this.comboBox_EndColor_SelectedIndexChanged);
			// 
			// comboBox_StartColor
			// 
			this.comboBox_StartColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StartColor.Location = new System.Drawing.Point(8, 88);
			this.comboBox_StartColor.Name = "comboBox_StartColor";
			this.comboBox_StartColor.Size = new System.Drawing.Size(121, 21);
			this.comboBox_StartColor.TabIndex = 3;
			this.comboBox_StartColor.SelectedIndexChanged += new System.EventHandler(this.comboBox_StartColor_SelectedIndexChanged);
			// 
			// numericUpDown_CenterWidth
			// 
			this.numericUpDown_CenterWidth.Enabled = false;
			this.numericUpDown_CenterWidth.Location = new System.Drawing.Point(92, 248);
			this.numericUpDown_CenterWidth.Name = "numericUpDown_CenterWidth";
			this.numericUpDown_CenterWidth.ReadOnly = true;
			this.numericUpDown_CenterWidth.Size = new System.Drawing.Size(60, 20);
			this.numericUpDown_CenterWidth.TabIndex = 10;
			this.numericUpDown_CenterWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_CenterWidth.Value = new System.Decimal(new int[] {
																					50,
																					0,
																					0,
																					0});
			this.numericUpDown_CenterWidth.ValueChanged += new System.EventHandler(this.numericUpDown_CenterWidth_ValueChanged);
			// 
			// numericUpDown_CenterHeight
			// 
			this.numericUpDown_CenterHeight.Enabled = false;
			this.numericUpDown_CenterHeight.Location = new System.Drawing.Point(92, 216);
			this.numericUpDown_CenterHeight.Name = "numericUpDown_CenterHeight";
			this.numericUpDown_CenterHeight.ReadOnly = true;
			this.numericUpDown_CenterHeight.Size = new System.Drawing.Size(60, 20);
			this.numericUpDown_CenterHeight.TabIndex = 9;
			this.numericUpDown_CenterHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_CenterHeight.Value = new System.Decimal(new int[] {
																					 50,
																					 0,
																					 0,
																					 0});
			this.numericUpDown_CenterHeight.ValueChanged += new System.EventHandler(this.numericUpDown_CenterHeight_ValueChanged);
			// 
			// label_CenterWidth
			// 
			this.label_CenterWidth.Location = new System.Drawing.Point(8, 250);
			this.label_CenterWidth.Name = "label_CenterWidth";
			this.label_CenterWidth.Size = new System.Drawing.Size(88, 16);
			this.label_CenterWidth.TabIndex = 14;
			this.label_CenterWidth.Text = "Center Width %";
			// 
			// label_CenterHeight
			// 
			this.label_CenterHeight.Location = new System.Drawing.Point(8, 218);
			this.label_CenterHeight.Name = "label_CenterHeight";
			this.label_CenterHeight.Size = new System.Drawing.Size(88, 16);
			this.label_CenterHeight.TabIndex = 12;
			this.label_CenterHeight.Text = "Center Height %";
			// 
			// comboBox_GradientMode
			// 
			this.comboBox_GradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_GradientMode.Items.AddRange(new object[] {
																	   "Horizontal",
																	   "Vertical",
																	   "Backward Diagonal",
																	   "Forward Diagonal",
																	   "Angle",
																	   "Center"});
			this.comboBox_GradientMode.Location = new System.Drawing.Point(40, 152);
			this.comboBox_GradientMode.Name = "comboBox_GradientMode";
			this.comboBox_GradientMode.Size = new System.Drawing.Size(112, 21);
			this.comboBox_GradientMode.TabIndex = 7;
			this.comboBox_GradientMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_GradientMode_SelectedIndexChanged);
			// 
			// lblDegrees
			// 
			this.lblDegrees.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDegrees.Location = new System.Drawing.Point(116, 184);
			this.lblDegrees.Name = "lblDegrees";
			this.lblDegrees.Size = new System.Drawing.Size(40, 16);
			this.lblDegrees.TabIndex = 4;
			this.lblDegrees.Text = "Degree";
			// 
			// lblAngle
			// 
			this.lblAngle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAngle.Location = new System.Drawing.Point(8, 186);
			this.lblAngle.Name = "lblAngle";
			this.lblAngle.Size = new System.Drawing.Size(32, 16);
			this.lblAngle.TabIndex = 2;
			this.lblAngle.Text = "Angle";
			// 
			// BtnEndColor
			// 
			this.BtnEndColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnEndColor.Location = new System.Drawing.Point(128, 120);
			this.BtnEndColor.Name = "BtnEndColor";
			this.BtnEndColor.Size = new System.Drawing.Size(24, 21);
			this.BtnEndColor.TabIndex = 6;
			this.BtnEndColor.Text = "...";
			this.BtnEndColor.Click += new System.EventHandler(this.BtnEndColor_Click);
			// 
			// BtnBeginColor
			// 
			this.BtnBeginColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnBeginColor.Location = new System.Drawing.Point(128, 88);
			this.BtnBeginColor.Name = "BtnBeginColor";
			this.BtnBeginColor.Size = new System.Drawing.Size(24, 21);
			this.BtnBeginColor.TabIndex = 4;
			this.BtnBeginColor.Text = "...";
			this.BtnBeginColor.Click += new System.EventHandler(this.BtnBeginColor_Click);
			// 
			// label_100
			// 
			this.label_100.Location = new System.Drawing.Point(168, 120);
			this.label_100.Name = "label_100";
			this.label_100.Size = new System.Drawing.Size(25, 16);
			this.label_100.TabIndex = 33;
			this.label_100.Text = "100";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(248, 280);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 14;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(328, 280);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 15;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(408, 280);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 16;
			this.BtnHelp.Text = "&Help";
			// 
			// radioButtonPickObject
			// 
			this.radioButtonPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPickObject.Location = new System.Drawing.Point(208, 22);
			this.radioButtonPickObject.Name = "radioButtonPickObject";
			this.radioButtonPickObject.Size = new System.Drawing.Size(80, 24);
			this.radioButtonPickObject.TabIndex = 1;
			this.radioButtonPickObject.Text = "Pick Object";
			// 
			// radioButtonPickInsidePoint
			// 
			this.radioButtonPickInsidePoint.Checked = true;
			this.radioButtonPickInsidePoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPickInsidePoint.Location = new System.Drawing.Point(208, 0);
			this.radioButtonPickInsidePoint.Name = "radioButtonPickInsidePoint";
			this.radioButtonPickInsidePoint.Size = new System.Drawing.Size(112, 24);
			this.radioButtonPickInsidePoint.TabIndex = 0;
			this.radioButtonPickInsidePoint.TabStop = true;
			this.radioButtonPickInsidePoint.Text = "Pick Inside Point";
			// 
			// btnHatch
			// 
			this.btnHatch.AccessibleDescription = "Select object to make hatch";
			this.btnHatch.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnHatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHatch.Location = new System.Drawing.Point(8, 280);
			this.btnHatch.Name = "btnHatch";
			this.btnHatch.Size = new System.Drawing.Size(98, 23);
			this.btnHatch.TabIndex = 13;
			this.btnHatch.Text = "Create Hatch";
			this.btnHatch.Click += new System.EventHandler(this.btnHatch_Click);
			// 
			// panelPreview
			// 
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(8, 5);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(184, 67);
			this.panelPreview.TabIndex = 10;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// checkBoxEreaseBounder
			// 
			this.checkBoxEreaseBounder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEreaseBounder.Location = new System.Drawing.Point(208, 48);
			this.checkBoxEreaseBounder.Name = "checkBoxEreaseBounder";
			this.checkBoxEreaseBounder.Size = new System.Drawing.Size(104, 24);
			this.checkBoxEreaseBounder.TabIndex = 2;
			this.checkBoxEreaseBounder.Tag = "Automaticly erease bounder after hatch created";
			this.checkBoxEreaseBounder.Text = "Erease Bounder";
			// 
			// DlgGradientHatch
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(490, 312);
			this.Controls.Add(this.checkBoxEreaseBounder);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.btnHatch);
			this.Controls.Add(this.radioButtonPickInsidePoint);
			this.Controls.Add(this.radioButtonPickObject);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.trackBar_Blend4);
			this.Controls.Add(this.listBox_ImageBlendExamples);
			this.Controls.Add(this.label_100);
			this.Controls.Add(this.trackBar_Blend3);
			this.Controls.Add(this.trackBar_Blend7);
			this.Controls.Add(this.trackBar_Blend9);
			this.Controls.Add(this.trackBar_Blend1);
			this.Controls.Add(this.trackBar_Blend5);
			this.Controls.Add(this.trackBar_Blend2);
			this.Controls.Add(this.label_000);
			this.Controls.Add(this.checkBox_ImageEnableBlend);
			this.Controls.Add(this.trackBar_Blend6);
			this.Controls.Add(this.trackBar_Blend8);
			this.Controls.Add(this.comboBox_GradientMode);
			this.Controls.Add(this.lblDegrees);
			this.Controls.Add(this.lblAngle);
			this.Controls.Add(this.BtnEndColor);
			this.Controls.Add(this.BtnBeginColor);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.numericUpDown_Angle);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.comboBox_EndColor);
			this.Controls.Add(this.comboBox_StartColor);
			this.Controls.Add(this.numericUpDown_CenterWidth);
			this.Controls.Add(this.numericUpDown_CenterHeight);
			this.Controls.Add(this.label_CenterHeight);
			this.Controls.Add(this.label_CenterWidth);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.Name = "DlgGradientHatch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gradient Hatch";
			this.Load += new System.EventHandler(this.DlgGradientHatch_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_Blend5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Angle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenterWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenterHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Order matters: mode first, then restored settings, then the colour lists, then the blend
		/// enable state, and last the final preview.
		/// </summary>
		private void DlgGradientHatch_Load(object sender, System.EventArgs e)
		{
			// Selecting index 0 raises SelectedIndexChanged, which draws a preview while the
			// colours are still at their defaults.
			comboBox_GradientMode.SelectedIndex = 0;

			// Persistence runs before the colour lists are filled so that m_BeginColor and
			// m_EndColor are already restored when the loop below picks the matching entries.
			if (HT.Count > 0)
				DoPersistance();

			// AliceBlue through YellowGreen is the run of named web colours in KnownColor, so
			// system colours and Transparent are left out of both lists.
			for(KnownColor kC = KnownColor.AliceBlue; kC <= KnownColor.YellowGreen; kC ++)
			{
				// Each assignment to SelectedIndex raises the combo's handler, which sets the
				// field again from the same name and redraws.
				comboBox_StartColor.Items.Add(System.Drawing.Color.FromKnownColor(kC).Name);
				// Matching is by name, so only a named colour is reselected; a custom colour
				// picked in the dialog (for example one named "ff336699") finds no entry and the
				// combo keeps no selection.
				if (System.Drawing.Color.FromKnownColor(kC).Name == m_BeginColor.Name)
					comboBox_StartColor.SelectedIndex = comboBox_StartColor.Items.Count - 1;

				// Same matching as the start list, applied to the end colour.
				comboBox_EndColor.Items.Add(System.Drawing.Color.FromKnownColor(kC).Name);
				if (System.Drawing.Color.FromKnownColor(kC).Name == m_EndColor.Name)
					comboBox_EndColor.SelectedIndex = comboBox_EndColor.Items.Count - 1;
			}

			// Called directly so the blend controls' Enabled state follows the checkbox even when
			// the restored value equals the designer default and no CheckedChanged fires.
			checkBox_ImageEnableBlend_CheckedChanged(null, null);
			// Draws once more so the preview reflects the restored colours and blend state.
			DrawPreview();
		}

		/// <summary>
		/// The whole panel is refilled on every Paint; the event's own Graphics and clip region are
		/// not used.
		/// </summary>
		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawPreview();
		}

		/// <summary>
		/// Every call reads the mode, angle, centre and blend controls afresh, so any handler can
		/// call it after changing one value.
		/// </summary>
		private void DrawPreview()
		{
			// Skips drawing only when both ends are Transparent; one transparent end still draws.
			if (!((m_BeginColor == Color.Transparent) && (m_EndColor == Color.Transparent)))
			{
				Rectangle rect = panelPreview.ClientRectangle; 
				Brush brush;

				// With no selection, SelectedIndex is -1 and the default branch draws a horizontal
				// gradient.
				switch (comboBox_GradientMode.SelectedIndex)
				{
					case 0 :	// MODE_HORIZONTAL
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, LinearGradientMode.Horizontal);
						break;

					case 1 :	// MODE_VERTICAL
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, LinearGradientMode.Vertical);
						break;

					case 2 :	// MODE_BACKWARD_DIAGONAL
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, LinearGradientMode.BackwardDiagonal);
						break;

					case 3 :	// MODE_FORWARD_DIAGONAL
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, LinearGradientMode.ForwardDiagonal);
						break;

					case 4 :	// MODE_ANGLE
						// The angle is in degrees, measured clockwise from the x-axis, and is not
						// scaled by the rectangle's shape because the last argument is false.
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, 
							(float)numericUpDown_Angle.Value, false);
						break;

					// The path is a closed rectangle over the client area; the first and last
					// points repeat the top-left corner.
					case 5 :		// MODE_CENTER
						// Five points close the outline.
						PointF [] pointFs = new PointF [5];
						pointFs[0] = new PointF(rect.Left, rect.Top);
						// These use Height and Width rather than Bottom and Right; for
						// ClientRectangle the location is (0,0), so both give the same corner.
						pointFs[1] = new PointF(rect.Left, rect.Height);
						pointFs[2] = new PointF(rect.Width, rect.Height);
						pointFs[3] = new PointF(rect.Width, rect.Top);
						pointFs[4] = new PointF(rect.Left, rect.Top);

						// The brush spreads the colours from its centre point out to the outline
						// built above.
						brush = new PathGradientBrush(pointFs);

						((PathGradientBrush)brush).SurroundColors
							= new Color [] { m_BeginColor };
						((PathGradientBrush)brush).CenterColor = m_EndColor;

						float cx = (float)numericUpDown_CenterWidth.Value;
						float cy = (float)numericUpDown_CenterHeight.Value;

						// The centre is a percentage of the rectangle: on a 180 x 63 area with 50
						// and 50 it lands at (90, 31.5).
						PointF centerPoint = rect.Location;
						centerPoint.X += (rect.Width * cx) / 100.0f;
						centerPoint.Y += (rect.Height * cy) / 100.0f;
						((PathGradientBrush)brush).CenterPoint = centerPoint;
						break;

					default:
						brush = new LinearGradientBrush(rect, m_BeginColor, m_EndColor, LinearGradientMode.Horizontal);
						break;
				}

				// When unchecked, the brush keeps its default even transition.
				if (checkBox_ImageEnableBlend.Checked)
				{
					// Nine positions spaced 0.125 apart, one per track bar; Blend requires the
					// first position to be 0 and the last to be 1.
					Blend blend = new Blend(9);

					blend.Positions[0] = 0;
					blend.Positions[1] = 0.125f;
					blend.Positions[2] = 0.25f;
					blend.Positions[3] = 0.375f;
					blend.Positions[4] = 0.5f;
					blend.Positions[5] = 0.625f;
					blend.Positions[6] = 0.75f;
					blend.Positions[7] = 0.875f;
					blend.Positions[8] = 1.0f;

					// Track bars run 0..100 and are scaled to factors 0..1; a value of 70 gives
					// 0.7 of the way from the start colour to the end colour.
					blend.Factors[0] = trackBar_Blend1.Value / 100.0f;
					blend.Factors[1] = trackBar_Blend2.Value / 100.0f;
					blend.Factors[2] = trackBar_Blend3.Value / 100.0f;
					blend.Factors[3] = trackBar_Blend4.Value / 100.0f;
					blend.Factors[4] = trackBar_Blend5.Value / 100.0f;
					blend.Factors[5] = trackBar_Blend6.Value / 100.0f;
					blend.Factors[6] = trackBar_Blend7.Value / 100.0f;
					blend.Factors[7] = trackBar_Blend8.Value / 100.0f;
					blend.Factors[8] = trackBar_Blend9.Value / 100.0f;

					// Index 5 is the only mode that builds a PathGradientBrush, so the cast must
					// follow the same index test as the switch.
					if (comboBox_GradientMode.SelectedIndex != 5)
						((LinearGradientBrush)brush).Blend = blend;
					else
						((PathGradientBrush)brush).Blend = blend;
				}

				// Painting through a new Graphics rather than the Paint event's one lets the same
				// method serve value-change handlers outside Paint.
				using (Graphics g = panelPreview.CreateGraphics())
					g.FillRectangle(brush, rect);
			}
		}

		/// <summary>
		/// Saves the settings; the button's DialogResult then closes the dialog.
		/// </summary>
		private void btnHatch_Click(object sender, System.EventArgs e)
		{
			SetData();
		}

		/// <summary>
		/// Saves the settings before the OK result closes the dialog.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			SetData();
		}

		private void BtnBeginColor_Click(object sender, System.EventArgs e) 
		{
			// Any result other than OK leaves the colour, the swatch and the preview unchanged.
			DialogResult r = colorDialog.ShowDialog();
			if (r == DialogResult.OK)
			{
				// The button's back colour serves as a swatch of the chosen colour.
				m_BeginColor = BtnBeginColor.BackColor = colorDialog.Color;
				DrawPreview();

				// Color.ToString() yields "Color [Name]"; trimming the closing bracket and
				// dropping the first seven characters leaves the name, e.g. "Color [Red]" becomes
				// "Red".
				comboBox_StartColor.Text = colorDialog.Color.ToString().TrimEnd(new char[]{']'}).Substring(7);
			}
		}

		private void BtnEndColor_Click(object sender, System.EventArgs e) 
		{
			DialogResult r = colorDialog.ShowDialog();
			if (r == DialogResult.OK)
			{
				m_EndColor = BtnEndColor.BackColor = colorDialog.Color;
				DrawPreview();

				// Uses the same name extraction as the start colour button.
				comboBox_EndColor.Text = colorDialog.Color.ToString().TrimEnd(new char[]{']'}).Substring(7);
			} 
		}

		/// <summary>
		/// Redraws and swallows any exception the drawing raises.
		/// </summary>
		private void textBoxAngle_TextChanged(object sender, System.EventArgs e) 
		{
			try
			{
				DrawPreview();
			}
			catch
			{ // do nothing
			}
		}

		private void comboBox_GradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enabling follows the visible item text, so renaming an entry in the mode list breaks
			// this and the mode mapping in SetData.
			numericUpDown_Angle.Enabled = comboBox_GradientMode.Text.Equals("Angle");
			numericUpDown_CenterWidth.Enabled = comboBox_GradientMode.Text.Equals("Center");
			numericUpDown_CenterHeight.Enabled = comboBox_GradientMode.Text.Equals("Center");

			// Redraws after the enable states change, so the preview matches the new mode.
			DrawPreview();
		}

		/// <summary>
		/// These three value handlers only redraw; DrawPreview reads the values itself.
		/// </summary>
		private void numericUpDown_Angle_ValueChanged(object sender, System.EventArgs e)
		{
			DrawPreview();
		}

		private void numericUpDown_CenterHeight_ValueChanged(object sender, System.EventArgs e)
		{
			DrawPreview();
		}

		private void numericUpDown_CenterWidth_ValueChanged(object sender, System.EventArgs e)
		{
			DrawPreview();
		}

		private void comboBox_StartColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the selection is cleared, and ToString then throws; this
			// handler expects a real selection.
			Color c = System.Drawing.Color.FromName(comboBox_StartColor.SelectedItem.ToString());

			// Keeps the field and the swatch in step with the list selection.
			m_BeginColor = BtnBeginColor.BackColor = c;
			DrawPreview();
		}

		private void comboBox_EndColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Expects a real selection, like the start colour handler.
			Color c = System.Drawing.Color.FromName(comboBox_EndColor.SelectedItem.ToString());

			m_EndColor = BtnEndColor.BackColor = c;
			DrawPreview();
		}

		/// <summary>
		/// Uses neither argument, which lets Load call it with nulls; it changes only Enabled
		/// states and does not redraw.
		/// </summary>
		private void checkBox_ImageEnableBlend_CheckedChanged(object sender, System.EventArgs e)
		{
			bool b = checkBox_ImageEnableBlend.Checked;

			listBox_ImageBlendExamples.Enabled = b;

			trackBar_Blend1.Enabled = b;
			trackBar_Blend2.Enabled = b;
			trackBar_Blend3.Enabled = b;
			trackBar_Blend4.Enabled = b;
			trackBar_Blend5.Enabled = b;
			trackBar_Blend6.Enabled = b;
			trackBar_Blend7.Enabled = b;
			trackBar_Blend8.Enabled = b;
			trackBar_Blend9.Enabled = b;
		}

		/// <summary>
		/// One handler serves all nine track bars; tool tips are not refreshed here, only in
		/// ImageBlend.
		/// </summary>
		private void trackBar_Blend_Scroll(object sender, System.EventArgs e)
		{
			// Moving a slider by hand means the curve no longer matches a preset, so the preset
			// selection is cleared; this re-enters the list handler with -1, which matches no case
			// and only redraws.
			listBox_ImageBlendExamples.SelectedIndex = -1;
			DrawPreview();
		}

		/// <summary>
		/// Setting TrackBar.Value from code raises ValueChanged, not Scroll, so ImageBlend does not
		/// re-enter trackBar_Blend_Scroll and clear the selection again.
		/// </summary>
		private void listBox_ImageBlendExamples_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (listBox_ImageBlendExamples.SelectedIndex)
			{
				case 0 :	// Default
					// Case numbers follow the order of the list items set in the designer.
					ImageBlend(0.0, 20.0, 40.0, 60.0, 70.0, 80.0, 90.0, 95.0, 100.0);
					break;

				case 1 :	// Bell - Thin Left
					// Bell shapes use a peak of 100 with values halving on each side, e.g. 50, 25,
					// 12, 6, 3.
					ImageBlend(25.0, 50.0, 100.0, 50.0, 25.0, 12.0, 6.0, 3.0, 0.0);
					break;

				case 2 :	// Bell - Thick Left
					ImageBlend(50.0, 75.0, 100.0, 75.0, 50.0, 25.0, 12.0, 6.0, 0.0);
					break;

				case 3 :	// Bell - Thin Center
					ImageBlend(0.0, 12.0, 25.0, 50.0, 100.0, 50.0, 25.0, 12.0, 0.0);
					break;

				case 4 :	// Bell - Thick Center
					ImageBlend(0.0, 25.0, 50.0, 75.0, 100.0, 75.0, 50.0, 25.0, 0.0);
					break;

				case 5 :	// Bell - Thin Right
					ImageBlend(0.0, 3.0, 6.0, 12.0, 25.0, 50.0, 100.0, 50.0, 25.0);
					break;

				case 6 :	// Bell - Thick Right
					ImageBlend(0.0, 6.0, 12.0, 25.0, 50.0, 75.0, 100.0, 75.0, 50.0);
					break;

				case 7 :	// Linear
					// Steps of 12.5 give an even ramp; after truncation the bars read 0, 12, 25,
					// 37, 50, 62, 75, 87, 100.
					ImageBlend(0.0, 12.5, 25.0, 37.5, 50.0, 62.5, 75.0, 87.5, 100.0);
					break;

				case 8 :	// Sine 1
					// Sine presets map sin over [-1, 1] to 0..100: sin(1.5π) gives 0 and sin(0.5π)
					// gives 100; quarter steps give about 14.6 and 85.4, which truncate to 14 and
					// 85.
					ImageBlend(
						Math.Sin(Math.PI * 1.5) * 50 + 50,
						Math.Sin(Math.PI * 1.75) * 50 + 50,
						Math.Sin(Math.PI * 0.0) * 50 + 50,
						Math.Sin(Math.PI * 0.25) * 50 + 50,
						Math.Sin(Math.PI * 0.50) * 50 + 50,
						Math.Sin(Math.PI * 0.75) * 50 + 50,
						Math.Sin(Math.PI * 1.0) * 50 + 50,
						Math.Sin(Math.PI * 1.25) * 50 + 50,
						Math.Sin(Math.PI * 1.5) * 50 + 50);
					break;

				case 9 :	// Sine 2
					// Starts and ends near 50, reaches 100 at the third bar and 0 at the seventh.
					ImageBlend(
						Math.Sin(Math.PI * 0.0) * 50 + 50,
						Math.Sin(Math.PI * 0.25) * 50 + 50,
						Math.Sin(Math.PI * 0.50) * 50 + 50,
						Math.Sin(Math.PI * 0.75) * 50 + 50,
						Math.Sin(Math.PI * 1.0) * 50 + 50,
						Math.Sin(Math.PI * 1.25) * 50 + 50,
						Math.Sin(Math.PI * 1.5) * 50 + 50,
						Math.Sin(Math.PI * 1.75) * 50 + 50,
						Math.Sin(Math.PI * 2.0) * 50 + 50);
					break;

				case 10:	// Sine 3
					// Starts and ends at 100 and dips to 0 at the fifth bar.
					ImageBlend(
						Math.Sin(Math.PI * 0.50) * 50 + 50,
						Math.Sin(Math.PI * 0.75) * 50 + 50,
						Math.Sin(Math.PI * 1.0) * 50 + 50,
						Math.Sin(Math.PI * 1.25) * 50 + 50,
						Math.Sin(Math.PI * 1.5) * 50 + 50,
						Math.Sin(Math.PI * 1.75) * 50 + 50,
						Math.Sin(Math.PI * 0.0) * 50 + 50,
						Math.Sin(Math.PI * 0.25) * 50 + 50,
						Math.Sin(Math.PI * 0.50) * 50 + 50);
					break;

				case 11:	// Sine 4
					// Starts and ends near 50, drops to 0 at the third bar and rises to 100 at the
					// seventh.
					ImageBlend(
						Math.Sin(Math.PI * 1.0) * 50 + 50,
						Math.Sin(Math.PI * 1.25) * 50 + 50,
						Math.Sin(Math.PI * 1.5) * 50 + 50,
						Math.Sin(Math.PI * 1.75) * 50 + 50,
						Math.Sin(Math.PI * 0.0) * 50 + 50,
						Math.Sin(Math.PI * 0.25) * 50 + 50,
						Math.Sin(Math.PI * 0.50) * 50 + 50,
						Math.Sin(Math.PI * 0.75) * 50 + 50,
						Math.Sin(Math.PI * 1.0) * 50 + 50);
					break;

				case 12:	// Triangle - Peek Left
					// Rises to 100 at the third bar, then falls in steps of about 16.7; 83.3 and
					// 66.7 truncate to 83 and 66.
					ImageBlend(0.0, 50.0, 100.0, 83.3, 66.7, 50.0, 33.3, 16.7, 0.0);
					break;

				case 13:	// Triangle - Peek Center
					ImageBlend(0.0, 25.0, 50.0, 75.0, 100.0, 75.0, 50.0, 25.0, 0.0);
					break;

				case 14:	// Triangle - Peek Right
					ImageBlend(0.0, 16.7, 33.3, 50.0, 66.7, 83.3, 100.0, 50.0, 0.0);
					break;
			}

			// Runs even for -1, when the switch matched nothing, so a cleared selection still
			// redraws.
			DrawPreview();
		}

		/// <summary>
		/// Each value is truncated toward zero, so 87.5 becomes 87 and 16.7 becomes 16; all must
		/// lie in 0..100 or the track bar throws.
		/// </summary>
		private void ImageBlend (double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9)
		{
			// All nine values are assigned before any tool tip, so the tool tips show the
			// truncated values that were actually set.
			trackBar_Blend1.Value = (int)p1;
			trackBar_Blend2.Value = (int)p2;
			trackBar_Blend3.Value = (int)p3;
			trackBar_Blend4.Value = (int)p4;
			trackBar_Blend5.Value = (int)p5;
			trackBar_Blend6.Value = (int)p6;
			trackBar_Blend7.Value = (int)p7;
			trackBar_Blend8.Value = (int)p8;
			trackBar_Blend9.Value = (int)p9;

			// The text reads like "87 %" for a value of 87.
			toolTip.SetToolTip(trackBar_Blend1, trackBar_Blend1.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend2, trackBar_Blend2.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend3, trackBar_Blend3.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend4, trackBar_Blend4.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend5, trackBar_Blend5.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend6, trackBar_Blend6.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend7, trackBar_Blend7.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend8, trackBar_Blend8.Value.ToString() + " %");
			toolTip.SetToolTip(trackBar_Blend9, trackBar_Blend9.Value.ToString() + " %");
		}

		/// <summary>
		/// Called from Load only when HT has entries. The first four keys are unboxed with no
		/// Contains check, so they must be present whenever HT is non-empty; SetData always writes
		/// them.
		/// </summary>
		private void DoPersistance()
		{
			radioButtonPickObject.Checked = (bool)DlgGradientHatch.HT["PICK_OBJ"];
			// Setting the partner explicitly keeps the pair consistent, whichever value was
			// stored.
			radioButtonPickInsidePoint.Checked = !radioButtonPickObject.Checked;

			checkBoxEreaseBounder.Checked = (bool)DlgGradientHatch.HT["EREASE_BOUNDER"];

			// Only the fields are restored here; the colour combos and swatches follow when Load
			// fills the lists.
			m_BeginColor = (System.Drawing.Color)DlgGradientHatch.HT["GRADIENT_BEGIN_COLOR"];
			m_EndColor = (System.Drawing.Color)DlgGradientHatch.HT["GRADIENT_END_COLOR"];

			// If the key is missing, the mode stays at index 0 as set in Load; a match sets the
			// index, which raises the mode handler and updates the enable states.
			if (DlgGradientHatch.HT.Contains("GRADIENT_MODEL") == true)
			{
				Tools.GRADIENT_MODEL modelGradient = (Tools.GRADIENT_MODEL)DlgGradientHatch.HT["GRADIENT_MODEL"];
				// A stored value that matches none of the six branches leaves the mode unchanged.
				if (modelGradient == Tools.GRADIENT_MODEL.HORIZONTAL)
					comboBox_GradientMode.SelectedIndex = 0;
				else if (modelGradient == Tools.GRADIENT_MODEL.VERTICAL)
					comboBox_GradientMode.SelectedIndex = 1;
				else if (modelGradient == Tools.GRADIENT_MODEL.BACKWARD_DIAGONAL)
					comboBox_GradientMode.SelectedIndex = 2;
				else if (modelGradient == Tools.GRADIENT_MODEL.FORWARD_DIAGONAL)
					comboBox_GradientMode.SelectedIndex = 3;
				else if (modelGradient == Tools.GRADIENT_MODEL.ANGLE)
					comboBox_GradientMode.SelectedIndex = 4;
				else if (modelGradient == Tools.GRADIENT_MODEL.CENTER)
					comboBox_GradientMode.SelectedIndex = 5;
			}

			if (DlgGradientHatch.HT.Contains("HATCH_ANGLE") == true)
			{
				// The value is unboxed as float, so it must have been stored as a float (SetData
				// stores m_AngleGradient); a boxed double or decimal would throw
				// InvalidCastException.
				m_AngleGradient = (float)DlgGradientHatch.HT["HATCH_ANGLE"];
				// The control throws if the value is outside 0..360; values saved by SetData come
				// from this control and so lie in range.
				numericUpDown_Angle.Value = (decimal)m_AngleGradient;
			}

			if (DlgGradientHatch.HT.Contains("CENTER_PERCENT") == true)
			{
				// Width goes to the centre-width control and Height to the centre-height one, as
				// SetData packed them.
				SizeF sizeF = (SizeF) DlgGradientHatch.HT["CENTER_PERCENT"];
				numericUpDown_CenterWidth.Value = (decimal)sizeF.Width;
				numericUpDown_CenterHeight.Value = (decimal)sizeF.Height;
			}

			if (DlgGradientHatch.HT.Contains("ENABLE_BLEND") == true)
			{
				// Raises CheckedChanged only when the value differs from the current one.
				checkBox_ImageEnableBlend.Checked = (bool)DlgGradientHatch.HT["ENABLE_BLEND"];
			}

			if (DlgGradientHatch.HT.Contains("BLEND") == true)
			{
				// The array must hold at least nine values, each within 0..100 as the track bars
				// allow; a shorter array or an out-of-range value throws.
				int[] bl = (int[])DlgGradientHatch.HT["BLEND"];

				// The bars are filled in the same order SetData packed the array.
				trackBar_Blend1.Value = bl[0];
				trackBar_Blend2.Value = bl[1];
				trackBar_Blend3.Value = bl[2];
				trackBar_Blend4.Value = bl[3];
				trackBar_Blend5.Value = bl[4];
				trackBar_Blend6.Value = bl[5];
				trackBar_Blend7.Value = bl[6];
				trackBar_Blend8.Value = bl[7];
				trackBar_Blend9.Value = bl[8];
			}

			if (DlgGradientHatch.HT.Contains("LIST_SELECTED") == true)
			{
				// Setting this raises SelectedIndexChanged, which reapplies the preset and
				// overwrites the track bar values restored just above; -1 leaves them as restored.
				listBox_ImageBlendExamples.SelectedIndex = (int)DlgGradientHatch.HT["LIST_SELECTED"];
			}
		}

		/// <summary>
		/// Public and called from the OK and Create Hatch buttons; it writes every key
		/// DoPersistance reads, so the next Load restores the full state.
		/// </summary>
		public void SetData()
		{
			// Clearing first means keys that are not rewritten below disappear instead of keeping
			// values from an earlier save.
			DlgGradientHatch.HT.Clear();

			// Only the object-pick choice is stored; the inside-point button is restored as its
			// opposite.
			DlgGradientHatch.HT["PICK_OBJ"] = radioButtonPickObject.Checked;

			DlgGradientHatch.HT["EREASE_BOUNDER"] = checkBoxEreaseBounder.Checked;

			// Colours are stored as Color values and come back by unboxing, not by name.
			DlgGradientHatch.HT["GRADIENT_BEGIN_COLOR"] = m_BeginColor;
			DlgGradientHatch.HT["GRADIENT_END_COLOR"] = m_EndColor;

			// If the mode text matches none of the names, the enum's default value is stored.
			Tools.GRADIENT_MODEL modelGradient = default(Tools.GRADIENT_MODEL);
			if (comboBox_GradientMode.Text.Equals("Horizontal"))
				modelGradient = Tools.GRADIENT_MODEL.HORIZONTAL;
			else if (comboBox_GradientMode.Text.Equals("Vertical"))
				modelGradient = Tools.GRADIENT_MODEL.VERTICAL;
			else if (comboBox_GradientMode.Text.Equals("Backward Diagonal"))
				modelGradient = Tools.GRADIENT_MODEL.BACKWARD_DIAGONAL;
			else if (comboBox_GradientMode.Text.Equals("Forward Diagonal"))
				modelGradient = Tools.GRADIENT_MODEL.FORWARD_DIAGONAL;
			else if (comboBox_GradientMode.Text.Equals("Angle"))
				modelGradient = Tools.GRADIENT_MODEL.ANGLE;
			else if (comboBox_GradientMode.Text.Equals("Center"))
				modelGradient = Tools.GRADIENT_MODEL.CENTER;

			// A value is stored for every mode, so the GRADIENT_MODEL key is always present after
			// a save.
			DlgGradientHatch.HT["GRADIENT_MODEL"] = modelGradient;

			// The angle is saved whatever the mode, so switching back to Angle later restores it.
			m_AngleGradient = (float)numericUpDown_Angle.Value;
			DlgGradientHatch.HT["HATCH_ANGLE"] = m_AngleGradient;

			// Set center percent for center mode
			float wx = (float)numericUpDown_CenterWidth.Value;
			// Saved in every mode, like the angle.
			float my = (float)numericUpDown_CenterHeight.Value;
			DlgGradientHatch.HT["CENTER_PERCENT"] = new SizeF(wx, my);

			DlgGradientHatch.HT["ENABLE_BLEND"] = checkBox_ImageEnableBlend.Checked;

			// The array length and order must match the nine reads in DoPersistance.
			int[] bl = new int[] {
					trackBar_Blend1.Value,
					trackBar_Blend2.Value,
					trackBar_Blend3.Value,
					trackBar_Blend4.Value,
					trackBar_Blend5.Value,
					trackBar_Blend6.Value,
					trackBar_Blend7.Value,
					trackBar_Blend8.Value,
					trackBar_Blend9.Value };
			DlgGradientHatch.HT["BLEND"] = bl;

			// Stores -1 when no preset is selected, which restores as no selection.
			DlgGradientHatch.HT["LIST_SELECTED"] = listBox_ImageBlendExamples.SelectedIndex;
		}

		/// <summary>
		/// Returns the shared table itself, not a copy, so a caller's changes show up the next time
		/// the dialog loads.
		/// </summary>
		public static Hashtable GetData()
		{
			return DlgGradientHatch.HT;
		}

		/// <summary>
		/// Toggles only the picking options and the hatch button; colour, mode and blend controls
		/// stay usable either way.
		/// </summary>
		public void SetEditState(bool b)
		{
			radioButtonPickInsidePoint.Enabled = b;
			radioButtonPickObject.Enabled = b;
			checkBoxEreaseBounder.Enabled = b;
			btnHatch.Enabled = b;
		}

		/// <summary>
		/// Static, so the last choices outlive each dialog instance and are restored on the next
		/// Load; SetData clears and rewrites every key, so it holds only the most recent save.
		/// </summary>
		private static Hashtable HT = new Hashtable();
	}
}
