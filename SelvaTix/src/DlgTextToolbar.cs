/*
 * Floating toolbar that edits the appearance of one TextBox passed in at construction. Its buttons
 * change the font, text color and alignment, and undo the last edit. When a DlgGopher is supplied,
 * one more button switches that form between borderless and resizable. Every button goes through a
 * single ButtonClick handler, which acts on the supplied objects directly and returns nothing.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgTextToolbar.
	/// </summary>
	public class DlgTextToolbar : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ToolBarButton toolBarButtonFont;
        private System.Windows.Forms.ToolBarButton toolBarButtonColor;
        private System.Windows.Forms.ToolBarButton toolBarButtonSeparator1;
        private System.Windows.Forms.ToolBarButton toolBarButtonLeft;
        private System.Windows.Forms.ToolBarButton toolBarButtonCenter;
        private System.Windows.Forms.ToolBarButton toolBarButtonRight;
        private System.Windows.Forms.ToolBarButton toolBarButtonSeparator2;
        private System.Windows.Forms.ToolBarButton toolBarButtonUNDO;
        private System.Windows.Forms.ToolBarButton toolBarButtonREDO;
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton toolBarButtonSeparator3;
        private System.Windows.Forms.ToolBarButton toolBarButtonReseze;
        /// <summary>
        /// The TextBox that every formatting and undo button acts on.
        /// </summary>
        private System.Windows.Forms.TextBox m_TB;
        /// <summary>
        /// Stays null when the constructor gets no DlgGopher. The resize button is then disabled so
        /// its handler branch is not reached.
        /// </summary>
        private DlgGopher m_GO;

		/// <summary>
		/// InitializeComponent must run before the resize button's Enabled flag is set, because the
		/// button does not exist until then.
		/// </summary>
		public DlgTextToolbar( DlgGopher go, TextBox tb ) 
		{
            InitializeComponent();
            m_TB = tb;

            if (go != null)
            {
                m_GO = go;
                this.toolBarButtonReseze.Enabled = true;
            }
            else
            {
                this.toolBarButtonReseze.Enabled = false;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgTextToolbar));
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButtonFont = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonColor = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonLeft = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCenter = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRight = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSeparator2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonUNDO = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonREDO = new System.Windows.Forms.ToolBarButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonReseze = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonFont,
            this.toolBarButtonColor,
            this.toolBarButtonSeparator1,
            this.toolBarButtonLeft,
            this.toolBarButtonCenter,
            this.toolBarButtonRight,
            this.toolBarButtonSeparator2,
            this.toolBarButtonUNDO,
            this.toolBarButtonREDO,
            this.toolBarButtonSeparator3,
            this.toolBarButtonReseze});
            this.toolBar.ButtonSize = new System.Drawing.Size(16, 16);
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(203, 28);
            this.toolBar.TabIndex = 0;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // toolBarButtonFont
            // 
            this.toolBarButtonFont.ImageIndex = 0;
            // 
            // toolBarButtonColor
            // 
            this.toolBarButtonColor.ImageIndex = 1;
            // 
            // toolBarButtonSeparator1
            // 
            this.toolBarButtonSeparator1.ImageIndex = 2;
            this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonLeft
            // 
            this.toolBarButtonLeft.ImageIndex = 2;
            // 
            // toolBarButtonCenter
            // 
            this.toolBarButtonCenter.ImageIndex = 3;
            // 
            // toolBarButtonRight
            // 
            this.toolBarButtonRight.ImageIndex = 4;
            // 
            // toolBarButtonSeparator2
            // 
            this.toolBarButtonSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonUNDO
            // 
            this.toolBarButtonUNDO.ImageIndex = 5;
            // 
            // toolBarButtonREDO
            // 
            this.toolBarButtonREDO.ImageIndex = 6;
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBarButtonSeparator3
            // 
            this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonReseze
            // 
            this.toolBarButtonReseze.ImageIndex = 7;
            this.toolBarButtonReseze.ToolTipText = "Make out frame resizeable";
            // 
            // DlgTextToolbar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(203, 24);
            this.Controls.Add(this.toolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgTextToolbar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Text Edit Toolbar";
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Each branch compares the clicked button by reference. The branches are independent ifs,
        /// and a click matches at most one of them.
        /// </summary>
        private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == toolBarButtonFont)
            {
                DialogResult res = this.fontDialog.ShowDialog();

                if (res == DialogResult.OK)
                {
                    // The chosen font applies to the whole TextBox, not to a selection. A
                    // cancelled dialog leaves the font unchanged.
                    m_TB.Font = fontDialog.Font;
                }
            }

            if (e.Button == toolBarButtonColor)
            {
                DialogResult res = this.colorDialog.ShowDialog();

                if( res == DialogResult.OK )
                {
                    m_TB.ForeColor = colorDialog.Color;
                }
            }

            if (e.Button == toolBarButtonLeft)
            {
                m_TB.TextAlign = HorizontalAlignment.Left;
            }

            if (e.Button == this.toolBarButtonCenter)
            {
                m_TB.TextAlign = HorizontalAlignment.Center;
            }

            if (e.Button == toolBarButtonRight)
            {
                m_TB.TextAlign = HorizontalAlignment.Right;
            }

            if (e.Button == this.toolBarButtonUNDO)
            {
                // Reverts the TextBox's most recent edit through its own undo buffer.
                m_TB.Undo();
            }

            if (e.Button == this.toolBarButtonREDO)
            {
                // TextBox keeps a single undo level, so a second Undo restores the last undone edit.
                m_TB.Undo();
            }

            if (e.Button == this.toolBarButtonReseze)
            {
                // Toggles the border. None becomes SizableToolWindow, and any other style,
                // including the designer's, becomes None.
                if (m_GO.FormBorderStyle == FormBorderStyle.None)
                {
                    m_GO.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                }
                else
                {
                    m_GO.FormBorderStyle = FormBorderStyle.None;
                }
            }
        }
	}
}
