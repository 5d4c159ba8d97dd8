// Stand-in for the DockPanel Suite's older API (namespace WeifenLuo.WinFormsUI: DockContent,
// DockPanel, DockAreas, DockState), which no package registry serves in that form here (NuGet's
// DockPanelSuite 3.1.1 has another namespace and shows nothing without a theme). It holds only
// what SelvaTix calls: a Document content opens as an MDI child of the DockPanel's form, any
// other content is docked in that form on the side its ShowHint names, or floats.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
	/// <summary>Where a content may be placed.</summary>
	[Flags]
	public enum DockAreas
	{
		Float = 1,
		DockLeft = 2,
		DockRight = 4,
		DockTop = 8,
		DockBottom = 16,
		Document = 32
	}

	/// <summary>Where a content is (or is to be) shown. The AutoHide states dock on their side.</summary>
	public enum DockState
	{
		Unknown,
		Float,
		DockTopAutoHide,
		DockLeftAutoHide,
		DockBottomAutoHide,
		DockRightAutoHide,
		Document,
		DockTop,
		DockLeft,
		DockBottom,
		DockRight,
		Hidden
	}

	/// <summary>A form that a DockPanel shows as an MDI document, a docked pane or a floating window.</summary>
	public class DockContent : Form
	{
		private DockAreas dockableAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight
			| DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
		private DockState showHint = DockState.Unknown;
		private bool hideOnClose;
		private string tabText;
		private string toolTipText;

		internal DockPanel dockPanel;
		internal DockState dockState = DockState.Unknown;
		internal DockSide side;

		[DefaultValue(DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop
			| DockAreas.DockBottom | DockAreas.Document)]
		public DockAreas DockableAreas
		{
			get { return dockableAreas; }
			set { dockableAreas = value; }
		}

		/// <summary>Where Show(DockPanel) places the content.</summary>
		[DefaultValue(DockState.Unknown)]
		public DockState ShowHint
		{
			get { return showHint; }
			set { showHint = value; }
		}

		/// <summary>True: closing the content hides it, so that it can be shown again.</summary>
		[DefaultValue(false)]
		public bool HideOnClose
		{
			get { return hideOnClose; }
			set { hideOnClose = value; }
		}

		/// <summary>The tab's caption; the form's Text when not set.</summary>
		public string TabText
		{
			get { return string.IsNullOrEmpty(tabText) ? Text : tabText; }
			set
			{
				tabText = value;
				if (side != null)
					side.UpdateTitles();
			}
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				if (side != null)
					side.UpdateTitles();
			}
		}

		/// <summary>The DockPanel the content was shown in, or null.</summary>
		[Browsable(false)]
		public DockPanel DockPanel
		{
			get { return dockPanel; }
		}

		/// <summary>The string a saved dock layout keeps to recreate the content.</summary>
		protected virtual string GetPersistString()
		{
			return GetType().ToString();
		}

		/// <summary>Shows the content in the panel where its ShowHint (or DockableAreas) says.</summary>
		public void Show(DockPanel dockPanel)
		{
			dockPanel.ShowContent(this, DockState.Unknown);
		}

		/// <summary>The state a Show with no state asks for.</summary>
		internal DockState DefaultState()
		{
			if (showHint != DockState.Unknown && showHint != DockState.Hidden)
				return showHint;
			if ((dockableAreas & DockAreas.Document) != 0) return DockState.Document;
			if ((dockableAreas & DockAreas.DockLeft) != 0) return DockState.DockLeft;
			if ((dockableAreas & DockAreas.DockRight) != 0) return DockState.DockRight;
			if ((dockableAreas & DockAreas.DockTop) != 0) return DockState.DockTop;
			if ((dockableAreas & DockAreas.DockBottom) != 0) return DockState.DockBottom;
			return DockState.Float;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (hideOnClose && !e.Cancel
				&& (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None))
			{
				e.Cancel = true;
				Hide();
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (side != null)
				side.ContentVisibleSet(this, value);
		}
	}

	/// <summary>
	/// The control the main window fills its client area with. Documents become MDI children of
	/// that window; docked contents go into panes that this panel adds to the window on each side.
	/// </summary>
	public class DockPanel : Panel
	{
		private readonly List<DockSide> sides = new List<DockSide>();

		/// <summary>The active MDI document, or null.</summary>
		[Browsable(false)]
		public DockContent ActiveDocument
		{
			get
			{
				Form form = FindForm();
				return form == null ? null : form.ActiveMdiChild as DockContent;
			}
		}

		internal void ShowContent(DockContent content, DockState state)
		{
			Form form = FindForm();
			if (form == null)
				throw new InvalidOperationException("The DockPanel must be placed on a form before contents are shown in it.");

			// Already placed: show it again where it is.
			if (content.dockPanel == this && content.dockState != DockState.Unknown)
			{
				if (content.side != null)
					content.side.ShowContent(content);
				else
				{
					content.Show();
					content.Activate();
				}
				return;
			}

			if (state == DockState.Unknown || state == DockState.Hidden)
				state = content.DefaultState();
			content.dockPanel = this;

			DockStyle dock = SideOf(state);
			if (state == DockState.Document)
			{
				content.dockState = DockState.Document;
				if (!form.IsMdiContainer)
				{
					form.IsMdiContainer = true;
					Arrange();
				}
				content.MdiParent = form;
				content.Show();
				content.Activate();
			}
			else if (dock == DockStyle.None)
			{
				content.dockState = DockState.Float;
				if (content.FormBorderStyle == FormBorderStyle.None)
					content.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				content.Owner = form;
				content.Show();
			}
			else
			{
				content.dockState = state;
				DockSide side = sides.Find(s => s.Dock == dock);
				if (side == null)
				{
					side = new DockSide(dock, content.Size, form.ClientSize);
					sides.Add(side);
					Parent.Controls.Add(side);
					Parent.Controls.Add(side.Splitter);
					Arrange();
				}
				side.AddContent(content);
				side.ShowContent(content);
			}
		}

		private static DockStyle SideOf(DockState state)
		{
			switch (state)
			{
				case DockState.DockLeft:
				case DockState.DockLeftAutoHide:
					return DockStyle.Left;
				case DockState.DockRight:
				case DockState.DockRightAutoHide:
					return DockStyle.Right;
				case DockState.DockTop:
				case DockState.DockTopAutoHide:
					return DockStyle.Top;
				case DockState.DockBottom:
				case DockState.DockBottomAutoHide:
					return DockStyle.Bottom;
				default:
					return DockStyle.None;
			}
		}

		/// <summary>
		/// Orders the window's controls for docking: its own bars (status bar, tool bars) outermost,
		/// then the side panes, each with its splitter inside it, then this panel and the MDI area,
		/// which fill what is left (the MDI area in front).
		/// </summary>
		private void Arrange()
		{
			Control parent = Parent;
			if (parent == null)
				return;
			parent.SuspendLayout();
			foreach (DockSide side in sides)
			{
				parent.Controls.SetChildIndex(side, 0);
				parent.Controls.SetChildIndex(side.Splitter, 0);
			}
			parent.Controls.SetChildIndex(this, 0);
			foreach (Control c in parent.Controls)
			{
				if (c is MdiClient)
				{
					parent.Controls.SetChildIndex(c, 0);
					break;
				}
			}
			parent.ResumeLayout(true);
		}
	}

	/// <summary>A pane docked on one side of the main window: a caption with a close button and a tab per content.</summary>
	internal class DockSide : Panel
	{
		private readonly List<DockContent> contents = new List<DockContent>();
		private readonly Dictionary<DockContent, TabPage> pages = new Dictionary<DockContent, TabPage>();
		private readonly TabControl tabs = new TabControl();
		private readonly Label caption = new Label();
		private readonly Label closeButton = new Label();
		private readonly ToolTip toolTip = new ToolTip();
		private bool updating;

		public readonly Splitter Splitter = new Splitter();

		public DockSide(DockStyle dock, Size contentSize, Size formSize)
		{
			Dock = dock;
			Splitter.Dock = dock;
			Splitter.MinSize = 60;
			if (dock == DockStyle.Left || dock == DockStyle.Right)
				Width = Math.Max(120, Math.Min(contentSize.Width, Math.Max(120, formSize.Width / 3)));
			else
				Height = Math.Max(100, Math.Min(contentSize.Height, Math.Max(100, formSize.Height / 3)));

			tabs.Dock = DockStyle.Fill;
			tabs.Alignment = TabAlignment.Bottom;
			tabs.ShowToolTips = true;
			tabs.SelectedIndexChanged += delegate { UpdateTitles(); };

			Panel bar = new Panel();
			bar.Dock = DockStyle.Top;
			bar.Height = 18;
			bar.BackColor = SystemColors.ActiveCaption;
			caption.Dock = DockStyle.Fill;
			caption.ForeColor = SystemColors.ActiveCaptionText;
			caption.TextAlign = ContentAlignment.MiddleLeft;
			closeButton.Dock = DockStyle.Right;
			closeButton.Width = 18;
			closeButton.Text = "x";
			closeButton.TextAlign = ContentAlignment.MiddleCenter;
			closeButton.Font = new Font(closeButton.Font, FontStyle.Bold);
			closeButton.ForeColor = SystemColors.ActiveCaptionText;
			closeButton.Cursor = Cursors.Hand;
			closeButton.Click += delegate
			{
				DockContent c = SelectedContent;
				if (c != null)
					c.Close();
			};
			toolTip.SetToolTip(closeButton, "Close");
			closeButton.BackColor = bar.BackColor;
			bar.Controls.Add(closeButton);
			bar.Controls.Add(caption);
			caption.BringToFront();

			Controls.Add(tabs);
			Controls.Add(bar);
			Visible = false;
			Splitter.Visible = false;
		}

		private DockContent SelectedContent
		{
			get
			{
				TabPage page = tabs.SelectedTab;
				foreach (KeyValuePair<DockContent, TabPage> kv in pages)
					if (kv.Value == page)
						return kv.Key;
				return null;
			}
		}

		public void AddContent(DockContent content)
		{
			if (pages.ContainsKey(content))
				return;
			updating = true;
			try
			{
				content.side = this;
				content.TopLevel = false;
				content.FormBorderStyle = FormBorderStyle.None;
				content.Dock = DockStyle.Fill;
				TabPage page = new TabPage(content.TabText);
				page.Controls.Add(content);
				contents.Add(content);
				pages.Add(content, page);
				content.TextChanged += delegate { UpdateTitles(); };
				content.Disposed += delegate { RemoveContent(content); };
			}
			finally
			{
				updating = false;
			}
		}

		public void ShowContent(DockContent content)
		{
			TabPage page;
			if (!pages.TryGetValue(content, out page))
				return;
			updating = true;
			try
			{
				if (!tabs.TabPages.Contains(page))
				{
					TabPage shown = tabs.SelectedTab;
					tabs.TabPages.Insert(InsertIndex(content), page);
					// Mono keeps the selected index, not the page, when a tab goes in before it.
					tabs.SelectedTab = shown;
				}
				content.Visible = true;
				tabs.SelectedTab = page;
				Visible = true;
				Splitter.Visible = true;
			}
			finally
			{
				updating = false;
			}
			UpdateTitles();
			content.Focus();
		}

		/// <summary>A content's own Show() or Hide() (HideOnClose hides through it) adds or removes its tab.</summary>
		public void ContentVisibleSet(DockContent content, bool visible)
		{
			if (updating)
				return;
			if (visible)
				ShowContent(content);
			else
				HideContent(content);
		}

		private void HideContent(DockContent content)
		{
			TabPage page;
			if (!pages.TryGetValue(content, out page))
				return;
			updating = true;
			try
			{
				if (tabs.TabPages.Contains(page))
					tabs.TabPages.Remove(page);
				if (tabs.TabPages.Count == 0)
				{
					Visible = false;
					Splitter.Visible = false;
				}
			}
			finally
			{
				updating = false;
			}
			UpdateTitles();
		}

		private void RemoveContent(DockContent content)
		{
			TabPage page;
			if (!pages.TryGetValue(content, out page))
				return;
			HideContent(content);
			pages.Remove(content);
			contents.Remove(content);
			content.side = null;
			if (!page.IsDisposed)
				page.Dispose();
		}

		/// <summary>Keeps the tabs in the order the contents were first shown.</summary>
		private int InsertIndex(DockContent content)
		{
			int index = 0;
			foreach (DockContent c in contents)
			{
				if (c == content)
					break;
				if (tabs.TabPages.Contains(pages[c]))
					index++;
			}
			return index;
		}

		public void UpdateTitles()
		{
			foreach (KeyValuePair<DockContent, TabPage> kv in pages)
			{
				kv.Value.Text = kv.Key.TabText;
				kv.Value.ToolTipText = kv.Key.ToolTipText ?? "";
			}
			DockContent selected = SelectedContent;
			caption.Text = selected == null ? "" : selected.Text;
		}
	}
}
