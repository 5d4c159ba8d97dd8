// Stand-in for WeifenLuo.WinFormsUI.InertButton, the flat image button of the DockPanel Suite's
// older API, which no package registry serves here (DockPanelSuite 3.1.1 on NuGet has no public
// InertButton). It holds only the members SelvaTix's toolbox calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
	/// <summary>
	/// A flat button that paints an image (ImageDisabled while disabled) and its text. With IsCheck
	/// set, a click toggles CheckState, and a checked button is drawn pressed. With IsPopup set, the
	/// border shows only while the mouse is over the button.
	/// </summary>
	public class InertButton : Control
	{
		private Image imageEnabled;
		private Image imageDisabled;
		private ImageList imageList;
		private bool isPopup;
		private bool isCheck;
		private bool checkState;
		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		private string toolTipText;
		private ToolTip toolTip;
		private bool mouseOver;
		private bool mouseDown;

		public InertButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor | ControlStyles.StandardClick, true);
			SetStyle(ControlStyles.StandardDoubleClick | ControlStyles.Selectable, false);
			TabStop = false;
		}

		protected override Size DefaultSize
		{
			get { return new Size(21, 21); }
		}

		[DefaultValue(null)]
		public Image ImageEnabled
		{
			get { return imageEnabled; }
			set { imageEnabled = value; Invalidate(); }
		}

		[DefaultValue(null)]
		public Image ImageDisabled
		{
			get { return imageDisabled; }
			set { imageDisabled = value; Invalidate(); }
		}

		/// <summary>Its first image is drawn when ImageEnabled is not set.</summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; Invalidate(); }
		}

		[DefaultValue(false)]
		public bool IsPopup
		{
			get { return isPopup; }
			set { isPopup = value; Invalidate(); }
		}

		[DefaultValue(false)]
		public bool IsCheck
		{
			get { return isCheck; }
			set { isCheck = value; Invalidate(); }
		}

		/// <summary>True: the button is checked (drawn pressed).</summary>
		[DefaultValue(false)]
		public bool CheckState
		{
			get { return checkState; }
			set
			{
				if (checkState == value)
					return;
				checkState = value;
				Invalidate();
			}
		}

		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set { textAlign = value; Invalidate(); }
		}

		[DefaultValue(null)]
		public string ToolTipText
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				if (toolTip == null && !string.IsNullOrEmpty(value))
					toolTip = new ToolTip();
				if (toolTip != null)
					toolTip.SetToolTip(this, value);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			mouseDown = false;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mouseOver = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mouseOver = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mouseDown = false;
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			if (isCheck)
				CheckState = !checkState;
			base.OnClick(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTip != null)
			{
				toolTip.Dispose();
				toolTip = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rc = ClientRectangle;
			if (rc.Width <= 0 || rc.Height <= 0)
				return;

			bool pressed = checkState || (mouseDown && mouseOver);
			if (checkState && Enabled)
				using (Brush b = new SolidBrush(ControlPaint.LightLight(SystemColors.Highlight)))
					g.FillRectangle(b, rc);
			if (Enabled && (pressed || mouseOver || !isPopup))
				ControlPaint.DrawBorder3D(g, rc, pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);

			int offset = pressed ? 1 : 0;
			Image image = Enabled ? imageEnabled : (imageDisabled ?? imageEnabled);
			if (image == null && imageList != null && imageList.Images.Count > 0)
				image = imageList.Images[0];
			if (image != null)
			{
				// With text the image sits at the left; without text it is centred.
				int x = string.IsNullOrEmpty(Text) ? (rc.Width - image.Width) / 2 : 3;
				int y = (rc.Height - image.Height) / 2;
				if (Enabled || imageDisabled != null)
					g.DrawImage(image, x + offset, y + offset, image.Width, image.Height);
				else
					ControlPaint.DrawImageDisabled(g, image, x, y, BackColor);
			}

			if (!string.IsNullOrEmpty(Text))
			{
				Rectangle textRect = new Rectangle(rc.X + 2 + offset, rc.Y + 1 + offset, rc.Width - 4, rc.Height - 2);
				TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
					TextFlags(textAlign) | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
					| TextFormatFlags.NoPrefix);
			}
		}

		private static TextFormatFlags TextFlags(ContentAlignment align)
		{
			TextFormatFlags flags;
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					flags = TextFormatFlags.Top;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					flags = TextFormatFlags.Bottom;
					break;
				default:
					flags = TextFormatFlags.VerticalCenter;
					break;
			}
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					flags |= TextFormatFlags.Left;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Right;
					break;
				default:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
			}
			return flags;
		}
	}
}
