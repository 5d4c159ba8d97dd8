/*
 * Edits a dimension drawing style in a modal form and keeps it in a static Hashtable that every
 * instance of the form shares for the session. On Load the anchor list is filled from LineCap
 * names and the colour list is filled through CData, and then DoPersistance copies the stored
 * values into the controls, or sets defaults when nothing has been stored yet. Most control change
 * events go through RefreshPreview. That repaints the panel and calls DrawPreview, which packs the
 * current settings into a keyed Hashtable and hands it to Dimension's linear, polar or angular
 * draw method, depending on the selected tab. OK calls SetData, which clears the shared table and
 * rewrites it, and the static GetData returns that same table, filling in defaults first if it is
 * empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgDimensionDefinition.
	/// </summary>
	public class DlgDimensionDefinition : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ComboBox cbxDimensionAnchor;
		private System.Windows.Forms.CheckBox checkBoxFill;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageLinear;
		private System.Windows.Forms.TabPage tabPagePolar;
		private System.Windows.Forms.TabPage tabPageAngular;
		private System.Windows.Forms.ComboBox cbxDimensionColor;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Button btnTextFont;
		private System.Windows.Forms.Label lblAnchor;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.GroupBox groupBox;
		/// <summary>
		/// Font for the preview text, stored under DIM_FONT. The font dialog or the stored table
		/// can replace it.
		/// </summary>
		private Font m_Font;
		/// <summary>
		/// Written only by SetData and GetData and read by DoPersistance. Callers of GetData
		/// receive this same instance.
		/// </summary>
		private static Hashtable _HT = new Hashtable();
		/// <summary>
		/// Colour for the preview and for storage. The colour combo, the colour dialog or the
		/// stored table can each replace it, and whichever acts last wins.
		/// </summary>
		private Color m_Color = Color.Blue;
		private System.Windows.Forms.Label lblPrefix;
		private System.Windows.Forms.TextBox tbPrefix;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chbLinearSuppressAnchors;
		private System.Windows.Forms.RadioButton rbbLinearMoveTextUp;
		private System.Windows.Forms.RadioButton rbbLinearMoveTextDown;
		private System.Windows.Forms.RadioButton rbbLinearTurnText;
		private System.Windows.Forms.RadioButton rbbLinearMoveTextOut;
		private System.Windows.Forms.RadioButton rbPolarRadius;
		private System.Windows.Forms.RadioButton rbPolarDiameter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chbPolarAnchorInside;
		private System.Windows.Forms.RadioButton rbAngularDegree;
		private System.Windows.Forms.RadioButton rbAngularGrad;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chbAngularArrowInside;
		private System.Windows.Forms.CheckBox chbAngularTextInside;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbxDecimalSeparator;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbxPrecision;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chbFractionHigher;
		private System.Windows.Forms.Panel PanelPreview;
		private System.Windows.Forms.TextBox tbSuffix;
		private System.Windows.Forms.Label lblSuffix;
		private System.Windows.Forms.CheckBox chbBeginAnchor;
		private System.Windows.Forms.CheckBox chbEndAnchor;
		private System.Windows.Forms.CheckBox chbEndSide;
		private System.Windows.Forms.CheckBox chbBeginSide;

		public DlgDimensionDefinition()
		{
			InitializeComponent();
			// This stays the font until a stored or chosen font replaces it.
			m_Font = this.Font;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on the managed dispose path. It owns the
			// tooltip.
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
			this.components = new System.ComponentModel.Container();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.PanelPreview = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxFill = new System.Windows.Forms.CheckBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageLinear = new System.Windows.Forms.TabPage();
			this.rbbLinearMoveTextOut = new System.Windows.Forms.RadioButton();
			this.rbbLinearTurnText = new System.Windows.Forms.RadioButton();
			this.rbbLinearMoveTextDown = new System.Windows.Forms.RadioButton();
			this.rbbLinearMoveTextUp = new System.Windows.Forms.RadioButton();
			this.chbLinearSuppressAnchors = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPagePolar = new System.Windows.Forms.TabPage();
			this.chbPolarAnchorInside = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rbPolarDiameter = new System.Windows.Forms.RadioButton();
			this.rbPolarRadius = new System.Windows.Forms.RadioButton();
			this.tabPageAngular = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.chbAngularTextInside = new System.Windows.Forms.CheckBox();
			this.chbAngularArrowInside = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rbAngularGrad = new System.Windows.Forms.RadioButton();
			this.rbAngularDegree = new System.Windows.Forms.RadioButton();
			this.tbPrefix = new System.Windows.Forms.TextBox();
			this.tbSuffix = new System.Windows.Forms.TextBox();
			this.chbFractionHigher = new System.Windows.Forms.CheckBox();
			this.chbBeginAnchor = new System.Windows.Forms.CheckBox();
			this.chbEndAnchor = new System.Windows.Forms.CheckBox();
			this.chbEndSide = new System.Windows.Forms.CheckBox();
			this.chbBeginSide = new System.Windows.Forms.CheckBox();
			this.cbxDimensionAnchor = new System.Windows.Forms.ComboBox();
			this.lblAnchor = new System.Windows.Forms.Label();
			this.cbxDimensionColor = new System.Windows.Forms.ComboBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.btnTextFont = new System.Windows.Forms.Button();
			this.btnColor = new System.Windows.Forms.Button();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.cbxPrecision = new System.Windows.Forms.ComboBox();
			this.cbxDecimalSeparator = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblPrefix = new System.Windows.Forms.Label();
			this.lblSuffix = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tabPageLinear.SuspendLayout();
			this.tabPagePolar.SuspendLayout();
			this.tabPageAngular.SuspendLayout();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(264, 249);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 13;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(344, 249);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 15;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(424, 249);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 16;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// PanelPreview
			// 
			this.PanelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PanelPreview.Location = new System.Drawing.Point(8, 5);
			this.PanelPreview.Name = "PanelPreview";
			this.PanelPreview.Size = new System.Drawing.Size(248, 99);
			this.PanelPreview.TabIndex = 10;
			this.PanelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// checkBoxFill
			// 
			this.checkBoxFill.Checked = true;
			this.checkBoxFill.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFill.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxFill.Location = new System.Drawing.Point(272, 56);
			this.checkBoxFill.Name = "checkBoxFill";
			this.checkBoxFill.Size = new System.Drawing.Size(80, 24);
			this.checkBoxFill.TabIndex = 1;
			this.checkBoxFill.Text = "Fill Anchor";
			this.toolTip.SetToolTip(this.checkBoxFill, "Toggle for fill area or left empty");
			this.checkBoxFill.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageLinear);
			this.tabControl.Controls.Add(this.tabPagePolar);
			this.tabControl.Controls.Add(this.tabPageAngular);
			this.tabControl.Location = new System.Drawing.Point(8, 112);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(248, 128);
			this.tabControl.TabIndex = 14;
			this.toolTip.SetToolTip(this.tabControl, "Dimension categories");
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageLinear
			// 
			this.tabPageLinear.Controls.Add(this.rbbLinearMoveTextOut);
			this.tabPageLinear.Controls.Add(this.rbbLinearTurnText);
			this.tabPageLinear.Controls.Add(this.rbbLinearMoveTextDown);
			this.tabPageLinear.Controls.Add(this.rbbLinearMoveTextUp);
			this.tabPageLinear.Controls.Add(this.chbLinearSuppressAnchors);
			this.tabPageLinear.Controls.Add(this.label1);
			this.tabPageLinear.Location = new System.Drawing.Point(4, 22);
			this.tabPageLinear.Name = "tabPageLinear";
			this.tabPageLinear.Size = new System.Drawing.Size(240, 102);
			this.tabPageLinear.TabIndex = 0;
			this.tabPageLinear.Text = "Linear";
			this.tabPageLinear.ToolTipText = "Linear dimensions";
			// 
			// rbbLinearMoveTextOut
			// 
			this.rbbLinearMoveTextOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbbLinearMoveTextOut.Location = new System.Drawing.Point(120, 80);
			this.rbbLinearMoveTextOut.Name = "rbbLinearMoveTextOut";
			this.rbbLinearMoveTextOut.Size = new System.Drawing.Size(112, 16);
			this.rbbLinearMoveTextOut.TabIndex = 4;
			this.rbbLinearMoveTextOut.Text = "Move Text Out";
			// 
			// rbbLinearTurnText
			// 
			this.rbbLinearTurnText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbbLinearTurnText.Location = new System.Drawing.Point(24, 80);
			this.rbbLinearTurnText.Name = "rbbLinearTurnText";
			this.rbbLinearTurnText.Size = new System.Drawing.Size(96, 16);
			this.rbbLinearTurnText.TabIndex = 3;
			this.rbbLinearTurnText.Text = "Turn Text 90°";
			// 
			// rbbLinearMoveTextDown
			// 
			this.rbbLinearMoveTextDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbbLinearMoveTextDown.Location = new System.Drawing.Point(120, 56);
			this.rbbLinearMoveTextDown.Name = "rbbLinearMoveTextDown";
			this.rbbLinearMoveTextDown.Size = new System.Drawing.Size(112, 16);
			this.rbbLinearMoveTextDown.TabIndex = 2;
			this.rbbLinearMoveTextDown.Text = "Move Text Down";
			// 
			// rbbLinearMoveTextUp
			// 
			this.rbbLinearMoveTextUp.Checked = true;
			this.rbbLinearMoveTextUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbbLinearMoveTextUp.Location = new System.Drawing.Point(24, 56);
			this.rbbLinearMoveTextUp.Name = "rbbLinearMoveTextUp";
			this.rbbLinearMoveTextUp.Size = new System.Drawing.Size(96, 16);
			this.rbbLinearMoveTextUp.TabIndex = 1;
			this.rbbLinearMoveTextUp.TabStop = true;
			this.rbbLinearMoveTextUp.Text = "Move Text Up";
			// 
			// chbLinearSuppressAnchors
			// 
			this.chbLinearSuppressAnchors.Checked = true;
			this.chbLinearSuppressAnchors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbLinearSuppressAnchors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbLinearSuppressAnchors.Location = new System.Drawing.Point(24, 32);
			this.chbLinearSuppressAnchors.Name = "chbLinearSuppressAnchors";
			this.chbLinearSuppressAnchors.Size = new System.Drawing.Size(120, 16);
			this.chbLinearSuppressAnchors.TabIndex = 0;
			this.chbLinearSuppressAnchors.Text = "Suppress Anchors";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "If no enough room to show dimension completly:";
			// 
			// tabPagePolar
			// 
			this.tabPagePolar.Controls.Add(this.chbPolarAnchorInside);
			this.tabPagePolar.Controls.Add(this.label2);
			this.tabPagePolar.Controls.Add(this.rbPolarDiameter);
			this.tabPagePolar.Controls.Add(this.rbPolarRadius);
			this.tabPagePolar.Location = new System.Drawing.Point(4, 22);
			this.tabPagePolar.Name = "tabPagePolar";
			this.tabPagePolar.Size = new System.Drawing.Size(240, 102);
			this.tabPagePolar.TabIndex = 1;
			this.tabPagePolar.Text = "Polar";
			this.tabPagePolar.ToolTipText = "Polar dimensions";
			// 
			// chbPolarAnchorInside
			// 
			this.chbPolarAnchorInside.Checked = true;
			this.chbPolarAnchorInside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbPolarAnchorInside.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbPolarAnchorInside.Location = new System.Drawing.Point(8, 48);
			this.chbPolarAnchorInside.Name = "chbPolarAnchorInside";
			this.chbPolarAnchorInside.Size = new System.Drawing.Size(104, 24);
			this.chbPolarAnchorInside.TabIndex = 2;
			this.chbPolarAnchorInside.Text = "Anchor Inside";
			this.chbPolarAnchorInside.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label2.Location = new System.Drawing.Point(24, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Circlewise Arch always Radius";
			// 
			// rbPolarDiameter
			// 
			this.rbPolarDiameter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbPolarDiameter.Location = new System.Drawing.Point(72, 8);
			this.rbPolarDiameter.Name = "rbPolarDiameter";
			this.rbPolarDiameter.Size = new System.Drawing.Size(64, 24);
			this.rbPolarDiameter.TabIndex = 1;
			this.rbPolarDiameter.TabStop = true;
			this.rbPolarDiameter.Text = "Diameter";
			this.rbPolarDiameter.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// rbPolarRadius
			// 
			this.rbPolarRadius.Checked = true;
			this.rbPolarRadius.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbPolarRadius.Location = new System.Drawing.Point(8, 8);
			this.rbPolarRadius.Name = "rbPolarRadius";
			this.rbPolarRadius.Size = new System.Drawing.Size(64, 24);
			this.rbPolarRadius.TabIndex = 0;
			this.rbPolarRadius.TabStop = true;
			this.rbPolarRadius.Text = "Radius";
			this.rbPolarRadius.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// tabPageAngular
			// 
			this.tabPageAngular.Controls.Add(this.label4);
			this.tabPageAngular.Controls.Add(this.chbAngularTextInside);
			this.tabPageAngular.Controls.Add(this.chbAngularArrowInside);
			this.tabPageAngular.Controls.Add(this.label3);
			this.tabPageAngular.Controls.Add(this.rbAngularGrad);
			this.tabPageAngular.Controls.Add(this.rbAngularDegree);
			this.tabPageAngular.Location = new System.Drawing.Point(4, 22);
			this.tabPageAngular.Name = "tabPageAngular";
			this.tabPageAngular.Size = new System.Drawing.Size(240, 102);
			this.tabPageAngular.TabIndex = 2;
			this.tabPageAngular.Text = "Angular";
			this.tabPageAngular.ToolTipText = "Angular dimensions";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label4.Location = new System.Drawing.Point(88, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 32);
			this.label4.TabIndex = 5;
			this.label4.Text = "Text Automaticly outside if no enough room to show it";
			// 
			// chbAngularTextInside
			// 
			this.chbAngularTextInside.Checked = true;
			this.chbAngularTextInside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAngularTextInside.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbAngularTextInside.Location = new System.Drawing.Point(8, 56);
			this.chbAngularTextInside.Name = "chbAngularTextInside";
			this.chbAngularTextInside.Size = new System.Drawing.Size(80, 16);
			this.chbAngularTextInside.TabIndex = 3;
			this.chbAngularTextInside.Text = "Text Inside";
			this.chbAngularTextInside.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbAngularArrowInside
			// 
			this.chbAngularArrowInside.Checked = true;
			this.chbAngularArrowInside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAngularArrowInside.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbAngularArrowInside.Location = new System.Drawing.Point(8, 32);
			this.chbAngularArrowInside.Name = "chbAngularArrowInside";
			this.chbAngularArrowInside.Size = new System.Drawing.Size(184, 16);
			this.chbAngularArrowInside.TabIndex = 2;
			this.chbAngularArrowInside.Text = "Arrow Inside (For arrow anchor)";
			this.chbAngularArrowInside.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Unit:";
			// 
			// rbAngularGrad
			// 
			this.rbAngularGrad.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbAngularGrad.Location = new System.Drawing.Point(104, 8);
			this.rbAngularGrad.Name = "rbAngularGrad";
			this.rbAngularGrad.Size = new System.Drawing.Size(56, 16);
			this.rbAngularGrad.TabIndex = 1;
			this.rbAngularGrad.Text = "Grad";
			this.rbAngularGrad.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// rbAngularDegree
			// 
			this.rbAngularDegree.Checked = true;
			this.rbAngularDegree.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbAngularDegree.Location = new System.Drawing.Point(40, 8);
			this.rbAngularDegree.Name = "rbAngularDegree";
			this.rbAngularDegree.Size = new System.Drawing.Size(56, 16);
			this.rbAngularDegree.TabIndex = 0;
			this.rbAngularDegree.TabStop = true;
			this.rbAngularDegree.Text = "Degree";
			this.rbAngularDegree.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// tbPrefix
			// 
			this.tbPrefix.Location = new System.Drawing.Point(48, 144);
			this.tbPrefix.MaxLength = 3;
			this.tbPrefix.Name = "tbPrefix";
			this.tbPrefix.Size = new System.Drawing.Size(24, 20);
			this.tbPrefix.TabIndex = 6;
			this.toolTip.SetToolTip(this.tbPrefix, "Prefix of the dimension text");
			this.tbPrefix.TextChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// tbSuffix
			// 
			this.tbSuffix.Location = new System.Drawing.Point(48, 169);
			this.tbSuffix.MaxLength = 3;
			this.tbSuffix.Name = "tbSuffix";
			this.tbSuffix.Size = new System.Drawing.Size(24, 20);
			this.tbSuffix.TabIndex = 8;
			this.toolTip.SetToolTip(this.tbSuffix, "Suffix of the dimension text");
			this.tbSuffix.TextChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbFractionHigher
			// 
			this.chbFractionHigher.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbFractionHigher.Location = new System.Drawing.Point(96, 168);
			this.chbFractionHigher.Name = "chbFractionHigher";
			this.chbFractionHigher.Size = new System.Drawing.Size(128, 24);
			this.chbFractionHigher.TabIndex = 9;
			this.chbFractionHigher.Text = "Fraction Higher";
			this.toolTip.SetToolTip(this.chbFractionHigher, "Toggle for fill area or left empty");
			this.chbFractionHigher.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbBeginAnchor
			// 
			this.chbBeginAnchor.Checked = true;
			this.chbBeginAnchor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbBeginAnchor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbBeginAnchor.Location = new System.Drawing.Point(8, 192);
			this.chbBeginAnchor.Name = "chbBeginAnchor";
			this.chbBeginAnchor.Size = new System.Drawing.Size(88, 16);
			this.chbBeginAnchor.TabIndex = 10;
			this.chbBeginAnchor.Text = "Begin Anchor";
			this.toolTip.SetToolTip(this.chbBeginAnchor, "Toggle make begin anchor or not");
			this.chbBeginAnchor.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbEndAnchor
			// 
			this.chbEndAnchor.Checked = true;
			this.chbEndAnchor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbEndAnchor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbEndAnchor.Location = new System.Drawing.Point(8, 211);
			this.chbEndAnchor.Name = "chbEndAnchor";
			this.chbEndAnchor.Size = new System.Drawing.Size(88, 16);
			this.chbEndAnchor.TabIndex = 12;
			this.chbEndAnchor.Text = "End Anchor";
			this.toolTip.SetToolTip(this.chbEndAnchor, "Toggle make end anchor or not");
			this.chbEndAnchor.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbEndSide
			// 
			this.chbEndSide.Checked = true;
			this.chbEndSide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbEndSide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbEndSide.Location = new System.Drawing.Point(104, 211);
			this.chbEndSide.Name = "chbEndSide";
			this.chbEndSide.Size = new System.Drawing.Size(88, 16);
			this.chbEndSide.TabIndex = 13;
			this.chbEndSide.Text = "End Sideline";
			this.toolTip.SetToolTip(this.chbEndSide, "Toggle make end sideline or not");
			this.chbEndSide.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// chbBeginSide
			// 
			this.chbBeginSide.Checked = true;
			this.chbBeginSide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbBeginSide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chbBeginSide.Location = new System.Drawing.Point(104, 192);
			this.chbBeginSide.Name = "chbBeginSide";
			this.chbBeginSide.Size = new System.Drawing.Size(88, 16);
			this.chbBeginSide.TabIndex = 11;
			this.chbBeginSide.Text = "Begin Sideline";
			this.toolTip.SetToolTip(this.chbBeginSide, "Toggle make begin side line or not");
			this.chbBeginSide.CheckedChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// cbxDimensionAnchor
			// 
			this.cbxDimensionAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDimensionAnchor.Location = new System.Drawing.Point(336, 32);
			this.cbxDimensionAnchor.Name = "cbxDimensionAnchor";
			this.cbxDimensionAnchor.Size = new System.Drawing.Size(152, 21);
			this.cbxDimensionAnchor.TabIndex = 0;
			this.cbxDimensionAnchor.SelectedIndexChanged += new System.EventHandler(this.cbxDimensionAnchor_SelectedIndexChanged);
			// 
			// lblAnchor
			// 
			this.lblAnchor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAnchor.Location = new System.Drawing.Point(272, 34);
			this.lblAnchor.Name = "lblAnchor";
			this.lblAnchor.Size = new System.Drawing.Size(40, 16);
			this.lblAnchor.TabIndex = 12;
			this.lblAnchor.Text = "Anchor";
			// 
			// cbxDimensionColor
			// 
			this.cbxDimensionColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDimensionColor.Location = new System.Drawing.Point(336, 88);
			this.cbxDimensionColor.Name = "cbxDimensionColor";
			this.cbxDimensionColor.Size = new System.Drawing.Size(152, 21);
			this.cbxDimensionColor.TabIndex = 3;
			this.cbxDimensionColor.SelectedIndexChanged += new System.EventHandler(this.cbxDimensionColor_SelectedIndexChanged);
			// 
			// lblColor
			// 
			this.lblColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColor.Location = new System.Drawing.Point(272, 91);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(32, 16);
			this.lblColor.TabIndex = 16;
			this.lblColor.Text = "Color";
			// 
			// btnTextFont
			// 
			this.btnTextFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTextFont.Location = new System.Drawing.Point(272, 120);
			this.btnTextFont.Name = "btnTextFont";
			this.btnTextFont.Size = new System.Drawing.Size(64, 23);
			this.btnTextFont.TabIndex = 4;
			this.btnTextFont.Text = "Font...";
			this.btnTextFont.Click += new System.EventHandler(this.btnTextFont_Click);
			// 
			// btnColor
			// 
			this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnColor.Location = new System.Drawing.Point(312, 88);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(24, 21);
			this.btnColor.TabIndex = 2;
			this.btnColor.Text = "...";
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.chbEndSide);
			this.groupBox.Controls.Add(this.chbBeginSide);
			this.groupBox.Controls.Add(this.chbEndAnchor);
			this.groupBox.Controls.Add(this.chbBeginAnchor);
			this.groupBox.Controls.Add(this.cbxPrecision);
			this.groupBox.Controls.Add(this.tbSuffix);
			this.groupBox.Controls.Add(this.tbPrefix);
			this.groupBox.Controls.Add(this.cbxDecimalSeparator);
			this.groupBox.Controls.Add(this.label5);
			this.groupBox.Controls.Add(this.label6);
			this.groupBox.Controls.Add(this.chbFractionHigher);
			this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox.Location = new System.Drawing.Point(264, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(232, 232);
			this.groupBox.TabIndex = 19;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Common Property";
			// 
			// cbxPrecision
			// 
			this.cbxPrecision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxPrecision.Items.AddRange(new object[] {
															  "0.",
															  "0.0",
															  "0.00",
															  "0.000",
															  "0.0000"});
			this.cbxPrecision.Location = new System.Drawing.Point(152, 144);
			this.cbxPrecision.Name = "cbxPrecision";
			this.cbxPrecision.Size = new System.Drawing.Size(72, 21);
			this.cbxPrecision.TabIndex = 7;
			this.cbxPrecision.SelectedIndexChanged += new System.EventHandler(this.RefreshPreview);
			// 
			// cbxDecimalSeparator
			// 
			this.cbxDecimalSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDecimalSeparator.Items.AddRange(new object[] {
																	 ". (Point)",
																	 ", (Comma)"});
			this.cbxDecimalSeparator.Location = new System.Drawing.Point(152, 112);
			this.cbxDecimalSeparator.Name = "cbxDecimalSeparator";
			this.cbxDecimalSeparator.Size = new System.Drawing.Size(72, 21);
			this.cbxDecimalSeparator.TabIndex = 5;
			this.cbxDecimalSeparator.SelectedIndexChanged += new System.EventHandler(this.cbxDecimalSeparator_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(96, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 28);
			this.label5.TabIndex = 22;
			this.label5.Text = "Decimal Separator";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(96, 147);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 22;
			this.label6.Text = "Precision";
			// 
			// lblPrefix
			// 
			this.lblPrefix.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrefix.Location = new System.Drawing.Point(272, 155);
			this.lblPrefix.Name = "lblPrefix";
			this.lblPrefix.Size = new System.Drawing.Size(32, 16);
			this.lblPrefix.TabIndex = 20;
			this.lblPrefix.Text = "Prefix";
			// 
			// lblSuffix
			// 
			this.lblSuffix.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSuffix.Location = new System.Drawing.Point(272, 179);
			this.lblSuffix.Name = "lblSuffix";
			this.lblSuffix.Size = new System.Drawing.Size(32, 16);
			this.lblSuffix.TabIndex = 21;
			this.lblSuffix.Text = "Suffix";
			// 
			// DlgDimensionDefinition
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(506, 281);
			this.Controls.Add(this.lblSuffix);
			this.Controls.Add(this.lblPrefix);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnTextFont);
			this.Controls.Add(this.cbxDimensionColor);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.checkBoxFill);
			this.Controls.Add(this.cbxDimensionAnchor);
			this.Controls.Add(this.PanelPreview);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.lblAnchor);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.groupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.Name = "DlgDimensionDefinition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dimension Style Definition";
			this.Load += new System.EventHandler(this.DlgDimensionDefinition_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPageLinear.ResumeLayout(false);
			this.tabPagePolar.ResumeLayout(false);
			this.tabPageAngular.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void DlgDimensionDefinition_Load(object sender, System.EventArgs e)
		{
			// Offered first, ahead of the LineCap names.
			string archAnchor = "Architecture";
			
			// Added first, at index 0, so DoPersistance's default SelectedIndex of 0 picks this
			// entry.
			this.cbxDimensionAnchor.Items.Add(archAnchor);
			// Only names ending in "anchor", compared case-insensitively, pass the filter below,
			// for example ArrowAnchor, RoundAnchor or NoAnchor. Names such as Flat or Square are
			// skipped.
			string[] arr = Enum.GetNames(typeof(System.Drawing.Drawing2D.LineCap));
			foreach(string str in arr)
			{
				// filter;
				if (!str.ToLower().EndsWith("anchor"))
					continue;

				this.cbxDimensionAnchor.Items.Add(str);
				if (str.Equals(archAnchor))
					cbxDimensionAnchor.SelectedIndex = cbxDimensionAnchor.Items.Count - 1;
			}

			CData cct = new CData();
			// m_Color still holds its field default, Blue, at this point, because DoPersistance
			// runs afterwards.
			cct.FillColorCombobox(ref this.cbxDimensionColor, true, true, this.m_Color.Name);

			// The control assignments inside it fire the change handlers, so the fill box's
			// Enabled state and the preview are updated as a side effect.
			this.DoPersistance();
		}

		/// <summary>
		/// Draws the sample straight onto the panel through CreateGraphics. Nothing is kept, so
		/// every paint has to call this again.
		/// </summary>
		private void DrawPreview()
		{
			Rectangle rect = this.PanelPreview.ClientRectangle;
			// GetControl returns the selected TabPage, which is compared by reference below. If no
			// page matches, nothing is drawn.
			System.Windows.Forms.Control ctrTemp = tabControl.GetControl(tabControl.SelectedIndex);
			// This value is kept when no precision entry is selected, that is, at index -1.
			String str = "100.0";
			String fraction = "";
			if(this.cbxPrecision.SelectedIndex == 0)
			{
				str = "100";
			}
			else if(this.cbxPrecision.SelectedIndex == 1)
			{
				str = "100.0";
			}
			else if(this.cbxPrecision.SelectedIndex == 2)
			{
				str = "100.00";
			}
			else if(this.cbxPrecision.SelectedIndex == 3)
			{
				str = "100.000";
			}
			else if(this.cbxPrecision.SelectedIndex == 4)
			{
				str = "100.0000";
			}
			// Index 1 is the comma entry. Indexes -1 and 0 both keep the point.
			if(this.cbxDecimalSeparator.SelectedIndex > 0)
			{
				str = str.Replace('.', ',');
			}
			
			// Example: precision index 2, comma separator and prefix "R" give "R100,00".
			str = this.tbPrefix.Text + str + this.tbSuffix.Text;
			// With the fraction raised, the integer text is reset to plain "100", which drops the
			// prefix, suffix and separator. The fraction digits travel separately, e.g. index 3
			// gives "000".
			if(this.chbFractionHigher.Checked)
			{
				str = "100";
				if(this.cbxPrecision.SelectedIndex == 0)
				{
					fraction = "";
				}
				else if(this.cbxPrecision.SelectedIndex == 1)
				{
					fraction = "0";
				}
				else if(this.cbxPrecision.SelectedIndex == 2)
				{
					fraction = "00";
				}
				else if(this.cbxPrecision.SelectedIndex == 3)
				{
					fraction = "000";
				}
				else if(this.cbxPrecision.SelectedIndex == 4)
				{
					fraction = "0000";
				}
			}
			// A new Dimension and a new parameter table are made for every draw. Only the table
			// carries settings into Dimension's draw method.
			Dimension dim = new Dimension();
			Hashtable ht = new Hashtable();
			ht["DIM_ANCHOR"] = this.cbxDimensionAnchor.Text;			
			// A fill or end marker whose box is disabled counts as unchecked, even if it shows a
			// tick.
			ht["FILLED_ANCHOR"] = (this.checkBoxFill.Checked && this.checkBoxFill.Enabled);
			ht["INTEGER"] = str;			
			ht["FRACTION"] = fraction;
			ht["DIM_FONT"] = this.m_Font;			
			ht["DIM_COLOR"] = this.m_Color;			
			// Unlike the other three marker flags, this one is not masked by Enabled, and no code
			// here ever disables the begin anchor box.
			ht["HAS_BEGIN_ANCHOR"] = this.chbBeginAnchor.Checked;			
			ht["HAS_END_ANCHOR"] = (this.chbEndAnchor.Checked && this.chbEndAnchor.Enabled);			
			ht["HAS_BEGIN_SIDE"] = (this.chbBeginSide.Checked && this.chbBeginSide.Enabled);			
			ht["HAS_END_SIDE"] = (this.chbEndSide.Checked && this.chbEndSide.Enabled);
			
			if(ctrTemp == tabPageLinear)
			{
				// Shrinks the rectangle by 40 on the left and on the right to leave room for the
				// end markers.
				rect.Inflate(-40, 0);
				
				// CreateGraphics draws outside the paint cycle. The using block disposes the
				// Graphics once the draw call returns.
				using(Graphics g = this.PanelPreview.CreateGraphics()) 
				{					
					string anchor = this.cbxDimensionAnchor.Text;
					bool filled = this.checkBoxFill.Checked && this.checkBoxFill.Enabled;
					
					// The line sits at 3/5 of (top + bottom); for a client height of 95 that is y
					// = 57.
					Point p1 = new Point(rect.X, (rect.Bottom + rect.Top) * 3 / 5);					
					// It uses the same y as p1, so the line is horizontal. For a client width of
					// 244 the inset rectangle runs from x = 40 to x = 204.
					Point p2 = new Point(rect.Right, (rect.Bottom + rect.Top) * 3 / 5);					
					
					ht["GRAPHICS"] = g;		
					ht["BEGIN_POINT"] = p1;			
					ht["END_POINT"] = p2;

					dim.DrawLinearDim(ht);
				}
			}
			else if (ctrTemp == tabPagePolar)
			{
				// Insets 20 on every side, so a 244 by 95 client becomes the rectangle (20, 20,
				// 204, 55).
				rect.Inflate(-20, -20);

				using(Graphics g = this.PanelPreview.CreateGraphics()) 
				{		
					ht["GRAPHICS"] = g;			
					ht["POLAR_RADIUS"] = this.rbPolarRadius.Checked;			
					ht["POLAR_ANCHOR_INSIDE"] = this.chbPolarAnchorInside.Checked;			
					ht["RECTANGLE"] = rect;			
					ht["DRAW_DEMO"] = true;

					dim.DrawPolarDim(ht);
				}
			}
			else if (ctrTemp == tabPageAngular)
			{
				// For a 244 by 95 client, Inflate gives (10, 10, 224, 75), and Offset then moves
				// it down to (10, 18, 224, 75).
				rect.Inflate(-10, -10);
				rect.Offset(0,8);
				using(Graphics g = this.PanelPreview.CreateGraphics()) 
				{
					ht["GRAPHICS"] = g;					
					ht["ANGULAR_ANCHOR_INSIDE"] = this.chbAngularArrowInside.Checked;					
					ht["TEXT_INSIDE"] = this.chbAngularTextInside.Checked;					
					ht["RECTANGLE"] = rect;					
					ht["DRAW_DEMO"] = true;					
					ht["IS_DEGREE"] = this.rbAngularDegree.Checked;					
					// GDI+ angles run clockwise from the x axis, so -135 with a 90 sweep spans the
					// upper quarter, ending at -45.
					ht["BEGIN_ANGLE"] = (float)-135;					
					ht["SWEEP_ANGLE"] = (float)90;					
					// With the 224 by 75 rectangle, the radius is 63.75 and the centre is (122,
					// 86), because Height / 10 is the integer 7. The arc's highest point is then y
					// = 22.25, still below the top edge at 18.
					ht["RADIUS"] = rect.Height * 0.85F;					
					// The centre sits one tenth of the height above the bottom, and the radius is
					// 85% of the height, so the arc fits inside the rectangle.
					ht["CENTER"] = new PointF(rect.X + rect.Width / 2, rect.Bottom - rect.Height / 10);

					dim.DrawAngularDim(ht);					
				}
			}
		}

		/// <summary>
		/// e.Graphics and the clip region are ignored. DrawPreview makes its own Graphics and
		/// redraws the whole sample.
		/// </summary>
		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			this.DrawPreview();
		}

		private void cbxDimensionAnchor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// No fill choice exists for these two markers. Disabling the box makes the preview
			// draw them unfilled, but SetData still stores its tick.
			this.checkBoxFill.Enabled = !this.cbxDimensionAnchor.Text.Equals("Architecture") 
				&& !this.cbxDimensionAnchor.Text.Equals("NoAnchor") ;
			this.RefreshPreview();
		}

		/// <summary>
		/// BtnOK has DialogResult OK, so the form closes after this handler; the values are stored
		/// just before.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			this.SetData();
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 is the Polar page, by the order the pages were added. Side lines do not
			// apply there, so both boxes are disabled. End anchor follows the Enabled state of the
			// polar anchor-inside box.
			int selectedIdx = this.tabControl.SelectedIndex;
			if (selectedIdx == 1)
			{
				this.chbBeginSide.Enabled = false;
				this.chbEndSide.Enabled = false;
				// No code in this form changes chbPolarAnchorInside.Enabled, so on the Polar page
				// the end anchor box ends up disabled.
				this.chbEndAnchor.Enabled = !this.chbPolarAnchorInside.Enabled;				
			}
			else 
			{
				this.chbBeginSide.Enabled = true;
				this.chbEndSide.Enabled = true;
				this.chbEndAnchor.Enabled = true;				
			}

			// The redraw switches to the drawing branch of the page that is now selected.
			this.RefreshPreview();
		}

		private void btnTextFont_Click(object sender, System.EventArgs e)
		{
			// A new dialog is created on every click and opens on the current font.
			FontDialog dlg = new FontDialog();
			dlg.Font = m_Font;
			DialogResult result = dlg.ShowDialog();
			// A cancelled dialog leaves the current font unchanged.
			if (result == DialogResult.OK)			
			{
				m_Font = dlg.Font;
				RefreshPreview();
			}			
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = m_Color;
			DialogResult result = dlg.ShowDialog();
			// A cancelled dialog leaves the current colour unchanged.
			if (result == DialogResult.OK)
			{
				m_Color = dlg.Color;				
				RefreshPreview();
			}			
		}

		private void cbxDimensionColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string color = this.cbxDimensionColor.Text;

			// Both of these settings are previewed in black.
			if (color == "ByLayer")
			{
				m_Color = Color.Black;
			}
			else if (color == "ByBlock")
			{
				m_Color = Color.Black;
			}
			else 
			{	//get Color;
				CData cct = new CData();
				// The value from CData replaces m_Color, including a colour picked earlier through
				// the colour dialog.
				m_Color = cct.ColorFromName(color);
			}

			RefreshPreview();
		}

		/// <summary>
		/// Invalidate plus Update repaints the panel synchronously, then the sample is drawn again
		/// on top.
		/// </summary>
		private void RefreshPreview()
		{
			this.PanelPreview.Invalidate();
			this.PanelPreview.Update();
			DrawPreview();
		}

		/// <summary>
		/// Fills the controls from the static table, which is shared by every instance of this
		/// dialog for the whole session. An empty table means nothing has been stored yet, so
		/// defaults are used instead. This must run after Load has filled the anchor and colour
		/// lists, because setting Text only selects an item that already exists.
		/// </summary>
		private void DoPersistance()
		{
			// This pauses only the panel's layout. The control changes below still raise their
			// change handlers, so the preview is redrawn as they run.
			this.PanelPreview.SuspendLayout();
			if(_HT.Count == 0)
			{
				this.m_Font = this.Font;
				this.m_Color = Color.Blue;
				// Index 0 is "Architecture". Selecting it raises the anchor handler, which
				// disables the fill box.
				this.cbxDimensionAnchor.SelectedIndex = 0;
				this.cbxDecimalSeparator.SelectedIndex = 0;
				// Setting the separator just above rebuilt the precision list through
				// UpdatePrecision, so index 0 here is "0.".
				this.cbxPrecision.SelectedIndex = 0;
				this.PanelPreview.ResumeLayout();
			}
			else
			{
				this.cbxDimensionAnchor.Text = (string)_HT["DIM_ANCHOR"];
				// The stored tick is restored even if the anchor chosen above has disabled the
				// box.
				this.checkBoxFill.Checked = (bool)_HT["FILLED_ANCHOR"];
				this.m_Color = (Color)_HT["DIM_COLOR"];
				this.m_Font = (Font)_HT["DIM_FONT"];
				// The separator must be restored before the precision. Its handler rebuilds the
				// precision list, and a stored text such as "0,00" matches only the comma version
				// of that list.
				this.cbxDecimalSeparator.Text = (string)_HT["DECIMAL_SEPARATOR"];
				this.cbxPrecision.Text = (string)_HT["PRECISION"];
				this.chbFractionHigher.Checked = (bool)_HT["FRACTION_HIGHER"];
				this.tbPrefix.Text = (string)_HT["PREFIX"];
				this.tbSuffix.Text = (string)_HT["SUFFIX"];
				this.chbBeginAnchor.Checked = (bool)_HT["HAS_BEGIN_ANCHOR"];
				this.chbEndAnchor.Checked = (bool)_HT["HAS_END_ANCHOR"];
				this.chbBeginSide.Checked = (bool)_HT["HAS_BEGIN_SIDE"];
				this.chbEndSide.Checked = (bool)_HT["HAS_END_SIDE"];
                
				bool suppressAnchor = (bool)_HT["LINEAR_SUPPRESS_ANCHOR"];
				int postion = (int)_HT["LINEAR_TEXT_POSITION"];
				
				this.chbLinearSuppressAnchors.Checked = suppressAnchor;
				// The stored position is 0 for up, 1 for down, 2 for turn and 3 for out, matching
				// SetData.
				if (postion == 0)
					this.rbbLinearMoveTextUp.Checked = true;
				else if (postion == 1)
					this.rbbLinearMoveTextDown.Checked = true;
				else if (postion == 2)
					this.rbbLinearTurnText.Checked = true;
				else if (postion == 3)
					this.rbbLinearMoveTextOut.Checked = true;

				this.rbPolarRadius.Checked = (bool)_HT["POLAR_RADIUS"];
				// Setting Radius to false does not check any other button, so Diameter is set
				// explicitly as its complement. The same holds for Degree and Grad below.
				this.rbPolarDiameter.Checked = !this.rbPolarRadius.Checked;
				this.chbPolarAnchorInside.Checked = (bool)_HT["POLAR_ANCHOR_INSIDE"];

				this.rbAngularDegree.Checked = (bool)_HT["IS_DEGREE"];
				this.rbAngularGrad.Checked = !this.rbAngularDegree.Checked;
				this.chbAngularArrowInside.Checked = (bool)_HT["ANGULAR_ANCHOR_INSIDE"];
				this.chbAngularTextInside.Checked = (bool)_HT["TEXT_INSIDE"];

				// GetData's defaults have no TAB_IDX entry, so this key can be absent even when
				// the table is not empty.
				if (_HT.Contains("TAB_IDX"))
				{
					// A changed index raises tabControl_SelectedIndexChanged, which sets the
					// Enabled state of the side-line and end anchor boxes for that page. If the
					// stored index equals the current one, no event fires.
					this.tabControl.SelectedIndex = (int)_HT["TAB_IDX"];
				}
				
				this.PanelPreview.ResumeLayout();
			}
		}

		/// <summary>
		/// Writes every key that DoPersistance reads back, so the two lists must stay in step. A
		/// missing bool or int key would make the unboxing cast there throw. The table is cleared
		/// first, so no value from an earlier session survives.
		/// </summary>
		private void SetData()
		{
			_HT.Clear();
			_HT["DIM_ANCHOR"] = this.cbxDimensionAnchor.Text;
			_HT["FILLED_ANCHOR"] = this.checkBoxFill.Checked;
			_HT["DIM_COLOR"] = m_Color;
			_HT["DIM_FONT"] = this.m_Font;
			_HT["DECIMAL_SEPARATOR"] = this.cbxDecimalSeparator.Text;
			_HT["PRECISION"] = this.cbxPrecision.Text;
			_HT["FRACTION_HIGHER"] = this.chbFractionHigher.Checked;
			_HT["PREFIX"] = this.tbPrefix.Text;
			_HT["SUFFIX"] = this.tbSuffix.Text;

			// Only SetData writes this key. It lets the next opening of the dialog return to the
			// same page.
			_HT["TAB_IDX"] = this.tabControl.SelectedIndex;

			_HT["HAS_BEGIN_ANCHOR"] = this.chbBeginAnchor.Checked;
			// A box disabled by the current tab is stored as false, the same way the preview draws
			// it.
			_HT["HAS_END_ANCHOR"] = (this.chbEndAnchor.Checked && chbEndAnchor.Enabled);
			_HT["HAS_BEGIN_SIDE"] = (this.chbBeginSide.Checked && this.chbBeginSide.Enabled);
			_HT["HAS_END_SIDE"] = (this.chbEndSide.Checked && this.chbEndSide.Enabled);

			_HT["LINEAR_SUPPRESS_ANCHOR"] = this.chbLinearSuppressAnchors.Checked;
			// The four buttons share the Linear page, so at most one of them is checked, and the
			// first checked one sets the stored code.
			if (rbbLinearMoveTextUp.Checked)
				_HT["LINEAR_TEXT_POSITION"] = 0;
			else if (rbbLinearMoveTextDown.Checked)
				_HT["LINEAR_TEXT_POSITION"] = 1;
			else if (rbbLinearTurnText.Checked)
				_HT["LINEAR_TEXT_POSITION"] = 2;
			else if (rbbLinearMoveTextOut.Checked)
				_HT["LINEAR_TEXT_POSITION"] = 3;

			_HT["POLAR_RADIUS"] = this.rbPolarRadius.Checked;
			_HT["POLAR_ANCHOR_INSIDE"] = this.chbPolarAnchorInside.Checked;

			_HT["IS_DEGREE"] = this.rbAngularDegree.Checked;
			_HT["ANGULAR_ANCHOR_INSIDE"] = this.chbAngularArrowInside.Checked;
			_HT["TEXT_INSIDE"] = this.chbAngularTextInside.Checked;
		}

		/// <summary>
		/// DimensionParameters
		/// </summary>
		public static Hashtable GetData()
		{
			// The defaults are written into the shared table itself. The next dialog opened
			// therefore finds a non-empty table and restores these values instead of its own
			// defaults.
			if(_HT.Count == 0)
			{
				_HT["DIM_ANCHOR"] = "Architecture";
				_HT["FILLED_ANCHOR"] = true;
				_HT["DIM_COLOR"] = Color.Blue;
				_HT["DIM_FONT"] = new Font("Arial", 7);
				// These two texts match the first items of their combos, so DoPersistance can
				// select them by Text.
				_HT["DECIMAL_SEPARATOR"] = ". (Point)";
				_HT["PRECISION"] = "0.";
				_HT["FRACTION_HIGHER"] = false;
				_HT["PREFIX"] = "";
				_HT["SUFFIX"] = "";
				_HT["HAS_BEGIN_ANCHOR"] = true;
				_HT["HAS_END_ANCHOR"] = true;
				_HT["HAS_BEGIN_SIDE"] = true;
				_HT["HAS_END_SIDE"] = true;

				_HT["LINEAR_SUPPRESS_ANCHOR"] = true;
				_HT["LINEAR_TEXT_POSITION"] = 0;


				_HT["POLAR_RADIUS"] = true;
				_HT["POLAR_ANCHOR_INSIDE"] = true;

				_HT["IS_DEGREE"] = true;
				_HT["ANGULAR_ANCHOR_INSIDE"] = true;
				_HT["TEXT_INSIDE"] = true;
			}

			// The live instance is returned. A later SetData clears it and rewrites it in place,
			// which changes what earlier callers hold.
			return _HT;
		}

		/// <summary>
		/// This overload has the event signature, so many controls' change events can share the
		/// parameterless refresh.
		/// </summary>
		private void RefreshPreview(object sender, System.EventArgs e)
		{
			this.RefreshPreview();
		}

		/// <summary>
		/// The index is saved before Clear, which drops the selection. Both lists hold five
		/// entries, so the same index is still valid afterwards; -1 stays unselected.
		/// </summary>
		private void UpdatePrecision()
		{
			int idx = this.cbxPrecision.SelectedIndex;
			this.cbxPrecision.Items.Clear();
			if(this.cbxDecimalSeparator.SelectedIndex == 0)
			{
				this.cbxPrecision.Items.Add("0.");
				this.cbxPrecision.Items.Add("0.0");
				this.cbxPrecision.Items.Add("0.00");
				this.cbxPrecision.Items.Add("0.000");
				this.cbxPrecision.Items.Add("0.0000");
			}
			else if(this.cbxDecimalSeparator.SelectedIndex == 1)
			{
				this.cbxPrecision.Items.Add("0,");
				this.cbxPrecision.Items.Add("0,0");
				this.cbxPrecision.Items.Add("0,00");
				this.cbxPrecision.Items.Add("0,000");
				this.cbxPrecision.Items.Add("0,0000");
			}
			this.cbxPrecision.SelectedIndex = idx;
		}

		/// <summary>
		/// Rebuilds the precision entries for the new separator while keeping the chosen digit
		/// count, so "0.00" at index 2 becomes "0,00".
		/// </summary>
		private void cbxDecimalSeparator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.UpdatePrecision();
			this.RefreshPreview();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the compiled help file, given by a relative path, at its keyword index for
			// this dialog's keyword.
			Help.ShowHelp(this, @"Help\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Dimension Definition");				
		}		
	}
}
