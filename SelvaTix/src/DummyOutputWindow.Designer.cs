using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DummyOutputWindow.
	/// </summary>
	public class DummyOutputWindow : DockContent
	{
		public System.Windows.Forms.TextBox  TxtBox;
		private System.ComponentModel.Container components = null;

		public DummyOutputWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DummyOutputWindow));
            this.TxtBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TxtBox
            // 
            this.TxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtBox.Location = new System.Drawing.Point(0, 2);
            this.TxtBox.Multiline = true;
            this.TxtBox.Name = "TxtBox";
            this.TxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtBox.Size = new System.Drawing.Size(255, 361);
            this.TxtBox.TabIndex = 2;
            this.TxtBox.Text = "";
            this.TxtBox.WordWrap = false;
            // 
            // DummyOutputWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(255, 365);
            this.Controls.Add(this.TxtBox);
            this.DockableAreas = ((WeifenLuo.WinFormsUI.DockAreas)(((((WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockLeft)
                        | WeifenLuo.WinFormsUI.DockAreas.DockRight)
                        | WeifenLuo.WinFormsUI.DockAreas.DockTop)
                        | WeifenLuo.WinFormsUI.DockAreas.DockBottom)));
            this.DockPadding.Bottom = 2;
            this.DockPadding.Top = 2;
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyOutputWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.DockState.DockBottomAutoHide;
            this.Text = "Log Window";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
