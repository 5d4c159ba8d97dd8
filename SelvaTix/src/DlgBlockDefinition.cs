/*
 * A dialog that collects the settings for defining a block from the graphs currently selected in
 * the active document. The constructor copies the selected graphs into a CBlock and fills the name
 * list from the *.hwc files in the current working directory. It then restores the previous
 * dialog's choices from a static hashtable. When the form closes, each choice is written back into
 * that table, and GetData hands it to callers. The preview panel draws the block through the
 * IWinForm members, which scale the block's bounding rectangle to fit the panel.
 */
namespace SelvaTix
{
	#region using

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	#endregion

	public class DlgBlockDefinition : System.Windows.Forms.Form,IWinForm
	{

		private const int TOLERANT = 4;

		/// <summary>
		/// Static, so it is shared by every instance and keeps its values between openings of the
		/// dialog; FormClosed refills it and SetData reads it back.
		/// </summary>
		private static Hashtable htData = new Hashtable();

		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Button BtnPickObject;
		private System.Windows.Forms.Label labelObject;
		private System.Windows.Forms.Label labelObjectSelected;
		private System.Windows.Forms.Button BtnPickPoint;
		private System.Windows.Forms.ComboBox ComboBlockName;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.Label labelY;
		private NumBoxLib.NumBox textBoxX;
		private NumBoxLib.NumBox textBoxY;
		private System.Windows.Forms.GroupBox groupBoxBasePoint;
		private System.Windows.Forms.GroupBox groupBoxObjects;
		private System.Windows.Forms.RadioButton radioButtonRetain;
		private System.Windows.Forms.RadioButton radioButtonConvertToBlock;
		private System.Windows.Forms.RadioButton radioButtonDelete;
		private System.Windows.Forms.Button BtnQuickSelect;
		private System.Windows.Forms.GroupBox groupBoxPreviewIcon;
		private System.Windows.Forms.RadioButton radioButtonNoIcon;
		private System.Windows.Forms.RadioButton radioButtonCreateIcon;
		private System.Windows.Forms.Label labelInsertUnit;
		private System.Windows.Forms.ComboBox comboBoxInsertUnit;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label labelBlockName;
		private System.Windows.Forms.Button BtnHelp;

		private System.ComponentModel.Container components = null;

		private CBlock m_Block = null;
		private string m_sBlockName = "";

