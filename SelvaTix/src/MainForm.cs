using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using WeifenLuo.WinFormsUI;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// The main window: an MDI container filled by the DockPanel. Each drawing is a CGarveLinDoc
	/// shown in a CGarveLinView, an MDI document whose own menus merge into the main menu. The
	/// tool windows are created once and shown in the DockPanel.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The running main window.
		/// </summary>
		public static MainForm m_MainFoorm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemFileNew;
		private System.Windows.Forms.MenuItem menuItemFileOpen;
		private System.Windows.Forms.MenuItem menuItemFileSave;
		private System.Windows.Forms.MenuItem menuItemFileSaveAs;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemFileImportDXF;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemFilePageSetup;
		private System.Windows.Forms.MenuItem menuItemFilePrint;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemFileExit;
		private System.Windows.Forms.MenuItem menuItemWindow;
		private System.Windows.Forms.MenuItem menuItemWindowToolbox;
		private System.Windows.Forms.MenuItem menuItemWindowLayerManager;
		private System.Windows.Forms.MenuItem menuItemWindowGlobalSettings;
		private System.Windows.Forms.MenuItem menuItemWindowMaterialList;
		private System.Windows.Forms.MenuItem menuItemWindowOutput;
		private System.Windows.Forms.MenuItem menuItemWindowProperties;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpDraftingSettings;
		/// <summary>
		/// Register: the trial check disables it once a valid key is stored.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemRegister;
		private System.Windows.Forms.MenuItem menuItemHelpBugReport;

		private WeifenLuo.WinFormsUI.DockPanel dockPanel;

		/// <summary>
		/// Panel 9 carries the prompts; panel 10 is the progress panel.
		/// </summary>
		public System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanelDrawing;
		private System.Windows.Forms.StatusBarPanel statusBarPanelLayer;
		private System.Windows.Forms.StatusBarPanel statusBarPanelObjects;
		private System.Windows.Forms.StatusBarPanel statusBarPanelZoom;
		private System.Windows.Forms.StatusBarPanel statusBarPanelUnit;
		private System.Windows.Forms.StatusBarPanel statusBarPanelVoice;
		private System.Windows.Forms.StatusBarPanel statusBarPanelFlash;
		private System.Windows.Forms.StatusBarPanel statusBarPanelDate;
		private System.Windows.Forms.StatusBarPanel statusBarPanelTime;
		private System.Windows.Forms.StatusBarPanel statusBarPanelPrompt;
		private StatusBarProgressPanel.StatusBarProgressPanel statusBarProgressPanel;

		/// <summary>
		/// The page settings the views and the printing read.
		/// </summary>
		public System.Windows.Forms.PageSetupDialog pageSetupDLG;
		private System.Drawing.Printing.PrintDocument printDocument;

		//tool windows
		private DummyToolbox m_Toolbox;
		private LayerManager m_LayerManager;
		private DockGlobalSettings m_GlobalSettings;
		private DockMaterial m_Material;
		private DummyOutputWindow m_OutputWindow;
		private DummyPropertyWindow m_PropertyWindow;

		//numbers the new drawings: "Temperary1", "Temperary2", ...
		private int m_nNewDrawing = 0;

		private static System.Speech.Synthesis.SpeechSynthesizer m_Speaker = new System.Speech.Synthesis.SpeechSynthesizer();

		public MainForm()
		{
			m_MainFoorm = this;

			//Show the splash window while the window builds
			SplashWindow splash = null;
			Security.CSecurity security = new Security.CSecurity();
			if (security.GetRecord("SPLASH_WINDOW").ToString()[0] == 'T')
			{
				splash = new SplashWindow();
				splash.Show();
				splash.Update();
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//the tool windows, created once; closing one hides it
			m_Toolbox = new DummyToolbox();
			m_LayerManager = new LayerManager();
			m_LayerManager.HideOnClose = true;
			m_GlobalSettings = new DockGlobalSettings();
			m_Material = new DockMaterial();
			m_Material.HideOnClose = true;
			m_OutputWindow = new DummyOutputWindow();
			m_PropertyWindow = new DummyPropertyWindow();

			if (splash != null)
			{
				splash.Close();
			}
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
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileNew = new System.Windows.Forms.MenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItemFileSave = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemFileImportDXF = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemFilePageSetup = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemFileExit = new System.Windows.Forms.MenuItem();
			this.menuItemWindow = new System.Windows.Forms.MenuItem();
			this.menuItemWindowToolbox = new System.Windows.Forms.MenuItem();
			this.menuItemWindowLayerManager = new System.Windows.Forms.MenuItem();
			this.menuItemWindowGlobalSettings = new System.Windows.Forms.MenuItem();
			this.menuItemWindowMaterialList = new System.Windows.Forms.MenuItem();
			this.menuItemWindowOutput = new System.Windows.Forms.MenuItem();
			this.menuItemWindowProperties = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpDraftingSettings = new System.Windows.Forms.MenuItem();
			this.menuItemRegister = new System.Windows.Forms.MenuItem();
			this.menuItemHelpBugReport = new System.Windows.Forms.MenuItem();
			this.dockPanel = new WeifenLuo.WinFormsUI.DockPanel();
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanelDrawing = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelLayer = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelObjects = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelZoom = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelUnit = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelVoice = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelFlash = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelDate = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelTime = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelPrompt = new System.Windows.Forms.StatusBarPanel();
			this.statusBarProgressPanel = new StatusBarProgressPanel.StatusBarProgressPanel();
			this.pageSetupDLG = new System.Windows.Forms.PageSetupDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDrawing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFlash)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPrompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarProgressPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemFile,
			this.menuItemWindow,
			this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemFileNew,
			this.menuItemFileOpen,
			this.menuItemFileSave,
			this.menuItemFileSaveAs,
			this.menuItem1,
			this.menuItemFileImportDXF,
			this.menuItem2,
			this.menuItemFilePageSetup,
			this.menuItemFilePrint,
			this.menuItem3,
			this.menuItemFileExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Index = 0;
			this.menuItemFileNew.Text = "&New";
			this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Index = 1;
			this.menuItemFileOpen.Text = "&Open...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Index = 2;
			this.menuItemFileSave.Text = "&Save";
			this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Index = 3;
			this.menuItemFileSaveAs.Text = "Save &As...";
			this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// menuItemFileImportDXF
			// 
			this.menuItemFileImportDXF.Index = 5;
			this.menuItemFileImportDXF.Text = "&Import DXF...";
			this.menuItemFileImportDXF.Click += new System.EventHandler(this.menuItemFileImportDXF_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// menuItemFilePageSetup
			// 
			this.menuItemFilePageSetup.Index = 7;
			this.menuItemFilePageSetup.Text = "Page Set&up...";
			this.menuItemFilePageSetup.Click += new System.EventHandler(this.menuItemFilePageSetup_Click);
			// 
			// menuItemFilePrint
			// 
			this.menuItemFilePrint.Index = 8;
			this.menuItemFilePrint.Text = "&Print...";
			this.menuItemFilePrint.Click += new System.EventHandler(this.menuItemFilePrint_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 9;
			this.menuItem3.Text = "-";
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Index = 10;
			this.menuItemFileExit.Text = "E&xit";
			this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
			// 
			// menuItemWindow
			// 
			this.menuItemWindow.Index = 1;
			// The drawing's own menus (merge order 0 and 1) go between File and Window.
			this.menuItemWindow.MergeOrder = 2;
			this.menuItemWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemWindowToolbox,
			this.menuItemWindowLayerManager,
			this.menuItemWindowGlobalSettings,
			this.menuItemWindowMaterialList,
			this.menuItemWindowOutput,
			this.menuItemWindowProperties});
			this.menuItemWindow.Text = "&Window";
			// 
			// menuItemWindowToolbox
			// 
			this.menuItemWindowToolbox.Index = 0;
			this.menuItemWindowToolbox.Text = "&Toolbox";
			this.menuItemWindowToolbox.Click += new System.EventHandler(this.menuItemWindowToolbox_Click);
			// 
			// menuItemWindowLayerManager
			// 
			this.menuItemWindowLayerManager.Index = 1;
			this.menuItemWindowLayerManager.Text = "&Layer Manager";
			this.menuItemWindowLayerManager.Click += new System.EventHandler(this.menuItemWindowLayerManager_Click);
			// 
			// menuItemWindowGlobalSettings
			// 
			this.menuItemWindowGlobalSettings.Index = 2;
			this.menuItemWindowGlobalSettings.Text = "&Global Settings";
			this.menuItemWindowGlobalSettings.Click += new System.EventHandler(this.menuItemWindowGlobalSettings_Click);
			// 
			// menuItemWindowMaterialList
			// 
			this.menuItemWindowMaterialList.Index = 3;
			this.menuItemWindowMaterialList.Text = "&Material List";
			this.menuItemWindowMaterialList.Click += new System.EventHandler(this.menuItemWindowMaterialList_Click);
			// 
			// menuItemWindowOutput
			// 
			this.menuItemWindowOutput.Index = 4;
			this.menuItemWindowOutput.Text = "&Output";
			this.menuItemWindowOutput.Click += new System.EventHandler(this.menuItemWindowOutput_Click);
			// 
			// menuItemWindowProperties
			// 
			this.menuItemWindowProperties.Index = 5;
			this.menuItemWindowProperties.Text = "&Properties";
			this.menuItemWindowProperties.Click += new System.EventHandler(this.menuItemWindowProperties_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 2;
			this.menuItemHelp.MergeOrder = 2;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemHelpDraftingSettings,
			this.menuItemRegister,
			this.menuItemHelpBugReport});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemHelpDraftingSettings
			// 
			this.menuItemHelpDraftingSettings.Index = 0;
			this.menuItemHelpDraftingSettings.Text = "&Drafting Settings...";
			this.menuItemHelpDraftingSettings.Click += new System.EventHandler(this.menuItemHelpDraftingSettings_Click);
			// 
			// menuItemRegister
			// 
			this.menuItemRegister.Index = 1;
			this.menuItemRegister.Text = "&Register...";
			this.menuItemRegister.Click += new System.EventHandler(this.menuItemRegister_Click);
			// 
			// menuItemHelpBugReport
			// 
			this.menuItemHelpBugReport.Index = 2;
			this.menuItemHelpBugReport.Text = "&Bug Report...";
			this.menuItemHelpBugReport.Click += new System.EventHandler(this.menuItemHelpBugReport_Click);
			// 
			// dockPanel
			// 
			this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel.Location = new System.Drawing.Point(0, 0);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Size = new System.Drawing.Size(792, 527);
			this.dockPanel.TabIndex = 0;
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 527);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
			this.statusBarPanelDrawing,
			this.statusBarPanelLayer,
			this.statusBarPanelObjects,
			this.statusBarPanelZoom,
			this.statusBarPanelUnit,
			this.statusBarPanelVoice,
			this.statusBarPanelFlash,
			this.statusBarPanelDate,
			this.statusBarPanelTime,
			this.statusBarPanelPrompt,
			this.statusBarProgressPanel});
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(792, 22);
			this.StatusBar.TabIndex = 1;
			this.StatusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBarProgressPanel.ParentDrawItemHandler);
			// 
			// statusBarPanelDrawing
			// 
			this.statusBarPanelDrawing.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelDrawing.MinWidth = 20;
			this.statusBarPanelDrawing.Name = "statusBarPanelDrawing";
			this.statusBarPanelDrawing.ToolTipText = "Active drawing";
			// 
			// statusBarPanelLayer
			// 
			this.statusBarPanelLayer.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelLayer.MinWidth = 20;
			this.statusBarPanelLayer.Name = "statusBarPanelLayer";
			this.statusBarPanelLayer.ToolTipText = "Current layer";
			// 
			// statusBarPanelObjects
			// 
			this.statusBarPanelObjects.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelObjects.MinWidth = 20;
			this.statusBarPanelObjects.Name = "statusBarPanelObjects";
			this.statusBarPanelObjects.ToolTipText = "Number of objects in the drawing";
			// 
			// statusBarPanelZoom
			// 
			this.statusBarPanelZoom.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelZoom.MinWidth = 20;
			this.statusBarPanelZoom.Name = "statusBarPanelZoom";
			this.statusBarPanelZoom.ToolTipText = "Zoom factor";
			// 
			// statusBarPanelUnit
			// 
			this.statusBarPanelUnit.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelUnit.MinWidth = 20;
			this.statusBarPanelUnit.Name = "statusBarPanelUnit";
			this.statusBarPanelUnit.ToolTipText = "Drawing unit";
			// 
			// statusBarPanelVoice
			// 
			this.statusBarPanelVoice.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelVoice.MinWidth = 20;
			this.statusBarPanelVoice.Name = "statusBarPanelVoice";
			this.statusBarPanelVoice.ToolTipText = "Voice prompt";
			// 
			// statusBarPanelFlash
			// 
			this.statusBarPanelFlash.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelFlash.MinWidth = 20;
			this.statusBarPanelFlash.Name = "statusBarPanelFlash";
			this.statusBarPanelFlash.ToolTipText = "Flash object";
			// 
			// statusBarPanelDate
			// 
			this.statusBarPanelDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelDate.MinWidth = 20;
			this.statusBarPanelDate.Name = "statusBarPanelDate";
			// 
			// statusBarPanelTime
			// 
			this.statusBarPanelTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelTime.MinWidth = 20;
			this.statusBarPanelTime.Name = "statusBarPanelTime";
			this.statusBarPanelTime.ToolTipText = "Time of the last prompt";
			// 
			// statusBarPanelPrompt
			// 
			this.statusBarPanelPrompt.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelPrompt.Name = "statusBarPanelPrompt";
			this.statusBarPanelPrompt.Text = "Ready";
			// 
			// statusBarProgressPanel
			// 
			this.statusBarProgressPanel.Name = "statusBarProgressPanel";
			this.statusBarProgressPanel.Width = 120;
			this.statusBarProgressPanel.ProgressBar.Visible = false;
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "SelvaTix";
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// pageSetupDLG
			// 
			this.pageSetupDLG.Document = this.printDocument;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 549);
			this.IsMdiContainer = true;
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.StatusBar);
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelvaTix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDrawing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVoice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFlash)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPrompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarProgressPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			MainForm mainForm = new MainForm();
			// The trial check runs before the main window shows; it also disables Register once a
			// valid key is stored. When it fails the program ends.
			Security.CSecurity security = new Security.CSecurity();
			if (!security.CheckRegister(mainForm.menuItemRegister))
			{
				return;
			}
			Application.Run(mainForm);
		}

		#region Start and Close
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			m_GlobalSettings.Show(dockPanel);
			m_Toolbox.Show(dockPanel);
			m_Material.Show(dockPanel);
			m_OutputWindow.Show(dockPanel);
			m_LayerManager.Show(dockPanel);
			m_PropertyWindow.Show(dockPanel);

			FileNew();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The output window's log is kept in the log file.
			CGarveLinView view = GetActiveView();
			if (view != null)
			{
				view.CreateLogFile(Application.StartupPath + "\\SelvaTix.log");
			}
			// The material list keeps its list for the next start as it closes.
			m_Material.Close();
		}

		private void MainForm_MdiChildActivate(object sender, System.EventArgs e)
		{
			UpdateStatusPanels();
		}
		#endregion

		#region Tool Windows
		/// <summary>
		/// The active drawing's view, or null.
		/// </summary>
		public CGarveLinView GetActiveView()
		{
			return dockPanel.ActiveDocument as CGarveLinView;
		}

		public DockGlobalSettings GetGlobalSettings()
		{
			return m_GlobalSettings;
		}

		public LayerManager GetLayerManager()
		{
			return m_LayerManager;
		}

		public DummyOutputWindow GetOutputWindow()
		{
			return m_OutputWindow;
		}

		public DummyPropertyWindow GetPropertyWindow()
		{
			return m_PropertyWindow;
		}

		private void menuItemWindowToolbox_Click(object sender, System.EventArgs e)
		{
			m_Toolbox.Show(dockPanel);
		}

		private void menuItemWindowLayerManager_Click(object sender, System.EventArgs e)
		{
			m_LayerManager.Show(dockPanel);
		}

		private void menuItemWindowGlobalSettings_Click(object sender, System.EventArgs e)
		{
			m_GlobalSettings.Show(dockPanel);
		}

		private void menuItemWindowMaterialList_Click(object sender, System.EventArgs e)
		{
			m_Material.Show(dockPanel);
		}

		private void menuItemWindowOutput_Click(object sender, System.EventArgs e)
		{
			m_OutputWindow.Show(dockPanel);
		}

		private void menuItemWindowProperties_Click(object sender, System.EventArgs e)
		{
			m_PropertyWindow.Show(dockPanel);
		}
		#endregion

		#region Status Bar
		/// <summary>
		/// Shows the prompt in the status bar (panel 9).
		/// </summary>
		public void SetStatusInfo(string strInfo)
		{
			StatusBar.Panels[9].Text = strInfo;
			UpdateStatusPanels();
		}

		/// <summary>
		/// Shows the prompt in the status bar and in a message box.
		/// </summary>
		public void SetStatusInfo(string strInfo, MessageBoxButtons btn, MessageBoxIcon icon)
		{
			SetStatusInfo(strInfo);
			MessageBox.Show(strInfo, "SelvaTix", btn, icon);
		}

		/// <summary>
		/// Panels 0 to 8: the active drawing, its current layer, its number of objects, its zoom
		/// factor, the drawing unit, voice prompt and flash object on or off, and the date and time
		/// of the last prompt.
		/// </summary>
		private void UpdateStatusPanels()
		{
			CGarveLinView view = GetActiveView();
			statusBarPanelDrawing.Text = view == null ? "" : view.Text;
			statusBarPanelLayer.Text = "Layer: " + LayerManager.CurrentLayer;
			statusBarPanelObjects.Text = view == null ? "" : "Objects: " + view.GetDocument().GraphsAL.Count;
			statusBarPanelZoom.Text = view == null ? "" : "Zoom: " + Math.Round(view.GetZoomFactor(), 2);
			if (m_GlobalSettings != null)
			{
				statusBarPanelUnit.Text = m_GlobalSettings.GetUnit() == 100 ? "inch" : "mm";
			}
			statusBarPanelVoice.Text = "Voice " + (DockGlobalSettings.VoicePrompt ? "on" : "off");
			statusBarPanelFlash.Text = "Flash " + (DockGlobalSettings.FlashObject ? "on" : "off");
			DateTime now = DateTime.Now;
			statusBarPanelDate.Text = now.ToShortDateString();
			statusBarPanelTime.Text = now.ToShortTimeString();
		}

		/// <summary>
		/// Runs the progress panel while a drawing is saved or opened.
		/// </summary>
		public void StartStatusProgress()
		{
			statusBarProgressPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
			statusBarProgressPanel.ProgressBar.Visible = true;
			StatusBar.Update();
		}

		public void EndStatusProgress()
		{
			statusBarProgressPanel.ProgressBar.Style = ProgressBarStyle.Blocks;
			statusBarProgressPanel.ProgressBar.Visible = false;
		}

		/// <summary>
		/// Speaks the text when the voice prompt is on (Global Settings).
		/// </summary>
		public static void SpeakUp(string str)
		{
			if (DockGlobalSettings.VoicePrompt)
			{
				m_Speaker.SpeakAsync(str);
			}
		}
		#endregion

		#region File Menu
		private void menuItemFileNew_Click(object sender, System.EventArgs e)
		{
			FileNew();
		}

		/// <summary>
		/// A new drawing, titled "Temperary" and a number until it is saved under a name. It
		/// starts on the base layer "0".
		/// </summary>
		public void FileNew()
		{
			m_nNewDrawing++;
			CGarveLinDoc doc = new CGarveLinDoc(this);
			AddLayers(new ArrayList(new string[] { "0" }));
			CGarveLinView view = new CGarveLinView(doc, this);
			view.Text = "Temperary" + m_nNewDrawing;
			// Auto save keeps it beside the program until it gets a name.
			view.FileName = Application.StartupPath + "\\" + view.Text + ".hwc";
			ShowDrawing(doc, view);
			SetStatusInfo("New drawing \"" + view.Text + "\"");
		}

		private void ShowDrawing(CGarveLinDoc doc, CGarveLinView view)
		{
			doc.ViewAL.Add(view);
			view.InitialUndoRedo();
			view.Show(dockPanel);
		}

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.Filter = "SelvaTix Files (*.hwc)|*.hwc|All Files (*.*)|*.*";
			openFileDlg.FilterIndex = 1;
			openFileDlg.RestoreDirectory = true;
			if (openFileDlg.ShowDialog() != DialogResult.OK)
				return;

			string fileName = openFileDlg.FileName;
			CGarveLinDoc doc = new CGarveLinDoc(this);
			StartStatusProgress();
			ArrayList graphs = doc.OpenDocument(fileName);
			EndStatusProgress();
			if (graphs == null)
			{
				SetStatusInfo("\"" + fileName + "\" holds no drawing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			doc.GraphsAL = graphs;

			m_nNewDrawing++;
			CGarveLinView view = new CGarveLinView(doc, this);
			// The history files are named after the window text while it is still a plain name;
			// then the window takes the file's path, which the view saves to.
			view.Text = "Temperary" + m_nNewDrawing;
			doc.ViewAL.Add(view);
			view.InitialUndoRedo();
			view.Text = fileName;
			view.FileName = fileName;
			view.Show(dockPanel);
			SetStatusInfo("Drawing \"" + fileName + "\" opened");
		}

		private void menuItemFileSave_Click(object sender, System.EventArgs e)
		{
			FileSave();
		}

		/// <summary>
		/// Saves the active drawing to its file; a drawing with no name yet asks for one.
		/// </summary>
		public void FileSave()
		{
			CGarveLinView view = GetActiveView();
			if (view == null)
				return;
			if (view.Text.StartsWith("Temperary"))
			{
				FileSaveAs();
				return;
			}
			view.GetDocument().SaveDocument(view.FileName, null);
			SetStatusInfo("Drawing saved to \"" + view.FileName + "\"");
		}

		private void menuItemFileSaveAs_Click(object sender, System.EventArgs e)
		{
			FileSaveAs();
		}

		/// <summary>
		/// Saves the active drawing as a .hwc file (the drawing then takes that name) or exports
		/// it as .xml.
		/// </summary>
		private void FileSaveAs()
		{
			CGarveLinView view = GetActiveView();
			if (view == null)
				return;
			SaveFileDialog saveFileDlg = new SaveFileDialog();
			saveFileDlg.Filter = "SelvaTix Files (*.hwc)|*.hwc|XML Files (*.xml)|*.xml";
			saveFileDlg.DefaultExt = ".hwc";
			saveFileDlg.AddExtension = true;
			saveFileDlg.FileName = view.Text.StartsWith("Temperary") ? view.Text + ".hwc" : Path.GetFileName(view.FileName);
			if (saveFileDlg.ShowDialog() != DialogResult.OK)
				return;

			string fileName = saveFileDlg.FileName;
			try
			{
				view.GetDocument().SaveDocument(fileName, null);
			}
			catch (Exception ex)
			{
				SetStatusInfo(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (fileName.ToUpper().EndsWith(".HWC"))
			{
				view.Text = fileName;
				view.FileName = fileName;
				view.UpdateUndoRedo();
				SetStatusInfo("Drawing saved to \"" + fileName + "\"");
			}
			else
			{
				SetStatusInfo("Drawing exported to \"" + fileName + "\"");
			}
		}

		/// <summary>
		/// Reads a DXF file into the active drawing: each entity the reader returns becomes a
		/// drawing object of the class its "TYPE" names.
		/// </summary>
		private void menuItemFileImportDXF_Click(object sender, System.EventArgs e)
		{
			DXF.DXF dxf = new DXF.DXF();
			ArrayList alEntities = (ArrayList)dxf.GetDXF();
			if (alEntities == null)
				return;

			CGarveLinView view = GetActiveView();
			if (view == null)
			{
				FileNew();
				view = GetActiveView();
			}
			CGarveLinDoc doc = view.GetDocument();
			ArrayList alLayers = new ArrayList();
			int nImported = 0;
			for (int i = 0; i < alEntities.Count; i++)
			{
				Hashtable ht = (Hashtable)alEntities[i];
				try
				{
					Type drawingType = typeof(CGraph).Assembly.GetType("SelvaTix." + ht["TYPE"]);
					if (drawingType == null)
						continue;
					ht["TYPE"] = drawingType;
					// The reader numbers the entities itself and may give a layer as a number; a
					// drawing object has a long id of the drawing and a layer name.
					ht["OBJ_ID"] = doc.NewObjID("" + i);
					ht["LAYER"] = Convert.ToString(ht["LAYER"]);
					CGraph graph = doc.NewGraph(ht);
					if (graph == null)
						continue;
					graph.UpdateBorder();
					doc.GraphsAL.Add(graph);
					if (!alLayers.Contains(graph.Layer))
						alLayers.Add(graph.Layer);
					nImported++;
				}
				catch (Exception ex)
				{
					Log log = new Log();
					log.DoException(this, ex);
				}
			}
			AddLayers(alLayers);
			if (nImported > 0)
				doc.isDirty = true;
			view.Invalidate();
			SetStatusInfo(nImported + " of " + alEntities.Count + " DXF entities imported");
		}

		private void menuItemFilePageSetup_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (pageSetupDLG.ShowDialog() != DialogResult.OK)
					return;
			}
			catch (Exception ex)
			{
				SetStatusInfo(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The paper frame follows the new page settings.
			CGarveLinView view = GetActiveView();
			if (view != null)
			{
				view.CGarveLinView_Load(null, null);
				view.Invalidate();
			}
		}

		private void menuItemFilePrint_Click(object sender, System.EventArgs e)
		{
			RunPrintDialog(Utilities.EmptyPointF);
		}

		/// <summary>
		/// DlgPrint on the active drawing, then print or preview. Pick Point, Pick Object and Quick
		/// Select go back to the drawing, which opens the dialog again when the pick is done.
		/// </summary>
		public void RunPrintDialog(PointF pt)
		{
			CGarveLinView view = GetActiveView();
			if (view == null)
				return;
			CGarveLinDoc doc = view.GetDocument();
			DlgPrint dlg = new DlgPrint(doc, pt);
			DialogResult result = dlg.ShowDialog();
			try
			{
				if (result == DialogResult.OK)
				{
					PrintDialog printDlg = new PrintDialog();
					printDlg.Document = printDocument;
					if (printDlg.ShowDialog() == DialogResult.OK)
					{
						printDocument.Print();
						SetStatusInfo("Drawing printed");
					}
				}
				else if (result == DialogResult.Yes)
				{
					PrintPreviewDialog previewDlg = new PrintPreviewDialog();
					previewDlg.Document = printDocument;
					previewDlg.ShowDialog();
				}
				else if (result == DialogResult.Abort)
				{
					doc.dlgRepeat = DIALOG_REPEAT.PRINT_PICK_POINT;
					SetStatusInfo("Mouse click/select a screen point, the dialogbox will be back again with that point as base point");
				}
				else if (result == DialogResult.Retry)
				{
					doc.dlgRepeat = DIALOG_REPEAT.PRINT_PICK_OBJECT;
					SetStatusInfo("Mouse click/select the objects to print, the dialogbox will be back again");
				}
				else if (result == DialogResult.Ignore)
				{
					doc.dlgRepeat = DIALOG_REPEAT.PRINT_SELECT_OBJECTS;
					SetStatusInfo("Mouse click and drag a screen rectangle around the objects to print, the dialogbox will be back again");
				}
			}
			catch (Exception ex)
			{
				SetStatusInfo(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Prints the active drawing (or its selected objects) as DlgPrint last set: fitted to the
		/// paper, or at scale 1 with the base point (in drawing units) at the margin's corner; the
		/// print message goes below the margin. World units are hundredths of an inch, as on the
		/// page.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.HasMorePages = false;
			CGarveLinView view = GetActiveView();
			if (view == null)
				return;
			Hashtable htPrint = DlgPrint.GetData();
			bool bFitPaper = htPrint.Contains("IS_FIT_PAPER") && (bool)htPrint["IS_FIT_PAPER"];
			bool bSelectedOnly = htPrint.Contains("IS_SELECTED_ONLY") && (bool)htPrint["IS_SELECTED_ONLY"];

			ArrayList alGraphs = new ArrayList();
			Rectangle rcBound = Rectangle.Empty;
			ArrayList graphs = view.GetDocument().GraphsAL;
			for (int i = 0; i < graphs.Count; i++)
			{
				CGraph graph = (CGraph)graphs[i];
				if (bSelectedOnly && !graph.IsSelected)
					continue;
				alGraphs.Add(graph);
				rcBound = rcBound == Rectangle.Empty ? graph.BoundingRect : Rectangle.Union(rcBound, graph.BoundingRect);
			}

			Graphics g = e.Graphics;
			GraphicsState state = g.Save();
			g.TranslateTransform(e.MarginBounds.X, e.MarginBounds.Y);
			if (bFitPaper)
			{
				if (rcBound.Width > 0 && rcBound.Height > 0)
				{
					float s = Math.Min(e.MarginBounds.Width / (float)rcBound.Width, e.MarginBounds.Height / (float)rcBound.Height);
					g.ScaleTransform(s, s);
				}
				g.TranslateTransform(-rcBound.X, -rcBound.Y);
			}
			else
			{
				float fUnit = m_GlobalSettings.GetUnit();
				float x = 0, y = 0;
				try
				{
					x = float.Parse((string)htPrint["BASE_POINT_X"]) * fUnit;
					y = float.Parse((string)htPrint["BASE_POINT_Y"]) * fUnit;
				}
				catch
				{
				}
				g.TranslateTransform(-x, -y);
			}
			for (int i = 0; i < alGraphs.Count; i++)
			{
				((CGraph)alGraphs[i]).DrawGraph(g);
			}
			g.Restore(state);

			string strMessage = (string)htPrint["PRINT_MESSAGE"];
			if (strMessage != null && strMessage.Length > 0)
			{
				using (Font font = new Font("Arial", 10))
				{
					g.DrawString(strMessage, font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Bottom + 4);
				}
			}
		}

		private void menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Help Menu
		private void menuItemHelpDraftingSettings_Click(object sender, System.EventArgs e)
		{
			DlgDraftingSettings dlg = new DlgDraftingSettings();
			dlg.ShowDialog();
		}

		private void menuItemRegister_Click(object sender, System.EventArgs e)
		{
			DlgRegister dlg = new DlgRegister(this);
			dlg.ShowDialog();
		}

		/// <summary>
		/// Mails the output window's log. The SMTP server, the sender and the receiver come from the
		/// settings BugReportSmtpServer, BugReportFromEmail and BugReportToEmail (SelvaTix.exe.config).
		/// </summary>
		private void menuItemHelpBugReport_Click(object sender, System.EventArgs e)
		{
			DlgBugReport dlg = new DlgBugReport(ConfigurationManager.AppSettings["BugReportSmtpServer"],
				ConfigurationManager.AppSettings["BugReportFromEmail"],
				ConfigurationManager.AppSettings["BugReportToEmail"]);
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			Hashtable ht = dlg.getReturnData();
			try
			{
				MailMessage mail = new MailMessage((string)ht["FROM_EMAIL"], (string)ht["TO_EMAIL"]);
				mail.Subject = "SelvaTix bug report";
				mail.Body = DateTime.Now.ToString() + Environment.NewLine + m_OutputWindow.TxtBox.Text;
				SmtpClient smtp = new SmtpClient((string)ht["SMTP_SERVDER"]);
				smtp.Send(mail);
				mail.Dispose();
				SetStatusInfo("Bug report sent to \"" + ht["TO_EMAIL"] + "\"");
			}
			catch (Exception ex)
			{
				SetStatusInfo("Bug report not sent: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Layers
		/// <summary>
		/// Brings the layer manager's layers into the active drawing (through the layer manager's
		/// SaveLayers, which hands them to SaveLayers below).
		/// </summary>
		public ArrayList GetLayers()
		{
			m_LayerManager.SaveLayers();
			CGarveLinView view = GetActiveView();
			return view == null ? null : view.GetDocument().LayerAL;
		}

		/// <summary>
		/// The layers of the layer manager, as attribute maps, become the active drawing's layers.
		/// </summary>
		public void SaveLayers(ArrayList alLayers)
		{
			CGarveLinView view = GetActiveView();
			if (view != null)
			{
				view.GetDocument().SetLayerArray(alLayers);
			}
		}

		/// <summary>
		/// An opened drawing's layers, as attribute maps, go into the layer manager.
		/// </summary>
		public void OpenLayers(ArrayList alLayers)
		{
			m_LayerManager.OpenLayers(alLayers);
		}

		/// <summary>
		/// Adds the named layers that the layer manager does not have yet.
		/// </summary>
		public void AddLayers(ArrayList alLayers)
		{
			ArrayList alNew = new ArrayList();
			for (int i = 0; i < alLayers.Count; i++)
			{
				string strLayer = (string)alLayers[i];
				bool bFound = alNew.Contains(strLayer);
				for (int j = 0; j < m_LayerManager.m_TreeListView.Items.Count && !bFound; j++)
				{
					bFound = m_LayerManager.m_TreeListView.Items[j].Text == strLayer;
				}
				if (!bFound)
					alNew.Add(strLayer);
			}
			m_LayerManager.AddLayers(alNew);
		}

		/// <summary>
		/// Gives the selected objects of the active drawing the layer's name, colour, line type,
		/// line weight and material.
		/// </summary>
		public void SetSelectedLayers(Hashtable hsh)
		{
			CGarveLinView view = GetActiveView();
			if (view == null)
				return;
			ArrayList graphs = view.GetDocument().GraphsAL;
			int nCount = 0;
			for (int i = 0; i < graphs.Count; i++)
			{
				CGraph graph = (CGraph)graphs[i];
				if (!graph.IsSelected)
					continue;
				graph.Layer = (string)hsh["Name"];
				graph.Material = (string)hsh["Material"];
				Color color = Color.FromName((string)hsh["Color"]);
				if (color.IsKnownColor)
					graph.SetPenColor(color);
				try
				{
					graph.SetDashStyle((DashStyle)Enum.Parse(typeof(DashStyle), (string)hsh["LineType"]));
				}
				catch
				{
				}
				try
				{
					graph.SetPenWidth(float.Parse(((string)hsh["LineWeight"]).Replace(" mm", "")) * m_GlobalSettings.GetUnit());
				}
				catch
				{
				}
				graph.RefreshObj(view);
				nCount++;
			}
			SetStatusInfo(nCount + " selected object(s) set to layer \"" + hsh["Name"] + "\"");
		}

		/// <summary>
		/// Owner-drawn colour list of the layer manager's cells: a swatch and the colour's name.
		/// </summary>
		public void comboBoxColor_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;
			string strVal = ((ComboBox)sender).Items[e.Index].ToString();
			e.DrawBackground();
			Rectangle rc = e.Bounds;
			rc.Width = rc.Height;
			rc.Inflate(-2, -2);
			using (SolidBrush br = new SolidBrush(Color.FromName(strVal)))
			{
				e.Graphics.FillRectangle(br, rc);
			}
			e.Graphics.DrawRectangle(Pens.Black, rc);
			DrawItemText(e, strVal, rc.Right + 4);
		}

		/// <summary>
		/// Owner-drawn line type list: a line in the dash style and its name.
		/// </summary>
		public void comboBoxLineType_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;
			string strVal = ((ComboBox)sender).Items[e.Index].ToString();
			e.DrawBackground();
			Rectangle rc = e.Bounds;
			rc.Width = rc.Height * 5;
			using (Pen pen = new Pen(e.ForeColor, 2))
			{
				try
				{
					pen.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), strVal);
				}
				catch
				{
					pen.DashStyle = DashStyle.Solid;
				}
				// A custom dash needs a pattern; it is drawn solid.
				if (pen.DashStyle == DashStyle.Custom)
					pen.DashStyle = DashStyle.Solid;
				int nY = rc.Y + rc.Height / 2;
				e.Graphics.DrawLine(pen, rc.X + 4, nY, rc.Right - 4, nY);
			}
			DrawItemText(e, strVal, rc.Right + 4);
		}

		/// <summary>
		/// Owner-drawn line weight list: a line as thick as the weight ("0.30 mm" draws 2 pixels,
		/// 7 per mm) and its text.
		/// </summary>
		public void comboBoxLineWeight_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;
			string strVal = ((ComboBox)sender).Items[e.Index].ToString();
			e.DrawBackground();
			Rectangle rc = e.Bounds;
			rc.Width = rc.Height * 5;
			int nSize = 0;
			try
			{
				nSize = (int)(float.Parse(strVal.Replace(" mm", "")) * 7);
				nSize = nSize > e.Bounds.Height - 2 ? e.Bounds.Height - 2 : nSize;
			}
			catch
			{
				nSize = 0;
			}
			if (nSize > 0)
			{
				using (Pen pen = new Pen(e.ForeColor, nSize))
				{
					int nY = rc.Y + rc.Height / 2;
					e.Graphics.DrawLine(pen, rc.X + 4, nY, rc.Right - 4, nY);
				}
			}
			DrawItemText(e, strVal, rc.Right + 4);
		}

		private void DrawItemText(System.Windows.Forms.DrawItemEventArgs e, string strVal, int x)
		{
			using (SolidBrush br = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(strVal, e.Font, br, x, e.Bounds.Top + 1);
			}
			e.DrawFocusRectangle();
		}
		#endregion

		#region Material List
		/// <summary>
		/// The material list's rows from an XML file written by SaveDocument, one list of cell
		/// texts per row in the list view's column order; empty when the file is missing.
		/// </summary>
		public ArrayList ImportMaterialList(string fileName, ListViewEx.ListViewEx lv)
		{
			ArrayList alRows = new ArrayList();
			if (!File.Exists(fileName))
				return alRows;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(fileName);
				foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
				{
					XmlElement element = node as XmlElement;
					if (element == null || element.Name != "Material")
						continue;
					ArrayList alRow = new ArrayList();
					for (int i = 0; i < lv.Columns.Count; i++)
					{
						alRow.Add(element.GetAttribute(MaterialColumnName(lv, i)));
					}
					alRows.Add(alRow);
				}
			}
			catch (Exception e)
			{
				SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return alRows;
		}

		/// <summary>
		/// Asks for a material list file and returns its rows (empty when cancelled).
		/// </summary>
		public object DoOpenFile(ListViewEx.ListViewEx lv)
		{
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			openFileDlg.FilterIndex = 1;
			openFileDlg.RestoreDirectory = true;
			if (openFileDlg.ShowDialog() != DialogResult.OK)
				return new ArrayList();
			return ImportMaterialList(openFileDlg.FileName, lv);
		}

		/// <summary>
		/// Asks for a file name and saves the list there.
		/// </summary>
		public void DoSaveAs(string strTitle, ListViewEx.ListViewEx lv)
		{
			SaveFileDialog saveFileDlg = new SaveFileDialog();
			saveFileDlg.Filter = "XML (*.xml)|*.xml";
			saveFileDlg.AddExtension = true;
			saveFileDlg.DefaultExt = ".xml";
			saveFileDlg.FileName = strTitle + ".xml";
			saveFileDlg.Title = "Save " + strTitle + " as a XML file";
			if (saveFileDlg.ShowDialog() == DialogResult.OK && saveFileDlg.FileName != "")
			{
				SaveDocument(saveFileDlg.FileName, lv);
				SetStatusInfo(strTitle + " saved to \"" + saveFileDlg.FileName + "\"");
			}
		}

		/// <summary>
		/// Writes the list as XML: a Material element per row, a cell per attribute named after
		/// its column (without spaces). The material report reads this file.
		/// </summary>
		public void SaveDocument(string fileName, ListViewEx.ListViewEx lv)
		{
			try
			{
				if (File.Exists(fileName))
					File.Delete(fileName);
				using (FileStream fs = File.OpenWrite(fileName))
				{
					XmlTextWriter w = new XmlTextWriter(fs, Encoding.UTF8);
					w.Formatting = Formatting.Indented;
					w.WriteStartDocument();
					w.WriteComment("SelvaTix application xml material list.");
					w.WriteStartElement("MaterialList");
					for (int i = 0; i < lv.Items.Count; i++)
					{
						ListViewItem lvi = lv.Items[i];
						w.WriteStartElement("Material");
						for (int j = 0; j < lv.Columns.Count; j++)
						{
							w.WriteAttributeString(MaterialColumnName(lv, j), j < lvi.SubItems.Count ? lvi.SubItems[j].Text : "");
						}
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.Close();
				}
			}
			catch (Exception e)
			{
				SetStatusInfo(e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private string MaterialColumnName(ListViewEx.ListViewEx lv, int nColumn)
		{
			return lv.Columns[nColumn].Text.Replace(" ", "");
		}
		#endregion
	}
}
