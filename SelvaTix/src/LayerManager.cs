/*
 * Runs a docked layer panel that shows drawing layers as a tree inside a flat details ListView: a
 * row's IndentCount is its depth, its subtree is the run of deeper rows after it, and image 1 or 2
 * marks a collapsed or expanded group, with a collapsed group's hidden rows kept in its Tag.
 * Clicks toggle groups, flip true/false cells and open in-place editors, and drag and drop moves
 * subtrees. Copy, SaveLayers and Report write XML to a shared temp file that Paste and SaveLayers
 * read back through GetXML and ParseXML. Name changes and On, Freeze and Lock changes go to the
 * active view's graphs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
{
	/// <summary>
	/// Row images carry the tree state: 0 is used for row "0" and for imported names starting
	/// "0.EX", 1 for a collapsed group, 2 for an expanded group and 3 for a plain layer, while
	/// images 4 and 5 are the true and false marks drawn in boolean cells. Most handlers assume
	/// this numbering, so changing imageList1 order changes behaviour, not just looks.
	/// </summary>
	public class LayerManager : WeifenLuo.WinFormsUI.DockContent
	{
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemUnDo;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemReDo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemFindLayer;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxFindLayer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemNewLayer;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemLoadLayersInto;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemExpandAll;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItemCollepseAll;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSetCurrent;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnReport;
		private System.Windows.Forms.Button btnExportLayer;
		private System.Windows.Forms.Button btnImportLayer;
		private System.Windows.Forms.Button btnDeleteLayer;
		private System.Windows.Forms.Button btnNewLayer;
        private System.Windows.Forms.ImageList imageListDrag;
        /// <summary>
        /// Owner-drawn, in Details view with checkboxes; a checked row also receives the cell
        /// changes made on any of its ancestors, through MouseClick and the combo editor's
        /// LostFocus handler.
        /// </summary>
        public System.Windows.Forms.ListView m_TreeListView;
        private System.Windows.Forms.ColumnHeader columnHeaderLayerName;
        private System.Windows.Forms.ColumnHeader columnHeaderOn;
        private System.Windows.Forms.ColumnHeader columnHeaderFreeze;
        private System.Windows.Forms.ColumnHeader columnHeaderLock;
        private System.Windows.Forms.ColumnHeader columnHeaderColor;
        private System.Windows.Forms.ColumnHeader columnHeaderLineType;
        private System.Windows.Forms.ColumnHeader columnHeaderLineWeight;
        private System.Windows.Forms.ColumnHeader columnHeaderMaterial;
        private System.Windows.Forms.ColumnHeader columnHeaderPrinting;
        private System.Windows.Forms.ColumnHeader columnHeaderRemarks;
        /// <summary>
        /// The two editors stay hidden until BeforeLabelEdit lays one over the clicked cell; when
        /// either loses focus, its text is written back into m_LVSI.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxGopher;
        private System.Windows.Forms.ComboBox comboBoxGopher;
        private System.Windows.Forms.ToolStripMenuItem setToSelectedObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Selects the combo drawing routine in cmbEditor_DrawItem: 4 draws colors, 5 line types
		/// and 6 line weights; any other value draws nothing.
		/// </summary>
		private int m_nEditedColumnInd = -1;
        /// <summary>
        /// Cell under the last mouse click, set by MouseClick before a label edit can start;
        /// BeforeLabelEdit places the editors on it and their LostFocus handlers write into it. It
        /// is null when the click hit no cell.
        /// </summary>
        private ListViewItem.ListViewSubItem m_LVSI = null;
        /// <summary>
        /// Static, so one current layer is shared by every instance and read through CurrentLayer;
        /// it starts as the base layer "0".
        /// </summary>
        private static string m_strCurrentLayer = "0";

		/// <summary>
		/// Row picked up by ItemDrag; DragDrop moves it with its subtree and then clears it, so a
		/// drop with no recorded row does nothing.
		/// </summary>
		private ListViewItem m_NewNode = null;
        /// <summary>
        /// Last row DragOver selected under the pointer, kept so the selection changes only when
        /// the pointer reaches a different row.
        /// </summary>
        private ListViewItem tempDropNode = null;
        /// <summary>
        /// XML attribute names indexed by sub-item position. WriteRecursiveXML starts at index 1,
        /// so "NameState" is never written and the row text goes out as Name instead; GetXML reads
        /// these same names back, so renaming one stops files written earlier from loading that
        /// value.
        /// </summary>
        private string[] m_ColumnNames = new string[] { "NameState",
			"On",
			"Freeze",
			"Lock",
			"Color",
			"LineType",
			"LineWeight",
			"Material",
			"Printing",
			"Remarks" };
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set by SelectedIndexChanged so that a click which only changed the selection does not
        /// also flip a true/false cell; MouseClick then clears it and hides both editors.
        /// </summary>
        private bool bSelectChange = false;

		public LayerManager()
		{
			InitializeComponent();

            // 
            // timer
            // 
            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
            // 
            // comboBoxGopher
            //
            this.comboBoxGopher.LostFocus += new System.EventHandler(this.comboBoxGopher_LostFocus);
            // 
            // textBoxGopher
            //
            this.textBoxGopher.LostFocus += new System.EventHandler(this.textBoxGopher_LostFocus);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );

            // These run after base.Dispose, and not from the finalizer (disposing false), where
            // disposing the controls fails.
            if (!disposing)
                return;
            if (m_TreeListView != null) m_TreeListView.Dispose();
            if (btnReport != null) btnReport.Dispose();
            if (lblMessage != null) lblMessage.Dispose();
            if (toolTip1 != null) toolTip1.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerManager));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StripMenuItemUnDo = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemReDo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.StripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.StripMenuItemFindLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxFindLayer = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.StripMenuItemNewLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemLoadLayersInto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.StripMenuItemExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItemCollepseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSetCurrent = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnExportLayer = new System.Windows.Forms.Button();
            this.btnImportLayer = new System.Windows.Forms.Button();
            this.btnDeleteLayer = new System.Windows.Forms.Button();
            this.btnNewLayer = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.m_TreeListView = new System.Windows.Forms.ListView();
            this.columnHeaderLayerName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOn = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLock = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFreeze = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderColor = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLineType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLineWeight = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMaterial = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrinting = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRemarks = new System.Windows.Forms.ColumnHeader();
            this.textBoxGopher = new System.Windows.Forms.TextBox();
            this.comboBoxGopher = new System.Windows.Forms.ComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.setToSelectedObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItemUnDo,
            this.StripMenuItemReDo,
            this.toolStripSeparator1,
            this.StripMenuItemCut,
            this.StripMenuItemCopy,
            this.StripMenuItemPaste,
            this.StripMenuItemDelete,
            this.toolStripSeparator2,
            this.StripMenuItemFindLayer,
            this.toolStripSeparator4,
            this.StripMenuItemNewLayer,
            this.StripMenuItemLoadLayersInto,
            this.toolStripSeparator3,
            this.setToSelectedObjectsToolStripMenuItem,
            this.toolStripSeparator5,
            this.StripMenuItemExpandAll,
            this.StripMenuItemCollepseAll});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(188, 298);
            this.contextMenuStrip.Text = "Cut";
            // 
            // StripMenuItemUnDo
            // 
            this.StripMenuItemUnDo.Image = ((System.Drawing.Image)(resources.GetObject("StripMenuItemUnDo.Image")));
            this.StripMenuItemUnDo.Name = "StripMenuItemUnDo";
            this.StripMenuItemUnDo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.StripMenuItemUnDo.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemUnDo.Text = "UnDo";
            this.StripMenuItemUnDo.ToolTipText = "Invalidate last change";
            this.StripMenuItemUnDo.Click += new System.EventHandler(this.StripMenuItemUnDo_Click);
            // 
            // StripMenuItemReDo
            // 
            this.StripMenuItemReDo.Image = ((System.Drawing.Image)(resources.GetObject("StripMenuItemReDo.Image")));
            this.StripMenuItemReDo.Name = "StripMenuItemReDo";
            this.StripMenuItemReDo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.StripMenuItemReDo.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemReDo.Text = "ReDo";
            this.StripMenuItemReDo.ToolTipText = "Retrieve last UnDo status";
            this.StripMenuItemReDo.Click += new System.EventHandler(this.StripMenuItemReDo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // StripMenuItemCut
            // 
            this.StripMenuItemCut.Name = "StripMenuItemCut";
            this.StripMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.StripMenuItemCut.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemCut.Text = "Cut";
            this.StripMenuItemCut.ToolTipText = "Move Layers Into Clipboard";
            this.StripMenuItemCut.Click += new System.EventHandler(this.StripMenuItemCut_Click);
            // 
            // StripMenuItemCopy
            // 
            this.StripMenuItemCopy.Name = "StripMenuItemCopy";
            this.StripMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.StripMenuItemCopy.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemCopy.Text = "Copy";
            this.StripMenuItemCopy.ToolTipText = "Copy Layers Into Clipboard";
            this.StripMenuItemCopy.Click += new System.EventHandler(this.StripMenuItemCopy_Click);
            // 
            // StripMenuItemPaste
            // 
            this.StripMenuItemPaste.Name = "StripMenuItemPaste";
            this.StripMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.StripMenuItemPaste.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemPaste.Text = "Paste";
            this.StripMenuItemPaste.ToolTipText = "Paste Layers From Clipboard To Node";
            this.StripMenuItemPaste.Click += new System.EventHandler(this.StripMenuItemPaste_Click);
            // 
            // StripMenuItemDelete
            // 
            this.StripMenuItemDelete.Name = "StripMenuItemDelete";
            this.StripMenuItemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.StripMenuItemDelete.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemDelete.Text = "Delete";
            this.StripMenuItemDelete.ToolTipText = "Remove Node And Sub-Items";
            this.StripMenuItemDelete.Click += new System.EventHandler(this.StripMenuItemDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
            // 
            // StripMenuItemFindLayer
            // 
            this.StripMenuItemFindLayer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxFindLayer});
            this.StripMenuItemFindLayer.Name = "StripMenuItemFindLayer";
            this.StripMenuItemFindLayer.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.StripMenuItemFindLayer.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemFindLayer.Text = "Find Layer";
            this.StripMenuItemFindLayer.ToolTipText = "Search Layer Name By Keyword";
            this.StripMenuItemFindLayer.Click += new System.EventHandler(this.StripMenuItemFindLayer_Click);
            // 
            // toolStripTextBoxFindLayer
            // 
            this.toolStripTextBoxFindLayer.Name = "toolStripTextBoxFindLayer";
            this.toolStripTextBoxFindLayer.Size = new System.Drawing.Size(100, 21);
            this.toolStripTextBoxFindLayer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxFindLayer_KeyPress);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
            // 
            // StripMenuItemNewLayer
            // 
            this.StripMenuItemNewLayer.Name = "StripMenuItemNewLayer";
            this.StripMenuItemNewLayer.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemNewLayer.Text = "New Layer";
            this.StripMenuItemNewLayer.ToolTipText = "Create New Layer In The Group";
            this.StripMenuItemNewLayer.Click += new System.EventHandler(this.StripMenuItemNewLayer_Click);
            // 
            // StripMenuItemLoadLayersInto
            // 
            this.StripMenuItemLoadLayersInto.Name = "StripMenuItemLoadLayersInto";
            this.StripMenuItemLoadLayersInto.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemLoadLayersInto.Text = "Load Layers Into";
            this.StripMenuItemLoadLayersInto.ToolTipText = "Load Layer File Into Node";
            this.StripMenuItemLoadLayersInto.Click += new System.EventHandler(this.StripMenuItemLoadLayersInto_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
            // 
            // StripMenuItemExpandAll
            // 
            this.StripMenuItemExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("StripMenuItemExpandAll.Image")));
            this.StripMenuItemExpandAll.Name = "StripMenuItemExpandAll";
            this.StripMenuItemExpandAll.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemExpandAll.Text = "Expand All";
            this.StripMenuItemExpandAll.ToolTipText = "Show All Node/Detail";
            this.StripMenuItemExpandAll.Click += new System.EventHandler(this.StripMenuItemExpandAll_Click);
            // 
            // StripMenuItemCollepseAll
            // 
            this.StripMenuItemCollepseAll.Image = ((System.Drawing.Image)(resources.GetObject("StripMenuItemCollepseAll.Image")));
            this.StripMenuItemCollepseAll.Name = "StripMenuItemCollepseAll";
            this.StripMenuItemCollepseAll.Size = new System.Drawing.Size(187, 22);
            this.StripMenuItemCollepseAll.Text = "Collepse All";
            this.StripMenuItemCollepseAll.ToolTipText = "Hide All Sub-Node/Detail";
            this.StripMenuItemCollepseAll.Click += new System.EventHandler(this.StripMenuItemCollepseAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "ExternalReferance.BMP");
            this.imageList1.Images.SetKeyName(4, "true.png");
            this.imageList1.Images.SetKeyName(5, "false.png");
            // 
            // btnSetCurrent
            // 
            this.btnSetCurrent.Location = new System.Drawing.Point(1, 1);
            this.btnSetCurrent.Name = "btnSetCurrent";
            this.btnSetCurrent.Size = new System.Drawing.Size(72, 23);
            this.btnSetCurrent.TabIndex = 22;
            this.btnSetCurrent.Text = "Set Current";
            this.toolTip1.SetToolTip(this.btnSetCurrent, "Set heighlighted layer as current layer");
            this.btnSetCurrent.Click += new System.EventHandler(this.btnSetCurrent_Click);
            // 
            // btnReport
            // 
            this.btnReport.Location = new System.Drawing.Point(385, 1);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(72, 23);
            this.btnReport.TabIndex = 20;
            this.btnReport.Text = "Report";
            this.toolTip1.SetToolTip(this.btnReport, "Run Crystal Report");
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnExportLayer
            // 
            this.btnExportLayer.Location = new System.Drawing.Point(305, 1);
            this.btnExportLayer.Name = "btnExportLayer";
            this.btnExportLayer.Size = new System.Drawing.Size(80, 23);
            this.btnExportLayer.TabIndex = 19;
            this.btnExportLayer.Text = "Export Layer";
            this.toolTip1.SetToolTip(this.btnExportLayer, "Export Layer list");
            this.btnExportLayer.Click += new System.EventHandler(this.btnExportLayer_Click);
            // 
            // btnImportLayer
            // 
            this.btnImportLayer.Location = new System.Drawing.Point(225, 1);
            this.btnImportLayer.Name = "btnImportLayer";
            this.btnImportLayer.Size = new System.Drawing.Size(80, 23);
            this.btnImportLayer.TabIndex = 18;
            this.btnImportLayer.Text = "Import Layer";
            this.toolTip1.SetToolTip(this.btnImportLayer, "Import Layer list and add it to the end of current list");
            this.btnImportLayer.Click += new System.EventHandler(this.btnImportLayer_Click);
            // 
            // btnDeleteLayer
            // 
            this.btnDeleteLayer.Location = new System.Drawing.Point(145, 1);
            this.btnDeleteLayer.Name = "btnDeleteLayer";
            this.btnDeleteLayer.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteLayer.TabIndex = 17;
            this.btnDeleteLayer.Text = "Delete Layer";
            this.toolTip1.SetToolTip(this.btnDeleteLayer, "Delete heighlighted Layer item");
            this.btnDeleteLayer.Click += new System.EventHandler(this.btnDeleteLayer_Click);
            // 
            // btnNewLayer
            // 
            this.btnNewLayer.Location = new System.Drawing.Point(73, 1);
            this.btnNewLayer.Name = "btnNewLayer";
            this.btnNewLayer.Size = new System.Drawing.Size(72, 23);
            this.btnNewLayer.TabIndex = 16;
            this.btnNewLayer.Text = "New Layer";
            this.toolTip1.SetToolTip(this.btnNewLayer, "Adding new layer on the list bottom");
            this.btnNewLayer.Click += new System.EventHandler(this.btnNewLayer_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(465, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(457, 16);
            this.lblMessage.TabIndex = 21;
            this.lblMessage.Text = "Current layer: \"0\" Total layer number: \"1\"";
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_TreeListView
            // 
            this.m_TreeListView.AllowColumnReorder = true;
            this.m_TreeListView.AllowDrop = true;
            this.m_TreeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TreeListView.CheckBoxes = true;
            this.m_TreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLayerName,
            this.columnHeaderOn,
            this.columnHeaderFreeze,
            this.columnHeaderLock,
            this.columnHeaderColor,
            this.columnHeaderLineType,
            this.columnHeaderLineWeight,
            this.columnHeaderMaterial,
            this.columnHeaderPrinting,
            this.columnHeaderRemarks});
            this.m_TreeListView.FullRowSelect = true;
            this.m_TreeListView.GridLines = true;
            this.m_TreeListView.HideSelection = false;
            this.m_TreeListView.LabelEdit = true;
            this.m_TreeListView.Location = new System.Drawing.Point(1, 24);
            this.m_TreeListView.MultiSelect = false;
            this.m_TreeListView.Name = "m_TreeListView";
            this.m_TreeListView.OwnerDraw = true;
            this.m_TreeListView.Size = new System.Drawing.Size(921, 190);
            this.m_TreeListView.SmallImageList = this.imageList1;
            this.m_TreeListView.TabIndex = 24;
            this.m_TreeListView.UseCompatibleStateImageBehavior = false;
            this.m_TreeListView.View = System.Windows.Forms.View.Details;
            this.m_TreeListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TreeListView_DragEnter);
            this.m_TreeListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeListView_DragDrop);
            this.m_TreeListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_TreeListView_ItemChecked);
            this.m_TreeListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_TreeListView_MouseClick);
            this.m_TreeListView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TreeListView_DragOver);
            this.m_TreeListView.SelectedIndexChanged += new System.EventHandler(this.m_TreeListView_SelectedIndexChanged);
            this.m_TreeListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.m_TreeListView_DrawSubItem);
            this.m_TreeListView.DragLeave += new System.EventHandler(this.m_TreeListView_DragLeave);
            this.m_TreeListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_TreeListView_ColumnClick);
            this.m_TreeListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_TreeListView_AfterLabelEdit);
            this.m_TreeListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.m_TreeListView_DrawColumnHeader);
            this.m_TreeListView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.m_TreeListView_GiveFeedback);
            this.m_TreeListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_TreeListView_ItemDrag);
            this.m_TreeListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_TreeListView_BeforeLabelEdit);
            // 
            // columnHeaderLayerName
            // 
            this.columnHeaderLayerName.Text = "Layer Name";
            this.columnHeaderLayerName.Width = 200;
            // 
            // columnHeaderOn
            // 
            this.columnHeaderOn.Text = "On/Off";
            this.columnHeaderOn.Width = 50;
            // 
            // columnHeaderFreeze
            // 
            this.columnHeaderFreeze.DisplayIndex = 2;
            this.columnHeaderFreeze.Text = "Freeze";
            this.columnHeaderFreeze.Width = 50;
            // 
            // columnHeaderLock
            // 
            this.columnHeaderLock.DisplayIndex = 3;
            this.columnHeaderLock.Text = "Lock";
            this.columnHeaderLock.Width = 50;
            // 
            // columnHeaderColor
            // 
            this.columnHeaderColor.Text = "Color";
            this.columnHeaderColor.Width = 100;
            // 
            // columnHeaderLineType
            // 
            this.columnHeaderLineType.Text = "Line Type";
            this.columnHeaderLineType.Width = 150;
            // 
            // columnHeaderLineWeight
            // 
            this.columnHeaderLineWeight.Text = "Line Weight";
            this.columnHeaderLineWeight.Width = 150;
            // 
            // columnHeaderMaterial
            // 
            this.columnHeaderMaterial.Text = "Material";
            this.columnHeaderMaterial.Width = 100;
            // 
            // columnHeaderPrinting
            // 
            this.columnHeaderPrinting.Text = "Printing";
            // 
            // columnHeaderRemarks
            // 
            this.columnHeaderRemarks.Text = "Remarks";
            this.columnHeaderRemarks.Width = 300;
            // 
            // textBoxGopher
            // 
            this.textBoxGopher.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxGopher.Location = new System.Drawing.Point(801, 2);
            this.textBoxGopher.Name = "textBoxGopher";
            this.textBoxGopher.Size = new System.Drawing.Size(121, 20);
            this.textBoxGopher.TabIndex = 26;
            this.textBoxGopher.Visible = false;
            this.textBoxGopher.WordWrap = false;
            // 
            // comboBoxGopher
            // 
            this.comboBoxGopher.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxGopher.FormattingEnabled = true;
            this.comboBoxGopher.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBoxGopher.Location = new System.Drawing.Point(674, 2);
            this.comboBoxGopher.Name = "comboBoxGopher";
            this.comboBoxGopher.Size = new System.Drawing.Size(121, 21);
            this.comboBoxGopher.TabIndex = 25;
            this.comboBoxGopher.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(184, 6);
            // 
            // setToSelectedObjectsToolStripMenuItem
            // 
            this.setToSelectedObjectsToolStripMenuItem.Name = "setToSelectedObjectsToolStripMenuItem";
            this.setToSelectedObjectsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.setToSelectedObjectsToolStripMenuItem.Text = "Set to Selected Objects";
            this.setToSelectedObjectsToolStripMenuItem.Click += new System.EventHandler(this.StripMenuItemSetToSelectedGraph_Click);
            // 
            // LayerManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 213);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.textBoxGopher);
            this.Controls.Add(this.comboBoxGopher);
            this.Controls.Add(this.m_TreeListView);
            this.Controls.Add(this.btnSetCurrent);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnExportLayer);
            this.Controls.Add(this.btnImportLayer);
            this.Controls.Add(this.btnDeleteLayer);
            this.Controls.Add(this.btnNewLayer);
            this.DockableAreas = ((WeifenLuo.WinFormsUI.DockAreas)((WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockBottom)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerManager";
            this.ShowInTaskbar = false;
            this.Text = "Layer Manager";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Returns the name last set by btnSetCurrent, or "0" before any.
        /// </summary>
        public static string CurrentLayer
        {
            get
            {
                return m_strCurrentLayer;
            }
        }

        /// <summary>
        /// FindItemWithText matches the start of the text, so asking for "Layer-1" can return
        /// "Layer-10" if it comes first in list order. Rows hidden in a collapsed group's Tag are
        /// not in the list and are never returned.
        /// </summary>
        public ListViewItem GetLayerData(string strLayerName)
        {
            return m_TreeListView.FindItemWithText(strLayerName);
        }

        /// <summary>
        /// Fills eleven sample rows: the base layer "0" with image 0, then Layer-01 to Layer-10 as
        /// plain layers. The index builds every cell; i = 3 gives Layer-03, 0.30 mm, Steel-03 and
        /// Comments-3, and i = 10 takes the two-digit branches, giving Layer-10, 1.00 mm and
        /// Steel-10.
        /// </summary>
        private void AddingListItem()
		{
			for(int i = 0; i < 11; i++)
			{
				ListViewItem lvi = new ListViewItem();
				if(i == 0)
				{
                    lvi.Text = "" + i;
					lvi.ImageIndex = 0;
				}
				else
				{
                    if(i<10)
                    {
                        lvi.Text = "Layer-0"+i;
                    }
                    else
                    {
                        lvi.Text = "Layer-"+i;
                    }
					lvi.ImageIndex = 3;
				}

				lvi.SubItems.Add("true");
				lvi.SubItems.Add("false");
				lvi.SubItems.Add("false");
				lvi.SubItems.Add("Blue");
                lvi.SubItems.Add("DashDotDot");
                lvi.SubItems.Add(i<10 ? "0."+i+"0 mm" : ""+(i/10)+".00 mm");
                lvi.SubItems.Add((i<10 ? "Steel-0" : "Steel-")+i);
				lvi.SubItems.Add("true");
				lvi.SubItems.Add(i==0 ? "Default layer" : "Comments-"+i);
				m_TreeListView.Items.Add(lvi);
			}
			return;
		}

        /// <summary>
        /// Recomputes button availability from the selection. Set Current needs a selected row
        /// other than the current layer; Delete also needs more than one row and a selection that
        /// is neither "0" nor current. New, Import, Export and Report are disabled only while a
        /// collapsed group (image 1) is selected.
        /// </summary>
        private void SetButtonState()
        {
            btnSetCurrent.Enabled = (m_TreeListView.Items.Count > 0 &&
                        m_TreeListView.SelectedItems != null &&
                        m_TreeListView.SelectedItems.Count > 0 &&
                        m_TreeListView.SelectedItems[0].Text != m_strCurrentLayer);

            btnNewLayer.Enabled = (m_TreeListView.SelectedItems.Count == 0 ||
                m_TreeListView.SelectedItems[0].ImageIndex != 1);

            btnDeleteLayer.Enabled = (m_TreeListView.Items.Count > 1 &&
                        m_TreeListView.SelectedItems != null &&
                        m_TreeListView.SelectedItems.Count > 0 &&
                        m_TreeListView.SelectedItems[0].Text != "0" &&
                        m_TreeListView.SelectedItems[0].Text != m_strCurrentLayer);

            btnImportLayer.Enabled = (m_TreeListView.SelectedItems.Count == 0 ||
                m_TreeListView.SelectedItems[0].ImageIndex != 1);

            btnExportLayer.Enabled = (m_TreeListView.SelectedItems.Count == 0 ||
                m_TreeListView.SelectedItems[0].ImageIndex != 1);

            btnReport.Enabled = (m_TreeListView.SelectedItems.Count == 0 ||
                m_TreeListView.SelectedItems[0].ImageIndex != 1);
        }

        /// <summary>
        /// Maps a sub-item to its column through its place in its row, which holds whatever order
        /// the user dragged the columns into and however far the list is scrolled. A null sub-item
        /// gives -1.
        /// </summary>
        private int GetColumnIndex(ListViewItem.ListViewSubItem lvsi)
        {
            foreach (ListViewItem lvi in m_TreeListView.Items)
            {
                int nColInd = lvi.SubItems.IndexOf(lvsi);
                if (nColInd >= 0)
                    return nColInd;
            }
            return -1;
        }

        /// <summary>
        /// Returns the row followed by each consecutive later row indented deeper than it, which is
        /// its visible subtree. For rows A(0), B(1), C(2), D(1) the result for B is [B, C],
        /// stopping at D. A null row gives an empty list, and rows parked in a collapsed group's
        /// Tag are not included.
        /// </summary>
        private ArrayList GetSubNodes(ListViewItem lvi)
        {
            ArrayList alSub = new ArrayList();
            if (lvi != null)
            {
                alSub.Add(lvi);
                ListViewItem lviSub;
                int i = lvi.Index + 1;
                for (; i < m_TreeListView.Items.Count; i++)
                {
                    lviSub = m_TreeListView.Items[i] as ListViewItem;
                    if (lviSub.IndentCount > lvi.IndentCount)
                    {
                        alSub.Add(lviSub);
                    }
                    else
                    {
                        return alSub;
                    }
                }
            }
            return alSub;
        }

        /// <summary>
        /// Collects later rows exactly one level deeper than the row, skipping deeper
        /// grandchildren, and stops at the next row with the same indent. For A(0), B(1), C(2),
        /// D(1), E(0) the result for A is [B, D]; unlike GetSubNodes, the row itself is left out.
        /// </summary>
        private ArrayList GetDirectSubNodes(ListViewItem lvi)
        {
            ArrayList alSub = new ArrayList();
            if (lvi != null)
            {
                ListViewItem lviSub;
                int i = lvi.Index + 1;
                for (; i < m_TreeListView.Items.Count; i++)
                {
                    lviSub = m_TreeListView.Items[i] as ListViewItem;
                    if (lviSub.IndentCount == lvi.IndentCount + 1)
                    {
                        alSub.Add(lviSub);
                    }
                    else if (lviSub.IndentCount == lvi.IndentCount)
                    {
                        return alSub;
                    }
                }
            }
            return alSub;
        }

        /// <summary>
        /// Moves a row with its visible subtree to just after the destination row, as its child
        /// when bTree is set and at its level otherwise. The move is refused with a message when
        /// the destination lies inside the moved subtree.
        /// </summary>
        private void DropNodes(ListViewItem oriLVI, ListViewItem disLVI, bool bTree)
        {
            ArrayList alSub = GetSubNodes(oriLVI);
            if (alSub == null || alSub.Count == 0 || disLVI == null)
            {
                return;
            }
            for (int i = 0; i < alSub.Count; i++)
            {
                if (disLVI == alSub[i] as ListViewItem)
                {
                    CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                    view.SetStatusInfo("Can not drop to its tree sub-node", MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                    return;
                }
            }

            // Each moved row keeps its depth relative to the moved root: its indent minus the
            // root's, plus the destination's, plus one for a child drop. A root at 2 with a child
            // at 3, dropped as a child onto a row at 0, gives 2-2+0+1 = 1 and 3-2+0+1 = 2.
            int nOldDisIndent = disLVI.IndentCount;
            int nOldOriIndent = 0;
            int nDisInd = disLVI.Index + 1;
            
            for (int i = 0; i < alSub.Count; i++)
            {
                ListViewItem lvi = alSub[i] as ListViewItem;
                if (i == 0)
                {
                    nOldOriIndent = lvi.IndentCount;
                }
                lvi.IndentCount -= nOldOriIndent;
                lvi.IndentCount += nOldDisIndent + (bTree ? 1 : 0);
                // A collapsed group's hidden rows are not in the list, so they get the same indent
                // change through its Tag.
                if (lvi.ImageIndex == 1)
                {
                    SetSubTreeIndent(lvi, -nOldOriIndent + nOldDisIndent + (bTree ? 1 : 0));
                }
                // A ListViewItem can sit in only one list, so copies are inserted after the
                // destination and the originals are removed only once every copy is in; nDisInd
                // advances so the copies keep their old order.
                ListViewItem lviClone = lvi.Clone() as ListViewItem;
                // Mono's Clone leaves the indent out.
                lviClone.IndentCount = lvi.IndentCount;
                m_TreeListView.Items.Insert(nDisInd, lviClone);
                nDisInd++;
            }
            for (int i = 0; i < alSub.Count; i++)
            {
                ListViewItem lvi = alSub[i] as ListViewItem;

                m_TreeListView.Items.Remove(lvi);
            }
        }

        /// <summary>
        /// Shifts the indent of each row held in a collapsed group's Tag by deltaIndent, starting
        /// at entry 1 because entry 0 is the group row itself, and recurses into rows that carry
        /// their own Tag. A row without a Tag is left alone.
        /// </summary>
        private void SetSubTreeIndent(ListViewItem lvi, int deltaIndent)
        {
            if (lvi.Tag == null)
            {
                return;
            } 
            else
            {
                ArrayList alSub = lvi.Tag as ArrayList;
                ListViewItem lviSub;
                for (int i = 1; i < alSub.Count; i++)
                {
                    lviSub = alSub[i] as ListViewItem;
                    lviSub.IndentCount += deltaIndent;

                    if (lviSub.Tag != null)
                    {
                        SetSubTreeIndent(lviSub, deltaIndent);
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from the row to the nearest earlier row exactly one level shallower. For A(0),
        /// B(1), C(2) the parent of C is B; a top-level row gets null without scanning.
        /// </summary>
        private ListViewItem GetParentNode(ListViewItem lvi)
        {
            int nIndent = lvi.IndentCount;
            if (nIndent == 0)
            {
                return null;
            }

            nIndent--;
            ListViewItem lviParent = null;
            for (int i = lvi.Index - 1; i >= 0; i--)
            {
                lviParent = m_TreeListView.Items[i] as ListViewItem;
                if (lviParent.IndentCount == nIndent)
                {
                    return lviParent;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search of a TreeNode collection for the node whose text, split on
        /// backslashes, has the given name in field 2, the same layout LoadTLV reads. Returns null
        /// when no node matches.
        /// </summary>
        private TreeNode GetTreeNode(TreeNodeCollection tnc, string strParentNode)
        {
            TreeNode tn = null;
            for (int i = 0; i < tnc.Count; i++)
            {
                tn = tnc[i];

                string[] strTemp = tn.Text.Split(new char[] { '\\' });
                if (strTemp[2].Equals(strParentNode))
                {
                    return tn;
                }
                if (tn.Nodes.Count > 0)
                {
                    tn = GetTreeNode(tn.Nodes, strParentNode);
                    if (tn != null)
                    {
                        return tn;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Flattens TreeView nodes into rows in pre-order, so each parent comes right before its
        /// children and the tree level becomes IndentCount. Node text holds backslash-separated
        /// fields: 1 is the image index, 2 the layer name and 3 to 11 the nine cells in column
        /// order; field 0 is not read, and the node's Tag is carried over to the row.
        /// </summary>
        private void LoadTLV(TreeNodeCollection tnc)
        {
            TreeNode tn = null;
            for (int i = 0; i < tnc.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                tn = tnc[i];
                lvi.Tag = tn.Tag;
                string[] strTemp = tn.Text.Split(new char[] { '\\' });
                lvi.ImageIndex = int.Parse(strTemp[1]);
                lvi.Text = strTemp[2];
                lvi.IndentCount = tn.Level;
                lvi.SubItems.Add(strTemp[3]);
                lvi.SubItems.Add(strTemp[4]);
                lvi.SubItems.Add(strTemp[5]);
                lvi.SubItems.Add(strTemp[6]);
                lvi.SubItems.Add(strTemp[7]);
                lvi.SubItems.Add(strTemp[8]);
                lvi.SubItems.Add(strTemp[9]);
                lvi.SubItems.Add(strTemp[10]);
                lvi.SubItems.Add(strTemp[11]);
                m_TreeListView.Items.Add(lvi);
                if (tn.Nodes.Count > 0)
                {
                    LoadTLV(tn.Nodes);
                }
            }
        }

        /// <summary>
        /// Collapses a group: removes its visible subtree from the list and parks those rows in its
        /// Tag with the group row at entry 0, the layout that ShowTreeLef and SetSubTreeIndent
        /// expect.
        /// </summary>
        private void HideTreeLef(ListViewItem lvi)
        {
            ListViewItem lviSub;
            ArrayList alSub = GetSubNodes(lvi);
            for (int i = 0; i < alSub.Count; i++)
            {
                lviSub = alSub[i] as ListViewItem;
                if (lviSub == lvi)
                {
                    continue;
                }
                m_TreeListView.Items.Remove(lviSub);
            }

            if (lvi.Tag == null)
            {
                lvi.Tag = alSub;
            }
            else
            {
                // When the group already holds hidden rows, only rows not yet in its Tag are
                // added, each inserted at entry 1 right after the group row.
                ArrayList alTag = lvi.Tag as ArrayList;
                for (int i = 1; i < alSub.Count; i++)
                {
                    lviSub = alSub[i] as ListViewItem;
                    if (!alTag.Contains(lviSub))
                    {
                        alTag.Insert(1, lviSub);
                    }
                }
                lvi.Tag = alTag;
            }
        }

        /// <summary>
        /// Hides one child with its subtree into a collapsed parent's Tag and leaves the parent's
        /// other children in the list; ParseXML uses it when an added row lands under a collapsed
        /// group that has other children too.
        /// </summary>
        private void HideTreeLef(ListViewItem lviParent, ListViewItem lviChild)
        {
            ArrayList alSub = GetSubNodes(lviChild);
            for (int i = 0; i < alSub.Count; i++)
            {
                m_TreeListView.Items.Remove(alSub[i] as ListViewItem);
            }
            
            // A fresh Tag gets the parent at entry 0 to keep the layout ShowTreeLef reads from
            // entry 1 on.
            if (lviParent.Tag == null)
            {
                alSub.Insert(0, lviParent);
                lviParent.Tag = alSub;
            }
            else
            {
                // alSub has no parent entry, so its entry 0, the child itself, goes in too.
                ListViewItem lviSub;
                ArrayList alTag = lviParent.Tag as ArrayList;
                for (int i = 0; i < alSub.Count; i++)
                {
                    lviSub = alSub[i] as ListViewItem;
                    if (!alTag.Contains(lviSub))
                    {
                        alTag.Insert(1, lviSub);
                    }
                }
                lviParent.Tag = alTag;
            }
        }

        /// <summary>
        /// Expands a group by re-inserting entries 1 onward of its Tag directly after it, in Tag
        /// order, and then clears the Tag. A nested group comes back as a single row still holding
        /// its own Tag, so only one level opens per call.
        /// </summary>
        private void ShowTreeLef(ListViewItem lvi)
        {
            if (lvi.Tag != null && lvi.Tag is ArrayList)
            {
                ArrayList alSub = lvi.Tag as ArrayList;
                int nInd = lvi.Index + 1;
                try
                {
                    for (int i = 1; i < alSub.Count; i++)
                    {
                        m_TreeListView.Items.Insert(nInd, alSub[i] as ListViewItem);
                        nInd++;
                    }
                }
                catch
                { }
                lvi.Tag = null;
            }
        }

        // Check whether a node has more nodes
        private bool HasSibling(ListViewItem lvi)
        {
            // Searches the parent's visible subtree for another row at the same indent. A
            // top-level row has no parent, so GetSubNodes gets null, returns an empty list, and
            // the answer is false.
            ListViewItem lviSub;
            ListViewItem lviParent = GetParentNode(lvi);
            ArrayList alSub = GetSubNodes(lviParent);
            for (int i = 0; i < alSub.Count; i++)
            {
                lviSub = alSub[i] as ListViewItem;
                if (lviSub != lvi && lviSub.IndentCount == lvi.IndentCount)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the given row with its subtree, or every top-level row of a ListView with theirs,
        /// as nested Layer elements under a SelvaTix root. A null fileName selects TempLayer.XML in
        /// a TempData folder under the startup path, created on demand, and suppresses the success
        /// message. It returns the writer's ToString text on success and "" after a failure
        /// message; callers only test for a non-empty result.
        /// </summary>
        private string SetXML(string fileName, object obj)
        {
            bool bMsgBox = true;
            if (fileName == null)
            {
                string path = Application.StartupPath + "\\TempData\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Concatenating the null fileName adds nothing, so the name is the folder path
                // plus TempLayer.XML.
                fileName = fileName + path + "TempLayer.XML";
                bMsgBox = false;
            }

            // Names not ending in .XML, in any case, get the extension appended: "layers" becomes
            // "layers.XML" while "a.xml" is kept.
            if (!fileName.ToUpper().EndsWith(".XML"))
            {
                fileName += ".XML";
            }

            // File.OpenWrite does not truncate an existing file, so it is deleted first; otherwise
            // a shorter export would keep the old file's tail.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            try
            {
                using (FileStream outFile = File.OpenWrite(fileName))
                {
                    XmlTextWriter writer = new XmlTextWriter(outFile, System.Text.Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteComment("SelvaTix application xml layer export. Author: Example Software Ltd., all rights reserved.");
                    writer.WriteComment(" !!! If something wrong, delete this file is more saver than modifying manually !!! ");
                    writer.WriteStartElement("SelvaTix");
                    if (obj is ListViewItem)
                    {
                        ListViewItem lvi = obj as ListViewItem;
                        WriteRecursiveXML(ref writer, lvi);
                    }
                    else if (obj is ListView)
                    {
                        ListView lv = obj as ListView;
                        for (int i = 0; i < lv.Items.Count; i++)
                        {
                            ListViewItem lvi = lv.Items [i] as ListViewItem;
                            // Only top-level rows start an element here; WriteRecursiveXML nests
                            // their descendants, so deeper rows are not written twice.
                            if (lvi.IndentCount == 0)
                            {
                                WriteRecursiveXML(ref writer, lvi);
                            }
                        }
                    }
                    writer.WriteEndElement();
                    writer.Close();
                    if (bMsgBox)
                    {
                        CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                        view.SetStatusInfo("Layers have been successfully exported to \"" + fileName + "\"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return writer.ToString();
                }
            }
            catch (Exception e)
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return "";
        }

        /// <summary>
        /// Writes one Layer element with nested children. Collapsed nodes are expanded from Tag
        /// for the write; expanded nodes take their children from the visible rows. Plain layers have no children.
        /// </summary>
        private void WriteRecursiveXML(ref XmlTextWriter writer, ListViewItem tlvi)
        {
            writer.WriteStartElement("Layer");
            ListViewItem lviParent = GetParentNode(tlvi);
            writer.WriteAttributeString("Name", tlvi.Text);
            // Index is the row's list position at write time and Level its indent; ParseXML
            // rebuilds depth from Level, counted from the first layer's.
            writer.WriteAttributeString("Index", tlvi.Index.ToString());
            writer.WriteAttributeString("ImageIndex", tlvi.ImageIndex.ToString());
            writer.WriteAttributeString("Level", tlvi.IndentCount.ToString());
            // Parent holds the nearest shallower row's name, or "" at top level; GetXML needs this
            // attribute on the first Layer.
            writer.WriteAttributeString("Parent", lviParent == null ? "" : lviParent.Text);
            writer.WriteAttributeString("Checked", tlvi.Checked.ToString());
            for (int j = 1; j < tlvi.SubItems.Count; j++)
            {
                string strAttrName = m_ColumnNames[j];
                string strAttrVal = tlvi.SubItems[j] == null ? "" : tlvi.SubItems[j].Text;
                writer.WriteAttributeString(strAttrName, strAttrVal);
            }
            ArrayList alSub;
            if (tlvi.ImageIndex == 1)
            {
                // Tag holds all the hidden rows, grandchildren too, so they are shown while the
                // direct children are written and then hidden again.
                ShowTreeLef(tlvi);
                alSub = GetDirectSubNodes(tlvi);
                for (int i = 0; i < alSub.Count; i++)
                {
                    WriteRecursiveXML(ref writer, alSub[i] as ListViewItem);
                }
                HideTreeLef(tlvi);
            }
            else if (tlvi.ImageIndex == 2)
            {
                alSub = GetDirectSubNodes(tlvi);
                for (int i = 0; i < alSub.Count; i++)
                {
                    WriteRecursiveXML(ref writer, alSub[i] as ListViewItem);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a file written by SetXML back into one Hashtable per Layer element, in document
        /// order, the same pre-order the rows were written in. A null name reads the shared temp
        /// file. Each attribute missing from an element is stored as "", so ParseXML finds every
        /// key; any failure empties the result and shows the message, so callers get an empty list
        /// rather than an exception.
        /// </summary>
        private ArrayList GetXML(string fullName)
        {
            if (fullName == null)
            {
                fullName = Application.StartupPath + "\\TempData\\TempLayer.XML";
            }

            ArrayList alRegistryKeys = new ArrayList();
            FileStream openFile = null;
            try
            {
                openFile = new FileStream(fullName, FileMode.Open);
                XmlTextReader reader = new XmlTextReader(openFile);
                // With no resolver the reader fetches no external DTDs or entities; whitespace
                // nodes are dropped from the stream.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // MoveToContent skips the declaration and comments and stops on the SelvaTix root,
                // so the first Read moves to the first Layer and the root never becomes an entry.
                reader.MoveToContent();
                string strAttrVal = reader.Name;
                Hashtable hsh = new Hashtable();
                int nIndent = -1;
                string strParent = "";
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (nIndent < 0)
                        {
                            strAttrVal = reader.GetAttribute("Level");
                            nIndent = int.Parse(strAttrVal);
                            if (reader.GetAttribute("Parent").Length > 0)
                            {
                                strParent = reader.GetAttribute("Parent") + "\\";
                            }
                        }
                        strAttrVal = reader.LocalName;
                        strAttrVal = reader.GetAttribute("Name");
                        hsh ["Name"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Index");
                        hsh ["Index"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("ImageIndex");
                        hsh ["ImageIndex"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Level");
                        hsh ["Level"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Parent");
                        hsh ["Parent"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Checked");
                        hsh ["Checked"] = strAttrVal == null ? "" : strAttrVal;                        
                        strAttrVal = reader.GetAttribute("On");
                        hsh ["On"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Freeze");
                        hsh ["Freeze"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Lock");
                        hsh ["Lock"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Color");
                        hsh ["Color"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("LineType");
                        hsh ["LineType"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("LineWeight");
                        hsh ["LineWeight"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Material");
                        hsh ["Material"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Printing");
                        hsh ["Printing"] = strAttrVal == null ? "" : strAttrVal;
                        strAttrVal = reader.GetAttribute("Remarks");
                        hsh ["Remarks"] = strAttrVal == null ? "" : strAttrVal;
                        // hsh is reused for each element, so a clone is stored; storing hsh itself
                        // would leave every entry showing the last element's values.
                        alRegistryKeys.Add(hsh.Clone() as Hashtable);
                    }
                }
            }
            catch (Exception e)
            {
                // A missing (nothing copied yet), broken or Parent-less file gives no layers.
                alRegistryKeys.Clear();
                MainForm.m_MainFoorm.SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (openFile != null) openFile.Close();
            }
            return alRegistryKeys;

        }

        /// <summary>
        /// Adds layers from attribute maps. With a row selected, they are inserted after it one
        /// level deeper than it and the selected row (if not row 0) is marked as an expanded group.
        /// Otherwise they are appended.
        /// </summary>
        private void ParseXML(ArrayList al)
        {
            Hashtable hsh = null;
            string strAttrVal;
            int nIndent = 0;
            int nIndex = -1;
            ListViewItem lvi = null;
            // The selected row is the insertion anchor. The insert step reads its indent again
            // through SelectedItems[0], because lvi is reused for each new row.
            if (m_TreeListView.SelectedItems.Count > 0)
            {
                lvi = m_TreeListView.SelectedItems[0];
            }
            if (lvi != null)
            {
                nIndex = lvi.Index + 1;                
                // Row 0 is never made a group; any other selected row is marked expanded (2) so
                // the rows inserted under it show as its open children.
                if (lvi.Index > 0)
                {
                    lvi.ImageIndex = 2; 
                }
            }
            try
            {
                int duplicatedLayerNum = 0;
                for (int i = 0; i < al.Count; i++)
                {                    
                    hsh = al [i] as Hashtable;
                    // Levels count from the first layer's, so a copied sub-layer goes one level
                    // under the selected row.
                    nIndent = int.Parse((string)hsh ["Level"]) - int.Parse((string)((Hashtable)al [0]) ["Level"]);
                    strAttrVal = (string)hsh ["ImageIndex"];
                    int nImgInd = int.Parse(strAttrVal);
                    strAttrVal = (string)hsh ["Name"];
                    // FindItemWithText matches by prefix, so this only picks candidates;
                    // ExtendLayerName blanks the name when some row has exactly that text, and
                    // such entries are skipped and counted for the message below.
                    if (m_TreeListView.FindItemWithText(strAttrVal) != null)
                    {
                        ExtendLayerName(ref strAttrVal);
                        if (strAttrVal == "")
                        {
                            duplicatedLayerNum++;
                            continue;
                        }
                    }
                    lvi = new ListViewItem(strAttrVal, nImgInd);
                    lvi.IndentCount = nIndent;
                    lvi.SubItems.Add(hsh ["On"] as string);
                    lvi.SubItems.Add(hsh ["Freeze"] as string);
                    lvi.SubItems.Add(hsh ["Lock"] as string);
                    lvi.SubItems.Add(hsh ["Color"] as string);
                    lvi.SubItems.Add(hsh ["LineType"] as string);
                    lvi.SubItems.Add(hsh ["LineWeight"] as string);
                    lvi.SubItems.Add(hsh ["Material"] as string);
                    lvi.SubItems.Add(hsh ["Printing"] as string);
                    lvi.SubItems.Add(hsh ["Remarks"] as string);
                    if (nIndex < 0)
                    {
                        m_TreeListView.Items.Add(lvi);
                    }
                    else
                    {
                        // Inserted rows go one level below the anchor: a group copied at Level 2
                        // with a child at 3 gets relative indents 0 and 1, and under an anchor at
                        // indent 1 they become 2 and 3. nIndex advances so entries keep their file
                        // order.
                        lvi.IndentCount += m_TreeListView.SelectedItems[0].IndentCount + 1;
                        m_TreeListView.Items.Insert(nIndex, lvi);                        
                        nIndex++;
                    }
                }

                // operate Parent items
                for(int i=m_TreeListView.Items.Count-1; i>=0; i--)
                {
                    lvi = m_TreeListView.Items [i];
                    
                    if((lvi.Text.StartsWith("0.EX") || lvi.Text.StartsWith("0.ex")) && lvi.ImageIndex == 0)
                    {
                        ArrayList alInsertedItems = GetSubNodes(lvi);
                        alInsertedItems.Remove (lvi);
                        if (alInsertedItems.Count > 0)
                        {
                            lvi.ImageIndex = 2;
                        }
                        else
                        {
                            lvi.ImageIndex = 3;
                        }
                    }

                    ListViewItem lviParent = GetParentNode(lvi);
                    if (lviParent != null && lviParent.ImageIndex == 1)
                    {
                        if (!HasSibling(lvi))
                        {
                            HideTreeLef(lviParent);
                        }
                        else
                        {
                            HideTreeLef(lviParent, lvi);
                        }
                    }
                }

                if (duplicatedLayerNum > 0)
                {
                    string msgStr = "";
                    if (duplicatedLayerNum == 1)
                        msgStr = "One duplicated layer skiped out";
                    else
                        msgStr = "\"" + duplicatedLayerNum + "\" duplicated layers skiped out";
                    MainForm.m_MainFoorm.SetStatusInfo(msgStr, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch(Exception e)
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets str to "" when any row already carries exactly that text and otherwise leaves it
        /// unchanged; the return value is false in every case, so callers test str instead.
        /// </summary>
        private bool ExtendLayerName(ref string str)
        {
            ListViewItem lvi;
            string strLayer;
            for (int i = 0; i < m_TreeListView.Items.Count; i++)
            {
                lvi = m_TreeListView.Items [i];
                strLayer = lvi.Text;
                if (strLayer == str)
                {
                    str = "";
                }
            }
            return false;
        }

        /// <summary>
        /// Loads layers given as attribute maps, the shape GetXML returns; an empty list leaves the
        /// panel untouched. If the list is still empty afterwards, it falls back to the eleven
        /// sample rows, selects row 0 and makes it current by clicking Set Current in code.
        /// </summary>
        public void OpenLayers(ArrayList alLayers)
        {
            if (alLayers.Count == 0)
            {
                return;
            }
            ParseXML(alLayers);
            if (m_TreeListView.Items.Count == 0)
            {
                AddingListItem();
                m_TreeListView.Items [0].Selected = true;
                btnSetCurrent.PerformClick();
            }
        }

        /// <summary>
        /// Appends plain rows for the given names in order, with fixed defaults: on, not frozen,
        /// unlocked, Black, Solid, 0 mm and printing. The name "0" gets image 0 and every other
        /// name image 3; each entry must be a string.
        /// </summary>
        public void AddLayers(ArrayList alLayers)
        {
            string strLayer = "";
            for (int i = 0; i < alLayers.Count; i++)
            {
                strLayer = (string)alLayers[i];
                ListViewItem lvi = new ListViewItem();
                lvi.Text = strLayer;
                if (strLayer == "0")
                {
                    lvi.ImageIndex = 0;
                }
                else
                {
                    lvi.ImageIndex = 3;
                }
                lvi.SubItems.Add("true");
                lvi.SubItems.Add("false");
                lvi.SubItems.Add("false");
                lvi.SubItems.Add("Black");
                lvi.SubItems.Add("Solid");
                lvi.SubItems.Add("0 mm");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("true");
                lvi.SubItems.Add("");
                m_TreeListView.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Serialises the whole list through the temp XML file and reads it back, so the main form
        /// receives the same attribute maps an import would produce. This overwrites the file Copy
        /// filled, so a later Paste reads the saved list instead of the copied row. An empty list
        /// or an unreadable file sends nothing.
        /// </summary>
        public void SaveLayers()
        {
            if (m_TreeListView.Items.Count == 0)
            {
                return;
            }
            SetXML(null, m_TreeListView);
            ArrayList alLayers = GetXML(null);
            if (alLayers.Count == 0)
            {
                return;
            }
            MainForm.m_MainFoorm.SaveLayers(alLayers);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        #region Button_Handler
        /// <summary>
        /// The current layer is static, so setting it here changes it for every instance; the label
        /// and buttons are refreshed to match. Without a selection it only asks for one through
        /// SetStatusInfo.
        /// </summary>
        private void btnSetCurrent_Click(object sender, System.EventArgs e)
        {
			if (m_TreeListView.SelectedItems.Count == 0)
			{
                String strMsg = "Select a layer first";
                MainForm.m_MainFoorm.SetStatusInfo(strMsg);
				return;
			}
			ListViewItem lvi = m_TreeListView.SelectedItems[0];
            m_strCurrentLayer = lvi.Text;
            lblMessage.Text = "Current layer: \"" + m_strCurrentLayer + "\". Total layer number: " + m_TreeListView.Items.Count;
            SetButtonState();
        }
        
        /// <summary>
        /// Only one row may be named "New Layer" at a time; it must be renamed before another can
        /// be added. With a row selected, the new row is inserted directly after it one level
        /// deeper, becoming its first child, and the selected row is marked as an expanded group
        /// (2).
        /// </summary>
        private void btnNewLayer_Click(object sender, System.EventArgs e)
        {
            String strNewLayer = "New Layer";
            for (int i = 0; i < m_TreeListView.Items.Count; i++)
            {
                if (m_TreeListView.Items[i].Text.Equals(strNewLayer))
                {
                    CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                    view.SetStatusInfo("\"New Layer\" existed aready", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            ListViewItem lvi = new ListViewItem(strNewLayer, 3);
            lvi.SubItems.Add("true");
            lvi.SubItems.Add("false");
            lvi.SubItems.Add("false");
            lvi.SubItems.Add("Black");
            lvi.SubItems.Add("Solid");
            lvi.SubItems.Add("1.00 mm");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("true");
            lvi.SubItems.Add("");
            // The row is not in the list yet, so the SelectedItems test below still sees the
            // user's own selection.
            lvi.Selected = lvi.Focused = true;

            if (m_TreeListView.SelectedItems.Count == 0)
            {
                m_TreeListView.Items.Add(lvi);
            }
            else
            {                                
                ListViewItem selLVI = m_TreeListView.SelectedItems[0];
                int nInd = selLVI.Index;
				lvi.IndentCount = selLVI.IndentCount+1;
				selLVI.ImageIndex = 2;
                m_TreeListView.Items.Insert(nInd+1, lvi);                        
            }
        }

        /// <summary>
        /// Removes the selected row together with its visible subtree; rows parked in a collapsed
        /// group's Tag leave with the group row. A null sender, as from Cut, skips the Yes/No
        /// confirmation, and row "0" is refused.
        /// </summary>
        private void btnDeleteLayer_Click(object sender, System.EventArgs e)
        {            
            if (m_TreeListView.Items.Count == 0)
            {
                return;
            }
            if (m_TreeListView.SelectedIndices.Count == 0)
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo("Please select item to delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ListViewItem selLVI = m_TreeListView.SelectedItems [0];
            if (selLVI.Text == "0")
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo("Layer \"0\" can not been deleted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (sender != null)
            {
                string strMsg = "Are you sure to delete \"" + selLVI.Text + "\"";
                if (GetSubNodes(selLVI).Count > 1)
                {
                    strMsg += " and all sub-layers?";
                }
                DialogResult dr = MessageBox.Show(strMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr != DialogResult.Yes)
                    return;
            }
            // When the deleted row was its parent's only child, the parent turns back into a plain
            // layer (3), unless it is row 0. The check runs before removal, while the row still
            // counts under its parent.
            if (!HasSibling(selLVI))
			{
                ListViewItem lviParent = GetParentNode(selLVI);
                if (lviParent != null && lviParent.Index>0)
                {
                    lviParent.ImageIndex = 3;
                }
            }

            ArrayList alSub = GetSubNodes(selLVI);
            for (int i = 0; i<alSub.Count; i++)
            {
                ListViewItem lviSub = alSub[i] as ListViewItem;
                m_TreeListView.Items.Remove(lviSub);
            }
            SetButtonState();
        }

        /// <summary>
        /// The chosen file goes through GetXML and ParseXML, so with a row selected its layers land
        /// under that row, and names already present are skipped.
        /// </summary>
        private void btnImportLayer_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Application.ExecutablePath;
            dlg.Filter = "XML files (*.xml)|*.xml";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strPath = dlg.FileName;
                string strName = Path.GetFileName(strPath);
                if (strName.ToLower().EndsWith(".xml"))
                {
                    if (File.Exists(strPath))
                    {
                        ParseXML(GetXML(strPath));
                    }
                }
            }
        }

        /// <summary>
        /// With nothing selected the whole list is written, otherwise only the selected row and its
        /// subtree; SetXML enforces the .XML extension.
        /// </summary>
        private void btnExportLayer_Click(object sender, System.EventArgs e)
        {
            if (m_TreeListView.Items.Count == 0)
            {
                return;
            }
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "XML (*.xml)|*.xml";
            saveFileDlg.AddExtension = true;
            saveFileDlg.Title = "Save layers as a XML file";
            
            DialogResult result = saveFileDlg.ShowDialog();            
            if (result==DialogResult.OK && saveFileDlg.FileName!="")
            {
                if(m_TreeListView.SelectedIndices.Count == 0)
                {
                    SetXML(saveFileDlg.FileName, m_TreeListView);
                }
                else
                {
                    SetXML(saveFileDlg.FileName, m_TreeListView.SelectedItems [0]);
                }
            }
        }

        /// <summary>
        /// Needs the .rpt file under the startup folder. Before opening the report dialog it
        /// rewrites the temp layer XML with the whole list, replacing whatever Copy put there.
        /// </summary>
        private void btnReport_Click(object sender, System.EventArgs e)
        {
            if (m_TreeListView.Items.Count == 0)
            {
                return;
            }
            string strPath = Application.StartupPath + "\\CrystalReport\\CrystalReportLayerList.rpt";
			if(!File.Exists(strPath))
			{
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo("Report file \"CrystalReportLayerList.rpt\" is missing", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
			}
            SetXML(null, m_TreeListView);
            CrystalReport.DlgReport dlg = new CrystalReport.DlgReport(strPath);
            DialogResult dr = dlg.ShowDialog();            
        }
        #endregion

        #region Controls_Handler
        private void StripMenuItemUnDo_Click(object sender, System.EventArgs e)
        {
        }
        private void StripMenuItemReDo_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Copy followed by a delete with a null sender, so the row leaves without the confirmation
        /// dialog; nothing happens while an in-place editor is visible.
        /// </summary>
        private void StripMenuItemCut_Click(object sender, System.EventArgs e)
        {
            if (textBoxGopher.Visible || comboBoxGopher.Visible)
            {
                return;
            }
            StripMenuItemCopy.PerformClick();
            btnDeleteLayer_Click(null, null);
        }

        private void StripMenuItemCopy_Click(object sender, System.EventArgs e)
        {
            if (textBoxGopher.Visible || comboBoxGopher.Visible)
            {
                return;
            }
            // Only the first selected row with its visible subtree is copied; with no selection
            // nothing happens.
            if (m_TreeListView.SelectedItems.Count > 0)
            {
				ListViewItem lvi = m_TreeListView.SelectedItems[0];
				// Writing the temp XML is what Paste later reads; the clipboard text below is only
				// a comma-joined copy of the cells, prefixed with "SelvaTix Layer".
				string strXML = SetXML(null, lvi);
                if (strXML != null && strXML.Length > 0)
                {
                    strXML = "SelvaTix Layer";
                    for (int i = 0; i < lvi.SubItems.Count; i++)
                    {
                        strXML += ",";
                        strXML += lvi.SubItems[i] == null ? "" : lvi.SubItems[i].Text;
                    }
                    Clipboard.SetDataObject(strXML);
                }
            }   
        }

        /// <summary>
        /// Reads whatever SetXML last wrote to the temp file, from the last Copy, SaveLayers or
        /// Report, and inserts it under the selected row or at the end.
        /// </summary>
        private void StripMenuItemPaste_Click(object sender, System.EventArgs e)
        {
            if (textBoxGopher.Visible || comboBoxGopher.Visible)
            {
                return;
            }
            ArrayList al = GetXML(null);
            if (al.Count > 0)
            {
                ParseXML(al);
            }
        }

        private void StripMenuItemDelete_Click(object sender, System.EventArgs e)
        {
            if (textBoxGopher.Visible || comboBoxGopher.Visible)
            {
                return;
            }
            btnDeleteLayer.PerformClick();
        }

        private void StripMenuItemFindLayer_Click(object sender, System.EventArgs e)
        {
            contextMenuStrip.Hide();
            string str = toolStripTextBoxFindLayer.Text;
            DoFindLayer(str);
        }

        /// <summary>
        /// Enter in the search box runs the same search as clicking Find Layer.
        /// </summary>
        private void toolStripTextBoxFindLayer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                StripMenuItemFindLayer.PerformClick();
        }

        private void StripMenuItemNewLayer_Click(object sender, System.EventArgs e)
        {
            btnNewLayer.PerformClick();
        }

        private void StripMenuItemLoadLayersInto_Click(object sender, System.EventArgs e)
        {
            btnImportLayer.PerformClick();
        }

        /// <summary>
        /// Runs forward so rows re-inserted by ShowTreeLef are reached later in the same pass; a
        /// nested collapsed group, kept in its outer group's Tag as a row with its own Tag, is
        /// therefore opened too.
        /// </summary>
        private void StripMenuItemExpandAll_Click(object sender, System.EventArgs e)
        {
            ListViewItem lvi;
		    for (int i = 0; i < m_TreeListView.Items.Count; i++)
		    {
			    lvi = m_TreeListView.Items [i];
			    if (lvi.ImageIndex == 1)
			    {
				    lvi.ImageIndex = 2;
				    ShowTreeLef(lvi);                    
			    }
		    }
        }

        /// <summary>
        /// Runs from the last row up, so inner groups collapse before outer ones: each outer Tag
        /// then holds its inner group row with that row's own Tag, the nesting that ExpandAll
        /// unwinds. Removing rows after index i leaves the rows still to visit where they were.
        /// </summary>
        private void StripMenuItemCollepseAll_Click(object sender, System.EventArgs e)
        {
            ListViewItem lvi;
			for(int i =  m_TreeListView.Items.Count-1; i>=0; i--)
			{
				lvi = m_TreeListView.Items[i] as ListViewItem;
				if (lvi.ImageIndex == 2)
				{
					lvi.ImageIndex = 1;
					HideTreeLef(lvi);
				}
			}
        }
        #endregion
        /// <summary>
        /// Hands the selected row's ten cells to the main form as a map keyed like the XML
        /// attributes, Name through Remarks; the row must have all ten cells.
        /// </summary>
        private void StripMenuItemSetToSelectedGraph_Click(object sender, System.EventArgs e)
        {
            if(m_TreeListView.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvi = m_TreeListView.SelectedItems[0];
            string strAttrVal;
            Hashtable hsh = new Hashtable();
            strAttrVal = lvi.SubItems[0].Text;
            hsh ["Name"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[1].Text;
            hsh ["On"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[2].Text;
            hsh ["Freeze"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[3].Text;
            hsh ["Lock"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[4].Text;
            hsh ["Color"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[5].Text;
            hsh ["LineType"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[6].Text;
            hsh ["LineWeight"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[7].Text;
            hsh ["Material"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[8].Text;
            hsh ["Printing"] = strAttrVal == null ? "" : strAttrVal;
            strAttrVal = lvi.SubItems[9].Text;
            hsh ["Remarks"] = strAttrVal == null ? "" : strAttrVal;

            MainForm.m_MainFoorm.SetSelectedLayers(hsh);
        }

        /// <summary>
        /// Delegates a combo item's drawing to the main form's routine for the column in
        /// m_nEditedColumnInd.
        /// </summary>
        private void cmbEditor_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (m_nEditedColumnInd == 4)
            {
                MainForm.m_MainFoorm.comboBoxColor_DrawItem(sender, e);
            }
            else if (m_nEditedColumnInd == 5)
            {
                MainForm.m_MainFoorm.comboBoxLineType_DrawItem(sender, e);
            }
            else if (m_nEditedColumnInd == 6)
            {
                MainForm.m_MainFoorm.comboBoxLineWeight_DrawItem(sender, e);
            }
        }

        private void m_TreeListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Column 0 keeps default drawing with indent and image; every other cell is painted here.
        /// The background uses the row color, and the highlight color only when the row is both
        /// selected and focused.
        /// </summary>
        private void m_TreeListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {			
            if (e.ColumnIndex == 0) 
            {
                e.DrawDefault = true;
	            return;
            }

            Color itemColor = e.Item.BackColor;
            if (e.Item.Selected)
            {
                if(e.Item.Focused)
                    itemColor = SystemColors.Highlight;
            }
            Graphics gp = e.Graphics;
            gp.FillRectangle(new SolidBrush(itemColor), e.Bounds);

            // The boolean columns On, Freeze, Lock and Printing show image 4 for exactly "true"
            // and image 5 for anything else, centred vertically 2 pixels in from the left edge.
            if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 8)
            {
                string strVal = e.Item.SubItems [e.ColumnIndex].Text;
                Image image = e.Item.ImageList.Images [strVal.Equals("true") ? 4 : 5];
                int nWid = image.Width;
                int nHei = image.Height;
                int nX = e.Bounds.Left + 2;
                int nY = e.Bounds.Y + (e.Bounds.Height / 2) - (nHei / 2);
                gp.DrawImage(image, nX, nY, nWid, nHei);
            }
            else if (e.ColumnIndex == 4 || e.ColumnIndex == 5 || e.ColumnIndex == 6)
            {
                // Samples sit in a square as wide as the cell is high, shrunk by 4 pixels on each
                // side: a 17-pixel row gives 17x17, then 9x9. Line types and weights stretch it to
                // 5 times that width, 45 pixels, and the value text is drawn after it at rc.Right.
                Rectangle rc = e.Bounds;
                rc.Width = rc.Height;
                rc.Inflate(-4, -4);
                string strVal = e.Item.SubItems [e.ColumnIndex].Text;
                if (e.ColumnIndex == 4)
                {
                    rc.Offset(0, -1);                    
                    // Color.FromName gives a transparent color for a name it does not know, so
                    // such a swatch shows its black outline.
                    SolidBrush br = new SolidBrush(Color.FromName(strVal));
                    gp.FillRectangle(br, rc);
                    gp.DrawRectangle(new Pen(Color.Black), rc);
                }
                else if (e.ColumnIndex == 5)
                {
                    rc.Width *= 5;
                    using (Pen pen = new Pen(Color.Black, 2))
                    {
                        try
                        {
                            // These names match the DashStyle values the line-type combo offers;
                            // any other text draws solid.
                            if (strVal.Equals("Custom")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            else if (strVal.Equals("Dash")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            else if (strVal.Equals("DashDot")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                            else if (strVal.Equals("DashDotDot")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                            else if (strVal.Equals("Dot")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            else if (strVal.Equals("Solid")) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            else pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                            int nX1 = rc.X + 4;
                            int nY1 = rc.Y + rc.Height / 2;
                            int nX2 = rc.X + rc.Width - 4;
                            int nY2 = nY1;
                            gp.DrawLine(pen, nX1, nY1, nX2, nY2);
                        }
                        finally
                        {
                            if (pen != null)
                                ((IDisposable)pen).Dispose();
                        }
                    }
                }
                else
                {
                    rc.Width *= 5;
                    int nSize = 0;
                    try
                    {
                        // Weight text such as "0.50 mm" becomes a pen width of 7 pixels per
                        // millimetre, truncated and capped at the cell height minus 2: 0.50 gives
                        // 3 and 1.00 gives 7. Text that does not parse gives width 0.
                        string str = strVal.Replace(" mm", "");
                        nSize = (int)(float.Parse(str) * 7);
                        nSize = nSize > e.Bounds.Height - 2 ? e.Bounds.Height - 2 : nSize;
                    }
                    catch
                    {
                        nSize = 0;
                    }
                    using (Pen pen = new Pen(Color.Black, nSize))
                    {
                        try
                        {
                            int nX1 = rc.X + 4;
                            int nY1 = rc.Y + rc.Height / 2;
                            int nX2 = rc.X + rc.Width - 4;
                            int nY2 = nY1;
                            gp.DrawLine(pen, nX1, nY1, nX2, nY2);
                        }
                        finally
                        {
                            if (pen != null)
                                ((IDisposable)pen).Dispose();
                        }
                    }
                }
                PointF pt = new PointF(rc.Right, e.Bounds.Top + 1);
                gp.DrawString(strVal, m_TreeListView.Font, new SolidBrush(m_TreeListView.ForeColor), pt);

            }
            else if (e.ColumnIndex == 7 || e.ColumnIndex == 9)
            {
                string strVal = e.Item.SubItems [e.ColumnIndex].Text;
                PointF pt = new PointF(e.Bounds.Left, e.Bounds.Top + 1);
                gp.DrawString(strVal, m_TreeListView.Font, new SolidBrush(m_TreeListView.ForeColor), pt);
            }
        }        

		/// <summary>
		/// A null Label means the edit ended without new text. A name equal to any row's text is
		/// refused, the row's own unchanged name included; otherwise the graphs are moved to the
		/// new name. The item still holds the old name while this event runs, so FocusedItem.Text
		/// is the name to replace.
		/// </summary>
		private void m_TreeListView_AfterLabelEdit(object sender, LabelEditEventArgs e) 
		{			
            if (e.Label == null)
            {
                return;
            }
		    // give a warning for invalid name of layer
			string str;
			for(int i = 0; i < m_TreeListView.Items.Count; i++)
			{
				str = m_TreeListView.Items[i].Text;			
			    if (str.Equals(e.Label)) 
			    {
				    e.CancelEdit = true;
                    CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();                    
                    view.SetStatusInfo("Layer name existed already", MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
				    return;
			    }
            }
            ListView lv = (ListView)sender;
			ListViewItem lvi = lv.FocusedItem;
			// update layer name for CGraph
			ChangeLayerName(lvi.Text, e.Label);
		}


		/// <summary>
		/// Turns a label edit on an attribute cell into an in-place editor: the list's own edit is
		/// cancelled, and a combo for columns 4 to 7 or a text box for column 9 is laid over
		/// m_LVSI. A label edit started from any other column goes ahead as a rename of the layer.
		/// </summary>
		private void m_TreeListView_BeforeLabelEdit(object sender, LabelEditEventArgs e) 
		{
            if (m_LVSI == null)
            {
                return;
            }
            int nColInd = GetColumnIndex(m_LVSI);
		    // Sub-item bounds are relative to the list, so the list's position on the form is
		    // added to put the editor over the cell.
		    Rectangle rc = m_LVSI.Bounds;
		    rc.X += m_TreeListView.Bounds.X + 2;
		    rc.Y += m_TreeListView.Bounds.Y;

            if (nColInd == 4 || nColInd == 5 || nColInd == 6 || nColInd == 7)
			{
                e.CancelEdit = true;
                comboBoxGopher.Items.Clear();
                if (nColInd == 4)
                {
                    comboBoxGopher.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Offers the named colors from AliceBlue to YellowGreen in KnownColor order by
                    // name, text that Color.FromName in DrawSubItem turns back into a color.
                    for (KnownColor i = KnownColor.AliceBlue;i<=KnownColor.YellowGreen;i++)
                    {
                        comboBoxGopher.Items.Add(Color.FromKnownColor(i).Name);
                    }
                }
                else if (nColInd == 5)
                {
                    comboBoxGopher.DropDownStyle = ComboBoxStyle.DropDownList;
                    // DashStyle values are added as enum objects; the combo shows their names, and
                    // that name is what LostFocus copies into the cell and DrawSubItem later
                    // matches.
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.Solid);
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.Dash);
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.DashDot);
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.DashDotDot);
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.Dot);
                    comboBoxGopher.Items.Add(System.Drawing.Drawing2D.DashStyle.Custom);
                }
                else if (nColInd == 6)
                {
                    comboBoxGopher.DropDownStyle = ComboBoxStyle.DropDown;
                    // Weights offer each distinct value already in use and, as a DropDown, accept
                    // a typed value too; the material list below adds each row's value, repeats
                    // included.
                    for (int i = 0; i < m_TreeListView.Items.Count; i++)
                    {
                        string str = m_TreeListView.Items [i].SubItems [nColInd].Text;
                        if (!comboBoxGopher.Items.Contains(str))
                        {
                            comboBoxGopher.Items.Add(str);
                        }
                    }
                }
                else
                {
                    comboBoxGopher.DropDownStyle = ComboBoxStyle.DropDown;
                    for (int i = 0; i < m_TreeListView.Items.Count; i++)
                    {
                        string str = m_TreeListView.Items [i].SubItems [nColInd].Text;
                        comboBoxGopher.Items.Add(str);
                    }
                }

                comboBoxGopher.Bounds = rc;
                comboBoxGopher.Text = m_LVSI.Text;
                // The cancelled label edit gives the focus back to the list (Mono does so), which
                // would close the editor at once; it opens after that.
                BeginInvoke((MethodInvoker)delegate { comboBoxGopher.Show(); comboBoxGopher.Focus(); });
                textBoxGopher.Hide();
            }
            else if (nColInd == 9)
            {
                e.CancelEdit = true;
                textBoxGopher.Bounds = rc;
                textBoxGopher.Text = m_LVSI.Text;
                BeginInvoke((MethodInvoker)delegate { textBoxGopher.Show(); textBoxGopher.Focus(); });
                comboBoxGopher.Hide();
            }
		}

        /// <summary>
        /// Commits the combo text to the clicked cell and copies it into the same column of each
        /// checked row in the selected row's visible subtree, the selected row included when
        /// checked. It needs m_LVSI and a selected row, both left by the click that opened the
        /// editor.
        /// </summary>
        private void comboBoxGopher_LostFocus(object sender, EventArgs e)
        {
            comboBoxGopher.Hide();
            m_LVSI.Text = comboBoxGopher.Text;
            int colInd = GetColumnIndex(m_LVSI);
            ListViewItem lvi;
            ListViewItem.ListViewSubItem lvsi;
            ArrayList alSub = GetSubNodes(m_TreeListView.SelectedItems [0]);
            for (int i = 0; i < alSub.Count; i++)
            {
                lvi = alSub [i] as ListViewItem;
                if (lvi.Checked)
                {
                    lvsi = lvi.SubItems [colInd];
                    lvsi.Text = m_LVSI.Text;
                }
            }
        }

        /// <summary>
        /// Remarks edits change only the clicked cell; unlike combo edits they are not copied to
        /// checked sub-rows.
        /// </summary>
        private void textBoxGopher_LostFocus(object sender, EventArgs e)
        {
            textBoxGopher.Hide();
            m_LVSI.Text = textBoxGopher.Text;            
        }


		private void m_TreeListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
		}

		/// <summary>
		/// Completes a drag started by ItemDrag; dropping onto the dragged row itself changes
		/// nothing. Otherwise, when the row was its parent's only child, the parent becomes a plain
		/// layer unless it is row 0. A Link drop, from a left-button drag, makes the target an
		/// expanded group (unless row 0) and nests the rows under it, while a Move drop puts them
		/// after it at its level.
		/// </summary>
		private void m_TreeListView_DragDrop(object sender, DragEventArgs e)
		{			
            if (sender is ListView && m_TreeListView == (ListView)sender)
            {
                if (m_NewNode != null)
                {
                    Point pt = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
                    ListViewItem lviDis = ((ListView)sender).GetItemAt(pt.X, pt.Y);
                    if (m_NewNode != lviDis)
                    {
                        if(m_NewNode.IndentCount > 0)
                        {
					        if (!HasSibling(m_NewNode))
					        {
						        ListViewItem lviParent = GetParentNode(m_NewNode);

						        if (lviParent.Index>0)
                                {
							        lviParent.ImageIndex = 3;
                                }
					        }
					    }
                        if (e.Effect == DragDropEffects.Link)
                        {
                            if (lviDis.Index > 0)
                            {
                                lviDis.ImageIndex = 2;
                            }
                        }
                        DropNodes(m_NewNode, lviDis, e.Effect==DragDropEffects.Link);
                    }

                    DragHelper.ImageList_DragLeave(this.m_TreeListView.Handle);
                    m_NewNode = null;
                }
            }
		}

		private void m_TreeListView_DragEnter(object sender, DragEventArgs e)
		{
			// To remind that it is draging
			DragHelper.ImageList_DragEnter(this.m_TreeListView.Handle, e.X - this.m_TreeListView.Left, e.Y - this.m_TreeListView.Top);
		}

		private void m_TreeListView_DragLeave(object sender, EventArgs e)
		{
			// remove dragging image when leaving
			DragHelper.ImageList_DragLeave(this.m_TreeListView.Handle);
		}

        private void m_TreeListView_DragOver(object sender, DragEventArgs e)
        {
            // Keeps the drag image under the pointer, in list coordinates, then picks the effect:
            // KeyState 1 is the left button alone and gives Link, a child drop, while other states
            // such as a right-button drag (2) give Move. Over empty space the effect is None, so
            // no drop happens there.
            Point formP = this.PointToClient(new Point(e.X, e.Y));
            DragHelper.ImageList_DragMove(formP.X - this.m_TreeListView.Left, formP.Y - this.m_TreeListView.Top);

            // make dropping position item, the selecitng item
            Point treeP = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
            ListViewItem dragToItem = ((ListView)sender).GetItemAt(treeP.X, treeP.Y);
            if (dragToItem == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (e.KeyState == 1)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }

            // The row under the pointer is selected only when it changes, with the drag image
            // hidden while the list repaints the selection.
            if (tempDropNode != dragToItem)
            {
                DragHelper.ImageList_DragShowNolock(false);
                dragToItem.Selected = true;
                DragHelper.ImageList_DragShowNolock(true);
                tempDropNode = dragToItem;
            }
        }

		/// <summary>
		/// A Move drag shows the default arrow on the list instead of the system move cursor; Link
		/// drags keep the system cursors.
		/// </summary>
		private void m_TreeListView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if(e.Effect == DragDropEffects.Move)
			{
				e.UseDefaultCursors = false;
				m_TreeListView.Cursor = Cursors.Default;
			}
			else
				e.UseDefaultCursors = true;
		}

		/// <summary>
		/// Copies a row's check state to its whole visible subtree; checked rows are the ones that
		/// later follow their ancestor's cell edits in MouseClick and in the combo editor.
		/// </summary>
		private void m_TreeListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
            ArrayList subArray = GetSubNodes(e.Item);
            if (subArray == null)
            {
                return;
            }
            ListViewItem lvi;
            for (int i = 0; i < subArray.Count; i++)
            {
                lvi = subArray [i] as ListViewItem;
                lvi.Checked = e.Item.Checked;
            }
		}

		/// <summary>
		/// Row 0 cannot be dragged. For any other row it records m_NewNode and builds a one-image
		/// drag list: the row's icon with its name in red drawn 19 pixels to the right, on a bitmap
		/// 1.5 icon widths plus the text width wide, scaled by the list to 61 by 17. A left-button
		/// drag allows only Link and any other button only Move, the effect DragOver must pick for
		/// the drop to be taken.
		/// </summary>
		private void m_TreeListView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// record which node can be draged
            if (((ListViewItem)e.Item).Index == 0)
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo("The base layer \"0\" can neither been deleted or moved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            m_NewNode = (ListViewItem)e.Item;
            ImageList ilist = new ImageList();
            ilist.ImageSize = new Size(61, 17);
            int nIndent = 19;

            Size size = this.imageList1.Images[m_NewNode.ImageIndex].Size;
            Graphics g1 = m_TreeListView.CreateGraphics();
            SizeF sf = g1.MeasureString(m_NewNode.Text, m_TreeListView.Font);
            Bitmap btmp = new Bitmap((int)(size.Width * 1.5 + sf.Width), (int)Math.Max(size.Height, sf.Height));
            g1.Dispose();
            Graphics g = Graphics.FromImage(btmp);
            Image img = this.imageList1.Images[m_NewNode.ImageIndex];
            g.DrawImage(img, 0, 0);
            g.DrawString(m_NewNode.Text, new Font("Arial", 10, FontStyle.Regular), new SolidBrush(Color.Red), (float)nIndent, 0);
            g.Dispose();
            ilist.Images.Add(btmp);

            Point p = m_TreeListView.PointToClient(Control.MousePosition);
            // Hotspot offsets scale with the row height: with a 17-pixel row the horizontal one is
            // 34 and the vertical one (int)(17 * -1.2) = -20.
            int dragPoint = m_NewNode.Bounds.Height * 2;
            int cursorPoint = (int)((float)m_NewNode.Bounds.Height * -1.2);
            if (DragHelper.ImageList_BeginDrag(ilist.Handle, 0, dragPoint, cursorPoint))
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.m_TreeListView.DoDragDrop(btmp, DragDropEffects.Link);
                }
                else
                {
                    this.m_TreeListView.DoDragDrop(btmp, DragDropEffects.Move);
                }

                DragHelper.ImageList_EndDrag();
            }
		}


		private void m_TreeListView_MouseClick(object sender, MouseEventArgs e)
		{
			// Every click first records the hit cell in m_LVSI, which the label-edit and editor
			// handlers depend on.
			ListViewHitTestInfo hitTest = m_TreeListView.HitTest(e.X, e.Y);
            m_LVSI = hitTest.SubItem;
            int nColInd = GetColumnIndex(m_LVSI);
            if (nColInd == 0)
            {
                // The expand toggle is the image slot after the indent, one image width per indent
                // level plus one: with 16-pixel images and indent 1 it spans 32 to 48 pixels from
                // the cell's left edge. Only clicks inside it switch a group between collapsed (1)
                // and expanded (2).
                Rectangle rc = m_LVSI.Bounds;
                rc.X += hitTest.Item.ImageList.ImageSize.Width * (hitTest.Item.IndentCount + 1);
                rc.Width = hitTest.Item.ImageList.ImageSize.Width;
                if (rc.Contains(e.X, e.Y))
                {
                    if (hitTest.Item.ImageIndex == 1)
                    {
                        hitTest.Item.ImageIndex = 2;
                        ShowTreeLef(hitTest.Item);
                    }
                    else if (hitTest.Item.ImageIndex == 2)
                    {
                        hitTest.Item.ImageIndex = 1;
                        HideTreeLef(hitTest.Item);
                    }
                }
                SetButtonState();
            }
            else if (!bSelectChange)
            {
                // Runs only for a click that did not just change the selection, so the first click
                // on a row selects it and a later one flips the cell.
                if (nColInd == 1 || nColInd == 2 || nColInd == 3 || nColInd == 8)
                {
                    // A boolean cell flips only when the click falls within its first image width,
                    // where DrawSubItem draws the mark.
                    Rectangle rc = m_LVSI.Bounds;
                    rc.Width = hitTest.Item.ImageList.ImageSize.Width;
                    if (rc.Contains(e.X, e.Y))
                    {
                        m_LVSI.Text = m_LVSI.Text.Equals("true") ? "false" : "true";
                        if (nColInd == 1 || nColInd == 2 || nColInd == 3)
                        {
                            // Freeze passes 2 to freeze and -2 to thaw, so UpdateDrawState reads
                            // the direction from the sign: clicking a "true" Freeze cell makes it
                            // "false" and sends -2.
                            nColInd = (nColInd == 2 && m_LVSI.Text == "false") ? -2 : nColInd;
                            UpdateDrawState(hitTest.Item.Text, nColInd);
                        }

                        // update subitems' checkstate if their checkbox is checked (the row itself is done
                        // above: freezing or thawing it twice would lose or double its objects)
                        ArrayList alSub = GetSubNodes(hitTest.Item);
                        for (int i = 0; i < alSub.Count; i++)
                        {
                            ListViewItem lvi = alSub [i] as ListViewItem;
                            if (lvi.Checked && lvi != hitTest.Item)
                            {
                                // -2 (unfreeze) is the freeze column, 2.
                                ListViewItem.ListViewSubItem lvsi = lvi.SubItems [Math.Abs(nColInd)];
                                lvsi.Text = m_LVSI.Text;

                                if (nColInd == 1 || nColInd == -2 || nColInd == 2 || nColInd == 3)
                                {
                                    UpdateDrawState(lvi.Text, nColInd);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                bSelectChange = false;
                comboBoxGopher.Hide();
                textBoxGopher.Hide();
            }
		}

        private void m_TreeListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            bSelectChange = true;
            SetButtonState();
        }

        /// <summary>
        /// Applies a changed On, Freeze or Lock cell to the active view. Freeze (2 or -2) goes to
        /// the view's freeze call, with true only for 2; On and Lock clear the highlight and
        /// selection of each graph on that layer and refresh it.
        /// </summary>
        private void UpdateDrawState(string strLayer, int nColInd)
        {
            CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
            if(Math.Abs(nColInd) == 2)
            {
                view.DoFreezeLayer(strLayer, nColInd==2);
            }
            else
            {
                ArrayList alGraph = view.GetDocument().GraphsAL;
                CGraph graph = null;
                for (int i = 0; i < alGraph.Count; i++)
                {
                    graph = (CGraph)alGraph[i];
                    if(strLayer==graph.m_strLayer)
                    {
                        graph.IsHighlighted = graph.IsSelected = false;
                        graph.RefreshObj(view);
                    }
                }
            }
            return;
        }

		/// <summary>
		/// Moves each graph of the active view's document from the old layer name to the new one by
		/// exact name match; graphs on other layers are untouched.
		/// </summary>
		private void ChangeLayerName(string strOldLayer, string strNewLayer)
		{
            CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
            ArrayList alGraph = view.GetDocument().GraphsAL;
            CGraph graph = null;
            for (int i = 0; i < alGraph.Count; i++)
            {
                graph = (CGraph)alGraph[i];
                if(strOldLayer==graph.m_strLayer)
                {
                    graph.m_strLayer = strNewLayer;
                }
            }
            return;
		}

        /// <summary>
        /// FindItemWithText returns the first row whose text starts with str, so "Layer" finds the
        /// first Layer- row; that row is selected, focused and scrolled into view. Rows hidden in a
        /// collapsed group are not searched, and a miss or an exception is reported through
        /// SetStatusInfo.
        /// </summary>
        public void DoFindLayer(string str)
        {
            try
            {
                ListViewItem lvi = m_TreeListView.FindItemWithText(str);
                if (lvi != null)
                {
                    lvi.Focused = lvi.Selected = true;
                    lvi.EnsureVisible();        
                }
                else
                {
                    CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                    view.SetStatusInfo("\"" + str + "\" can not be found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
                view.SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