		/// <summary>
		/// The order matters: the count label must hold a number before SetData runs, because
		/// setting the combo text fires TextChanged, which parses that label. A point passed in is
		/// applied last, so it overrides any restored base point.
		/// </summary>
		public DlgBlockDefinition(CGarveLinDoc activeDoc,PointF pt)
		{
			InitializeComponent();
			// Starts at the first unit ("Unitless"); SetData may replace it with the unit stored
			// on the last close.
			comboBoxInsertUnit.SelectedIndex = 0;

			m_Block = new CBlock();
			for(int i=0; i<activeDoc.GraphsAL.Count; i++)
			{
				CGraph g = (CGraph)activeDoc.GraphsAL[i];
				if(g.IsSelected)
				{
					m_Block.BlockObjects.Add(g);
				}
			}
			// Called once, after all selected graphs are added and before anything reads the
			// block's BoundingRect.
			m_Block.UpdateBorder();
			labelObjectSelected.Text= ""+m_Block.BlockObjects.Count;

			getWorkDirBlocks();
			SetData();

			if(pt!=Utilities.EmptyPointF)
			{
				this.textBoxX.Text =pt.X.ToString();
				this.textBoxY.Text =pt.Y.ToString();
			}
		}
	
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
		private void InitializeComponent()
		{
			this.BtnPickObject = new System.Windows.Forms.Button();
			this.BtnPickPoint = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnOK = new System.Windows.Forms.Button();
			this.ComboBlockName = new System.Windows.Forms.ComboBox();
			this.labelBlockName = new System.Windows.Forms.Label();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.labelObject = new System.Windows.Forms.Label();
			this.labelObjectSelected = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.textBoxX = new NumBoxLib.NumBox();
			this.textBoxY = new NumBoxLib.NumBox();
			this.labelY = new System.Windows.Forms.Label();
			this.groupBoxBasePoint = new System.Windows.Forms.GroupBox();
			this.groupBoxObjects = new System.Windows.Forms.GroupBox();
			this.BtnQuickSelect = new System.Windows.Forms.Button();
			this.radioButtonDelete = new System.Windows.Forms.RadioButton();
			this.radioButtonConvertToBlock = new System.Windows.Forms.RadioButton();
			this.radioButtonRetain = new System.Windows.Forms.RadioButton();
			this.groupBoxPreviewIcon = new System.Windows.Forms.GroupBox();
			this.radioButtonCreateIcon = new System.Windows.Forms.RadioButton();
			this.radioButtonNoIcon = new System.Windows.Forms.RadioButton();
			this.labelInsertUnit = new System.Windows.Forms.Label();
			this.comboBoxInsertUnit = new System.Windows.Forms.ComboBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.groupBoxBasePoint.SuspendLayout();
			this.groupBoxObjects.SuspendLayout();
			this.groupBoxPreviewIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnPickObject
			// 
			this.BtnPickObject.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.BtnPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnPickObject.Location = new System.Drawing.Point(8, 16);
			this.BtnPickObject.Name = "BtnPickObject";
			this.BtnPickObject.Size = new System.Drawing.Size(88, 23);
			this.BtnPickObject.TabIndex = 5;
			this.BtnPickObject.Text = "&Pick Object >";
			this.BtnPickObject.Click += new System.EventHandler(this.BtnPickObject_Click);
			// 
			// BtnPickPoint
			// 
			this.BtnPickPoint.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.BtnPickPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnPickPoint.Location = new System.Drawing.Point(56, 48);
			this.BtnPickPoint.Name = "BtnPickPoint";
			this.BtnPickPoint.Size = new System.Drawing.Size(88, 23);
			this.BtnPickPoint.TabIndex = 4;
			this.BtnPickPoint.Text = "&Pick Point >";
			this.BtnPickPoint.Click += new System.EventHandler(this.BtnPickCenter_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(250, 320);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(72, 23);
			this.BtnCancel.TabIndex = 15;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.Enabled = false;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(172, 320);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(72, 23);
			this.BtnOK.TabIndex = 14;
			this.BtnOK.Text = "&OK";
			// 
			// ComboBlockName
			// 
			this.ComboBlockName.Items.AddRange(new object[] {
																"Block - 1",
																"Block - 2",
																"Block - 3"
															});
			this.ComboBlockName.Location = new System.Drawing.Point(80, 8);
			this.ComboBlockName.Name = "ComboBlockName";
			this.ComboBlockName.Size = new System.Drawing.Size(136, 21);
			this.ComboBlockName.TabIndex = 1;
			this.ComboBlockName.Leave += new System.EventHandler(this.ComboBlockName_Leave);
			this.ComboBlockName.TextChanged += new System.EventHandler(this.ComboBlockName_TextChanged);
			// 
			// labelBlockName
			// 
			this.labelBlockName.Location = new System.Drawing.Point(8, 11);
			this.labelBlockName.Name = "labelBlockName";
			this.labelBlockName.Size = new System.Drawing.Size(72, 16);
			this.labelBlockName.TabIndex = 1;
			this.labelBlockName.Text = "Block Name:";
			// 
			// panelPreview
			// 
			this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPreview.Location = new System.Drawing.Point(224, 8);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(176, 176);
			this.panelPreview.TabIndex = 14;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// labelObject
			// 
			this.labelObject.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelObject.Location = new System.Drawing.Point(8, 120);
			this.labelObject.Name = "labelObject";
			this.labelObject.Size = new System.Drawing.Size(88, 16);
			this.labelObject.TabIndex = 11;
			this.labelObject.Text = "Object Selected:";
			// 
			// labelObjectSelected
			// 
			this.labelObjectSelected.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelObjectSelected.Location = new System.Drawing.Point(104, 120);
			this.labelObjectSelected.Name = "labelObjectSelected";
			this.labelObjectSelected.Size = new System.Drawing.Size(40, 16);
			this.labelObjectSelected.TabIndex = 12;
			this.labelObjectSelected.Text = "0";
			// 
			// labelX
			// 
			this.labelX.Location = new System.Drawing.Point(16, 57);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(16, 16);
			this.labelX.TabIndex = 4;
			this.labelX.Text = "X:";
			// 
			// textBoxX
			// 
			this.textBoxX.Location = new System.Drawing.Point(32, 53);
			this.textBoxX.Name = "textBoxX";
			this.textBoxX.Size = new System.Drawing.Size(72, 20);
			this.textBoxX.TabIndex = 2;
			this.textBoxX.Text = "0.0";
			// 
			// textBoxY
			// 
			this.textBoxY.Location = new System.Drawing.Point(136, 53);
			this.textBoxY.Name = "textBoxY";
			this.textBoxY.Size = new System.Drawing.Size(72, 20);
			this.textBoxY.TabIndex = 3;
			this.textBoxY.Text = "0.0";
			// 
			// labelY
			// 
			this.labelY.Location = new System.Drawing.Point(120, 57);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(16, 16);
			this.labelY.TabIndex = 6;
			this.labelY.Text = "Y:";
			// 
			// groupBoxBasePoint
			// 
			this.groupBoxBasePoint.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.BtnPickPoint});
			this.groupBoxBasePoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBasePoint.Location = new System.Drawing.Point(8, 32);
			this.groupBoxBasePoint.Name = "groupBoxBasePoint";
			this.groupBoxBasePoint.Size = new System.Drawing.Size(208, 80);
			this.groupBoxBasePoint.TabIndex = 3;
			this.groupBoxBasePoint.TabStop = false;
			this.groupBoxBasePoint.Text = "Base Point";
			// 
			// groupBoxObjects
			// 
			this.groupBoxObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.BtnQuickSelect,
																						  this.radioButtonDelete,
																						  this.radioButtonConvertToBlock,
																						  this.radioButtonRetain,
																						  this.labelObject,
																						  this.labelObjectSelected,
																						  this.BtnPickObject});
			this.groupBoxObjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxObjects.Location = new System.Drawing.Point(8, 120);
			this.groupBoxObjects.Name = "groupBoxObjects";
			this.groupBoxObjects.Size = new System.Drawing.Size(208, 144);
			this.groupBoxObjects.TabIndex = 9;
			this.groupBoxObjects.TabStop = false;
			this.groupBoxObjects.Text = "Object Selection";
			// 
			// BtnQuickSelect
			// 
			this.BtnQuickSelect.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.BtnQuickSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnQuickSelect.Location = new System.Drawing.Point(112, 16);
			this.BtnQuickSelect.Name = "BtnQuickSelect";
			this.BtnQuickSelect.Size = new System.Drawing.Size(88, 23);
			this.BtnQuickSelect.TabIndex = 6;
			this.BtnQuickSelect.Text = "&Quick Select >";
			// 
			// radioButtonDelete
			// 
			this.radioButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDelete.Location = new System.Drawing.Point(8, 96);
			this.radioButtonDelete.Name = "radioButtonDelete";
			this.radioButtonDelete.Size = new System.Drawing.Size(56, 24);
			this.radioButtonDelete.TabIndex = 9;
			this.radioButtonDelete.Text = "Delete";
			// 
			// radioButtonConvertToBlock
			// 
			this.radioButtonConvertToBlock.Checked = true;
			this.radioButtonConvertToBlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonConvertToBlock.Location = new System.Drawing.Point(8, 72);
			this.radioButtonConvertToBlock.Name = "radioButtonConvertToBlock";
			this.radioButtonConvertToBlock.Size = new System.Drawing.Size(112, 24);
			this.radioButtonConvertToBlock.TabIndex = 8;
			this.radioButtonConvertToBlock.TabStop = true;
			this.radioButtonConvertToBlock.Text = "Convert To Block";
			// 
			// radioButtonRetain
			// 
			this.radioButtonRetain.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonRetain.Location = new System.Drawing.Point(8, 48);
			this.radioButtonRetain.Name = "radioButtonRetain";
			this.radioButtonRetain.Size = new System.Drawing.Size(56, 24);
			this.radioButtonRetain.TabIndex = 7;
			this.radioButtonRetain.Text = "Retain";
			// 
			// groupBoxPreviewIcon
			// 
			this.groupBoxPreviewIcon.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.radioButtonCreateIcon,
																							  this.radioButtonNoIcon});
			this.groupBoxPreviewIcon.Enabled = false;
			this.groupBoxPreviewIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPreviewIcon.Location = new System.Drawing.Point(224, 192);
			this.groupBoxPreviewIcon.Name = "groupBoxPreviewIcon";
			this.groupBoxPreviewIcon.Size = new System.Drawing.Size(176, 72);
			this.groupBoxPreviewIcon.TabIndex = 20;
			this.groupBoxPreviewIcon.TabStop = false;
			this.groupBoxPreviewIcon.Text = "Preview Icon";
			// 
			// radioButtonCreateIcon
			// 
			this.radioButtonCreateIcon.Enabled = false;
			this.radioButtonCreateIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonCreateIcon.Location = new System.Drawing.Point(8, 40);
			this.radioButtonCreateIcon.Name = "radioButtonCreateIcon";
			this.radioButtonCreateIcon.Size = new System.Drawing.Size(152, 24);
			this.radioButtonCreateIcon.TabIndex = 12;
			this.radioButtonCreateIcon.Text = "Create Geometry Icon";
			// 
			// radioButtonNoIcon
			// 
			this.radioButtonNoIcon.Checked = true;
			this.radioButtonNoIcon.Enabled = false;
			this.radioButtonNoIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonNoIcon.Location = new System.Drawing.Point(8, 16);
			this.radioButtonNoIcon.Name = "radioButtonNoIcon";
			this.radioButtonNoIcon.Size = new System.Drawing.Size(152, 24);
			this.radioButtonNoIcon.TabIndex = 11;
			this.radioButtonNoIcon.TabStop = true;
			this.radioButtonNoIcon.Text = "Do Not Include Icon";
			// 
			// labelInsertUnit
			// 
			this.labelInsertUnit.Enabled = false;
			this.labelInsertUnit.Location = new System.Drawing.Point(224, 272);
			this.labelInsertUnit.Name = "labelInsertUnit";
			this.labelInsertUnit.Size = new System.Drawing.Size(64, 16);
			this.labelInsertUnit.TabIndex = 23;
			this.labelInsertUnit.Text = "Insert Unit:";
			// 
			// comboBoxInsertUnit
			// 
			this.comboBoxInsertUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInsertUnit.Enabled = false;
			this.comboBoxInsertUnit.Items.AddRange(new object[] {
																	"Unitless",
																	"Inches",
																	"Feet",
																	"Miles",
																	"Milimeters",
																	"Centimeters",
																	"Meters",
																	"Kilometers",
																	"Microinches",
																	"Mils",
																	"Yards",
																	"Angstroms",
																	"Nanometers",
																	"Microns",
																	"Decimeters",
																	"Dekameters",
																	"Hectometers",
																	"Gigameters",
																	"Astronomical Units",
																	"Light Years",
																	"Parsecs"});
			this.comboBoxInsertUnit.Location = new System.Drawing.Point(224, 288);
			this.comboBoxInsertUnit.Name = "comboBoxInsertUnit";
			this.comboBoxInsertUnit.Size = new System.Drawing.Size(176, 21);
			this.comboBoxInsertUnit.TabIndex = 13;
			// 
			// labelDescription
			// 
			this.labelDescription.Enabled = false;
			this.labelDescription.Location = new System.Drawing.Point(8, 272);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(64, 16);
			this.labelDescription.TabIndex = 17;
			this.labelDescription.Text = "Description:";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Enabled = false;
			this.textBoxDescription.Location = new System.Drawing.Point(8, 288);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(208, 21);
			this.textBoxDescription.TabIndex = 10;
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(328, 320);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(72, 23);
			this.BtnHelp.TabIndex = 16;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// DlgBlockDefinition
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(410, 352);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.BtnHelp,
																		  this.textBoxDescription,
																		  this.textBoxY,
																		  this.textBoxX,
																		  this.labelDescription,
																		  this.comboBoxInsertUnit,
																		  this.labelInsertUnit,
																		  this.groupBoxPreviewIcon,
																		  this.groupBoxObjects,
																		  this.labelY,
																		  this.labelX,
																		  this.ComboBlockName,
																		  this.labelBlockName,
																		  this.BtnCancel,
																		  this.BtnOK,
																		  this.panelPreview,
																		  this.groupBoxBasePoint});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgBlockDefinition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Block Definition";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgBlockDefinition_FormClosed);
			this.Closed += new System.EventHandler(this.DlgBlockDefinition_Closed);
			this.groupBoxBasePoint.ResumeLayout(false);
			this.groupBoxObjects.ResumeLayout(false);
			this.groupBoxPreviewIcon.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Methods and properties
		private void BtnPick_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Replaces the designer's placeholder names with the names of the *.hwc files in the
		/// process's current directory, without the extension. The duplicate-name warning in
		/// TextChanged checks against this list.
		/// </summary>
		private void getWorkDirBlocks()
		{
			ComboBlockName.Items.Clear();
			string path = System.IO.Directory.GetCurrentDirectory();
			string[] hwcs = System.IO.Directory.GetFiles(path, "*.hwc");
			foreach (string filename in hwcs)
			{
				string blockname = System.IO.Path.GetFileNameWithoutExtension(filename);
				ComboBlockName.Items.Add(blockname);
			}
		}

		#region Painting
		private void DrawPreview()
		{
			m_Block.DrawGraph(this);
		}
		#endregion

		#region Panel Painting
		/// <summary>
		/// The PaintEventArgs graphics is not used; the block draws itself through this form as an
		/// IWinForm.
		/// </summary>
		private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawPreview();
		}
		#endregion

		private void CheckRoteteObject_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();	
		}

		private void CheckCounterClockwise_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();	
		}

		private void RadioTotalAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();			
		}

		private void RadioSingleAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void ComboDisH_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			panelPreview.Invalidate();
		}

		private void CheckBoxDeleteOrigenal_CheckedChanged(object sender, System.EventArgs e)
		{

			panelPreview.Invalidate();
		}

		/// <summary>
		/// Both pick buttons have a DialogResult (Retry, Abort), so clicking either one closes the
		/// modal dialog with that result, even though these handlers are empty.
		/// </summary>
		private void BtnPickObject_Click(object sender, System.EventArgs e)
		{			
		}
		private void BtnPickCenter_Click(object sender, System.EventArgs e)
		{
		}

		private void DlgBlockDefinition_Closed(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// OK is enabled only when the name is non-empty and at least one object is selected. The
		/// label always holds a number, because the constructor writes the count into it.
		/// </summary>
		private void ComboBlockName_Leave(object sender, System.EventArgs e)
		{
			BlockName = ComboBlockName.Text;
			int u = int.Parse(labelObjectSelected.Text);
			BtnOK.Enabled = BlockName.Length>0 && u>0;
		}

		/// <summary>
		/// A name that matches an existing file only produces a status message; it is still
		/// accepted. The Leave logic is reused so that OK's state follows each keystroke.
		/// </summary>
		private void ComboBlockName_TextChanged(object sender, System.EventArgs e)
		{
			BlockName = ComboBlockName.Text;
			if(ComboBlockName.Items.Contains(BlockName))
			{
				CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
				activeView.SetStatusInfo("Block Name is already existed, continue will replace the old one",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			ComboBlockName_Leave(null,null);
		}

		public string BlockName
		{
			get{return m_sBlockName;}
			set{m_sBlockName = value;}
		}

		/// <summary>
		/// Runs on every close, including Cancel and the pick buttons, so those values also
		/// persist. The table is cleared first because Hashtable.Add throws on a duplicate key. The
		/// base point is stored as text, not parsed.
		/// </summary>
		private void DlgBlockDefinition_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			htData.Clear();
			htData.Add("BLOCK_NAME",BlockName);
			htData.Add("IS_RETAIN",radioButtonRetain.Checked);
			htData.Add("IS_CONVERT_TO_BLOCK",radioButtonConvertToBlock.Checked);
			htData.Add("IS_DELETE",radioButtonDelete.Checked);
			htData.Add("DESCRIPTION",textBoxDescription.Text);
			htData.Add("IS_CREATE_ICON",radioButtonCreateIcon.Checked);
			htData.Add("DRAW_UNIT",comboBoxInsertUnit.Text);
			try
			{
				htData.Add("BASE_POINT_X",textBoxX.Text);
				htData.Add("BASE_POINT_Y",textBoxY.Text);
			}
			catch(Exception ex)
			{
				htData.Add("BASE_POINT_X","0.0");
				htData.Add("BASE_POINT_Y","0.0");
				ex.ToString();
			}

		}

		/// <summary>
		/// On the first opening in a process the table is empty, so the designer defaults stay.
		/// Setting a radio button's Checked to true clears its siblings in the same group.
		/// </summary>
		private void SetData()
		{
			if(htData.Contains("BLOCK_NAME"))BlockName = ComboBlockName.Text = (string)htData["BLOCK_NAME"];
			if(htData.Contains("IS_RETAIN"))radioButtonRetain.Checked = (bool)htData["IS_RETAIN"];
			if(htData.Contains("IS_CONVERT_TO_BLOCK"))radioButtonConvertToBlock.Checked = (bool)htData["IS_CONVERT_TO_BLOCK"];
			if(htData.Contains("IS_DELETE"))radioButtonDelete.Checked = (bool)htData["IS_DELETE"];
			if(htData.Contains("DESCRIPTION"))textBoxDescription.Text = (string)htData["DESCRIPTION"];
			if(htData.Contains("IS_CREATE_ICON"))radioButtonCreateIcon.Checked = (bool)htData["IS_CREATE_ICON"];
			if(htData.Contains("DRAW_UNIT"))comboBoxInsertUnit.Text = (string)htData["DRAW_UNIT"];
			if(htData.Contains("BASE_POINT_X"))textBoxX.Text = (string)htData["BASE_POINT_X"];
			if(htData.Contains("BASE_POINT_Y"))textBoxY.Text = (string)htData["BASE_POINT_Y"];

		}

		/// <summary>
		/// Returns the shared table itself, which holds the values from the most recently closed
		/// dialog.
		/// </summary>
		public static Hashtable GetData()
		{
			return htData;
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,"Help\\SelvaTix.chm" , HelpNavigator.KeywordIndex, "Make Block");	
    
		}
		#endregion

		#region IWinForm members

		/// <summary>
		/// Each call creates a new Graphics for the preview panel.
		/// </summary>
		public Graphics GetGraphics()
		{
			return panelPreview.CreateGraphics();
		}

		public System.Drawing.Point World2PagePoint(System.Drawing.Point point)
		{
			return new Point();
		}

		void IWinForm.World2PagePoint(ref System.Drawing.Point[] points)
		{
		}

		/// <summary>
		/// The panel is inset 5 pixels at the top and left and 7 at the right and bottom. The
		/// block's longer side is scaled to the larger inset dimension and centred along the other.
		/// Example: with a 160x160 inset at (5,5) and r=(10,20,80,40), zoom is 2, xDelta is -5 and
		/// yDelta is -45. So (10,20) maps to (5,45) and (90,60) maps to (165,125). A bounding rect
		/// of zero width and height makes the float division give infinity or NaN instead of
		/// throwing.
		/// </summary>
		public void World2PagePointF(ref PointF[] points)
		{
			RectangleF r = (RectangleF)m_Block.BoundingRect;
			Rectangle clientRect = panelPreview.ClientRectangle;
			clientRect.Height -= 12;
			clientRect.Width -= 12;
			clientRect.X +=5;
			clientRect.Y +=5;
			float zoomFactor = ((float)Math.Max(clientRect.Width,clientRect.Height))/(float)Math.Max(r.Width,r.Height);
			RectangleF bound = r;
			bound.X = clientRect.X;
			bound.Y = clientRect.Y;
			bound.Width *= zoomFactor;
			bound.Height *= zoomFactor;
			float xDelta = (bound.Width - clientRect.Width)/2.0f;
			float yDelta = (bound.Height - clientRect.Height)/2.0f;
			xDelta -= clientRect.X;
			yDelta -= clientRect.Y;

			for(int i=0; i<points.Length; i++)
			{
				points[i].X = (float)((points[i].X - (float)r.X)*zoomFactor)- xDelta;
				points[i].Y = (float)((points[i].Y-  (float)r.Y)*zoomFactor) - yDelta;
			}
		}

		/// <summary>
		/// Maps all four corners, then builds the rectangle from the first corner and the absolute
		/// horizontal and vertical spans, truncating each to int.
		/// </summary>
		public System.Drawing.Rectangle World2PageRect(System.Drawing.Rectangle rect)
		{
			PointF p = (PointF)rect.Location;
			PointF p2 = (PointF)rect.Location;
			PointF p3 = (PointF)rect.Location;
			PointF p4 = (PointF)rect.Location;
			p2.X +=rect.Width;
			p3.X +=rect.Width;
			p3.Y +=rect.Height;
			p4.Y +=rect.Height;
			PointF[] pts = new PointF[]{p,p2,p3,p4};
			World2PagePointF(ref pts);
			return new Rectangle((int)pts[0].X,(int)pts[0].Y,
				(int)Math.Abs(pts[1].X-pts[0].X),(int)Math.Abs(pts[3].Y-pts[0].Y));
		}

		/// <summary>
		/// Repeats the inset and scale from World2PagePointF, so a change to one must be made in
		/// the other.
		/// </summary>
		public float GetZoomFactor()
		{
			RectangleF r = (RectangleF)m_Block.BoundingRect;
			Rectangle clientRect = panelPreview.ClientRectangle;
			clientRect.Height -= 12;
			clientRect.Width -= 12;
			clientRect.X +=5;
			clientRect.Y +=5;
			float zoomFactor = ((float)Math.Max(clientRect.Width,clientRect.Height))/(float)Math.Max(r.Width,r.Height);
			return zoomFactor;
		}

		#endregion
	}
}
