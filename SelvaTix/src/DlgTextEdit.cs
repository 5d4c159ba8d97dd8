/*
 * A modal text-editing dialog: the caller fills TextEdit, TextEditFont and TextEditColor, shows
 * the form, and reads the same properties back afterwards. The edited values live in three places:
 * the multiline text box, the private font field, and the Color button's BackColor. OK and Cancel
 * have no handlers; their DialogResult values close a modal ShowDialog and report which button was
 * pressed. Only the Font, Color and Help buttons have Click handlers, and many other controls
 * start disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix {
	public class DlgTextEdit : System.Windows.Forms.Form {
     	private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnImportText;
        private System.Windows.Forms.Button BtnHelp;
        private System.Windows.Forms.TabPage tabCharacter;
        private System.Windows.Forms.TabPage tabProperties;
        private System.Windows.Forms.TabPage tabLineSpacing;
        private System.Windows.Forms.TabPage tabFindReplace;
        private System.Windows.Forms.Button BtnFont;
        private System.Windows.Forms.ComboBox ComboTextHeight;
        private System.Windows.Forms.Button BtnBold;
        private System.Windows.Forms.Button BtnItalic;
        private System.Windows.Forms.Button BtnUnderline;
        private System.Windows.Forms.Button BtnUndo;
        private System.Windows.Forms.Button BtnRedo;
        private System.Windows.Forms.Button BtnSymbol;
        private System.Windows.Forms.ComboBox ComboStyle;
        private System.Windows.Forms.Label labelStyle;
        private System.Windows.Forms.Label labelJustification;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.ComboBox ComboWidth;
        private System.Windows.Forms.Label labelRotation;
        private System.Windows.Forms.ComboBox ComboRotation;
        private System.Windows.Forms.ComboBox ComboJustification;
        private System.Windows.Forms.Label labelLinespacing;
        private System.Windows.Forms.ComboBox ComboLinespacing1;
        private System.Windows.Forms.ComboBox ComboLineSpacing2;
        private System.Windows.Forms.Label labelFind;
        private System.Windows.Forms.ComboBox ComboFind;
        private System.Windows.Forms.Button BtnFind;
        private System.Windows.Forms.Button BtnReplaceWith;
        private System.Windows.Forms.ComboBox ComboReplaceWith;
        private System.Windows.Forms.Label labelReplaceWith;
        private System.Windows.Forms.CheckBox CheckMatchCase;
        private System.Windows.Forms.CheckBox CheckWholeWord;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.StatusBarPanel statusBarPanel3;
        private System.Windows.Forms.StatusBar statusBarText;
        private System.Windows.Forms.Button BtnColor;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and the null check in Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Stays null until the caller sets TextEditFont or the user opens the Font dialog, so
        /// callers must handle a null font.
        /// </summary>
        private Font font = null;

	    /// <summary>
	    /// InitializeComponent must run before any property is used, because the TextEdit and
	    /// TextEditColor accessors dereference textBox and BtnColor, which are created there.
	    /// </summary>
	    public DlgTextEdit() {
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Managed children are released only when disposing is true; on the finalizer path
			// (false) other managed objects may already be finalized and must not be touched.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the whole control tree. SuspendLayout/ResumeLayout and BeginInit/EndInit bracket
		/// the setup so layout and status-panel initialisation run once at the end rather than
		/// after each property. Setting AcceptButton and CancelButton maps Enter to OK and Esc to
		/// Cancel. Because the combos use DropDownList, they accept only their listed items. The
		/// client area is 736x152: the tab strip and text box occupy x 8 to 632, and the button
		/// column sits at x 640.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgTextEdit));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabCharacter = new System.Windows.Forms.TabPage();
            this.BtnColor = new System.Windows.Forms.Button();
            this.BtnSymbol = new System.Windows.Forms.Button();
            this.BtnRedo = new System.Windows.Forms.Button();
            this.BtnUndo = new System.Windows.Forms.Button();
            this.BtnUnderline = new System.Windows.Forms.Button();
            this.BtnItalic = new System.Windows.Forms.Button();
            this.BtnBold = new System.Windows.Forms.Button();
            this.ComboTextHeight = new System.Windows.Forms.ComboBox();
            this.BtnFont = new System.Windows.Forms.Button();
            this.tabProperties = new System.Windows.Forms.TabPage();
            this.labelRotation = new System.Windows.Forms.Label();
            this.ComboRotation = new System.Windows.Forms.ComboBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.ComboWidth = new System.Windows.Forms.ComboBox();
            this.labelJustification = new System.Windows.Forms.Label();
            this.ComboJustification = new System.Windows.Forms.ComboBox();
            this.labelStyle = new System.Windows.Forms.Label();
            this.ComboStyle = new System.Windows.Forms.ComboBox();
            this.tabLineSpacing = new System.Windows.Forms.TabPage();
            this.ComboLineSpacing2 = new System.Windows.Forms.ComboBox();
            this.ComboLinespacing1 = new System.Windows.Forms.ComboBox();
            this.labelLinespacing = new System.Windows.Forms.Label();
            this.tabFindReplace = new System.Windows.Forms.TabPage();
            this.CheckWholeWord = new System.Windows.Forms.CheckBox();
            this.CheckMatchCase = new System.Windows.Forms.CheckBox();
            this.BtnReplaceWith = new System.Windows.Forms.Button();
            this.ComboReplaceWith = new System.Windows.Forms.ComboBox();
            this.labelReplaceWith = new System.Windows.Forms.Label();
            this.BtnFind = new System.Windows.Forms.Button();
            this.ComboFind = new System.Windows.Forms.ComboBox();
            this.labelFind = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.statusBarText = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnImportText = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.tabControl.SuspendLayout();
            this.tabCharacter.SuspendLayout();
            this.tabProperties.SuspendLayout();
            this.tabLineSpacing.SuspendLayout();
            this.tabFindReplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabCharacter);
            this.tabControl.Controls.Add(this.tabProperties);
            this.tabControl.Controls.Add(this.tabLineSpacing);
            this.tabControl.Controls.Add(this.tabFindReplace);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(624, 64);
            this.tabControl.TabIndex = 0;
            // 
            // tabCharacter
            // 
            this.tabCharacter.Controls.Add(this.BtnColor);
            this.tabCharacter.Controls.Add(this.BtnSymbol);
            this.tabCharacter.Controls.Add(this.BtnRedo);
            this.tabCharacter.Controls.Add(this.BtnUndo);
            this.tabCharacter.Controls.Add(this.BtnUnderline);
            this.tabCharacter.Controls.Add(this.BtnItalic);
            this.tabCharacter.Controls.Add(this.BtnBold);
            this.tabCharacter.Controls.Add(this.ComboTextHeight);
            this.tabCharacter.Controls.Add(this.BtnFont);
            this.tabCharacter.Location = new System.Drawing.Point(4, 22);
            this.tabCharacter.Name = "tabCharacter";
            this.tabCharacter.Size = new System.Drawing.Size(616, 38);
            this.tabCharacter.TabIndex = 0;
            this.tabCharacter.Text = "Character";
            // 
            // BtnColor
            // 
            this.BtnColor.BackColor = System.Drawing.SystemColors.Control;
            this.BtnColor.Location = new System.Drawing.Point(407, 7);
            this.BtnColor.Name = "BtnColor";
            this.BtnColor.Size = new System.Drawing.Size(98, 24);
            this.BtnColor.TabIndex = 7;
            this.BtnColor.Text = "&Color...";
            this.BtnColor.UseVisualStyleBackColor = false;
            this.BtnColor.Click += new System.EventHandler(this.BtnColor_Click);
            // 
            // BtnSymbol
            // 
            this.BtnSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnSymbol.Location = new System.Drawing.Point(512, 7);
            this.BtnSymbol.Name = "BtnSymbol";
            this.BtnSymbol.Size = new System.Drawing.Size(98, 24);
            this.BtnSymbol.TabIndex = 8;
            this.BtnSymbol.Text = "&Symbol ...";
            // 
            // BtnRedo
            // 
            this.BtnRedo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnRedo.Image = ((System.Drawing.Image)(resources.GetObject("BtnRedo.Image")));
            this.BtnRedo.Location = new System.Drawing.Point(374, 7);
            this.BtnRedo.Name = "BtnRedo";
            this.BtnRedo.Size = new System.Drawing.Size(27, 24);
            this.BtnRedo.TabIndex = 6;
            // 
            // BtnUndo
            // 
            this.BtnUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnUndo.Image = ((System.Drawing.Image)(resources.GetObject("BtnUndo.Image")));
            this.BtnUndo.Location = new System.Drawing.Point(342, 7);
            this.BtnUndo.Name = "BtnUndo";
            this.BtnUndo.Size = new System.Drawing.Size(27, 24);
            this.BtnUndo.TabIndex = 5;
            // 
            // BtnUnderline
            // 
            this.BtnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnUnderline.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnUnderline.Location = new System.Drawing.Point(310, 7);
            this.BtnUnderline.Name = "BtnUnderline";
            this.BtnUnderline.Size = new System.Drawing.Size(27, 24);
            this.BtnUnderline.TabIndex = 4;
            this.BtnUnderline.Text = "U";
            // 
            // BtnItalic
            // 
            this.BtnItalic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnItalic.Font = new System.Drawing.Font("Times New Roman", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnItalic.Location = new System.Drawing.Point(278, 7);
            this.BtnItalic.Name = "BtnItalic";
            this.BtnItalic.Size = new System.Drawing.Size(27, 24);
            this.BtnItalic.TabIndex = 3;
            this.BtnItalic.Text = "I";
            // 
            // BtnBold
            // 
            this.BtnBold.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnBold.Location = new System.Drawing.Point(247, 7);
            this.BtnBold.Name = "BtnBold";
            this.BtnBold.Size = new System.Drawing.Size(27, 24);
            this.BtnBold.TabIndex = 2;
            this.BtnBold.Text = "B";
            // 
            // ComboTextHeight
            // 
            this.ComboTextHeight.DisplayMember = "0.100";
            this.ComboTextHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboTextHeight.Items.AddRange(new object[] {
									"0.1000",
									"0.2000",
									"0.3000",
									"0.4000",
									"0.5000",
									"0.6000"});
            this.ComboTextHeight.Location = new System.Drawing.Point(106, 9);
            this.ComboTextHeight.Name = "ComboTextHeight";
            this.ComboTextHeight.Size = new System.Drawing.Size(137, 21);
            this.ComboTextHeight.TabIndex = 1;
            // 
            // BtnFont
            // 
            this.BtnFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFont.Location = new System.Drawing.Point(3, 8);
            this.BtnFont.Name = "BtnFont";
            this.BtnFont.Size = new System.Drawing.Size(98, 24);
            this.BtnFont.TabIndex = 0;
            this.BtnFont.Text = "&Font...";
            this.BtnFont.Click += new System.EventHandler(this.BtnFont_Click);
            // 
            // tabProperties
            // 
            this.tabProperties.Controls.Add(this.labelRotation);
            this.tabProperties.Controls.Add(this.ComboRotation);
            this.tabProperties.Controls.Add(this.labelWidth);
            this.tabProperties.Controls.Add(this.ComboWidth);
            this.tabProperties.Controls.Add(this.labelJustification);
            this.tabProperties.Controls.Add(this.ComboJustification);
            this.tabProperties.Controls.Add(this.labelStyle);
            this.tabProperties.Controls.Add(this.ComboStyle);
            this.tabProperties.Location = new System.Drawing.Point(4, 22);
            this.tabProperties.Name = "tabProperties";
            this.tabProperties.Size = new System.Drawing.Size(616, 38);
            this.tabProperties.TabIndex = 1;
            this.tabProperties.Text = "Properties";
            // 
            // labelRotation
            // 
            this.labelRotation.Location = new System.Drawing.Point(480, 8);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(48, 23);
            this.labelRotation.TabIndex = 7;
            this.labelRotation.Text = "&Rotation";
            this.labelRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboRotation
            // 
            this.ComboRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboRotation.Enabled = false;
            this.ComboRotation.Items.AddRange(new object[] {
									"0",
									"15",
									"30",
									"45",
									"60",
									"75",
									"90",
									"105",
									"120",
									"135",
									"150",
									"165",
									"180",
									"195",
									"210",
									"225",
									"240",
									"255",
									"270",
									"285",
									"300",
									"315",
									"330",
									"345",
									"360"});
            this.ComboRotation.Location = new System.Drawing.Point(528, 8);
            this.ComboRotation.Name = "ComboRotation";
            this.ComboRotation.Size = new System.Drawing.Size(80, 21);
            this.ComboRotation.TabIndex = 6;
            // 
            // labelWidth
            // 
            this.labelWidth.Location = new System.Drawing.Point(344, 8);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(40, 23);
            this.labelWidth.TabIndex = 5;
            this.labelWidth.Text = "&Width";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboWidth
            // 
            this.ComboWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboWidth.Enabled = false;
            this.ComboWidth.Items.AddRange(new object[] {
									"(No Wrap)"});
            this.ComboWidth.Location = new System.Drawing.Point(384, 8);
            this.ComboWidth.Name = "ComboWidth";
            this.ComboWidth.Size = new System.Drawing.Size(88, 21);
            this.ComboWidth.TabIndex = 4;
            // 
            // labelJustification
            // 
            this.labelJustification.Location = new System.Drawing.Point(168, 8);
            this.labelJustification.Name = "labelJustification";
            this.labelJustification.Size = new System.Drawing.Size(64, 23);
            this.labelJustification.TabIndex = 3;
            this.labelJustification.Text = "&Justification";
            this.labelJustification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboJustification
            // 
            this.ComboJustification.DisplayMember = "Top Left";
            this.ComboJustification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboJustification.Enabled = false;
            this.ComboJustification.Items.AddRange(new object[] {
									  "Top Left",
									  "Top Center",
									  "Top Right",
									  "Center Left",
									  "Center Center",
									  "Center Right",
									  "Bottom Left",
									  "Bottom Center",
									  "Bottom Right"});
            this.ComboJustification.Location = new System.Drawing.Point(232, 8);
            this.ComboJustification.Name = "ComboJustification";
            this.ComboJustification.Size = new System.Drawing.Size(104, 21);
            this.ComboJustification.TabIndex = 2;
            // 
            // labelStyle
            // 
            this.labelStyle.Location = new System.Drawing.Point(8, 8);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(32, 23);
            this.labelStyle.TabIndex = 1;
            this.labelStyle.Text = "&Style";
            this.labelStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboStyle
            // 
            this.ComboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboStyle.Enabled = false;
            this.ComboStyle.Items.AddRange(new object[] {
									"Standard",
									"Style - 1",
									"Style - 2",
									"Style - 3"});
            this.ComboStyle.Location = new System.Drawing.Point(40, 8);
            this.ComboStyle.Name = "ComboStyle";
            this.ComboStyle.Size = new System.Drawing.Size(121, 21);
            this.ComboStyle.TabIndex = 0;
            // 
            // tabLineSpacing
            // 
            this.tabLineSpacing.Controls.Add(this.ComboLineSpacing2);
            this.tabLineSpacing.Controls.Add(this.ComboLinespacing1);
            this.tabLineSpacing.Controls.Add(this.labelLinespacing);
            this.tabLineSpacing.Location = new System.Drawing.Point(4, 22);
            this.tabLineSpacing.Name = "tabLineSpacing";
            this.tabLineSpacing.Size = new System.Drawing.Size(616, 38);
            this.tabLineSpacing.TabIndex = 2;
            this.tabLineSpacing.Text = "Line Spacing";
            // 
            // ComboLineSpacing2
            // 
            this.ComboLineSpacing2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboLineSpacing2.Enabled = false;
            this.ComboLineSpacing2.Items.AddRange(new object[] {
									   "Single (1.0x)"});
            this.ComboLineSpacing2.Location = new System.Drawing.Point(208, 8);
            this.ComboLineSpacing2.Name = "ComboLineSpacing2";
            this.ComboLineSpacing2.Size = new System.Drawing.Size(121, 21);
            this.ComboLineSpacing2.TabIndex = 2;
            // 
            // ComboLinespacing1
            // 
            this.ComboLinespacing1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboLinespacing1.Enabled = false;
            this.ComboLinespacing1.Items.AddRange(new object[] {
									   "At Least"});
            this.ComboLinespacing1.Location = new System.Drawing.Point(80, 8);
            this.ComboLinespacing1.Name = "ComboLinespacing1";
            this.ComboLinespacing1.Size = new System.Drawing.Size(121, 21);
            this.ComboLinespacing1.TabIndex = 1;
            // 
            // labelLinespacing
            // 
            this.labelLinespacing.Location = new System.Drawing.Point(8, 8);
            this.labelLinespacing.Name = "labelLinespacing";
            this.labelLinespacing.Size = new System.Drawing.Size(72, 23);
            this.labelLinespacing.TabIndex = 0;
            this.labelLinespacing.Text = "&Line spacing";
            this.labelLinespacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabFindReplace
            // 
            this.tabFindReplace.Controls.Add(this.CheckWholeWord);
            this.tabFindReplace.Controls.Add(this.CheckMatchCase);
            this.tabFindReplace.Controls.Add(this.BtnReplaceWith);
            this.tabFindReplace.Controls.Add(this.ComboReplaceWith);
            this.tabFindReplace.Controls.Add(this.labelReplaceWith);
            this.tabFindReplace.Controls.Add(this.BtnFind);
            this.tabFindReplace.Controls.Add(this.ComboFind);
            this.tabFindReplace.Controls.Add(this.labelFind);
            this.tabFindReplace.Location = new System.Drawing.Point(4, 22);
            this.tabFindReplace.Name = "tabFindReplace";
            this.tabFindReplace.Size = new System.Drawing.Size(616, 38);
            this.tabFindReplace.TabIndex = 3;
            this.tabFindReplace.Text = "Find/Replace";
            // 
            // CheckWholeWord
            // 
            this.CheckWholeWord.Enabled = false;
            this.CheckWholeWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckWholeWord.Location = new System.Drawing.Point(528, 7);
            this.CheckWholeWord.Name = "CheckWholeWord";
            this.CheckWholeWord.Size = new System.Drawing.Size(96, 24);
            this.CheckWholeWord.TabIndex = 19;
            this.CheckWholeWord.Text = "&Whole Word";
            // 
            // CheckMatchCase
            // 
            this.CheckMatchCase.Enabled = false;
            this.CheckMatchCase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckMatchCase.Location = new System.Drawing.Point(440, 8);
            this.CheckMatchCase.Name = "CheckMatchCase";
            this.CheckMatchCase.Size = new System.Drawing.Size(96, 24);
            this.CheckMatchCase.TabIndex = 18;
            this.CheckMatchCase.Text = "&Match Case";
            // 
            // BtnReplaceWith
            // 
            this.BtnReplaceWith.Enabled = false;
            this.BtnReplaceWith.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnReplaceWith.Image = ((System.Drawing.Image)(resources.GetObject("BtnReplaceWith.Image")));
            this.BtnReplaceWith.Location = new System.Drawing.Point(400, 7);
            this.BtnReplaceWith.Name = "BtnReplaceWith";
            this.BtnReplaceWith.Size = new System.Drawing.Size(27, 24);
            this.BtnReplaceWith.TabIndex = 17;
            // 
            // ComboReplaceWith
            // 
            this.ComboReplaceWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboReplaceWith.Enabled = false;
            this.ComboReplaceWith.Location = new System.Drawing.Point(272, 9);
            this.ComboReplaceWith.Name = "ComboReplaceWith";
            this.ComboReplaceWith.Size = new System.Drawing.Size(121, 21);
            this.ComboReplaceWith.TabIndex = 16;
            // 
            // labelReplaceWith
            // 
            this.labelReplaceWith.Location = new System.Drawing.Point(200, 8);
            this.labelReplaceWith.Name = "labelReplaceWith";
            this.labelReplaceWith.Size = new System.Drawing.Size(72, 23);
            this.labelReplaceWith.TabIndex = 15;
            this.labelReplaceWith.Text = "&Replace With";
            this.labelReplaceWith.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnFind
            // 
            this.BtnFind.Enabled = false;
            this.BtnFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.BtnFind.Image = ((System.Drawing.Image)(resources.GetObject("BtnFind.Image")));
            this.BtnFind.Location = new System.Drawing.Point(168, 7);
            this.BtnFind.Name = "BtnFind";
            this.BtnFind.Size = new System.Drawing.Size(27, 24);
            this.BtnFind.TabIndex = 14;
            // 
            // ComboFind
            // 
            this.ComboFind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboFind.Enabled = false;
            this.ComboFind.Location = new System.Drawing.Point(40, 9);
            this.ComboFind.Name = "ComboFind";
            this.ComboFind.Size = new System.Drawing.Size(121, 21);
            this.ComboFind.TabIndex = 3;
            // 
            // labelFind
            // 
            this.labelFind.Location = new System.Drawing.Point(8, 8);
            this.labelFind.Name = "labelFind";
            this.labelFind.Size = new System.Drawing.Size(32, 23);
            this.labelFind.TabIndex = 1;
            this.labelFind.Text = "&Find";
            this.labelFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(8, 72);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(624, 56);
            this.textBox.TabIndex = 9;
            // 
            // statusBarText
            // 
            this.statusBarText.Location = new System.Drawing.Point(0, 132);
            this.statusBarText.Name = "statusBarText";
            this.statusBarText.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
									   this.statusBarPanel1,
									   this.statusBarPanel2,
									   this.statusBarPanel3});
            this.statusBarText.ShowPanels = true;
            this.statusBarText.Size = new System.Drawing.Size(736, 20);
            this.statusBarText.TabIndex = 2;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.MinWidth = 240;
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Text = "Modify character properties.";
            this.statusBarPanel1.Width = 500;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBarPanel2.Text = "Ln 1 Col 1";
            this.statusBarPanel2.Width = 109;
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel3.Name = "statusBarPanel3";
            this.statusBarPanel3.Text = "AutoCAPS";
            this.statusBarPanel3.Width = 109;
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOK.Location = new System.Drawing.Point(640, 8);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(88, 24);
            this.BtnOK.TabIndex = 10;
            this.BtnOK.Text = "&OK";
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(640, 40);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(88, 24);
            this.BtnCancel.TabIndex = 11;
            this.BtnCancel.Text = "&Cancel";
            // 
            // BtnImportText
            // 
            this.BtnImportText.Enabled = false;
            this.BtnImportText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnImportText.Location = new System.Drawing.Point(640, 72);
            this.BtnImportText.Name = "BtnImportText";
            this.BtnImportText.Size = new System.Drawing.Size(88, 24);
            this.BtnImportText.TabIndex = 12;
            this.BtnImportText.Text = "&Import Text...";
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(640, 104);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(88, 24);
            this.BtnHelp.TabIndex = 13;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // DlgTextEdit
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(736, 152);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.BtnImportText);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.statusBarText);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgTextEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text Edit";
            this.tabControl.ResumeLayout(false);
            this.tabCharacter.ResumeLayout(false);
            this.tabProperties.ResumeLayout(false);
            this.tabLineSpacing.ResumeLayout(false);
            this.tabFindReplace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#region [ Indirizzamento dei Controlli su apertura form a video ]

		/// <summary>
		/// The button takes colorDialog.Color only when the user presses OK; a cancel keeps the
		/// colour it had.
		/// </summary>
		private void BtnColor_Click(object sender, System.EventArgs e) {
            // ShowDialog blocks until the colour picker closes. Any result other than OK leaves
            // the current colour in place.
            if (colorDialog.ShowDialog() == DialogResult.OK)
                BtnColor.BackColor=colorDialog.Color;
		}

        /// <summary>
        /// fontDialog.Font goes into the field only when the user presses OK; a cancel keeps the
        /// font it had.
        /// </summary>
        private void BtnFont_Click(System.Object sender, System.EventArgs e) {
            // The assigned Font is the dialog's own object, so TextEditFont returns that same
            // instance.
            if (fontDialog.ShowDialog() == DialogResult.OK)
                font = fontDialog.Font;
		}
	    #endregion // [ Indirizzamento dei Controlli su apertura form a video ]
        #region [ Metodi GET & SET ]
        /// <summary>
        /// Reads and writes the multiline box directly, so line breaks pass through unchanged in
        /// both directions.
        /// </summary>
        public string TextEdit {
            get {
                return(this.textBox.Text);
            }
            set {
                this.textBox.Text=value;                           
            }
        }
        /// <summary>
        /// Setting this does not seed fontDialog, so the Font dialog opens on its own current font,
        /// not on the value passed in.
        /// </summary>
        public Font TextEditFont {
            get {
                return(font);
            }
            set {
                font=value;                           
            }
        }
        /// <summary>
        /// The colour is kept in the Color button's own BackColor rather than a field, so the
        /// setter also shows the colour on the button and the getter reads back whatever the button
        /// currently displays.
        /// </summary>
        public Color TextEditColor {
            get {
                return(this.BtnColor.BackColor);
            }
            set {
                this.BtnColor.BackColor=value;                           
            }
        }
        #endregion // [ Metodi GET & SET ]
		#region [ Pressioni su Button, DropDownList e CheckBox del Form ]
        /// <summary>
        /// Passing this makes the help window's parent the dialog, not the main window.
        /// </summary>
        private void BtnHelp_Click(object sender, System.EventArgs e) {
            // The help file path is relative, so it depends on the process's current directory.
            // The keyword must match an entry in the help file's index.
            Help.ShowHelp(this,@"Help\SelvaTix.chm",HelpNavigator.KeywordIndex,"Dialogbox Text Edit");
        }
        #endregion // [ Pressioni su Button, DropDownList e CheckBox del Form ]
	}
}
