/*
 * A docked panel of program-wide options: the constructor reads each stored record through
 * CSecurity, shows it in a control, and every control's change handler writes the value straight
 * back. The voice and flash options are also kept in static fields, so other code can read them
 * through the static properties without holding the panel. The background buttons and the unit
 * radio button act on whichever view MainForm reports as active when they fire.
 * InitializeComponent must run before the constructor loads the records, because it wires the
 * handlers whose write-backs the loading relies on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using Wildgrape.Aqua.Controls;
using Security;
using System.IO;
using XPExplorerBar;

namespace SelvaTix
{
	/// <summary>
	/// HideOnClose is set in InitializeComponent, so closing only hides the panel, and this
	/// instance and its first picked colour survive.
	/// </summary>
	public class DockGlobalSettings : DockContent
	{
		private TaskPane taskPane;
		private Expando ExpendoBackGround;
		private Wildgrape.Aqua.Controls.Button btnColor;
		private Wildgrape.Aqua.Controls.Button btnImage;
		private Wildgrape.Aqua.Controls.Button btnClearBackground;
		private Expando ExpandoUnit;
		private ComboBox cmbNumberFormat;
		private Expando VoiceControl;
		private CheckBox chbVoiceCommand;
		private CheckBox chbVoicePrompt;
		private Expando expandoFlashStatus;
		private CheckBox chbFlashObject;
		private ComboBox cmbFlashTime;
		private Label lblFlashTime;
        private Expando expandoSplashWindow;
        public CheckBox chbShowSplash;
        private RadioButton rbtMetric;
        private RadioButton rbtInch;
        private Label label1;
        private TextBox tbRatio;

		//全局属性
		private static bool	IsVoicePrompt = true;
		/// <summary>
		/// These statics are shared by every instance and keep their defaults until a constructor
		/// or handler runs.
		/// </summary>
		private static bool	IsVoiceCommand = true;
		private static bool	IsFlashObject	= true;
		private static int		m_FlashTimes	= 2;

		/// <summary>
		/// Color.Empty means no colour has been picked yet in this panel.
		/// </summary>
		Color m_cBackColor = Color.Empty;

		public DockGlobalSettings() 
		{
			InitializeComponent();
            //设置DockContent的皮肤
			taskPane.UseCustomTheme("panther.dll");
			// These widths are set after InitializeComponent and override the designer layout.
			btnColor.Width = 200;
			btnImage.Width = 200;
			btnClearBackground.Width = 200;

			//从注册表读取信息给出默认值
			CSecurity security = new CSecurity();
			// A stored 5 gives index 4, past the four formats, so the setter throws and the catch
			// leaves the list as it was; a stored 0 gives -1, which clears the selection.
			try
			{
				// The stored format is one-based; with none stored yet the third one is shown.
				// Setting the index raises cmbNumberFormat_SelectedIndexChanged, which saves it back.
				object numberFormat = security.GetRecord("NUMBER_FORMAT");
				cmbNumberFormat.SelectedIndex = numberFormat is int ? (int)numberFormat - 1 : 2;
			}
			catch(Exception)
			{
			}
			//Show Splash窗口
			bool isSplash = ((string)security.GetRecord("SPLASH_WINDOW"))[0]=='T';
			// Checked raises CheckedChanged only when the value actually changes, and that handler
			// writes the record back.
			chbShowSplash.Checked	= isSplash;
			//语音命令
			bool isVoiceCmd = ((string)security.GetRecord("VOICE_COMMAND"))[0]=='T';
			// Booleans are stored as bool.ToString() text, "True" or "False", and read back by
			// testing only the first character for 'T'.
			IsVoiceCommand = chbVoiceCommand.Checked	= isVoiceCmd;
			//语音提示
			bool isVoicePmt = ((string)security.GetRecord("VOICE_PROMPT"))[0]=='T';
			IsVoicePrompt = chbVoicePrompt.Checked	= isVoicePmt;
			//闪烁状态
			bool isFlashObj = ((string)security.GetRecord("FLASH_ON"))[0]=='T';
			// The static is set directly because the checkbox starts unchecked. A stored false
			// then raises no event and would leave the static at its default of true.
			IsFlashObject = chbFlashObject.Checked	= isFlashObj;
			//闪烁次数
			int times;
			// This try covers only the read and conversion, and the index is set after it.
			try
			{
				times = (int)security.GetRecord("FLASH_TIMES");
				// The stored count is turned into a zero-based index to match cmbFlashTime.
				m_FlashTimes = times - 1;
			}
			catch(Exception)
			{
			}
			// The stored record is the flash count, 1 to 9, and the list index is one less. A
			// stored 3 gives index 2, which shows "3". Setting the index raises
			// SelectedIndexChanged, which saves the value straight back. If the read fails, the
			// default of 2 also shows "3".
			cmbFlashTime.SelectedIndex = m_FlashTimes;
		}

		/// <summary>
		/// Reads the static copy, which changes whenever any instance's constructor or checkbox
		/// handler runs.
		/// </summary>
		public static bool VoiceCommand
		{
			get{ return IsVoiceCommand; }
		}
		public static bool VoicePrompt
		{
			get{ return IsVoicePrompt; }
		}

		public static bool FlashObject
		{
			get{ return IsFlashObject; }
		}

		/// <summary>
		/// Returns the zero-based index, not the count: a shown "3" returns 2.
		/// </summary>
		public static int FlashTimes
		{
			get{ return m_FlashTimes; }
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// With no active view the click does nothing and no dialog opens.
			CGarveLinView v = MainForm.m_MainFoorm.GetActiveView();
			if(v == null)
				return;
			ColorDialog dlgColor = new ColorDialog();
			DialogResult res = dlgColor.ShowDialog();
			if(res == DialogResult.OK)
			{
				// The image is removed so the new colour is visible.
				if(v.BackgroundImage != null)
				{
					v.BackgroundImage = null;
				}
				v.BackColor = dlgColor.Color;
				// Only the first colour picked is kept, and clearing the background restores that
				// colour, not the latest one.
				if(m_cBackColor == Color.Empty)
				{
					m_cBackColor = dlgColor.Color;
				}
			}
		}

		private void btnImage_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgFile = new OpenFileDialog();
			dlgFile.InitialDirectory = Application.ExecutablePath;
			// FilterIndex 1 selects the "*.*" entry, so any file can be chosen and the Bitmap
			// constructor decides whether it is an image.
			dlgFile.Filter = "All image files (*.*)|*.*|(*.bmp)|*.bmp|(*.gif)|*.gif|(*.ipg)|*.ipg|(*.ipeg)|*.ipeg|(*.png)|*.png|(*.ico)|*.ico|(*.emf)|*.emf|(*.wmf)|*.wmf";
			dlgFile.FilterIndex = 1;
			dlgFile.RestoreDirectory = true;
			if(dlgFile.ShowDialog() == DialogResult.OK)
			{
				string filepath = dlgFile.FileName;
				string URLStr = Path.GetFileName(filepath);

				// The view is fetched only after the dialog closes, so without an active view the
				// chosen file is ignored.
				CGarveLinView v = MainForm.m_MainFoorm.GetActiveView();
				try
				{
					if(v != null)
						v.BackgroundImage = new Bitmap(filepath);
				}
				catch(ArgumentException)
				{
					// Only the file name, not the full path, is shown in the status message.
					MainForm.m_MainFoorm.SetStatusInfo("\"" + URLStr + "\" is not an image", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}			

		}

		private void btnClearBackground_Click(object sender, System.EventArgs e)
		{
			CGarveLinView v = MainForm.m_MainFoorm.GetActiveView();
			if(v != null)
			{
				// The image is always removed, and the colour is reset only if one was picked in
				// this panel; otherwise the current BackColor stays.
				v.BackgroundImage = null;
				if(m_cBackColor != Color.Empty)
					v.BackColor = m_cBackColor;
			}

		}

		//设置小数点格式
		private void cmbNumberFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			// The format is saved one-based, so index 0 is stored as 1.
			security.SetRecord("NUMBER_FORMAT",cmbNumberFormat.SelectedIndex+1);
		}

		private void chbVoiceCommand_CheckedChanged(object sender, System.EventArgs e)
		{
			// The static is updated before the record is saved, so readers of VoiceCommand see the
			// change even if saving throws.
			IsVoiceCommand = chbVoiceCommand.Checked;
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			security.SetRecord("VOICE_COMMAND",chbVoiceCommand.Checked.ToString());
		}

		private void chbVoicePrompt_CheckedChanged(object sender, System.EventArgs e)
		{
			IsVoicePrompt = chbVoicePrompt.Checked;
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			security.SetRecord("VOICE_PROMPT",chbVoicePrompt.Checked.ToString());
		}

		private void chbFlashObject_CheckedChanged(object sender, System.EventArgs e)
		{
			IsFlashObject = chbFlashObject.Checked;
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			security.SetRecord("FLASH_ON",chbFlashObject.Checked.ToString());
		}

		private void cmbFlashTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indices 0 to 8 are saved as counts 1 to 9.
			m_FlashTimes = cmbFlashTime.SelectedIndex;
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			security.SetRecord("FLASH_TIMES",m_FlashTimes+1);
		}

		private void chbShowSplash_CheckedChanged(object sender, System.EventArgs e)
		{
			// The splash choice has no static copy here; it is only stored.
			bool splash = chbShowSplash.Checked;
			//能够将结果保存到注册表上//
			CSecurity security = new CSecurity();
			security.SetRecord("SPLASH_WINDOW",splash.ToString());
		}

        /// <summary>
        /// Only this radio button is wired. Its CheckedChanged also fires when Inch takes the
        /// check, so both choices update the view.
        /// </summary>
        private void rbtMetric_CheckedChanged(object sender, EventArgs e)
        {
            CGarveLinView v = MainForm.m_MainFoorm.GetActiveView();
            if (v != null)
            {
                // When Inch is clicked, rbtMetric is already unchecked by the time this runs, so
                // GetUnit returns 100.
                v.m_fGraphicsUnit = GetUnit();
                v.Invalidate();
            }
        }
        /// <summary>
        /// Gives 3.937008 with Metric checked and 100 otherwise.
        /// </summary>
        public float GetUnit()
        {
            // The metric factor is 100 / 25.4 = 3.937008, which is the inch factor of 100 divided
            // by millimetres per inch.
            return  rbtMetric.Checked ? 3.937008F:100;
        }



		#region InitializeComponent
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The component container is released only on an explicit dispose, and base.Dispose runs
		/// in both cases.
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

		/// <summary>
		/// The handlers are attached after the designer defaults are set, so the preset checks on
		/// rbtMetric and chbShowSplash raise no events here. The ratio label and box are disabled
		/// and fixed at "1", and rbtInch has no handler of its own.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockGlobalSettings));
            this.taskPane = new XPExplorerBar.TaskPane();
            this.ExpendoBackGround = new XPExplorerBar.Expando();
            this.btnColor = new Wildgrape.Aqua.Controls.Button();
            this.btnImage = new Wildgrape.Aqua.Controls.Button();
            this.btnClearBackground = new Wildgrape.Aqua.Controls.Button();
            this.ExpandoUnit = new XPExplorerBar.Expando();
            this.cmbNumberFormat = new System.Windows.Forms.ComboBox();
            this.rbtMetric = new System.Windows.Forms.RadioButton();
            this.rbtInch = new System.Windows.Forms.RadioButton();
            this.VoiceControl = new XPExplorerBar.Expando();
            this.chbVoiceCommand = new System.Windows.Forms.CheckBox();
            this.chbVoicePrompt = new System.Windows.Forms.CheckBox();
            this.expandoFlashStatus = new XPExplorerBar.Expando();
            this.chbFlashObject = new System.Windows.Forms.CheckBox();
            this.cmbFlashTime = new System.Windows.Forms.ComboBox();
            this.lblFlashTime = new System.Windows.Forms.Label();
            this.expandoSplashWindow = new XPExplorerBar.Expando();
            this.chbShowSplash = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbRatio = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).BeginInit();
            this.taskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExpendoBackGround)).BeginInit();
            this.ExpendoBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExpandoUnit)).BeginInit();
            this.ExpandoUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VoiceControl)).BeginInit();
            this.VoiceControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoFlashStatus)).BeginInit();
            this.expandoFlashStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoSplashWindow)).BeginInit();
            this.expandoSplashWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskPane
            // 
            this.taskPane.AutoScroll = true;
            this.taskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.ExpendoBackGround,
            this.ExpandoUnit,
            this.VoiceControl,
            this.expandoFlashStatus,
            this.expandoSplashWindow});
            this.taskPane.Location = new System.Drawing.Point(0, 3);
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(243, 632);
            this.taskPane.TabIndex = 0;
            this.taskPane.Text = "taskPane";
            // 
            // ExpendoBackGround
            // 
            this.ExpendoBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpendoBackGround.Animate = true;
            this.ExpendoBackGround.AutoLayout = true;
            this.ExpendoBackGround.CustomHeaderSettings.GradientOffset = 1F;
            this.ExpendoBackGround.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ExpendoBackGround.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.ExpendoBackGround.CustomHeaderSettings.TitleGradient = true;
            this.ExpendoBackGround.CustomHeaderSettings.TitleRadius = 7;
            this.ExpendoBackGround.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ExpendoBackGround.ExpandedHeight = 146;
            this.ExpendoBackGround.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ExpendoBackGround.Items.AddRange(new System.Windows.Forms.Control[] {
            this.btnColor,
            this.btnImage,
            this.btnClearBackground});
            this.ExpendoBackGround.Location = new System.Drawing.Point(12, 12);
            this.ExpendoBackGround.Name = "ExpendoBackGround";
            this.ExpendoBackGround.Size = new System.Drawing.Size(219, 146);
            this.ExpendoBackGround.TabIndex = 0;
            this.ExpendoBackGround.Text = "Back Ground";
            // 
            // btnColor
            // 
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColor.Location = new System.Drawing.Point(12, 37);
            this.btnColor.MinimumSize = new System.Drawing.Size(50, 10);
            this.btnColor.Name = "btnColor";
            this.btnColor.Pulse = true;
            this.btnColor.SizeToLabel = false;
            this.btnColor.TabIndex = 1;
            this.btnColor.Text = "Background Color";
            this.btnColor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnImage
            // 
            this.btnImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImage.Location = new System.Drawing.Point(12, 71);
            this.btnImage.Name = "btnImage";
            this.btnImage.Pulse = true;
            this.btnImage.SizeToLabel = false;
            this.btnImage.TabIndex = 2;
            this.btnImage.Text = "Background Image";
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // btnClearBackground
            // 
            this.btnClearBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearBackground.Location = new System.Drawing.Point(12, 105);
            this.btnClearBackground.Name = "btnClearBackground";
            this.btnClearBackground.Pulse = true;
            this.btnClearBackground.SizeToLabel = false;
            this.btnClearBackground.TabIndex = 3;
            this.btnClearBackground.Text = "Clear Background";
            this.btnClearBackground.UseVisualStyleBackColor = true;
            this.btnClearBackground.Click += new System.EventHandler(this.btnClearBackground_Click);
            // 
            // ExpandoUnit
            // 
            this.ExpandoUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpandoUnit.Animate = true;
            this.ExpandoUnit.CustomHeaderSettings.GradientOffset = 1F;
            this.ExpandoUnit.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ExpandoUnit.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.Fuchsia;
            this.ExpandoUnit.CustomHeaderSettings.TitleGradient = true;
            this.ExpandoUnit.CustomHeaderSettings.TitleRadius = 7;
            this.ExpandoUnit.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExpandoUnit.ExpandedHeight = 130;
            this.ExpandoUnit.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ExpandoUnit.Items.AddRange(new System.Windows.Forms.Control[] {
            this.cmbNumberFormat,
            this.rbtMetric,
            this.rbtInch,
            this.label1,
            this.tbRatio});
            this.ExpandoUnit.Location = new System.Drawing.Point(12, 170);
            this.ExpandoUnit.Name = "ExpandoUnit";
            this.ExpandoUnit.Size = new System.Drawing.Size(219, 130);
            this.ExpandoUnit.TabIndex = 1;
            this.ExpandoUnit.Text = "Drawing Unit";
            // 
            // cmbNumberFormat
            // 
            this.cmbNumberFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNumberFormat.DisplayMember = "0";
            this.cmbNumberFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumberFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbNumberFormat.Items.AddRange(new object[] {
            "1000000.0",
            "1000000,0",
            "1,000,000.0",
            "1.000.000,0"});
            this.cmbNumberFormat.Location = new System.Drawing.Point(9, 96);
            this.cmbNumberFormat.Name = "cmbNumberFormat";
            this.cmbNumberFormat.Size = new System.Drawing.Size(194, 21);
            this.cmbNumberFormat.TabIndex = 2;
            this.cmbNumberFormat.SelectedIndexChanged += new System.EventHandler(this.cmbNumberFormat_SelectedIndexChanged);
            // 
            // rbtMetric
            // 
            this.rbtMetric.AutoSize = true;
            this.rbtMetric.Checked = true;
            this.rbtMetric.Location = new System.Drawing.Point(14, 41);
            this.rbtMetric.Name = "rbtMetric";
            this.rbtMetric.Size = new System.Drawing.Size(54, 17);
            this.rbtMetric.TabIndex = 3;
            this.rbtMetric.TabStop = true;
            this.rbtMetric.Text = "Metric";
            this.rbtMetric.UseVisualStyleBackColor = true;
            this.rbtMetric.CheckedChanged += new System.EventHandler(this.rbtMetric_CheckedChanged);
            // 
            // rbtInch
            // 
            this.rbtInch.AutoSize = true;
            this.rbtInch.Location = new System.Drawing.Point(68, 41);
            this.rbtInch.Name = "rbtInch";
            this.rbtInch.Size = new System.Drawing.Size(46, 17);
            this.rbtInch.TabIndex = 4;
            this.rbtInch.TabStop = true;
            this.rbtInch.Text = "Inch";
            this.rbtInch.UseVisualStyleBackColor = true;
            // 
            // VoiceControl
            // 
            this.VoiceControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.VoiceControl.Animate = true;
            this.VoiceControl.CustomHeaderSettings.GradientOffset = 1F;
            this.VoiceControl.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.VoiceControl.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.Yellow;
            this.VoiceControl.CustomHeaderSettings.TitleGradient = true;
            this.VoiceControl.CustomHeaderSettings.TitleRadius = 7;
            this.VoiceControl.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.VoiceControl.ExpandedHeight = 80;
            this.VoiceControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.VoiceControl.Items.AddRange(new System.Windows.Forms.Control[] {
            this.chbVoiceCommand,
            this.chbVoicePrompt});
            this.VoiceControl.Location = new System.Drawing.Point(12, 313);
            this.VoiceControl.Name = "VoiceControl";
            this.VoiceControl.Size = new System.Drawing.Size(219, 80);
            this.VoiceControl.TabIndex = 2;
            this.VoiceControl.Text = "Voice Control";
            // 
            // chbVoiceCommand
            // 
            this.chbVoiceCommand.AutoSize = true;
            this.chbVoiceCommand.Location = new System.Drawing.Point(11, 31);
            this.chbVoiceCommand.Name = "chbVoiceCommand";
            this.chbVoiceCommand.Size = new System.Drawing.Size(101, 17);
            this.chbVoiceCommand.TabIndex = 0;
            this.chbVoiceCommand.Text = "Voice Command";
            this.chbVoiceCommand.UseVisualStyleBackColor = true;
            this.chbVoiceCommand.CheckedChanged += new System.EventHandler(this.chbVoiceCommand_CheckedChanged);
            // 
            // chbVoicePrompt
            // 
            this.chbVoicePrompt.AutoSize = true;
            this.chbVoicePrompt.Location = new System.Drawing.Point(11, 54);
            this.chbVoicePrompt.Name = "chbVoicePrompt";
            this.chbVoicePrompt.Size = new System.Drawing.Size(88, 17);
            this.chbVoicePrompt.TabIndex = 1;
            this.chbVoicePrompt.Text = "Voice Prompt";
            this.chbVoicePrompt.UseVisualStyleBackColor = true;
            this.chbVoicePrompt.CheckedChanged += new System.EventHandler(this.chbVoicePrompt_CheckedChanged);
            // 
            // expandoFlashStatus
            // 
            this.expandoFlashStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.expandoFlashStatus.Animate = true;
            this.expandoFlashStatus.CustomHeaderSettings.GradientOffset = 1F;
            this.expandoFlashStatus.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.expandoFlashStatus.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.YellowGreen;
            this.expandoFlashStatus.CustomHeaderSettings.TitleGradient = true;
            this.expandoFlashStatus.CustomHeaderSettings.TitleRadius = 7;
            this.expandoFlashStatus.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.expandoFlashStatus.ExpandedHeight = 80;
            this.expandoFlashStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expandoFlashStatus.Items.AddRange(new System.Windows.Forms.Control[] {
            this.chbFlashObject,
            this.cmbFlashTime,
            this.lblFlashTime});
            this.expandoFlashStatus.Location = new System.Drawing.Point(12, 405);
            this.expandoFlashStatus.Name = "expandoFlashStatus";
            this.expandoFlashStatus.Size = new System.Drawing.Size(219, 80);
            this.expandoFlashStatus.TabIndex = 3;
            this.expandoFlashStatus.Text = "Flash Status";
            // 
            // chbFlashObject
            // 
            this.chbFlashObject.AutoSize = true;
            this.chbFlashObject.Location = new System.Drawing.Point(11, 31);
            this.chbFlashObject.Name = "chbFlashObject";
            this.chbFlashObject.Size = new System.Drawing.Size(86, 17);
            this.chbFlashObject.TabIndex = 0;
            this.chbFlashObject.Text = "Flash Object";
            this.chbFlashObject.UseVisualStyleBackColor = true;
            this.chbFlashObject.CheckedChanged += new System.EventHandler(this.chbFlashObject_CheckedChanged);
            // 
            // cmbFlashTime
            // 
            this.cmbFlashTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFlashTime.DisplayMember = "3";
            this.cmbFlashTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlashTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbFlashTime.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbFlashTime.Location = new System.Drawing.Point(79, 51);
            this.cmbFlashTime.MaxLength = 1;
            this.cmbFlashTime.Name = "cmbFlashTime";
            this.cmbFlashTime.Size = new System.Drawing.Size(97, 21);
            this.cmbFlashTime.TabIndex = 3;
            this.cmbFlashTime.SelectedIndexChanged += new System.EventHandler(this.cmbFlashTime_SelectedIndexChanged);
            // 
            // lblFlashTime
            // 
            this.lblFlashTime.AutoSize = true;
            this.lblFlashTime.Location = new System.Drawing.Point(11, 54);
            this.lblFlashTime.Name = "lblFlashTime";
            this.lblFlashTime.Size = new System.Drawing.Size(62, 13);
            this.lblFlashTime.TabIndex = 4;
            this.lblFlashTime.Text = "Flash Times";
            // 
            // expandoSplashWindow
            // 
            this.expandoSplashWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.expandoSplashWindow.Animate = true;
            this.expandoSplashWindow.CustomHeaderSettings.GradientOffset = 1F;
            this.expandoSplashWindow.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.expandoSplashWindow.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.DarkKhaki;
            this.expandoSplashWindow.CustomHeaderSettings.TitleGradient = true;
            this.expandoSplashWindow.CustomHeaderSettings.TitleRadius = 7;
            this.expandoSplashWindow.CustomSettings.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.expandoSplashWindow.ExpandedHeight = 55;
            this.expandoSplashWindow.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.expandoSplashWindow.Items.AddRange(new System.Windows.Forms.Control[] {
            this.chbShowSplash});
            this.expandoSplashWindow.Location = new System.Drawing.Point(12, 497);
            this.expandoSplashWindow.Name = "expandoSplashWindow";
            this.expandoSplashWindow.Size = new System.Drawing.Size(219, 55);
            this.expandoSplashWindow.TabIndex = 5;
            this.expandoSplashWindow.Text = "Show/Hide Splash Window";
            // 
            // chbShowSplash
            // 
            this.chbShowSplash.AutoSize = true;
            this.chbShowSplash.Checked = true;
            this.chbShowSplash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowSplash.Location = new System.Drawing.Point(9, 34);
            this.chbShowSplash.Name = "chbShowSplash";
            this.chbShowSplash.Size = new System.Drawing.Size(127, 17);
            this.chbShowSplash.TabIndex = 2;
            this.chbShowSplash.Text = "Show Splash Window";
            this.chbShowSplash.UseVisualStyleBackColor = true;
            this.chbShowSplash.CheckedChanged += new System.EventHandler(this.chbShowSplash_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Ratio 1 :";
            // 
            // tbRatio
            // 
            this.tbRatio.Enabled = false;
            this.tbRatio.Location = new System.Drawing.Point(64, 64);
            this.tbRatio.Name = "tbRatio";
            this.tbRatio.Size = new System.Drawing.Size(139, 21);
            this.tbRatio.TabIndex = 6;
            this.tbRatio.Text = "1";
            // 
            // DockGlobalSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 638);
            this.Controls.Add(this.taskPane);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DockGlobalSettings";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ShowHint = WeifenLuo.WinFormsUI.DockState.DockLeftAutoHide;
            this.TabText = "DockGlobalSettings";
            this.Text = "DockGlobalSettings";
            this.ToolTipText = "Common Property Settings";
            ((System.ComponentModel.ISupportInitialize)(this.taskPane)).EndInit();
            this.taskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExpendoBackGround)).EndInit();
            this.ExpendoBackGround.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExpandoUnit)).EndInit();
            this.ExpandoUnit.ResumeLayout(false);
            this.ExpandoUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VoiceControl)).EndInit();
            this.VoiceControl.ResumeLayout(false);
            this.VoiceControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoFlashStatus)).EndInit();
            this.expandoFlashStatus.ResumeLayout(false);
            this.expandoFlashStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoSplashWindow)).EndInit();
            this.expandoSplashWindow.ResumeLayout(false);
            this.expandoSplashWindow.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
