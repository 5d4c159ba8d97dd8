/*
 * Shows a modal dialog where the user types text and picks its font, alignment, position,
 * rotation, start and end colours with alpha, gradient mode, rendering hint and an optional
 * nine-point blend, with a live preview. Most control handlers end in DrawGradient, which calls
 * DrawText to render into an offscreen bitmap and then copies that bitmap onto panel_Gradient. The
 * constructor runs InitializeComponent and then SettingData, which restores the controls from the
 * static Hashtable HT. The Load handler then fills the colour lists and selects the restored
 * colours. OK and Pick Point both call GettingData, which clears HT and rewrites it before the
 * form closes with that button's DialogResult, and callers read the table through GetData.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gradient
{
	/// <summary>
	/// Modal dialog that composes gradient-filled text, previews it in panel_Gradient, and saves
	/// its settings in the static table HT. The same table restores them when the dialog is opened
	/// again.
	/// </summary>
	public class DlgGradientText : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is static, so every instance in the process shares one settings table. GettingData
		/// fills it and SettingData reads it back. An empty table means no settings have been saved
		/// yet.
		/// </summary>
		private static Hashtable HT = new Hashtable ();
		/// <summary>
		/// Shows each blend slider's current percentage. The scroll handlers and TextBlendExample
		/// rewrite these texts whenever a slider value is set.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// The back colour of this panel is the stored start colour. DrawText and GettingData take
		/// its RGB from here, while the alpha comes from numericUpDown_TextStartAlpha.
		/// </summary>
		private System.Windows.Forms.Panel panel_TextStartColor;
		private System.Windows.Forms.ComboBox comboBox_TextStartColor;
		private System.Windows.Forms.Button button_TextStartColor;
		/// <summary>
		/// Holds the end colour in its back colour, just as panel_TextStartColor holds the start
		/// colour. The end alpha comes from numericUpDown_TextEndAlpha.
		/// </summary>
		private System.Windows.Forms.Panel panel_TextEndColor;
		private System.Windows.Forms.ComboBox comboBox_TextEndColor;
		private System.Windows.Forms.Button button_TextEndColor;
		private System.Windows.Forms.Label label_BorderHeight;
		private System.Windows.Forms.Label label_BorderWidth;
		private System.Windows.Forms.NumericUpDown numericUpDown_BorderHeight;
		private System.Windows.Forms.NumericUpDown numericUpDown_BorderWidth;
		/// <summary>
		/// Used only when the gradient mode is Angle. It is disabled in the designer and enabled by
		/// the gradient-mode handler.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_TextAngle;
		private System.Windows.Forms.ComboBox comboBox_TextGradientMode;
		private System.Windows.Forms.Label label_TextAngle;
		private System.Windows.Forms.Label label_TextGradientMode;
		/// <summary>
		/// Percent of the text height where the Center-mode focus point sits. The designer allows
		/// -100 to 200.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_TextCenterHeight;
		private System.Windows.Forms.Label label_TextCenterHeight;
		private System.Windows.Forms.Label label_TextRotationAngle;
		/// <summary>
		/// Rotation in degrees applied about the centre of the text rectangle. A value of 0 skips
		/// the transform entirely.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_TextRotationAngle;
		private System.Windows.Forms.Button button_TextRight;
		private System.Windows.Forms.Button button_TextCenter;
		private System.Windows.Forms.Button button_TextLeft;
		/// <summary>
		/// Its text is what gets drawn. An empty box leaves the preview bitmap blank.
		/// </summary>
		private System.Windows.Forms.TextBox textBox;
		/// <summary>
		/// The label's Font property is the only place the chosen font is kept. DrawText measures
		/// and draws with it, and GettingData saves it, so the label also serves as the font store.
		/// </summary>
		private System.Windows.Forms.Label label_FontExample;
		private System.Windows.Forms.Button button_Font;
		/// <summary>
		/// Item order maps to the TextRenderingHint switches in DrawText, SettingData and
		/// GettingData, so all three must stay in step with it.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox_AntiAlias;
		private System.Windows.Forms.Label label_AntiAlias;
		private System.Windows.Forms.RadioButton radioButton_TopMiddle;
		private System.Windows.Forms.RadioButton radioButton_TopLeft;
		private System.Windows.Forms.Label lblAlignment;
		private System.Windows.Forms.RadioButton radioButton_BottomRight;
		private System.Windows.Forms.RadioButton radioButton_BottomMiddle;
		private System.Windows.Forms.RadioButton radioButton_BottomLeft;
		private System.Windows.Forms.RadioButton radioButton_MiddleRight;
		private System.Windows.Forms.RadioButton radioButton_MiddleMiddle;
		private System.Windows.Forms.RadioButton radioButton_MiddleLeft;
		private System.Windows.Forms.RadioButton radioButton_TopRight;
		private System.Windows.Forms.NumericUpDown numericUpDown_TextCenterWidth;
		private System.Windows.Forms.Label label_TextStartAlpha;
		private System.Windows.Forms.Label label_TextEndAlpha;
		/// <summary>
		/// Ranges from 0 to 255 and replaces the alpha of the start panel colour when the brush is
		/// built.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_TextStartAlpha;
		private System.Windows.Forms.NumericUpDown numericUpDown_TextEndAlpha;
		private System.Windows.Forms.Label label_TextCenterWidth;
		/// <summary>
		/// Preview surface. Its size sets the bitmap size in DrawGradient, and it is the reference
		/// for centred, right and bottom placement in DrawText.
		/// </summary>
		private System.Windows.Forms.Panel panel_Gradient;
		private System.Windows.Forms.CheckBox checkBox_EnableTextBlend;
		private System.Windows.Forms.Label label_Text100;
		private System.Windows.Forms.Label label_Text000;
		/// <summary>
		/// Item order must match the case numbers in
		/// listBox_TextBlendExamples_SelectedIndexChanged.
		/// </summary>
		private System.Windows.Forms.ListBox listBox_TextBlendExamples;
		private System.Windows.Forms.GroupBox groupBox;
		/// <summary>
		/// The nine blend sliders each range from 0 to 100 and feed Blend factors 1 to 9 in
		/// DrawText. They are numbered left to right by their Location.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBar_TextBlend9;
		private System.Windows.Forms.TrackBar trackBar_TextBlend3;
		private System.Windows.Forms.TrackBar trackBar_TextBlend4;
		private System.Windows.Forms.TrackBar trackBar_TextBlend8;
		private System.Windows.Forms.TrackBar trackBar_TextBlend5;
		private System.Windows.Forms.TrackBar trackBar_TextBlend1;
		private System.Windows.Forms.TrackBar trackBar_TextBlend7;
		private System.Windows.Forms.TrackBar trackBar_TextBlend6;
		private System.Windows.Forms.TrackBar trackBar_TextBlend2;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Closes with Cancel without calling GettingData, so HT keeps whatever was saved last.
		/// </summary>
		private System.Windows.Forms.Button btnCancle;
		private System.Windows.Forms.Button btnHelp;
		/// <summary>
		/// Owns the tooltip, so Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Carries DialogResult Abort, so clicking it closes the form after its Click handler has
		/// saved the settings.
		/// </summary>
		private System.Windows.Forms.Button btnPickPoint;
		/// <summary>
		/// Free text that is not checked on entry. GettingData saves the raw text and stores
		/// TEXT_POINT only if both boxes parse as numbers.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxX;
		private System.Windows.Forms.TextBox textBoxY;
		/// <summary>
		/// Gates the insert-point inputs and the Pick Point button through its CheckedChanged
		/// handler.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSpecificInsertPoint;
		private System.Windows.Forms.Label lblInsertPoint;

		/// <summary>
		/// SettingData must run after InitializeComponent because it writes into the controls that
		/// InitializeComponent creates. p fills the insert-point boxes. When p is empty (0,0), the
		/// saved point is used instead, if there is one.
		/// </summary>
		public DlgGradientText (PointF p)
		{
			InitializeComponent ();
			// SettingData runs before Load, so the colour lists are still empty at this point. The
			// redraws that SettingData triggers happen before the form is shown, and the Paint
			// handler redraws the preview once the panel is visible.
			SettingData (p);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed child resources are released only on the Dispose path, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class releases the form's own controls and window handle.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgGradientText));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.trackBar_TextBlend9 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend3 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend4 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend8 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend5 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend1 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend7 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend6 = new System.Windows.Forms.TrackBar();
			this.trackBar_TextBlend2 = new System.Windows.Forms.TrackBar();
			this.textBoxX = new System.Windows.Forms.TextBox();
			this.textBoxY = new System.Windows.Forms.TextBox();
			this.panel_TextStartColor = new System.Windows.Forms.Panel();
			this.comboBox_TextStartColor = new System.Windows.Forms.ComboBox();
			this.button_TextStartColor = new System.Windows.Forms.Button();
			this.panel_TextEndColor = new System.Windows.Forms.Panel();
			this.comboBox_TextEndColor = new System.Windows.Forms.ComboBox();
			this.button_TextEndColor = new System.Windows.Forms.Button();
			this.numericUpDown_TextRotationAngle = new System.Windows.Forms.NumericUpDown();
			this.label_TextRotationAngle = new System.Windows.Forms.Label();
			this.numericUpDown_TextCenterHeight = new System.Windows.Forms.NumericUpDown();
			this.label_TextCenterHeight = new System.Windows.Forms.Label();
			this.label_TextGradientMode = new System.Windows.Forms.Label();
			this.numericUpDown_TextAngle = new System.Windows.Forms.NumericUpDown();
			this.comboBox_TextGradientMode = new System.Windows.Forms.ComboBox();
			this.numericUpDown_BorderWidth = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_BorderHeight = new System.Windows.Forms.NumericUpDown();
			this.label_BorderWidth = new System.Windows.Forms.Label();
			this.label_BorderHeight = new System.Windows.Forms.Label();
			this.label_TextAngle = new System.Windows.Forms.Label();
			this.button_TextRight = new System.Windows.Forms.Button();
			this.button_TextCenter = new System.Windows.Forms.Button();
			this.button_TextLeft = new System.Windows.Forms.Button();
			this.textBox = new System.Windows.Forms.TextBox();
			this.label_FontExample = new System.Windows.Forms.Label();
			this.button_Font = new System.Windows.Forms.Button();
			this.comboBox_AntiAlias = new System.Windows.Forms.ComboBox();
			this.label_AntiAlias = new System.Windows.Forms.Label();
			this.radioButton_TopMiddle = new System.Windows.Forms.RadioButton();
			this.radioButton_TopLeft = new System.Windows.Forms.RadioButton();
			this.lblAlignment = new System.Windows.Forms.Label();
			this.radioButton_BottomRight = new System.Windows.Forms.RadioButton();
			this.radioButton_BottomMiddle = new System.Windows.Forms.RadioButton();
			this.radioButton_BottomLeft = new System.Windows.Forms.RadioButton();
			this.radioButton_MiddleRight = new System.Windows.Forms.RadioButton();
			this.radioButton_MiddleMiddle = new System.Windows.Forms.RadioButton();
			this.radioButton_MiddleLeft = new System.Windows.Forms.RadioButton();
			this.radioButton_TopRight = new System.Windows.Forms.RadioButton();
			this.numericUpDown_TextCenterWidth = new System.Windows.Forms.NumericUpDown();
			this.label_TextStartAlpha = new System.Windows.Forms.Label();
			this.label_TextEndAlpha = new System.Windows.Forms.Label();
			this.numericUpDown_TextStartAlpha = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_TextEndAlpha = new System.Windows.Forms.NumericUpDown();
			this.label_TextCenterWidth = new System.Windows.Forms.Label();
			this.panel_Gradient = new System.Windows.Forms.Panel();
			this.checkBox_EnableTextBlend = new System.Windows.Forms.CheckBox();
			this.label_Text100 = new System.Windows.Forms.Label();
			this.label_Text000 = new System.Windows.Forms.Label();
			this.listBox_TextBlendExamples = new System.Windows.Forms.ListBox();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancle = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnPickPoint = new System.Windows.Forms.Button();
			this.checkBoxSpecificInsertPoint = new System.Windows.Forms.CheckBox();
			this.lblInsertPoint = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextRotationAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextCenterHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BorderWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BorderHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextCenterWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextStartAlpha)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextEndAlpha)).BeginInit();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// trackBar_TextBlend9
			// 
			this.trackBar_TextBlend9.AutoSize = false;
			this.trackBar_TextBlend9.Location = new System.Drawing.Point(616, 192);
			this.trackBar_TextBlend9.Maximum = 100;
			this.trackBar_TextBlend9.Name = "trackBar_TextBlend9";
			this.trackBar_TextBlend9.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend9.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend9.TabIndex = 11;
			this.trackBar_TextBlend9.TickFrequency = 10;
			this.trackBar_TextBlend9.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend9, "100 %");
			this.trackBar_TextBlend9.Value = 100;
			this.trackBar_TextBlend9.Scroll += new System.EventHandler(this.trackBar_TextBlend9_Scroll);
			// 
			// trackBar_TextBlend3
			// 
			this.trackBar_TextBlend3.AutoSize = false;
			this.trackBar_TextBlend3.Location = new System.Drawing.Point(424, 192);
			this.trackBar_TextBlend3.Maximum = 100;
			this.trackBar_TextBlend3.Name = "trackBar_TextBlend3";
			this.trackBar_TextBlend3.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend3.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend3.TabIndex = 5;
			this.trackBar_TextBlend3.TickFrequency = 10;
			this.trackBar_TextBlend3.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend3, "40 %");
			this.trackBar_TextBlend3.Value = 40;
			this.trackBar_TextBlend3.Scroll += new System.EventHandler(this.trackBar_TextBlend3_Scroll);
			// 
			// trackBar_TextBlend4
			// 
			this.trackBar_TextBlend4.AutoSize = false;
			this.trackBar_TextBlend4.Location = new System.Drawing.Point(456, 192);
			this.trackBar_TextBlend4.Maximum = 100;
			this.trackBar_TextBlend4.Name = "trackBar_TextBlend4";
			this.trackBar_TextBlend4.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend4.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend4.TabIndex = 6;
			this.trackBar_TextBlend4.TickFrequency = 10;
			this.trackBar_TextBlend4.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend4, "60 %");
			this.trackBar_TextBlend4.Value = 60;
			this.trackBar_TextBlend4.Scroll += new System.EventHandler(this.trackBar_TextBlend4_Scroll);
			// 
			// trackBar_TextBlend8
			// 
			this.trackBar_TextBlend8.AutoSize = false;
			this.trackBar_TextBlend8.Location = new System.Drawing.Point(584, 192);
			this.trackBar_TextBlend8.Maximum = 100;
			this.trackBar_TextBlend8.Name = "trackBar_TextBlend8";
			this.trackBar_TextBlend8.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend8.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend8.TabIndex = 10;
			this.trackBar_TextBlend8.TickFrequency = 10;
			this.trackBar_TextBlend8.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend8, "95 %");
			this.trackBar_TextBlend8.Value = 95;
			this.trackBar_TextBlend8.Scroll += new System.EventHandler(this.trackBar_TextBlend8_Scroll);
			// 
			// trackBar_TextBlend5
			// 
			this.trackBar_TextBlend5.AutoSize = false;
			this.trackBar_TextBlend5.Location = new System.Drawing.Point(488, 192);
			this.trackBar_TextBlend5.Maximum = 100;
			this.trackBar_TextBlend5.Name = "trackBar_TextBlend5";
			this.trackBar_TextBlend5.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend5.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend5.TabIndex = 7;
			this.trackBar_TextBlend5.TickFrequency = 10;
			this.trackBar_TextBlend5.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend5, "70 %");
			this.trackBar_TextBlend5.Value = 70;
			this.trackBar_TextBlend5.Scroll += new System.EventHandler(this.trackBar_TextBlend5_Scroll);
			// 
			// trackBar_TextBlend1
			// 
			this.trackBar_TextBlend1.AutoSize = false;
			this.trackBar_TextBlend1.Location = new System.Drawing.Point(360, 192);
			this.trackBar_TextBlend1.Maximum = 100;
			this.trackBar_TextBlend1.Name = "trackBar_TextBlend1";
			this.trackBar_TextBlend1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend1.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend1.TabIndex = 3;
			this.trackBar_TextBlend1.TickFrequency = 10;
			this.trackBar_TextBlend1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend1, "0 %");
			this.trackBar_TextBlend1.Scroll += new System.EventHandler(this.trackBar_TextBlend1_Scroll);
			// 
			// trackBar_TextBlend7
			// 
			this.trackBar_TextBlend7.AutoSize = false;
			this.trackBar_TextBlend7.Location = new System.Drawing.Point(552, 192);
			this.trackBar_TextBlend7.Maximum = 100;
			this.trackBar_TextBlend7.Name = "trackBar_TextBlend7";
			this.trackBar_TextBlend7.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend7.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend7.TabIndex = 9;
			this.trackBar_TextBlend7.TickFrequency = 10;
			this.trackBar_TextBlend7.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend7, "90 %");
			this.trackBar_TextBlend7.Value = 90;
			this.trackBar_TextBlend7.Scroll += new System.EventHandler(this.trackBar_TextBlend7_Scroll);
			// 
			// trackBar_TextBlend6
			// 
			this.trackBar_TextBlend6.AutoSize = false;
			this.trackBar_TextBlend6.Location = new System.Drawing.Point(520, 192);
			this.trackBar_TextBlend6.Maximum = 100;
			this.trackBar_TextBlend6.Name = "trackBar_TextBlend6";
			this.trackBar_TextBlend6.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend6.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend6.TabIndex = 8;
			this.trackBar_TextBlend6.TickFrequency = 10;
			this.trackBar_TextBlend6.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend6, "80 %");
			this.trackBar_TextBlend6.Value = 80;
			this.trackBar_TextBlend6.Scroll += new System.EventHandler(this.trackBar_TextBlend6_Scroll);
			// 
			// trackBar_TextBlend2
			// 
			this.trackBar_TextBlend2.AutoSize = false;
			this.trackBar_TextBlend2.Location = new System.Drawing.Point(392, 192);
			this.trackBar_TextBlend2.Maximum = 100;
			this.trackBar_TextBlend2.Name = "trackBar_TextBlend2";
			this.trackBar_TextBlend2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_TextBlend2.Size = new System.Drawing.Size(32, 104);
			this.trackBar_TextBlend2.TabIndex = 4;
			this.trackBar_TextBlend2.TickFrequency = 10;
			this.trackBar_TextBlend2.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.trackBar_TextBlend2, "20 %");
			this.trackBar_TextBlend2.Value = 20;
			this.trackBar_TextBlend2.Scroll += new System.EventHandler(this.trackBar_TextBlend2_Scroll);
			// 
			// textBoxX
			// 
			this.textBoxX.Location = new System.Drawing.Point(70, 388);
			this.textBoxX.Name = "textBoxX";
			this.textBoxX.Size = new System.Drawing.Size(66, 20);
			this.textBoxX.TabIndex = 31;
			this.toolTip.SetToolTip(this.textBoxX, "Left of the text (X-direction)");
			// 
			// textBoxY
			// 
			this.textBoxY.Location = new System.Drawing.Point(141, 388);
			this.textBoxY.Name = "textBoxY";
			this.textBoxY.Size = new System.Drawing.Size(66, 20);
			this.textBoxY.TabIndex = 32;
			this.toolTip.SetToolTip(this.textBoxY, "Top of the text (Y-direction)");
			// 
			// panel_TextStartColor
			// 
			this.panel_TextStartColor.BackColor = System.Drawing.Color.Yellow;
			this.panel_TextStartColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_TextStartColor.Location = new System.Drawing.Point(8, 296);
			this.panel_TextStartColor.Name = "panel_TextStartColor";
			this.panel_TextStartColor.Size = new System.Drawing.Size(24, 21);
			this.panel_TextStartColor.TabIndex = 22;
			this.panel_TextStartColor.BackColorChanged += new System.EventHandler(this.panel_TextStartColor_BackColorChanged);
			// 
			// comboBox_TextStartColor
			// 
			this.comboBox_TextStartColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TextStartColor.Location = new System.Drawing.Point(32, 296);
			this.comboBox_TextStartColor.Name = "comboBox_TextStartColor";
			this.comboBox_TextStartColor.Size = new System.Drawing.Size(160, 21);
			this.comboBox_TextStartColor.TabIndex = 23;
			this.comboBox_TextStartColor.SelectedIndexChanged += new System.EventHandler(this.comboBox_TextStartColor_SelectedIndexChanged);
			// 
			// button_TextStartColor
			// 
			this.button_TextStartColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_TextStartColor.Location = new System.Drawing.Point(192, 296);
			this.button_TextStartColor.Name = "button_TextStartColor";
			this.button_TextStartColor.Size = new System.Drawing.Size(24, 21);
			this.button_TextStartColor.TabIndex = 24;
			this.button_TextStartColor.Text = "...";
			this.button_TextStartColor.Click += new System.EventHandler(this.button_TextStartColor_Click);
			// 
			// panel_TextEndColor
			// 
			this.panel_TextEndColor.BackColor = System.Drawing.Color.LimeGreen;
			this.panel_TextEndColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_TextEndColor.Location = new System.Drawing.Point(8, 324);
			this.panel_TextEndColor.Name = "panel_TextEndColor";
			this.panel_TextEndColor.Size = new System.Drawing.Size(24, 21);
			this.panel_TextEndColor.TabIndex = 26;
			this.panel_TextEndColor.BackColorChanged += new System.EventHandler(this.panel_TextEndColor_BackColorChanged);
			// 
			// comboBox_TextEndColor
			// 
			this.comboBox_TextEndColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TextEndColor.Location = new System.Drawing.Point(32, 324);
			this.comboBox_TextEndColor.Name = "comboBox_TextEndColor";
			this.comboBox_TextEndColor.Size = new System.Drawing.Size(160, 21);
			this.comboBox_TextEndColor.TabIndex = 27;
			this.comboBox_TextEndColor.SelectedIndexChanged += new System.EventHandler(this.comboBox_TextEndColor_SelectedIndexChanged);
			// 
			// button_TextEndColor
			// 
			this.button_TextEndColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_TextEndColor.Location = new System.Drawing.Point(192, 324);
			this.button_TextEndColor.Name = "button_TextEndColor";
			this.button_TextEndColor.Size = new System.Drawing.Size(24, 21);
			this.button_TextEndColor.TabIndex = 28;
			this.button_TextEndColor.Text = "...";
			this.button_TextEndColor.Click += new System.EventHandler(this.button_TextEndColor_Click);
			// 
			// numericUpDown_TextRotationAngle
			// 
			this.numericUpDown_TextRotationAngle.Location = new System.Drawing.Point(112, 216);
			this.numericUpDown_TextRotationAngle.Maximum = new System.Decimal(new int[] {
                                                                                            361,
                                                                                            0,
                                                                                            0,
                                                                                            0});
			this.numericUpDown_TextRotationAngle.Minimum = new System.Decimal(new int[] {
                                                                                            1,
                                                                                            0,
                                                                                            0,
                                                                                            -2147483648});
			this.numericUpDown_TextRotationAngle.Name = "numericUpDown_TextRotationAngle";
			this.numericUpDown_TextRotationAngle.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextRotationAngle.TabIndex = 16;
			this.numericUpDown_TextRotationAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextRotationAngle.ValueChanged += new System.EventHandler(this.numericUpDown_TextRotationAngle_ValueChanged);
			this.numericUpDown_TextRotationAngle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextRotationAngle_KeyUp);
			// 
			// label_TextRotationAngle
			// 
			this.label_TextRotationAngle.Location = new System.Drawing.Point(8, 208);
			this.label_TextRotationAngle.Name = "label_TextRotationAngle";
			this.label_TextRotationAngle.Size = new System.Drawing.Size(112, 32);
			this.label_TextRotationAngle.TabIndex = 12;
			this.label_TextRotationAngle.Text = "Text Angle (Degrees)";
			this.label_TextRotationAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDown_TextCenterHeight
			// 
			this.numericUpDown_TextCenterHeight.Location = new System.Drawing.Point(112, 240);
			this.numericUpDown_TextCenterHeight.Maximum = new System.Decimal(new int[] {
                                                                                           200,
                                                                                           0,
                                                                                           0,
                                                                                           0});
			this.numericUpDown_TextCenterHeight.Minimum = new System.Decimal(new int[] {
                                                                                           100,
                                                                                           0,
                                                                                           0,
                                                                                           -2147483648});
			this.numericUpDown_TextCenterHeight.Name = "numericUpDown_TextCenterHeight";
			this.numericUpDown_TextCenterHeight.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextCenterHeight.TabIndex = 18;
			this.numericUpDown_TextCenterHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextCenterHeight.Value = new System.Decimal(new int[] {
                                                                                         50,
                                                                                         0,
                                                                                         0,
                                                                                         0});
			this.numericUpDown_TextCenterHeight.ValueChanged += new System.EventHandler(this.numericUpDown_TextCenterHeight_ValueChanged);
			this.numericUpDown_TextCenterHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextCenterHeight_KeyUp);
			// 
			// label_TextCenterHeight
			// 
			this.label_TextCenterHeight.Location = new System.Drawing.Point(29, 241);
			this.label_TextCenterHeight.Name = "label_TextCenterHeight";
			this.label_TextCenterHeight.Size = new System.Drawing.Size(88, 16);
			this.label_TextCenterHeight.TabIndex = 28;
			this.label_TextCenterHeight.Text = "Center Height %";
			// 
			// label_TextGradientMode
			// 
			this.label_TextGradientMode.Location = new System.Drawing.Point(8, 264);
			this.label_TextGradientMode.Name = "label_TextGradientMode";
			this.label_TextGradientMode.Size = new System.Drawing.Size(52, 27);
			this.label_TextGradientMode.TabIndex = 24;
			this.label_TextGradientMode.Text = "Gradient Mode";
			// 
			// numericUpDown_TextAngle
			// 
			this.numericUpDown_TextAngle.Enabled = false;
			this.numericUpDown_TextAngle.Location = new System.Drawing.Point(256, 216);
			this.numericUpDown_TextAngle.Maximum = new System.Decimal(new int[] {
                                                                                   361,
                                                                                   0,
                                                                                   0,
                                                                                   0});
			this.numericUpDown_TextAngle.Minimum = new System.Decimal(new int[] {
                                                                                   1,
                                                                                   0,
                                                                                   0,
                                                                                   -2147483648});
			this.numericUpDown_TextAngle.Name = "numericUpDown_TextAngle";
			this.numericUpDown_TextAngle.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextAngle.TabIndex = 17;
			this.numericUpDown_TextAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextAngle.Value = new System.Decimal(new int[] {
                                                                                  25,
                                                                                  0,
                                                                                  0,
                                                                                  0});
			this.numericUpDown_TextAngle.ValueChanged += new System.EventHandler(this.numericUpDown_TextAngle_ValueChanged);
			this.numericUpDown_TextAngle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextAngle_KeyUp);
			// 
			// comboBox_TextGradientMode
			// 
			this.comboBox_TextGradientMode.Items.AddRange(new object[] {
                                                                           "Horizontal",
                                                                           "Vertical",
                                                                           "Backward Diagonal",
                                                                           "Forward Diagonal",
                                                                           "Angle",
                                                                           "Center"});
			this.comboBox_TextGradientMode.Location = new System.Drawing.Point(56, 266);
			this.comboBox_TextGradientMode.Name = "comboBox_TextGradientMode";
			this.comboBox_TextGradientMode.Size = new System.Drawing.Size(80, 21);
			this.comboBox_TextGradientMode.TabIndex = 20;
			this.comboBox_TextGradientMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_TextGradientMode_SelectedIndexChanged);
			// 
			// numericUpDown_BorderWidth
			// 
			this.numericUpDown_BorderWidth.Location = new System.Drawing.Point(256, 192);
			this.numericUpDown_BorderWidth.Maximum = new System.Decimal(new int[] {
                                                                                      1000,
                                                                                      0,
                                                                                      0,
                                                                                      0});
			this.numericUpDown_BorderWidth.Minimum = new System.Decimal(new int[] {
                                                                                      1000,
                                                                                      0,
                                                                                      0,
                                                                                      -2147483648});
			this.numericUpDown_BorderWidth.Name = "numericUpDown_BorderWidth";
			this.numericUpDown_BorderWidth.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_BorderWidth.TabIndex = 15;
			this.numericUpDown_BorderWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_BorderWidth.Value = new System.Decimal(new int[] {
                                                                                    4,
                                                                                    0,
                                                                                    0,
                                                                                    0});
			// 
			// numericUpDown_BorderHeight
			// 
			this.numericUpDown_BorderHeight.Location = new System.Drawing.Point(112, 192);
			this.numericUpDown_BorderHeight.Maximum = new System.Decimal(new int[] {
                                                                                       1000,
                                                                                       0,
                                                                                       0,
                                                                                       0});
			this.numericUpDown_BorderHeight.Minimum = new System.Decimal(new int[] {
                                                                                       1000,
                                                                                       0,
                                                                                       0,
                                                                                       -2147483648});
			this.numericUpDown_BorderHeight.Name = "numericUpDown_BorderHeight";
			this.numericUpDown_BorderHeight.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_BorderHeight.TabIndex = 14;
			this.numericUpDown_BorderHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_BorderHeight.Value = new System.Decimal(new int[] {
                                                                                     6,
                                                                                     0,
                                                                                     0,
                                                                                     0});
			// 
			// label_BorderWidth
			// 
			this.label_BorderWidth.Location = new System.Drawing.Point(186, 195);
			this.label_BorderWidth.Name = "label_BorderWidth";
			this.label_BorderWidth.Size = new System.Drawing.Size(72, 16);
			this.label_BorderWidth.TabIndex = 10;
			this.label_BorderWidth.Text = "Border Width";
			// 
			// label_BorderHeight
			// 
			this.label_BorderHeight.Location = new System.Drawing.Point(40, 193);
			this.label_BorderHeight.Name = "label_BorderHeight";
			this.label_BorderHeight.Size = new System.Drawing.Size(80, 16);
			this.label_BorderHeight.TabIndex = 8;
			this.label_BorderHeight.Text = "Border Height";
			// 
			// label_TextAngle
			// 
			this.label_TextAngle.Enabled = false;
			this.label_TextAngle.Location = new System.Drawing.Point(176, 208);
			this.label_TextAngle.Name = "label_TextAngle";
			this.label_TextAngle.Size = new System.Drawing.Size(80, 32);
			this.label_TextAngle.TabIndex = 26;
			this.label_TextAngle.Text = "Gradient Angle (Degrees)";
			this.label_TextAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_TextRight
			// 
			this.button_TextRight.Image = ((System.Drawing.Image)(resources.GetObject("button_TextRight.Image")));
			this.button_TextRight.Location = new System.Drawing.Point(216, 86);
			this.button_TextRight.Name = "button_TextRight";
			this.button_TextRight.Size = new System.Drawing.Size(24, 23);
			this.button_TextRight.TabIndex = 4;
			this.button_TextRight.Click += new System.EventHandler(this.button_TextRight_Click);
			// 
			// button_TextCenter
			// 
			this.button_TextCenter.Image = ((System.Drawing.Image)(resources.GetObject("button_TextCenter.Image")));
			this.button_TextCenter.Location = new System.Drawing.Point(192, 86);
			this.button_TextCenter.Name = "button_TextCenter";
			this.button_TextCenter.Size = new System.Drawing.Size(24, 23);
			this.button_TextCenter.TabIndex = 3;
			this.button_TextCenter.Click += new System.EventHandler(this.button_TextCenter_Click);
			// 
			// button_TextLeft
			// 
			this.button_TextLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_TextLeft.Image = ((System.Drawing.Image)(resources.GetObject("button_TextLeft.Image")));
			this.button_TextLeft.Location = new System.Drawing.Point(168, 86);
			this.button_TextLeft.Name = "button_TextLeft";
			this.button_TextLeft.Size = new System.Drawing.Size(24, 23);
			this.button_TextLeft.TabIndex = 2;
			this.button_TextLeft.Click += new System.EventHandler(this.button_TextLeft_Click);
			// 
			// textBox
			// 
			this.textBox.AcceptsReturn = true;
			this.textBox.AcceptsTab = true;
			this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.textBox.Location = new System.Drawing.Point(8, 8);
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox.Size = new System.Drawing.Size(304, 72);
			this.textBox.TabIndex = 0;
			this.textBox.WordWrap = false;
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// label_FontExample
			// 
			this.label_FontExample.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_FontExample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_FontExample.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_FontExample.Location = new System.Drawing.Point(8, 112);
			this.label_FontExample.Name = "label_FontExample";
			this.label_FontExample.Size = new System.Drawing.Size(232, 72);
			this.label_FontExample.TabIndex = 5;
			this.label_FontExample.Text = "Example";
			this.label_FontExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_Font
			// 
			this.button_Font.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Font.Location = new System.Drawing.Point(8, 86);
			this.button_Font.Name = "button_Font";
			this.button_Font.Size = new System.Drawing.Size(75, 23);
			this.button_Font.TabIndex = 1;
			this.button_Font.Text = "Font...";
			this.button_Font.Click += new System.EventHandler(this.button_Font_Click);
			// 
			// comboBox_AntiAlias
			// 
			this.comboBox_AntiAlias.ItemHeight = 13;
			this.comboBox_AntiAlias.Items.AddRange(new object[] {
                                                                    "Anti-Alias",
                                                                    "Anti-Alias Grid Fit",
                                                                    "Clear Type Grid Fit",
                                                                    "Single Bit Per Pixel",
                                                                    "Single Bit Per Pixel Grid Fit",
                                                                    "System Default"});
			this.comboBox_AntiAlias.Location = new System.Drawing.Point(192, 266);
			this.comboBox_AntiAlias.Name = "comboBox_AntiAlias";
			this.comboBox_AntiAlias.Size = new System.Drawing.Size(120, 21);
			this.comboBox_AntiAlias.TabIndex = 21;
			this.comboBox_AntiAlias.Text = "comboBox1";
			this.comboBox_AntiAlias.SelectedIndexChanged += new System.EventHandler(this.comboBox_AntiAlias_SelectedIndexChanged);
			// 
			// label_AntiAlias
			// 
			this.label_AntiAlias.Location = new System.Drawing.Point(141, 269);
			this.label_AntiAlias.Name = "label_AntiAlias";
			this.label_AntiAlias.Size = new System.Drawing.Size(56, 16);
			this.label_AntiAlias.TabIndex = 6;
			this.label_AntiAlias.Text = "Anti-Alias Mode";
			// 
			// radioButton_TopMiddle
			// 
			this.radioButton_TopMiddle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_TopMiddle.Location = new System.Drawing.Point(272, 112);
			this.radioButton_TopMiddle.Name = "radioButton_TopMiddle";
			this.radioButton_TopMiddle.Size = new System.Drawing.Size(16, 24);
			this.radioButton_TopMiddle.TabIndex = 6;
			this.radioButton_TopMiddle.CheckedChanged += new System.EventHandler(this.radioButton_TopMiddle_CheckedChanged);
			// 
			// radioButton_TopLeft
			// 
			this.radioButton_TopLeft.Checked = true;
			this.radioButton_TopLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_TopLeft.Location = new System.Drawing.Point(248, 112);
			this.radioButton_TopLeft.Name = "radioButton_TopLeft";
			this.radioButton_TopLeft.Size = new System.Drawing.Size(16, 24);
			this.radioButton_TopLeft.TabIndex = 5;
			this.radioButton_TopLeft.TabStop = true;
			this.radioButton_TopLeft.CheckedChanged += new System.EventHandler(this.radioButton_TopLeft_CheckedChanged);
			// 
			// lblAlignment
			// 
			this.lblAlignment.Location = new System.Drawing.Point(248, 96);
			this.lblAlignment.Name = "lblAlignment";
			this.lblAlignment.Size = new System.Drawing.Size(64, 16);
			this.lblAlignment.TabIndex = 14;
			this.lblAlignment.Text = "Alignment";
			// 
			// radioButton_BottomRight
			// 
			this.radioButton_BottomRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_BottomRight.Location = new System.Drawing.Point(296, 160);
			this.radioButton_BottomRight.Name = "radioButton_BottomRight";
			this.radioButton_BottomRight.Size = new System.Drawing.Size(24, 24);
			this.radioButton_BottomRight.TabIndex = 13;
			this.radioButton_BottomRight.CheckedChanged += new System.EventHandler(this.radioButton_BottomRight_CheckedChanged);
			// 
			// radioButton_BottomMiddle
			// 
			this.radioButton_BottomMiddle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_BottomMiddle.Location = new System.Drawing.Point(272, 160);
			this.radioButton_BottomMiddle.Name = "radioButton_BottomMiddle";
			this.radioButton_BottomMiddle.Size = new System.Drawing.Size(24, 24);
			this.radioButton_BottomMiddle.TabIndex = 12;
			this.radioButton_BottomMiddle.CheckedChanged += new System.EventHandler(this.radioButton_BottomMiddle_CheckedChanged);
			// 
			// radioButton_BottomLeft
			// 
			this.radioButton_BottomLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_BottomLeft.Location = new System.Drawing.Point(248, 160);
			this.radioButton_BottomLeft.Name = "radioButton_BottomLeft";
			this.radioButton_BottomLeft.Size = new System.Drawing.Size(24, 24);
			this.radioButton_BottomLeft.TabIndex = 11;
			this.radioButton_BottomLeft.CheckedChanged += new System.EventHandler(this.radioButton_BottomLeft_CheckedChanged);
			// 
			// radioButton_MiddleRight
			// 
			this.radioButton_MiddleRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_MiddleRight.Location = new System.Drawing.Point(296, 136);
			this.radioButton_MiddleRight.Name = "radioButton_MiddleRight";
			this.radioButton_MiddleRight.Size = new System.Drawing.Size(24, 24);
			this.radioButton_MiddleRight.TabIndex = 10;
			this.radioButton_MiddleRight.CheckedChanged += new System.EventHandler(this.radioButton_MiddleRight_CheckedChanged);
			// 
			// radioButton_MiddleMiddle
			// 
			this.radioButton_MiddleMiddle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_MiddleMiddle.Location = new System.Drawing.Point(272, 136);
			this.radioButton_MiddleMiddle.Name = "radioButton_MiddleMiddle";
			this.radioButton_MiddleMiddle.Size = new System.Drawing.Size(24, 24);
			this.radioButton_MiddleMiddle.TabIndex = 9;
			this.radioButton_MiddleMiddle.CheckedChanged += new System.EventHandler(this.radioButton_MiddleMiddle_CheckedChanged);
			// 
			// radioButton_MiddleLeft
			// 
			this.radioButton_MiddleLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_MiddleLeft.Location = new System.Drawing.Point(248, 136);
			this.radioButton_MiddleLeft.Name = "radioButton_MiddleLeft";
			this.radioButton_MiddleLeft.Size = new System.Drawing.Size(16, 24);
			this.radioButton_MiddleLeft.TabIndex = 8;
			this.radioButton_MiddleLeft.CheckedChanged += new System.EventHandler(this.radioButton_MiddleLeft_CheckedChanged);
			// 
			// radioButton_TopRight
			// 
			this.radioButton_TopRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_TopRight.Location = new System.Drawing.Point(296, 112);
			this.radioButton_TopRight.Name = "radioButton_TopRight";
			this.radioButton_TopRight.Size = new System.Drawing.Size(24, 24);
			this.radioButton_TopRight.TabIndex = 7;
			this.radioButton_TopRight.CheckedChanged += new System.EventHandler(this.radioButton_TopRight_CheckedChanged);
			// 
			// numericUpDown_TextCenterWidth
			// 
			this.numericUpDown_TextCenterWidth.Location = new System.Drawing.Point(256, 240);
			this.numericUpDown_TextCenterWidth.Maximum = new System.Decimal(new int[] {
                                                                                          200,
                                                                                          0,
                                                                                          0,
                                                                                          0});
			this.numericUpDown_TextCenterWidth.Minimum = new System.Decimal(new int[] {
                                                                                          100,
                                                                                          0,
                                                                                          0,
                                                                                          -2147483648});
			this.numericUpDown_TextCenterWidth.Name = "numericUpDown_TextCenterWidth";
			this.numericUpDown_TextCenterWidth.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextCenterWidth.TabIndex = 19;
			this.numericUpDown_TextCenterWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextCenterWidth.Value = new System.Decimal(new int[] {
                                                                                        51,
                                                                                        0,
                                                                                        0,
                                                                                        0});
			this.numericUpDown_TextCenterWidth.ValueChanged += new System.EventHandler(this.numericUpDown_TextCenterWidth_ValueChanged);
			this.numericUpDown_TextCenterWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextCenterWidth_KeyUp);
			// 
			// label_TextStartAlpha
			// 
			this.label_TextStartAlpha.Location = new System.Drawing.Point(220, 298);
			this.label_TextStartAlpha.Name = "label_TextStartAlpha";
			this.label_TextStartAlpha.Size = new System.Drawing.Size(40, 15);
			this.label_TextStartAlpha.TabIndex = 36;
			this.label_TextStartAlpha.Text = "Alpha";
			// 
			// label_TextEndAlpha
			// 
			this.label_TextEndAlpha.Location = new System.Drawing.Point(220, 326);
			this.label_TextEndAlpha.Name = "label_TextEndAlpha";
			this.label_TextEndAlpha.Size = new System.Drawing.Size(40, 16);
			this.label_TextEndAlpha.TabIndex = 42;
			this.label_TextEndAlpha.Text = "Alpha";
			// 
			// numericUpDown_TextStartAlpha
			// 
			this.numericUpDown_TextStartAlpha.Location = new System.Drawing.Point(256, 296);
			this.numericUpDown_TextStartAlpha.Maximum = new System.Decimal(new int[] {
                                                                                         255,
                                                                                         0,
                                                                                         0,
                                                                                         0});
			this.numericUpDown_TextStartAlpha.Name = "numericUpDown_TextStartAlpha";
			this.numericUpDown_TextStartAlpha.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextStartAlpha.TabIndex = 25;
			this.numericUpDown_TextStartAlpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextStartAlpha.Value = new System.Decimal(new int[] {
                                                                                       255,
                                                                                       0,
                                                                                       0,
                                                                                       0});
			this.numericUpDown_TextStartAlpha.ValueChanged += new System.EventHandler(this.numericUpDown_TextStartAlpha_ValueChanged);
			this.numericUpDown_TextStartAlpha.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextStartAlpha_KeyUp);
			// 
			// numericUpDown_TextEndAlpha
			// 
			this.numericUpDown_TextEndAlpha.Location = new System.Drawing.Point(256, 324);
			this.numericUpDown_TextEndAlpha.Maximum = new System.Decimal(new int[] {
                                                                                       255,
                                                                                       0,
                                                                                       0,
                                                                                       0});
			this.numericUpDown_TextEndAlpha.Name = "numericUpDown_TextEndAlpha";
			this.numericUpDown_TextEndAlpha.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_TextEndAlpha.TabIndex = 29;
			this.numericUpDown_TextEndAlpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown_TextEndAlpha.Value = new System.Decimal(new int[] {
                                                                                     255,
                                                                                     0,
                                                                                     0,
                                                                                     0});
			this.numericUpDown_TextEndAlpha.ValueChanged += new System.EventHandler(this.numericUpDown_TextEndAlpha_ValueChanged);
			this.numericUpDown_TextEndAlpha.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_TextEndAlpha_KeyUp);
			// 
			// label_TextCenterWidth
			// 
			this.label_TextCenterWidth.Location = new System.Drawing.Point(208, 243);
			this.label_TextCenterWidth.Name = "label_TextCenterWidth";
			this.label_TextCenterWidth.Size = new System.Drawing.Size(48, 16);
			this.label_TextCenterWidth.TabIndex = 30;
			this.label_TextCenterWidth.Text = "Width %";
			// 
			// panel_Gradient
			// 
			this.panel_Gradient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Gradient.Location = new System.Drawing.Point(320, 8);
			this.panel_Gradient.Name = "panel_Gradient";
			this.panel_Gradient.Size = new System.Drawing.Size(336, 160);
			this.panel_Gradient.TabIndex = 0;
			this.panel_Gradient.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Gradient_Paint);
			// 
			// checkBox_EnableTextBlend
			// 
			this.checkBox_EnableTextBlend.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_EnableTextBlend.Location = new System.Drawing.Point(336, 172);
			this.checkBox_EnableTextBlend.Name = "checkBox_EnableTextBlend";
			this.checkBox_EnableTextBlend.Size = new System.Drawing.Size(104, 24);
			this.checkBox_EnableTextBlend.TabIndex = 34;
			this.checkBox_EnableTextBlend.Text = "Enable Blend";
			this.checkBox_EnableTextBlend.CheckedChanged += new System.EventHandler(this.checkBox_EnableTextBlend_CheckedChanged);
			// 
			// label_Text100
			// 
			this.label_Text100.Location = new System.Drawing.Point(8, 32);
			this.label_Text100.Name = "label_Text100";
			this.label_Text100.Size = new System.Drawing.Size(40, 16);
			this.label_Text100.TabIndex = 1;
			this.label_Text100.Text = "100%";
			// 
			// label_Text000
			// 
			this.label_Text000.Location = new System.Drawing.Point(19, 96);
			this.label_Text000.Name = "label_Text000";
			this.label_Text000.Size = new System.Drawing.Size(24, 16);
			this.label_Text000.TabIndex = 2;
			this.label_Text000.Text = "0%";
			// 
			// listBox_TextBlendExamples
			// 
			this.listBox_TextBlendExamples.Items.AddRange(new object[] {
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
			this.listBox_TextBlendExamples.Location = new System.Drawing.Point(328, 296);
			this.listBox_TextBlendExamples.Name = "listBox_TextBlendExamples";
			this.listBox_TextBlendExamples.Size = new System.Drawing.Size(320, 69);
			this.listBox_TextBlendExamples.TabIndex = 35;
			this.listBox_TextBlendExamples.SelectedIndexChanged += new System.EventHandler(this.listBox_TextBlendExamples_SelectedIndexChanged);
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.label_Text100);
			this.groupBox.Controls.Add(this.label_Text000);
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Location = new System.Drawing.Point(320, 176);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(336, 200);
			this.groupBox.TabIndex = 44;
			this.groupBox.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(424, 386);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 36;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancle
			// 
			this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancle.Location = new System.Drawing.Point(504, 386);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new System.Drawing.Size(75, 23);
			this.btnCancle.TabIndex = 37;
			this.btnCancle.Text = "&Cancle";
			// 
			// btnHelp
			// 
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHelp.Location = new System.Drawing.Point(584, 386);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 38;
			this.btnHelp.Text = "&Help";
			// 
			// btnPickPoint
			// 
			this.btnPickPoint.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnPickPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPickPoint.Location = new System.Drawing.Point(213, 386);
			this.btnPickPoint.Name = "btnPickPoint";
			this.btnPickPoint.Size = new System.Drawing.Size(99, 23);
			this.btnPickPoint.TabIndex = 33;
			this.btnPickPoint.Text = "Pick Point >";
			this.btnPickPoint.Click += new System.EventHandler(this.btnPickPoint_Click);
			// 
			// checkBoxSpecificInsertPoint
			// 
			this.checkBoxSpecificInsertPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSpecificInsertPoint.Location = new System.Drawing.Point(8, 352);
			this.checkBoxSpecificInsertPoint.Name = "checkBoxSpecificInsertPoint";
			this.checkBoxSpecificInsertPoint.Size = new System.Drawing.Size(120, 24);
			this.checkBoxSpecificInsertPoint.TabIndex = 30;
			this.checkBoxSpecificInsertPoint.Text = "Specific Insert Point";
			this.checkBoxSpecificInsertPoint.CheckedChanged += new System.EventHandler(this.checkBoxSpecificInsertPoint_CheckedChanged);
			// 
			// lblInsertPoint
			// 
			this.lblInsertPoint.Location = new System.Drawing.Point(6, 391);
			this.lblInsertPoint.Name = "lblInsertPoint";
			this.lblInsertPoint.Size = new System.Drawing.Size(64, 16);
			this.lblInsertPoint.TabIndex = 48;
			this.lblInsertPoint.Text = "Insert Point";
			// 
			// DlgGradientText
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancle;
			this.ClientSize = new System.Drawing.Size(666, 417);
			this.Controls.Add(this.checkBoxSpecificInsertPoint);
			this.Controls.Add(this.btnPickPoint);
			this.Controls.Add(this.textBoxY);
			this.Controls.Add(this.textBoxX);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.lblInsertPoint);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panel_TextStartColor);
			this.Controls.Add(this.comboBox_TextStartColor);
			this.Controls.Add(this.button_TextStartColor);
			this.Controls.Add(this.numericUpDown_TextAngle);
			this.Controls.Add(this.comboBox_TextGradientMode);
			this.Controls.Add(this.numericUpDown_BorderWidth);
			this.Controls.Add(this.numericUpDown_BorderHeight);
			this.Controls.Add(this.panel_TextEndColor);
			this.Controls.Add(this.label_BorderHeight);
			this.Controls.Add(this.comboBox_TextEndColor);
			this.Controls.Add(this.button_TextEndColor);
			this.Controls.Add(this.numericUpDown_TextRotationAngle);
			this.Controls.Add(this.label_TextRotationAngle);
			this.Controls.Add(this.numericUpDown_TextCenterHeight);
			this.Controls.Add(this.radioButton_TopLeft);
			this.Controls.Add(this.button_Font);
			this.Controls.Add(this.button_TextLeft);
			this.Controls.Add(this.button_TextCenter);
			this.Controls.Add(this.button_TextRight);
			this.Controls.Add(this.label_FontExample);
			this.Controls.Add(this.comboBox_AntiAlias);
			this.Controls.Add(this.radioButton_TopRight);
			this.Controls.Add(this.radioButton_MiddleLeft);
			this.Controls.Add(this.radioButton_MiddleMiddle);
			this.Controls.Add(this.lblAlignment);
			this.Controls.Add(this.radioButton_BottomLeft);
			this.Controls.Add(this.radioButton_MiddleRight);
			this.Controls.Add(this.radioButton_BottomRight);
			this.Controls.Add(this.radioButton_BottomMiddle);
			this.Controls.Add(this.radioButton_TopMiddle);
			this.Controls.Add(this.numericUpDown_TextStartAlpha);
			this.Controls.Add(this.numericUpDown_TextCenterWidth);
			this.Controls.Add(this.numericUpDown_TextEndAlpha);
			this.Controls.Add(this.listBox_TextBlendExamples);
			this.Controls.Add(this.trackBar_TextBlend9);
			this.Controls.Add(this.trackBar_TextBlend3);
			this.Controls.Add(this.trackBar_TextBlend4);
			this.Controls.Add(this.trackBar_TextBlend8);
			this.Controls.Add(this.trackBar_TextBlend5);
			this.Controls.Add(this.trackBar_TextBlend1);
			this.Controls.Add(this.trackBar_TextBlend7);
			this.Controls.Add(this.trackBar_TextBlend6);
			this.Controls.Add(this.trackBar_TextBlend2);
			this.Controls.Add(this.checkBox_EnableTextBlend);
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.label_TextGradientMode);
			this.Controls.Add(this.panel_Gradient);
			this.Controls.Add(this.label_AntiAlias);
			this.Controls.Add(this.label_TextCenterWidth);
			this.Controls.Add(this.label_TextAngle);
			this.Controls.Add(this.label_BorderWidth);
			this.Controls.Add(this.label_TextStartAlpha);
			this.Controls.Add(this.label_TextEndAlpha);
			this.Controls.Add(this.label_TextCenterHeight);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgGradientText";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gradient Text";
			this.Load += new System.EventHandler(this.DlgGradientText_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_TextBlend2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextRotationAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextCenterHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BorderWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BorderHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextCenterWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextStartAlpha)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TextEndAlpha)).EndInit();
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Dialog Box Event Procedures
		/// <summary>
		/// Fills both colour lists when the form loads. SettingData has already run by then, so the
		/// panels may hold restored colours, and those colours decide which entries get selected.
		/// </summary>
		private void DlgGradientText_Load(object sender, System.EventArgs e)
		{
			string StartProperty, EndProperty;
			System.Drawing.KnownColor KC;

			// The names are read before the loop runs. Selecting an entry raises
			// SelectedIndexChanged, which sets the panel colour again from the same name.
			StartProperty = panel_TextStartColor.BackColor.Name;
			EndProperty = panel_TextEndColor.BackColor.Name;

			// This range is the named web colours, from AliceBlue to YellowGreen. It leaves out
			// system colours and Transparent. A colour with no name in this range gets no selected
			// entry.
			for (KC = KnownColor.AliceBlue; KC <= KnownColor.YellowGreen; KC++) {
				
				// Both lists are filled in the same pass, so they hold the same names at the same
				// indices.
				comboBox_TextStartColor.Items.Add (Color.FromKnownColor (KC).Name);
				if (Color.FromKnownColor (KC).Name == StartProperty) {
					// Count - 1 is the index of the entry just added, so the selection lands on
					// the name that matched.
					comboBox_TextStartColor.SelectedIndex = comboBox_TextStartColor.Items.Count - 1;
				}

				comboBox_TextEndColor.Items.Add (Color.FromKnownColor (KC).Name);
				if (Color.FromKnownColor (KC).Name == EndProperty) {
					comboBox_TextEndColor.SelectedIndex = comboBox_TextEndColor.Items.Count - 1;
				}

			}
		}

		/// <summary>
		/// Passes false because invalidating the panel from inside its own Paint handler would
		/// queue another paint, and that would repeat endlessly.
		/// </summary>
		private void panel_Gradient_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawGradient (false);
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke redraws the preview. If the box is emptied, DrawGradient skips
			// DrawText.
			DrawGradient ();
		}

		private void button_Font_Click(object sender, System.EventArgs e)
		{
			// The font dialog starts from the current font, so Cancel leaves label_FontExample
			// unchanged.
			FontDialog FD = new FontDialog ();
			FD.Font = label_FontExample.Font;

			if (FD.ShowDialog () == DialogResult.OK) {
					// The label now holds the font that DrawText uses and that GettingData saves.
					label_FontExample.Font = FD.Font;
					DrawGradient ();
				}
		}

		private void comboBox_AntiAlias_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// DrawText maps indices 0 to 5 onto TextRenderingHint values. SettingData starts at
			// index 5, System Default, when nothing is saved.
			DrawGradient ();
		}

		private void button_TextLeft_Click(object sender, System.EventArgs e)
		{
			// Exactly one of the three alignment buttons is set to Popup. DrawText reads Popup on
			// the Left button as StringAlignment.Near.
			button_TextLeft.FlatStyle = FlatStyle.Popup;
			button_TextCenter.FlatStyle = FlatStyle.Standard;
			button_TextRight.FlatStyle = FlatStyle.Standard;
			DrawGradient ();
		}

		private void button_TextCenter_Click(object sender, System.EventArgs e)
		{
			button_TextLeft.FlatStyle = FlatStyle.Standard;
			// Popup on the Center button becomes StringAlignment.Center in DrawText.
			button_TextCenter.FlatStyle = FlatStyle.Popup;
			button_TextRight.FlatStyle = FlatStyle.Standard;
			DrawGradient ();
		}

		private void button_TextRight_Click(object sender, System.EventArgs e)
		{
			button_TextLeft.FlatStyle = FlatStyle.Standard;
			button_TextCenter.FlatStyle = FlatStyle.Standard;
			// Popup on the Right button becomes StringAlignment.Far in DrawText.
			button_TextRight.FlatStyle = FlatStyle.Popup;
			DrawGradient ();
		}

		/// <summary>
		/// The control's range is -1 to 361, one step past each end. That lets the spinner wrap
		/// around: 361 becomes 0, and -1 becomes 360.
		/// </summary>
		private void numericUpDown_TextRotationAngle_ValueChanged(object sender, System.EventArgs e)
		{
			// Setting Value from inside this handler raises ValueChanged once more. The new value
			// passes both checks, so the nested call only redraws.
			if (numericUpDown_TextRotationAngle.Value > 360) {
					numericUpDown_TextRotationAngle.Value = 0;
				}

			// Spinning down from 0 gives -1, which lands here. For example, the next ValueChanged
			// then sees 360, which is within range.
			if (numericUpDown_TextRotationAngle.Value < 0) {
					numericUpDown_TextRotationAngle.Value = 360;
				}

			DrawGradient ();
		}

		/// <summary>
		/// Typed values are checked again on KeyUp, because typing may not raise ValueChanged until
		/// the control loses focus.
		/// </summary>
		private void numericUpDown_TextRotationAngle_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (numericUpDown_TextRotationAngle.Value > 360) {
					numericUpDown_TextRotationAngle.Value = 0;
				}

			if (numericUpDown_TextRotationAngle.Value < 0) {
					numericUpDown_TextRotationAngle.Value = 360;
				}

			// Redraws on every key release, including keys such as Shift that change nothing.
			DrawGradient ();
		}

		/// <summary>
		/// Corner positions use both border offsets. The middle column ignores Border Width, and
		/// the middle row ignores Border Height. DrawText applies the same rule.
		/// </summary>
		private void radioButton_TopLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on the button being unchecked as well as on the one being
			// checked. A single click can therefore switch the border inputs and redraw the
			// preview twice.
			EnableTextBorderOptions (true, true);
			DrawGradient ();
		}

		private void radioButton_TopMiddle_CheckedChanged(object sender, System.EventArgs e)
		{
			// The top row uses Border Height, but the middle column does not use Border Width,
			// which gives (true, false).
			EnableTextBorderOptions (true, false);
			DrawGradient ();
		}

		private void radioButton_TopRight_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (true, true);
			DrawGradient ();
		}

		private void radioButton_MiddleLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// The middle row ignores Border Height, while the left column still uses Border Width.
			EnableTextBorderOptions (false, true);
			DrawGradient ();
		}

		private void radioButton_MiddleMiddle_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (false, false);
			DrawGradient ();
		}

		private void radioButton_MiddleRight_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (false, true);
			DrawGradient ();
		}

		private void radioButton_BottomLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (true, true);
			DrawGradient ();
		}

		private void radioButton_BottomMiddle_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (true, false);
			DrawGradient ();
		}

		private void radioButton_BottomRight_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTextBorderOptions (true, true);
			DrawGradient ();
		}

		/// <summary>
		/// Only enables or disables the border inputs. DrawText decides whether their values are
		/// actually used.
		/// </summary>
		void EnableTextBorderOptions (bool EnableBorderHeight, bool EnableBorderWidth)
		{
			// Each label follows its spinner, so a disabled option appears greyed out as a pair.
			label_BorderHeight.Enabled = EnableBorderHeight;
			numericUpDown_BorderHeight.Enabled = EnableBorderHeight;
			label_BorderWidth.Enabled = EnableBorderWidth;
			numericUpDown_BorderWidth.Enabled = EnableBorderWidth;
		}

		/// <summary>
		/// Indices 4 (Angle) and 5 (Center) must match the item order in comboBox_TextGradientMode
		/// and the switch in DrawText. Reordering the items breaks all three.
		/// </summary>
		private void comboBox_TextGradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the mode does not reset the angle or centre values. They are kept while
			// disabled and are used again when their mode returns.
			numericUpDown_TextAngle.Enabled = comboBox_TextGradientMode.SelectedIndex == 4;
			label_TextAngle.Enabled = comboBox_TextGradientMode.SelectedIndex == 4;
			numericUpDown_TextCenterHeight.Enabled = comboBox_TextGradientMode.SelectedIndex == 5;
			label_TextCenterHeight.Enabled = comboBox_TextGradientMode.SelectedIndex == 5;
			numericUpDown_TextCenterWidth.Enabled = comboBox_TextGradientMode.SelectedIndex == 5;
			label_TextCenterWidth.Enabled = comboBox_TextGradientMode.SelectedIndex == 5;

			DrawGradient ();
		}

		/// <summary>
		/// Uses the same wrap as the rotation angle: 361 becomes 0, and -1 becomes 360.
		/// </summary>
		private void numericUpDown_TextAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if (numericUpDown_TextAngle.Value > 360) {
					numericUpDown_TextAngle.Value = 0;
				}

			if (numericUpDown_TextAngle.Value < 0) {
					numericUpDown_TextAngle.Value = 360;
				}

			DrawGradient ();
		}

		/// <summary>
		/// Applies the same key-release wrap as the rotation spinner, followed by a redraw.
		/// </summary>
		private void numericUpDown_TextAngle_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (numericUpDown_TextAngle.Value > 360) {
					numericUpDown_TextAngle.Value = 0;
				}

			if (numericUpDown_TextAngle.Value < 0) {
					numericUpDown_TextAngle.Value = 360;
				}

			DrawGradient ();
		}

		/// <summary>
		/// The centre values affect the brush only in mode 5, yet any change here still redraws.
		/// </summary>
		private void numericUpDown_TextCenterHeight_ValueChanged(object sender, System.EventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextCenterHeight_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextCenterWidth_ValueChanged(object sender, System.EventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextCenterWidth_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DrawGradient ();
		}

		private void button_TextStartColor_Click(object sender, System.EventArgs e)
		{
			// The colour dialog is seeded with the current panel colour, so Cancel changes
			// nothing.
			ColorDialog NewColor = new ColorDialog ();
			NewColor.Color = panel_TextStartColor.BackColor;

			if (NewColor.ShowDialog () == DialogResult.OK) {
						// SetTextStartColor writes the colour's name into the combo and the colour
						// itself into the panel. The panel change then redraws the preview.
						SetTextStartColor (NewColor.Color);
					}
		}

		void SetTextStartColor (System.Drawing.Color newColor)
		{
			string Colour;

			Colour = newColor.ToString ().TrimEnd (']').Substring (7);		//  "Color [SomeColorName]" becomes "SomeColorName".
			comboBox_TextStartColor.Text = Colour;
			// This is assigned after the combo text, so the panel ends up holding newColor itself,
			// including any alpha it carries, rather than a colour rebuilt from its name.
			panel_TextStartColor.BackColor = newColor;
		}

		/// <summary>
		/// Turns the chosen name back into a colour. Assigning BackColor raises BackColorChanged,
		/// and that redraws the preview.
		/// </summary>
		private void comboBox_TextStartColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Color UserColor;

			// SelectedItem is one of the name strings added in Load, so FromName returns the same
			// known colour.
			UserColor = Color.FromName (comboBox_TextStartColor.SelectedItem.ToString ());
			panel_TextStartColor.BackColor = UserColor;
		}

		private void panel_TextStartColor_BackColorChanged(object sender, System.EventArgs e)
		{
			// Reached from the combo handler, from SetTextStartColor and from SettingData alike,
			// so every route that changes the start colour refreshes the preview.
			DrawGradient ();
		}

		private void numericUpDown_TextStartAlpha_ValueChanged(object sender, System.EventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextStartAlpha_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DrawGradient ();
		}

		private void button_TextEndColor_Click(object sender, System.EventArgs e)
		{
			// Mirrors the start-colour path for the end colour. In Center mode this colour becomes
			// the centre colour of the path brush.
			ColorDialog NewColor = new ColorDialog ();
			NewColor.Color = panel_TextEndColor.BackColor;

			if (NewColor.ShowDialog () == DialogResult.OK) {
						SetTextEndColor (NewColor.Color);
					}
		}

		void SetTextEndColor (Color newColor)
		{
			string Colour;

			Colour = newColor.ToString ().TrimEnd (']').Substring (7);		//  "Color [SomeColorName]" becomes "SomeColorName".
			comboBox_TextEndColor.Text = Colour;
			// Uses the same order as SetTextStartColor, so the panel receives the exact colour
			// last.
			panel_TextEndColor.BackColor = newColor;
		}

		private void comboBox_TextEndColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Color UserColor;

			UserColor = Color.FromName (comboBox_TextEndColor.SelectedItem.ToString ());
			panel_TextEndColor.BackColor = UserColor;
		}

		private void panel_TextEndColor_BackColorChanged(object sender, System.EventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextEndAlpha_ValueChanged(object sender, System.EventArgs e)
		{
			DrawGradient ();
		}

		private void numericUpDown_TextEndAlpha_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DrawGradient ();
		}

		/// <summary>
		/// Only enables or disables the blend controls. Whether a blend is applied is read from
		/// Checked in DrawText.
		/// </summary>
		private void checkBox_EnableTextBlend_CheckedChanged(object sender, System.EventArgs e)
		{
			bool EnableTextBlend;
			EnableTextBlend = checkBox_EnableTextBlend.Checked;

			// Disabling keeps the slider values, so turning blend back on restores the same curve.
			listBox_TextBlendExamples.Enabled = EnableTextBlend;
			trackBar_TextBlend1.Enabled = EnableTextBlend;
			trackBar_TextBlend2.Enabled = EnableTextBlend;
			trackBar_TextBlend3.Enabled = EnableTextBlend;
			trackBar_TextBlend4.Enabled = EnableTextBlend;
			trackBar_TextBlend5.Enabled = EnableTextBlend;
			trackBar_TextBlend6.Enabled = EnableTextBlend;
			trackBar_TextBlend7.Enabled = EnableTextBlend;
			trackBar_TextBlend8.Enabled = EnableTextBlend;
			trackBar_TextBlend9.Enabled = EnableTextBlend;
		}

		/// <summary>
		/// Moving a slider by hand clears the preset selection. Setting the index to -1 raises the
		/// list handler, which matches no case but still turns blending on and redraws. Moving any
		/// slider therefore also turns blending on.
		/// </summary>
		private void trackBar_TextBlend1_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			// The tooltip is rebuilt from the new value. For example, a value of 35 shows as "35
			// %".
			toolTip.SetToolTip (trackBar_TextBlend1, trackBar_TextBlend1.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend2_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend2, trackBar_TextBlend2.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend3_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend3, trackBar_TextBlend3.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend4_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend4, trackBar_TextBlend4.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend5_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend5, trackBar_TextBlend5.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend6_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend6, trackBar_TextBlend6.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend7_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend7, trackBar_TextBlend7.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend8_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend8, trackBar_TextBlend8.Value.ToString () + @" %");
			DrawGradient ();
		}

		private void trackBar_TextBlend9_Scroll(object sender, System.EventArgs e)
		{
			listBox_TextBlendExamples.SelectedIndex = -1;
			SetTextBlendModeOn ();
			toolTip.SetToolTip (trackBar_TextBlend9, trackBar_TextBlend9.Value.ToString () + @" %");
			DrawGradient ();
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged when the value changes, so this also enables the
		/// blend sliders and list.
		/// </summary>
		void SetTextBlendModeOn ()
		{
			checkBox_EnableTextBlend.Checked = true;
		}

		/// <summary>
		/// Preset values are truncated to whole percent. For example, 12.5 becomes 12 and 85.36
		/// becomes 85. Every value must stay within the slider range of 0 to 100, or setting Value
		/// throws.
		/// </summary>
		void TextBlendExample (double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9)
		{
			// Assigning Value in code does not raise Scroll, so loading a preset does not clear
			// the list selection or re-enter the scroll handlers. For example, 37.5 lands as 37.
			trackBar_TextBlend1.Value = (int) p1;
			trackBar_TextBlend2.Value = (int) p2;
			trackBar_TextBlend3.Value = (int) p3;
			trackBar_TextBlend4.Value = (int) p4;
			trackBar_TextBlend5.Value = (int) p5;
			trackBar_TextBlend6.Value = (int) p6;
			trackBar_TextBlend7.Value = (int) p7;
			trackBar_TextBlend8.Value = (int) p8;
			trackBar_TextBlend9.Value = (int) p9;

			// Tooltips are updated after all the values are set and are read back from the
			// truncated Value, so they show what each slider really holds.
			toolTip.SetToolTip (trackBar_TextBlend1, trackBar_TextBlend1.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend2, trackBar_TextBlend2.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend3, trackBar_TextBlend3.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend4, trackBar_TextBlend4.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend5, trackBar_TextBlend5.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend6, trackBar_TextBlend6.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend7, trackBar_TextBlend7.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend8, trackBar_TextBlend8.Value.ToString () + @" %");
			toolTip.SetToolTip (trackBar_TextBlend9, trackBar_TextBlend9.Value.ToString () + @" %");
		}
		#endregion

		#region Dialog Box Procedures
		/// <summary>
		/// Call this from event handlers. It invalidates the panel and also draws straight away.
		/// </summary>
		void DrawGradient ()
		{
			DrawGradient (true);
		}

		/// <summary>
		/// b is false only when called from Paint. The text is drawn into an offscreen bitmap the
		/// size of the panel, then copied over the panel in one step.
		/// </summary>
		void DrawGradient (bool b)
		{
			// Invalidate queues a Paint, and Paint calls DrawGradient(false). A change therefore
			// draws once now and once more when the paint arrives.
			if (b) panel_Gradient.Invalidate ();

			// A fresh bitmap the size of the panel is made on each call, so the bitmap follows the
			// panel's current size.
			Bitmap Bmp = new Bitmap (panel_Gradient.Width, panel_Gradient.Height);
			Graphics GrBmp = Graphics.FromImage (Bmp);

			// With empty text, the bitmap stays blank. Copying it still overwrites the earlier
			// preview.
			if (textBox.Text != "") DrawText (GrBmp);



			// CreateGraphics draws outside the Paint cycle, which lets event handlers update the
			// panel immediately.
			Graphics Gr = panel_Gradient.CreateGraphics ();
			Gr.DrawImageUnscaled (Bmp, 0, 0);

			// The bitmap, its Graphics and the panel Graphics are disposed here, because every
			// redraw creates a new set.
			GrBmp.Dispose ();
			Gr.Dispose ();
			Bmp.Dispose ();
		}
		#endregion

		#region TextGradient Sub Procedures
		/// <summary>
		/// Draws textBox.Text with the chosen font, position, rotation, rendering hint and gradient
		/// brush into g. The brush covers exactly the measured text rectangle, so the gradient
		/// stretches to fit the text rather than the panel.
		/// </summary>
		void DrawText (Graphics g)
		{
			// The measured size sets both the layout rectangle and the brush bounds. A different
			// font or text changes the gradient span.
			SizeF TextArea = g.MeasureString (textBox.Text, label_FontExample.Font);
			// The default position is the top-left one: X is offset by Border Width and Y by
			// Border Height.
			PointF TextLoc = new PointF ((float) numericUpDown_BorderWidth.Value, (float) numericUpDown_BorderHeight.Value);

			// Only one radio button is checked at a time, so at most one branch applies. For a
			// left-column choice neither branch runs, and X keeps the Border Width value.
			if (radioButton_TopMiddle.Checked | radioButton_MiddleMiddle.Checked | radioButton_BottomMiddle.Checked) {
				// Centred placement ignores the border. For example, a 336-wide panel with
				// 100-wide text gives X = 118.
				TextLoc.X = (panel_Gradient.Width - TextArea.Width) / 2;
			}

			else if (radioButton_TopRight.Checked | radioButton_MiddleRight.Checked | radioButton_BottomRight.Checked){
				// With a 336-wide panel, 100-wide text and a border of 4, X = 232.
				TextLoc.X = panel_Gradient.Width - TextArea.Width - (float) numericUpDown_BorderWidth.Value;
			}


			// For example, a 160-high panel with 22-high text gives Y = 69, and Border Height is
			// ignored.
			if (radioButton_MiddleLeft.Checked | radioButton_MiddleMiddle.Checked | radioButton_MiddleRight.Checked) {
				TextLoc.Y = (panel_Gradient.Height - TextArea.Height) / 2;
			}
			else if (radioButton_BottomLeft.Checked | radioButton_BottomMiddle.Checked | radioButton_BottomRight.Checked){
				// With a 160-high panel, 22-high text and a border of 6, Y = 132.
				TextLoc.Y = panel_Gradient.Height - TextArea.Height - (float) numericUpDown_BorderHeight.Value;
			}

			RectangleF TextDimensions = new RectangleF (TextLoc, TextArea);

			//  ROTATION
			if (numericUpDown_TextRotationAngle.Value > 0) {
					// Moves the origin to the rectangle's centre so the rotation turns the text
					// about its own middle. For example, a rectangle at (4, 6) of size 100 x 22 is
					// centred at (54, 17).
					g.TranslateTransform (TextDimensions.Left + TextDimensions.Width/2, TextDimensions.Top + TextDimensions.Height/2);
					// Positive angles turn clockwise on screen because the y axis points down.
					g.RotateTransform ((float) numericUpDown_TextRotationAngle.Value);
					// The same size is expressed around the new origin, so 100 x 22 becomes (-50,
					// -11, 100, 22). The brush is built from this rectangle too, so the gradient
					// turns with the text.
					TextDimensions = new RectangleF (- TextDimensions.Width/2, - TextDimensions.Height/2, TextDimensions.Width, TextDimensions.Height);
				}

			// No case matches index -1, so g keeps its existing hint.
			switch (comboBox_AntiAlias.SelectedIndex) {
				case 0:	g.TextRenderingHint = TextRenderingHint.AntiAlias; break;
				case 1:	g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit; break;
				case 2:	g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit; break;
				case 3:	g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel; break;
				case 4:	g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit; break;
				case 5:	g.TextRenderingHint = TextRenderingHint.SystemDefault; break;
			}


			// Takes the RGB values from the panel colour and replaces its alpha with the spinner
			// value (0 to 255).
			Color StartColor = Color.FromArgb ((int) numericUpDown_TextStartAlpha.Value, panel_TextStartColor.BackColor);
			// For example, alpha 128 with Yellow gives a half-transparent yellow whose RGB stays
			// 255, 255, 0.
			Color EndColor = Color.FromArgb ((int) numericUpDown_TextEndAlpha.Value, panel_TextEndColor.BackColor);
			Brush GradientBrush;

			switch (comboBox_TextGradientMode.SelectedIndex) {
				// The linear modes spread the colours across TextDimensions. Horizontal runs from
				// StartColor at the left edge to EndColor at the right edge.
				case 0: GradientBrush = new LinearGradientBrush (TextDimensions, StartColor, EndColor, LinearGradientMode.Horizontal); break;
				case 1: GradientBrush = new LinearGradientBrush (TextDimensions, StartColor, EndColor, LinearGradientMode.Vertical); break;
				case 2: GradientBrush = new LinearGradientBrush (TextDimensions, StartColor, EndColor, LinearGradientMode.BackwardDiagonal); break;
				case 3: GradientBrush = new LinearGradientBrush (TextDimensions, StartColor, EndColor, LinearGradientMode.ForwardDiagonal); break;
				// Angle mode takes the spinner value in degrees, measured clockwise from the x
				// axis, and spans the same rectangle.
				case 4: GradientBrush = new LinearGradientBrush (TextDimensions, StartColor, EndColor, (float) numericUpDown_TextAngle.Value); break;
				// Closed outline of the text rectangle. The first point is repeated at the end.
				// The path brush uses EndColor at the centre and fades to StartColor at the edges.
				case 5:
					PointF[] pointArray = new PointF[5];
					pointArray[0] = new PointF (TextDimensions.Left, TextDimensions.Top);
					pointArray[1] = new PointF (TextDimensions.Left + TextDimensions.Width, TextDimensions.Top);
					pointArray[2] = new PointF (TextDimensions.Left + TextDimensions.Width, TextDimensions.Top + TextDimensions.Height);
					pointArray[3] = new PointF (TextDimensions.Left, TextDimensions.Top + TextDimensions.Height);
					pointArray[4] = new PointF (TextDimensions.Left, TextDimensions.Top);
					// The centre point is a percentage of the rectangle. For example, Width 51% of
					// a 200-wide rectangle puts it 102 from the left. The range of -100 to 200%
					// allows the centre to sit outside the rectangle.
					GradientBrush = new PathGradientBrush (pointArray);
					((PathGradientBrush) GradientBrush).CenterColor = EndColor;
					((PathGradientBrush) GradientBrush).CenterPoint = new PointF (
						TextDimensions.Left + TextDimensions.Width * (float) numericUpDown_TextCenterWidth.Value / 100,
						TextDimensions.Top + TextDimensions.Height * (float) numericUpDown_TextCenterHeight.Value / 100);
					((PathGradientBrush) GradientBrush).SurroundColors = new Color [] {StartColor};
					break;
				// Index -1 (nothing selected) falls back to horizontal, so the brush is always
				// assigned.
				default: GradientBrush =  new LinearGradientBrush (TextDimensions, StartColor, EndColor, LinearGradientMode.Horizontal); break;
			}

			if (checkBox_EnableTextBlend.Checked) {
				// Eleven evenly spaced stops from 0.0 to 1.0. Factor 0 at the start and 1 at the
				// end are fixed, and the nine sliders set the stops between them. For example,
				// slider 3 at 40 gives factor 0.4 at position 0.3.
				Blend TextBlend = new Blend (11);
					TextBlend.Positions[0] = 0.0f;
					TextBlend.Positions[1] = 0.1f;
					TextBlend.Positions[2] = 0.2f;
					TextBlend.Positions[3] = 0.3f;
					TextBlend.Positions[4] = 0.4f;
					TextBlend.Positions[5] = 0.5f;
					TextBlend.Positions[6] = 0.6f;
					TextBlend.Positions[7] = 0.7f;
					TextBlend.Positions[8] = 0.8f;
					TextBlend.Positions[9] = 0.9f;
					TextBlend.Positions[10] = 1.0f;

					// Each factor is the share of EndColor at its position, where 0 is pure
					// StartColor and 1 is pure EndColor. In Center mode EndColor is the centre
					// colour, so the same reading holds.
					TextBlend.Factors[0] = 0.0f;
					TextBlend.Factors[1] = (float) trackBar_TextBlend1.Value / 100;
					TextBlend.Factors[2] = (float) trackBar_TextBlend2.Value / 100;
					TextBlend.Factors[3] = (float) trackBar_TextBlend3.Value / 100;
					TextBlend.Factors[4] = (float) trackBar_TextBlend4.Value / 100;
					TextBlend.Factors[5] = (float) trackBar_TextBlend5.Value / 100;
					TextBlend.Factors[6] = (float) trackBar_TextBlend6.Value / 100;
					TextBlend.Factors[7] = (float) trackBar_TextBlend7.Value / 100;
					TextBlend.Factors[8] = (float) trackBar_TextBlend8.Value / 100;
					TextBlend.Factors[9] = (float) trackBar_TextBlend9.Value / 100;
					// With the Default preset (0, 20, 40, 60, 70, 80, 90, 95, 100), position 0.5
					// gets factor 0.7. The middle of the text is therefore already 70% of the way
					// to EndColor.
					TextBlend.Factors[10] = 1.0f;

				// The brush type follows from the mode index. Only index 5 created a
				// PathGradientBrush, so every other index, including -1, holds a
				// LinearGradientBrush.
				if (comboBox_TextGradientMode.SelectedIndex != 5) {
						((LinearGradientBrush) GradientBrush).Blend = TextBlend;
					}
				else {
						((PathGradientBrush) GradientBrush).Blend = TextBlend;
					}
			}

			// The alignment buttons work as a toggle group, and the Popup style marks the selected
			// one. That style is the only place the choice is stored.
			StringFormat StrFormat = new StringFormat ();
			if (button_TextCenter.FlatStyle == FlatStyle.Popup) {
					StrFormat.Alignment = StringAlignment.Center;
				}
				else if (button_TextRight.FlatStyle == FlatStyle.Popup) {
						StrFormat.Alignment = StringAlignment.Far;
					}
					else {
						StrFormat.Alignment = StringAlignment.Near;
					}

			// The transform is reset afterwards because the same Graphics object could be reused
			// with the rotation still applied.
			g.DrawString (textBox.Text, label_FontExample.Font, GradientBrush, TextDimensions, StrFormat);
			g.ResetTransform ();
		}

		/// <summary>
		/// Loads a preset curve into the sliders, then turns blending on and redraws. Index -1
		/// matches no case, so the sliders keep their values.
		/// </summary>
		private void listBox_TextBlendExamples_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (listBox_TextBlendExamples.SelectedIndex) {
				// Default reproduces the slider values set in the designer.
				case 0: TextBlendExample (0, 20, 40, 60, 70, 80, 90, 95, 100); break;
				// The bell presets peak at 100 on one slider and roughly halve outward. For
				// example, Thin Left runs 100, 50, 25, 12, 6, 3, 0 after its peak at slider 3.
				case 1: TextBlendExample (25, 50, 100, 50, 25, 12, 6, 3, 0); break;
				case 2: TextBlendExample (50, 75, 100, 75, 50, 25, 12, 6, 0); break;
				case 3: TextBlendExample (0, 12, 25, 50, 100, 50, 25, 12, 0); break;
				case 4: TextBlendExample (0, 25, 50, 75, 100, 75, 50, 25, 0); break;
				case 5: TextBlendExample (0, 3, 6, 12, 25, 50, 100, 50, 25); break;
				case 6: TextBlendExample (0, 6, 12, 25, 50, 75, 100, 75, 50); break;
				// Linear rises 12.5 per slider. The half values truncate, so sliders 2, 4, 6 and 8
				// hold 12, 37, 62 and 87.
				case 7: TextBlendExample (0, 12.5, 25, 37.5, 50, 62.5, 75, 87.5, 100); break;
				// Each slider value is sin(t)*50+50, which maps -1..1 onto 0..100. For example,
				// sin(0.25π) gives 85.36, stored as 85. The four sine presets are the same
				// quarter-step wave starting at different phases.
				case 8: TextBlendExample (Math.Sin (1.5 * Math.PI) * 50 + 50, Math.Sin (1.75 * Math.PI) * 50 + 50, Math.Sin (0.0 * Math.PI) * 50 + 50, Math.Sin (0.25 * Math.PI) * 50 + 50, Math.Sin (0.5 * Math.PI) * 50 + 50, Math.Sin (0.75 * Math.PI) * 50 + 50, Math.Sin (1 * Math.PI) * 50 + 50, Math.Sin (1.25 * Math.PI) * 50 + 50, Math.Sin (1.5 * Math.PI) * 50 + 50);
					break;
				// Starts at sin(0), which gives 50. It peaks at 100 on slider 3 and reaches 0 on
				// slider 7.
				case 9: TextBlendExample (Math.Sin (0.0 * Math.PI) * 50 + 50, Math.Sin (0.25 * Math.PI) * 50 + 50, Math.Sin (0.5 * Math.PI) * 50 + 50, Math.Sin (0.75 * Math.PI) * 50 + 50, Math.Sin (1 * Math.PI) * 50 + 50, Math.Sin (1.25 * Math.PI) * 50 + 50, Math.Sin (1.5 * Math.PI) * 50 + 50, Math.Sin (1.75 * Math.PI) * 50 + 50, Math.Sin (2.0 * Math.PI) * 50 + 50);
					break;
				case 10: TextBlendExample (Math.Sin (0.5 * Math.PI) * 50 + 50, Math.Sin (0.75 * Math.PI) * 50 + 50, Math.Sin (1 * Math.PI) * 50 + 50, Math.Sin (1.25 * Math.PI) * 50 + 50, Math.Sin (1.5 * Math.PI) * 50 + 50, Math.Sin (1.75 * Math.PI) * 50 + 50, Math.Sin (0 * Math.PI) * 50 + 50, Math.Sin (0.25 * Math.PI) * 50 + 50, Math.Sin (0.5 * Math.PI) * 50 + 50);
					break;
				case 11: TextBlendExample (Math.Sin (1 * Math.PI) * 50 + 50, Math.Sin (1.25 * Math.PI) * 50 + 50, Math.Sin (1.5 * Math.PI) * 50 + 50, Math.Sin (1.75 * Math.PI) * 50 + 50, Math.Sin (0.0 * Math.PI) * 50 + 50, Math.Sin (0.25 * Math.PI) * 50 + 50, Math.Sin (0.5 * Math.PI) * 50 + 50, Math.Sin (0.75 * Math.PI) * 50 + 50, Math.Sin (1 * Math.PI) * 50 + 50);
					break;
				// The triangle presets put 100 at slider 3, 5 or 7, with linear slopes down to 0
				// at both ends.
				case 12: TextBlendExample (0, 50, 100, 83.3, 66.7, 50, 33.3, 16.7, 0); break;
				case 13: TextBlendExample (0, 25, 50, 75, 100, 75, 50, 25, 0); break;
				case 14: TextBlendExample (0, 16.7, 33.3, 50, 66.7, 83.3, 100, 50, 0); break;
			}
			// Blending is switched on even when the index is -1. Choosing any item therefore makes
			// the preview use the slider curve.
			SetTextBlendModeOn ();
			DrawGradient ();
		}
		#endregion


		#region Get/Set Data
		/// <summary>
		/// Static, so callers read the settings without an instance. Replacing the table changes
		/// what every later dialog restores.
		/// </summary>
		public static Hashtable GetData
		{
			get { return HT; }
			// The setter swaps the table object itself. SettingData then reads, and GettingData
			// clears and refills, whichever table was assigned last.
			set { HT = value; }
		}
		#endregion

		#region Procedures GetDat and Setting Data
		/// <summary>
		/// Pushes saved settings into the controls. With an empty table it sets defaults instead.
		/// The CheckedChanged handlers are called directly because their events do not fire when
		/// Checked keeps its designer value, so the enabled state would otherwise be left out of
		/// sync.
		/// </summary>
		void SettingData (PointF p)
		{
			textBoxX.Text = @"" + p.X;
			textBoxY.Text = @"" + p.Y;
			// GettingData always writes several keys, so an empty table means no save has happened
			// yet in this process.
			if (HT.Count == 0) {
				checkBoxSpecificInsertPoint_CheckedChanged (null, null);
				checkBox_EnableTextBlend_CheckedChanged (null, null);
				// Index 0 is Horizontal. Setting it raises SelectedIndexChanged, which disables
				// the angle and centre inputs and redraws.
				comboBox_TextGradientMode.SelectedIndex = 0;
				comboBox_AntiAlias.SelectedIndex = 5;
				
			} else {
				// A saved insert point replaces p only when the caller passed an empty point.
				if (p.IsEmpty && HT.Contains ("TEXTBOX_X")) textBoxX.Text = (String) HT ["TEXTBOX_X"];
				if (p.IsEmpty && HT.Contains ("TEXTBOX_Y")) textBoxY.Text = (String) HT ["TEXTBOX_Y"];

				if (HT.Contains ("SPECIFIC_INSERT_POINT")) { 
					checkBoxSpecificInsertPoint.Checked = (bool) HT ["SPECIFIC_INSERT_POINT"];
					checkBoxSpecificInsertPoint_CheckedChanged (null, null);
				}
				if (HT.Contains ("ENABLE_TEXT_BLEND")) {
					checkBox_EnableTextBlend.Checked = (bool) HT ["ENABLE_TEXT_BLEND"];
					checkBox_EnableTextBlend_CheckedChanged (null, null);
				}
				// Setting the text raises TextChanged and redraws with the controls restored so
				// far. Later steps redraw again.
				if (HT.Contains ("TEXT")) textBox.Text = (String) HT ["TEXT"];
				// The saved value is the label's own Font reference, so the label gets that same
				// object back.
				if (HT.Contains ("TEXT_FONT")) label_FontExample.Font = (Font) HT ["TEXT_FONT"];
				// ROTATE is stored as a boxed float and must be unboxed as float before the
				// decimal conversion. START_ALPHA, END_ALPHA and HATCH_ANGLE are stored as
				// decimal.
				if (HT.Contains ("ROTATE")) numericUpDown_TextRotationAngle.Value = (decimal)(float)HT ["ROTATE"];
				if (HT.Contains ("START_ALPHA")) numericUpDown_TextStartAlpha.Value = (decimal) HT ["START_ALPHA"];
				// Setting the panel colours raises BackColorChanged, which redraws. The colour
				// lists are synced later, in Load.
				if (HT.Contains ("START_COLOR")) panel_TextStartColor.BackColor = (Color) HT ["START_COLOR"];
				if (HT.Contains ("END_ALPHA")) numericUpDown_TextEndAlpha.Value = (decimal) HT ["END_ALPHA"];
				if (HT.Contains ("END_COLOR")) panel_TextEndColor.BackColor = (Color)  HT ["END_COLOR"];
				if (HT.Contains ("GRADIENT_MODEL")) {
					// The mode is restored by item text. The strings must match the combo items
					// exactly, and the item chosen drives SelectedIndexChanged, which enables the
					// angle or centre inputs.
					Tools.GRADIENT_MODEL model = (Tools.GRADIENT_MODEL)  HT ["GRADIENT_MODEL"];
					if (model == Tools.GRADIENT_MODEL.HORIZONTAL)    comboBox_TextGradientMode.Text = "Horizontal" ;
					else if (model == Tools.GRADIENT_MODEL.VERTICAL)      comboBox_TextGradientMode.Text = "Vertical" ; 
					else if (model == Tools.GRADIENT_MODEL.BACKWARD_DIAGONAL)   comboBox_TextGradientMode.Text = "Backward Diagonal" ;
					else if (model == Tools.GRADIENT_MODEL.FORWARD_DIAGONAL)  comboBox_TextGradientMode.Text = "Forward Diagonal" ;
					else if (model == Tools.GRADIENT_MODEL.ANGLE)     {
						comboBox_TextGradientMode.Text = "Angle" ;
						// HATCH_ANGLE is read only in Angle mode, because GettingData writes it
						// only in that mode.
						if (HT.Contains ("HATCH_ANGLE")) numericUpDown_TextAngle.Value = (decimal) HT ["HATCH_ANGLE"];
					}
					else if (model == Tools.GRADIENT_MODEL.CENTER) {
						comboBox_TextGradientMode.Text = "Center" ;
						if (HT.Contains ("CENTER_PERCENT")) {
								// The SizeF's Width and Height hold the two centre percentages,
								// not a size.
								SizeF sizeF = (SizeF) HT ["CENTER_PERCENT"];
								// Each value must lie between -100 and 200, or setting Value
								// throws.
								numericUpDown_TextCenterWidth.Value = (decimal) sizeF.Width;
								numericUpDown_TextCenterHeight.Value = (decimal) sizeF.Height;
						}
					}
				}

				if (HT.Contains ("TEXT_RENDERING_HINT")) {
					// Unboxes the value to TextRenderingHint. The six cases reverse the mapping in
					// GettingData.
					switch ((TextRenderingHint) HT ["TEXT_RENDERING_HINT"]) {
						case TextRenderingHint.AntiAlias: comboBox_AntiAlias.SelectedIndex = 0; break;
						case TextRenderingHint.AntiAliasGridFit: comboBox_AntiAlias.SelectedIndex = 1; break;
						case TextRenderingHint.ClearTypeGridFit: comboBox_AntiAlias.SelectedIndex = 2; break;
						case TextRenderingHint.SingleBitPerPixel: comboBox_AntiAlias.SelectedIndex = 3; break;
						case TextRenderingHint.SingleBitPerPixelGridFit: comboBox_AntiAlias.SelectedIndex = 4; break;
						case TextRenderingHint.SystemDefault: comboBox_AntiAlias.SelectedIndex = 5; break;
					}
				}
				
				if (HT.Contains ("ENABLE_TEXT_BLEND")) {
					checkBox_EnableTextBlend.Checked = (bool) HT ["ENABLE_TEXT_BLEND"];
				}
				// BLEND exists only if blending was on when the settings were saved. It holds nine
				// slider values in order, each from 0 to 100.
				if (HT.Contains ("BLEND")) {
					// The stored array must have at least nine entries. Assigning Value does not
					// raise Scroll, so this neither clears the preset list nor redraws.
					int[] blend = (int[]) HT ["BLEND"];
					trackBar_TextBlend1.Value = blend[0];
					trackBar_TextBlend2.Value = blend[1];
					trackBar_TextBlend3.Value = blend[2];
					trackBar_TextBlend4.Value = blend[3];
					trackBar_TextBlend5.Value = blend[4];
					trackBar_TextBlend6.Value = blend[5];
					trackBar_TextBlend7.Value = blend[6];
					trackBar_TextBlend8.Value = blend[7];
					trackBar_TextBlend9.Value = blend[8];
				}
				// A stored preset index of 0 or more reapplies that preset, overwriting the slider
				// values just restored.
				if (HT.Contains ("LISTBOX_TEXTBLEND")) listBox_TextBlendExamples.SelectedIndex = (int) HT ["LISTBOX_TEXTBLEND"];
				// Set once more after the preset selection, because the list handler always turns
				// blending on. This puts back a saved false.
				if (HT.Contains ("ENABLE_TEXT_BLEND")) checkBox_EnableTextBlend.Checked = (bool) HT ["ENABLE_TEXT_BLEND"];
			}
		}

		/// <summary>
		/// Copies the current control state into HT, for both the caller and the next dialog.
		/// </summary>
		void GettingData ()
		{
			// Cleared first, so keys that apply only to one mode (HATCH_ANGLE, CENTER_PERCENT,
			// BLEND, TEXT_POINT) do not carry over from an earlier save.
			HT.Clear ();

			// Stored as strings so the exact box text comes back, including text that does not
			// parse.
			HT ["TEXTBOX_X"] = @"" + textBoxX.Text;
			HT ["TEXTBOX_Y"] = @"" + textBoxY.Text;
			HT ["SPECIFIC_INSERT_POINT"] = checkBoxSpecificInsertPoint.Checked;
			HT ["ENABLE_TEXT_BLEND"] = checkBox_EnableTextBlend.Checked;

			HT ["TEXT"] = textBox.Text;
			HT ["TEXT_FONT"] = label_FontExample.Font;

			// A parse failure, such as letters or a number out of range, is swallowed. TEXT_POINT
			// is then absent, but the raw strings are still saved.
			try {
				// Both boxes must be non-empty. For example, "10" and "" write no point.
				if (textBoxX.Text.Length > 0 && textBoxY.Text.Length > 0) {
					double x = Convert.ToDouble (textBoxX.Text);
					double y = Convert.ToDouble (textBoxY.Text);
					
					// The parsed doubles are narrowed to float for the PointF.
					HT ["TEXT_POINT"] = new PointF ((float)x, (float)y);
				}
			}
			catch {}
			

			// Full ARGB colours for whoever draws the text. START_* and END_* keep alpha and
			// colour separate so the dialog can restore its own controls.
			HT ["GRADIENT_BEGIN_COLOR"] = Color.FromArgb ((int) numericUpDown_TextStartAlpha.Value, panel_TextStartColor.BackColor);
			// For example, alpha 128 with LimeGreen gives ARGB (128, 50, 205, 50).
			HT ["GRADIENT_END_COLOR"] = Color.FromArgb ((int) numericUpDown_TextEndAlpha.Value, panel_TextEndColor.BackColor);
			

			// Spinner values are saved as decimal, which is how SettingData unboxes them.
			HT ["START_ALPHA"] = numericUpDown_TextStartAlpha.Value;
			HT ["START_COLOR"] = panel_TextStartColor.BackColor;
			HT ["END_ALPHA"] = numericUpDown_TextEndAlpha.Value;
			HT ["END_COLOR"] = panel_TextEndColor.BackColor;
			HT ["ROTATE"] = (float) numericUpDown_TextRotationAngle.Value;

			// If the combo text matches no item, this stays at the enum default.
			Tools.GRADIENT_MODEL model = default (Tools.GRADIENT_MODEL);
			// Compared against the exact, case-sensitive item text.
			if (comboBox_TextGradientMode.Text.Equals ("Horizontal"))
				model = Tools.GRADIENT_MODEL.HORIZONTAL;
			else if (comboBox_TextGradientMode.Text.Equals ("Vertical"))
				model = Tools.GRADIENT_MODEL.VERTICAL;
			else if (comboBox_TextGradientMode.Text.Equals ("Backward Diagonal"))
				model = Tools.GRADIENT_MODEL.BACKWARD_DIAGONAL;
			else if (comboBox_TextGradientMode.Text.Equals ("Forward Diagonal"))
				model = Tools.GRADIENT_MODEL.FORWARD_DIAGONAL;
			else if (comboBox_TextGradientMode.Text.Equals ("Angle"))
				model = Tools.GRADIENT_MODEL.ANGLE;
			else if (comboBox_TextGradientMode.Text.Equals ("Center"))
				model = Tools.GRADIENT_MODEL.CENTER;

			HT ["GRADIENT_MODEL"] = model;
			if (model == Tools.GRADIENT_MODEL.ANGLE) {
				HT ["HATCH_ANGLE"] = numericUpDown_TextAngle.Value;
			}
			if (model == Tools.GRADIENT_MODEL.CENTER) {
				// The percentages go into a SizeF, with Width as the horizontal centre percent and
				// Height as the vertical one. The designer defaults are 51 and 50.
				float width = (float) numericUpDown_TextCenterWidth.Value;
				float height = (float) numericUpDown_TextCenterHeight.Value;

				HT ["CENTER_PERCENT"] = new SizeF (width, height);
			}


			// Index -1 writes no hint, so TEXT_RENDERING_HINT is then absent.
			switch (comboBox_AntiAlias.SelectedIndex) {
				case 0:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.AntiAlias; break;
				case 1:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.AntiAliasGridFit; break;
				case 2:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.ClearTypeGridFit; break;
				case 3:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.SingleBitPerPixel; break;
				case 4:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.SingleBitPerPixelGridFit; break;
				case 5:	HT ["TEXT_RENDERING_HINT"] = TextRenderingHint.SystemDefault; break;
			}

			if (checkBox_EnableTextBlend.Checked) {
				// Holds the nine raw slider values in slider order, from 0 to 100, rather than the
				// 0-to-1 factors that DrawText builds.
				int[] blend = new int[9] {trackBar_TextBlend1.Value, trackBar_TextBlend2.Value, trackBar_TextBlend3.Value, trackBar_TextBlend4.Value, 
										 trackBar_TextBlend5.Value, trackBar_TextBlend6.Value, trackBar_TextBlend7.Value, trackBar_TextBlend8.Value,
										 trackBar_TextBlend9.Value};

				HT ["BLEND"] = blend;
			}


			HT ["SPECIFIC_INSERT_POINT"] = checkBoxSpecificInsertPoint.Checked;
			// This is -1 when no preset is selected, for instance after a slider was moved by
			// hand. SettingData then sets -1, which loads no preset.
			HT ["LISTBOX_TEXTBLEND"] = listBox_TextBlendExamples.SelectedIndex;
		}
		#endregion

		#region Button Press Events
		/// <summary>
		/// btnOK has DialogResult OK, so the form closes after the settings are saved.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			GettingData ();
		}

		/// <summary>
		/// Saves the settings before the form closes with DialogResult Abort. That result lets the
		/// caller tell "pick a point" apart from OK and Cancel.
		/// </summary>
		private void btnPickPoint_Click(object sender, System.EventArgs e)
		{
			GettingData ();
		}

		/// <summary>
		/// Also called directly with null arguments from SettingData. It reads only the checkbox,
		/// never the sender.
		/// </summary>
		private void checkBoxSpecificInsertPoint_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the point inputs does not clear them, so GettingData still saves their
			// text.
			bool tmp = checkBoxSpecificInsertPoint.Checked;

			lblInsertPoint.Enabled = tmp;
			textBoxX.Enabled = tmp;
			textBoxY.Enabled = tmp;

			// Pick Point is available only when a specific insert point is chosen.
			btnPickPoint.Enabled = tmp;
		}
		#endregion
	}
}
