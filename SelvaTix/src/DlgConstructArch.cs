/*
 * A modal dialog that collects the parameters of an arc, either as center, radius and begin/end
 * angles or as two corner points of a border rectangle, and previews the result in a small panel.
 * Values live in a static Hashtable shared by all instances: SaveData rebuilds it, and a dialog
 * built with the PointF constructor reloads it through setData. Clicking a Pick button records
 * which point to replace, saves, and closes a modal showing with Abort, Retry or Ignore; the next
 * dialog built with a point then writes that point into the matching fields. UpdateBorder turns
 * the controls into a CArch in panel pixel coordinates, and the panel's Paint handler has
 * DrawPreview draw it, passing the dialog in as IWinForm.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgConstructArch.
	/// </summary>
	public class DlgConstructArch : System.Windows.Forms.Form, IWinForm
	{
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Button BtnPickCenter;
		private System.Windows.Forms.ComboBox ComboBeginAngle;
		private System.Windows.Forms.Label labelBeginAngle;
		private System.Windows.Forms.Label labelBeginAngleGrad;
		private System.Windows.Forms.Label labelEndAngle;
		private System.Windows.Forms.Label labelEndAngleGrad;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonCenterRadius;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radioButtonBorderRectangle;
		private System.Windows.Forms.Button btnPickFirstPoint;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnPickSecondPoint;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.CheckBox chbClockwise;
		private System.Windows.Forms.ComboBox ComboBoxEndAngle;
		private NumBoxLib.NumBox textBoxRadius;
		private NumBoxLib.NumBox textBoxCenterX;
		private NumBoxLib.NumBox textBoxCenterY;
		private NumBoxLib.NumBox textBoxFirstPointX;
		private NumBoxLib.NumBox textBoxSecondPointX;
		private NumBoxLib.NumBox textBoxFirstPointY;
		private NumBoxLib.NumBox textBoxSecondPointY;
		private System.Windows.Forms.Button btnHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Selects which pair of fields setData overwrites with the constructor's point; NULL
		/// overwrites none.
		/// </summary>
		enum DLG_REPEAT_SCHEMA {NULL=0,CENTER_POINT=1,BEGIN_POINT=2,END_POINT=3};
		/// <summary>
		/// A Pick handler sets this just before SaveData stores it, and SaveData resets it to NULL
		/// afterwards.
		/// </summary>
		private DLG_REPEAT_SCHEMA	m_RepeatSchema	=	DLG_REPEAT_SCHEMA.NULL	;

		/// <summary>
		/// Static, so it outlives each dialog and is shared by all of them; it stays empty until
		/// the first successful SaveData.
		/// </summary>
		static private Hashtable	m_htDataSet	=	new Hashtable()	;
		/// <summary>
		/// The preview arc, kept in panel pixels rather than the typed values;
		/// radioButtonCenterRadius_CheckedChanged replaces it whenever that radio changes state.
		/// </summary>
		CArch m_Arch = null;

		/// <summary>
		/// Creates no CArch and does not load the stored table.
		/// </summary>
		public DlgConstructArch()
		{
			InitializeComponent();		
		}

		/// <summary>
		/// The CArch must exist before setData, because setData writes IsCenterRadius on it.
		/// </summary>
		public DlgConstructArch(PointF pt)
		{
			InitializeComponent();		
			m_Arch = new CArch();	
			setData(pt);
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
			BtnPickCenter		= new System.Windows.Forms.Button();
			BtnCancel			= new System.Windows.Forms.Button();
			BtnOK				= new System.Windows.Forms.Button();
			ComboBeginAngle		= new System.Windows.Forms.ComboBox();
			labelBeginAngle		= new System.Windows.Forms.Label();
			labelBeginAngleGrad	= new System.Windows.Forms.Label();
			panelPreview		= new System.Windows.Forms.Panel();
			labelEndAngle		= new System.Windows.Forms.Label();
			labelEndAngleGrad	= new System.Windows.Forms.Label();
			ComboBoxEndAngle	= new System.Windows.Forms.ComboBox();
			groupBox2			= new System.Windows.Forms.GroupBox();
			textBoxCenterX		= new NumBoxLib.NumBox();
			textBoxCenterY		= new NumBoxLib.NumBox();
			textBoxRadius		= new NumBoxLib.NumBox();
			chbClockwise		= new System.Windows.Forms.CheckBox();
			radioButtonCenterRadius = new System.Windows.Forms.RadioButton();
			label1				= new System.Windows.Forms.Label();
			groupBox4			= new System.Windows.Forms.GroupBox();
			textBoxSecondPointY = new NumBoxLib.NumBox();
			textBoxSecondPointX = new NumBoxLib.NumBox();
			textBoxFirstPointY	= new NumBoxLib.NumBox();
			textBoxFirstPointX	= new NumBoxLib.NumBox();
			btnPickSecondPoint	= new System.Windows.Forms.Button();
			label3				= new System.Windows.Forms.Label();
			label2				= new System.Windows.Forms.Label();
			btnPickFirstPoint	= new System.Windows.Forms.Button();
			radioButtonBorderRectangle = new System.Windows.Forms.RadioButton();
			labelX				= new System.Windows.Forms.Label();
			btnHelp				= new System.Windows.Forms.Button();
			groupBox2.SuspendLayout();
			groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnPickCenter
			// 
			BtnPickCenter.DialogResult	= System.Windows.Forms.DialogResult.Abort;
			BtnPickCenter.FlatStyle		= System.Windows.Forms.FlatStyle.System;
			BtnPickCenter.Location		= new System.Drawing.Point(175, 22);
			BtnPickCenter.Name			= "BtnPickCenter";
			BtnPickCenter.Size			= new System.Drawing.Size(48, 23);
			BtnPickCenter.TabIndex		= 10;
			BtnPickCenter.Text			= "Pick >";
			BtnPickCenter.Click			+= new System.EventHandler(this.BtnPickCenter_Click);
			// 
			// BtnCancel
			// 
			BtnCancel.DialogResult		= System.Windows.Forms.DialogResult.Cancel;
			BtnCancel.FlatStyle			= System.Windows.Forms.FlatStyle.System;
			BtnCancel.Location			= new System.Drawing.Point(188, 257);
			BtnCancel.Name				= "BtnCancel";
			BtnCancel.Size				= new System.Drawing.Size(74, 23);
			BtnCancel.TabIndex			= 16;
			BtnCancel.Text				= "&Cancel";
			BtnCancel.Click				+= new System.EventHandler(this.BtnCancel_Click);
			// 
			// BtnOK
			// 
			BtnOK.DialogResult			= System.Windows.Forms.DialogResult.OK;
			BtnOK.FlatStyle				= System.Windows.Forms.FlatStyle.System;
			BtnOK.Location				= new System.Drawing.Point(108, 257);
			BtnOK.Name					= "BtnOK";
			BtnOK.Size					= new System.Drawing.Size(74, 23);
			BtnOK.TabIndex				= 15;
			BtnOK.Text					= "&OK";
			BtnOK.Click					+= new System.EventHandler(this.BtnOK_Click);
			// 
			// ComboBeginAngle
			// 
			ComboBeginAngle.Items.AddRange(new object[] {"0","15",
															"30","45",
															"60","75",
															"90","105",
															"120","135",
															"150","165",
															"180","195",
															"210","225",
															"240","255",
															"270","285",
															"300","315",
															"330","345",
															"360"});
			ComboBeginAngle.Location	= new System.Drawing.Point(50, 77);
			ComboBeginAngle.Name		= "ComboBeginAngle";
			ComboBeginAngle.Size		= new System.Drawing.Size(76, 21);
			ComboBeginAngle.TabIndex	= 13;
			ComboBeginAngle.Text		= "0";
			ComboBeginAngle.Validating	+= new System.ComponentModel.CancelEventHandler(this.ComboNumValidate);
			ComboBeginAngle.SelectedIndexChanged += new System.EventHandler(this.ComboBeginAngle_SelectedIndexChanged);
			// 
			// labelBeginAngle
			// 
			labelBeginAngle.Location	= new System.Drawing.Point(8, 80);
			labelBeginAngle.Name		= "labelBeginAngle";
			labelBeginAngle.Size		= new System.Drawing.Size(46, 16);
			labelBeginAngle.TabIndex	= 21;
			labelBeginAngle.Text		= "Begin:";
			// 
			// labelBeginAngleGrad
			// 
			labelBeginAngleGrad.Location = new System.Drawing.Point(128, 80);
			labelBeginAngleGrad.Name	= "labelBeginAngleGrad";
			labelBeginAngleGrad.Size	= new System.Drawing.Size(46, 16);
			labelBeginAngleGrad.TabIndex = 31;
			labelBeginAngleGrad.Text	= "Degree";
			// 
			// panelPreview
			// 
			panelPreview.BackColor		= System.Drawing.SystemColors.ControlLight;
			panelPreview.BorderStyle	= System.Windows.Forms.BorderStyle.Fixed3D;
			panelPreview.Location		= new System.Drawing.Point(211, 8);
			panelPreview.Name			= "panelPreview";
			panelPreview.Size			= new System.Drawing.Size(128, 128);
			panelPreview.TabIndex		= 33;
			panelPreview.Paint			+= new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// labelEndAngle
			// 
			labelEndAngle.Location		= new System.Drawing.Point(177, 80);
			labelEndAngle.Name			= "labelEndAngle";
			labelEndAngle.Size			= new System.Drawing.Size(31, 16);
			labelEndAngle.TabIndex		= 41;
			labelEndAngle.Text			= "End:";
			// 
			// labelEndAngleGrad
			// 
			labelEndAngleGrad.Location	= new System.Drawing.Point(289, 80);
			labelEndAngleGrad.Name		= "labelEndAngleGrad";
			labelEndAngleGrad.Size		= new System.Drawing.Size(42, 16);
			labelEndAngleGrad.TabIndex	= 42;
			labelEndAngleGrad.Text		= "Degree";
			// 
			// ComboBoxEndAngle
			// 
			ComboBoxEndAngle.Items.AddRange(new object[] {"0","15",
															"30","45",
															"60","75",
															"90","105",
															"120","135",
															"150","165",
															"180","195",
															"210","225",
															"240","255",
															"270","285",
															"300","315",
															"330","345",
															"360"});
			ComboBoxEndAngle.Location	= new System.Drawing.Point(209, 77);
			ComboBoxEndAngle.Name		= "ComboBoxEndAngle";
			ComboBoxEndAngle.Size		= new System.Drawing.Size(76, 21);
			ComboBoxEndAngle.TabIndex	= 14;
			ComboBoxEndAngle.Text		= "90";
			ComboBoxEndAngle.Validating += new System.ComponentModel.CancelEventHandler(this.ComboNumValidate);
			ComboBoxEndAngle.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEndAngle_SelectedIndexChanged);
			ComboBoxEndAngle.KeyUp		+= new System.Windows.Forms.KeyEventHandler(this.ComboBoxEndAngle_KeyUp);

			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.textBoxCenterX);
			groupBox2.Controls.Add(this.textBoxCenterY);
			groupBox2.Controls.Add(this.textBoxRadius);
			groupBox2.Controls.Add(this.chbClockwise);
			groupBox2.Controls.Add(BtnPickCenter);
			groupBox2.Controls.Add(this.radioButtonCenterRadius);
			groupBox2.Controls.Add(this.label1);
			groupBox2.Controls.Add(ComboBeginAngle);
			groupBox2.Controls.Add(labelBeginAngle);
			groupBox2.Controls.Add(labelBeginAngleGrad);
			groupBox2.Controls.Add(labelEndAngleGrad);
			groupBox2.Controls.Add(labelEndAngle);
			groupBox2.Controls.Add(ComboBoxEndAngle);
			groupBox2.Location			= new System.Drawing.Point(8, 141);
			groupBox2.Name				= "groupBox2";
			groupBox2.Size				= new System.Drawing.Size(333, 107);
			groupBox2.TabIndex			= 45;
			groupBox2.TabStop			= false;
			// 
			// textBoxCenterX
			// 
			this.textBoxCenterX.Location		= new System.Drawing.Point(51, 24);
			this.textBoxCenterX.Name			= "textBoxCenterX";
			this.textBoxCenterX.Size			= new System.Drawing.Size(56, 20);
			this.textBoxCenterX.TabIndex		= 8;
			this.textBoxCenterX.Text			= "0.0";
			// 
			// textBoxCenterY
			// 
			this.textBoxCenterY.Location		= new System.Drawing.Point(112, 24);
			this.textBoxCenterY.Name			= "textBoxCenterY";
			this.textBoxCenterY.Size			= new System.Drawing.Size(56, 20);
			this.textBoxCenterY.TabIndex		= 9;
			this.textBoxCenterY.Text			= "0.0";
			// 
			// textBoxRadius
			// 
			this.textBoxRadius.Location			= new System.Drawing.Point(271, 24);
			this.textBoxRadius.Name				= "textBoxRadius";
			this.textBoxRadius.Size				= new System.Drawing.Size(56, 20);
			this.textBoxRadius.TabIndex			= 11;
			this.textBoxRadius.Text				= "100.0";
			// 
			// chbClockwise
			// 
			chbClockwise.Checked				= true;
			chbClockwise.CheckState				= System.Windows.Forms.CheckState.Checked;
			chbClockwise.Location				= new System.Drawing.Point(12, 49);
			chbClockwise.Name					= "chbClockwise";
			chbClockwise.Size					= new System.Drawing.Size(166, 24);
			chbClockwise.TabIndex				= 12;
			chbClockwise.Text					= "Is Angle Clockwise";
			chbClockwise.CheckedChanged			+= new System.EventHandler(this.chbClockwise_CheckedChanged_1);
			// 
			// radioButtonCenterRadius
			// 
			radioButtonCenterRadius.Checked		= true;
			radioButtonCenterRadius.Location	= new System.Drawing.Point(13, -2);
			radioButtonCenterRadius.Name		= "radioButtonCenterRadius";
			radioButtonCenterRadius.Size		= new System.Drawing.Size(104, 20);
			radioButtonCenterRadius.TabIndex	= 7;
			radioButtonCenterRadius.TabStop		= true;
			radioButtonCenterRadius.Text		= "Center/Radius";
			radioButtonCenterRadius.Click		+= new System.EventHandler(this.radioButtonCenterRadius_Click);
			radioButtonCenterRadius.CheckedChanged += new System.EventHandler(this.radioButtonCenterRadius_CheckedChanged);
			// 
			// label1
			// 
			label1.ForeColor		= System.Drawing.SystemColors.InfoText;
			label1.Location			= new System.Drawing.Point(228, 27);
			label1.Name				= "label1";
			label1.Size				= new System.Drawing.Size(40, 16);
			label1.TabIndex			= 48;
			label1.Text				= "Radius:";
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.textBoxSecondPointY);
			groupBox4.Controls.Add(this.textBoxSecondPointX);
			groupBox4.Controls.Add(this.textBoxFirstPointY);
			groupBox4.Controls.Add(this.textBoxFirstPointX);
			groupBox4.Controls.Add(this.btnPickSecondPoint);
			groupBox4.Controls.Add(this.label3);
			groupBox4.Controls.Add(this.label2);
			groupBox4.Controls.Add(this.btnPickFirstPoint);
			groupBox4.Controls.Add(this.radioButtonBorderRectangle);
			groupBox4.Location			= new System.Drawing.Point(8, 8);
			groupBox4.Name				= "groupBox4";
			groupBox4.Size				= new System.Drawing.Size(193, 121);
			groupBox4.TabIndex			= 47;
			groupBox4.TabStop			= false;
			// 
			// textBoxSecondPointY
			// 
			this.textBoxSecondPointY.Enabled	= false;
			this.textBoxSecondPointY.Location	= new System.Drawing.Point(74, 87);
			this.textBoxSecondPointY.Name		= "textBoxSecondPointY";
			this.textBoxSecondPointY.Size		= new System.Drawing.Size(56, 20);
			this.textBoxSecondPointY.TabIndex	= 5;
			this.textBoxSecondPointY.Text		= "0.0";
			// 
			// textBoxSecondPointX
			// 
			this.textBoxSecondPointX.Enabled	= false;
			this.textBoxSecondPointX.Location	= new System.Drawing.Point(10, 87);
			this.textBoxSecondPointX.Name		= "textBoxSecondPointX";
			this.textBoxSecondPointX.Size		= new System.Drawing.Size(56, 20);
			this.textBoxSecondPointX.TabIndex	= 4;
			this.textBoxSecondPointX.Text		= "0.0";
			// 
			// textBoxFirstPointY
			// 
			this.textBoxFirstPointY.Enabled		= false;
			this.textBoxFirstPointY.Location	= new System.Drawing.Point(74, 40);
			this.textBoxFirstPointY.Name		= "textBoxFirstPointY";
			this.textBoxFirstPointY.Size		= new System.Drawing.Size(56, 20);
			this.textBoxFirstPointY.TabIndex	= 2;
			this.textBoxFirstPointY.Text		= "0.0";

			// 
			// textBoxFirstPointX
			// 
			this.textBoxFirstPointX.Enabled		= false;
			this.textBoxFirstPointX.Location	= new System.Drawing.Point(9, 40);
			this.textBoxFirstPointX.Name		= "textBoxFirstPointX";	
			this.textBoxFirstPointX.Size		= new System.Drawing.Size(56, 20);
			this.textBoxFirstPointX.TabIndex	= 1;
			this.textBoxFirstPointX.Text		= "0.0";
		
			// 
			// btnPickSecondPoint
			// 
			btnPickSecondPoint.DialogResult		= System.Windows.Forms.DialogResult.Ignore;
			btnPickSecondPoint.Enabled			= false;
			btnPickSecondPoint.FlatStyle		= System.Windows.Forms.FlatStyle.System;
			btnPickSecondPoint.Location			= new System.Drawing.Point(136, 85);
			btnPickSecondPoint.Name				= "btnPickSecondPoint";
			btnPickSecondPoint.Size				= new System.Drawing.Size(48, 23);
			btnPickSecondPoint.TabIndex			= 6;
			btnPickSecondPoint.Text				= "Pick >";
			btnPickSecondPoint.Click			+= new System.EventHandler(this.btnPickSecondPoint_Click);
			// 
			// label3
			// 
			label3.Location			= new System.Drawing.Point(6, 69);
			label3.Name				= "label3";
			label3.Size				= new System.Drawing.Size(100, 19);
			label3.TabIndex			= 3;
			label3.Text				= "Second Point:";
			// 
			// label2
			// 
			label2.Location			= new System.Drawing.Point(7, 21);
			label2.Name				= "label2";
			label2.Size				= new System.Drawing.Size(100, 19);
			label2.TabIndex			= 2;
			label2.Text				= "First Point:";
			// 
			// btnPickFirstPoint
			// 
			btnPickFirstPoint.DialogResult		= System.Windows.Forms.DialogResult.Retry;
			btnPickFirstPoint.Enabled			= false;
			btnPickFirstPoint.FlatStyle			= System.Windows.Forms.FlatStyle.System;
			btnPickFirstPoint.Location			= new System.Drawing.Point(136, 38);
			btnPickFirstPoint.Name				= "btnPickFirstPoint";
			btnPickFirstPoint.Size				= new System.Drawing.Size(48, 23);
			btnPickFirstPoint.TabIndex			= 3;
			btnPickFirstPoint.Text				= "Pick >";
			btnPickFirstPoint.Click				+= new System.EventHandler(this.btnPickFirstPoint_Click);
			// 
			// radioButtonBorderRectangle
			// 
			radioButtonBorderRectangle.Location	= new System.Drawing.Point(13, -5);
			radioButtonBorderRectangle.Name		= "radioButtonBorderRectangle";
			radioButtonBorderRectangle.Size		= new System.Drawing.Size(112, 24);
			radioButtonBorderRectangle.TabIndex	= 0;
			radioButtonBorderRectangle.Text		= "Border Rectangle";
			radioButtonBorderRectangle.Click	+= new System.EventHandler(this.radioButtonBorderRectangle_Click);
			// 
			// labelX
			// 
			labelX.ForeColor		= System.Drawing.SystemColors.InfoText;
			labelX.Location			= new System.Drawing.Point(15, 168);
			labelX.Name				= "labelX";
			labelX.Size				= new System.Drawing.Size(41, 16);
			labelX.TabIndex			= 38;
			labelX.Text				= "Center:";	
			// 
			// btnHelp
			// 
			btnHelp.FlatStyle		= System.Windows.Forms.FlatStyle.System;
			btnHelp.Location		= new System.Drawing.Point(268, 257);
			btnHelp.Name			= "btnHelp";
			btnHelp.Size			= new System.Drawing.Size(74, 23);
			btnHelp.TabIndex		= 17;
			btnHelp.Text			= "&Help";
			btnHelp.Click			+= new System.EventHandler(this.btnHelp_Click);
			// 
			// DlgConstructArch
			// 
			AcceptButton			= BtnOK;
			AutoScaleBaseSize		= new System.Drawing.Size(5, 13);
			CancelButton			= BtnCancel;
			ClientSize				= new System.Drawing.Size(350, 288);
			this.Controls.Add(btnHelp);
			this.Controls.Add(groupBox4);
			this.Controls.Add(labelX);
			this.Controls.Add(BtnCancel);
			this.Controls.Add(BtnOK);
			this.Controls.Add(panelPreview);
			this.Controls.Add(groupBox2);
			FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			HelpButton				= true;
			Name					= "DlgConstructArch";
			ShowInTaskbar			= false;
			StartPosition			= System.Windows.Forms.FormStartPosition.CenterParent;
			Text					= "Construct Arch";
			Load					+= new System.EventHandler(this.DlgConstructArch_Load);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The click handler ignores its arguments, so calling it with nulls just applies
		/// border-rectangle mode if neither radio is checked.
		/// </summary>
		private void DlgConstructArch_Load(object sender, System.EventArgs e)
		{
			if (!radioButtonCenterRadius.Checked && !radioButtonBorderRectangle.Checked)
			{
				radioButtonBorderRectangle_Click(null, null);
			}
			// SaveData always writes both angle keys together; after setData this repeats the same
			// text.
			if (m_htDataSet.Contains("BEGIN_ANGLE") && m_htDataSet.Contains("END_ANGLE"))
			{
				ComboBeginAngle.Text = ((Single)(m_htDataSet["BEGIN_ANGLE"])).ToString();
				ComboBoxEndAngle.Text = ((Single)(m_htDataSet["END_ANGLE"])).ToString();
			}
			// Rebuilding here uses the panel's size once the form is loading.
			UpdateBorder();
			panelPreview.Invalidate();
		}

		/// <summary>
		/// Returns the shared table itself, so changes made through it reach the next dialog.
		/// </summary>
		public Hashtable getData()
		{
			return m_htDataSet;
		}

		/// <summary>
		/// If there is data in m_htDataSet,the data should be used as default data values.
		/// </summary>
		/// <param name="pt"></param>
		private void setData(PointF pt)
		{
			// An empty table leaves the designer defaults in place.
			if ( m_htDataSet.Count == 0 ) return;

			// A non-empty table must hold every key SaveData writes, with the same types; a
			// missing key unboxes null and throws. Setting the radio's Checked raises its
			// CheckedChanged handler when the value changes.
			m_Arch.IsCenterRadius							= radioButtonCenterRadius.Checked				= (bool)m_htDataSet["CENTER_RADIUS"];
			radioButtonBorderRectangle.Checked				= !radioButtonCenterRadius.Checked;
			SetShowHideGroup();

			this.textBoxCenterX.Text						= ((PointF)m_htDataSet["CENTER_POINT"]).X.ToString();
			this.textBoxCenterY.Text						= ((PointF)m_htDataSet["CENTER_POINT"]).Y.ToString();
			this.textBoxRadius.Text							= ((Single)m_htDataSet["RADIUS_LENGTH"]).ToString();
			this.textBoxFirstPointX.Text					= ((PointF)m_htDataSet["BEGIN_POINT"]).X.ToString();
			this.textBoxFirstPointY.Text					= ((PointF)m_htDataSet["BEGIN_POINT"]).Y.ToString();

			this.textBoxSecondPointX.Text					= ((PointF)m_htDataSet["END_POINT"]).X.ToString();
			this.textBoxSecondPointY.Text					= ((PointF)m_htDataSet["END_POINT"]).Y.ToString();

			this.chbClockwise.Checked						= (bool)m_htDataSet["CLOCKWISE"];
			this.ComboBeginAngle.Text						= ((Single)m_htDataSet["BEGIN_ANGLE"]).ToString();
			this.ComboBoxEndAngle.Text						= ((Single)m_htDataSet["END_ANGLE"]).ToString();

			// Example: if the last close came from BtnPickCenter, the schema is CENTER_POINT, so
			// pt replaces only the center fields and all other saved values stay.
			m_RepeatSchema									= (DLG_REPEAT_SCHEMA)m_htDataSet["DLG_REPEAT_SCHEMA"]	;

			if (m_RepeatSchema == DLG_REPEAT_SCHEMA.CENTER_POINT) 
			{
				this.textBoxCenterX.Text					= pt.X.ToString();
				this.textBoxCenterY.Text					= pt.Y.ToString()	;
			}
			else if (m_RepeatSchema == DLG_REPEAT_SCHEMA.BEGIN_POINT) 
			{
				this.textBoxFirstPointX.Text				= pt.X.ToString();
				this.textBoxFirstPointY.Text				= pt.Y.ToString();
			}
			else if (m_RepeatSchema == DLG_REPEAT_SCHEMA.END_POINT)
			{
				this.textBoxSecondPointX.Text				= pt.X.ToString();
				this.textBoxSecondPointY.Text				= pt.Y.ToString();
			}
			
			UpdateBorder();
		}

		private void SaveData()
		{
			// The whole table is rebuilt, so every key setData reads is written again. Every text
			// is parsed before the table is cleared; if one does not parse, the table is left as it
			// was and the dialog stays open.
			PointF centerPoint, beginPoint, endPoint;
			float radius, beginAngle, endAngle;
			try
			{
				centerPoint = new PointF(float.Parse(this.textBoxCenterX.Text),float.Parse(this.textBoxCenterY.Text));
				radius = float.Parse(this.textBoxRadius.Text);
				beginAngle = float.Parse(ComboBeginAngle.Text);
				endAngle = float.Parse(ComboBoxEndAngle.Text);
				beginPoint = new PointF(float.Parse(this.textBoxFirstPointX.Text),float.Parse(this.textBoxFirstPointY.Text));
				endPoint = new PointF(float.Parse(this.textBoxSecondPointX.Text),float.Parse(this.textBoxSecondPointY.Text));
			}
			catch(System.Exception ex)
			{
				DialogResult = DialogResult.None;
				string ss = ex.ToString();
				return;
			}
			m_htDataSet.Clear();
			m_htDataSet.Add("CENTER_RADIUS",radioButtonCenterRadius.Checked);
			m_htDataSet.Add("CENTER_POINT",centerPoint);
			m_htDataSet.Add("RADIUS_LENGTH",radius);
			m_htDataSet.Add("CLOCKWISE",this.chbClockwise.Checked);
			m_htDataSet.Add("BEGIN_ANGLE",beginAngle);
			m_htDataSet.Add("END_ANGLE",endAngle);

			m_htDataSet.Add("BEGIN_POINT",beginPoint);		
			m_htDataSet.Add("END_POINT",endPoint);

			// The stored schema is what setData reads next time; clearing the field afterwards
			// keeps a later save from this instance from repeating it.
			m_htDataSet.Add("DLG_REPEAT_SCHEMA",m_RepeatSchema);
			m_RepeatSchema = DLG_REPEAT_SCHEMA.NULL;
		}

		/// <summary>
		/// Builds a fresh table in panel pixels, not the typed values. Rectangle mode keeps only
		/// the direction and aspect ratio of the two points, stretched to fill the panel. Center
		/// mode keeps only the angles and direction and centers a circle in the panel.
		/// </summary>
		private void UpdateBorder()
		{
			bool bIsCenterRadius = radioButtonCenterRadius.Checked;
			float w = (float)this.panelPreview.ClientRectangle.Width;
			float h = (float)this.panelPreview.ClientRectangle.Height;
			Hashtable htDataSet = new Hashtable();					
			htDataSet["CENTER_RADIUS"] = bIsCenterRadius;

			try
			{
				if (!bIsCenterRadius)
				{
					float ax = float.Parse(this.textBoxFirstPointX.Text);
					float ay = float.Parse(this.textBoxFirstPointY.Text);
					float bx = float.Parse(this.textBoxSecondPointX.Text);
					float by = float.Parse(this.textBoxSecondPointY.Text);
					
					float dx = System.Math.Abs((ax - bx));
					float dy = System.Math.Abs((ay - by));				
					// A zero width or height returns early, so m_Arch keeps its previous shape.
					if (dx == 0 || dy == 0)
						return;

					// Wider than tall: the points span the full width, and the height is scaled by
					// k = dy/dx and centered vertically. Example with w=h=120, A=(0,0),
					// B=(200,100): k=0.5, ay<by, so by=(120-60)/2=30 and ay=90, giving A=(0,90)
					// and B=(120,30). The vertical order of the points is flipped.
					if (dx >= dy)
					{
						float k = dy / dx;
						if (ax <= bx)
						{
							ax = 0.0f;
							bx = w;
							if (ay >= by)
							{
								// The point with the larger y gets the small top margin; this is
								// the same flip.
								ay = (h - (h * k)) / 2;
								by = h - ay;
							}
							else
							{
								by = (h - (h * k)) / 2;
								ay = h - by;
							}
						}
						else
						{
							// A lies right of B, so A takes the right edge.
							ax = w;
							bx = 0;
							if (ay <= by)
							{
								by = (h - (h * k)) / 2;
								ay = h - by;
							}
							else
							{
								ay = (h - (h * k)) / 2;
								by = h - ay;
							}
						}
					}
					else
					{
						// Taller than wide: full height, with the width scaled by k = dx/dy and
						// centered. Example with w=h=120, A=(0,100), B=(50,0): k=0.5, ax=30,
						// bx=90, ay=0, by=120.
						float k = dx / dy;
						if (ax <= bx)
						{
							if (ay >= by)
							{
								ax = (w - (w * k)) / 2;
								bx = w - ax;
								ay = 0.0f;
								by = h;
							}
							else
							{//ay < by
								ax = (w - (w * k)) / 2;
								bx = w - ax;
								ay = h;
								by = 0.0f;
							}
						}
						else
						{//ax > bx
							if (ay >= by)
							{
								bx = (w - (w * k)) / 2;
								ax = w - bx;
								ay = 0.0f;
								by = h;
							}
							else
							{//ay < by
								bx = (w - (w * k)) / 2;
								ax = w - bx;
								ay = h;
								by = 0.0f;
							}
						}
					}
					// Only CENTER_RADIUS and the two points are set in this mode.
					htDataSet["BEGIN_POINT"] = new PointF(ax, ay);
					htDataSet["END_POINT"] = new PointF(bx, by);
					m_Arch.SetData(htDataSet);
				}
				else
				{
					htDataSet["CLOCKWISE"] = chbClockwise.Checked;
					htDataSet["BEGIN_ANGLE"] = Single.Parse(ComboBeginAngle.Text);
					htDataSet["END_ANGLE"] = Single.Parse(ComboBoxEndAngle.Text); 
					// The typed radius and center are not used; the preview circle almost fills
					// the panel. Example: w=h=120 gives radius 58 at (60,60).
					htDataSet["RADIUS_LENGTH"] = w / 2 - 2.0f;
					htDataSet["CENTER_POINT"] = new PointF(w / 2, h / 2);
					m_Arch.SetData(htDataSet);
				}
			}
			catch( Exception e )
			{
				// A parse failure, such as a half-typed angle, is passed to Log with the active
				// view and leaves m_Arch unchanged.
				Log l = new Log();
				l.DoException(MainForm.m_MainFoorm.GetActiveView(), e);				
			}				
		}

		private void DrawPreview()
		{
			// An empty bounding rect, e.g. right after m_Arch is replaced, skips drawing the arc.
			if (m_Arch.BoundingRect.Width > 0 && m_Arch.BoundingRect.Height > 0)
			{
				m_Arch.DrawGraph(this);
			} 

			if (radioButtonCenterRadius.Checked)
			{
				using (Graphics pDC = panelPreview.CreateGraphics())
				{
					// A pen of width 0 draws one-pixel lines in GDI+. The cross is two 4-pixel
					// strokes through the panel center, e.g. (62,64)-(66,64) and (64,62)-(64,66)
					// for a 128-pixel panel.
					Pen pen = new Pen(System.Drawing.Color.Red, 0.0f);

					Point CenterPoint = new Point(panelPreview.Width / 2, panelPreview.Height / 2);
					System.Drawing.Point[] alignment_lines = new System.Drawing.Point[2];
					alignment_lines[0] = CenterPoint;
					alignment_lines[0].X -= 2;
					alignment_lines[1] = CenterPoint;
					alignment_lines[1].X += 2;
					pDC.DrawLines(pen, alignment_lines);			
					alignment_lines[0] = CenterPoint;
					alignment_lines[0].Y -= 2;
					alignment_lines[1] = CenterPoint;
					alignment_lines[1].Y += 2;
					pDC.DrawLines(pen, alignment_lines);			
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// e.Graphics is not used; drawing goes through CreateGraphics in DrawPreview and
		/// GetGraphics.
		/// </summary>
		private void panel_Paint(object sender, PaintEventArgs e)
		{
			DrawPreview();
		}

		private void chbClockwise_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateBorder();
			panelPreview.Invalidate();		
		}
	
		/// <summary>
		/// Enables OK only while both center coordinates parse; on failure it returns focus to the
		/// X box and disables OK.
		/// </summary>
		private void textBoxCenterX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				float.Parse(textBoxCenterX.Text);
				float.Parse(textBoxCenterY.Text);
				BtnOK.Enabled = true;
			}
			catch( Exception ee )
			{
				string ss = ee.ToString();
				textBoxCenterX.Focus();
				BtnOK.Enabled = false;
			}	

			UpdateBorder();
			panelPreview.Invalidate();
		}

		private void textBoxCenterY_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				float.Parse(textBoxCenterX.Text);
				float.Parse(textBoxCenterY.Text);
				BtnOK.Enabled = true;
			}
			catch( Exception ee )
			{
				string ss = ee.ToString();
				textBoxCenterY.Focus();
				BtnOK.Enabled = false;
			}	

			UpdateBorder();
			panelPreview.Invalidate();
		}

		/// <summary>
		/// The two radios sit in different group boxes, so Windows Forms does not make them
		/// exclusive; each click handler sets the other radio by hand.
		/// </summary>
		private void radioButtonCenterRadius_Click(object sender, System.EventArgs e)
		{						
			radioButtonBorderRectangle.Checked			= !radioButtonCenterRadius.Checked;

			m_Arch.IsCenterRadius = radioButtonCenterRadius.Checked;

			SetShowHideGroup();
			panelPreview.Invalidate();	
		}

		private void radioButtonBorderRectangle_Click(object sender, System.EventArgs e)
		{
			radioButtonCenterRadius.Checked				= !radioButtonBorderRectangle.Checked;

			m_Arch.IsCenterRadius						= radioButtonCenterRadius.Checked;
			SetShowHideGroup();
			panelPreview.Invalidate();	
		}

		/// <summary>
		/// Enables only the inputs of the active mode. The center/radius radio is the single source
		/// checked here.
		/// </summary>
		private void SetShowHideGroup()
		{
			bool b							= radioButtonCenterRadius.Checked;			
			textBoxCenterX.Enabled			= b;
			textBoxCenterY.Enabled			= b;
			BtnPickCenter.Enabled			= b;
			textBoxRadius.Enabled			= b;
			chbClockwise.Enabled			= b;
			ComboBeginAngle.Enabled			= b;
			ComboBoxEndAngle.Enabled		= b;

			textBoxFirstPointX.Enabled		= !b;
			textBoxFirstPointY.Enabled		= !b;
			btnPickFirstPoint.Enabled		= !b;
			textBoxSecondPointX.Enabled		= !b;
			textBoxSecondPointY.Enabled		= !b;
			btnPickSecondPoint.Enabled		= !b;

			panelPreview.Invalidate();
		}
	
		/// <summary>
		/// A failed save sets DialogResult to None and keeps the dialog open; otherwise the
		/// button's Abort result closes it with CENTER_POINT stored.
		/// </summary>
		private void BtnPickCenter_Click(object sender, System.EventArgs e)
		{
			m_RepeatSchema = DLG_REPEAT_SCHEMA.CENTER_POINT;			
			SaveData();					
		}
	
		/// <summary>
		/// Same sequence as BtnPickCenter_Click, with Retry and BEGIN_POINT.
		/// </summary>
		private void btnPickFirstPoint_Click(object sender, System.EventArgs e)
		{
			m_RepeatSchema = DLG_REPEAT_SCHEMA.BEGIN_POINT;			
			SaveData();											
		}
	
		/// <summary>
		/// Same sequence, with Ignore and END_POINT.
		/// </summary>
		private void btnPickSecondPoint_Click(object sender, System.EventArgs e)
		{	
			m_RepeatSchema = DLG_REPEAT_SCHEMA.END_POINT;			
			SaveData();							
		}

		private void ComboBeginAngle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateBorder();
			panelPreview.Invalidate();
		}

		private void ComboBoxEndAngle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateBorder();
			panelPreview.Invalidate();
		}

		/// <summary>
		/// Each rejected check sets DialogResult to None so that BtnOK's OK result does not close
		/// the dialog. After the empty-rectangle message and the angle-range message no return
		/// follows, so the later checks and SaveData still run.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			if (radioButtonCenterRadius.Checked)
			{
				try 
				{
					// A radius of "0" or "0.0" is rejected; a negative radius passes this test.
					if (float.Parse(this.textBoxRadius.Text) == 0.0f)
					{
						CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();

						DialogResult = DialogResult.None;
						view.SetStatusInfo("Radius can not be \"0\"", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
						
					// Parsed floats are compared, so "90" and "90.0" count as the same angle.
					if (float.Parse(this.ComboBeginAngle.Text) == float.Parse(this.ComboBoxEndAngle.Text))
					{
						CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
					
						DialogResult = DialogResult.None;
						view.SetStatusInfo("Begin and End angle can not be the same", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;						
					}
				}
				catch(System.Exception ex) 
				{
					DialogResult = DialogResult.None;
					string ss = ex.ToString();
					return;
				}
			}			
			else
			{
				try 
				{
					float ax = float.Parse(this.textBoxFirstPointX.Text);
					float ay = float.Parse(this.textBoxFirstPointY.Text);
					
					float bx = float.Parse(this.textBoxSecondPointX.Text);
					float by = float.Parse(this.textBoxSecondPointY.Text);

					PointF first = new PointF(ax, ay);
					PointF second = new PointF(bx, by);
					// Points less than 1.0 apart, as measured by Utilities.DistanceOfTwoPoints,
					// count as an empty rectangle.
					if (Utilities.DistanceOfTwoPoints(first, second, false) < 1.0)
					{
						CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
					
						view.SetStatusInfo("Rectangle is empty", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						DialogResult = DialogResult.None;						
					}
				}
				catch(System.Exception ex) 
				{
					DialogResult = DialogResult.None;
					string ss = ex.ToString();
					return;
				}
			}

			float beginAngle = float.Parse(ComboBeginAngle.Text);
			float endAngle = float.Parse(ComboBoxEndAngle.Text);
			// The bounds are inclusive: 360 and -360 pass, 361 fails. The list holds only 0 to
			// 360, but any text can be typed.
			if (beginAngle < -360 || beginAngle > 360 || endAngle < -360 || endAngle > 360)
			{
				CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
				view.SetStatusInfo("Angle must be between -360 and +360 grad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				DialogResult = DialogResult.None;						
			}
			//------------------------------------------------------------------------------------
			// IMPORTANT: DialogResult.OK will close current dialogbox automatically!!!
			// There for you must compute and pick all neded data before close.
			//------------------------------------------------------------------------------------
			m_RepeatSchema = DLG_REPEAT_SCHEMA.NULL;
			SaveData();				
		}

		/// <summary>
		/// Clears the stored schema so the next dialog built with a point does not overwrite any
		/// field; the other stored values stay.
		/// </summary>
		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			if ( m_htDataSet.Contains("DLG_REPEAT_SCHEMA") == true )
			{
				m_htDataSet["DLG_REPEAT_SCHEMA"] = DLG_REPEAT_SCHEMA.NULL;
			}
			m_RepeatSchema = DLG_REPEAT_SCHEMA.NULL;
		}

		private void chbClockwise_CheckedChanged_1(object sender, System.EventArgs e)
		{
			UpdateBorder();
			panelPreview.Invalidate();
		}

		private void ComboBoxEndAngle_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateBorder();
			panelPreview.Invalidate();
		}

		private void radioButtonCenterRadius_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both checking and unchecking, so each switch of mode starts
			// from a fresh arc.
			m_Arch = new CArch();
		
			UpdateBorder();
			panelPreview.Invalidate();
		}

		/// <summary>
		/// Tools.CData decides validity; a cancelled Validating keeps focus in the combo and shows
		/// the status message, and a valid value refreshes the preview.
		/// </summary>
		private void ComboNumValidate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Tools.CData data = new Tools.CData();
			data.ValidatingNumCombobox(sender, e);
			if (e.Cancel)
			{
				MainForm.m_MainFoorm.SetStatusInfo("Combobox import must be a float number", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
			}
			else
			{
				UpdateBorder();
				panelPreview.Invalidate();
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Construct Arch");
		}

		#region IWinForm Member

		/// <summary>
		/// Each call creates a new Graphics for the panel that the receiver must dispose.
		/// </summary>
		public Graphics GetGraphics()
		{
			Graphics g = this.panelPreview.CreateGraphics();
				
			return g;
		}

		/// <summary>
		/// Always returns an empty point, and the array overloads below leave their arrays
		/// unchanged; UpdateBorder already stores panel coordinates in the arc.
		/// </summary>
		public Point World2PagePoint(Point point)
		{
			return new Point(); 
		}
		
		void IWinForm.World2PagePoint(ref Point[] points)
		{
		}

		public void World2PagePointF(ref PointF[] points)
		{
		}

		/// <summary>
		/// Maps the arc's bounds into the panel client area inset by one pixel, letterboxed in
		/// rectangle mode to keep the aspect ratio. Example: client 120x120 gives 118x118 at (1,1);
		/// a 300x100 rect has ratio 3, so the height becomes 39.33 at Y=40.33, rounded to
		/// (1,40,118,39).
		/// </summary>
		public Rectangle World2PageRect(Rectangle rect)
		{
			// A width or height under one pixel shows a status message and returns an empty
			// Rectangle.
			if (rect.Width < 1.0f || rect.Height < 1.0f )
			{
				CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
				view.SetStatusInfo("Error in World2PageRect(): Bordery rectangle too small", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
				return new Rectangle();
			}

			RectangleF rectF = panelPreview.ClientRectangle;
			
			// Draw a little border inside the control
			rectF.Height -= 2;
			rectF.Width -= 2;
			rectF.X += 1;
			rectF.Y += 1;

			if ( radioButtonBorderRectangle.Checked )
			{
				// Since we need equal scale ratios, we adjust our dimensions appropriately.
				float ratio = (float)rect.Width / rect.Height;
				if (ratio > 1)
				{
					float oldHeight = rectF.Height;
					rectF.Height /= ratio;
					rectF.Y += (oldHeight - rectF.Height) / 2;
				}
				else
				{
					float oldWidth = rectF.Width;
					rectF.Width *= ratio;
					rectF.X += (oldWidth - rectF.Width) / 2;
				}
			}
			return System.Drawing.Rectangle.Round(rectF);
		}

		/// <summary>
		/// The preview has a fixed scale of 1.
		/// </summary>
		public float GetZoomFactor()
		{
			return 1.0f;
		}

		#endregion
	}
}
