/*
 * Dialog for entering a list of integer X,Y points in a grid, with options for an offset point,
 * closing the shape, reversing and a distance, each shown or hidden by the draw type passed in.
 * Its static fields keep the last accepted table and option values, so each new instance reopens
 * with them. The constructor loads them into the controls, and BtnOK_Click writes them back.
 * BtnOK_Click validates only when called from a real click; btnPickScreen_Click calls it with null
 * to store the current inputs unchecked, then closes with Retry instead of OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgPointsImport.
	/// </summary>
	public class DlgPointsImport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so the values carry over between dialog instances; X, Y and distance are kept as
		/// the raw text of their boxes.
		/// </summary>
		static public bool sm_bRelatedToPoint = false;
		static public string  sm_strPointX = "0";
		static public string  sm_strPointY = "0";
		static public bool  sm_bCloseGraph = false;
		static public bool  sm_bReverse = false;
		static public string  sm_strDistance = "20";

		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		private System.Windows.Forms.GroupBox groupBoxRelativeToPoint;
		private System.Windows.Forms.CheckBox chbRelatedToPoint;
		private System.Windows.Forms.Button btnPickScreen;
		private System.Windows.Forms.Label lblX;
		private System.Windows.Forms.Label lblY;
		private NumBoxLib.NumBox numBoxX;
		private NumBoxLib.NumBox numBoxY;
		private System.Windows.Forms.CheckBox chbCloseGraph;
		private System.Windows.Forms.CheckBox chbReverse;

		private NumBoxLib.NumBox numBoxDistance;
		private System.Windows.Forms.Label lbDistance;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last accepted point table; null until OK or Pick first runs, and MakeDataSet binds a
		/// copy of it rather than the table itself.
		/// </summary>
		public static DataTable sm_tPoint;


		public DlgPointsImport(Point pt, Tools.DRAW_TYPE dt)
		{
			InitializeComponent();

			this.Text = "Import point for " + dt.ToString();

			// A real point replaces the remembered X and Y; EmptyPoint keeps the previous text.
			if (pt != Utilities.EmptyPoint) {
				sm_strPointX = pt.X.ToString(); sm_strPointY = pt.Y.ToString();
			}
			
			if (dt == Tools.DRAW_TYPE.LINE || dt == Tools.DRAW_TYPE.POLY_LINE || dt == Tools.DRAW_TYPE.RECTANGLE
				|| dt == Tools.DRAW_TYPE.POLYGON || dt == Tools.DRAW_TYPE.DRAW_ARCH || dt == Tools.DRAW_TYPE.CURVE) {
				chbCloseGraph.Visible = true;
				if (dt == Tools.DRAW_TYPE.RECTANGLE) {
					// A rectangle is always closed, so the box is locked on and the static is set
					// to true, which later instances also pick up.
					chbCloseGraph.Enabled = false;  sm_bCloseGraph = true;
				}
			} else {
				chbCloseGraph.Visible = false;
			}

			chbReverse.Visible = dt == Tools.DRAW_TYPE.DRAW_ARCH || dt == Tools.DRAW_TYPE.AutoRectangle;
			
			if (dt == Tools.DRAW_TYPE.AutoRectangle || dt == Tools.DRAW_TYPE.Tree) {
				dataGrid.CaptionText = "TopLeft and BottomRight points";
			}

			numBoxDistance.Visible = dt == Tools.DRAW_TYPE.POLYGON;
			lbDistance.Visible = dt == Tools.DRAW_TYPE.POLYGON;
			
			numBoxDistance.Text = sm_strDistance;
			dataGrid.SetDataBinding(MakeDataSet(), "PointsDataTable");
			chbRelatedToPoint.Checked = sm_bRelatedToPoint;
			numBoxX.Text = sm_strPointX; numBoxY.Text = sm_strPointY;
			chbCloseGraph.Checked = sm_bCloseGraph;
			chbReverse.Checked = sm_bReverse;
			// Called directly because setting Checked to its current value raises no event, which
			// would leave the X/Y boxes and Pick button enabled when they should not be.
			chbRelatedToPoint_CheckedChanged(null, null);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.groupBoxRelativeToPoint = new System.Windows.Forms.GroupBox();
			this.numBoxY = new NumBoxLib.NumBox();
			this.lblY = new System.Windows.Forms.Label();
			this.lblX = new System.Windows.Forms.Label();
			this.btnPickScreen = new System.Windows.Forms.Button();
			this.numBoxX = new NumBoxLib.NumBox();
			this.chbRelatedToPoint = new System.Windows.Forms.CheckBox();
			this.chbCloseGraph = new System.Windows.Forms.CheckBox();
			this.chbReverse = new System.Windows.Forms.CheckBox();
			this.lbDistance = new System.Windows.Forms.Label();
			this.numBoxDistance = new NumBoxLib.NumBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.groupBoxRelativeToPoint.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.AllowSorting = false;
			this.dataGrid.CaptionText = "Point Coordination (X,Y)";
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.dataGrid.Location = new System.Drawing.Point(8, 56);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.PreferredColumnWidth = 96;
			this.dataGrid.Size = new System.Drawing.Size(232, 224);
			this.dataGrid.TabIndex = 0;
			// 
			// BtnOK
			// 
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(8, 311);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 7;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(88, 311);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 8;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(168, 311);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(75, 23);
			this.BtnHelp.TabIndex = 9;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// groupBoxRelativeToPoint
			// 
			this.groupBoxRelativeToPoint.Controls.Add(this.numBoxY);
			this.groupBoxRelativeToPoint.Controls.Add(this.lblY);
			this.groupBoxRelativeToPoint.Controls.Add(this.lblX);
			this.groupBoxRelativeToPoint.Controls.Add(this.btnPickScreen);
			this.groupBoxRelativeToPoint.Controls.Add(this.numBoxX);
			this.groupBoxRelativeToPoint.Controls.Add(this.chbRelatedToPoint);
			this.groupBoxRelativeToPoint.Location = new System.Drawing.Point(8, 4);
			this.groupBoxRelativeToPoint.Name = "groupBoxRelativeToPoint";
			this.groupBoxRelativeToPoint.Size = new System.Drawing.Size(230, 46);
			this.groupBoxRelativeToPoint.TabIndex = 4;
			this.groupBoxRelativeToPoint.TabStop = false;
			// 
			// numBoxY
			// 
			this.numBoxY.Location = new System.Drawing.Point(103, 19);
			this.numBoxY.Name = "numBoxY";
			this.numBoxY.Size = new System.Drawing.Size(53, 20);
			this.numBoxY.TabIndex = 2;
			this.numBoxY.Text = "0";
			// 
			// lblY
			// 
			this.lblY.AutoSize = true;
			this.lblY.Location = new System.Drawing.Point(84, 23);
			this.lblY.Name = "lblY";
			this.lblY.Size = new System.Drawing.Size(17, 13);
			this.lblY.TabIndex = 4;
			this.lblY.Text = "Y:";
			// 
			// lblX
			// 
			this.lblX.AutoSize = true;
			this.lblX.Location = new System.Drawing.Point(6, 22);
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size(17, 13);
			this.lblX.TabIndex = 3;
			this.lblX.Text = "X:";
			// 
			// btnPickScreen
			// 
			this.btnPickScreen.Location = new System.Drawing.Point(165, 17);
			this.btnPickScreen.Name = "btnPickScreen";
			this.btnPickScreen.Size = new System.Drawing.Size(59, 23);
			this.btnPickScreen.TabIndex = 3;
			this.btnPickScreen.Text = "Pick >";
			this.btnPickScreen.UseVisualStyleBackColor = true;
			this.btnPickScreen.Click += new System.EventHandler(this.btnPickScreen_Click);
			// 
			// numBoxX
			// 
			this.numBoxX.Location = new System.Drawing.Point(24, 19);
			this.numBoxX.Name = "numBoxX";
			this.numBoxX.Size = new System.Drawing.Size(53, 20);
			this.numBoxX.TabIndex = 1;
			this.numBoxX.Text = "0";
			// 
			// chbRelatedToPoint
			// 
			this.chbRelatedToPoint.AutoSize = true;
			this.chbRelatedToPoint.Location = new System.Drawing.Point(11, -1);
			this.chbRelatedToPoint.Name = "chbRelatedToPoint";
			this.chbRelatedToPoint.Size = new System.Drawing.Size(106, 17);
			this.chbRelatedToPoint.TabIndex = 0;
			this.chbRelatedToPoint.Text = "Related To Point";
			this.chbRelatedToPoint.UseVisualStyleBackColor = true;
			this.chbRelatedToPoint.CheckedChanged += new System.EventHandler(this.chbRelatedToPoint_CheckedChanged);
			// 
			// chbCloseGraph
			// 
			this.chbCloseGraph.AutoSize = true;
			this.chbCloseGraph.Location = new System.Drawing.Point(8, 287);
			this.chbCloseGraph.Name = "chbCloseGraph";
			this.chbCloseGraph.Size = new System.Drawing.Size(52, 17);
			this.chbCloseGraph.TabIndex = 4;
			this.chbCloseGraph.Text = "Close";
			this.chbCloseGraph.UseVisualStyleBackColor = true;
			// 
			// chbReverse
			// 
			this.chbReverse.AutoSize = true;
			this.chbReverse.Location = new System.Drawing.Point(69, 287);
			this.chbReverse.Name = "chbReverse";
			this.chbReverse.Size = new System.Drawing.Size(66, 17);
			this.chbReverse.TabIndex = 5;
			this.chbReverse.Text = "Reverse";
			this.chbReverse.UseVisualStyleBackColor = true;
			// 
			// lbDistance
			// 
			this.lbDistance.AutoSize = true;
			this.lbDistance.Location = new System.Drawing.Point(131, 288);
			this.lbDistance.Name = "lbDistance";
			this.lbDistance.Size = new System.Drawing.Size(52, 13);
			this.lbDistance.TabIndex = 7;
			this.lbDistance.Text = "Distance:";
			// 
			// numBoxDistance
			// 
			this.numBoxDistance.Location = new System.Drawing.Point(185, 285);
			this.numBoxDistance.Name = "numBoxDistance";
			this.numBoxDistance.Size = new System.Drawing.Size(53, 20);
			this.numBoxDistance.TabIndex = 6;
			this.numBoxDistance.Text = "0";
			// 
			// DlgPointsImport
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(250, 343);
			this.Controls.Add(this.lbDistance);
			this.Controls.Add(this.chbReverse);
			this.Controls.Add(this.numBoxDistance);
			this.Controls.Add(this.chbCloseGraph);
			this.Controls.Add(this.groupBoxRelativeToPoint);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.dataGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgPointsImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Points Import";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.groupBoxRelativeToPoint.ResumeLayout(false);
			this.groupBoxRelativeToPoint.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private DataSet MakeDataSet()
		{
			DataSet myDataSet = new DataSet("PointsDataSet");
			// A fresh table gets one added row, with X set to 0 and Y left empty.
			if (sm_tPoint == null) {
				DataTable dataTable = new DataTable("PointsDataTable");
				myDataSet.Tables.Add(dataTable);
				DataColumn column;
				DataRow row;
			
				column = new DataColumn("X", typeof(int));
				dataTable.Columns.Add(column);
				column = new DataColumn("Y", typeof(int));
				dataTable.Columns.Add(column);

				row = dataTable.NewRow();
			
				dataTable.Rows.Add(row);
				row = dataTable.NewRow();
			
				dataTable.Rows[0][0] = 0;
			}
			else {
				// Copy keeps the table name, so the "PointsDataTable" binding member still
				// matches.
				myDataSet.Tables.Add(sm_tPoint.Copy());
			}

			return myDataSet;
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			DataSet dataSet = (DataSet)dataGrid.DataSource;
			DataTable dataTable = dataSet.Tables[0];
			CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
			// A null sender means the call came from btnPickScreen_Click, which skips every check.
			if (sender != null) {
				if (dataTable.Rows.Count < 2) {
					view.SetStatusInfo("Number of points must > 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				for (int i = 0; i < dataTable.Rows.Count; i++) {
					DataRow row = dataTable.Rows[i];
					try {
						// An empty cell holds DBNull, so the unboxing cast throws
						// InvalidCastException and reports that row; for example, a blank Y in the
						// third row gives No. 3.
						int x = (int)row.ItemArray[0];
						int y = (int)row.ItemArray[1];
							
						// Empty boxes are written back as 0 so they parse and are saved as 0.
						numBoxX.Text	= (numBoxX.Text.Length == 0 ? "0" : numBoxX.Text);
						numBoxY.Text	= (numBoxY.Text.Length == 0 ? "0" : numBoxY.Text);
						x = (int)(float.Parse(numBoxX.Text)	* MainForm.m_MainFoorm.GetGlobalSettings().GetUnit());
						y = (int)(float.Parse(numBoxY.Text) * MainForm.m_MainFoorm.GetGlobalSettings().GetUnit());
						numBoxDistance.Text		= (numBoxDistance.Text.Length == 0 ? "0" : numBoxDistance.Text);
						// Parsed only so bad text raises FormatException; the value is not kept.
						float.Parse(numBoxDistance.Text);

					} catch (System.InvalidCastException exp)
					{
						exp.ToString();
						view.SetStatusInfo("Invalide point at No. " + (i + 1), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					} catch (System.FormatException exp)
					{
						exp.ToString();
						view.SetStatusInfo("Invalide number value", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					
				}
			}

			// Stores the bound table itself, including all rows edited in the grid.
			sm_tPoint = dataTable;
			sm_bRelatedToPoint = chbRelatedToPoint.Checked;
			sm_strPointX = numBoxX.Text;
			sm_strPointY = numBoxY.Text;
			sm_bCloseGraph = chbCloseGraph.Checked;
			sm_bReverse = chbReverse.Checked;
			sm_strDistance = numBoxDistance.Text;
			// Only a real click closes with OK here; the Pick path closes the form itself.
			if (sender != null) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void chbRelatedToPoint_CheckedChanged(object sender, System.EventArgs e)
		{
			bool flag = chbRelatedToPoint.Checked;
			numBoxX.Enabled = numBoxY.Enabled = flag;
			btnPickScreen.Enabled = flag;
		}

		private void btnPickScreen_Click(object sender, System.EventArgs e)
		{
			BtnOK_Click(null, null);
			// Retry lets the caller tell this exit apart from OK and Cancel, with the inputs
			// already saved to the statics.
			DialogResult = DialogResult.Retry;
			Close();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file through a relative path, at the keyword index entry for this
			// dialog.
			Help.ShowHelp(this,"Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Points Import");
		}
	}
}
