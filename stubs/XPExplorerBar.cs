// Stand-in for the XPExplorerBar controls (TaskPane, Expando), which no package registry serves
// here. It holds only the members SelvaTix's Global Settings window calls: a TaskPane stacks its
// Expandos; an Expando is a titled group whose header click collapses and expands its items.
// Theme files (UseCustomTheme) are not read: the stand-in keeps its plain look.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
	/// <summary>The look of an Expando's header.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HeaderSettings
	{
		internal Control owner;
		private float gradientOffset = 0.5f;
		private Color startColor = Color.Empty;
		private Color endColor = Color.Empty;
		private bool titleGradient;
		private int titleRadius;

		/// <summary>The point (0 to 1 across the header) where the gradient reaches its end colour.</summary>
		public float GradientOffset
		{
			get { return gradientOffset; }
			set { gradientOffset = value; Changed(); }
		}

		public Color NormalGradientStartColor
		{
			get { return startColor; }
			set { startColor = value; Changed(); }
		}

		public Color NormalGradientEndColor
		{
			get { return endColor; }
			set { endColor = value; Changed(); }
		}

		/// <summary>True: the header is a gradient from the start to the end colour.</summary>
		public bool TitleGradient
		{
			get { return titleGradient; }
			set { titleGradient = value; Changed(); }
		}

		/// <summary>The radius of the header's rounded top corners.</summary>
		public int TitleRadius
		{
			get { return titleRadius; }
			set { titleRadius = Math.Max(0, value); Changed(); }
		}

		private void Changed()
		{
			if (owner != null)
				owner.Invalidate();
		}
	}

	/// <summary>The look of an Expando's body.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ExpandoSettings
	{
		internal Expando owner;
		private Color normalBackColor = Color.Empty;

		/// <summary>The body's colour; the items take it as their background.</summary>
		public Color NormalBackColor
		{
			get { return normalBackColor; }
			set
			{
				normalBackColor = value;
				if (owner != null)
					owner.BackColor = value.IsEmpty ? SystemColors.Window : value;
			}
		}
	}

	/// <summary>A titled group of controls under a header; a click on the header collapses or expands it.</summary>
	public class Expando : Control, ISupportInitialize
	{
		public const int HeaderHeight = 25;

		private readonly HeaderSettings headerSettings = new HeaderSettings();
		private readonly ExpandoSettings settings = new ExpandoSettings();
		private readonly ItemCollection items;
		private readonly Dictionary<Control, Rectangle> savedBounds = new Dictionary<Control, Rectangle>();
		private bool collapsed;
		private int expandedHeight = 100;
		private bool animate;
		private bool autoLayout;

		/// <summary>Raised after the Expando collapses or expands.</summary>
		public event EventHandler StateChanged;

		public Expando()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			headerSettings.owner = this;
			settings.owner = this;
			items = new ItemCollection(this);
			BackColor = SystemColors.Window;
		}

		protected override Size DefaultSize
		{
			get { return new Size(185, 100); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HeaderSettings CustomHeaderSettings
		{
			get { return headerSettings; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ExpandoSettings CustomSettings
		{
			get { return settings; }
		}

		/// <summary>The controls in the group, placed relative to the Expando's top left corner.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemCollection Items
		{
			get { return items; }
		}

		/// <summary>Kept; the stand-in collapses and expands at once.</summary>
		[DefaultValue(false)]
		public bool Animate
		{
			get { return animate; }
			set { animate = value; }
		}

		/// <summary>Kept; the items stay where the designer put them.</summary>
		[DefaultValue(false)]
		public bool AutoLayout
		{
			get { return autoLayout; }
			set { autoLayout = value; }
		}

		/// <summary>The height when expanded.</summary>
		public int ExpandedHeight
		{
			get { return expandedHeight; }
			set
			{
				expandedHeight = Math.Max(HeaderHeight, value);
				if (!collapsed)
					Height = expandedHeight;
			}
		}

		[DefaultValue(false)]
		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed == value)
					return;
				SuspendLayout();
				if (value)
				{
					// The items' bounds are kept, so that anchoring while the height changes
					// cannot move them.
					expandedHeight = Height;
					savedBounds.Clear();
					foreach (Control c in items)
					{
						savedBounds[c] = c.Bounds;
						c.Visible = false;
					}
					collapsed = true;
					Height = HeaderHeight;
				}
				else
				{
					collapsed = false;
					Height = expandedHeight;
					foreach (Control c in items)
					{
						Rectangle r;
						if (savedBounds.TryGetValue(c, out r))
							c.Bounds = r;
						c.Visible = true;
					}
					savedBounds.Clear();
				}
				ResumeLayout(true);
				Invalidate();
				if (StateChanged != null)
					StateChanged(this, EventArgs.Empty);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		private Rectangle HeaderRect
		{
			get { return new Rectangle(0, 0, Width, HeaderHeight); }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = HeaderRect.Contains(e.Location) ? Cursors.Hand : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && HeaderRect.Contains(e.Location))
				Collapsed = !collapsed;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color outside = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(outside))
				e.Graphics.FillRectangle(b, ClientRectangle);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle header = HeaderRect;
			if (header.Width <= 1)
				return;

			// Body, under the header.
			if (!collapsed && Height > HeaderHeight)
			{
				Rectangle body = new Rectangle(0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
				using (Brush b = new SolidBrush(BackColor))
					g.FillRectangle(b, body);
				using (Pen p = new Pen(ControlPaint.Dark(BackColor, 0.1f)))
					g.DrawRectangle(p, body);
			}

			// Header with rounded top corners.
			Color start = headerSettings.NormalGradientStartColor.IsEmpty ? SystemColors.ActiveCaption
				: headerSettings.NormalGradientStartColor;
			Color end = headerSettings.NormalGradientEndColor.IsEmpty ? start
				: headerSettings.NormalGradientEndColor;
			using (GraphicsPath path = HeaderPath(header, headerSettings.TitleRadius))
			{
				if (headerSettings.TitleGradient)
				{
					using (LinearGradientBrush b = new LinearGradientBrush(header, start, end, LinearGradientMode.Horizontal))
					{
						float offset = Math.Max(0.01f, Math.Min(1f, headerSettings.GradientOffset));
						Blend blend = new Blend(3);
						blend.Positions = new float[] { 0f, offset, 1f };
						blend.Factors = new float[] { 0f, 1f, 1f };
						b.Blend = blend;
						g.FillPath(b, path);
					}
				}
				else
				{
					using (Brush b = new SolidBrush(start))
						g.FillPath(b, path);
				}
			}

			// Title and the collapse/expand chevron.
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Rectangle textRect = new Rectangle(10, 0, Math.Max(0, Width - 40), HeaderHeight);
				TextRenderer.DrawText(g, Text, bold, textRect, SystemColors.ControlText,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
					| TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			int cx = Width - 16, cy = HeaderHeight / 2;
			using (Pen p = new Pen(SystemColors.ControlText, 2f))
			{
				int d = collapsed ? 1 : -1;
				g.DrawLines(p, new Point[] { new Point(cx - 4, cy - 2 * d), new Point(cx, cy + 2 * d), new Point(cx + 4, cy - 2 * d) });
			}
		}

		private static GraphicsPath HeaderPath(Rectangle r, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			int d = Math.Min(radius * 2, Math.Min(r.Width, r.Height));
			if (d <= 0)
			{
				path.AddRectangle(r);
				return path;
			}
			path.AddArc(r.X, r.Y, d, d, 180, 90);
			path.AddArc(r.Right - d - 1, r.Y, d, d, 270, 90);
			path.AddLine(r.Right - 1, r.Y + d / 2, r.Right - 1, r.Bottom);
			path.AddLine(r.Right - 1, r.Bottom, r.X, r.Bottom);
			path.CloseFigure();
			return path;
		}

		/// <summary>The controls of an Expando; adding one adds it to the Expando's controls.</summary>
		public class ItemCollection : IEnumerable
		{
			private readonly Expando owner;
			private readonly List<Control> list = new List<Control>();

			internal ItemCollection(Expando owner)
			{
				this.owner = owner;
			}

			public int Count
			{
				get { return list.Count; }
			}

			public Control this[int index]
			{
				get { return list[index]; }
			}

			public void Add(Control control)
			{
				if (control == null || list.Contains(control))
					return;
				list.Add(control);
				owner.Controls.Add(control);
				if (owner.collapsed)
				{
					owner.savedBounds[control] = control.Bounds;
					control.Visible = false;
				}
			}

			public void AddRange(Control[] controls)
			{
				foreach (Control c in controls)
					Add(c);
			}

			public IEnumerator GetEnumerator()
			{
				return list.GetEnumerator();
			}
		}
	}

	/// <summary>A scrolling pane that stacks its Expandos from the top, 12 pixels apart.</summary>
	public class TaskPane : Panel, ISupportInitialize
	{
		private const int Margin12 = 12;
		private readonly ExpandoCollection expandos;
		private bool initializing;
		private bool layingOut;

		public TaskPane()
		{
			expandos = new ExpandoCollection(this);
			BackColor = Color.FromArgb(214, 223, 247);
			AutoScroll = true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ExpandoCollection Expandos
		{
			get { return expandos; }
		}

		/// <summary>Takes a theme file; the stand-in does not read themes and keeps its plain look.</summary>
		public void UseCustomTheme(string stylePath)
		{
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (initializing || layingOut)
				return;
			layingOut = true;
			try
			{
				int x = Margin12 + AutoScrollPosition.X;
				int y = Margin12 + AutoScrollPosition.Y;
				int width = Math.Max(50, ClientSize.Width - 2 * Margin12);
				foreach (Expando e in expandos)
				{
					if (!e.Visible)
						continue;
					e.SetBounds(x, y, width, e.Height);
					y += e.Height + Margin12;
				}
			}
			finally
			{
				layingOut = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
				PerformLayout();
		}

		private void ExpandoStateChanged(object sender, EventArgs e)
		{
			PerformLayout();
			Invalidate();
		}

		/// <summary>The Expandos of a TaskPane, in stacking order.</summary>
		public class ExpandoCollection : IEnumerable
		{
			private readonly TaskPane owner;
			private readonly List<Expando> list = new List<Expando>();

			internal ExpandoCollection(TaskPane owner)
			{
				this.owner = owner;
			}

			public int Count
			{
				get { return list.Count; }
			}

			public Expando this[int index]
			{
				get { return list[index]; }
			}

			public void Add(Expando expando)
			{
				if (expando == null || list.Contains(expando))
					return;
				list.Add(expando);
				owner.Controls.Add(expando);
				expando.StateChanged += owner.ExpandoStateChanged;
				owner.PerformLayout();
			}

			public void AddRange(Expando[] expandos)
			{
				foreach (Expando e in expandos)
					Add(e);
			}

			public IEnumerator GetEnumerator()
			{
				return list.GetEnumerator();
			}
		}
	}
}
