/*
 * A modal Windows Forms dialog that lets the user pick a block file from the working directory,
 * preview it, and set the base point, scale, rotation and explode options for inserting it.
 * Construction lists the *.hwc files, which selects the first one and loads it through the
 * document into m_Block, then restores the settings kept from the previous dialog. The preview
 * panel is painted by m_Block drawing itself through this dialog's IWinForm methods, which map
 * block coordinates to panel pixels. When the dialog closes, every setting is written into a
 * static table that the caller reads through getReturnData. The checkbox handlers enable or
 * disable the typed fields whenever a value is to be picked on screen instead.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace SelvaTix
{
	/// <summary>
	/// Acts as the drawing surface handed to the block's DrawGraph. Only the PointF-array transform
	/// and the zoom factor scale anything; the other IWinForm members pass values through
	/// unchanged.
	/// </summary>
	public class DlgInsertBlock : System.Windows.Forms.Form, IWinForm
	{
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.ComboBox ComboBlockName;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.GroupBox groupBoxBasePoint;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.CheckBox checkBoxExplode;
		private System.Windows.Forms.GroupBox groupBoxScale;
		private System.Windows.Forms.CheckBox checkBoxUniformScale;
		private System.Windows.Forms.Label labelAngle;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.GroupBox groupBoxRotation;
		private NumBoxLib.NumBox textBox1X;
		private NumBoxLib.NumBox textBox1Y;
		private System.Windows.Forms.CheckBox checkBox1SpecifyOnScreen;
		private NumBoxLib.NumBox textBox2Y;
		private NumBoxLib.NumBox textBox2X;
		private System.Windows.Forms.CheckBox checkBox2SpecifyOnScreen;
		private NumBoxLib.NumBox textBoxAngle;
		private System.Windows.Forms.CheckBox checkBox3SpecifyOnScreen;
		private System.Windows.Forms.Label label2X;
		private System.Windows.Forms.Label label2Y;
		private System.Windows.Forms.GroupBox groupBoxView;
		private System.Windows.Forms.GroupBox groupBoxBlockSelector;

		/// <summary>
		/// Static, so the settings outlive this dialog. The Closed handler rewrites them,
		/// RetrieveData reads them back on the next open, and getReturnData hands them to the
		/// caller.
		/// </summary>
		private static Hashtable htData = new System.Collections.Hashtable();
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.Label label1;
		private CGarveLinDoc m_theDoc;
		/// <summary>
		/// Static and cleared on each rebuild, so it only ever holds the names from the latest
		/// listing.
		/// </summary>
		private static Hashtable ht = new Hashtable();

		private const int TOLERANT = 4;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null until the first selection loads a file. World2PagePointF and GetZoomFactor
		/// read it without a check, so DrawPreview's null guard must come before any drawing.
		/// </summary>
		private CGraph m_Block = null;
		
		public DlgInsertBlock(CGarveLinDoc activeDoc)
		{
			InitializeComponent();

			// Must be set before getWorkDirBlocks, because selecting the first item runs the
			// selection handler, and that handler opens the file through m_theDoc.
			m_theDoc = activeDoc;

			getWorkDirBlocks();
			// Restoring the checkbox states raises their CheckedChanged handlers whenever a value
			// actually changes. The enabled state of each field therefore follows the restored
			// values and not the designer defaults.
			RetrieveData();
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
	
		private void InitializeComponent()
		{
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.ComboBlockName = new System.Windows.Forms.ComboBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.labelX = new System.Windows.Forms.Label();
			this.textBox1X = new NumBoxLib.NumBox();
			this.textBox1Y = new NumBoxLib.NumBox();
			this.labelY = new System.Windows.Forms.Label();
			this.groupBoxBasePoint = new System.Windows.Forms.GroupBox();
			this.checkBox1SpecifyOnScreen = new System.Windows.Forms.CheckBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.checkBoxExplode = new System.Windows.Forms.CheckBox();
			this.textBox2Y = new NumBoxLib.NumBox();
			this.label2Y = new System.Windows.Forms.Label();
			this.textBox2X = new NumBoxLib.NumBox();
			this.label2X = new System.Windows.Forms.Label();
			this.groupBoxScale = new System.Windows.Forms.GroupBox();
			this.checkBoxUniformScale = new System.Windows.Forms.CheckBox();
			this.checkBox2SpecifyOnScreen = new System.Windows.Forms.CheckBox();
			this.textBoxAngle = new NumBoxLib.NumBox();
			this.labelAngle = new System.Windows.Forms.Label();
			this.groupBoxRotation = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox3SpecifyOnScreen = new System.Windows.Forms.CheckBox();
			this.labelPath = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.groupBoxView = new System.Windows.Forms.GroupBox();
			this.groupBoxBlockSelector = new System.Windows.Forms.GroupBox();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.groupBoxBasePoint.SuspendLayout();
			this.groupBoxScale.SuspendLayout();
			this.groupBoxRotation.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(274, 328);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(80, 23);
			this.BtnCancel.TabIndex = 13;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(186, 328);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(80, 23);
			this.BtnOK.TabIndex = 12;
			this.BtnOK.Text = "&OK";
			// 
			// ComboBlockName
			// 
			this.ComboBlockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBlockName.Location = new System.Drawing.Point(16, 19);
			this.ComboBlockName.Name = "ComboBlockName";
			this.ComboBlockName.Size = new System.Drawing.Size(200, 21);
			this.ComboBlockName.TabIndex = 0;
			this.ComboBlockName.SelectedIndexChanged += new System.EventHandler(this.ComboBlockName_SelectedIndexChanged);
			// 
			// panelPreview
			// 
			this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(232, 89);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(200, 200);
			this.panelPreview.TabIndex = 24;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// labelX
			// 
			this.labelX.Enabled = false;
			this.labelX.Location = new System.Drawing.Point(16, 124);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(16, 16);
			this.labelX.TabIndex = 5;
			this.labelX.Text = "X:";
			// 
			// textBox1X
			// 
			this.textBox1X.Enabled = false;
			this.textBox1X.Location = new System.Drawing.Point(32, 120);
			this.textBox1X.Name = "textBox1X";
			this.textBox1X.Size = new System.Drawing.Size(72, 20);
			this.textBox1X.TabIndex = 4;
			this.textBox1X.Text = "0.0";
			// 
			// textBox1Y
			// 
			this.textBox1Y.Enabled = false;
			this.textBox1Y.Location = new System.Drawing.Point(136, 120);
			this.textBox1Y.Name = "textBox1Y";
			this.textBox1Y.Size = new System.Drawing.Size(72, 20);
			this.textBox1Y.TabIndex = 5;
			this.textBox1Y.Text = "0.0";
			// 
			// labelY
			// 
			this.labelY.Enabled = false;
			this.labelY.Location = new System.Drawing.Point(120, 124);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(16, 16);
			this.labelY.TabIndex = 7;
			this.labelY.Text = "Y:";
			// 
			// groupBoxBasePoint
			// 
			this.groupBoxBasePoint.Controls.Add(this.checkBox1SpecifyOnScreen);
			this.groupBoxBasePoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBasePoint.Location = new System.Drawing.Point(8, 72);
			this.groupBoxBasePoint.Name = "groupBoxBasePoint";
			this.groupBoxBasePoint.Size = new System.Drawing.Size(208, 80);
			this.groupBoxBasePoint.TabIndex = 3;
			this.groupBoxBasePoint.TabStop = false;
			this.groupBoxBasePoint.Text = "Base Point";
			// 
			// checkBox1SpecifyOnScreen
			// 
			this.checkBox1SpecifyOnScreen.Checked = true;
			this.checkBox1SpecifyOnScreen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1SpecifyOnScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox1SpecifyOnScreen.Location = new System.Drawing.Point(8, 16);
			this.checkBox1SpecifyOnScreen.Name = "checkBox1SpecifyOnScreen";
			this.checkBox1SpecifyOnScreen.Size = new System.Drawing.Size(176, 24);
			this.checkBox1SpecifyOnScreen.TabIndex = 3;
			this.checkBox1SpecifyOnScreen.Text = "Specify On-Screen";
			this.checkBox1SpecifyOnScreen.CheckedChanged += new System.EventHandler(this.checkBoxSpecifyOnScreen_CheckedChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowse.Location = new System.Drawing.Point(224, 18);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse...";
			// 
			// checkBoxExplode
			// 
			this.checkBoxExplode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxExplode.Location = new System.Drawing.Point(312, 18);
			this.checkBoxExplode.Name = "checkBoxExplode";
			this.checkBoxExplode.Size = new System.Drawing.Size(88, 24);
			this.checkBoxExplode.TabIndex = 2;
			this.checkBoxExplode.Text = "Explode";
			this.checkBoxExplode.CheckedChanged += new System.EventHandler(this.checkBoxExplode_CheckedChanged);
			// 
			// textBox2Y
			// 
			this.textBox2Y.Location = new System.Drawing.Point(136, 208);
			this.textBox2Y.Name = "textBox2Y";
			this.textBox2Y.Size = new System.Drawing.Size(72, 20);
			this.textBox2Y.TabIndex = 8;
			this.textBox2Y.Text = "1.0";
			// 
			// label2Y
			// 
			this.label2Y.Location = new System.Drawing.Point(120, 212);
			this.label2Y.Name = "label2Y";
			this.label2Y.Size = new System.Drawing.Size(16, 16);
			this.label2Y.TabIndex = 13;
			this.label2Y.Text = "Y:";
			// 
			// textBox2X
			// 
			this.textBox2X.Location = new System.Drawing.Point(32, 208);
			this.textBox2X.Name = "textBox2X";
			this.textBox2X.Size = new System.Drawing.Size(72, 20);
			this.textBox2X.TabIndex = 7;
			this.textBox2X.Text = "1.0";
			// 
			// label2X
			// 
			this.label2X.Location = new System.Drawing.Point(16, 212);
			this.label2X.Name = "label2X";
			this.label2X.Size = new System.Drawing.Size(16, 16);
			this.label2X.TabIndex = 11;
			this.label2X.Text = "X:";
			// 
			// groupBoxScale
			// 
			this.groupBoxScale.Controls.Add(this.checkBoxUniformScale);
			this.groupBoxScale.Controls.Add(this.checkBox2SpecifyOnScreen);
			this.groupBoxScale.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxScale.Location = new System.Drawing.Point(8, 160);
			this.groupBoxScale.Name = "groupBoxScale";
			this.groupBoxScale.Size = new System.Drawing.Size(208, 104);
			this.groupBoxScale.TabIndex = 9;
			this.groupBoxScale.TabStop = false;
			this.groupBoxScale.Text = "Scale";
			// 
			// checkBoxUniformScale
			// 
			this.checkBoxUniformScale.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxUniformScale.Location = new System.Drawing.Point(8, 74);
			this.checkBoxUniformScale.Name = "checkBoxUniformScale";
			this.checkBoxUniformScale.Size = new System.Drawing.Size(176, 24);
			this.checkBoxUniformScale.TabIndex = 9;
			this.checkBoxUniformScale.Text = "Uniform Scale";
			this.checkBoxUniformScale.CheckedChanged += new System.EventHandler(this.checkBoxUniformScale_CheckedChanged);
			// 
			// checkBox2SpecifyOnScreen
			// 
			this.checkBox2SpecifyOnScreen.Enabled = false;
			this.checkBox2SpecifyOnScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox2SpecifyOnScreen.Location = new System.Drawing.Point(8, 16);
			this.checkBox2SpecifyOnScreen.Name = "checkBox2SpecifyOnScreen";
			this.checkBox2SpecifyOnScreen.Size = new System.Drawing.Size(176, 24);
			this.checkBox2SpecifyOnScreen.TabIndex = 6;
			this.checkBox2SpecifyOnScreen.Text = "Specify On-Screen";
			this.checkBox2SpecifyOnScreen.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// textBoxAngle
			// 
			this.textBoxAngle.Location = new System.Drawing.Point(54, 320);
			this.textBoxAngle.Name = "textBoxAngle";
			this.textBoxAngle.Size = new System.Drawing.Size(68, 20);
			this.textBoxAngle.TabIndex = 11;
			this.textBoxAngle.Text = "0";
			// 
			// labelAngle
			// 
			this.labelAngle.Location = new System.Drawing.Point(16, 322);
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new System.Drawing.Size(40, 16);
			this.labelAngle.TabIndex = 18;
			this.labelAngle.Text = "Angle:";
			// 
			// groupBoxRotation
			// 
			this.groupBoxRotation.Controls.Add(this.label1);
			this.groupBoxRotation.Controls.Add(this.checkBox3SpecifyOnScreen);
			this.groupBoxRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRotation.Location = new System.Drawing.Point(12, 272);
			this.groupBoxRotation.Name = "groupBoxRotation";
			this.groupBoxRotation.Size = new System.Drawing.Size(161, 80);
			this.groupBoxRotation.TabIndex = 16;
			this.groupBoxRotation.TabStop = false;
			this.groupBoxRotation.Text = "Rotation";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(113, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 16);
			this.label1.TabIndex = 32;
			this.label1.Text = "Degree";
			// 
			// checkBox3SpecifyOnScreen
			// 
			this.checkBox3SpecifyOnScreen.Enabled = false;
			this.checkBox3SpecifyOnScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox3SpecifyOnScreen.Location = new System.Drawing.Point(8, 16);
			this.checkBox3SpecifyOnScreen.Name = "checkBox3SpecifyOnScreen";
			this.checkBox3SpecifyOnScreen.Size = new System.Drawing.Size(120, 24);
			this.checkBox3SpecifyOnScreen.TabIndex = 10;
			this.checkBox3SpecifyOnScreen.Text = "Specify On-Screen";
			this.checkBox3SpecifyOnScreen.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// labelPath
			// 
			this.labelPath.Location = new System.Drawing.Point(16, 47);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(256, 16);
			this.labelPath.TabIndex = 22;
			this.labelPath.Text = "Path:";
			// 
			// textBoxPath
			// 
			this.textBoxPath.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.textBoxPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxPath.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.textBoxPath.Location = new System.Drawing.Point(48, 47);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.ReadOnly = true;
			this.textBoxPath.Size = new System.Drawing.Size(384, 13);
			this.textBoxPath.TabIndex = 23;
			// 
			// groupBoxView
			// 
			this.groupBoxView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxView.Location = new System.Drawing.Point(224, 72);
			this.groupBoxView.Name = "groupBoxView";
			this.groupBoxView.Size = new System.Drawing.Size(216, 227);
			this.groupBoxView.TabIndex = 27;
			this.groupBoxView.TabStop = false;
			this.groupBoxView.Text = "Preview";
			// 
			// groupBoxBlockSelector
			// 
			this.groupBoxBlockSelector.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBlockSelector.Location = new System.Drawing.Point(8, 3);
			this.groupBoxBlockSelector.Name = "groupBoxBlockSelector";
			this.groupBoxBlockSelector.Size = new System.Drawing.Size(432, 64);
			this.groupBoxBlockSelector.TabIndex = 31;
			this.groupBoxBlockSelector.TabStop = false;
			this.groupBoxBlockSelector.Text = "Block Selector";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(360, 328);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(80, 23);
			this.BtnHelp.TabIndex = 14;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgInsertBlock
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(450, 360);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.textBoxPath);
			this.Controls.Add(this.textBoxAngle);
			this.Controls.Add(this.textBox2Y);
			this.Controls.Add(this.textBox2X);
			this.Controls.Add(this.textBox1Y);
			this.Controls.Add(this.textBox1X);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelAngle);
			this.Controls.Add(this.groupBoxRotation);
			this.Controls.Add(this.label2Y);
			this.Controls.Add(this.label2X);
			this.Controls.Add(this.groupBoxScale);
			this.Controls.Add(this.checkBoxExplode);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.ComboBlockName);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.groupBoxBasePoint);
			this.Controls.Add(this.groupBoxView);
			this.Controls.Add(this.groupBoxBlockSelector);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgInsertBlock";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Block";
			this.Closed += new System.EventHandler(this.DlgInsertBlock_Closed);
			this.groupBoxBasePoint.ResumeLayout(false);
			this.groupBoxScale.ResumeLayout(false);
			this.groupBoxRotation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Rebuilds the list from every *.hwc file in the current working directory. ht maps each
		/// shown name (file name without extension) to its full path, which the selection handler
		/// uses to find the file.
		/// </summary>
		private void getWorkDirBlocks()
		{
			ComboBlockName.Items.Clear();
			ht.Clear();
			string dirPath = Directory.GetCurrentDirectory();
			string[] path = Directory.GetFiles(dirPath, "*.hwc");
			for (int i = 0; i < path.Length; i++)
			{
				string windowstext = path[i];
				string filename = Path.GetFileNameWithoutExtension(windowstext);
				ComboBlockName.Items.Add(filename);
				ht.Add(filename, windowstext);
			}
			// Selecting the first item raises SelectedIndexChanged, so the first file is opened
			// and previewed during construction.
			if (ComboBlockName.Items.Count > 0) ComboBlockName.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Runs after getWorkDirBlocks in the constructor, so a path saved by an earlier dialog
		/// replaces the first item's path in textBoxPath, while the combo still shows the first
		/// item. An empty one (an earlier dialog that listed no block) leaves the first item's.
		/// </summary>
		private void RetrieveData()
		{
			// m_Block is not reloaded here, so the preview keeps drawing the first listed block
			// even when a saved path is shown.
			if(htData.Contains("BLOCK_NAME") && (string)htData["BLOCK_NAME"] != "") textBoxPath.Text = (string)htData["BLOCK_NAME"];
			if(htData.Contains("BASE_POINT_SCREEN")) checkBox1SpecifyOnScreen.Checked = (bool)htData["BASE_POINT_SCREEN"];
			if(htData.Contains("BASE_POINT_X")) textBox1X.Text = (string)htData["BASE_POINT_X"];
			if(htData.Contains("BASE_POINT_Y")) textBox1Y.Text = (string)htData["BASE_POINT_Y"];
			if(htData.Contains("SCALE_POINT_SCREEN")) checkBox2SpecifyOnScreen.Checked = (bool)htData["SCALE_POINT_SCREEN"];
			if(htData.Contains("SCALE_POINT_X")) textBox2X.Text = (string)htData["SCALE_POINT_X"];
			if(htData.Contains("SCALE_POINT_Y")) textBox2Y.Text = (string)htData["SCALE_POINT_Y"];
			if(htData.Contains("IS_ROTATION")) checkBox3SpecifyOnScreen.Checked = (bool)htData["IS_ROTATION"];
			if(htData.Contains("ROTATION")) textBoxAngle.Text = (string)htData["ROTATION"];
			// Restored last. Checking Explode runs its handler, which forces Uniform Scale on and
			// disables the Y scale, overriding what the earlier lines enabled.
			if(htData.Contains("EXPLODE")) checkBoxExplode.Checked = ((string)htData["EXPLODE"]).Equals("Y");
		}

		private void BtnPick_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Nothing is drawn until a block path is set and a block is loaded.
		/// </summary>
		private void DrawPreview()
		{
			String path = textBoxPath.Text;
			if (path == null || path == "" || m_Block == null) return;

			// Passes this dialog as the IWinForm, so the block draws on the panel through
			// GetGraphics and places its points with World2PagePointF.
			m_Block.DrawGraph(this);
		}
		
		private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The Graphics in the paint arguments is not used; DrawPreview draws through a new one
			// that GetGraphics creates for the panel.
			DrawPreview();
		}

		/// <summary>
		/// Runs on any close, Cancel included. When a value is picked on screen, the typed text is
		/// not kept; neutral defaults are stored instead (base point 0, scale 1.0000, angle 0).
		/// </summary>
		private void DlgInsertBlock_Closed(object sender, System.EventArgs e)
		{
			htData.Clear();
			htData.Add("BLOCK_NAME", textBoxPath.Text);
			htData.Add("BASE_POINT_SCREEN", checkBox1SpecifyOnScreen.Checked);
			htData.Add("BASE_POINT_X", (checkBox1SpecifyOnScreen.Checked==false) ? textBox1X.Text : "0");
			htData.Add("BASE_POINT_Y", (checkBox1SpecifyOnScreen.Checked==false) ? textBox1Y.Text : "0");
			htData.Add("SCALE_POINT_SCREEN", checkBox2SpecifyOnScreen.Checked);
			htData.Add("SCALE_POINT_X", (checkBox2SpecifyOnScreen.Checked==false) ? textBox2X.Text : "1.0000");
			htData.Add("SCALE_POINT_Y", (checkBox2SpecifyOnScreen.Checked==false) ? textBox2Y.Text : "1.0000");
			htData.Add("IS_ROTATION", checkBox3SpecifyOnScreen.Checked);
			htData.Add("ROTATION", (checkBox3SpecifyOnScreen.Checked==false) ? textBoxAngle.Text : "0");
			// Stored as "Y"/"N" text, not bool; RetrieveData compares against "Y".
			htData.Add("EXPLODE", (checkBoxExplode.Checked==true) ? "Y" : "N");
		}

		private void checkBoxSpecifyOnScreen_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked means the point is picked on screen, so the typed X and Y are disabled.
			// Unchecked makes them editable.
			bool b = !checkBox1SpecifyOnScreen.Checked;

			labelX.Enabled = b;
			textBox1X.Enabled = b;
			labelY.Enabled = b;
			textBox1Y.Enabled = b;
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer creates this checkbox disabled, so its state changes only when
			// RetrieveData restores a saved value. When checked it also disables Uniform Scale.
			bool b = !checkBox2SpecifyOnScreen.Checked;

			label2X.Enabled = b;
			textBox2X.Enabled = b;
			label2Y.Enabled = b;
			textBox2Y.Enabled = b;
			checkBoxUniformScale.Enabled = b;
		}

		private void checkBoxUniformScale_CheckedChanged(object sender, System.EventArgs e)
		{
			// Uniform Scale disables only the Y field and its label; X stays as it is.
			bool b = !checkBoxUniformScale.Checked;

			label2Y.Enabled = b;
			textBox2Y.Enabled = b;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer also creates this checkbox disabled; checking it disables the typed
			// angle.
			bool b = !checkBox3SpecifyOnScreen.Checked;

			labelAngle.Enabled = b;
			textBoxAngle.Enabled = b;
		}

		private void checkBoxExplode_CheckedChanged(object sender, System.EventArgs e)
		{
			bool b = !checkBoxExplode.Checked;

			checkBoxUniformScale.Enabled = b;
			// When Explode is checked, uniform scale is forced on. Otherwise the user's choice is
			// kept.
			checkBoxUniformScale.Checked = !b?!b:checkBoxUniformScale.Checked;

			// The Y scale is editable only when neither Explode nor Uniform Scale is checked.
			b = !checkBoxExplode.Checked && !checkBoxUniformScale.Checked;
			label2Y.Enabled = b;
			textBox2Y.Enabled = b;
		}
		
		public static Hashtable getReturnData()
		{
			// Returns the shared static table itself. It is empty until a dialog has closed, and
			// afterwards it holds the values from the most recent close.
			return htData;
		}

		private void ComboBlockName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With DropDownList style, Text is the selected item's name, which is a key in ht.
			if (ComboBlockName.Items.Count > 0)
				textBoxPath.Text = (string)ht[ComboBlockName.Text];
			else
			{
				textBoxPath.Text = "";
				return;
			}
			
			// The file counts as a block only when it holds exactly one graph and that graph is a
			// CBlock. Otherwise the user is warned and an empty CBlock is used, so the preview
			// always has an m_Block to draw.
			ArrayList m_TempGraphs  = m_theDoc.OpenDocument(textBoxPath.Text);
			// Any count other than one, zero included, is treated as "not a block".
			if (m_TempGraphs.Count != 1)
			{
				CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
				view.SetStatusInfo("This is not a block", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_Block = new CBlock();
			}
			else
			{
				CGraph Block = (CGraph)m_TempGraphs[0];
				if (Block is CBlock)
				{
					m_Block = Block;
				}
				else
				{
					CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
					view.SetStatusInfo("This is not a block", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_Block = new CBlock();
				}
			}

			// Forces panel_Paint to redraw the preview with the new block.
			panelPreview.Invalidate();
		}

		#region IWinForm Members

		public System.Drawing.Graphics GetGraphics()
		{
			return panelPreview.CreateGraphics();
		}

		public System.Drawing.Point World2PagePoint(System.Drawing.Point point)
		{
			// Identity mapping: integer points are not scaled for the preview.
			return point;
		}

		/// <summary>
		/// Leaves the array untouched, unlike the PointF overload.
		/// </summary>
		public void World2PagePoint(ref System.Drawing.Point[] points)
		{
		}

		/// <summary>
		/// Fits the block's bounding box into the preview panel with about a 5-pixel margin, then
		/// centres it. Example: the client area is 196x196, so the drawing area is 184x184 at
		/// (5,5). A block 92 wide and 46 high gives scale 184/92 = 2 and a zoomed size of 184x92.
		/// offsetx = 0 - 5 = -5 and offsety = (92-184)/2 - 5 = -51, so the block corner (0,0) lands
		/// at (5,51).
		/// </summary>
		public void World2PagePointF(ref System.Drawing.PointF[] points)
		{
			System.Drawing.RectangleF blockrect = m_Block.BoundingRect;

			Rectangle rect = panelPreview.ClientRectangle;
			// Takes 12 off each size but moves the origin by only 5, which leaves 5 pixels before
			// the drawing area and 7 after it.
			rect.Height -= 12; rect.Width -= 12;
			rect.X += 5; rect.Y += 5;
			
			// Uses the larger side of both the panel and the block, so the block's longest side
			// fills the longest side of the panel.
			float scale = Math.Max(rect.Width, rect.Height) / (float)Math.Max(blockrect.Width, blockrect.Height);
			
			RectangleF zoomrect = blockrect;
			zoomrect.X = rect.X;
			zoomrect.Y = rect.Y;
			zoomrect.Width *= scale;
			zoomrect.Height *= scale;

			// Negative when the zoomed block is smaller than the area, which shifts the block
			// toward the centre. On the block's longer axis the value is 0, because that side
			// fills the area exactly.
			float offsetx = (zoomrect.Width - rect.Width) / 2;
			float offsety = (zoomrect.Height - rect.Height) / 2;

			// Folding the margin into the offsets means the loop needs only one subtraction per
			// axis.
			offsetx -= rect.X; offsety -= rect.Y;

			for(int i=0; i<points.Length; i++)
			{
				// Subtracting the block's own origin first puts its top-left corner at 0 before
				// scaling, so blocks anywhere in world space are placed the same way.
				points[i].X = (float)((points[i].X - blockrect.X) * scale) - offsetx;
				points[i].Y = (float)((points[i].Y - blockrect.Y) * scale) - offsety;
			}
		}

		public Rectangle World2PageRect(System.Drawing.Rectangle rect)
		{
			return rect;
		}

		/// <summary>
		/// Must compute the same scale as World2PagePointF, so that sizes drawn through it match
		/// the transformed points.
		/// </summary>
		public float GetZoomFactor()
		{
			System.Drawing.RectangleF blockrect = m_Block.BoundingRect;

			Rectangle rect = panelPreview.ClientRectangle;
			rect.Height -= 12; rect.Width -= 12;
			rect.X += 5; rect.Y += 5;
			
			// Same formula and margins as World2PagePointF. For the 92x46 block in the 184x184
			// area, this gives 184/92 = 2.
			float scale = Math.Max(rect.Width, rect.Height) / (float)Math.Max(blockrect.Width, blockrect.Height);

			return scale;
		}

		#endregion

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file's keyword index at the given keyword.
			Help.ShowHelp(this,"Help\\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Insert Block");
		}
	}
}
