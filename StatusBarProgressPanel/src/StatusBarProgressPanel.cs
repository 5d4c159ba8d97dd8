/*
 * Hosts a ProgressBar in a status bar panel: ParentDrawItemHandler adds the bar to the parent's
 * controls once, then keeps it sized to this panel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace StatusBarProgressPanel
{
	public class StatusBarProgressPanel : System.Windows.Forms.StatusBarPanel
	{
		private bool isAdded = false;

		[Category("Progress")]
		public System.Windows.Forms.ProgressBar ProgressBar {
			get {
				return progressBar;
			}
		}

		private System.Windows.Forms.ProgressBar progressBar = new System.Windows.Forms.ProgressBar();

		public StatusBarProgressPanel() {
			// OwnerDraw makes the status bar raise DrawItem for this panel, which is what drives
			// ParentDrawItemHandler.
			this.Style = StatusBarPanelStyle.OwnerDraw;
		}

		public void ParentDrawItemHandler(object sender, StatusBarDrawItemEventArgs sbdevent)
		{
			if (!isAdded) { 
				this.Parent.Controls.Add(this.progressBar);
				isAdded = true;
			}

			// The parent's DrawItem event also fires for other owner-drawn panels, so only this
			// panel's bounds move the bar.
			if (sbdevent.Panel == this)
			{
				this.progressBar.Bounds = sbdevent.Bounds;
			}
		}
	}
}
