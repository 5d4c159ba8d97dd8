/*
 * Helpers for a drawing view that build GDI+ regions around rubber-band traces, invalidate them so
 * only those areas repaint, pick the cursor for the current drawing mode, and create, replace or
 * join shapes in the document's graph list while recording undo entries. Stored shape points are
 * in world coordinates, and regions are built in page coordinates after a World2Page conversion.
 * The four-slot m_pCuttingLine array is shared by _setCuttingLine, _DrawCuttingLine,
 * _perpendicularPoint and resetCuttingLine: two line ends, a reference point, and the hot-point
 * index kept in both coordinates of slot 3. m_FirstPoint and m_LastPoint mark the trace ends, and
 * CreateNewGraph resets both to empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for CGarveLinView.
	/// </summary>
	public partial class CGarveLinView : DockContent, IWinForm
	{
		/// <summary>
		/// Builds a band 2 px either side of the outline of the ellipse bounded by p0 and p1, so
		/// invalidating it repaints only the ring.
		/// </summary>
		private Region getEllipseRegion(Point p0, Point p1)
		{
			int nRgnWid = 2;
			//如果圆心小于点击点，添1宽度，否则减1宽度
			int dx = p1.X - p0.X >= 0 ? +1 : -1;
			// dx and dy carry the direction from p0 to p1, so the inner box always shrinks toward
			// the centre and the outer box grows away from it, whichever way the corners lie.
			int dy = p1.Y - p0.Y >= 0 ? +1 : -1;
			// When either side is 3 px or less, the inner ellipse would have zero or negative
			// size, so a 2 px padded rectangle is used instead. Example: p0=(10,10), p1=(12,40)
			// gives the rectangle (8,8,6,34).
			if((Math.Abs(p1.X - p0.X) <= 3) || (Math.Abs(p1.Y - p0.Y) <= 3))
			{
				int PosX = Math.Min(p1.X, p0.X);
				int PosY = Math.Min(p1.Y, p0.Y);
				Rectangle rect = new Rectangle(PosX - nRgnWid, PosY - nRgnWid,
					Math.Abs(p1.X - p0.X) + 2 * nRgnWid, Math.Abs(p1.Y - p0.Y) + 2 * nRgnWid);
				GraphicsPath gp = new GraphicsPath();
				gp.AddRectangle(rect);
				return new Region(gp);
			}
			// Example: p0=(10,10), p1=(50,30) gives inner (12,12,36,16), spanning 12..48 by
			// 12..28, and outer (8,8,44,24), spanning 8..52 by 8..32.
			Rectangle InnerRect = new Rectangle(p0.X + nRgnWid*dx, p0.Y + nRgnWid * dy,
				p1.X - 2 * nRgnWid*dx - p0.X, p1.Y - 2 * nRgnWid*dy - p0.Y);
			Rectangle OuterRect = new Rectangle(p0.X - nRgnWid*dx, p0.Y - nRgnWid * dy,
				p1.X + 2 * nRgnWid*dx - p0.X, p1.Y + 2 * nRgnWid*dy - p0.Y);
			GraphicsPath gpOut = new GraphicsPath();
			gpOut.AddEllipse(OuterRect);
			GraphicsPath gpInner = new GraphicsPath();
			gpInner.AddEllipse(InnerRect);
			Region rIn = new Region(gpInner);
			Region rOut = new Region(gpOut);
			// Subtracting the inner ellipse leaves only the 4 px band that straddles the outline.
			rOut.Exclude(rIn);		
			return rOut;
		}

		/// <summary>
		/// Builds a frame 4 px wide centred on the rectangle outline between p0 and p1, whichever
		/// corners they are. Example: p0=(30,20), p1=(10,10) gives outer (8,8,24,14) and inner
		/// (12,12,16,6).
		/// </summary>
		private Region getRectangleRegion(Point p0, Point p1)
		{
			int nRgnWid = 2;
			int PosX = Math.Min(p1.X, p0.X);
			int PosY = Math.Min(p1.Y, p0.Y);
			Rectangle OuterRect = new Rectangle(PosX - nRgnWid, PosY - nRgnWid,
				Math.Abs(p1.X - p0.X) + 2 * nRgnWid, Math.Abs(p1.Y - p0.Y) + 2 * nRgnWid);
			GraphicsPath gpOut = new GraphicsPath();
			gpOut.AddRectangle(OuterRect);
			Region rgnOut = new Region(gpOut);
			// A side of 2 px or less would give the inner rectangle zero or negative size, so the
			// whole padded rectangle is kept as a solid region.
			if(Math.Abs(p1.X - p0.X) > nRgnWid && Math.Abs(p1.Y - p0.Y) > nRgnWid)
			{
				Rectangle InnerRect = new Rectangle(PosX + nRgnWid, PosY + nRgnWid,
					Math.Abs(p1.X - p0.X) - 2 * nRgnWid, Math.Abs(p1.Y - p0.Y) - 2 * nRgnWid);
				GraphicsPath gpInner = new GraphicsPath();
				gpInner.AddRectangle(InnerRect);
				Region rgnInner = new Region(gpInner);
				rgnOut.Exclude(rgnInner);
			}
			return rgnOut;			
		}

		/// <summary>
		/// Projects pt onto the line through pt0 and pt1. The projected length is |pt0→pt|·cos of
		/// the angle difference, and the offset is the pt0→pt1 vector scaled by that length over
		/// the line length.
		/// </summary>
		private Point _perpendicularPoint(Point pt0, Point pt1, Point pt)
		{
			double dDis = Utilities.DistanceOfTwoPoints(pt0, pt1, false);
			double dDis2 = Utilities.DistanceOfTwoPoints(pt0, pt, false);
			double dSubAngle = Utilities.AngleOfPoints(pt0, pt1) - Utilities.AngleOfPoints(pt0, pt);
			// The angle difference is multiplied by π/180 before Cos, so it is treated as degrees.
			// Example: pt0=(0,0), pt1=(10,0), pt=(4,3): dDis=10, dDis2=5, cos=0.8, so dDis22=4 and
			// the increment is (4,0).
			double dDis22 = dDis2 * Math.Cos(dSubAngle*0.017453292519943295);
			double dOffsetX = (pt1.X - pt0.X) * 1.0;
			double dOffsetY = (pt1.Y - pt0.Y) * 1.0;
			double dIncX = dOffsetX * dDis22/dDis;
			double dIncY = dOffsetY * dDis22/dDis;
			double dDistance1 = Utilities.DistanceOfTwoPoints(pt0, m_pCuttingLine[2], false);
			double dDistance2 = Utilities.DistanceOfTwoPoints(pt1, m_pCuttingLine[2], false);
			int xx = 0;
			int yy = 0;
			// The reference point in m_pCuttingLine[2] sets the direction. If it is nearer pt0,
			// the step goes from pt0 toward pt1, giving (4,0) in the example; otherwise it goes
			// the other way, giving (-4,0).
			if(dDistance1 < dDistance2)
			{
				xx = (int)(pt0.X + dIncX);
				yy = (int)(pt0.Y + dIncY);
			}
			else
			{
				xx = (int)(pt0.X - dIncX);
				yy = (int)(pt0.Y - dIncY);
			}
			return new Point(xx, yy);
		}

		/// <summary>
		/// Erases the previous straight rubber-band line by repainting a widened strip around it.
		/// Nothing is drawn when both ends coincide, so that case returns at once.
		/// </summary>
		private void CleanTraceLine()
		{
			if(m_FirstPoint == m_LastPoint)
				return;
			try
			{
				GraphicsPath path = new GraphicsPath();
				path.AddLine(World2PagePoint(m_FirstPoint), World2PagePoint(m_LastPoint));
				// The strip is 2 px wider than the document pen so that antialiased edges are
				// repainted too. Update forces the repaint now rather than on the next paint
				// cycle.
				int penWidth = (int)GetDocument().PenWidth + 2;
				Utilities.Widen(path, new Pen(Color.Black, penWidth));
				Region rgn = new Region(path);
				Invalidate(rgn);
				Update();
			}
			catch(Exception e)
			{
				Log log = new Log();
				log.DoException(this, e);
			}
		}
	
		/// <summary>
		/// Repaints the area covered by the in-progress curve, both as stored and with the first
		/// trace point appended, plus a 2x2 box at that point.
		/// </summary>
		private void CleanTraceCurve()
		{
			// pt0 gets one extra slot. It stays at its default value through the page conversion
			// and is then overwritten with the first point, already in page coordinates. Example:
			// 3 stored points give a 4-point curve.
			int ptArrayLen = m_CurrentGraph.PointsAL.Count + 1;
			PointF[] pt0 = new PointF[ptArrayLen];
			for(int i = 0; i < m_CurrentGraph.PointsAL.Count; i++)
				pt0[i] = (PointF)m_CurrentGraph.PointsAL[i];
			World2PagePointF(ref pt0);
			Point pt = World2PagePoint(m_FirstPoint);

			PointF[] pt1 = Utilities.ConvertAL2Array(m_CurrentGraph.PointsAL);
			World2PagePointF(ref pt1);
			try
			{
				pt0[pt0.Length - 1] = pt;
				GraphicsPath path = new GraphicsPath();
				path.AddCurve(pt0);
				path.AddCurve(pt1);
				int penWidth = (int)m_CurrentGraph.GetPenWidth() + 2;
				Utilities.Widen(path, new Pen(Color.Black, penWidth));
				Region rgn = new Region(path);
				Rectangle rect = new Rectangle(pt.X - 1, pt.Y - 1, 2, 2);
				rgn.Union(rect);
				Invalidate(rgn);
				Update();
				return;
			}
			catch(Exception e)
			{
				Log log = new Log();
				log.DoException(this, e);
			}
			return;
		}

		/// <summary>
		/// Repaints the ring of the rubber-band ellipse or circle between the first and last trace
		/// points. It is skipped when the end point is empty or equals the start.
		/// </summary>
		private void CleanTraceEllepse()
		{
			Point ptS = World2PagePoint(m_FirstPoint);
			Point ptE = World2PagePoint(m_LastPoint);
	
			if(! ptE.IsEmpty && (ptS != ptE))
			{
				Point pt1 = Utilities.EmptyPoint;
				Point pt2 = Utilities.EmptyPoint;
				// The corners are normalised to top-left and bottom-right, so dragging in any
				// direction gives the same box.
				pt1.X = Math.Min(ptE.X, ptS.X);
				pt1.Y = Math.Min(ptE.Y, ptS.Y);
				pt2.X = Math.Max(ptE.X, ptS.X);
				pt2.Y = Math.Max(ptE.Y, ptS.Y);
				// A circle uses the longer side for both width and height. Example: a box from
				// (10,10) to (40,25) becomes (10,10) to (40,40).
				if(m_TheDoc.DrawType == Tools.DRAW_TYPE.CIRCLE)
				{
					int nWid = Math.Max(Math.Abs(pt2.X - pt1.X), Math.Abs(pt2.Y - pt1.Y));
					pt2 = pt1;
					pt2.Offset(nWid, nWid);
				}
				Region r =  getEllipseRegion(pt1, pt2); 
				Invalidate(r);
				Update();
			}	
		}

		/// <summary>
		/// Repaints a 5 px strip along the first line of the double-line trace. The pair spacing is
		/// the document distance times the zoom scale, so it matches what is on screen.
		/// </summary>
		void ClearTraceMultiLine()
		{
			Point ptS = World2PagePoint(m_FirstPoint);
			Point ptE = World2PagePoint(m_LastPoint);
			if(ptS != ptE)
			{
				PointF[] pts = Utilities.getPairLine(this, ptS, ptE, m_TheDoc.MULTI_LINE_DISTANCE * m_fZoomScale);
				Point p0 = Point.Round(pts[0]);
				Point p1 = Point.Round(pts[1]);

				GraphicsPath rect0 = getGPathForLine(p0, p1);
				Utilities.Widen(rect0, new Pen(Color.Black, 5.0f));
				Region rgn = new Region(rect0);
				Invalidate(rgn);
				Update();
				rect0.Dispose();
				rgn.Dispose();
			}
		}

		/// <summary>
		/// Removes the drawn cutting line from the screen and clears all four slots. Slots are
		/// cleared only when a line with two distinct ends was set; otherwise nothing changes.
		/// </summary>
		public void resetCuttingLine()
		{
			if(m_pCuttingLine[0] != Utilities.EmptyPoint)
			{
				using(GraphicsPath path = new GraphicsPath())
				{
					if(m_pCuttingLine[0] != m_pCuttingLine[1])
					{
						Point ptFirstPt = m_pCuttingLine[0];
						Point ptSecondPt = m_pCuttingLine[1];
						ptFirstPt = _World2PagePoint(ptFirstPt);
						ptSecondPt = _World2PagePoint(ptSecondPt);
						path.AddLine(ptFirstPt, ptSecondPt);
						Utilities.Widen(path, new Pen(Color.Black, 2.0f));
						Region rgn = new Region(path);
						// Only Invalidate is called, with no Update, so the line disappears on the
						// next paint cycle.
						Invalidate(rgn);
						rgn.Dispose();
						m_pCuttingLine[0] = Utilities.EmptyPoint;
						m_pCuttingLine[1] = Utilities.EmptyPoint;
						m_pCuttingLine[2] = Utilities.EmptyPoint;
						m_pCuttingLine[3] = Utilities.EmptyPoint;
					}
				}
			}
		}

		/// <summary>
		/// Picks the clicked shape as the cutting line. Only LINE shapes qualify; any other hit, or
		/// a miss, leaves the slots unchanged.
		/// </summary>
		private void _setCuttingLine(MouseEventArgs e)
		{
			Point fp = Point.Empty;
			Point sp = Point.Empty;
			Point ptMouse = new Point(e.X, e.Y);
			int nHotPointIndex = 0;			//裁剪线哪端被选中
			CGraph selGraph = ObjectOnClickedPoint(ptMouse, ref nHotPointIndex);
			if(selGraph == null) return;
			if(selGraph.DrawType != Tools.DRAW_TYPE.LINE) return;
			Graphics g = CreateGraphics();
			GraphicsPath path = new GraphicsPath();
			try
			{
				fp = Point.Round((PointF)(selGraph.PointsAL[0]));
				sp = Point.Round((PointF)selGraph.PointsAL[1]);
				// Slots 0 and 1 keep the line ends, and slot 2 the click, all in world
				// coordinates. Slot 3 stores the hot-point index in both X and Y.
				m_pCuttingLine[0] = fp;
				m_pCuttingLine[1] = sp;
				m_pCuttingLine[2] = Page2WorldPoint(ptMouse);
				m_pCuttingLine[3].X = nHotPointIndex;
				m_pCuttingLine[3].Y = nHotPointIndex;
				fp = _World2PagePoint(fp);
				sp = _World2PagePoint(sp);
				g.DrawLine(m_TracePen, fp, sp);
				// For STRETCH and any mode whose name starts with LENGTHEN, slot 2 is replaced by
				// whichever end lies farther from the click. The distances are compared in page
				// coordinates.
				if(m_TheDoc.DrawType == Tools.DRAW_TYPE.STRETCH || m_TheDoc.DrawType.ToString().StartsWith("LENGTHEN"))
				{
					double dDistance1 = Utilities.DistanceOfTwoPoints(fp, ptMouse, false);
					double dDistance2 = Utilities.DistanceOfTwoPoints(sp, ptMouse, false);
					if(dDistance1 > dDistance2)
						m_pCuttingLine[2] = m_pCuttingLine[0];		//corss point is nearer to first point or second point
					else
						m_pCuttingLine[2] = m_pCuttingLine[1];
				}
				// The path and the Graphics are released on both the normal and the exception
				// path. The early return keeps them from being released twice.
				path.Dispose();
				g.Dispose();
				return;
			}
			catch(Exception ex)
			{
				Log log = new Log();
				log.DoException(this, ex);
			}
			path.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Redraws the stored cutting line with the trace pen. Nothing is drawn when both ends are
		/// empty or when they coincide.
		/// </summary>
		private void _DrawCuttingLine()
		{
			if(m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
				return;
			if(m_pCuttingLine[0] == m_pCuttingLine[1])
				return;
			Graphics g = CreateGraphics();
			Point ptStart = _World2PagePoint(m_pCuttingLine[0]);
			Point ptEnd = _World2PagePoint(m_pCuttingLine[1]);
			g.DrawLine(m_TracePen, ptStart, ptEnd);
		}

		/// <summary>
		/// Besides showing the text, this resets the cursor for the current draw type. The
		/// three-argument overload leaves the cursor unchanged.
		/// </summary>
		public void SetStatusInfo(string strInfo)
		{
			m_MainForm.SetStatusInfo(strInfo);
			_SetCursor();
		}

		public void SetStatusInfo(string strInfo, MessageBoxButtons btn, MessageBoxIcon icon)
		{
			m_MainForm.SetStatusInfo(strInfo, btn, icon);
		}

		/// <summary>
		/// Type 0 loads ObjSelect.cur from a Cursors folder beside the startup path, after
		/// stripping "bin\Debug" from that path. Type 1 uses the cross cursor, and any other value
		/// keeps the current cursor.
		/// </summary>
		public void setCursor(int nCursorType)
		{
			string strCursorDir = System.IO.Path.Combine(Application.StartupPath.Replace("bin\\Debug", ""), "Cursors\\");
			switch(nCursorType)
			{
				case 0:
					Cursor = 
						new Cursor(strCursorDir + "ObjSelect.cur");
					break;
				case 1:
					Cursor = Cursors.Cross;
					break;
			}
		}

		/// <summary>
		/// Maps the document's draw type to a cursor embedded as a resource. The erase, group,
		/// ungroup and counter modes get the generated selection square instead.
		/// </summary>
		private void _SetCursor()
		{
			// Any type not listed keeps the current cursor.
			switch(m_TheDoc.drawType)
			{
				case Tools.DRAW_TYPE.STAND_BY:
					Cursor = Cursors.Cross;
					break;
				case Tools.DRAW_TYPE.LINE:
				case Tools.DRAW_TYPE.POLYGON:
				case Tools.DRAW_TYPE.POLYGON_RECT:
				case Tools.DRAW_TYPE.POLYGONELLIPSE:
					Cursor = getCursorResX("DrawLine.cur");
					break;
				case Tools.DRAW_TYPE.POLY_LINE:
				case Tools.DRAW_TYPE.WIPEOUT:
					Cursor = getCursorResX("DrawPolyLine.cur");
					break;
				case Tools.DRAW_TYPE.FREE_HAND_DRAW:
					Cursor = getCursorResX("DrawFreeHand.cur");
					break;
				case Tools.DRAW_TYPE.MULTI_LINE:
					Cursor = getCursorResX("DrawDbLine.cur");
					break;
				case Tools.DRAW_TYPE.DRAW_ARCH:
				case Tools.DRAW_TYPE.FIVEARCH:
					Cursor = getCursorResX("DrawArch.cur");
					break;
				case Tools.DRAW_TYPE.CURVE:
					Cursor = getCursorResX("DrawCurve.cur");
					break;
				case Tools.DRAW_TYPE.CIRCLE:
					Cursor = getCursorResX("DrawCircle.cur");
					break;
				case Tools.DRAW_TYPE.ELLIPSE:
					Cursor = getCursorResX("DrawEllipse.cur");
					break;
				case Tools.DRAW_TYPE.RECTANGLE:
					Cursor = getCursorResX("DrawRect.cur");
					break;
				case Tools.DRAW_TYPE.TEXT:
					Cursor = getCursorResX("DrawText.cur");
					break;
				case Tools.DRAW_TYPE.POINT:
					Cursor = getCursorResX("DrawPoint.cur");
					break;
				case Tools.DRAW_TYPE.HATCH:
					Cursor = getCursorResX("DrawHatch.cur");
					break;
				case Tools.DRAW_TYPE.IMAGE:
					Cursor = getCursorResX("DrawImage.cur");
					break;
				case Tools.DRAW_TYPE.ARRAY:
					Cursor = getCursorResX("EditArrayCopy.cur");
					break;
				case Tools.DRAW_TYPE.COPY:
					Cursor = getCursorResX("EditCopy.cur");
					break;
				case Tools.DRAW_TYPE.MOVE:
					Cursor = getCursorResX("EditMove.cur");
					break;
				case Tools.DRAW_TYPE.ROTATE:
					Cursor = getCursorResX("EditRotate.cur");
					break;
				case Tools.DRAW_TYPE.POLAR_COPY:
					Cursor = getCursorResX("EditPolarCopy.cur");
					break;
				case Tools.DRAW_TYPE.EDIT_ERASE:
				case Tools.DRAW_TYPE.EDIT_GROUP:
				case Tools.DRAW_TYPE.EDIT_UNGROUP:
				case Tools.DRAW_TYPE.INFO_COUNTER:
					Cursor = getSelectionCursor();
					break;
				case Tools.DRAW_TYPE.DIM_ALIGNED:
					Cursor = getCursorResX("DimAligned.cur");
					break;
				case Tools.DRAW_TYPE.STRETCH:
					Cursor = getCursorResX("EditStretch.cur");
					break;
				case Tools.DRAW_TYPE.LENGTHEN:
					Cursor = getCursorResX("EditLengthen.cur");
					break;
				case Tools.DRAW_TYPE.FILLET:
					Cursor = getCursorResX("EditFillet.cur");
					break;
				case Tools.DRAW_TYPE.CHAMFER:
					Cursor = getCursorResX("EditChamfer.cur");
					break;
				case Tools.DRAW_TYPE.BREAK:
				case Tools.DRAW_TYPE.BREAK_LENGTH:
				case Tools.DRAW_TYPE.BREAK_ANGLE:
					Cursor = getCursorResX("EditBreak.cur");
					break;
				case Tools.DRAW_TYPE.TRIM:
					Cursor = getCursorResX("EditTrim.cur");
					break;
				case Tools.DRAW_TYPE.EXTEND:
					Cursor = getCursorResX("EditExtend.cur");
					break;
				case Tools.DRAW_TYPE.MIRROR:
					Cursor = getCursorResX("EditMirror.cur");
					break;
				case Tools.DRAW_TYPE.OFFSET:
					Cursor = getCursorResX("EditOffset.cur");
					break;
				case Tools.DRAW_TYPE.SCALE:
					Cursor = getCursorResX("EditScale.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_REALTIME:
					Cursor = getCursorResX("ZoomRealtime.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_PREVIOUS:
					Cursor = getCursorResX("ZoomPrevious.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_DYNAMIC:
					Cursor = getCursorResX("ZoomDynamic.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_WINDOW:
					Cursor = getCursorResX("ZoomWindow.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_SCALE:
					Cursor = getCursorResX("ZoomScale.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_CENTER:
					Cursor = getCursorResX("ZoomCenter.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_IN:
					Cursor = getCursorResX("ZoomIn.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_OLUT:
					Cursor = getCursorResX("ZoomOut.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_ALL:
					Cursor = getCursorResX("ZoomAll.cur");
					break;
				case Tools.DRAW_TYPE.ZOOM_EXTENT:
					Cursor = getCursorResX("ZoomExtent.cur");
					break;
				case Tools.DRAW_TYPE.PAN_REAL:
					Cursor = getCursorResX("PanRealtime.cur");
					break;
				case Tools.DRAW_TYPE.PAN_POINT:
					Cursor = getCursorResX("PanPoint.cur");
					break;
				case Tools.DRAW_TYPE.PAN_LEFT:
					Cursor = getCursorResX("PanLeft.cur");
					break;
				case Tools.DRAW_TYPE.PAN_RIGHT:
					Cursor = getCursorResX("PanRight.cur");
					break;
				case Tools.DRAW_TYPE.PAN_UP:
					Cursor = getCursorResX("PanUp.cur");
					break;
				case Tools.DRAW_TYPE.PAN_DOWN:
					Cursor = getCursorResX("PanDown.cur");
					break;
				case Tools.DRAW_TYPE.INFO_DISTANCE:
					Cursor = getCursorResX("InfoDistance.cur");
					break;
				case Tools.DRAW_TYPE.INFO_LENGTH:
					Cursor = getCursorResX("InfoLength.cur");
					break;
				case Tools.DRAW_TYPE.INFO_ANGLE:
					Cursor = getCursorResX("InfoAngle.cur");
					break;
				case Tools.DRAW_TYPE.INFO_AREA:
					Cursor = getCursorResX("InfoArea.cur");
					break;
				case Tools.DRAW_TYPE.INFO_PROPERTY:
					Cursor = getCursorResX("InfoProperty.cur");
					break;				
			}
		}

		/// <summary>
		/// Draws a 6x6 outline in the current pen on a 7x7 bitmap and turns it into a cursor
		/// through an icon handle. The bitmap and its Graphics are disposed, while the icon handle
		/// goes into the Cursor.
		/// </summary>
		private Cursor getSelectionCursor()
		{
			using (Bitmap bmp = new Bitmap(7, 7))
			using (Graphics gImg = Graphics.FromImage(bmp))
			{
				gImg.DrawRectangle(m_TheDoc.GetCurrentPen(), 0, 0, 6, 6);
				IntPtr iP = bmp.GetHicon();
				Cursor cur = new Cursor(iP);
				return cur;
			}
		}

		/// <summary>
		/// The resource base name is the module name without its last four characters, plus
		/// ".bin.Debug.Cursors". Example: "SelvaTix.exe" becomes "SelvaTix.bin.Debug.Cursors". A
		/// name that is not in the resource set returns null.
		/// </summary>
		private Cursor getCursorResX(string strCursor)
		{
			string strName = GetType().Module.Name;
			strName = strName.Substring(0, strName.Length - 4);
			strName += ".bin.Debug.Cursors";
			ResourceManager rsm = new ResourceManager(strName, Assembly.GetExecutingAssembly());
			Cursor cur = (Cursor)rsm.GetObject(strCursor);
			return cur;
		}


		/// <summary>
		/// Each call returns a new Graphics, which the caller must dispose.
		/// </summary>
		public Graphics GetGraphics()
		{
			return CreateGraphics();
		}

		public float GetZoomFactor()
		{
			return m_fZoomScale;
		}

		/// <summary>
		/// Has an event-handler signature and saves the document to FileName, showing status text
		/// before and after the save.
		/// </summary>
		public void AutoSaveFile(Object sender, System.EventArgs e)
		{
			SetStatusInfo("Automaticlly saving data");
			m_TheDoc.SaveDocument(FileName, null);
			SetStatusInfo("Done with saving data");
		}

		public void CreateLogFile(string strLogFile)
		{
			// The log content is the current text of the main form's output window.
			DummyOutputWindow ow = m_MainForm.GetOutputWindow();
			string strText = ow.TxtBox.Text;
			m_TheDoc.CreateLogFile(strLogFile, strText);
			SetStatusInfo("Log file created");
		}

		/// <summary>
		/// DockPanel stores this string to restore the view: the type name, the file name and the
		/// caption, joined by commas.
		/// </summary>
		protected override string GetPersistString()
		{
			return GetType().ToString() + "," + FileName + "," + Text;
		}

		/// <summary>
		/// Reuses the context-menu close handler, passing a new menu item captioned "Cancel
		/// Changes" and null event args.
		/// </summary>
		public void CancelCommand()
		{
			_ContextMenuClose(new MenuItem("Cancel Changes"), null);
		}


		public void SetAutoScrollMinSize(int x, int y)
		{
			AutoScrollMinSize = new System.Drawing.Size(x, y);
		}


		/// <summary>
		/// Refreshes only the hatch shapes whose page-space bounds meet the client area. Any
		/// exception ends the loop without being reported.
		/// </summary>
		private void RefreshHatch()
		{
			Rectangle r = ClientRectangle;
			try
			{
				for(int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph tmpGraph = (CGraph)m_TheDoc.GraphsAL[i];
					if(tmpGraph is CHatch)
					{
						Rectangle rand = World2PageRect(tmpGraph.BoundingRect);
						bool b = r.IntersectsWith(rand);
						if(b) tmpGraph.RefreshObj(this);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Replaces st, if given, with a new shape built from ht. The old region is taken before
		/// removal so its area repaints, and undo is recorded unless ht has a "NO_UNDO" key,
		/// whatever its value.
		/// </summary>
		public void CreateNewGraph(Hashtable ht, CGraph st)
		{
			System.Diagnostics.Debug.Assert(ht != null);
			if(st != null)
			{
				Region r = st.GetRegion(this, true, 4);
				if(! ht.Contains("NO_UNDO"))
					AddUNDO(st);
				m_TheDoc.GraphsAL.Remove(st);
				Invalidate(r);
				Update();
			}
			// The new shape is refreshed, bordered and drawn before it joins the list. Afterwards
			// the trace points are cleared and window selection is switched off, so the next drag
			// starts fresh.
			m_CurrentGraph = m_TheDoc.NewGraph(ht);
			m_CurrentGraph.RefreshObj(this);
			m_CurrentGraph.UpdateBorder();
			m_CurrentGraph.DrawGraph(this);
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);
			if(! ht.Contains("NO_UNDO"))
				AddUNDO(m_CurrentGraph);
			FlashObject(m_CurrentGraph);
			m_FirstPoint = m_LastPoint = Utilities.EmptyPoint;
			m_bIsWinSelect = false;
		}

		private void CreateTextObject(Hashtable _ht, Point p)
		{
			// Nothing is made for a null table or an empty point, so nothing is added either.
			if(_ht == null || p == Utilities.EmptyPoint)
				return;
			// CreateTextClass sets m_CurrentGraph, which is then added to the list and the undo
			// history.
			CreateTextClass(_ht, p);
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);
			AddUNDO(m_CurrentGraph);
			FlashObject(m_CurrentGraph);
		}

		/// <summary>
		/// Builds a text shape at page point p and draws it, but does not add it to the document
		/// list.
		/// </summary>
		private void CreateTextClass(Hashtable _ht, Point p)
		{
			if(_ht == null || p == Utilities.EmptyPoint)
				return;
			string strTxt = (string)_ht["TEXT"];
			// A null TEXT_FONT falls back to the view's font. TEXT_COLOR must be present, because
			// it is unboxed.
			Font fTxt = (Font)_ht["TEXT_FONT"] == null ? Font : (Font)_ht["TEXT_FONT"];
			Graphics g = CreateGraphics();
			SizeF sf = g.MeasureString(strTxt, fTxt);
			PointF[] ptfs = {p};
			Page2WorldPointF(ref ptfs);
			g.Dispose();
			Hashtable ht = new Hashtable();
			ht["TYPE"] = typeof(CText);
			ht["TEXT"] = strTxt;
			ht["TEXT_FONT"] = fTxt;
			ht["TEXT_SIZE"] = sf;
			ht["TEXT_COLOR"] = (Color)_ht["TEXT_COLOR"];
			ht["TEXT_POINT"] = ptfs[0];
			// The bounding box is the page rectangle of the measured text size at p, converted to
			// world coordinates. TEXT_POINT holds p, also in world coordinates.
			ht["BOUNDING_RECT"] = Page2WorldRect(new Rectangle(p, Size.Round(sf)));
			ht["ROTATE"] = (float)0;
			m_CurrentGraph = m_TheDoc.NewGraph(ht);
			m_CurrentGraph.DrawGraph(this);
		}

		/// <summary>
		/// Creates an empty text box sized to the dragged page rectangle. It is added to the list
		/// with undo before editing starts, and its m_TextArea is set to the world rectangle.
		/// </summary>
		private void CreateLimitedText(Rectangle rect)
		{
			PointF[] pts = {rect.Location};
			Page2WorldPointF(ref pts);
			Hashtable ht = new Hashtable();
			ht["TYPE"] = typeof(CText);
			ht["TEXT"] = "";
			ht["TEXT_FONT"] = Font;
			ht["TEXT_SIZE"] = new SizeF(rect.Width, rect.Height);
			ht["TEXT_COLOR"] = Color.Black;
			ht["TEXT_POINT"] = pts[0];
			ht["BOUNDING_RECT"] = Page2WorldRect(rect);
			ht["ROTATE"] = (float)0;
			m_CurrentGraph = m_TheDoc.NewGraph(ht);
			((CText)m_CurrentGraph).m_TextArea = (RectangleF)Page2WorldRect(rect);
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);
			AddUNDO(m_CurrentGraph);
			EditLimitedText((CText)m_CurrentGraph);
		}

		//the objects list, join first two objects only
		private void JoinObjects(ArrayList al)
		{
			// The list must hold exactly [bool first side, graph 1, bool second side, graph 2];
			// any other count does nothing.
			if(al.Count != 4)
				return;
			//first index
			bool bFirstSide = (bool)al[0];
			CGraph gph1 = (CGraph)al[1];
			PointF ptFirstGph = (PointF)gph1.PointsAL[0];
			PointF ptLastFirstGph = (PointF)gph1.PointsAL[gph1.PointsAL.Count - 1];
			//second index
			bool bSecondSide = (bool)al[2];
			CGraph gph2 = (CGraph)al[3];
			PointF ptSecondGph = (PointF)gph2.PointsAL[0];
			PointF ptLastSecondGph = (PointF)gph2.PointsAL[gph2.PointsAL.Count - 1];

			// Two shapes with the same pair of endpoints, in either order, are not joined, and
			// nothing goes into the undo list.
			if((ptFirstGph == ptSecondGph && ptLastFirstGph == ptLastSecondGph) || (ptFirstGph == ptLastSecondGph && ptLastFirstGph == ptSecondGph))
			{
				return;
			}

			// Undo gets graph 2 marked deleted and a copy of graph 1 marked modified, both taken
			// before any point changes.
			CGraph tmpGraph = gph2.Clone() as CGraph;
			tmpGraph.ActionType = Tools.ACTION_TYPE.DELETED;
			AddUNDO(tmpGraph);
			tmpGraph = gph1.Clone() as CGraph;
			tmpGraph.ActionType = Tools.ACTION_TYPE.MODIFIED;
			AddUNDO(tmpGraph);

			// The combined old outlines are captured before the points change, so both old shapes
			// repaint.
			Region rgn0 = gph1.GetRegion(this, true);			//1st object's area
			rgn0.Union(gph2.GetRegion(this, true));				//1st object'area join 2nd object's area
			// After the optional reversal, graph 2's point 0 is always the end that touches graph
			// 1.
			if(! bSecondSide)
				gph2.PointsAL.Reverse();
			if(gph1 is CLine || gph1 is CArch)
				ConvertObject(ref gph1, typeof(CPolyLine));
			if(gph2 is CArch)
				ConvertObject(ref gph2, typeof(CPolyLine));
			if(gph1 is CPolyLine && gph2 is CCurve)
				ConvertObject(ref gph2, typeof(CPolyLine));
			// Inserting each point at the front puts graph 2's points ahead of graph 1's start in
			// reverse order. Appending puts them after its last point. In both cases a first point
			// equal to the touching end is skipped, so [A,B] joined with [B,C] at the last end
			// gives [A,B,C].
			if(bFirstSide == true)
			{
				for(int i = 0; i < gph2.PointsAL.Count; i++)
				{
					PointF pt = (PointF)gph2.PointsAL[i];
					if(i == 0 && pt == ((PointF)gph1.PointsAL[0]))
						continue;
					gph1.PointsAL.Insert(0, pt);
				}
			}
			else
			{
				for(int i = 0; i < gph2.PointsAL.Count; i++)
				{
					PointF pt = (PointF)gph2.PointsAL[i];
					if(i == 0 && pt == ((PointF)gph1.PointsAL[gph1.PointsAL.Count-1]))
						continue;
					gph1.PointsAL.Add(pt);
				}
			}
			// Graph 2 is removed and the view returns to stand-by with the cross cursor and no
			// hotspots.
			gph1.UpdateBorder();
			m_TheDoc.GraphsAL.Remove(gph2);
			Invalidate(rgn0);
			Update();
			rgn0.Dispose();
			m_alHotspot.Clear();
			m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
			setCursor(1);	
			FlashObject(gph1);
		}	

	}
}
