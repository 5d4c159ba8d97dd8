/*
 * A dockable window that keeps a material list (category, name, weight, price, currency, exchange
 * rate, remarks) in an editable list view. The list is read from a file in the startup folder when
 * the window loads and written back to it when the window closes. Buttons add default rows, delete
 * the selected row, replace or append rows through the main form's file dialogs, export the list,
 * and save it before opening a report dialog. Clicking a cell refills a combo box for that column
 * and starts editing; a change of value ends the edit. SetButtonState runs after each change, and
 * header clicks sort by the clicked column.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;


using ListViewEx;
using Tools;
using CrystalReport;

namespace SelvaTix
{
	/// <summary>
	/// Material List
	/// </summary>
	public class DockMaterial : WeifenLuo.WinFormsUI.DockContent
	{
		/// <summary>
		/// The file path depends only on the startup folder, so each instance of this window uses
		/// the same file.
		/// </summary>
		public DockMaterial()
		{
			InitializeComponent();

			strReportMaterial = Application.StartupPath + "\\MaterialListForCR.xml";

			// This hookup is made here rather than in InitializeComponent, so it runs once for
			// each instance.
			listViewEx.SubItemClicked += new ListViewEx.SubItemEventHandler(listViewEx_SubItemClicked);
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			// The finalizer (disposing false) leaves the controls alone: disposing them there fails.
			if (!disposing)
				return;
			components.Dispose();
			this.listViewEx.Dispose();
			btnReport.Dispose();
			label1.Dispose();
			toolTip1.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockMaterial));
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.textBoxEditor = new System.Windows.Forms.TextBox();
			this.comboBoxEditor = new System.Windows.Forms.ComboBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnAddMaterial = new System.Windows.Forms.Button();
			this.btnDeleteMaterial = new System.Windows.Forms.Button();
			this.btnImportMaterial = new System.Windows.Forms.Button();
			this.btnExportMaterial = new System.Windows.Forms.Button();
			this.btnReport = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.listViewEx = new ListViewEx.ListViewEx();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(32, 56);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(80, 20);
			this.dateTimePicker1.TabIndex = 2;
			this.dateTimePicker1.Visible = false;
			// 
			// textBoxEditor
			// 
			this.textBoxEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxEditor.Location = new System.Drawing.Point(32, 115);
			this.textBoxEditor.Multiline = true;
			this.textBoxEditor.Name = "textBoxEditor";
			this.textBoxEditor.Size = new System.Drawing.Size(80, 16);
			this.textBoxEditor.TabIndex = 3;
			this.textBoxEditor.Visible = false;
			// 
			// comboBoxEditor
			// 
			this.comboBoxEditor.IntegralHeight = false;
			this.comboBoxEditor.ItemHeight = 13;
			this.comboBoxEditor.Location = new System.Drawing.Point(32, 83);
			this.comboBoxEditor.Name = "comboBoxEditor";
			this.comboBoxEditor.Size = new System.Drawing.Size(80, 21);
			this.comboBoxEditor.TabIndex = 1;
			this.comboBoxEditor.Visible = false;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPassword.Location = new System.Drawing.Point(32, 140);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(80, 20);
			this.textBoxPassword.TabIndex = 4;
			this.textBoxPassword.Visible = false;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDown1.Location = new System.Drawing.Point(32, 170);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
            230,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new System.Decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown1.TabIndex = 5;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numericUpDown1.Visible = false;
			// 
			// btnAddMaterial
			// 
			this.btnAddMaterial.Location = new System.Drawing.Point(8, 5);
			this.btnAddMaterial.Name = "btnAddMaterial";
			this.btnAddMaterial.Size = new System.Drawing.Size(88, 23);
			this.btnAddMaterial.TabIndex = 8;
			this.btnAddMaterial.Text = "Add";
			this.toolTip1.SetToolTip(this.btnAddMaterial, "Adding new material item");
			this.btnAddMaterial.Click += new System.EventHandler(this.btnAddMaterial_Click);
			// 
			// btnDeleteMaterial
			// 
			this.btnDeleteMaterial.Location = new System.Drawing.Point(97, 5);
			this.btnDeleteMaterial.Name = "btnDeleteMaterial";
			this.btnDeleteMaterial.Size = new System.Drawing.Size(88, 23);
			this.btnDeleteMaterial.TabIndex = 9;
			this.btnDeleteMaterial.Text = "Delete";
			this.toolTip1.SetToolTip(this.btnDeleteMaterial, "Delete heighlighted material item");
			this.btnDeleteMaterial.Click += new System.EventHandler(this.btnDeleteMaterial_Click);
			// 
			// btnImportMaterial
			// 
			this.btnImportMaterial.Location = new System.Drawing.Point(275, 5);
			this.btnImportMaterial.Name = "btnImportMaterial";
			this.btnImportMaterial.Size = new System.Drawing.Size(88, 23);
			this.btnImportMaterial.TabIndex = 10;
			this.btnImportMaterial.Text = "Import";
			this.toolTip1.SetToolTip(this.btnImportMaterial, "Import XML material list and add it to the end of current list");
			this.btnImportMaterial.Click += new System.EventHandler(this.btnImportMaterial_Click);
			// 
			// btnExportMaterial
			// 
			this.btnExportMaterial.Location = new System.Drawing.Point(364, 5);
			this.btnExportMaterial.Name = "btnExportMaterial";
			this.btnExportMaterial.Size = new System.Drawing.Size(88, 23);
			this.btnExportMaterial.TabIndex = 11;
			this.btnExportMaterial.Text = "Export";
			this.toolTip1.SetToolTip(this.btnExportMaterial, "Export material list to XML file");
			this.btnExportMaterial.Click += new System.EventHandler(this.btnExportMaterial_Click);
			// 
			// btnReport
			// 
			this.btnReport.Location = new System.Drawing.Point(453, 5);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(88, 23);
			this.btnReport.TabIndex = 12;
			this.btnReport.Text = "Report";
			this.toolTip1.SetToolTip(this.btnReport, "Run Crystal Report");
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(186, 5);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(88, 23);
			this.btnLoad.TabIndex = 14;
			this.btnLoad.Text = "Load";
			this.toolTip1.SetToolTip(this.btnLoad, "Load new XML material list to replace current list");
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// listViewEx
			// 
			this.listViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.listViewEx.AutoArrange = false;
			this.listViewEx.DoubleClickActivation = false;
			this.listViewEx.FullRowSelect = true;
			this.listViewEx.Location = new System.Drawing.Point(8, 32);
			this.listViewEx.Name = "listViewEx";
			this.listViewEx.Size = new System.Drawing.Size(963, 168);
			this.listViewEx.TabIndex = 7;
			this.listViewEx.UseCompatibleStateImageBehavior = false;
			this.listViewEx.View = System.Windows.Forms.View.Details;
			this.listViewEx.SelectedIndexChanged += new System.EventHandler(this.listViewEx_SelectedIndexChanged);
			this.listViewEx.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewEx_ColumnClick);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(547, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(420, 17);
			this.label1.TabIndex = 13;
			this.label1.Text = "Database administration for calculating load and cost";
			// 
			// DockMaterial
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(979, 205);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnReport);
			this.Controls.Add(this.btnExportMaterial);
			this.Controls.Add(this.btnImportMaterial);
			this.Controls.Add(this.btnDeleteMaterial);
			this.Controls.Add(this.btnAddMaterial);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxEditor);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.comboBoxEditor);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.listViewEx);
			this.DockableAreas = WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockLeft 
            | WeifenLuo.WinFormsUI.DockAreas.DockRight | WeifenLuo.WinFormsUI.DockAreas.DockTop | WeifenLuo.WinFormsUI.DockAreas.DockBottom;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DockMaterial";
			this.ShowHint = WeifenLuo.WinFormsUI.DockState.DockBottomAutoHide;
			this.ShowInTaskbar = false;
			this.Text = "Material List";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DockMaterial_Closing);
			this.Load += new System.EventHandler(this.DockMaterial_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private ListViewEx.ListViewEx listViewEx;
		private System.Windows.Forms.TextBox textBoxEditor;
		private System.Windows.Forms.ComboBox comboBoxEditor;
		private System.Windows.Forms.Button btnAddMaterial;
		private System.Windows.Forms.Button btnDeleteMaterial;
		private System.Windows.Forms.Button btnImportMaterial;
		private System.Windows.Forms.Button btnExportMaterial;
		/// <summary>
		/// Filled in Load, so it is null until the window has loaded.
		/// </summary>
		private System.Windows.Forms.Control[] Editors;
		private System.Windows.Forms.Button btnReport;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnLoad;
		/// <summary>
		/// One flag per column, where false means the next click on that column sorts ascending; it
		/// is created in Load once the columns exist.
		/// </summary>
		private bool[] _ColumnReOrder;

		/// <summary>
		/// Set in the constructor and used as the persistence file by Load, Report and Closing.
		/// </summary>
		string strReportMaterial = "";
	    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// toolTip1 is created with this container, so the tooltips belong to it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region My Member Function
		private void DockMaterial_Load(object sender, System.EventArgs e)
		{
			// Columns must exist before the saved list is imported, because ImportMaterialList
			// receives the list view and the rows are added by column position.
			listViewEx.Columns.Add("Category", 100, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Name", 150, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Weight", 100, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Weight Unit", 80, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Unit Price", 100, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Currency", 80, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Exchange Reate", 120, HorizontalAlignment.Left);
			listViewEx.Columns.Add("Remarks", 200, HorizontalAlignment.Left);

			ArrayList arrayList;
			// This reads the same file that Closing and Report write, so the list persists between
			// sessions.
			arrayList = MainForm.m_MainFoorm.ImportMaterialList(strReportMaterial, listViewEx);

			// Each element is itself an ArrayList holding one row's cell strings in column order,
			// so it is cast before being passed on.
			for(int i=0; i < arrayList.Count; i++)
			{
				AddingItem((ArrayList)arrayList[i], "");
			}

			// Only index 0 is read, in listViewEx_SubItemClicked.
			Editors = new Control[] { comboBoxEditor, textBoxEditor };

			dateTimePicker1.ValueChanged += new EventHandler(control_SelectedValueChanged);
			comboBoxEditor.SelectedIndexChanged += new EventHandler(control_SelectedValueChanged);

			// Editing by double click is switched on only after the saved rows are loaded.
			listViewEx.DoubleClickActivation = true;

            // Created after the columns are added, giving one sort-direction flag for each of the
            // 8 columns.
            _ColumnReOrder = new bool[listViewEx.Columns.Count];
            for (int i = 0; i < _ColumnReOrder.Length; i++)
            {
                _ColumnReOrder[i] = false;
            }

			SetButtonState();
		}

		/// <summary>
		/// Shared by the date picker and the combo box, so either control finishes the current
		/// edit.
		/// </summary>
		private void control_SelectedValueChanged(object sender, EventArgs e)
		{
			// Passing true keeps the chosen value when the edit ends.
			listViewEx.EndEditing(true);
			SetButtonState();
		}

		/// <summary>
		/// e.Item is the clicked row and e.SubItem is the column index, which selects the combo box
		/// content.
		/// </summary>
		private void listViewEx_SubItemClicked(object sender, SubItemEventArgs e)
		{
			// Fill the combo box for the clicked column before editing starts, so the editor shows
			// choices for that column.
			ReloadComboEditor(e.SubItem);

			// Only Editors[0], the combo box, is used, whichever column is clicked.
			int i = 0;
			listViewEx.StartEditing(Editors[i], e.Item, e.SubItem);
			SetButtonState();
		}
		/// <summary>
		/// A new row is always appended at the end, so after adding it sits at index Count-1; with
		/// 5 rows already present, the new row has index 5.
		/// </summary>
		private void btnAddMaterial_Click(object sender, System.EventArgs e)
		{
			// Default values are listed in column order, which must match the columns added in
			// Load.
			ArrayList arrayList = new ArrayList();
			arrayList.Add("New Category");
			arrayList.Add("New Material");
			arrayList.Add("1.0");
			arrayList.Add("kg/m.m.m");
			arrayList.Add("1.0");
			arrayList.Add("US-Dollar");
			arrayList.Add("1.0");
			arrayList.Add("");

			AddingItem(arrayList, "");
			int nCount = listViewEx.Items.Count-1;
			listViewEx.EnsureVisible(nCount);
			listViewEx.Focus();

			SetButtonState();
		}

		private void btnDeleteMaterial_Click(object sender, System.EventArgs e)
		{
			// An empty list returns without a message, because there is nothing to select.
			if(listViewEx.Items.Count==0)
				return;

			if(listViewEx.SelectedIndices.Count == 0)
			{
				// The warning goes through the main form's active view rather than a message box.
				CGarveLinView cView = MainForm.m_MainFoorm.GetActiveView();
				cView.SetStatusInfo("Please select item to be deleted",
								 MessageBoxButtons.OK,
								 MessageBoxIcon.Warning);
			}
			else
			{
				DialogResult result;
				result = MessageBox.Show("Are you sure to delete selected item?",
										"Confirm",
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning);
				if (result != DialogResult.Yes) 
				return;

				// Only the first selected row is removed, even when several are selected.
				int nItem = listViewEx.SelectedIndices[0];
				listViewEx.Items.RemoveAt(nItem);
				SetButtonState();
			}
		}

		/// <summary>
		/// DoOpenFile returns an object that is cast to a list of rows, each of them an ArrayList
		/// of cell strings.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			ArrayList arrayList;
			// The cast assumes DoOpenFile returns an ArrayList, even when the user picks nothing.
			arrayList = (ArrayList)MainForm.m_MainFoorm.DoOpenFile(this.listViewEx);
			int i, count;
			count = arrayList.Count;
			// When the file has no rows, the current list is left unchanged.
			if(count == 0)
			{
				CGarveLinView cView = MainForm.m_MainFoorm.GetActiveView();
				cView.SetStatusInfo("The file is empty",
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
			}
			else
			{
				string str = "Please confirm";
				string str1 = "Are you sure to replace currently material list?";
				MessageBoxButtons messageButtons = MessageBoxButtons.YesNo; 
				DialogResult dr = MessageBox.Show(str1, str,  messageButtons, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1, 
					MessageBoxOptions.RightAlign);
				if (dr != DialogResult.Yes)
					return;

				// Clear only after the user confirms, so saying No keeps the current list.
				listViewEx.Items.Clear();
				for ( i=0; i < count; i++)
				{
					AddingItem((ArrayList)arrayList[i], "");
				}
			}
		}

		private void btnImportMaterial_Click(object sender, System.EventArgs e)
		{
			ArrayList arrayList;
			// The result is cast the same way as in btnLoad_Click.
			arrayList = (ArrayList)MainForm.m_MainFoorm.DoOpenFile(this.listViewEx);
                
			// Rows are appended to the current list without confirmation, and an empty file adds
			// nothing.
			int count = arrayList.Count;
			for (int i=0; i < count; i++)
			{
				AddingItem((ArrayList)arrayList[i], "");
			}
		}
		private void btnExportMaterial_Click(object sender, System.EventArgs e)
		{
			if(listViewEx.Items.Count==0)
				return;

			// The first argument is passed as a title, and the list view supplies the rows to
			// write.
			MainForm.m_MainFoorm.DoSaveAs("Material List",  listViewEx);
		}

		/// <summary>
		/// The report needs at least one row, so an empty list does nothing.
		/// </summary>
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			if(listViewEx.Items.Count==0)
				return;

			// Save first, because the report reads this file rather than the list view.
			MainForm.m_MainFoorm.SaveDocument(strReportMaterial, listViewEx);

			// Removing the build output folder from the startup path lets a debug run find the
			// report folder at the solution level.
			string strReportFile = 
				Application.StartupPath.Replace(@"Application\bin\Debug", "") 
				+ "\\CrystalReport\\CrystalReportMaterialList.rpt";

			if(!File.Exists(strReportFile))
			{
				CGarveLinView cView = MainForm.m_MainFoorm.GetActiveView();
				cView.SetStatusInfo("Report file \"CrystalReportMaterialList.rpt\" is missing",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// The dialog receives only the report path and is shown modally.
			DlgReport dlgReport = new DlgReport(strReportFile);
			DialogResult dlgResult = dlgReport.ShowDialog();
		}

		/// <summary>
		/// The close is never cancelled here, because e is not changed.
		/// </summary>
		private void DockMaterial_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saving happens on every close and always overwrites the file.
			MainForm.m_MainFoorm.SaveDocument(strReportMaterial, listViewEx);
		}

		private void listViewEx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonState();
		}

		/// <summary>
		/// A new CData is built for each row, and the list view is passed by reference so that
		/// CData can add to it; every caller in this class passes an empty tag.
		/// </summary>
		private void AddingItem(ArrayList al, string tag)
		{
			CData cData = new CData();
			//added item to the ListView
			cData.AddingListViewExItem(ref listViewEx,
				al,
				tag);
		}
		/// <summary>
		/// The column index is passed so that CData can choose the combo box entries that fit the
		/// clicked column.
		/// </summary>
		private void ReloadComboEditor(int nSubItemInd)
		{
			CData cData = new CData();
			cData.ReloadFilteredComboBox(ref comboBoxEditor,
				listViewEx,
				nSubItemInd);
		}
		#endregion

		#region Set Button Enabled or Disabled
		/// <summary>
		/// Only Export and Delete are switched here; Add, Load, Import and Report stay enabled.
		/// </summary>
		void SetButtonState()
		{
			btnExportMaterial.Enabled = listViewEx.Items.Count > 0;
			// Delete needs both rows and a selection, and Export needs at least one row.
			btnDeleteMaterial.Enabled = (listViewEx.Items.Count > 0) 
				&& (listViewEx.SelectedItems != null)
				&& (listViewEx.SelectedIndices.Count > 0);
		}
		#endregion

		/// <summary>
		/// Sorting by any column other than 0 copies every row into a hidden temporary list view.
		/// Each copy's item text is the clicked column's value, so the built-in text sort orders
		/// the rows by that column. The list is then refilled from the sorted copy.
		/// </summary>
		private void listViewEx_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
   			// The temporary list is never shown and serves only for sorting.
   			ListView lsTemp = new ListView();
 			string strdeb;
			// Column 0 is the item text itself, so the list's own sorting can order it by toggling
			// between ascending and descending.
			if (e.Column == 0)
			{
				if (listViewEx.Sorting == System.Windows.Forms.SortOrder.Ascending)
				listViewEx.Sorting = System.Windows.Forms.SortOrder.Descending;
				else
				listViewEx.Sorting = System.Windows.Forms.SortOrder.Ascending;

				listViewEx.Sort();
			}
			else
			{
				lsTemp.AutoArrange = false;
				lsTemp.AllowColumnReorder = false;
				lsTemp.Sorting = System.Windows.Forms.SortOrder.None;

				System.Windows.Forms.ListViewItem lsItem;
				System.Windows.Forms.ListViewItem.ListViewSubItem lsSubItem;

				for( int varCounter = 0; varCounter < listViewEx.Items.Count; varCounter++)
				{
					lsItem = listViewEx.Items[varCounter];			
					lsSubItem = lsItem.SubItems[e.Column];
					strdeb = lsSubItem.Text;

					// The sort key becomes the item text, and the loop below appends the whole
					// original row after it, from its item text onward.
					lsTemp.Items.Add(strdeb);
					for(int j=0; j<listViewEx.Items[varCounter].SubItems.Count;j++)
					{
						strdeb = listViewEx.Items[varCounter].SubItems[j].Text;
						lsTemp.Items[varCounter].SubItems.Add(strdeb);                            
					}
				}
				// Each column keeps its own direction, and the first click sorts ascending.
				// Sorting compares text, so "10.0" sorts before "9.0".
				if(_ColumnReOrder[e.Column] == false)
					lsTemp.Sorting = System.Windows.Forms.SortOrder.Ascending;
				else
					lsTemp.Sorting = System.Windows.Forms.SortOrder.Descending;

				lsTemp.Sort();
		
				// Rows are rebuilt from text alone, so only the cell strings carry over into the
				// sorted list.
				listViewEx.Items.Clear();
				listViewEx.AutoArrange = false;
				listViewEx.AllowColumnReorder = false;
				// Sorting must be None before refilling, or the list would re-sort the rows and
				// lose the order just produced.
				listViewEx.Sorting = System.Windows.Forms.SortOrder.None;
			
				// Rebuild each row from subitem 1 onward, dropping the leading sort key, so [B, A,
				// B, C] becomes [A, B, C] again.
				for( int varCounter = 0; varCounter < lsTemp.Items.Count; varCounter++)
				{
					strdeb = lsTemp.Items[varCounter].SubItems[1].Text;
					// After the clear, rows are added in order, so Items[varCounter] is the row
					// just added.
					listViewEx.Items.Add(strdeb);
					for(int j=2; j<lsTemp.Items[varCounter].SubItems.Count;j++)
					{
						strdeb = lsTemp.Items[varCounter].SubItems[j].Text;
						this.listViewEx.Items[varCounter].SubItems.Add(strdeb);
					}
				}	
				// Flip only after the rows are rebuilt, so the next click on this column reverses
				// the order.
				_ColumnReOrder[e.Column] = !_ColumnReOrder[e.Column];
				lsTemp.Items.Clear();
				// The temporary list is released after each sort, so every header click builds a
				// fresh one.
				lsTemp.Dispose();
			}
   		}
	}
}
