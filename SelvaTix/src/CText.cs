/*
 * Models a drawable text object and an image-backed subclass, both filled from Hashtable entries.
 * MatchingObject reads the optional keys, then rebuilds four corner points from the insert point
 * and the text size. EditObject ties the steps together: a text-edit dialog supplies new values,
 * the string is measured when no size is returned, MatchingObject applies the result, and the
 * object is redrawn. Drawing projects the insert point to page space, scales the font by zoom,
 * rotates about that point and draws into the display area if one is set. CRichText instead draws
 * a stored image into its bounding rectangle.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Text objects. Inherit from CMetrix which hosts all basic characteristics such as
	/// color, pen width etc. TextString, TextSize and TextArea members are initialized 
	/// in CGarveLinView after user interactions.
	/// </summary>
	[Serializable]
	public class CText : CMetrix
	{
		#region Logical Members
		public string				m_strTextString;	// Text display string
		/// <summary>
		/// Null after the default constructor; every drawing path reads its Name and Size, so a
		/// font must be assigned before anything is drawn.
		/// </summary>
		public System.Drawing.Font	m_fTextFont;		// Text string font
		public Color				m_cTextColor;		// Display color
		/// <summary>
		/// Read by MatchingObject as the width and height of the rebuilt corner rectangle.
		/// </summary>
		public SizeF				m_sTextSize;		// Text size
		public HorizontalAlignment	m_TextAlign;		// Horizotal alignment
		/// <summary>
		/// RectangleF.Empty means no area: the string is drawn at the insert point instead of
		/// inside a rectangle.
		/// </summary>
		public RectangleF			m_TextArea;			// Text string display area
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CText()
		{
			m_strTextString = "";
			m_fTextFont		= null;
			m_cTextColor	= Color.Black;
			m_sTextSize		= SizeF.Empty;
			m_TextAlign		= HorizontalAlignment.Left;
			m_TextArea		= RectangleF.Empty;
        }

		/// <summary>
		/// Overloaded constructor. HashTable object encapsulated relevant members.
		/// </summary>
		/// <param name="ht">HashTable, created by CGarveLinView and used by CMetrix</param>
		public CText(Hashtable ht)
		{
			// No defaults are assigned here, so any key absent from the table leaves its field at
			// the type default. For example, the color becomes Color.Empty rather than Black.
			MatchingObject(ht);
		}
		#endregion

		#region Active Properties
		[Description("Text string")]
		[Category("Text")]
		public string TextString
		{
			get { return m_strTextString; }
			set { m_strTextString = value; }
		}

		[Description("Text size")]
		[Category("Text")]
		public SizeF TextSize
		{
			get { return m_sTextSize; }
			set { m_sTextSize = value; }
		}

		[Category("Text")]
		[Description("Text font")]
		public System.Drawing.Font TextFont
		{
			get { return m_fTextFont; }
			set { m_fTextFont = value; }
		}

		[Category("Text")]
		[Description("Text color")]
		public Color TextColor
		{
			get { return m_cTextColor; }
			set { m_cTextColor = value; }
		}
		
		[Category("Text")]
		[Description("Text alignment")]
		public HorizontalAlignment TextAlign
		{
			get { return m_TextAlign; }
			set { m_TextAlign = value; }
		}

		[Description("Text top-left corner")]
		[Category("Text")]
		public PointF TextPoint
		{
			get
			{
				// Throws if PointsAL is empty. After MatchingObject this element is the top-left
				// corner.
				PointF pt = (PointF)PointsAL[0];
				return pt;
			}
			set
			{
				// Collapses the point list to a single point until MatchingObject rebuilds the
				// four corners.
				PointsAL.Clear();
				PointsAL.Add(value);
				m_ptInsertPoint = value;
			}
		}
		#endregion
		
		#region Virtual Member Fuction
		/// <summary>
		/// To identify the drewing type so that SelvaTix can save 
		/// to right file when saving file
		/// </summary>
		override public Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.TEXT;
		}
		
		/// <summary>
		/// Override the virtual function in CMetrix base class for text color.
		/// </summary>
		/// <param name="c">Color object</param>
		override public void SetPenColor(Color c) 
		{ 
			// Maps the base class pen color onto the text color, so generic color changes recolor
			// the text.
			m_cTextColor = c;
		}

		/// <summary>
		/// Override the virtual function in CMetrix base class for text color.
		/// </summary>
		/// <returns>Color object</returns>
		override public Color GetPenColor() 
		{ 
			return m_cTextColor; 
		}

		/// <summary>
		/// Modify text object text string
		/// </summary>
		/// <param name="s">String object</param>
		override public void SetText(string s)
		{
			m_strTextString = s;
		}

		/// <summary>
		/// Get text string of the text object
		/// </summary>
		override public string GetText()
		{
			return m_strTextString;
		}

		/// <summary>
		/// Set text string display color
		/// </summary>
		/// <param name="c">Color object</param>
		override public void SetTextColor(Color c)
		{
			m_cTextColor = c;
		}
		
		/// <summary>
		/// Get text string display color
		/// </summary>
		/// <returns>Color object</returns>
		override public Color GetTextColor()
		{
			return m_cTextColor;
		}
		
		/// <summary>
		/// Modify text string display font.
		/// </summary>
		/// <param name="f">Font object</param>
		override public void SetTextFont(Font f)
		{
			m_fTextFont = f;
		}

		/// <summary>
		/// Get text string display font
		/// </summary>
		/// <returns>Font object</returns>
		override public Font GetTextFont()
		{
			return m_fTextFont;
		}

		/// <summary>
		/// Update text string size
		/// </summary>
		override public void SetTextSize(SizeF s) 
		{ 
			m_sTextSize = s;
		}

		/// <summary>
		/// Get size of text string being displayed.
		/// </summary>
		/// <returns>SizeF object</returns>
		override public SizeF GetTextSize() 
		{
			return m_sTextSize;
		}
		#endregion
		
		#region Core Graphing Function
		/// <summary>
		/// Most important function to render the text on the drawing view. Project the
		/// insert point from world to page coords if a view is given, then display the
		/// text string with the view's zoom, rotation and alignment.
		/// </summary>
		override public void DrawGraph(IWinForm theView)
		{
			// Empty text or an empty bounding rectangle draws nothing.
			if(m_strTextString == null || m_strTextString.Length == 0 
				|| BoundingRect == Rectangle.Empty)
				return;

			PointF[]	ptTextCenter = new PointF[1];
			ptTextCenter[0]	= m_ptInsertPoint;
			if(theView == null)
				return;
			// Converts the insert point in place from world to page coordinates; the rotation
			// pivot and the anchor both use the converted value.
			theView.World2PagePointF(ref ptTextCenter);

			Brush	bBrush = new SolidBrush(m_cTextColor);
			Rectangle	TextArea = Rectangle.Empty;
			if(m_TextArea != RectangleF.Empty)
			{
				TextArea	= Rectangle.Round(m_TextArea);
				// Rounds the area to integers first, then converts it to page space so it matches
				// the projected insert point.
				TextArea	= theView.World2PageRect(TextArea);
			}
			if(IsSelected || IsHighlighted)
			{
				// When selected or highlighted, the solid brush is replaced by a gradient spanning
				// the page-space bounding rectangle.
				bBrush = new LinearGradientBrush(theView.World2PageRect(BoundingRect),
					System.Drawing.Color.Beige, System.Drawing.Color.DarkCyan,
					LinearGradientMode.BackwardDiagonal);
			}

			Graphics	gCtrl = theView.GetGraphics();
			try
			{
				GraphicsContainer gcGraphing = gCtrl.BeginContainer();
				/// Set default page unit to pixels
				gCtrl.PageUnit = GraphicsUnit.Pixel;
				float	f = 1.0F;
				// A CGarveLinView supplies its zoom through a field, and other views through
				// GetZoomFactor. For example, a 10 pt font at zoom 2 is drawn at 20.
				if(theView is CGarveLinView)
					f = ((CGarveLinView)theView).m_fZoomScale;
				else
					f = theView.GetZoomFactor();
				System.Drawing.Font	TextFont = new Font(m_fTextFont.Name, m_fTextFont.Size * f);

				/// Store text string rotation info to matrix and rotate coord system
				/// to display text string properly.
				Matrix	m = new Matrix();
				// Rotates by the object's angle about the projected insert point. Assigning
				// Transform below replaces any transform already on the Graphics.
				m.RotateAt((float)m_nRotateAngle, ptTextCenter[0], MatrixOrder.Append);
				gCtrl.Transform = m;

				/// Set text string alignment property
				StringFormat	sfStringFormat = StringFormat.GenericDefault;
				// Maps HorizontalAlignment to StringAlignment: Left to Near, Center to Center,
				// Right to Far.
				if(m_TextAlign == HorizontalAlignment.Left)
				   sfStringFormat.Alignment = StringAlignment.Near;
				else if(m_TextAlign == HorizontalAlignment.Center)
					sfStringFormat.Alignment = StringAlignment.Center;
				else if(m_TextAlign == HorizontalAlignment.Right)
					sfStringFormat.Alignment = StringAlignment.Far;

				/// Draw text string. Variant combinations of alignment and display area.
				if(m_TextArea == RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, 
												ptTextCenter[0].X, 
												ptTextCenter[0].Y);
				else if(m_TextArea != RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, TextArea);
				else if(m_TextArea == RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, ptTextCenter[0], sfStringFormat);
				else if(m_TextArea != RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, TextArea, sfStringFormat);

				// Resets the rotation before the container is closed, so later drawing on this
				// Graphics is not rotated.
				gCtrl.ResetTransform();
				gCtrl.EndContainer(gcGraphing);
			}
			finally
			{
				// The Graphics comes from theView.GetGraphics and is disposed here, even when
				// drawing throws.
				if(gCtrl != null)
					gCtrl.Dispose();
			}
		}

		/// <summary>
		/// Override the virtual function in CMetrix. 
		/// </summary>
		override public void DrawGraph(Graphics g)
		{
			// Draws in the coordinates of the Graphics passed in. There is no world-to-page
			// projection, the zoom factor is fixed at 1, and the caller keeps ownership of g.
			if(m_strTextString == null || m_strTextString.Length == 0 
				|| BoundingRect == Rectangle.Empty)
				return;

			PointF[]	pt = new PointF[1];
			pt[0]	= m_ptInsertPoint;

			Brush	bBrush = new SolidBrush(m_cTextColor);
			Rectangle	TextArea = Rectangle.Empty;
			if(m_TextArea != RectangleF.Empty)
				TextArea	= Rectangle.Round(m_TextArea);
			GraphicsContainer gcGraphing = g.BeginContainer();
			float	f = 1.0F;
			// Font size is the stored size unchanged, because f stays 1.
			System.Drawing.Font	TextFont = new Font(m_fTextFont.Name, m_fTextFont.Size * f);
			Matrix	m = new Matrix();
			m.RotateAt((float)m_nRotateAngle, pt[0], MatrixOrder.Append);
			g.Transform = m;
			StringFormat	sfStringFormat = StringFormat.GenericDefault;
			if(m_TextAlign == HorizontalAlignment.Left)
				sfStringFormat.Alignment = StringAlignment.Near;
			else if(m_TextAlign == HorizontalAlignment.Center)
				sfStringFormat.Alignment = StringAlignment.Center;
			else if(m_TextAlign == HorizontalAlignment.Right)
				sfStringFormat.Alignment = StringAlignment.Far;
			if(m_TextArea == RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, 
							 pt[0].X, 
							 pt[0].Y);
			else if(m_TextArea != RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, TextArea);
			else if(m_TextArea == RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, pt[0], sfStringFormat);
			else if(m_TextArea != RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, TextArea, sfStringFormat);
			g.ResetTransform();
			g.EndContainer(gcGraphing);
		}

		/// <summary>
		/// Same output as DrawGraph(IWinForm), but without a graphics container or pixel page unit;
		/// the zoom always comes from GetZoomFactor, and the scaled font is disposed after drawing.
		/// </summary>
		public void DrawGraphEx(IWinForm theView)
		{
			if(m_strTextString == null || m_strTextString.Length == 0 
				|| BoundingRect == Rectangle.Empty)
				return;

			PointF[]	pt = new PointF[1];
			pt[0]	= m_ptInsertPoint;

			theView.World2PagePointF(ref pt);
			Brush	bBrush = new SolidBrush(m_cTextColor);
			Rectangle	TextArea = Rectangle.Empty;
			if(m_TextArea != RectangleF.Empty)
			{
				TextArea	= Rectangle.Round(m_TextArea);
				TextArea	= theView.World2PageRect(TextArea);
			}
			if(IsSelected || IsHighlighted)
			{
				bBrush = new LinearGradientBrush(theView.World2PageRect(BoundingRect),
					System.Drawing.Color.Beige, System.Drawing.Color.DarkCyan,
					LinearGradientMode.BackwardDiagonal);
			}
			Graphics	gCtrl = theView.GetGraphics();
			try
			{
				Matrix	m = new Matrix();
				m.RotateAt((float)m_nRotateAngle, pt[0], MatrixOrder.Append);
				gCtrl.Transform = m;
				StringFormat	sfStringFormat = StringFormat.GenericDefault;
				if(m_TextAlign == HorizontalAlignment.Left)
					sfStringFormat.Alignment = StringAlignment.Near;
				else if(m_TextAlign == HorizontalAlignment.Center)
					sfStringFormat.Alignment = StringAlignment.Center;
				else if(m_TextAlign == HorizontalAlignment.Right)
					sfStringFormat.Alignment = StringAlignment.Far;
				float	f = theView.GetZoomFactor();
				System.Drawing.Font	TextFont = new Font(m_fTextFont.Name, m_fTextFont.Size * f);
				if(m_TextArea == RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, 
						pt[0].X, 
						pt[0].Y);
				else if(m_TextArea != RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, TextArea);
				else if(m_TextArea == RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, pt[0], sfStringFormat);
				else if(m_TextArea != RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
					gCtrl.DrawString(m_strTextString, TextFont, bBrush, TextArea, sfStringFormat);
				TextFont.Dispose();
				gCtrl.ResetTransform();
			}
			finally
			{
				if(gCtrl != null)
					gCtrl.Dispose();
			}
		}

		/// <summary>
		/// Same as DrawGraph(Graphics) without the container. The temporary font is disposed and
		/// the transform reset, and g is left to the caller.
		/// </summary>
		public void DrawGraphEx(Graphics g)
		{
			if(m_strTextString == null || m_strTextString.Length == 0 
				|| BoundingRect == Rectangle.Empty)
				return;

			PointF[]	pt = new PointF[1];
			pt[0]	= m_ptInsertPoint;

			Brush	bBrush = new SolidBrush(m_cTextColor);
			Rectangle	TextArea = Rectangle.Empty;
			if(m_TextArea != RectangleF.Empty)
			{
				TextArea	= Rectangle.Round(m_TextArea);
			}
			Matrix	m = new Matrix();
			m.RotateAt((float)m_nRotateAngle, pt[0], MatrixOrder.Append);
			g.Transform = m;
			StringFormat	sfStringFormat = StringFormat.GenericDefault;
			if(m_TextAlign == HorizontalAlignment.Left)
				sfStringFormat.Alignment = StringAlignment.Near;
			else if(m_TextAlign == HorizontalAlignment.Center)
				sfStringFormat.Alignment = StringAlignment.Center;
			else if(m_TextAlign == HorizontalAlignment.Right)
				sfStringFormat.Alignment = StringAlignment.Far;
			float	f = 1.0F;
			System.Drawing.Font	TextFont = new Font(m_fTextFont.Name, m_fTextFont.Size * f);
			if(m_TextArea == RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, 
					pt[0].X, 
					pt[0].Y);
			else if(m_TextArea != RectangleF.Empty && sfStringFormat == StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, TextArea);
			else if(m_TextArea == RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, pt[0], sfStringFormat);
			else if(m_TextArea != RectangleF.Empty && sfStringFormat != StringFormat.GenericDefault)
				g.DrawString(m_strTextString, TextFont, bBrush, TextArea, sfStringFormat);
			TextFont.Dispose();
			g.ResetTransform();
		}
		#endregion

		#region Updating Member Function
		/// <summary>
		/// Scale the text text size and font point size.
		/// </summary>
		override public void ScaleObject(IWinForm theView, PointF pt, 
			float dScaleX, float dScaleY)
		{
			using (Graphics g = theView.GetGraphics())
			{
				// Takes the larger of the two factors so the text keeps its proportions. For
				// example, factors 1.5 and 2 turn a 12 pt font into 24 pt.
				double	dScale = Math.Max(dScaleX, dScaleY);
				// Keeps family and style. SizeInPoints is used because this Font constructor takes
				// its size in points.
				m_fTextFont = new Font(m_fTextFont.FontFamily, (float)(m_fTextFont.SizeInPoints * dScale),
					m_fTextFont.Style );
			}	
		}

		/// <summary>
		/// Override the base class's MatchingObject. Try to find text element and update its
		/// text as well as the starting point associated with the text.
		/// </summary>
		override public void MatchingObject(Hashtable ht)
		{
			// The base class reads its own keys first. Each text key below is optional, and a
			// missing key keeps the current value.
			base.MatchingObject(ht);
			if(ht.Contains("TEXT"))
				m_strTextString	= (string)ht["TEXT"];
			if(ht.Contains("TEXT_FONT"))
				m_fTextFont		= (Font)ht["TEXT_FONT"];
			if(ht.Contains("TEXT_COLOR"))
				m_cTextColor	= (Color)ht["TEXT_COLOR"];
			if(ht.Contains("TEXT_SIZE"))
				m_sTextSize		= (SizeF)ht["TEXT_SIZE"];
            // TEXT_POINT wins. Otherwise the current insert point is reused when it differs from
            // Utilities.EmptyPointF; if the result is still that empty point, the corners are left
            // as they are.
            PointF ptText = Utilities.EmptyPointF;
			if(ht.Contains("TEXT_POINT"))
			{
				ptText = (PointF)ht["TEXT_POINT"];
			}
			else if(m_ptInsertPoint != ptText)
				ptText = m_ptInsertPoint;
			if(ptText != Utilities.EmptyPointF)
			{
				float	x = ptText.X;
				float	y = ptText.Y;
				// TextSize is read after TEXT_SIZE has been applied above, so the corners follow
				// the new size. For example, point (10,20) with size 50x12 gives (10,20), (60,20),
				// (60,32) and (10,32).
				float	x2 = x + TextSize.Width;
				float	y2 = y + TextSize.Height;
				PointsAL.Clear();
				PointsAL.Add(new PointF(x, y));
				PointsAL.Add(new PointF(x2, y));
				PointsAL.Add(new PointF(x2, y2));
				PointsAL.Add(new PointF(x, y2));
				// The insert point is reset to the first corner so TextPoint and the drawing
				// anchor agree.
				m_ptInsertPoint = (PointF)PointsAL[0];
				UpdateBorder();
			}
		}

		public override void EditObject(IWinForm theView)
		{
			Brush	bBrush = new SolidBrush(m_cTextColor);
			// The view must be a CGarveLinView, or this cast throws. The brush only lets the
			// dialog show the current color and is disposed right after.
			Hashtable	ht = ((CGarveLinView)theView).RunTextEdit(m_strTextString, m_fTextFont, bBrush);
			bBrush.Dispose();
			// A null table leaves the object unchanged.
			if(ht == null)
				return;
			if(!ht.Contains("TEXT_SIZE"))
			{
				// If the dialog did not report a size, measures the edited text and font, each
				// falling back to the current value. MatchingObject can then size the corners to
				// the new text.
				string	strTemp = m_strTextString;
				Font	fTemp = m_fTextFont;
				if(ht.Contains("TEXT"))
					strTemp = (string)ht["TEXT"];
				if(ht.Contains("TEXT_FONT"))
					fTemp	= (Font)ht["TEXT_FONT"];
				using (Graphics g = theView.GetGraphics())
				{
					ht.Add("TEXT_SIZE", g.MeasureString(strTemp, fTemp));
				}	
			}
			// RefreshObj runs while the object still has its old text and corners. MatchingObject
			// then applies the edit, and DrawGraph paints the result.
			RefreshObj((CGarveLinView)theView);
			MatchingObject(ht);
			DrawGraph(theView);
		}
		#endregion
	}

	[Serializable]
	public class CRichText : CText
	{
		#region Logical Members
		/// <summary>
		/// Stream for the rich text content. Apart from the constructor, the class only exposes it
		/// through RichStream.
		/// </summary>
		public System.IO.Stream	m_stm;
		/// <summary>
		/// The image that is drawn. When it is null, nothing is drawn.
		/// </summary>
		public System.Drawing.Image m_Image;
		#endregion

		#region Constructor
		
		public CRichText()
		{ 
            
		}

		/// <summary>
		/// Does not call MatchingObject: only the bounding rectangle, stream and image are taken
		/// from the table. The base CText() constructor still sets the text defaults.
		/// </summary>
		public CRichText(Hashtable ht)
		{
			if(ht.Contains("BOUNDING_RECT"))
				BoundingRect = (Rectangle)ht["BOUNDING_RECT"];
			if(ht.Contains("RICH_TEXT_STREAM"))
				m_stm	= (System.IO.Stream)ht["RICH_TEXT_STREAM"];
			// The value must be a Bitmap for this cast to succeed.
			if(ht.Contains("RICH_TEXT_IMAGE"))
				m_Image = (System.Drawing.Bitmap)ht["RICH_TEXT_IMAGE"];
		}
		#endregion

		#region Active Properties
		[Browsable(false)]
		public System.IO.Stream RichStream
		{
			get { return m_stm; }
			set { m_stm = value; }
		}

		[Browsable(false)]
		public Image BitmapImage
		{
			get { return m_Image; }
			set { m_Image = value; }
		}
		#endregion

		#region Virtual Member Function
		override public Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.RICH_TEXT;
		}

		#endregion

		#region Core Graphing Function\
		override public void DrawGraph(IWinForm theView)
		{
			if(m_Image == null)
				return;

			PointF[]	pt = new PointF[1] {BoundingRect.Location};
			if(theView == null)
				return;
			// Only the bounding rectangle's top-left is projected. It serves as the rotation
			// pivot, and Prepend places the rotation before any existing elements of the new
			// matrix.
			theView.World2PagePointF(ref pt);
			Graphics	gCtrl = theView.GetGraphics();
			try
			{
				Matrix	m = new Matrix();
				m.RotateAt((float)m_nRotateAngle, pt[0], MatrixOrder.Prepend);
				gCtrl.Transform = m;
				bool	fAbort = false;
				Graphics.DrawImageAbort	dia = new Graphics.DrawImageAbort(DrawImageCallback);
                IntPtr callback = new IntPtr(1);
				GraphicsUnit	gu = GraphicsUnit.Pixel;
				Rectangle	bRect = theView.World2PageRect(BoundingRect);
				Rectangle	bRect2 = bRect;
				// The source rectangle starts at the image origin and takes its size from the
				// page-space destination. For example, a page rectangle of 200x100 at (50,40)
				// draws image pixels (0,0)-(200,100) into (50,40,200,100).
				bRect = new Rectangle(0, 0, bRect.Width, bRect.Height);
				ImageAttributes	imageAttr = new ImageAttributes();
				if(IsSelected || IsHighlighted)
					imageAttr.SetGamma(4.0F);
				try
				{
					#pragma warning disable 168
					// Any exception from DrawImage is caught and discarded, so the transform is
					// still reset and the Graphics disposed.
					gCtrl.DrawImage(m_Image, bRect2, bRect.X, bRect.Y,
						bRect.Width, bRect.Height, gu, imageAttr,
						dia, callback);
					#pragma warning restore 168
				}
				catch
				{
				}
				gCtrl.ResetTransform();
			}
			finally
			{
				if(gCtrl != null)
					gCtrl.Dispose();
			}
		}

		override public void DrawGraph(Graphics g)
		{
			if(m_Image == null)
				return;

			// World coordinates are used as they are, on the caller's Graphics, with no selection
			// gamma, and g is not disposed.
			PointF[]	pt = new PointF[1] {BoundingRect.Location};
        	Matrix	m = new Matrix();
			m.RotateAt((float)m_nRotateAngle, pt[0], MatrixOrder.Prepend);
			g.Transform = m;
			bool	fAbort = false;
			Graphics.DrawImageAbort	dia = new Graphics.DrawImageAbort(DrawImageCallback);
            IntPtr callback = new IntPtr(1);
			GraphicsUnit	gu = GraphicsUnit.Pixel;
			// The source rectangle is the bounding size taken from the image origin, drawn into
			// the bounding rectangle itself.
			Rectangle	bRect = BoundingRect;
			Rectangle	bRect2 = bRect;
        	bRect = new Rectangle(0, 0, bRect.Width, bRect.Height);
			ImageAttributes	imageAttr = new ImageAttributes();
			try
			{
				#pragma warning disable 168
				g.DrawImage(m_Image, bRect2, bRect.X, bRect.Y,
					bRect.Width, bRect.Height, gu, imageAttr,
					dia, callback);
				#pragma warning restore 168
			}
			catch
			{
			}
			g.ResetTransform();
		}

		/// <summary>
		/// DrawImage stops when this returns true. Both DrawGraph overloads pass IntPtr(1), which
		/// makes it return false, so drawing always runs to completion.
		/// </summary>
		bool DrawImageCallback(IntPtr callBackData)
		{
			if(callBackData == IntPtr.Zero)
				return true;
			else
				return false;
		}
		#endregion

	}
}
