/*
 * Draws linear, polar (radius or diameter) and angular dimension annotations with GDI+, or builds
 * their outline shapes for hit-testing. Each Draw method reads its inputs from a Hashtable keyed
 * by strings and rescales the font by the zoom factor. When the optional "DRAWING" flag is true it
 * paints on the supplied Graphics; otherwise it collects the equivalent geometry into a
 * GraphicsPath that the caller receives. Anchor decorations go through SetAnchor, which installs
 * custom caps on the shared Pen and returns circles around the anchor points. SetAnchor must
 * therefore run before any DrawLine or DrawArc that should show those caps. m_fZoomScale is set
 * once per instance and scales offsets, fonts and the angular radius.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvaTix
{
	public class Dimension
	{
		/// <summary>
		/// The degrees-to-radians factor (pi/180), applied to angles before Math.Cos and Math.Sin
		/// in DrawAngularDim.
		/// </summary>
		public const double DEGREE_TO_GRAD =  0.017453292519943295; 
		/// <summary>
		/// The inverse factor (180/pi), which DrawAngularDim uses to turn an arc-length ratio into
		/// degrees.
		/// </summary>
		public const double GRAD_TO_DEGREE = 57.29577951308232;

		/// <summary>
		/// Multiplied by zoom, this sets the civil side tick length and the radius of the anchor
		/// circles.
		/// </summary>
		private const int m_ShortSide = 10;
		/// <summary>
		/// Used as the demo circle's top-left corner in DrawPolarDim and reported through
		/// GetAnchor.
		/// </summary>
		private const int m_LongSide = 30;
		/// <summary>
		/// Half-length of the civil diagonal tick, before zoom.
		/// </summary>
		private const int m_DimExtension = 4;
		private const int m_DimToAnchor = 10;
		private Size m_AnchorSize = new Size(4, 4);

		/// <summary>
		/// Zoom factor, 1 by default. Only the constructor sets it, and it multiplies every pixel
		/// offset, font size and the angular radius.
		/// </summary>
		private float m_fZoomScale = 1;

		public Dimension()
		{
		}

		public Dimension(float _fZoomScale)
		{
			m_fZoomScale = _fZoomScale;
		}

		/// <summary>
		/// Puts one filled arrow cap (width 3, height 6) on the pen's start and/or end. A false
		/// flag leaves that end's current cap unchanged.
		/// </summary>
		public void GetArrwoLineCap(ref Pen pen, bool bHasBegin, bool bHasEnd)
		{
			AdjustableArrowCap cap = new AdjustableArrowCap(3f, 6f, true);

			if(bHasBegin == true)
			{
				pen.CustomStartCap = cap;
			}
			if(bHasEnd == true)
			{
				pen.CustomEndCap = cap;
			}
		}

		/// <summary>
		/// Returns a new Hashtable whose values are boxed, so callers must unbox them. SHORT_SIDE
		/// and EXTENSION are literals that equal the constants, so editing m_ShortSide or
		/// m_DimExtension does not change these entries.
		/// </summary>
		public Hashtable	GetAnchor()
		{
			Hashtable table = new Hashtable();
			table["ANCHOR_SIZE"] = m_AnchorSize;
			table["SHORT_SIDE"] = 10;
			table["LONG_SIDE"] = m_LongSide;
			table["EXTENSION"] = 4;
			table["DIM_TO_ANCHOR"] = m_DimToAnchor;
			return table;
		}

		/// <summary>
		/// Architectural anchors. Each present end gets a stroked cap made of a slash from (-n,-n)
		/// to (n,n) plus a segment from (0,0) to (0,2n), with n = 4*zoom. A side flag adds a
		/// horizontal line. The returned path holds only the circles around the side points.
		/// Example at zoom 1: the slash runs from (-4,-4) to (4,4) and the segment from (0,0) to
		/// (0,8).
		/// </summary>
		public GraphicsPath GetCivilLineCap(ref Pen pen, Point ptBegin, Point ptEnd, bool bSideBegin, bool bSideEnd)
		{
			GraphicsPath path = new GraphicsPath();
		
			//짧은 변의 반길이를 구한다.
			int nOffset = (int)(m_DimExtension*m_fZoomScale);
			Point [] pointMajorDiag = {new Point(-nOffset, -nOffset), new Point(nOffset, nOffset)};
			// Point is a struct, so these arrays hold copies. Writing into pointSubSide never
			// alters pointMajorDiag.
			Point [] pointSubDiag = {pointMajorDiag[0], pointMajorDiag[1]};
			Point [] pointMajorSide = {pointMajorDiag[0], pointMajorDiag[1]};
			Point [] pointSubSide = {pointMajorDiag[0], pointMajorDiag[1]};
			Point [] pointDiag = {new Point(0, 0), new Point(0, 2*nOffset)};
			// Point.Empty, which is (0,0), means "no anchor at this end". A real point at the
			// origin is therefore skipped as well.
			if(ptBegin != Point.Empty)
			{
				GraphicsPath pathBegin = new GraphicsPath();
				
				pathBegin.AddLines(pointMajorDiag);
				pathBegin.StartFigure();
				pathBegin.AddLines(pointDiag);
				if(bSideBegin == true)
				{
					// nOffset becomes 10*zoom here and keeps that value for the end side line and
					// for the circles below. When bSideBegin is false it stays at 4*zoom. Example
					// at zoom 1: the begin side line runs from (10,0) to (-30,0).
					nOffset = (int)(m_ShortSide*m_fZoomScale);
					pointSubSide[0] = new Point(nOffset, 0);
					pointSubSide[1] = new Point(-3*nOffset, 0);
					// This assigns the array reference, so pointMajorSide and pointSubSide are the
					// same array from here on.
					pointMajorSide = pointSubSide;
					pathBegin.StartFigure();
					pathBegin.AddLines(pointMajorSide);
				}

				// Passing the path as the second argument makes it a stroke path, so the cap is
				// outlined with the pen and not filled.
				CustomLineCap clcBegin = new CustomLineCap(null, pathBegin);
				pen.CustomStartCap = clcBegin;
			}
			if(ptEnd != Point.Empty)
			{
				GraphicsPath pathEnd = new GraphicsPath();
				
				pathEnd.AddLines(pointMajorDiag);
				pathEnd.StartFigure();
				pathEnd.AddLines(pointDiag);
				if(bSideEnd == true)
				{
					// This mirrors the begin side line (-n to 3n instead of n to -3n), using
					// whatever value nOffset holds at this point.
					pointSubSide[0] = new Point(-nOffset, 0);
					pointSubSide[1] = new Point(3*nOffset, 0);
					pointMajorSide = pointSubSide;
					pathEnd.StartFigure();
					pathEnd.AddLines(pointMajorSide);
				}

				CustomLineCap clcEnd = new CustomLineCap(null, pathEnd);
				pen.CustomEndCap = clcEnd;
			}

			//치수 치핵선의 기준점에 채워진 도형을 그립니다.
			Rectangle rect = new Rectangle();
			// Each circle is a 6n square centred on the point and inflated by 1 on every side.
			// With n = 10, a point at (100,50) gives a 62x62 box at (69,19). The circles depend
			// only on the side flags, not on whether the point is empty.
			if(bSideBegin == true)
			{
				rect.Location = new Point(ptBegin.X-3*nOffset, ptBegin.Y-3*nOffset);
				rect.Width = rect.Height = 6*nOffset;
				rect.Inflate(1, 1);
				path.StartFigure();
				path.AddEllipse(rect);
				path.CloseFigure();
			}
			if(bSideEnd == true)
			{
				// The end circle is sized the same way as the begin circle.
				rect.Location = new Point(ptEnd.X-3*nOffset, ptEnd.Y-3*nOffset);
				rect.Width = rect.Height = 6*nOffset;
				rect.Inflate(1, 1);
				path.StartFigure();
				path.AddEllipse(rect);
				path.CloseFigure();
			}

			return path;
		}

		/// <summary>
		/// Builds start and end caps from the LineCap values. Arrow, Diamond, Round and Square get
		/// shapes. Any other value, such as NoAnchor, leaves only the optional side line. Filled
		/// anchors become fill caps and the others become stroke caps. The returned path always
		/// holds two circles of radius 30*zoom, one around each point.
		/// </summary>
		public GraphicsPath GetStandardLineCap(ref Pen pen, LineCap lcBegin, LineCap lcEnd, Point ptBegin, Point ptEnd, bool bFillBegin, bool bFillEnd, bool bSideBegin, bool bSideEnd)
		{
			GraphicsPath pathBegin	= new GraphicsPath();
			GraphicsPath pathEnd	= new GraphicsPath();
			GraphicsPath pathRegion	= new GraphicsPath();

			RectangleF rect;
			//각 상단 제거하는 값
			int nOffset = (int)(2*m_fZoomScale);
			//만약 내부를 칠한다면 치수 보조선의 두께를 반영합니다.
			int nFillBegin = (bFillBegin == true ? 1 : 2);
			// The multiplier is 1 when filled and 2 when outlined, so outlined anchors are twice
			// as large. At zoom 1, an outlined arrow has half-width 4 and length 16.
			int nFillEnd = (bFillEnd == true ? 1 : 2);
			//CustomCap에서 보조선을 표현하기 위한 끝점의 오프셋값을 설정합니다.
			float fOffsetBegin = 0;
			float fOffsetEnd = 0;

			//치수 치핵선을 설정합니다.
			Point [] point;
			// The arrow tip sits at the cap origin. Its base lies 4*n*fill units along the cap's y
			// axis, with half-width n*fill.
			if(lcBegin == LineCap.ArrowAnchor)
			{
				point = new Point [] 
				{
					new Point(0, 0),
					new Point(-nOffset*nFillBegin, -nOffset*nFillBegin*4),
					new Point(nOffset*nFillBegin, -nOffset*nFillBegin*4), 
					new Point(0, 0),
				};
				pathBegin.AddPolygon(point);
				// The base inset equals the arrow length, so the line itself stops at the arrow
				// base instead of running through the tip.
				fOffsetBegin = nOffset*nFillBegin*4;
			}
			else if(lcBegin == LineCap.DiamondAnchor)
			{
				// The diamond's half-diagonal is n*fill+1. At zoom 1 a filled diamond has
				// half-diagonal 3.
				point = new Point [] 
				{
					new Point(0, nOffset*nFillBegin+1), 
					new Point(-(nOffset*nFillBegin+1), 0),
					new Point(0, -(nOffset*nFillBegin+1)),
					new Point(nOffset*nFillBegin+1, 0), 
				};
				pathBegin.AddPolygon(point);
			}
			else if(lcBegin == LineCap.RoundAnchor)
			{
				pathBegin.AddEllipse(-nOffset*nFillBegin, -nOffset*nFillBegin, nOffset*nFillBegin*2, nOffset*nFillBegin*2);
			}
			else if(lcBegin == LineCap.SquareAnchor)
			{
				rect = new RectangleF(-nOffset*nFillBegin, -nOffset*nFillBegin, nOffset*nFillBegin*2, nOffset*nFillBegin*2);
				pathBegin.AddRectangle(rect);
			}

			//치수 끝선을 설정합니다.
			if(lcEnd == LineCap.ArrowAnchor)
			{
				point = new Point [] 
				{
					new Point(0, 0),
					new Point(-nOffset*nFillEnd, -nOffset*nFillEnd*4),
					new Point(nOffset*nFillEnd, -nOffset*nFillEnd*4),
					new Point(0, 0),
				};
				pathEnd.AddPolygon(point);
				// The end inset and the end diamond use nFillBegin. When the call comes through
				// SetAnchor both fill flags are the same value, so the sizes match.
				fOffsetEnd = nOffset*nFillBegin*4;
			}
			else if(lcEnd == LineCap.DiamondAnchor)
			{
				point = new Point [] 
				{
					new Point(0, nOffset*nFillBegin+1),
					new Point(-(nOffset*nFillBegin+1), 0),
					new Point(0, -(nOffset*nFillBegin+1)),
					new Point(nOffset*nFillBegin+1, 0),
				};
				pathEnd.AddPolygon(point);
			}
			else if(lcEnd == LineCap.RoundAnchor)
			{
				pathEnd.AddEllipse(-nOffset*nFillEnd, -nOffset*nFillEnd, nOffset*nFillEnd*2, nOffset*nFillEnd*2);
			}
			else if(lcEnd == LineCap.SquareAnchor)
			{
				rect = new RectangleF(-nOffset*nFillEnd, -nOffset*nFillEnd, nOffset*nFillEnd*2, nOffset*nFillEnd*2);
				pathEnd.AddRectangle(rect);
			}

			//치수 보조선을 그립니다.
			if(bSideBegin == true)
			{
				// Starting a new figure keeps the side line from being joined to the anchor
				// outline.
				pathBegin.StartFigure();
				//치수 보조선을 칠할 경우
				if(bFillBegin == true)
				{
					point = new Point [] 
					{
						new Point((int)(5*m_fZoomScale), 0),
						new Point(0, 0),
						new Point((int)(-15*m_fZoomScale), 0),
					};
					pathRegion.Reset();
					pathRegion.AddLines(point);
					//가장 윗쪽에 있는 치수 치핵선이 보이지 않도록 offset을 함
					rect = pathRegion.GetBounds();
					rect.Inflate(0, 0.001f);
					pathBegin.AddRectangle(rect);
				}
				//치수 보조선을 칠하지 않을 경우
				else
				{
					point = new Point [] 
					{
						new Point((int)(10*m_fZoomScale), 0),
						new Point(0, 0),
						new Point((int)(-30*m_fZoomScale), 0),
					};
					// An unfilled side line is a stroked polyline from 10*zoom through the origin
					// to -30*zoom.
					pathBegin.AddLines(point);
				}
			}
			if(bSideEnd == true)
			{
				pathEnd.StartFigure();
				if(bFillEnd == true)
				{
					point = new Point [] 
					{
						new Point((int)(-5*m_fZoomScale), 0),
						new Point(0, 0),
						new Point((int)(15*m_fZoomScale), 0),
					};
					pathRegion.Reset();
					pathRegion.AddLines(point);
					//가장 윗쪽에 있는 치수 치핵선이 보이지 않도록 offset을 함
					rect = pathRegion.GetBounds();
					rect.Inflate(0, 0.001f);
					pathEnd.AddRectangle(rect);
				}
				else
				{
					point = new Point [] 
					{
						new Point((int)(-10*m_fZoomScale), 0),
						new Point(0, 0),
						new Point((int)(30*m_fZoomScale), 0),
					};
					pathEnd.AddLines(point);
				}
			}

			if(pathBegin != null)
			{
				// With the path as the first CustomLineCap argument it is filled; with it as the
				// second it is stroked.
				if(bFillBegin == true)
				{
					pen.CustomStartCap = new CustomLineCap(pathBegin, null, LineCap.Custom, fOffsetBegin);
				}
				else
				{
					pen.CustomStartCap = new CustomLineCap(null, pathBegin, LineCap.Custom, fOffsetBegin);
				}
			}
			if(pathEnd != null)
			{
				if(bFillEnd == true)
				{
					pen.CustomEndCap = new CustomLineCap(pathEnd, null, LineCap.Custom, fOffsetEnd);
				}
				else
				{
					pen.CustomEndCap = new CustomLineCap(null, pathEnd, LineCap.Custom, fOffsetEnd);
				}
			}

			//치수 치핵선의 기준점에 채워진 도형을 그립니다.
			pathRegion.Reset();
			// The circles use radius 3*nOffset, which is 30 at zoom 1. They are added even when a
			// point is Point.Empty, in which case they centre on the origin.
			nOffset = (int)(10*m_fZoomScale);
			rect = new RectangleF();
			rect.Location = new Point(ptBegin.X-3*nOffset, ptBegin.Y-3*nOffset);
			rect.Width = rect.Height = 6*nOffset;
			pathRegion.StartFigure();
			pathRegion.AddEllipse(rect);
			pathRegion.CloseFigure();
			rect.Location = new Point(ptEnd.X-3*nOffset, ptEnd.Y-3*nOffset);
			pathRegion.StartFigure();
			pathRegion.AddEllipse(rect);
			pathRegion.CloseFigure();

			return pathRegion;
		}

		/// <summary>
		/// An empty strAnchor returns null and leaves the pen unchanged. A null strAnchor throws on
		/// Equals. "Architecture" selects the civil style and ignores bFillAnchor. Any other value
		/// must be an exact LineCap enum name, because Enum.Parse is case-sensitive here and throws
		/// ArgumentException otherwise. An empty point turns that end into NoAnchor.
		/// </summary>
		public GraphicsPath SetAnchor(ref Pen pen, string strAnchor, bool bFillAnchor, Point ptBegin,  Point ptEnd, bool bHasBeginSide, bool bHasEndSide)
		{
			//치수 치핵선
			GraphicsPath path = null;
			
			if(strAnchor != "")
			{
				if(strAnchor.Equals("Architecture") == true)
				{
					path = GetCivilLineCap(ref pen, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
				}
				else
				{
					LineCap BeginAnchor = LineCap.NoAnchor;
					LineCap EndAnchor = LineCap.NoAnchor;
					if(!ptBegin.IsEmpty)	BeginAnchor = (LineCap)Enum.Parse(typeof(LineCap), strAnchor);
					if(!ptEnd.IsEmpty)	EndAnchor = (LineCap)Enum.Parse(typeof(LineCap), strAnchor);

					path = GetStandardLineCap(ref pen, BeginAnchor, EndAnchor, ptBegin, ptEnd, bFillAnchor, bFillAnchor, bHasBeginSide, bHasEndSide);			
				}
			}

			return path;
		}

		/// <summary>
		/// Joins the whole and fractional parts with a dot, so "12" and "5" become "12.5".
		/// strFraction must not be null. A brush is created and disposed on every call.
		/// </summary>
		private void DrawDimText(Graphics g, string strMain, string strFraction, Point pt, Font f, Size s, Color c)
		{
			Brush b = new SolidBrush(c);
			if(strFraction.Length > 0)
			{
				strMain = strMain + "." + strFraction;
			}

			g.DrawString(strMain, f, b, pt);
			b.Dispose();
		}

		/// <summary>
		/// offscreen에 그림
		/// </summary>
		/// <returns>내부 Text Outline을 포함한 치수</returns>
		public GraphicsPath	DrawLinearDim(Hashtable ht)
		{
			// Keys that hold value types (FILLED_ANCHOR, the points, DIM_COLOR) must be present,
			// or unboxing throws. The HAS_* and DRAWING flags are optional and default to true.
			Graphics g = (Graphics)ht["GRAPHICS"];
			string strAnchor = (string)ht["DIM_ANCHOR"];
			bool bFillAnchor = (bool)ht["FILLED_ANCHOR"];
			Point ptBegin = (Point)ht["BEGIN_POINT"];
			Point ptEnd = (Point)ht["END_POINT"];
			string strMain = (string)ht["INTEGER"];
			string strFraction = (string)ht["FRACTION"];
			Font f = (Font)ht["DIM_FONT"];
			Color c = (Color)ht["DIM_COLOR"];
			bool bHasBeginAnchor = true;
			bool bHasEndAnchor = true;
			bool bHasBeginSide = true;
			bool bHasEndSide = true;
			if(ht.Contains("HAS_BEGIN_ANCHOR")) bHasBeginAnchor = (bool)ht["HAS_BEGIN_ANCHOR"];
			if(ht.Contains("HAS_END_ANCHOR")) bHasEndAnchor = (bool)ht["HAS_END_ANCHOR"];
			if(ht.Contains("HAS_BEGIN_SIDE")) bHasBeginSide = (bool)ht["HAS_BEGIN_SIDE"];
			if(ht.Contains("HAS_END_SIDE")) bHasEndSide = (bool)ht["HAS_END_SIDE"];

			bool bDrawing = true;
			if(ht.Contains("DRAWING"))
			{
				bDrawing = (bool)ht["DRAWING"];
			}

			GraphicsPath outline = new GraphicsPath();
			GraphicsPath dimanchor = null;
			
			//폰트를 재설정합니다.
			f = new Font(f.Name, f.Size*m_fZoomScale);

			//치수의 사영력을 계산합니다.
			Size s = Size.Round(g.MeasureString(strMain+strFraction, f));
			// Pads the measured text width by 10*zoom. The hit ellipse below uses this padded
			// width.
			s.Width += (int)(10*m_fZoomScale);

			// The pen starts without caps. SetAnchor below must run before DrawLine so that the
			// anchors are drawn.
			Pen pen = new Pen(c, 1f);

			//치수 치핵선의 기준점을 구합니다.
			if(strAnchor.Length > 0)
			{
				dimanchor = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
			}
			//치수 치핵선을 그립니다.
			if(bDrawing == true) g.DrawLine(pen, ptBegin, ptEnd);

			//치수 텍스트의 중심점을 구합니다.
			ptBegin.X = (ptBegin.X + ptEnd.X)/2;
			// ptBegin is overwritten with the midpoint. The anchors already used the original
			// begin point, and from here on ptBegin is the text origin.
			ptBegin.Y = (ptBegin.Y + ptEnd.Y)/2;

			//각도를 구합니다.
			float fAngle = (float)(Utilities.AngleOfPoints(ptBegin, ptEnd));
			// The angle runs from the midpoint to the end point, which is the same direction as
			// the full line, and RotateAt treats it as degrees. Rotation is applied only when its
			// absolute value is at least 1.
			bool bRotateText = Math.Abs(fAngle)>=1.0;
			//치수 텍스트를 그립니다.
			if(bRotateText == true)
			{
				Matrix rotation = new Matrix();
				rotation.RotateAt(fAngle, ptBegin, MatrixOrder.Append);
				// This replaces g.Transform. ResetTransform later restores identity, not any
				// transform the caller had set.
				g.Transform = rotation;
			}
			// Moves the text box so it is centred horizontally on the midpoint and sits just above
			// it.
			ptBegin.Offset(-s.Width/2, -s.Height);
			if(bDrawing == true)
			{
				this.DrawDimText(g, strMain, strFraction, ptBegin, f, s, c);
			}
			else
			{
				if(dimanchor != null)
				{
					if(dimanchor.PointCount >0)
					{
						outline.StartFigure();
						outline.AddPath((GraphicsPath)dimanchor.Clone(), false);
						outline.CloseFigure();					
					}
				}
				// Both sides of the hit rectangle are s.Width, and it is then inflated by half the
				// text height. For s = (60,14) it becomes 74x74, starting 7 pixels up and left of
				// the text origin.
				Rectangle rect = new Rectangle(ptBegin.X, ptBegin.Y, s.Width, s.Width);
				rect.Inflate(s.Height/2, s.Height/2);
				outline.StartFigure();
				outline.AddEllipse(rect);
				outline.CloseFigure();			
			}
			if(bRotateText == true)
				g.ResetTransform();
			
			pen.Dispose();
			// outline received a clone, so disposing dimanchor leaves the returned geometry
			// intact.
			if(dimanchor != null)
				dimanchor.Dispose();
			return outline;
		}

		public GraphicsPath	DrawPolarDim(Hashtable ht)
		{
			// outTransparency gathers thin line geometry that is widened at the end. outline
			// gathers text boxes and anchor circles. Both are used only when DRAWING is false.
			GraphicsPath outTransparency = new GraphicsPath();
			GraphicsPath outline = new GraphicsPath();
			Graphics g = (Graphics)ht["GRAPHICS"];
			string strAnchor = (string)ht["DIM_ANCHOR"];
			bool bFillAnchor = (bool)ht["FILLED_ANCHOR"];
			string strMain = (string)ht["INTEGER"];
			string strFraction = (string)ht["FRACTION"];
			Font f = (Font)ht["DIM_FONT"];
			Color c = (Color)ht["DIM_COLOR"];
			bool bPolarRadius = (bool)ht["POLAR_RADIUS"];
			bool bOutside = (bool)ht["POLAR_ANCHOR_INSIDE"];
			Rectangle rectPolar = (Rectangle)ht["RECTANGLE"];
			bool bDrawDemo = (bool)ht["DRAW_DEMO"];
			float fAngle = ht.Contains("ANGLE") ? (float)ht["ANGLE"] : 0f;
			if(!bOutside)
			{
				// Any anchor other than "ArrowAnchor" forces the outside branches, so the inside
				// branches always see ArrowAnchor.
				if(strAnchor != "ArrowAnchor")	bOutside = true;
			}
			bool bDrawing = true;
			if(ht.Contains("DRAWING"))
			{
				bDrawing = (bool)ht["DRAWING"];
			}
			
			PointF	pointDimLocation = Utilities.EmptyPointF;
			if(ht.Contains("DIM_LOCATION"))
			{
				pointDimLocation = (PointF)ht["DIM_LOCATION"];
			}

			bool bHasBeginAnchor = true;
			bool bHasEndAnchor = true;
			bool bHasBeginSide = true;
			bool bHasEndSide = true;
			if(ht.Contains("HAS_BEGIN_ANCHOR")) bHasBeginAnchor = (bool)ht["HAS_BEGIN_ANCHOR"];
			if(ht.Contains("HAS_END_ANCHOR")) bHasEndAnchor = (bool)ht["HAS_END_ANCHOR"];
			if(ht.Contains("HAS_BEGIN_SIDE")) bHasBeginSide = (bool)ht["HAS_BEGIN_SIDE"];
			if(ht.Contains("HAS_END_SIDE")) bHasEndSide = (bool)ht["HAS_END_SIDE"];
			

			//폰트를 재설정합니다.
			f = new Font(f.Name, f.Size*m_fZoomScale);

			//치수의 사영력을 계산합니다.
			int nOffset = (int)(20*m_fZoomScale);
			Size s = Size.Round(g.MeasureString(strMain+strFraction, f));
			// nOffset (20*zoom) is both the diagonal leader's step and the extra width of the text
			// shelf.
			s.Width += nOffset;

			//블록 모드일때 약간의 변형을 줍니다.
			Pen pen = new Pen(c, 1f);
			// The red colour switches the pen to dashed lines.
			if(c.Equals(Color.Red))
				pen.DashStyle = DashStyle.Dash;

			//폴라 원을 그림니다.
			Rectangle rectAngle = rectPolar;
			int nCenterX = 0;
			int nCenterY = 0;
			// In demo mode a circle is drawn at (30,30), sized by the height of rectPolar, with a
			// red 8-pixel cross at its centre. Otherwise the centre comes from rectPolar.
			if(bDrawDemo == true && rectPolar != Rectangle.Empty)
			{
				rectAngle = new Rectangle(m_LongSide, m_LongSide, rectPolar.Height, rectPolar.Height);
				if(bDrawing == true)
				{
					g.DrawEllipse(pen, rectAngle);
				}
				else
				{
					outTransparency.StartFigure();
					outTransparency.AddEllipse(rectAngle);
					outTransparency.CloseFigure();
				}

				pen.Color = Color.Red;
				nCenterX	= rectAngle.Left + rectAngle.Width/2;
				nCenterY	= rectAngle.Top + rectAngle.Width/2;
				if(bDrawing == true)
				{
					g.DrawLine(pen, nCenterX-4, nCenterY, nCenterX+4, nCenterY);
				}
				else
				{
					outTransparency.StartFigure();
					outTransparency.AddLine(nCenterX-4, nCenterY, nCenterX+4, nCenterY);
					outTransparency.CloseFigure();					
				}
				if(bDrawing == true)
				{
					g.DrawLine(pen, nCenterX, nCenterY-4, nCenterX, nCenterY+4);
				}
				else
				{
					outTransparency.StartFigure();
					outTransparency.AddLine(nCenterX, nCenterY-4, nCenterX, nCenterY+4);
					outTransparency.CloseFigure();					
				}
			}
			else
			{
				nCenterX	= rectAngle.Left + rectAngle.Width/2;
				// The Y centre also uses Width, so rectPolar is treated as a square.
				nCenterY	= rectAngle.Top + rectAngle.Width/2;
			}
			pen.Color = c;

			// This is the rim point at 45 degrees up and right, offset r/1.414 in each axis.
			// Example: width 100 and centre (80,80) give r = 50, an offset of 35.36, and (nX,nY) =
			// (115,44) after truncation.
			int nX = (int)(nCenterX + rectAngle.Width/2/1.414f);
			int nY = (int)(nCenterY - rectAngle.Width/2/1.414f);
			if(bPolarRadius == true)
			{
				//앵커의 마지막 영역에 텍스트를 연결합니다.
				Point ptAnchor = new Point(nX+nOffset, nY-nOffset);

				if(bDrawing == true)
				{
					g.DrawLine(pen, ptAnchor.X, ptAnchor.Y, ptAnchor.X+s.Width, ptAnchor.Y);
				}
				else
				{
					outTransparency.StartFigure();
					outTransparency.AddLine(ptAnchor.X, ptAnchor.Y, ptAnchor.X+s.Width, ptAnchor.Y);
					outTransparency.CloseFigure();					
				}

				ptAnchor.Offset(0, -s.Height);
				if(bDrawing == true)
				{
					this.DrawDimText(g, strMain, strFraction, ptAnchor, f, s, c);
				}
				else
				{
					outline.StartFigure();
					outline.AddRectangle(new Rectangle(ptAnchor, s));
					outline.CloseFigure();					
				}

				if(bOutside == true)
				{
					// Outside radius: the leader is drawn first with the pen's current caps.
					// SetAnchor then caps the pen, so the centre-to-rim line drawn afterwards
					// carries the anchors.
					Point ptBegin = new Point(nX, nY);
					Point ptEnd = new Point(nX+nOffset, nY-nOffset);
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
					ptBegin.X = nCenterX;
					ptBegin.Y = nCenterY;
					ptEnd.X = nX;
					ptEnd.Y = nY;
					GraphicsPath path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
					if(path != null && path.PointCount >0)
					{
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
					if(path != null) path.Dispose();
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
				}
				else
				{
					// Inside radius: the leader is drawn first. The pen is then capped, and the
					// centre-to-rim line drawn after it reuses the capped pen.
					Point ptBegin = new Point(nX, nY);
					Point ptEnd = new Point(nX+nOffset, nY-nOffset);
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
			
					GraphicsPath path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
					if(path.PointCount >0)
					{
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
					path.Dispose();

					ptBegin.X = nCenterX;
					ptBegin.Y = nCenterY;
					ptEnd.X = nX;
					ptEnd.Y = nY;
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
				}
			}
			else
			{
				//앵커의 마지막 영역에 텍스트를 연결합니다.
				Point ptAnchor = new Point(nX+nOffset, nY-nOffset);
				
				if(bDrawing == true)
				{
					g.DrawLine(pen, ptAnchor.X, ptAnchor.Y, ptAnchor.X+s.Width, ptAnchor.Y);
				}
				else
				{
					outTransparency.StartFigure();
					outTransparency.AddLine(ptAnchor.X, ptAnchor.Y, ptAnchor.X+s.Width, ptAnchor.Y);
					outTransparency.CloseFigure();					
				}

				ptAnchor.Offset(0, -s.Height);
				if(bDrawing == true)
				{
					this.DrawDimText(g, strMain, strFraction, ptAnchor, f, s, c);
				}
				else
				{
					outline.StartFigure();
					outline.AddRectangle(new Rectangle(ptAnchor, s));
					outline.CloseFigure();					
				}

				//ArrowAnchor에 대한 처리
				int nPolarX = (int)(nCenterX - rectAngle.Width/2/1.414f);
				int nPolarY = (int)(nCenterY + rectAngle.Width/2/1.414f);
				if(bOutside == true)
				{
					Point ptBegin = new Point(nX, nY);
					Point ptEnd = new Point(nX+nOffset, nY-nOffset);
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
					ptBegin.X = nPolarX;
					ptBegin.Y = nPolarY;
					ptEnd.X = nX;
					ptEnd.Y = nY;
					GraphicsPath path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
					if(path != null && path.PointCount >0)
					{
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
					if(path != null) path.Dispose();
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
				}
				else
				{
					// Only ArrowAnchor reaches this branch, so SetAnchor returns a non-null path.
					// Passing an empty end gives only a start arrow at the opposite rim point.
					Point ptBegin = new Point(nPolarX, nPolarY);
					Point ptEnd = new Point(nX, nY);
					if(bDrawing == true)
					{
						g.DrawLine(pen, ptBegin, ptEnd);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(ptBegin, ptEnd);
						outTransparency.CloseFigure();					
					}
					//폴라 끝선에서는 endfile을 그립니다.
					ptEnd = Point.Empty;
					GraphicsPath path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBegin, ptEnd, bHasBeginSide, bHasEndSide);
					outTransparency.StartFigure();
					// The anchor circles go into outTransparency here, so they are widened along
					// with the lines and not kept in outline.
					outTransparency.AddPath(path, false);
					outTransparency.CloseFigure();

					if(bDrawing == true)
					{
						g.DrawLine(pen, nX, nY, nX+nOffset, nY-nOffset);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(nX, nY, nX+nOffset, nY-nOffset);
						outTransparency.CloseFigure();					
					}
		
					if(bDrawing == true)
					{
						// The two short outward extensions are drawn after the pen is capped.
						g.DrawLine(pen, nPolarX, nPolarY, nPolarX-nOffset, nPolarY+nOffset);
					}
					else
					{
						outTransparency.StartFigure();
						outTransparency.AddLine(nPolarX, nPolarY, nPolarX-nOffset, nPolarY+nOffset);
						outTransparency.CloseFigure();					
					}
				}
			}
			pen.Dispose();

			//그릴경우
			if(bDrawing == true)
			{
				// In drawing mode no geometry is returned, so callers get null.
				return null;
			}

			//결과를 내화면에 표시합니다.
			//안쪽선이 채워질 경우
			//윤곽선을 통해 겉표면을 그림니다.
			Utilities.Widen(outTransparency, new Pen(c, 1f));
			outTransparency.AddPath(outline, false);
			outline.Dispose();

			return outTransparency;
		}
		
		public GraphicsPath	DrawAngularDim(Hashtable ht)
		{
			// Every key read without a Contains check is required. RADIUS must be a boxed float
			// and CENTER a boxed PointF. RADIUS is scaled by zoom, but CENTER is not.
			Graphics g = (Graphics)ht["GRAPHICS"];
			string strAnchor = (string)ht["DIM_ANCHOR"];
			bool bFillAnchor = (bool)ht["FILLED_ANCHOR"];
			string strMain = (string)ht["INTEGER"];
			string strFraction = (string)ht["FRACTION"];
			Font f = (Font)ht["DIM_FONT"];
			Color c = (Color)ht["DIM_COLOR"];
			
			bool bOutside = (bool)ht["ANGULAR_ANCHOR_INSIDE"];
			bool bTextInside = (bool)ht["TEXT_INSIDE"];
			bool bDrawdemo = (bool)ht["DRAW_DEMO"];
			bool bDegree = (bool)ht["IS_DEGREE"];
			float fBeginAngle = (float)ht["BEGIN_ANGLE"];
			float fSweepAngle = (float)ht["SWEEP_ANGLE"];
			float fRadian = (float)ht["RADIUS"]*m_fZoomScale;
			PointF ptCenter = (PointF)ht["CENTER"];
			bool bDrawing = true;
			if(ht.Contains("DRAWING"))
			{
				bDrawing = (bool)ht["DRAWING"];
			}

			bool bHasBeginAnchor = true;
			bool bHasEndAnchor = true;
			bool bHasBeginSide = true;
			bool bHasEndSide = true;
			if(ht.Contains("HAS_BEGIN_ANCHOR")) bHasBeginAnchor = (bool)ht["HAS_BEGIN_ANCHOR"];
			if(ht.Contains("HAS_END_ANCHOR")) bHasEndAnchor = (bool)ht["HAS_END_ANCHOR"];
			if(ht.Contains("HAS_BEGIN_SIDE")) bHasBeginSide = (bool)ht["HAS_BEGIN_SIDE"];
			if(ht.Contains("HAS_END_SIDE")) bHasEndSide = (bool)ht["HAS_END_SIDE"];

			GraphicsPath outline = new GraphicsPath();
			GraphicsPath path = new GraphicsPath();

			//폰트를 재설정합니다.
			f = new Font(f.Name, f.Size*m_fZoomScale);

			//센터점에서의 치핵선의 각측을 구합니다.
			if(fSweepAngle < 0)
			{
				// A negative sweep is turned into the same arc with a positive sweep. Example:
				// begin 90 and sweep -60 become begin 30 and sweep 60.
				fBeginAngle += fSweepAngle;
				fSweepAngle = Math.Abs(fSweepAngle);
			}
			int nCenterX = (int)ptCenter.X;
			int nCenterY = (int)ptCenter.Y;
			// RADIUS is already zoomed in fRadian, so the arc end points lie on dimArc.
			float fX = (float)(nCenterX+fRadian*Math.Cos(fBeginAngle*DEGREE_TO_GRAD));
			float fY = (float)(nCenterY+fRadian*Math.Sin(fBeginAngle*DEGREE_TO_GRAD));
			PointF ptdimLineBegin = new PointF(fX, fY);
			fX = (float)(nCenterX+fRadian*Math.Cos((fBeginAngle+fSweepAngle)*DEGREE_TO_GRAD));
			fY = (float)(nCenterY+fRadian*Math.Sin((fBeginAngle+fSweepAngle)*DEGREE_TO_GRAD));
			// With y pointing down, an angle of 90 lies below the centre. For centre (100,100), r
			// = 50, begin 0 and sweep 90, the end points are (150,100) and (100,150).
			PointF ptdimLineEnd = new PointF(fX, fY);
			Point ptBeginPoint = Point.Round(ptdimLineBegin);
			Point ptEndPoint = Point.Round(ptdimLineEnd);
			RectangleF dimArc = new RectangleF(nCenterX-fRadian, nCenterY-fRadian, fRadian*2, fRadian*2);

			Pen pen = new Pen(Color.Black, 1f);
			// The demo lines run from just beside the centre to the two top corners of the arc's
			// bounding square.
			if(bDrawdemo == true)
			{
				g.DrawLine(pen, nCenterX-1, nCenterY, dimArc.Left, dimArc.Top);
				g.DrawLine(pen, nCenterX+1, nCenterY, dimArc.Right, dimArc.Top);
			}

			//각도에 따라 치수를 그립니다.
			if(strFraction == "")
			{
				// The degree sign is appended to whichever part comes last, because DrawDimText
				// places the fraction after the main value.
				strMain += "°";
			}
			else
			{
				strFraction += "°";
			}

			Size s = Size.Round(g.MeasureString(strMain+strFraction, f));
			pen.Color = c;
			// Inside text is centred on the bisector, half a text height beyond the arc, and
			// rotated by bisector+90 to follow the arc. A bisector of exactly 0 instead places
			// unrotated text above the top of the circle.
			if(bTextInside == true)
			{
				float fTextAngle = fBeginAngle + fSweepAngle/2;
				if(fTextAngle == 0)
				{
					Point ptDim = new Point(nCenterX-s.Width/2, (int)(nCenterY-dimArc.Height/2-s.Height));
					if(bDrawing == true)
					{
						this.DrawDimText(g, strMain, strFraction, ptDim, f, s, c);
					}
					else
					{
						outline.StartFigure();
						outline.AddRectangle(new Rectangle(ptDim, s));
						outline.CloseFigure();
					}
				}
				else
				{
					fX = (float)(nCenterX+(dimArc.Width/2f+s.Height/2)*Math.Cos(fTextAngle*DEGREE_TO_GRAD));
					fY = (float)(nCenterY+(dimArc.Width/2f+s.Height/2)*Math.Sin(fTextAngle*DEGREE_TO_GRAD));
					Point ptDim = new Point((int)fX, (int)fY);
					Matrix rotation = new Matrix();
					rotation.RotateAt(fTextAngle+90, ptDim, MatrixOrder.Append);
					g.Transform = rotation;
					ptDim.Offset(-s.Width/2, -s.Height/2);
					if(bDrawing == true)
					{
						this.DrawDimText(g, strMain, strFraction, ptDim, f, s, c);
					}
					else
					{
						outline.StartFigure();
						outline.AddRectangle(new Rectangle(ptDim, s));
						outline.CloseFigure();
					}
					g.ResetTransform();
				}
			}
			else
			{
				Point ptDim;
				// Outside text is placed beside whichever arc end point has the larger X, shifted
				// right and up by half the text height.
				if(ptdimLineBegin.X >= ptdimLineEnd.X)
				{
					ptDim = new Point((int)(ptdimLineBegin.X+s.Height/2), (int)ptdimLineBegin.Y-s.Height/2);
				}
				else
				{
					ptDim = new Point((int)(ptdimLineEnd.X+s.Height/2), (int)ptdimLineEnd.Y-s.Height/2);
				}
				if(bDrawing == true)
				{
					this.DrawDimText(g, strMain, strFraction, ptDim, f, s, c);
				}
				else
				{
					outline.StartFigure();
					outline.AddRectangle(new Rectangle(ptDim, s));
					outline.CloseFigure();
				}
			}

			if(bOutside == true || strAnchor != "ArrowAnchor")
			{
				path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBeginPoint,  ptEndPoint, bHasBeginSide, bHasEndSide);
				//강제로 면을 하나 추가합니다.
				if(path != null && path.PointCount > 0)
				{
					outline.StartFigure();
					outline.AddPath(path, false);
					outline.CloseFigure();
				}

				//치수선을 그립니다.
				if(bDrawing == true)
				{
					// The arc is traced from the end angle back to the begin angle, with a
					// negative sweep.
					g.DrawArc(pen, dimArc, fBeginAngle+fSweepAngle, -fSweepAngle);
				}
				else
				{
					if(path == null) path = new GraphicsPath();
					path.Reset();
					path.AddArc(dimArc, fBeginAngle+fSweepAngle, -fSweepAngle);
					if(path != null && path.PointCount > 0)
					{
						// For hit-testing, the thin arc is widened with a 4-pixel pen so it is
						// easy to pick.
						Utilities.Widen(path, new Pen(Color.Black, 4f));
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
				}
			}
			else
			{
				//선과 화살표 사이 간격의 각도
				int nAngle = (int)((30/fRadian)*GRAD_TO_DEGREE);
				
				//치수선을 그립니다.
				if(bDrawing == true)
				{
					g.DrawArc(pen, dimArc, fBeginAngle, fSweepAngle);
				}
				else
				{
					path.Reset();
					path.AddArc(dimArc, fBeginAngle, fSweepAngle);
					if(path != null && path.PointCount > 0)
					{
						Utilities.Widen(path, new Pen(Color.Black, 4f));
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
				}

				// Only the end cap is set. The short arc drawn next ends at the begin angle, so
				// that cap lands on the begin end point just outside the span.
				path = SetAnchor(ref pen, strAnchor, bFillAnchor, Point.Empty, ptEndPoint, bHasBeginSide, bHasEndSide);
				if(path != null && path.PointCount > 0)
				{
					outline.StartFigure();
					outline.AddPath(path, false);
					outline.CloseFigure();
				}
				if(bDrawing == true)
				{
					g.DrawArc(pen, dimArc, fBeginAngle-nAngle, nAngle);
				}
				else
				{
					path.Reset();
					path.AddArc(dimArc, fBeginAngle-nAngle, nAngle);
					if(path != null && path.PointCount > 0)
					{
						Utilities.Widen(path, new Pen(Color.Black, 4f));
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
				}
				
				// Only the start cap is set. The next short arc starts at the end angle, so the
				// anchor lands on the far end point, again from outside the span.
				path = SetAnchor(ref pen, strAnchor, bFillAnchor, ptBeginPoint, Point.Empty, bHasBeginSide, bHasEndSide);
				if(path != null && path.PointCount > 0)
				{
					outline.StartFigure();
					outline.AddPath(path, false);
					outline.CloseFigure();
				}
				if(bDrawing == true)
				{
					g.DrawArc(pen, dimArc, fBeginAngle+fSweepAngle, nAngle);
				}
				else
				{
					path.Reset();
					path.AddArc(dimArc, fBeginAngle+fSweepAngle, nAngle);
					if(path != null && path.PointCount > 0)
					{
						Utilities.Widen(path, new Pen(Color.Black, 4f));
						outline.StartFigure();
						outline.AddPath(path, false);
						outline.CloseFigure();
					}
				}
			}
			pen.Dispose();
			if(path != null) path.Dispose();
			return outline;
		}
	}
}
