/*
 * A drafting-settings dialog that keeps its object-snap choices in a static list of string tags,
 * so the choices carry over from one instance to the next. The constructor builds the controls and
 * then either fills the list with default tags on first use or sets each checkbox from the tags
 * already stored. OK clears the list and rebuilds it from the checkboxes, while Cancel leaves it
 * untouched. Small panels beside the mode checkboxes get red preview icons drawn from one 10x10
 * rectangle. ObjectSnapSettings hands out the same list object to callers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Drafting settings dialog.
	/// </summary>
	public class DlgDraftingSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Button BtnOption;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.TabPage tabSnapGrid;
		private System.Windows.Forms.TabPage tabPolarTracking;
		private System.Windows.Forms.TabPage tabObjectSnap;
		private System.Windows.Forms.CheckBox checkBoxObjectSnapOn;
		private System.Windows.Forms.CheckBox checkBoxObjectSnapTrackingOn;
		private System.Windows.Forms.GroupBox groupBoxObjectSnapModes;
		private System.Windows.Forms.Panel panelEndPoint;
		private System.Windows.Forms.CheckBox checkBoxSnapEndpoint;
		private System.Windows.Forms.CheckBox checkBoxSnapMidpoint;
		private System.Windows.Forms.Panel panelMidpoint;
		private System.Windows.Forms.CheckBox checkBoxSnapCenter;
		private System.Windows.Forms.CheckBox checkBoxSnapNode;
		private System.Windows.Forms.CheckBox checkBoxSnapQuadrant;
		private System.Windows.Forms.CheckBox checkBoxSnapIntersection;
		private System.Windows.Forms.CheckBox checkBoxSnapExtension;
		private System.Windows.Forms.CheckBox checkBoxSnapInsertion;
		private System.Windows.Forms.CheckBox checkBoxParallel;
		private System.Windows.Forms.CheckBox checkBoxApparentIntersection;
		private System.Windows.Forms.CheckBox checkBoxNearest;
		private System.Windows.Forms.CheckBox checkBoxTangent;
		private System.Windows.Forms.CheckBox checkBoxPerpendicular;
		private System.Windows.Forms.Button BtnSelectAll;
		private System.Windows.Forms.Button BtnClearAll;
		private System.Windows.Forms.CheckBox checkBoxSnapOnF9;
		private System.Windows.Forms.CheckBox checkBoxGridOnF7;
		private System.Windows.Forms.GroupBox groupBoxSnapOnF9;
		private System.Windows.Forms.Label labelSnapXspacing;
		private System.Windows.Forms.TextBox textBoxSnapXspacing;
		private System.Windows.Forms.TextBox textBoxSnapYspacing;
		private System.Windows.Forms.Label labelSnapYspacing;
		private System.Windows.Forms.TextBox textBoxPolarDistance;
		private System.Windows.Forms.Label labelPolarDistance;
		private System.Windows.Forms.TextBox textBoxYbase;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxXbase;
		private System.Windows.Forms.Label labelXbase;
		private System.Windows.Forms.GroupBox groupBoxGridOnF7;
		private System.Windows.Forms.TextBox textBoxGridYspacing;
		private System.Windows.Forms.Label labelGridYspacing;
		private System.Windows.Forms.TextBox textBoxGridXspacing;
		private System.Windows.Forms.Label labelGridXspacing;
		private System.Windows.Forms.GroupBox groupBoxPolarSpacing;
		private System.Windows.Forms.GroupBox groupBoxSnapTypeStyle;
		private System.Windows.Forms.RadioButton radioButtonGridSnap;
		private System.Windows.Forms.RadioButton radioButtonRectangularSnap;
		private System.Windows.Forms.RadioButton radioButtonIsometricSnap;
		private System.Windows.Forms.RadioButton radioButtonPolarSnap;
		private System.Windows.Forms.CheckBox checkBoxPolarTrackingOnF10;
		private System.Windows.Forms.GroupBox groupBoxPolarAngleSettings;
		private System.Windows.Forms.Label labelIncrementAngle;
		private System.Windows.Forms.ComboBox comboBoxIncrementAngle;
		private System.Windows.Forms.CheckBox checkBoxAdditiolnalAngles;
		private System.Windows.Forms.Button BtnNew;
		private System.Windows.Forms.Button BtnDelete;
		private System.Windows.Forms.GroupBox groupBoxObjectSnapTrackingSettings;
		private System.Windows.Forms.RadioButton radioButtonOrthogonallyOnly;
		private System.Windows.Forms.RadioButton radioButtonUsingAllPolarAngleSettings;
		private System.Windows.Forms.GroupBox groupBoxPolarAngleMeasurement;
		private System.Windows.Forms.RadioButton radioButtonRelativeToLastSegment;
		private System.Windows.Forms.Panel panelGraph;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelAngle;
		private System.Windows.Forms.RadioButton radioButtonAbsolute;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel panelParallel;
		private System.Windows.Forms.Panel panelApparentIntersection;
		private System.Windows.Forms.Panel panelNearest;
		private System.Windows.Forms.Panel panelTangent;
		private System.Windows.Forms.Panel panelInsertion;
		private System.Windows.Forms.Panel panelExtension;
		private System.Windows.Forms.Panel panelIntersection;
		private System.Windows.Forms.Panel panelQuadrant;
		private System.Windows.Forms.Panel panelNode;
		private System.Windows.Forms.Panel panelPerpendicular;

		/// <summary>
		/// Stays null unless designer components are added; Dispose checks for null before
		/// disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Red pen one pixel wide, shared by every preview icon drawn in _DrawPreview.
		/// </summary>
		private System.Drawing.Pen m_penGraph;
		/// <summary>
		/// Spans pixels 6 to 16 on both axes, inside the 24x24 preview panels set in
		/// InitializeComponent, so every icon sits centred with a 6 to 8 pixel margin.
		/// </summary>
		private System.Drawing.Rectangle m_rectGraph;
		/// <summary>
		/// Static, so one list is shared by all dialog instances and lives for the whole process;
		/// it holds only the tag strings added in the constructor or in BtnOK_Click.
		/// </summary>
		static private ArrayList m_sObjectSnapSetting;

		public DlgDraftingSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_penGraph = new System.Drawing.Pen (System.Drawing.Color.Red,(float) 1.0);
			m_rectGraph = new System.Drawing.Rectangle(new System.Drawing.Point (6,6) ,new System.Drawing.Size (10,10));
			// True only the first time any instance is built; the defaults go into the list, and
			// the checkboxes keep the states set in InitializeComponent.
			if (m_sObjectSnapSetting == null)
			{
				// 設為預設值：
				// OBJECTSNAPON 開 
				//端點 ENDPOINT
				// 中點 MIDPOINT
				m_sObjectSnapSetting = new ArrayList ();
				m_sObjectSnapSetting.Add ("OBJECT_SNAP_ON");
				m_sObjectSnapSetting.Add ("ENDPOINT"); 
				m_sObjectSnapSetting.Add ("MIDPOINT");
			} 
			else
			{
				// 判斷裡面提的項目
				checkBoxObjectSnapOn.Checked = m_sObjectSnapSetting.Contains ("OBJECT_SNAP_ON");
				// Each checkbox is set by exact string match against the stored tags, so a tag
				// spelled differently here than in BtnOK_Click would never be found.
				checkBoxObjectSnapTrackingOn.Checked =  m_sObjectSnapSetting.Contains ("OBJECT_TRACKING_ON");
				checkBoxSnapEndpoint.Checked = m_sObjectSnapSetting.Contains ("ENDPOINT");
				checkBoxSnapMidpoint.Checked = m_sObjectSnapSetting.Contains ("MIDPOINT");
				checkBoxSnapCenter.Checked = m_sObjectSnapSetting.Contains ("CENTER");
				checkBoxSnapNode.Checked = m_sObjectSnapSetting.Contains ("NODE");
				checkBoxSnapQuadrant.Checked = m_sObjectSnapSetting.Contains ("QUADRANT");
				checkBoxSnapIntersection.Checked =  m_sObjectSnapSetting.Contains ("INTERSECTION");
				checkBoxSnapExtension.Checked = m_sObjectSnapSetting.Contains ("EXTENSION");
				// The insertion tag is written identically here and in BtnOK_Click; both places
				// must change together.
				checkBoxSnapInsertion.Checked = m_sObjectSnapSetting.Contains ("INSEDRTION");
				checkBoxPerpendicular.Checked = m_sObjectSnapSetting.Contains ("PERPENDICULAR");
				checkBoxTangent.Checked = m_sObjectSnapSetting.Contains ("TANGENT");
				checkBoxNearest.Checked = m_sObjectSnapSetting.Contains ("NEAREST");
				checkBoxApparentIntersection.Checked = m_sObjectSnapSetting.Contains ("APPARENT_INTERSECTION");
				checkBoxParallel.Checked = m_sObjectSnapSetting.Contains ("PARALLEL");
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabSnapGrid = new System.Windows.Forms.TabPage();
			this.groupBoxSnapTypeStyle = new System.Windows.Forms.GroupBox();
			this.radioButtonIsometricSnap = new System.Windows.Forms.RadioButton();
			this.radioButtonRectangularSnap = new System.Windows.Forms.RadioButton();
			this.radioButtonGridSnap = new System.Windows.Forms.RadioButton();
			this.radioButtonPolarSnap = new System.Windows.Forms.RadioButton();
			this.groupBoxPolarSpacing = new System.Windows.Forms.GroupBox();
			this.textBoxPolarDistance = new System.Windows.Forms.TextBox();
			this.labelPolarDistance = new System.Windows.Forms.Label();
			this.checkBoxGridOnF7 = new System.Windows.Forms.CheckBox();
			this.groupBoxGridOnF7 = new System.Windows.Forms.GroupBox();
			this.labelGridXspacing = new System.Windows.Forms.Label();
			this.labelGridYspacing = new System.Windows.Forms.Label();
			this.textBoxGridYspacing = new System.Windows.Forms.TextBox();
			this.textBoxGridXspacing = new System.Windows.Forms.TextBox();
			this.checkBoxSnapOnF9 = new System.Windows.Forms.CheckBox();
			this.groupBoxSnapOnF9 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelAngle = new System.Windows.Forms.Label();
			this.textBoxYbase = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxXbase = new System.Windows.Forms.TextBox();
			this.labelXbase = new System.Windows.Forms.Label();
			this.textBoxSnapYspacing = new System.Windows.Forms.TextBox();
			this.labelSnapYspacing = new System.Windows.Forms.Label();
			this.textBoxSnapXspacing = new System.Windows.Forms.TextBox();
			this.labelSnapXspacing = new System.Windows.Forms.Label();
			this.tabPolarTracking = new System.Windows.Forms.TabPage();
			this.groupBoxPolarAngleMeasurement = new System.Windows.Forms.GroupBox();
			this.radioButtonRelativeToLastSegment = new System.Windows.Forms.RadioButton();
			this.radioButtonAbsolute = new System.Windows.Forms.RadioButton();
			this.groupBoxObjectSnapTrackingSettings = new System.Windows.Forms.GroupBox();
			this.radioButtonUsingAllPolarAngleSettings = new System.Windows.Forms.RadioButton();
			this.radioButtonOrthogonallyOnly = new System.Windows.Forms.RadioButton();
			this.checkBoxAdditiolnalAngles = new System.Windows.Forms.CheckBox();
			this.groupBoxPolarAngleSettings = new System.Windows.Forms.GroupBox();
			this.BtnDelete = new System.Windows.Forms.Button();
			this.BtnNew = new System.Windows.Forms.Button();
			this.panelGraph = new System.Windows.Forms.Panel();
			this.comboBoxIncrementAngle = new System.Windows.Forms.ComboBox();
			this.labelIncrementAngle = new System.Windows.Forms.Label();
			this.checkBoxPolarTrackingOnF10 = new System.Windows.Forms.CheckBox();
			this.tabObjectSnap = new System.Windows.Forms.TabPage();
			this.groupBoxObjectSnapModes = new System.Windows.Forms.GroupBox();
			this.BtnClearAll = new System.Windows.Forms.Button();
			this.BtnSelectAll = new System.Windows.Forms.Button();
			this.checkBoxParallel = new System.Windows.Forms.CheckBox();
			this.panelParallel = new System.Windows.Forms.Panel();
			this.checkBoxApparentIntersection = new System.Windows.Forms.CheckBox();
			this.panelApparentIntersection = new System.Windows.Forms.Panel();
			this.checkBoxNearest = new System.Windows.Forms.CheckBox();
			this.panelNearest = new System.Windows.Forms.Panel();
			this.checkBoxTangent = new System.Windows.Forms.CheckBox();
			this.panelTangent = new System.Windows.Forms.Panel();
			this.checkBoxPerpendicular = new System.Windows.Forms.CheckBox();
			this.panelPerpendicular = new System.Windows.Forms.Panel();
			this.checkBoxSnapInsertion = new System.Windows.Forms.CheckBox();
			this.panelInsertion = new System.Windows.Forms.Panel();
			this.checkBoxSnapExtension = new System.Windows.Forms.CheckBox();
			this.panelExtension = new System.Windows.Forms.Panel();
			this.checkBoxSnapIntersection = new System.Windows.Forms.CheckBox();
			this.panelIntersection = new System.Windows.Forms.Panel();
			this.checkBoxSnapQuadrant = new System.Windows.Forms.CheckBox();
			this.panelQuadrant = new System.Windows.Forms.Panel();
			this.checkBoxSnapNode = new System.Windows.Forms.CheckBox();
			this.panelNode = new System.Windows.Forms.Panel();
			this.checkBoxSnapCenter = new System.Windows.Forms.CheckBox();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.checkBoxSnapMidpoint = new System.Windows.Forms.CheckBox();
			this.panelMidpoint = new System.Windows.Forms.Panel();
			this.checkBoxSnapEndpoint = new System.Windows.Forms.CheckBox();
			this.panelEndPoint = new System.Windows.Forms.Panel();
			this.checkBoxObjectSnapTrackingOn = new System.Windows.Forms.CheckBox();
			this.checkBoxObjectSnapOn = new System.Windows.Forms.CheckBox();
			this.BtnOption = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabObjectSnap.SuspendLayout();
			this.groupBoxObjectSnapModes.SuspendLayout();
			this.tabSnapGrid.SuspendLayout();
			this.groupBoxSnapTypeStyle.SuspendLayout();
			this.groupBoxPolarSpacing.SuspendLayout();
			this.groupBoxGridOnF7.SuspendLayout();
			this.groupBoxSnapOnF9.SuspendLayout();
			this.tabPolarTracking.SuspendLayout();
			this.groupBoxPolarAngleMeasurement.SuspendLayout();
			this.groupBoxObjectSnapTrackingSettings.SuspendLayout();
			this.groupBoxPolarAngleSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabObjectSnap);
			this.tabControl1.Controls.Add(this.tabSnapGrid);
			this.tabControl1.Controls.Add(this.tabPolarTracking);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(432, 256);
			this.tabControl1.TabIndex = 0;
			// 
			// tabObjectSnap
			// 
			this.tabObjectSnap.Controls.Add(this.groupBoxObjectSnapModes);
			this.tabObjectSnap.Controls.Add(this.checkBoxObjectSnapTrackingOn);
			this.tabObjectSnap.Controls.Add(this.checkBoxObjectSnapOn);
			this.tabObjectSnap.Location = new System.Drawing.Point(4, 22);
			this.tabObjectSnap.Name = "tabObjectSnap";
			this.tabObjectSnap.Size = new System.Drawing.Size(424, 230);
			this.tabObjectSnap.TabIndex = 2;
			this.tabObjectSnap.Text = "Object Snap";
			// 
			// groupBoxObjectSnapModes
			// 
			this.groupBoxObjectSnapModes.Controls.Add(this.BtnClearAll);
			this.groupBoxObjectSnapModes.Controls.Add(this.BtnSelectAll);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxParallel);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelParallel);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxApparentIntersection);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelApparentIntersection);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxNearest);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelNearest);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxTangent);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelTangent);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxPerpendicular);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelPerpendicular);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapInsertion);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelInsertion);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapExtension);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelExtension);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapIntersection);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelIntersection);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapQuadrant);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelQuadrant);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapNode);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelNode);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapCenter);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelCenter);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapMidpoint);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelMidpoint);
			this.groupBoxObjectSnapModes.Controls.Add(this.checkBoxSnapEndpoint);
			this.groupBoxObjectSnapModes.Controls.Add(this.panelEndPoint);
			this.groupBoxObjectSnapModes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxObjectSnapModes.Location = new System.Drawing.Point(8, 32);
			this.groupBoxObjectSnapModes.Name = "groupBoxObjectSnapModes";
			this.groupBoxObjectSnapModes.Size = new System.Drawing.Size(408, 192);
			this.groupBoxObjectSnapModes.TabIndex = 2;
			this.groupBoxObjectSnapModes.TabStop = false;
			this.groupBoxObjectSnapModes.Text = "Object Snap Modes";
			// 
			// BtnClearAll
			// 
			this.BtnClearAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnClearAll.Location = new System.Drawing.Point(320, 48);
			this.BtnClearAll.Name = "BtnClearAll";
			this.BtnClearAll.Size = new System.Drawing.Size(75, 23);
			this.BtnClearAll.TabIndex = 16;
			this.BtnClearAll.Text = "Clear All";
			this.BtnClearAll.Click += new System.EventHandler(this.BtnClearAll_Click);
			// 
			// BtnSelectAll
			// 
			this.BtnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnSelectAll.Location = new System.Drawing.Point(320, 16);
			this.BtnSelectAll.Name = "BtnSelectAll";
			this.BtnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.BtnSelectAll.TabIndex = 15;
			this.BtnSelectAll.Text = "Select All";
			this.BtnSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
			// 
			// checkBoxParallel
			// 
			this.checkBoxParallel.Enabled = false;
			this.checkBoxParallel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxParallel.Location = new System.Drawing.Point(168, 136);
			this.checkBoxParallel.Name = "checkBoxParallel";
			this.checkBoxParallel.Size = new System.Drawing.Size(96, 24);
			this.checkBoxParallel.TabIndex = 14;
			this.checkBoxParallel.Text = "Para&llel";
			// 
			// panelParallel
			// 
			this.panelParallel.Location = new System.Drawing.Point(136, 136);
			this.panelParallel.Name = "panelParallel";
			this.panelParallel.Size = new System.Drawing.Size(24, 24);
			this.panelParallel.TabIndex = 24;
			// 
			// checkBoxApparentIntersection
			// 
			this.checkBoxApparentIntersection.Enabled = false;
			this.checkBoxApparentIntersection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxApparentIntersection.Location = new System.Drawing.Point(168, 112);
			this.checkBoxApparentIntersection.Name = "checkBoxApparentIntersection";
			this.checkBoxApparentIntersection.Size = new System.Drawing.Size(144, 24);
			this.checkBoxApparentIntersection.TabIndex = 13;
			this.checkBoxApparentIntersection.Text = "&Apparent Intersection";
			// 
			// panelApparentIntersection
			// 
			this.panelApparentIntersection.Location = new System.Drawing.Point(136, 112);
			this.panelApparentIntersection.Name = "panelApparentIntersection";
			this.panelApparentIntersection.Size = new System.Drawing.Size(24, 24);
			this.panelApparentIntersection.TabIndex = 22;
			// 
			// checkBoxNearest
			// 
			this.checkBoxNearest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxNearest.Location = new System.Drawing.Point(168, 88);
			this.checkBoxNearest.Name = "checkBoxNearest";
			this.checkBoxNearest.Size = new System.Drawing.Size(96, 24);
			this.checkBoxNearest.TabIndex = 12;
			this.checkBoxNearest.Text = "Nea&rest";
			// 
			// panelNearest
			// 
			this.panelNearest.Location = new System.Drawing.Point(136, 88);
			this.panelNearest.Name = "panelNearest";
			this.panelNearest.Size = new System.Drawing.Size(24, 24);
			this.panelNearest.TabIndex = 20;
			// 
			// checkBoxTangent
			// 
			this.checkBoxTangent.Enabled = false;
			this.checkBoxTangent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxTangent.Location = new System.Drawing.Point(168, 64);
			this.checkBoxTangent.Name = "checkBoxTangent";
			this.checkBoxTangent.Size = new System.Drawing.Size(96, 24);
			this.checkBoxTangent.TabIndex = 11;
			this.checkBoxTangent.Text = "&Tangent";
			// 
			// panelTangent
			// 
			this.panelTangent.Location = new System.Drawing.Point(136, 64);
			this.panelTangent.Name = "panelTangent";
			this.panelTangent.Size = new System.Drawing.Size(24, 24);
			this.panelTangent.TabIndex = 18;
			// 
			// checkBoxPerpendicular
			// 
			this.checkBoxPerpendicular.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPerpendicular.Location = new System.Drawing.Point(168, 40);
			this.checkBoxPerpendicular.Name = "checkBoxPerpendicular";
			this.checkBoxPerpendicular.Size = new System.Drawing.Size(104, 24);
			this.checkBoxPerpendicular.TabIndex = 10;
			this.checkBoxPerpendicular.Text = "&Perpendicular";
			// 
			// panelPerpendicular
			// 
			this.panelPerpendicular.Location = new System.Drawing.Point(136, 40);
			this.panelPerpendicular.Name = "panelPerpendicular";
			this.panelPerpendicular.Size = new System.Drawing.Size(24, 24);
			this.panelPerpendicular.TabIndex = 16;
			// 
			// checkBoxSnapInsertion
			// 
			this.checkBoxSnapInsertion.Enabled = false;
			this.checkBoxSnapInsertion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapInsertion.Location = new System.Drawing.Point(168, 16);
			this.checkBoxSnapInsertion.Name = "checkBoxSnapInsertion";
			this.checkBoxSnapInsertion.Size = new System.Drawing.Size(96, 24);
			this.checkBoxSnapInsertion.TabIndex = 9;
			this.checkBoxSnapInsertion.Text = "In&sertion";
			// 
			// panelInsertion
			// 
			this.panelInsertion.Location = new System.Drawing.Point(136, 16);
			this.panelInsertion.Name = "panelInsertion";
			this.panelInsertion.Size = new System.Drawing.Size(24, 24);
			this.panelInsertion.TabIndex = 14;
			// 
			// checkBoxSnapExtension
			// 
			this.checkBoxSnapExtension.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapExtension.Location = new System.Drawing.Point(40, 160);
			this.checkBoxSnapExtension.Name = "checkBoxSnapExtension";
			this.checkBoxSnapExtension.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapExtension.TabIndex = 8;
			this.checkBoxSnapExtension.Text = "E&xtension";
			// 
			// panelExtension
			// 
			this.panelExtension.Location = new System.Drawing.Point(8, 160);
			this.panelExtension.Name = "panelExtension";
			this.panelExtension.Size = new System.Drawing.Size(24, 24);
			this.panelExtension.TabIndex = 12;
			// 
			// checkBoxSnapIntersection
			// 
			this.checkBoxSnapIntersection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapIntersection.Location = new System.Drawing.Point(40, 136);
			this.checkBoxSnapIntersection.Name = "checkBoxSnapIntersection";
			this.checkBoxSnapIntersection.Size = new System.Drawing.Size(88, 24);
			this.checkBoxSnapIntersection.TabIndex = 7;
			this.checkBoxSnapIntersection.Text = "&Intersection";
			// 
			// panelIntersection
			// 
			this.panelIntersection.Location = new System.Drawing.Point(8, 136);
			this.panelIntersection.Name = "panelIntersection";
			this.panelIntersection.Size = new System.Drawing.Size(24, 24);
			this.panelIntersection.TabIndex = 10;
			// 
			// checkBoxSnapQuadrant
			// 
			this.checkBoxSnapQuadrant.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapQuadrant.Location = new System.Drawing.Point(40, 112);
			this.checkBoxSnapQuadrant.Name = "checkBoxSnapQuadrant";
			this.checkBoxSnapQuadrant.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapQuadrant.TabIndex = 6;
			this.checkBoxSnapQuadrant.Text = "&Quadrant";
			// 
			// panelQuadrant
			// 
			this.panelQuadrant.Location = new System.Drawing.Point(8, 112);
			this.panelQuadrant.Name = "panelQuadrant";
			this.panelQuadrant.Size = new System.Drawing.Size(24, 24);
			this.panelQuadrant.TabIndex = 8;
			// 
			// checkBoxSnapNode
			// 
			this.checkBoxSnapNode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapNode.Location = new System.Drawing.Point(40, 88);
			this.checkBoxSnapNode.Name = "checkBoxSnapNode";
			this.checkBoxSnapNode.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapNode.TabIndex = 5;
			this.checkBoxSnapNode.Text = "&Node";
			// 
			// panelNode
			// 
			this.panelNode.Location = new System.Drawing.Point(8, 88);
			this.panelNode.Name = "panelNode";
			this.panelNode.Size = new System.Drawing.Size(24, 24);
			this.panelNode.TabIndex = 6;
			// 
			// checkBoxSnapCenter
			// 
			this.checkBoxSnapCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapCenter.Location = new System.Drawing.Point(40, 64);
			this.checkBoxSnapCenter.Name = "checkBoxSnapCenter";
			this.checkBoxSnapCenter.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapCenter.TabIndex = 4;
			this.checkBoxSnapCenter.Text = "&Center";
			// 
			// panelCenter
			// 
			this.panelCenter.Location = new System.Drawing.Point(8, 64);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(24, 24);
			this.panelCenter.TabIndex = 4;
			// 
			// checkBoxSnapMidpoint
			// 
			this.checkBoxSnapMidpoint.Checked = true;
			this.checkBoxSnapMidpoint.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSnapMidpoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapMidpoint.Location = new System.Drawing.Point(40, 40);
			this.checkBoxSnapMidpoint.Name = "checkBoxSnapMidpoint";
			this.checkBoxSnapMidpoint.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapMidpoint.TabIndex = 3;
			this.checkBoxSnapMidpoint.Text = "&Midpoint";
			// 
			// panelMidpoint
			// 
			this.panelMidpoint.Location = new System.Drawing.Point(8, 40);
			this.panelMidpoint.Name = "panelMidpoint";
			this.panelMidpoint.Size = new System.Drawing.Size(24, 24);
			this.panelMidpoint.TabIndex = 2;
			// 
			// checkBoxSnapEndpoint
			// 
			this.checkBoxSnapEndpoint.Checked = true;
			this.checkBoxSnapEndpoint.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSnapEndpoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapEndpoint.Location = new System.Drawing.Point(40, 16);
			this.checkBoxSnapEndpoint.Name = "checkBoxSnapEndpoint";
			this.checkBoxSnapEndpoint.Size = new System.Drawing.Size(80, 24);
			this.checkBoxSnapEndpoint.TabIndex = 2;
			this.checkBoxSnapEndpoint.Text = "&Endpoint";
			// 
			// panelEndPoint
			// 
			this.panelEndPoint.Location = new System.Drawing.Point(8, 16);
			this.panelEndPoint.Name = "panelEndPoint";
			this.panelEndPoint.Size = new System.Drawing.Size(24, 24);
			this.panelEndPoint.TabIndex = 0;
			this.panelEndPoint.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEndPoint_Paint);
			// 
			// checkBoxObjectSnapTrackingOn
			// 
			this.checkBoxObjectSnapTrackingOn.Checked = true;
			this.checkBoxObjectSnapTrackingOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxObjectSnapTrackingOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxObjectSnapTrackingOn.Location = new System.Drawing.Point(232, 8);
			this.checkBoxObjectSnapTrackingOn.Name = "checkBoxObjectSnapTrackingOn";
			this.checkBoxObjectSnapTrackingOn.Size = new System.Drawing.Size(184, 24);
			this.checkBoxObjectSnapTrackingOn.TabIndex = 1;
			this.checkBoxObjectSnapTrackingOn.Text = "Object Snap Tracking On (F11)";
			// 
			// checkBoxObjectSnapOn
			// 
			this.checkBoxObjectSnapOn.Checked = true;
			this.checkBoxObjectSnapOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxObjectSnapOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxObjectSnapOn.Location = new System.Drawing.Point(8, 8);
			this.checkBoxObjectSnapOn.Name = "checkBoxObjectSnapOn";
			this.checkBoxObjectSnapOn.Size = new System.Drawing.Size(128, 24);
			this.checkBoxObjectSnapOn.TabIndex = 0;
			this.checkBoxObjectSnapOn.Text = "Object Snap On (F3)";
			// 
			// tabSnapGrid
			// 
			this.tabSnapGrid.Controls.Add(this.groupBoxSnapTypeStyle);
			this.tabSnapGrid.Controls.Add(this.groupBoxPolarSpacing);
			this.tabSnapGrid.Controls.Add(this.checkBoxGridOnF7);
			this.tabSnapGrid.Controls.Add(this.groupBoxGridOnF7);
			this.tabSnapGrid.Controls.Add(this.checkBoxSnapOnF9);
			this.tabSnapGrid.Controls.Add(this.groupBoxSnapOnF9);
			this.tabSnapGrid.Location = new System.Drawing.Point(4, 22);
			this.tabSnapGrid.Name = "tabSnapGrid";
			this.tabSnapGrid.Size = new System.Drawing.Size(424, 230);
			this.tabSnapGrid.TabIndex = 0;
			this.tabSnapGrid.Text = "Snap and Grid";
			// 
			// groupBoxSnapTypeStyle
			// 
			this.groupBoxSnapTypeStyle.Controls.Add(this.radioButtonIsometricSnap);
			this.groupBoxSnapTypeStyle.Controls.Add(this.radioButtonRectangularSnap);
			this.groupBoxSnapTypeStyle.Controls.Add(this.radioButtonGridSnap);
			this.groupBoxSnapTypeStyle.Controls.Add(this.radioButtonPolarSnap);
			this.groupBoxSnapTypeStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSnapTypeStyle.Location = new System.Drawing.Point(216, 104);
			this.groupBoxSnapTypeStyle.Name = "groupBoxSnapTypeStyle";
			this.groupBoxSnapTypeStyle.Size = new System.Drawing.Size(200, 120);
			this.groupBoxSnapTypeStyle.TabIndex = 6;
			this.groupBoxSnapTypeStyle.TabStop = false;
			this.groupBoxSnapTypeStyle.Text = "Snap Type && Style";
			// 
			// radioButtonIsometricSnap
			// 
			this.radioButtonIsometricSnap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIsometricSnap.Location = new System.Drawing.Point(32, 64);
			this.radioButtonIsometricSnap.Name = "radioButtonIsometricSnap";
			this.radioButtonIsometricSnap.Size = new System.Drawing.Size(120, 24);
			this.radioButtonIsometricSnap.TabIndex = 13;
			this.radioButtonIsometricSnap.TabStop = true;
			this.radioButtonIsometricSnap.Text = "Iso&metric Snap";
			// 
			// radioButtonRectangularSnap
			// 
			this.radioButtonRectangularSnap.Checked = true;
			this.radioButtonRectangularSnap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonRectangularSnap.Location = new System.Drawing.Point(32, 40);
			this.radioButtonRectangularSnap.Name = "radioButtonRectangularSnap";
			this.radioButtonRectangularSnap.Size = new System.Drawing.Size(120, 24);
			this.radioButtonRectangularSnap.TabIndex = 12;
			this.radioButtonRectangularSnap.TabStop = true;
			this.radioButtonRectangularSnap.Text = "R&ectangular Snap";
			// 
			// radioButtonGridSnap
			// 
			this.radioButtonGridSnap.Checked = true;
			this.radioButtonGridSnap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGridSnap.Location = new System.Drawing.Point(8, 16);
			this.radioButtonGridSnap.Name = "radioButtonGridSnap";
			this.radioButtonGridSnap.Size = new System.Drawing.Size(88, 24);
			this.radioButtonGridSnap.TabIndex = 11;
			this.radioButtonGridSnap.TabStop = true;
			this.radioButtonGridSnap.Text = "Gr&id Snap";
			// 
			// radioButtonPolarSnap
			// 
			this.radioButtonPolarSnap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPolarSnap.Location = new System.Drawing.Point(8, 88);
			this.radioButtonPolarSnap.Name = "radioButtonPolarSnap";
			this.radioButtonPolarSnap.Size = new System.Drawing.Size(88, 24);
			this.radioButtonPolarSnap.TabIndex = 14;
			this.radioButtonPolarSnap.TabStop = true;
			this.radioButtonPolarSnap.Text = "P&olar Snap";
			// 
			// groupBoxPolarSpacing
			// 
			this.groupBoxPolarSpacing.Controls.Add(this.textBoxPolarDistance);
			this.groupBoxPolarSpacing.Controls.Add(this.labelPolarDistance);
			this.groupBoxPolarSpacing.Enabled = false;
			this.groupBoxPolarSpacing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPolarSpacing.Location = new System.Drawing.Point(8, 176);
			this.groupBoxPolarSpacing.Name = "groupBoxPolarSpacing";
			this.groupBoxPolarSpacing.Size = new System.Drawing.Size(200, 48);
			this.groupBoxPolarSpacing.TabIndex = 5;
			this.groupBoxPolarSpacing.TabStop = false;
			this.groupBoxPolarSpacing.Text = "Polar Spacing";
			// 
			// textBoxPolarDistance
			// 
			this.textBoxPolarDistance.Enabled = false;
			this.textBoxPolarDistance.Location = new System.Drawing.Point(104, 16);
			this.textBoxPolarDistance.Name = "textBoxPolarDistance";
			this.textBoxPolarDistance.Size = new System.Drawing.Size(88, 20);
			this.textBoxPolarDistance.TabIndex = 7;
			this.textBoxPolarDistance.Text = "0.0000";
			// 
			// labelPolarDistance
			// 
			this.labelPolarDistance.Enabled = false;
			this.labelPolarDistance.Location = new System.Drawing.Point(8, 19);
			this.labelPolarDistance.Name = "labelPolarDistance";
			this.labelPolarDistance.Size = new System.Drawing.Size(88, 16);
			this.labelPolarDistance.TabIndex = 4;
			this.labelPolarDistance.Text = "Polar &Distance";
			// 
			// checkBoxGridOnF7
			// 
			this.checkBoxGridOnF7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxGridOnF7.Location = new System.Drawing.Point(224, 10);
			this.checkBoxGridOnF7.Name = "checkBoxGridOnF7";
			this.checkBoxGridOnF7.Size = new System.Drawing.Size(96, 24);
			this.checkBoxGridOnF7.TabIndex = 8;
			this.checkBoxGridOnF7.Text = "&Grid On (F7)";
			// 
			// groupBoxGridOnF7
			// 
			this.groupBoxGridOnF7.Controls.Add(this.labelGridXspacing);
			this.groupBoxGridOnF7.Controls.Add(this.labelGridYspacing);
			this.groupBoxGridOnF7.Controls.Add(this.textBoxGridYspacing);
			this.groupBoxGridOnF7.Controls.Add(this.textBoxGridXspacing);
			this.groupBoxGridOnF7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGridOnF7.Location = new System.Drawing.Point(216, 16);
			this.groupBoxGridOnF7.Name = "groupBoxGridOnF7";
			this.groupBoxGridOnF7.Size = new System.Drawing.Size(200, 80);
			this.groupBoxGridOnF7.TabIndex = 4;
			this.groupBoxGridOnF7.TabStop = false;
			// 
			// labelGridXspacing
			// 
			this.labelGridXspacing.Location = new System.Drawing.Point(8, 24);
			this.labelGridXspacing.Name = "labelGridXspacing";
			this.labelGridXspacing.Size = new System.Drawing.Size(88, 23);
			this.labelGridXspacing.TabIndex = 10;
			this.labelGridXspacing.Text = "Grid X spacing:";
			// 
			// labelGridYspacing
			// 
			this.labelGridYspacing.Location = new System.Drawing.Point(8, 48);
			this.labelGridYspacing.Name = "labelGridYspacing";
			this.labelGridYspacing.Size = new System.Drawing.Size(88, 23);
			this.labelGridYspacing.TabIndex = 12;
			this.labelGridYspacing.Text = "Grid Y spacing:";
			// 
			// textBoxGridYspacing
			// 
			this.textBoxGridYspacing.Location = new System.Drawing.Point(104, 48);
			this.textBoxGridYspacing.Name = "textBoxGridYspacing";
			this.textBoxGridYspacing.Size = new System.Drawing.Size(88, 20);
			this.textBoxGridYspacing.TabIndex = 10;
			this.textBoxGridYspacing.Text = "0.5000";
			// 
			// textBoxGridXspacing
			// 
			this.textBoxGridXspacing.Location = new System.Drawing.Point(104, 24);
			this.textBoxGridXspacing.Name = "textBoxGridXspacing";
			this.textBoxGridXspacing.Size = new System.Drawing.Size(88, 20);
			this.textBoxGridXspacing.TabIndex = 9;
			this.textBoxGridXspacing.Text = "0.5000";
			// 
			// checkBoxSnapOnF9
			// 
			this.checkBoxSnapOnF9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSnapOnF9.Location = new System.Drawing.Point(16, 10);
			this.checkBoxSnapOnF9.Name = "checkBoxSnapOnF9";
			this.checkBoxSnapOnF9.Size = new System.Drawing.Size(104, 24);
			this.checkBoxSnapOnF9.TabIndex = 1;
			this.checkBoxSnapOnF9.Text = "&Snap On (F9)";
			// 
			// groupBoxSnapOnF9
			// 
			this.groupBoxSnapOnF9.Controls.Add(this.textBox1);
			this.groupBoxSnapOnF9.Controls.Add(this.labelAngle);
			this.groupBoxSnapOnF9.Controls.Add(this.textBoxYbase);
			this.groupBoxSnapOnF9.Controls.Add(this.label1);
			this.groupBoxSnapOnF9.Controls.Add(this.textBoxXbase);
			this.groupBoxSnapOnF9.Controls.Add(this.labelXbase);
			this.groupBoxSnapOnF9.Controls.Add(this.textBoxSnapYspacing);
			this.groupBoxSnapOnF9.Controls.Add(this.labelSnapYspacing);
			this.groupBoxSnapOnF9.Controls.Add(this.textBoxSnapXspacing);
			this.groupBoxSnapOnF9.Controls.Add(this.labelSnapXspacing);
			this.groupBoxSnapOnF9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSnapOnF9.Location = new System.Drawing.Point(8, 16);
			this.groupBoxSnapOnF9.Name = "groupBoxSnapOnF9";
			this.groupBoxSnapOnF9.Size = new System.Drawing.Size(200, 152);
			this.groupBoxSnapOnF9.TabIndex = 3;
			this.groupBoxSnapOnF9.TabStop = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(104, 72);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(88, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "0.5000";
			// 
			// labelAngle
			// 
			this.labelAngle.Location = new System.Drawing.Point(8, 72);
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new System.Drawing.Size(88, 23);
			this.labelAngle.TabIndex = 9;
			this.labelAngle.Text = "&Angle:";
			// 
			// textBoxYbase
			// 
			this.textBoxYbase.Location = new System.Drawing.Point(104, 120);
			this.textBoxYbase.Name = "textBoxYbase";
			this.textBoxYbase.Size = new System.Drawing.Size(88, 20);
			this.textBoxYbase.TabIndex = 6;
			this.textBoxYbase.Text = "0.0000";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 8;
			this.label1.Text = "Y Base:";
			// 
			// textBoxXbase
			// 
			this.textBoxXbase.Location = new System.Drawing.Point(104, 96);
			this.textBoxXbase.Name = "textBoxXbase";
			this.textBoxXbase.Size = new System.Drawing.Size(88, 20);
			this.textBoxXbase.TabIndex = 5;
			this.textBoxXbase.Text = "0.0000";
			// 
			// labelXbase
			// 
			this.labelXbase.Location = new System.Drawing.Point(8, 96);
			this.labelXbase.Name = "labelXbase";
			this.labelXbase.Size = new System.Drawing.Size(88, 23);
			this.labelXbase.TabIndex = 6;
			this.labelXbase.Text = "X Base:";
			// 
			// textBoxSnapYspacing
			// 
			this.textBoxSnapYspacing.Location = new System.Drawing.Point(104, 48);
			this.textBoxSnapYspacing.Name = "textBoxSnapYspacing";
			this.textBoxSnapYspacing.Size = new System.Drawing.Size(88, 20);
			this.textBoxSnapYspacing.TabIndex = 3;
			this.textBoxSnapYspacing.Text = "0.5000";
			// 
			// labelSnapYspacing
			// 
			this.labelSnapYspacing.Location = new System.Drawing.Point(8, 48);
			this.labelSnapYspacing.Name = "labelSnapYspacing";
			this.labelSnapYspacing.Size = new System.Drawing.Size(88, 23);
			this.labelSnapYspacing.TabIndex = 2;
			this.labelSnapYspacing.Text = "Snap Y spacing:";
			// 
			// textBoxSnapXspacing
			// 
			this.textBoxSnapXspacing.Location = new System.Drawing.Point(104, 24);
			this.textBoxSnapXspacing.Name = "textBoxSnapXspacing";
			this.textBoxSnapXspacing.Size = new System.Drawing.Size(88, 20);
			this.textBoxSnapXspacing.TabIndex = 2;
			this.textBoxSnapXspacing.Text = "0.5000";
			// 
			// labelSnapXspacing
			// 
			this.labelSnapXspacing.Location = new System.Drawing.Point(8, 24);
			this.labelSnapXspacing.Name = "labelSnapXspacing";
			this.labelSnapXspacing.Size = new System.Drawing.Size(88, 23);
			this.labelSnapXspacing.TabIndex = 0;
			this.labelSnapXspacing.Text = "Snap X spacing:";
			// 
			// tabPolarTracking
			// 
			this.tabPolarTracking.Controls.Add(this.groupBoxPolarAngleMeasurement);
			this.tabPolarTracking.Controls.Add(this.groupBoxObjectSnapTrackingSettings);
			this.tabPolarTracking.Controls.Add(this.checkBoxAdditiolnalAngles);
			this.tabPolarTracking.Controls.Add(this.groupBoxPolarAngleSettings);
			this.tabPolarTracking.Controls.Add(this.checkBoxPolarTrackingOnF10);
			this.tabPolarTracking.Location = new System.Drawing.Point(4, 22);
			this.tabPolarTracking.Name = "tabPolarTracking";
			this.tabPolarTracking.Size = new System.Drawing.Size(424, 230);
			this.tabPolarTracking.TabIndex = 1;
			this.tabPolarTracking.Text = "Polar Tracking";
			// 
			// groupBoxPolarAngleMeasurement
			// 
			this.groupBoxPolarAngleMeasurement.Controls.Add(this.radioButtonRelativeToLastSegment);
			this.groupBoxPolarAngleMeasurement.Controls.Add(this.radioButtonAbsolute);
			this.groupBoxPolarAngleMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPolarAngleMeasurement.Location = new System.Drawing.Point(216, 115);
			this.groupBoxPolarAngleMeasurement.Name = "groupBoxPolarAngleMeasurement";
			this.groupBoxPolarAngleMeasurement.Size = new System.Drawing.Size(200, 69);
			this.groupBoxPolarAngleMeasurement.TabIndex = 7;
			this.groupBoxPolarAngleMeasurement.TabStop = false;
			this.groupBoxPolarAngleMeasurement.Text = "Polar Angle Measurement";
			// 
			// radioButtonRelativeToLastSegment
			// 
			this.radioButtonRelativeToLastSegment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonRelativeToLastSegment.Location = new System.Drawing.Point(8, 40);
			this.radioButtonRelativeToLastSegment.Name = "radioButtonRelativeToLastSegment";
			this.radioButtonRelativeToLastSegment.Size = new System.Drawing.Size(184, 24);
			this.radioButtonRelativeToLastSegment.TabIndex = 9;
			this.radioButtonRelativeToLastSegment.TabStop = true;
			this.radioButtonRelativeToLastSegment.Text = "&Relative To Last Segment";
			// 
			// radioButtonAbsolute
			// 
			this.radioButtonAbsolute.Checked = true;
			this.radioButtonAbsolute.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonAbsolute.Location = new System.Drawing.Point(8, 16);
			this.radioButtonAbsolute.Name = "radioButtonAbsolute";
			this.radioButtonAbsolute.Size = new System.Drawing.Size(152, 24);
			this.radioButtonAbsolute.TabIndex = 8;
			this.radioButtonAbsolute.TabStop = true;
			this.radioButtonAbsolute.Text = "&Absolute";
			// 
			// groupBoxObjectSnapTrackingSettings
			// 
			this.groupBoxObjectSnapTrackingSettings.Controls.Add(this.radioButtonUsingAllPolarAngleSettings);
			this.groupBoxObjectSnapTrackingSettings.Controls.Add(this.radioButtonOrthogonallyOnly);
			this.groupBoxObjectSnapTrackingSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxObjectSnapTrackingSettings.Location = new System.Drawing.Point(216, 32);
			this.groupBoxObjectSnapTrackingSettings.Name = "groupBoxObjectSnapTrackingSettings";
			this.groupBoxObjectSnapTrackingSettings.Size = new System.Drawing.Size(200, 72);
			this.groupBoxObjectSnapTrackingSettings.TabIndex = 6;
			this.groupBoxObjectSnapTrackingSettings.TabStop = false;
			this.groupBoxObjectSnapTrackingSettings.Text = "Object Snap Tracking Settings";
			// 
			// radioButtonUsingAllPolarAngleSettings
			// 
			this.radioButtonUsingAllPolarAngleSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUsingAllPolarAngleSettings.Location = new System.Drawing.Point(8, 40);
			this.radioButtonUsingAllPolarAngleSettings.Name = "radioButtonUsingAllPolarAngleSettings";
			this.radioButtonUsingAllPolarAngleSettings.Size = new System.Drawing.Size(184, 24);
			this.radioButtonUsingAllPolarAngleSettings.TabIndex = 7;
			this.radioButtonUsingAllPolarAngleSettings.TabStop = true;
			this.radioButtonUsingAllPolarAngleSettings.Text = "Using All Polar Angle Setting&s";
			// 
			// radioButtonOrthogonallyOnly
			// 
			this.radioButtonOrthogonallyOnly.Checked = true;
			this.radioButtonOrthogonallyOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOrthogonallyOnly.Location = new System.Drawing.Point(8, 16);
			this.radioButtonOrthogonallyOnly.Name = "radioButtonOrthogonallyOnly";
			this.radioButtonOrthogonallyOnly.Size = new System.Drawing.Size(152, 24);
			this.radioButtonOrthogonallyOnly.TabIndex = 6;
			this.radioButtonOrthogonallyOnly.TabStop = true;
			this.radioButtonOrthogonallyOnly.Text = "Orthogona&lly Only";
			// 
			// checkBoxAdditiolnalAngles
			// 
			this.checkBoxAdditiolnalAngles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAdditiolnalAngles.Location = new System.Drawing.Point(16, 72);
			this.checkBoxAdditiolnalAngles.Name = "checkBoxAdditiolnalAngles";
			this.checkBoxAdditiolnalAngles.Size = new System.Drawing.Size(128, 24);
			this.checkBoxAdditiolnalAngles.TabIndex = 3;
			this.checkBoxAdditiolnalAngles.Text = "A&dditiolnal Angles";
			// 
			// groupBoxPolarAngleSettings
			// 
			this.groupBoxPolarAngleSettings.Controls.Add(this.BtnDelete);
			this.groupBoxPolarAngleSettings.Controls.Add(this.BtnNew);
			this.groupBoxPolarAngleSettings.Controls.Add(this.panelGraph);
			this.groupBoxPolarAngleSettings.Controls.Add(this.comboBoxIncrementAngle);
			this.groupBoxPolarAngleSettings.Controls.Add(this.labelIncrementAngle);
			this.groupBoxPolarAngleSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPolarAngleSettings.Location = new System.Drawing.Point(8, 32);
			this.groupBoxPolarAngleSettings.Name = "groupBoxPolarAngleSettings";
			this.groupBoxPolarAngleSettings.Size = new System.Drawing.Size(200, 152);
			this.groupBoxPolarAngleSettings.TabIndex = 4;
			this.groupBoxPolarAngleSettings.TabStop = false;
			this.groupBoxPolarAngleSettings.Text = "Polar Angle Settings";
			// 
			// BtnDelete
			// 
			this.BtnDelete.Enabled = false;
			this.BtnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnDelete.Location = new System.Drawing.Point(120, 96);
			this.BtnDelete.Name = "BtnDelete";
			this.BtnDelete.Size = new System.Drawing.Size(72, 23);
			this.BtnDelete.TabIndex = 5;
			this.BtnDelete.Text = "&Delete";
			// 
			// BtnNew
			// 
			this.BtnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnNew.Location = new System.Drawing.Point(120, 64);
			this.BtnNew.Name = "BtnNew";
			this.BtnNew.Size = new System.Drawing.Size(72, 23);
			this.BtnNew.TabIndex = 4;
			this.BtnNew.Text = "&New";
			// 
			// panelGraph
			// 
			this.panelGraph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelGraph.Location = new System.Drawing.Point(8, 64);
			this.panelGraph.Name = "panelGraph";
			this.panelGraph.Size = new System.Drawing.Size(104, 80);
			this.panelGraph.TabIndex = 2;
			// 
			// comboBoxIncrementAngle
			// 
			this.comboBoxIncrementAngle.Items.AddRange(new object[] {
																		"10",
																		"20",
																		"30",
																		"40",
																		"50",
																		"60",
																		"70",
																		"80",
																		"90",
																		"100",
																		"110",
																		"120",
																		"130",
																		"140",
																		"150",
																		"160",
																		"170",
																		"180",
																		"190",
																		"200",
																		"210",
																		"220",
																		"230",
																		"240",
																		"250",
																		"260",
																		"270",
																		"280",
																		"290",
																		"300",
																		"310",
																		"320",
																		"330",
																		"340",
																		"350",
																		"360"});
			this.comboBoxIncrementAngle.Location = new System.Drawing.Point(104, 16);
			this.comboBoxIncrementAngle.Name = "comboBoxIncrementAngle";
			this.comboBoxIncrementAngle.Size = new System.Drawing.Size(88, 21);
			this.comboBoxIncrementAngle.TabIndex = 2;
			this.comboBoxIncrementAngle.Text = "90";
			// 
			// labelIncrementAngle
			// 
			this.labelIncrementAngle.Location = new System.Drawing.Point(8, 19);
			this.labelIncrementAngle.Name = "labelIncrementAngle";
			this.labelIncrementAngle.Size = new System.Drawing.Size(96, 21);
			this.labelIncrementAngle.TabIndex = 0;
			this.labelIncrementAngle.Text = "&Increment Angle:";
			// 
			// checkBoxPolarTrackingOnF10
			// 
			this.checkBoxPolarTrackingOnF10.Checked = true;
			this.checkBoxPolarTrackingOnF10.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxPolarTrackingOnF10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPolarTrackingOnF10.Location = new System.Drawing.Point(8, 8);
			this.checkBoxPolarTrackingOnF10.Name = "checkBoxPolarTrackingOnF10";
			this.checkBoxPolarTrackingOnF10.Size = new System.Drawing.Size(184, 24);
			this.checkBoxPolarTrackingOnF10.TabIndex = 1;
			this.checkBoxPolarTrackingOnF10.Text = "&Polar Tracking On (F10)";
			// 
			// BtnOption
			// 
			this.BtnOption.Enabled = false;
			this.BtnOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOption.Location = new System.Drawing.Point(8, 272);
			this.BtnOption.Name = "BtnOption";
			this.BtnOption.Size = new System.Drawing.Size(104, 23);
			this.BtnOption.TabIndex = 17;
			this.BtnOption.Text = "Op&tions...";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(207, 272);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 18;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(288, 272);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 19;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(368, 272);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 20;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgDraftingSettings
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(448, 304);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnOption);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.Name = "DlgDraftingSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Drafting Settings";
			this.tabControl1.ResumeLayout(false);
			this.tabObjectSnap.ResumeLayout(false);
			this.groupBoxObjectSnapModes.ResumeLayout(false);
			this.tabSnapGrid.ResumeLayout(false);
			this.groupBoxSnapTypeStyle.ResumeLayout(false);
			this.groupBoxPolarSpacing.ResumeLayout(false);
			this.groupBoxPolarSpacing.PerformLayout();
			this.groupBoxGridOnF7.ResumeLayout(false);
			this.groupBoxGridOnF7.PerformLayout();
			this.groupBoxSnapOnF9.ResumeLayout(false);
			this.groupBoxSnapOnF9.PerformLayout();
			this.tabPolarTracking.ResumeLayout(false);
			this.groupBoxPolarAngleMeasurement.ResumeLayout(false);
			this.groupBoxObjectSnapTrackingSettings.ResumeLayout(false);
			this.groupBoxPolarAngleSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Used to draw preview graph for checkBoxSnap* series
		/// To let user easily to identify what is each snap point
		/// </summary>
		private void _DrawPreview ()
		{
			System.Drawing.Graphics g;
			// Every X and Y of these nine points is assigned below, so their starting value does
			// not affect the drawing.
			System.Drawing.Point op1 = Utilities.EmptyPoint;
			System.Drawing.Point op2 = Utilities.EmptyPoint;
			System.Drawing.Point op3 = Utilities.EmptyPoint;
			System.Drawing.Point op4 = Utilities.EmptyPoint;
			System.Drawing.Point op5 = Utilities.EmptyPoint;
			System.Drawing.Point op6 = Utilities.EmptyPoint;
			System.Drawing.Point op7 = Utilities.EmptyPoint;
			System.Drawing.Point op8 = Utilities.EmptyPoint;
			System.Drawing.Point op9 = Utilities.EmptyPoint;
			// 依序丟入9個座標

			op1.X = m_rectGraph.X;
			// The nine points form a 3x3 grid over m_rectGraph, row by row from top left: with the
			// rectangle at (6,6) size 10, X and Y each take 6, 11 and 16, so op5 is the centre
			// (11,11).
			op1.Y =  m_rectGraph.Y;

			op2.X = m_rectGraph.X + (m_rectGraph.Width /2);
			op2.Y =  m_rectGraph.Y;
			op3.X = m_rectGraph.X + m_rectGraph.Width ;
			op3.Y =  m_rectGraph.Y;

			op4.X = m_rectGraph.X  ;
			op4.Y =  m_rectGraph.Y + m_rectGraph.Height /2;
			op5.X = m_rectGraph.X + (m_rectGraph.Width /2)  ;
			op5.Y =  m_rectGraph.Y + m_rectGraph.Height /2;
			op6.X = m_rectGraph.X + m_rectGraph.Width ;
			op6.Y =  m_rectGraph.Y + m_rectGraph.Height /2;



			op7.X = m_rectGraph.X;
			op7.Y =  m_rectGraph.Y + m_rectGraph.Height;

			op8.X = m_rectGraph.X + (m_rectGraph.Width /2);
			op8.Y =  m_rectGraph.Y + m_rectGraph.Height ;
			op9.X = m_rectGraph.X + m_rectGraph.Width ;
			op9.Y =  m_rectGraph.Y + m_rectGraph.Height ;

			// 如果根據下面的寫法真的一個一個去取panel中間的座標的話
			// 這個部份真的是無解，所以新加一個rect 然後定義出需要的座標
			// 這裡是最基本的控制點物件的繪製
			g = panelEndPoint.CreateGraphics();			
			// Each panel gets its own Graphics from CreateGraphics, and each one is disposed as
			// soon as its icon is drawn.
			g.DrawRectangle (m_penGraph,m_rectGraph);
			g.Dispose ();
			
		// 中點，三角形
			g = panelMidpoint.CreateGraphics();
			// Triangle from top middle (11,6) to bottom right (16,16) to bottom left (6,16).
			g.DrawLine (m_penGraph,op2,op9);		
			g.DrawLine (m_penGraph,op9,op7);				
			g.DrawLine (m_penGraph,op7,op2);	
			g.Dispose ();
		
		// 中心，外圍包個圓
			g = panelCenter.CreateGraphics();
			// Circle inscribed in the 10x10 rectangle.
			g.DrawEllipse (m_penGraph,m_rectGraph);					
			g.Dispose ();
		
			// Node icon is the same circle with both diagonals crossed through it.
			g = panelNode.CreateGraphics();
			g.DrawEllipse (m_penGraph,m_rectGraph);				
			g.DrawLine (m_penGraph,op1,op9);
			g.DrawLine (m_penGraph,op3,op7);	
			g.Dispose ();
		
		// 象限點Quadrant
		 	g = panelQuadrant.CreateGraphics();
			// Diamond joining the four edge midpoints: (11,6), (16,11), (11,16), (6,11).
			g.DrawLine (m_penGraph,op2,op6);			
			g.DrawLine (m_penGraph,op6,op8);								
			g.DrawLine (m_penGraph,op8,op4);																
			g.DrawLine (m_penGraph,op4,op2);					
			g.Dispose ();
		
		// Intersection，交點
			g = panelIntersection.CreateGraphics();
			// Two diagonals crossing at the centre (11,11).
			g.DrawLine (m_penGraph,op1,op9);			
			g.DrawLine (m_penGraph,op3,op7);			
			g.Dispose ();
		
		// Extension，延伸
			g = panelExtension.CreateGraphics();
			// Solid line from (6,11) to the centre (11,11), followed by two short dashes at x 13
			// to 14 and 16 to 17, which reach one pixel past the rectangle's right edge.
			g.DrawLine (m_penGraph,op4,op5);
			g.DrawLine (m_penGraph,new System.Drawing.Point(op5.X + 2 ,op5.Y),new System.Drawing.Point(op5.X + 3,op5.Y));
			g.DrawLine (m_penGraph,new System.Drawing.Point(op5.X + 5 ,op5.Y),new System.Drawing.Point(op5.X + 6,op5.Y));
			g.Dispose ();
		
		// Insertion
			g = panelInsertion.CreateGraphics();
			// These fixed coordinates assume the rectangle sits at (6,6) with size 10; if
			// m_rectGraph changes, op1 and op9 move but these points do not. The path runs (6,6),
			// (12,6), (12,10), (16,10), (16,16), (10,16), (10,12), (6,12) and back to the start.
			g.DrawLine (m_penGraph,op1,new System.Drawing.Point (12,6));			
			g.DrawLine (m_penGraph,new System.Drawing.Point(12,6),new System.Drawing.Point(12,10));
			g.DrawLine (m_penGraph,new System.Drawing.Point(12,10),new System.Drawing.Point(16,10));			
			g.DrawLine (m_penGraph,new System.Drawing.Point(16,10),op9);
			g.DrawLine (m_penGraph,op9,new System.Drawing.Point(10,16));
			g.DrawLine (m_penGraph,new System.Drawing.Point(10,16),new System.Drawing.Point(10,12));
			g.DrawLine (m_penGraph,new System.Drawing.Point(10,12),new System.Drawing.Point(6,12));
			g.DrawLine (m_penGraph,new System.Drawing.Point(6,12),op1);
			g.Dispose ();
		
		// 画垂直二条线
			g = panelPerpendicular.CreateGraphics();
			// An L from top left down to bottom left and across to bottom right, plus a small
			// square-corner mark from (6,11) to (11,11) to (11,16).
			g.DrawLine (m_penGraph,op1,op7);			
			g.DrawLine (m_penGraph,op7,op9);
			g.DrawLine (m_penGraph,op4,op5);
			g.DrawLine (m_penGraph,op5,op8);
			g.Dispose ();
		
			g = panelTangent.CreateGraphics();
			// Line at y 5, one pixel above the circle's top, spanning x 6 to 16 so it touches the
			// circle from outside.
			g.DrawLine (m_penGraph,new System.Drawing.Point(op1.X,op1.Y - 0x1),new System.Drawing.Point(op3.X,op3.Y - 0x1));			
			g.DrawEllipse (m_penGraph,m_rectGraph);
			g.Dispose ();

			g = panelNearest.CreateGraphics();
			// Top edge, both diagonals and bottom edge together form an hourglass.
			g.DrawLine (m_penGraph,op1,op3);
			g.DrawLine (m_penGraph,op1,op9);
			g.DrawLine (m_penGraph,op3,op7);
			g.DrawLine (m_penGraph,op7,op9);
			g.Dispose ();
			
			g = panelApparentIntersection.CreateGraphics();			
			// Square outline with both diagonals drawn inside it.
			g.DrawRectangle (m_penGraph,m_rectGraph);
			g.DrawLine (m_penGraph,op1,op9);
			g.DrawLine (m_penGraph,op3,op7);
			g.Dispose ();

			g = panelParallel.CreateGraphics();
			// Two lines, (6,13) to (13,6) and (8,16) to (15,9); each rises 7 pixels over 7, so
			// they run parallel.
			g.DrawLine (m_penGraph,new System.Drawing.Point(op1.X ,op4.Y + 0x2),new System.Drawing.Point(op2.X + 0x2,op2.Y));
			g.DrawLine (m_penGraph,new System.Drawing.Point(op1.X + 0x2,op7.Y),new System.Drawing.Point(op2.X + 0x4,op2.Y + 0x3));
			g.Dispose ();

		}

		private void BtnSelectAll_Click(object sender, System.EventArgs e)
		{
			// Sets all thirteen mode checkboxes but leaves the Object Snap On and Tracking On
			// checkboxes unchanged.
			_ToggleCheckState (true);
		}

		private void BtnClearAll_Click(object sender, System.EventArgs e)
		{
			// Same path as Select All with false, so every mode is unchecked, including the
			// disabled ones.
			_ToggleCheckState (false);
		}

		/// <summary>
		/// 統一處理那些CheckBox狀態
		/// </summary>
		/// <param name="b"></param>
		private void _ToggleCheckState (bool b)
		{
			// Setting Checked works on disabled checkboxes too, so Parallel, Apparent
			// Intersection, Tangent and Insertion follow this call even though the user cannot
			// click them.
			checkBoxSnapEndpoint.Checked = b;
			checkBoxSnapMidpoint.Checked = b;
			checkBoxSnapCenter.Checked = b;
			checkBoxSnapNode.Checked = b;
			checkBoxSnapQuadrant.Checked = b;
			checkBoxSnapIntersection.Checked = b;
			checkBoxSnapExtension.Checked = b;
			checkBoxSnapInsertion.Checked = b;
			checkBoxParallel.Checked = b;
			checkBoxApparentIntersection.Checked = b;
			checkBoxNearest.Checked = b;
			checkBoxTangent.Checked = b;
			checkBoxPerpendicular.Checked = b;
		}

		/// <summary>
		/// 將checkBox的值加入ObjectSnapSettings容器裡
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			// BtnOK carries DialogResult.OK, so this handler runs before the dialog closes;
			// clearing first means each tag appears at most once and unchecked modes drop out. The
			// Cancel path never reaches here, so the earlier list stays as it was for the next
			// instance.
			m_sObjectSnapSetting.Clear ();
			if (checkBoxObjectSnapOn.Checked) m_sObjectSnapSetting.Add ("OBJECT_SNAP_ON");
			if (checkBoxObjectSnapTrackingOn.Checked) m_sObjectSnapSetting.Add ("OBJECT_TRACKING_ON");
			if (checkBoxSnapEndpoint.Checked) m_sObjectSnapSetting.Add ("ENDPOINT");
			if (checkBoxSnapMidpoint.Checked) m_sObjectSnapSetting.Add ("MIDPOINT");
			if (checkBoxSnapCenter.Checked) m_sObjectSnapSetting.Add ("CENTER");
			if (checkBoxSnapNode.Checked) m_sObjectSnapSetting.Add ("NODE");
			if (checkBoxSnapQuadrant.Checked) m_sObjectSnapSetting.Add ("QUADRANT");
			if (checkBoxSnapIntersection.Checked)  m_sObjectSnapSetting.Add ("INTERSECTION");
			if (checkBoxSnapExtension.Checked) m_sObjectSnapSetting.Add ("EXTENSION");
			if (checkBoxSnapInsertion.Checked) m_sObjectSnapSetting.Add ("INSEDRTION");
			if (checkBoxPerpendicular.Checked) m_sObjectSnapSetting.Add ("PERPENDICULAR");
			if (checkBoxTangent.Checked) m_sObjectSnapSetting.Add ("TANGENT");
			if (checkBoxNearest.Checked) m_sObjectSnapSetting.Add ("NEAREST");
			if (checkBoxApparentIntersection.Checked) m_sObjectSnapSetting.Add ("APPARENT_INTERSECTION");
			if (checkBoxParallel.Checked) m_sObjectSnapSetting.Add ("PARALLEL");
		}

		/// <summary>
		/// 面板重繪時，用紅框去畫各個預覽圖
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panelEndPoint_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Only the endpoint panel's Paint event is wired up, so all thirteen icons are redrawn
			// each time that panel repaints.
			_DrawPreview ();
		}

		/// <summary>
		/// Gets object snap settings collection.
		/// Form call can check all snap options.
		/// </summary>
		public ArrayList ObjectSnapSettings {get {return m_sObjectSnapSetting;}}


		private void BtnHelp_Click(object sender, System.EventArgs e)
		{		
			// Opens the compiled help file at its keyword index, looking up the given dialog
			// keyword with this form as the parent.
			System.Windows.Forms.Help.ShowHelp(this,"Help\\SelvaTix.chm",System.Windows.Forms.HelpNavigator.KeywordIndex,"Dialogbox Drafting Settings");
		}
	}
}
