using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// Dimension anchor names: "Architecture" draws the civil tick, any other anchor name is a
	/// LineCap name (see Dimension.SetAnchor).
	/// </summary>
	public enum EN_DimensionAnchor
	{
		Architecture
	}

	/// <summary>
	/// Number of nodes of a shape kind (CGraph.m_nNode): a line has its begin and end point.
	/// </summary>
	public enum NODE
	{
		LINE = 2
	}

	/// <summary>
	/// Coordinates, drawing aids, picking, the context menu and the input box of the view.
	/// </summary>
	public partial class CGarveLinView : WeifenLuo.WinFormsUI.DockContent, IWinForm
	{
		private const int	SNAP_APERTURE		= 6;		// pixels around the mouse searched for a snap point
		private const int	SNAP_MARK			= 5;		// half size of the snap mark in pixels
		private const int	GRIP_SIZE			= 3;		// half size of a grip box in pixels
		private const int	NEAREST_NODE		= 8;		// pixels around the mouse searched for a node
		private const int	ORIGIN_AXIS			= 40;		// length of the axes of the origin mark in pixels
		private const int	GRID_MIN_SPACE		= 10;		// least pixels between two grid lines
		private const int	FLASH_INTERVAL		= 100;		// milliseconds a flashing shape stays on or off

		// The snap choices of DlgDraftingSettings are read once; the list is the dialog's own
		// static list, so later changes made in the dialog show here too.
		private bool		m_bSnapSettingRead	= false;

		#region Coordinations
		// Page: the scrolled and zoomed client area in pixels. World: the drawing's own units.
		// page = world * m_fZoomScale + AutoScrollPosition (AutoScrollPosition reads back negative).

		/// <summary>
		/// World point to page point. Utilities.EmptyPoint, which marks a point not set yet, stays
		/// Utilities.EmptyPoint.
		/// </summary>
		public Point World2PagePoint(Point point)
		{
			if (point == Utilities.EmptyPoint)
				return point;
			return _World2PagePoint(point);
		}

		public void World2PagePoint(ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = _World2PagePoint(points[i]);
			}
		}

		public PointF World2PagePointF(PointF point)
		{
			Point ptScroll = AutoScrollPosition;
			return new PointF((float)(point.X * (double)m_fZoomScale + ptScroll.X),
				(float)(point.Y * (double)m_fZoomScale + ptScroll.Y));
		}

		public void World2PagePointF(ref PointF[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = World2PagePointF(points[i]);
			}
		}

		/// <summary>
		/// Both corners are converted, so the page rectangle ends where the world one ends.
		/// </summary>
		public Rectangle World2PageRect(Rectangle rect)
		{
			Point pt0 = _World2PagePoint(rect.Location);
			Point pt1 = _World2PagePoint(new Point(rect.Right, rect.Bottom));
			return new Rectangle(pt0.X, pt0.Y, pt1.X - pt0.X, pt1.Y - pt0.Y);
		}

		/// <summary>
		/// Page point to world point; Utilities.EmptyPoint stays Utilities.EmptyPoint.
		/// </summary>
		public Point Page2WorldPoint(Point point)
		{
			if (point == Utilities.EmptyPoint)
				return point;
			return _Page2WorldPoint(point);
		}

		public void Page2WorldPoint(ref Point[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = _Page2WorldPoint(points[i]);
			}
		}

		public PointF Page2WorldPointF(PointF point)
		{
			Point ptScroll = AutoScrollPosition;
			return new PointF((float)((point.X - ptScroll.X) / (double)m_fZoomScale),
				(float)((point.Y - ptScroll.Y) / (double)m_fZoomScale));
		}

		public void Page2WorldPointF(ref PointF[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = Page2WorldPointF(points[i]);
			}
		}

		public Rectangle Page2WorldRect(Rectangle rect)
		{
			Point pt0 = _Page2WorldPoint(rect.Location);
			Point pt1 = _Page2WorldPoint(new Point(rect.Right, rect.Bottom));
			return new Rectangle(pt0.X, pt0.Y, pt1.X - pt0.X, pt1.Y - pt0.Y);
		}

		/// <summary>
		/// World point to page point, rounded to the nearest pixel, with no special points.
		/// </summary>
		private Point _World2PagePoint(Point point)
		{
			Point ptScroll = AutoScrollPosition;
			return new Point((int)Math.Round(point.X * (double)m_fZoomScale + ptScroll.X),
				(int)Math.Round(point.Y * (double)m_fZoomScale + ptScroll.Y));
		}

		/// <summary>
		/// Page point to world point, rounded to the nearest world unit, with no special points.
		/// </summary>
		private Point _Page2WorldPoint(Point point)
		{
			Point ptScroll = AutoScrollPosition;
			return new Point((int)Math.Round((point.X - ptScroll.X) / (double)m_fZoomScale),
				(int)Math.Round((point.Y - ptScroll.Y) / (double)m_fZoomScale));
		}

		/// <summary>
		/// Display coordinates, as typed into the dialogs: drawing units (GetUnit) measured from
		/// the coordinate origin, with Y pointing up. Converted to world units.
		/// </summary>
		public PointF Display2WorldPoint(PointF point)
		{
			Point ptOrigin = GetCoordOrigin();
			float fUnit = GetUnit();
			return new PointF(ptOrigin.X + point.X * fUnit, ptOrigin.Y - point.Y * fUnit);
		}

		public Point Display2WorldPoint(Point point)
		{
			return Point.Round(Display2WorldPoint((PointF)point));
		}

		/// <summary>
		/// Page point to display coordinates, rounded to whole drawing units, as the dialogs that
		/// pick a screen point receive it.
		/// </summary>
		public Point Page2DisplayPoint(Point point)
		{
			PointF ptWorld = Page2WorldPointF(point);
			Point ptOrigin = GetCoordOrigin();
			float fUnit = GetUnit();
			return Point.Round(new PointF((ptWorld.X - ptOrigin.X) / fUnit, (ptOrigin.Y - ptWorld.Y) / fUnit));
		}

		/// <summary>
		/// The coordinate origin in world units. Until Set Coord. Origin gives one, it is the lower
		/// left corner of the paper, so display coordinates on the paper are positive.
		/// </summary>
		private Point GetCoordOrigin()
		{
			if (m_CoordOrigin == Utilities.EmptyPoint)
				return new Point(0, m_sAutoScrollMinSize.Height);
			return m_CoordOrigin;
		}
		#endregion Coordinations

		#region State
		public CGarveLinDoc GetDocument()
		{
			return m_TheDoc;
		}

		/// <summary>
		/// The file the drawing is saved to.
		/// </summary>
		public string FileName
		{
			get { return m_fileName; }
			set { m_fileName = value; }
		}

		/// <summary>
		/// World units per drawing unit, as Global Settings chooses it: metric or inch.
		/// </summary>
		public float GetUnit()
		{
			return m_MainForm.GetGlobalSettings().GetUnit();
		}
		#endregion State

		#region Drawing aids
		/// <summary>
		/// Draws the grid over the client area, as dots or as lines; with bShow false the grid is
		/// wiped. The grid starts at the coordinate origin, one drawing unit apart, or ten, a
		/// hundred... units, whichever first leaves GRID_MIN_SPACE pixels between grid lines.
		/// </summary>
		public void DrawGrid(bool bShow, bool bPointGrid)
		{
			if (!bShow)
			{
				m_pGridPoints.Clear();
				Invalidate();
				return;
			}
			if (m_fZoomScale <= 0)
				return;

			double dSpace = GetUnit();
			while (dSpace * m_fZoomScale < GRID_MIN_SPACE)
				dSpace *= 10;

			Point ptOrigin = GetCoordOrigin();
			Rectangle rClient = ClientRectangle;
			PointF ptLeftTop = Page2WorldPointF(rClient.Location);
			PointF ptRightBottom = Page2WorldPointF(new PointF(rClient.Right, rClient.Bottom));
			int nLeft = (int)Math.Ceiling((ptLeftTop.X - ptOrigin.X) / dSpace);
			int nRight = (int)Math.Floor((ptRightBottom.X - ptOrigin.X) / dSpace);
			int nTop = (int)Math.Ceiling((ptLeftTop.Y - ptOrigin.Y) / dSpace);
			int nBottom = (int)Math.Floor((ptRightBottom.Y - ptOrigin.Y) / dSpace);

			m_pGridPoints.Clear();
			using (Graphics g = CreateGraphics())
			{
				for (int i = nLeft; i <= nRight; i++)
				{
					float fX = World2PagePointF(new PointF((float)(ptOrigin.X + i * dSpace), 0)).X;
					if (!bPointGrid)
					{
						g.DrawLine(Pens.LightGray, fX, rClient.Top, fX, rClient.Bottom);
						continue;
					}
					for (int j = nTop; j <= nBottom; j++)
					{
						float fY = World2PagePointF(new PointF(0, (float)(ptOrigin.Y + j * dSpace))).Y;
						Point pt = Point.Round(new PointF(fX, fY));
						m_pGridPoints.Add(pt);
						g.FillRectangle(Brushes.Gray, pt.X, pt.Y, 1, 1);
					}
				}
				if (!bPointGrid)
				{
					for (int j = nTop; j <= nBottom; j++)
					{
						float fY = World2PagePointF(new PointF(0, (float)(ptOrigin.Y + j * dSpace))).Y;
						g.DrawLine(Pens.LightGray, rClient.Left, fY, rClient.Right, fY);
					}
				}
			}
		}

		/// <summary>
		/// Draws the mark of the coordinate origin: an X axis to the right and a Y axis upwards.
		/// Without paint data (Show/Set Coord. Origin) the mark's area is only invalidated, so the
		/// next paint draws the mark, or wipes it when Show Coord. Origin is off.
		/// </summary>
		public void DrawCoordinationOrig(PaintEventArgs e)
		{
			Point ptOrigin = World2PagePoint(GetCoordOrigin());
			Rectangle rMark = new Rectangle(ptOrigin.X - 8, ptOrigin.Y - ORIGIN_AXIS - 16,
				ORIGIN_AXIS + 24, ORIGIN_AXIS + 24);
			if (e == null)
			{
				Invalidate(rMark);
				return;
			}

			Point ptX = new Point(ptOrigin.X + ORIGIN_AXIS, ptOrigin.Y);
			Point ptY = new Point(ptOrigin.X, ptOrigin.Y - ORIGIN_AXIS);
			// Drawn like the shapes of OnPaint, on the whole window, not only the clipped area.
			using (Graphics g = CreateGraphics())
			using (Pen pen = new Pen(Color.DarkGreen, 1))
			using (Font font = new Font("Arial", 7))
			{
				g.DrawLine(pen, ptOrigin, ptX);
				g.DrawLine(pen, ptX.X, ptX.Y, ptX.X - 5, ptX.Y - 3);
				g.DrawLine(pen, ptX.X, ptX.Y, ptX.X - 5, ptX.Y + 3);
				g.DrawLine(pen, ptOrigin, ptY);
				g.DrawLine(pen, ptY.X, ptY.Y, ptY.X - 3, ptY.Y + 5);
				g.DrawLine(pen, ptY.X, ptY.Y, ptY.X + 3, ptY.Y + 5);
				g.DrawRectangle(pen, ptOrigin.X - 3, ptOrigin.Y - 3, 6, 6);
				g.DrawString("X", font, Brushes.DarkGreen, ptX.X + 2, ptX.Y - 6);
				g.DrawString("Y", font, Brushes.DarkGreen, ptY.X - 4, ptY.Y - 14);
			}
		}

		/// <summary>
		/// While selected shapes show their grips, the grip under the mouse becomes the hot spot:
		/// m_pHotspot holds it (world) and m_alHotspot five entries for each selected shape on it:
		/// the shape, the spot (PointF, world), the node index (-1: the whole shape), the grip box
		/// (page) and the shape's index in the document. Returns whether the mouse is on a grip.
		/// </summary>
		private bool _DrawHotspot(Point pNew)
		{
			Point ptGrip = Utilities.EmptyPoint;
			Rectangle rGrip = Rectangle.Empty;
			for (int i = 0; i < m_alPointSelSignList.Count; i++)
			{
				Point ptTemp = (Point)m_alPointSelSignList[i];
				Point ptPage = _World2PagePoint(ptTemp);
				Rectangle r = new Rectangle(ptPage.X - GRIP_SIZE, ptPage.Y - GRIP_SIZE, 2 * GRIP_SIZE + 1, 2 * GRIP_SIZE + 1);
				if (r.Contains(pNew))
				{
					ptGrip = ptTemp;
					rGrip = r;
					break;
				}
			}

			// Still on the hot grip: nothing changes.
			if (ptGrip != Utilities.EmptyPoint && ptGrip == m_pHotspot && m_alHotspot.Count > 0)
				return true;

			// The grip that was hot is painted plain again.
			if (m_pHotspot != Utilities.EmptyPoint && m_alHotspot.Count > 3)
			{
				Rectangle rOld = (Rectangle)m_alHotspot[3];
				rOld.Inflate(1, 1);
				Invalidate(rOld);
				Update();
			}
			m_alHotspot.Clear();
			m_pHotspot = Utilities.EmptyPoint;

			if (ptGrip == Utilities.EmptyPoint)
				return false;

			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
				if (!st.IsSelected)
					continue;

				int nNode = -2;
				for (int j = 0; j < st.PointsAL.Count; j++)
				{
					if (st.PointsAL[j] is PointF && Point.Round((PointF)st.PointsAL[j]) == ptGrip)
					{
						nNode = j;
						break;
					}
				}
				// A grip that is no node of the shape (the middle of a line, the centre of a
				// rectangle, the quadrants of a circle) stands for the whole shape.
				if (nNode == -2)
				{
					Rectangle rBound = World2PageRect(st.BoundingRect);
					rBound.Inflate(GRIP_SIZE, GRIP_SIZE);
					if (!rBound.Contains(pNew))
						continue;
					nNode = -1;
				}
				m_alHotspot.Add(st);
				m_alHotspot.Add((PointF)ptGrip);
				m_alHotspot.Add(nNode);
				m_alHotspot.Add(rGrip);
				m_alHotspot.Add(i);
			}

			if (m_alHotspot.Count == 0)
				return false;

			m_pHotspot = ptGrip;
			using (Graphics g = CreateGraphics())
			using (SolidBrush brush = new SolidBrush(m_SnapPen.Color))
			{
				g.FillRectangle(brush, rGrip);
			}
			return true;
		}

		/// <summary>
		/// Drags the hot spot to the mouse: a node moves with its spot, a whole-shape spot moves
		/// the shape. m_pHotspot still holds the spot's last place; the caller moves it on.
		/// </summary>
		private void _DragDropHotspot(Point pNew)
		{
			Point ptNew = Page2WorldPoint(pNew);
			int dx = ptNew.X - m_pHotspot.X;
			int dy = ptNew.Y - m_pHotspot.Y;
			if (dx == 0 && dy == 0)
				return;

			Region rgn = new Region();
			rgn.MakeEmpty();
			// The grips are wiped; they are set again from the moved shapes below.
			for (int i = 0; i < m_alPointSelSignList.Count; i++)
			{
				Point pt = _World2PagePoint((Point)m_alPointSelSignList[i]);
				rgn.Union(new Rectangle(pt.X - GRIP_SIZE - 1, pt.Y - GRIP_SIZE - 1, 2 * GRIP_SIZE + 3, 2 * GRIP_SIZE + 3));
			}

			for (int i = 0; i + 4 < m_alHotspot.Count; i += 5)
			{
				CGraph st = (CGraph)m_alHotspot[i];
				PointF ptSpot = (PointF)m_alHotspot[i + 1];
				int nNode = (int)m_alHotspot[i + 2];
				// The old and the new place are repainted by their bounds, with room for the pen.
				int w = (int)Math.Ceiling(st.GetPenWidth()) + GRIP_SIZE + 2;
				Rectangle r = World2PageRect(st.BoundingRect);
				r.Inflate(w, w);
				rgn.Union(r);

				if (nNode < 0)
					st.Move(new SizeF(dx, dy));
				else
					st.DragSpot(this, ptSpot, dx, dy);
				st.UpdateBorder(this);
				m_alHotspot[i + 1] = new PointF(ptSpot.X + dx, ptSpot.Y + dy);

				r = World2PageRect(st.BoundingRect);
				r.Inflate(w, w);
				rgn.Union(r);
			}

			m_alPointSelSignList.Clear();
			Invalidate(rgn);
			Update();
			rgn.Dispose();

			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
				if (st.IsSelected)
					_DrawSelectObject(st);
			}
			m_TheDoc.isDirty = true;
		}

		/// <summary>
		/// Shows the mouse position in the status bar, in drawing units from the coordinate origin
		/// (the coordinates the dialogs take).
		/// </summary>
		private void _ShowMouseCoordinationPoint(Point pNew)
		{
			PointF ptWorld = Page2WorldPointF(pNew);
			Point ptOrigin = GetCoordOrigin();
			float fUnit = GetUnit();
			double dX = Math.Round((ptWorld.X - ptOrigin.X) / fUnit, 2);
			double dY = Math.Round((ptOrigin.Y - ptWorld.Y) / fUnit, 2);
			m_MainForm.StatusBar.Panels[0].Text = "X: " + dX + "  Y: " + dY;
		}

		/// <summary>
		/// Wipes the distance and angle text that the line tools show beside the rubber line.
		/// </summary>
		private void ClearStringInfo()
		{
			if (m_regClear == null)
				return;
			Invalidate(m_regClear);
			m_regClear.Dispose();
			m_regClear = null;
		}

		/// <summary>
		/// When Global Settings' Flash Object is on, the shape blinks (highlighted, then plain) as
		/// many times as its Flash Times list shows: the list's index plus one.
		/// </summary>
		public void FlashObject(CGraph st)
		{
			if (st == null || !DockGlobalSettings.FlashObject)
				return;

			bool bHighlighted = st.IsHighlighted;
			// The plain shape is painted again over its bounds, with room for the pen.
			Rectangle r = World2PageRect(st.BoundingRect);
			int w = (int)Math.Ceiling(st.GetPenWidth()) + 3;
			r.Inflate(w, w);
			for (int i = 0; i <= DockGlobalSettings.FlashTimes; i++)
			{
				st.IsHighlighted = true;
				st.DrawGraph(this);
				System.Threading.Thread.Sleep(FLASH_INTERVAL);
				st.IsHighlighted = false;
				Invalidate(r);
				Update();
				System.Threading.Thread.Sleep(FLASH_INTERVAL);
			}
			st.IsHighlighted = bHighlighted;
			st.DrawGraph(this);
		}

		/// <summary>
		/// Scrolls the centre of m_rZoomWindowWorld to the centre of the client area at the
		/// current zoom. The scroll area covers the paper and the whole-graph window at this zoom.
		/// </summary>
		private void CenterViewPort()
		{
			int nWidth = Math.Max(m_sAutoScrollMinSize.Width, m_rWholeGraphWindowWorld.Right);
			int nHeight = Math.Max(m_sAutoScrollMinSize.Height, m_rWholeGraphWindowWorld.Bottom);
			AutoScrollMinSize = new Size((int)(nWidth * m_fZoomScale), (int)(nHeight * m_fZoomScale));

			int nCenterX = m_rZoomWindowWorld.X + m_rZoomWindowWorld.Width / 2;
			int nCenterY = m_rZoomWindowWorld.Y + m_rZoomWindowWorld.Height / 2;
			// AutoScrollPosition is set with positive offsets; Windows Forms keeps them in range.
			AutoScrollPosition = new Point((int)(nCenterX * m_fZoomScale) - ClientRectangle.Width / 2,
				(int)(nCenterY * m_fZoomScale) - ClientRectangle.Height / 2);
		}

		/// <summary>
		/// Zooms so the page rectangle fills the client area; a rectangle larger than the client
		/// area zooms out.
		/// </summary>
		private void ZoomWindow(Rectangle rect)
		{
			Rectangle rWorld = Page2WorldRect(rect);
			float fScale = Math.Min((float)ClientRectangle.Width / Math.Abs(rWorld.Width),
				(float)ClientRectangle.Height / Math.Abs(rWorld.Height));
			// A window narrower than one world unit both ways gives no scale.
			if (float.IsInfinity(fScale) || float.IsNaN(fScale) || fScale <= 0)
				return;

			m_rZoomWindowWorld = rWorld;
			m_rWholeGraphWindowWorld = new Rectangle(0, 0, m_rZoomWindowWorld.Right, m_rZoomWindowWorld.Bottom);
			m_aPreZommScale.Add(m_fZoomScale);
			m_fZoomScale = fScale;

			CenterViewPort();
			Invalidate();
			Update();
		}

		/// <summary>
		/// Pans so that what lies under the first page point comes under the second, then ends
		/// Pan Point.
		/// </summary>
		private void PanPoint(Point ptFrom, Point ptTo)
		{
			int dx = ptTo.X - ptFrom.X;
			int dy = ptTo.Y - ptFrom.Y;
			AutoScrollPosition = new Point(-AutoScrollPosition.X - dx, -AutoScrollPosition.Y - dy);
			Invalidate();
			Update();

			m_FirstPoint = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
			setCursor(1);
			SetStatusInfo("Done of Pan Point");
		}
		#endregion Drawing aids

		#region Picking
		/// <summary>
		/// Where the line through pt0 and pt1 meets the line through pt2 and pt3. Parallel lines
		/// do not meet: the answer is Point.Empty.
		/// </summary>
		public Point _getIntersection(Point pt0, Point pt1, Point pt2, Point pt3)
		{
			double d = (pt1.X - pt0.X) * (double)(pt3.Y - pt2.Y) - (pt1.Y - pt0.Y) * (double)(pt3.X - pt2.X);
			if (d == 0)
				return Point.Empty;
			return Point.Round(_getIntersection((PointF)pt0, (PointF)pt1, (PointF)pt2, (PointF)pt3));
		}

		/// <summary>
		/// Where the line through pt0 and pt1 meets the line through pt2 and pt3. Two parallel
		/// lines, such as the offsets of two segments on one straight line, meet where the first
		/// one ends: pt1.
		/// </summary>
		public PointF _getIntersection(PointF pt0, PointF pt1, PointF pt2, PointF pt3)
		{
			double dx1 = pt1.X - pt0.X;
			double dy1 = pt1.Y - pt0.Y;
			double dx2 = pt3.X - pt2.X;
			double dy2 = pt3.Y - pt2.Y;
			double d = dx1 * dy2 - dy1 * dx2;
			if (d == 0)
				return pt1;
			double t = ((pt2.X - pt0.X) * dy2 - (pt2.Y - pt0.Y) * dx2) / d;
			return new PointF((float)(pt0.X + t * dx1), (float)(pt0.Y + t * dy1));
		}

		/// <summary>
		/// A closed path around the line from pt0 to pt1 (page), two pixels wide on each side and
		/// past each end, so a region made of it covers the line. It is built point by point, as
		/// Mono's GraphicsPath.Widen does nothing.
		/// </summary>
		private GraphicsPath getGPathForLine(Point pt0, Point pt1)
		{
			GraphicsPath gp = new GraphicsPath();
			double dx = pt1.X - pt0.X;
			double dy = pt1.Y - pt0.Y;
			double dLength = Math.Sqrt(dx * dx + dy * dy);
			if (dLength == 0)
			{
				gp.AddRectangle(new Rectangle(pt0.X - 2, pt0.Y - 2, 4, 4));
				return gp;
			}
			// Two pixels along the line (ux, uy) and across it (-uy, ux).
			float ux = (float)(dx / dLength * 2);
			float uy = (float)(dy / dLength * 2);
			gp.AddPolygon(new PointF[] {
				new PointF(pt0.X - ux - uy, pt0.Y - uy + ux),
				new PointF(pt1.X + ux - uy, pt1.Y + uy + ux),
				new PointF(pt1.X + ux + uy, pt1.Y + uy - ux),
				new PointF(pt0.X - ux + uy, pt0.Y - uy - ux) });
			return gp;
		}

		/// <summary>
		/// The node of a visible shape nearest to the page point, within NEAREST_NODE pixels, as a
		/// page point; Point.Empty when there is none.
		/// </summary>
		private Point getNearestPoint(Point pt)
		{
			Point ptNearest = Point.Empty;
			double dNearest = NEAREST_NODE;
			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
				ListViewItem lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
				if (lvi != null && lvi.SubItems[1].Text == "false")
					continue;

				ArrayList alNodes = new ArrayList();
				if (st is CPoint)
					alNodes.Add(st.GetPointPosition());
				else
				{
					for (int j = 0; j < st.PointsAL.Count; j++)
					{
						if (st.PointsAL[j] is PointF)
							alNodes.Add(st.PointsAL[j]);
					}
				}

				for (int j = 0; j < alNodes.Count; j++)
				{
					PointF ptPage = World2PagePointF((PointF)alNodes[j]);
					double d = Utilities.DistanceOfTwoPoints(ptPage, (PointF)pt, false);
					if (d <= dNearest)
					{
						dNearest = d;
						ptNearest = Point.Round(ptPage);
					}
				}
			}
			return ptNearest;
		}

		/// <summary>
		/// Object snap: while a tool or a dialog waits for a point, the mouse snaps to the nearest
		/// point of the kinds that DlgDraftingSettings turns on (with Object Snap On), or to the
		/// one kind chosen from the context menu for the next point (SHORT_SNAP_TYPE). The snap
		/// point gets a mark; m_rSnapInvalidate holds a world rectangle centred on it, SNAP_TYPE
		/// its kind, and m_alHotspot the shape, the point, the node index, the mark box and the
		/// shape's index.
		/// </summary>
		private void _MouseMove_ObjectSnap(MouseEventArgs e)
		{
			Point pMouse = new Point(e.X, e.Y);

			if (!m_bSnapSettingRead)
			{
				DlgDraftingSettings dlg = new DlgDraftingSettings();
				m_arSnapSetting = dlg.ObjectSnapSettings;
				dlg.Dispose();
				m_bSnapSettingRead = true;
			}

			ArrayList alTypes = new ArrayList();
			if (SHORT_SNAP_TYPE != "")
				alTypes.Add(SHORT_SNAP_TYPE);
			else if (m_arSnapSetting.Contains("OBJECT_SNAP_ON"))
				alTypes.AddRange(m_arSnapSetting);

			bool bPicking = m_TheDoc.DrawType != DRAW_TYPE.STAND_BY || m_TheDoc.dlgRepeat != DIALOG_REPEAT.NULL;

			PointF ptBest = Utilities.EmptyPointF;
			string strBest = "";
			CGraph stBest = null;
			int nBestNode = -1;
			double dBest = SNAP_APERTURE + 1;
			bool bBestWeak = true;

			if (bPicking && alTypes.Count > 0)
			{
				PointF ptMouseWorld = Page2WorldPointF(pMouse);
				bool bFar = alTypes.Contains("EXTENSION") || alTypes.Contains("APPARENT_INTERSECTION");
				// Segments of lines and poly lines: start, end, shape.
				ArrayList alSegments = new ArrayList();
				// Candidates: point, kind, shape, node index.
				ArrayList alCandidates = new ArrayList();

				for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
					ListViewItem lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
					if (lvi != null && (lvi.SubItems[1].Text == "false" || lvi.SubItems[3].Text == "true"))
						continue;

					Rectangle rBound = World2PageRect(st.BoundingRect);
					rBound.Inflate(SNAP_APERTURE, SNAP_APERTURE);
					bool bNear = rBound.Contains(pMouse);
					if (!bNear && !bFar)
						continue;

					bool bSegments = st is CLine || st is CPolyLine;
					bool bVertices = bSegments || st is CArch || st is CCurve || st is CMultiLine;
					ArrayList alVertices = new ArrayList();
					ArrayList alVertexIndex = new ArrayList();
					if (bVertices)
					{
						for (int j = 0; j < st.PointsAL.Count; j++)
						{
							if (st.PointsAL[j] is PointF)
							{
								alVertices.Add(st.PointsAL[j]);
								alVertexIndex.Add(j);
							}
						}
					}

					if (bNear)
					{
						if (alTypes.Contains("ENDPOINT") && alVertices.Count > 0)
						{
							for (int j = 0; j < alVertices.Count; j++)
							{
								// Lines and poly lines end at each vertex, other shapes at their
								// first and last point.
								if (bSegments || j == 0 || j == alVertices.Count - 1)
									alCandidates.Add(new object[] { alVertices[j], "ENDPOINT", st, alVertexIndex[j] });
							}
						}
						if (alTypes.Contains("NODE"))
						{
							if (st is CPoint)
								alCandidates.Add(new object[] { st.GetPointPosition(), "NODE", st, -1 });
							for (int j = 0; j < alVertices.Count; j++)
								alCandidates.Add(new object[] { alVertices[j], "NODE", st, alVertexIndex[j] });
						}
						if (alTypes.Contains("MIDPOINT") && bSegments)
						{
							for (int j = 1; j < alVertices.Count; j++)
								alCandidates.Add(new object[] { Utilities.CenterOfTwoPoints((PointF)alVertices[j - 1], (PointF)alVertices[j]), "MIDPOINT", st, -1 });
						}
						if (alTypes.Contains("CENTER"))
						{
							if (st is CArch)
								alCandidates.Add(new object[] { ((CArch)st).PointCenter, "CENTER", st, -1 });
							else if (st is CEllipse || st.GetClose())
								alCandidates.Add(new object[] { st.GetCenter(), "CENTER", st, -1 });
						}
						if (alTypes.Contains("QUADRANT") && st is CEllipse)
						{
							RectangleF r = st.BoundingRect;
							alCandidates.Add(new object[] { new PointF(r.Left + r.Width / 2, r.Top), "QUADRANT", st, -1 });
							alCandidates.Add(new object[] { new PointF(r.Right, r.Top + r.Height / 2), "QUADRANT", st, -1 });
							alCandidates.Add(new object[] { new PointF(r.Left + r.Width / 2, r.Bottom), "QUADRANT", st, -1 });
							alCandidates.Add(new object[] { new PointF(r.Left, r.Top + r.Height / 2), "QUADRANT", st, -1 });
						}
						if (alTypes.Contains("INSEDRTION"))
						{
							// Texts and images are placed by their upper left corner, blocks by
							// their centre.
							if (st is CMetrix)
								alCandidates.Add(new object[] { (PointF)st.BoundingRect.Location, "INSEDRTION", st, -1 });
							else if (st is CBlock)
								alCandidates.Add(new object[] { Utilities.CenterOfRectangle(st.BoundingRect), "INSEDRTION", st, -1 });
						}
						if (alTypes.Contains("TANGENT") && st is CCircle && m_FirstPoint != Utilities.EmptyPoint)
						{
							RectangleF r = st.BoundingRect;
							double dRadius = r.Width / 2.0;
							double dCX = r.Left + dRadius;
							double dCY = r.Top + r.Height / 2.0;
							double dDistance = Math.Sqrt((m_FirstPoint.X - dCX) * (m_FirstPoint.X - dCX) + (m_FirstPoint.Y - dCY) * (m_FirstPoint.Y - dCY));
							if (dDistance > dRadius)
							{
								double dAngle = Math.Atan2(m_FirstPoint.Y - dCY, m_FirstPoint.X - dCX);
								double dOpen = Math.Acos(dRadius / dDistance);
								alCandidates.Add(new object[] { new PointF((float)(dCX + dRadius * Math.Cos(dAngle + dOpen)), (float)(dCY + dRadius * Math.Sin(dAngle + dOpen))), "TANGENT", st, -1 });
								alCandidates.Add(new object[] { new PointF((float)(dCX + dRadius * Math.Cos(dAngle - dOpen)), (float)(dCY + dRadius * Math.Sin(dAngle - dOpen))), "TANGENT", st, -1 });
							}
						}
					}

					if (bSegments)
					{
						for (int j = 1; j < alVertices.Count; j++)
						{
							PointF pt0 = (PointF)alVertices[j - 1];
							PointF pt1 = (PointF)alVertices[j];
							double dx = pt1.X - pt0.X;
							double dy = pt1.Y - pt0.Y;
							double dLength2 = dx * dx + dy * dy;
							if (dLength2 == 0)
								continue;
							alSegments.Add(new object[] { pt0, pt1, st, bNear });

							// Where the mouse falls on the segment's line.
							double t = ((ptMouseWorld.X - pt0.X) * dx + (ptMouseWorld.Y - pt0.Y) * dy) / dLength2;
							if (bNear && alTypes.Contains("NEAREST"))
							{
								double tIn = Math.Max(0, Math.Min(1, t));
								alCandidates.Add(new object[] { new PointF((float)(pt0.X + tIn * dx), (float)(pt0.Y + tIn * dy)), "NEAREST", st, -1 });
							}
							if (alTypes.Contains("EXTENSION") && (t < 0 || t > 1))
								alCandidates.Add(new object[] { new PointF((float)(pt0.X + t * dx), (float)(pt0.Y + t * dy)), "EXTENSION", st, -1 });
							if (bNear && alTypes.Contains("PERPENDICULAR") && m_FirstPoint != Utilities.EmptyPoint)
							{
								// The foot of the perpendicular from the last point.
								double tFoot = ((m_FirstPoint.X - pt0.X) * dx + (m_FirstPoint.Y - pt0.Y) * dy) / dLength2;
								if (tFoot >= 0 && tFoot <= 1)
									alCandidates.Add(new object[] { new PointF((float)(pt0.X + tFoot * dx), (float)(pt0.Y + tFoot * dy)), "PERPENDICULAR", st, -1 });
							}
						}
					}
				}

				// Where two segments cross, or would cross when drawn longer.
				if (alTypes.Contains("INTERSECTION") || alTypes.Contains("APPARENT_INTERSECTION"))
				{
					for (int i = 0; i < alSegments.Count; i++)
					{
						object[] seg0 = (object[])alSegments[i];
						for (int j = i + 1; j < alSegments.Count; j++)
						{
							object[] seg1 = (object[])alSegments[j];
							PointF p0 = (PointF)seg0[0], p1 = (PointF)seg0[1], p2 = (PointF)seg1[0], p3 = (PointF)seg1[1];
							double d = (p1.X - p0.X) * (double)(p3.Y - p2.Y) - (p1.Y - p0.Y) * (double)(p3.X - p2.X);
							if (d == 0)
								continue;
							double t0 = ((p2.X - p0.X) * (double)(p3.Y - p2.Y) - (p2.Y - p0.Y) * (double)(p3.X - p2.X)) / d;
							double t1 = ((p2.X - p0.X) * (double)(p1.Y - p0.Y) - (p2.Y - p0.Y) * (double)(p1.X - p0.X)) / d;
							bool bOnBoth = t0 >= -1e-6 && t0 <= 1 + 1e-6 && t1 >= -1e-6 && t1 <= 1 + 1e-6;
							string strKind = bOnBoth ? "INTERSECTION" : "APPARENT_INTERSECTION";
							if (!alTypes.Contains(strKind) || (bOnBoth && !(bool)seg0[3] && !(bool)seg1[3]))
								continue;
							alCandidates.Add(new object[] { _getIntersection(p0, p1, p2, p3), strKind, seg0[2], -1 });
						}
					}
				}

				// The nearest candidate wins; the nearest point on a line or its extension only
				// when no other point is in reach.
				for (int i = 0; i < alCandidates.Count; i++)
				{
					object[] cand = (object[])alCandidates[i];
					PointF ptCand = (PointF)cand[0];
					string strKind = (string)cand[1];
					bool bWeak = strKind == "NEAREST" || strKind == "EXTENSION";
					double d = Utilities.DistanceOfTwoPoints(World2PagePointF(ptCand), (PointF)pMouse, false);
					if (d > SNAP_APERTURE)
						continue;
					if ((bBestWeak && !bWeak) || (bWeak == bBestWeak && d < dBest))
					{
						ptBest = ptCand;
						strBest = strKind;
						stBest = (CGraph)cand[2];
						nBestNode = (int)cand[3];
						dBest = d;
						bBestWeak = bWeak;
					}
				}
			}

			Rectangle rNew = Rectangle.Empty;
			if (stBest != null)
			{
				// Half a side of SNAP_APERTURE pixels in world units, at least one unit.
				int h = Math.Max(1, (int)Math.Ceiling(SNAP_APERTURE / m_fZoomScale));
				Point ptCenter = Point.Round(ptBest);
				rNew = new Rectangle(ptCenter.X - h, ptCenter.Y - h, 2 * h, 2 * h);
			}

			if (rNew == m_rSnapInvalidate && strBest == SNAP_TYPE)
				return;

			// The old mark is wiped.
			if (m_rSnapInvalidate != Rectangle.Empty)
			{
				Point ptOld = World2PagePoint(new Point(m_rSnapInvalidate.X + m_rSnapInvalidate.Width / 2,
					m_rSnapInvalidate.Y + m_rSnapInvalidate.Height / 2));
				Invalidate(new Rectangle(ptOld.X - SNAP_MARK - 3, ptOld.Y - SNAP_MARK - 3, 2 * SNAP_MARK + 7, 2 * SNAP_MARK + 7));
				Update();
			}
			m_rSnapInvalidate = rNew;
			SNAP_TYPE = strBest;

			if (stBest == null)
			{
				// Snap entries are dropped; grip entries (a hot spot) are kept.
				if (bPicking || m_pHotspot == Utilities.EmptyPoint)
					m_alHotspot.Clear();
				return;
			}

			Point c = World2PagePoint(new Point(rNew.X + rNew.Width / 2, rNew.Y + rNew.Height / 2));
			int m = SNAP_MARK;
			Rectangle rMark = new Rectangle(c.X - m, c.Y - m, 2 * m, 2 * m);

			m_alHotspot.Clear();
			m_alHotspot.Add(stBest);
			m_alHotspot.Add(ptBest);
			m_alHotspot.Add(nBestNode);
			m_alHotspot.Add(rMark);
			m_alHotspot.Add(m_TheDoc.GraphsAL.IndexOf(stBest));

			using (Graphics g = CreateGraphics())
			{
				switch (strBest)
				{
					case "ENDPOINT":
						g.DrawRectangle(m_SnapPen, rMark);
						break;
					case "MIDPOINT":
						g.DrawPolygon(m_SnapPen, new Point[] { new Point(c.X, c.Y - m), new Point(c.X + m, c.Y + m), new Point(c.X - m, c.Y + m) });
						break;
					case "CENTER":
						g.DrawEllipse(m_SnapPen, rMark);
						break;
					case "NODE":
						g.DrawEllipse(m_SnapPen, rMark);
						g.DrawLine(m_SnapPen, c.X - m, c.Y - m, c.X + m, c.Y + m);
						g.DrawLine(m_SnapPen, c.X - m, c.Y + m, c.X + m, c.Y - m);
						break;
					case "QUADRANT":
						g.DrawPolygon(m_SnapPen, new Point[] { new Point(c.X, c.Y - m), new Point(c.X + m, c.Y), new Point(c.X, c.Y + m), new Point(c.X - m, c.Y) });
						break;
					case "INSEDRTION":
						g.DrawRectangle(m_SnapPen, rMark);
						g.DrawRectangle(m_SnapPen, c.X - m / 2, c.Y - m / 2, m, m);
						break;
					case "PERPENDICULAR":
						g.DrawLine(m_SnapPen, c.X - m, c.Y + m, c.X + m, c.Y + m);
						g.DrawLine(m_SnapPen, c.X - m, c.Y + m, c.X - m, c.Y - m);
						g.DrawLine(m_SnapPen, c.X - m, c.Y, c.X, c.Y);
						g.DrawLine(m_SnapPen, c.X, c.Y, c.X, c.Y + m);
						break;
					case "TANGENT":
						g.DrawEllipse(m_SnapPen, rMark);
						g.DrawLine(m_SnapPen, c.X - m, c.Y - m, c.X + m, c.Y - m);
						break;
					case "NEAREST":
						g.DrawPolygon(m_SnapPen, new Point[] { new Point(c.X - m, c.Y - m), new Point(c.X + m, c.Y - m), new Point(c.X - m, c.Y + m), new Point(c.X + m, c.Y + m) });
						break;
					case "EXTENSION":
						g.DrawLine(m_SnapPen, c.X - m, c.Y, c.X + m, c.Y);
						g.DrawLine(m_SnapPen, c.X, c.Y - m, c.X, c.Y + m);
						break;
					default:
						// INTERSECTION and APPARENT_INTERSECTION
						g.DrawLine(m_SnapPen, c.X - m, c.Y - m, c.X + m, c.Y + m);
						g.DrawLine(m_SnapPen, c.X - m, c.Y + m, c.X + m, c.Y - m);
						break;
				}
			}
		}

		/// <summary>
		/// Selects by the window dragged from pt0 to pt1 (page). Dragged from left to right, it
		/// takes the shapes wholly inside it (window); from right to left, every shape it touches
		/// (crossing), as the highlighting while dragging showed.
		/// </summary>
		private void _WindowSelectionMode(Point pt0, Point pt1)
		{
			Rectangle rPage = new Rectangle(Math.Min(pt0.X, pt1.X), Math.Min(pt0.Y, pt1.Y),
				Math.Abs(pt1.X - pt0.X), Math.Abs(pt1.Y - pt0.Y));
			Rectangle rWorld = Page2WorldRect(rPage);
			bool bCrossing = pt0.X >= pt1.X;
			PointF[] ptCorners = { new PointF(rPage.Left, rPage.Top), new PointF(rPage.Right, rPage.Top),
				new PointF(rPage.Right, rPage.Bottom), new PointF(rPage.Left, rPage.Bottom) };

			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
				bool bWasHighlighted = st.IsHighlighted;
				st.IsHighlighted = false;

				bool bIn = false;
				ListViewItem lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
				if (lvi == null || (lvi.SubItems[1].Text != "false" && lvi.SubItems[3].Text != "true"))
				{
					if (!bCrossing)
					{
						bIn = rWorld.Contains(st.BoundingRect);
					}
					else
					{
						// The outline (page) touches the window when one of its points lies in it
						// or one of its pieces cuts a side of it.
						GraphicsPath gp = st.GetGraphicsPath(this, true, 0);
						PointF[] pts = (gp == null || gp.PointCount == 0) ? null : gp.PathPoints;
						if (pts == null)
							bIn = World2PageRect(st.BoundingRect).IntersectsWith(rPage);
						for (int j = 0; pts != null && j < pts.Length && !bIn; j++)
						{
							bIn = rPage.Contains(Point.Round(pts[j]));
							for (int k = 0; j > 0 && k < 4 && !bIn; k++)
							{
								PointF a0 = pts[j - 1], a1 = pts[j], e0 = ptCorners[k], e1 = ptCorners[(k + 1) % 4];
								double d = (a1.X - a0.X) * (double)(e1.Y - e0.Y) - (a1.Y - a0.Y) * (double)(e1.X - e0.X);
								if (d == 0)
									continue;
								double t = ((e0.X - a0.X) * (double)(e1.Y - e0.Y) - (e0.Y - a0.Y) * (double)(e1.X - e0.X)) / d;
								double u = ((e0.X - a0.X) * (double)(a1.Y - a0.Y) - (e0.Y - a0.Y) * (double)(a1.X - a0.X)) / d;
								bIn = t >= 0 && t <= 1 && u >= 0 && u <= 1;
							}
						}
						if (gp != null)
							gp.Dispose();
					}
				}

				if (bIn && !st.IsSelected)
				{
					_DrawSelectObject(st);
				}
				else if (bWasHighlighted)
				{
					// The highlighted shape is painted plain again over its bounds.
					Rectangle r = World2PageRect(st.BoundingRect);
					int w = (int)Math.Ceiling(st.GetPenWidth()) + 3;
					r.Inflate(w, w);
					Invalidate(r);
				}
			}
		}
		#endregion Picking

		#region Context menu
		/// <summary>
		/// Popup handler of the context menu: fills it for the running tool, or, with no tool
		/// running, for the grip, table or selection under the mouse. Called with no sender and a
		/// mouse event, it shows the menu at that point.
		/// </summary>
		private void _ContextMenu(object sender, EventArgs e)
		{
			if (sender == null && e is MouseEventArgs)
			{
				MouseEventArgs me = (MouseEventArgs)e;
				contextMenu1.Show(this, new Point(me.X, me.Y));
				return;
			}

			contextMenu1.MenuItems.Clear();
			if (m_bNoContextMenu)
				return;

			// A grip drag that starts with the click closing this menu is dropped once.
			if (m_pHotspot != Utilities.EmptyPoint && m_alHotspot.Count > 0)
				m_bContextMenuShowing = true;

			Menu menu = contextMenu1;
			DRAW_TYPE dt = m_TheDoc.DrawType;

			if (dt == DRAW_TYPE.STAND_BY && m_TheDoc.dlgRepeat == DIALOG_REPEAT.NULL)
			{
				if (m_objLastCommand is MenuItem)
				{
					AddContextItem(menu, "Repeat " + ((MenuItem)m_objLastCommand).Text.Replace("&", ""), m_objLastCommand);
					AddContextItem(menu, "-", null);
				}

				// A grip under the mouse
				if (m_pHotspot != Utilities.EmptyPoint && m_alHotspot.Count > 4)
				{
					AddContextItem(menu, "Move Node...", null);
					if ((int)m_alHotspot[2] >= 0)
						AddContextItem(menu, "Break at Node", null);
					AddContextItem(menu, "-", null);
				}

				// A body cell of a selected table under the mouse
				PointF ptWorld = Page2WorldPointF(PointToClient(Control.MousePosition));
				for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
				{
					CTable table = m_TheDoc.GraphsAL[i] as CTable;
					if (table == null || !table.IsSelected || !((RectangleF)table.BoundingRect).Contains(ptWorld))
						continue;
					if (table.Editable(this, ptWorld))
					{
						m_CurrentGraph = table;
						AddContextItem(menu, "Insert Row Above", null);
						AddContextItem(menu, "Insert Row Below", null);
						AddContextItem(menu, "Insert Column Left", null);
						AddContextItem(menu, "Insert Column Right", null);
						AddContextItem(menu, "Remove Row", null);
						AddContextItem(menu, "Remove Column", null);
						AddContextItem(menu, "-", null);
					}
					break;
				}

				ArrayList alSelected = GetSelectedObjects();
				if (alSelected.Count > 0)
				{
					AddContextItem(menu, "Delete", menuItemEditDelete);
					AddContextItem(menu, "Move", menuItemEditMove);
					AddContextItem(menu, "Copy", menuItemEditCopy);
					AddContextItem(menu, "Rotate", menuItemEditRotate);
					AddContextItem(menu, "Scale", menuItemEditScale);
					AddContextItem(menu, "Mirror", menuItemEditMirror);
					AddContextItem(menu, "Explode", menuItemEditExplode);
					AddContextItem(menu, "-", null);
					AddContextItem(menu, "Bring to Front", null);
					AddContextItem(menu, "Send to Back", null);

					// A conversion is offered when every selected shape can take it.
					bool bToPolyline = true, bToCurve = true, bToLines = true;
					for (int i = 0; i < alSelected.Count; i++)
					{
						CGraph st = (CGraph)alSelected[i];
						bToPolyline &= st is CLine || st is CPolygon || st is CCurve || st is CArch;
						bToCurve &= st is CPolyLine;
						bToLines &= st is CPolygon;
					}
					if (bToPolyline)
						AddContextItem(menu, "Convert to Polyline", null);
					if (bToCurve)
						AddContextItem(menu, "Convert to Curve", null);
					if (bToLines)
						AddContextItem(menu, "Convert to Lines", null);
					AddContextItem(menu, "-", null);
					AddContextItem(menu, "Clear Selection", menuItemEditClearSelection);
				}
				else
				{
					AddContextItem(menu, "Select Objects", menuItemEditSelectObjects);
					AddContextItem(menu, "Zoom All", menuItemZoomAll);
					AddContextItem(menu, "Zoom Previous", menuItemZoomPrevious);
					AddContextItem(menu, "Pan Real Time", menuItemPanRealTime);
					AddContextItem(menu, "Refresh", menuItemRefreshScreen);
				}
				return;
			}

			// A tool runs or a dialog waits for a point.
			if (dt == DRAW_TYPE.POLY_LINE || dt == DRAW_TYPE.WIPEOUT || dt == DRAW_TYPE.MULTI_LINE || dt == DRAW_TYPE.CURVE)
			{
				AddContextItem(menu, "Enter", null);
				if (dt != DRAW_TYPE.WIPEOUT)
					AddContextItem(menu, "Close", null);
			}
			if (dt == DRAW_TYPE.MULTI_LINE)
				AddContextItem(menu, "Line Spacing...", null);
			if (dt == DRAW_TYPE.FILLET)
				AddContextItem(menu, "Fillet Radius...", null);
			if (dt == DRAW_TYPE.CHAMFER)
				AddContextItem(menu, "Chamfer Distance...", null);
			if (dt == DRAW_TYPE.OFFSET)
				AddContextItem(menu, "Offset Distance...", null);
			if (dt == DRAW_TYPE.BREAK_LENGTH || dt == DRAW_TYPE.BREAK_ANGLE)
				AddContextItem(menu, "Number of Pieces...", null);
			if (dt.ToString().StartsWith("LENGTHEN"))
			{
				AddContextItem(menu, "Delta...", null);
				AddContextItem(menu, "Percent...", null);
				AddContextItem(menu, "Total...", null);
				AddContextItem(menu, "Dynamic", null);
			}
			if (dt == DRAW_TYPE.LINE || dt == DRAW_TYPE.CAP_LINE || dt == DRAW_TYPE.POLY_LINE ||
				dt == DRAW_TYPE.POLYGON || dt == DRAW_TYPE.CURVE || dt == DRAW_TYPE.MULTI_LINE ||
				dt == DRAW_TYPE.POLY_CLOUD || dt == DRAW_TYPE.DRAW_ARCH || dt == DRAW_TYPE.RECTANGLE)
			{
				AddContextItem(menu, "Import Points...", null);
			}
			if (menu.MenuItems.Count > 0)
				AddContextItem(menu, "-", null);

			// The snap kind for the next point only; the tag is the kind's name in the snap
			// settings.
			MenuItem itemSnap = AddContextItem(menu, "Snap To", null);
			AddContextItem(itemSnap, "Endpoint", "ENDPOINT");
			AddContextItem(itemSnap, "Midpoint", "MIDPOINT");
			AddContextItem(itemSnap, "Center", "CENTER");
			AddContextItem(itemSnap, "Node", "NODE");
			AddContextItem(itemSnap, "Quadrant", "QUADRANT");
			AddContextItem(itemSnap, "Intersection", "INTERSECTION");
			AddContextItem(itemSnap, "Apparent Intersection", "APPARENT_INTERSECTION");
			AddContextItem(itemSnap, "Extension", "EXTENSION");
			AddContextItem(itemSnap, "Insertion", "INSEDRTION");
			AddContextItem(itemSnap, "Perpendicular", "PERPENDICULAR");
			AddContextItem(itemSnap, "Tangent", "TANGENT");
			AddContextItem(itemSnap, "Nearest", "NEAREST");
			for (int i = 0; i < itemSnap.MenuItems.Count; i++)
				itemSnap.MenuItems[i].Checked = (string)itemSnap.MenuItems[i].Tag == SHORT_SNAP_TYPE;

			AddContextItem(menu, "-", null);
			AddContextItem(menu, "Cancel Changes", null);
		}

		/// <summary>
		/// Adds an item that _ContextMenuClose answers. A MenuItem tag is the view's menu item the
		/// context item clicks; a string tag is a snap kind.
		/// </summary>
		private MenuItem AddContextItem(Menu menu, string strText, object tag)
		{
			MenuItem item = new MenuItem(strText, new EventHandler(_ContextMenuClose));
			item.Tag = tag;
			menu.MenuItems.Add(item);
			return item;
		}

		/// <summary>
		/// Click handler of the context menu's items, told apart by their text.
		/// </summary>
		private void _ContextMenuClose(object sender, EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			if (item == null || item.MenuItems.Count > 0)
				return;

			if (item.Tag is MenuItem)
			{
				((MenuItem)item.Tag).PerformClick();
				return;
			}
			if (item.Tag is string)
			{
				SHORT_SNAP_TYPE = (string)item.Tag;
				SetStatusInfo("The next point snaps to " + item.Text);
				return;
			}

			DRAW_TYPE dt = m_TheDoc.DrawType;
			switch (item.Text)
			{
				case "Cancel Changes":
					// The running command ends; what it has already made stays.
					if (m_FirstPoint != Utilities.EmptyPoint && m_LastPoint != Utilities.EmptyPoint)
						CleanTraceLine();
					ClearStringInfo();
					resetCuttingLine();
					m_rSnapInvalidate = Rectangle.Empty;
					SHORT_SNAP_TYPE = "";
					m_alHotspot.Clear();
					m_pHotspot = Utilities.EmptyPoint;
					m_alJoin.Clear();
					m_alCurvePoints.Clear();
					m_FirstPoint = m_LastPoint = Utilities.EmptyPoint;
					m_bIsWinSelect = false;
					m_CurrentGraph = null;
					if (GO != null && GO.Visible)
						GO.Hide();
					m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
					m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
					setCursor(1);
					Invalidate();
					SetStatusInfo("Action canceled");
					break;

				case "Enter":
				case "Close":
					// Ends the poly line, multi line or spline being drawn (a closed poly line
					// ends closed); the tool stays on for the next one.
					if (m_CurrentGraph != null)
					{
						if (item.Text == "Close" || dt == DRAW_TYPE.WIPEOUT && m_FirstPoint != Utilities.EmptyPoint)
						{
							if (m_CurrentGraph is CMultiLine)
								m_CurrentGraph.SetClose(this, true);
							else
								m_CurrentGraph.SetClose(true);
						}
						m_CurrentGraph.UpdateBorder();
						// A spline is only collected while its points are clicked.
						if (dt == DRAW_TYPE.CURVE && m_CurrentGraph.PointsAL.Count > 1 && !m_TheDoc.GraphsAL.Contains(m_CurrentGraph))
						{
							m_TheDoc.GraphsAL.Add(m_CurrentGraph);
							AddUNDO(m_CurrentGraph);
						}
						if (m_TheDoc.GraphsAL.Contains(m_CurrentGraph))
						{
							m_TheDoc.isDirty = true;
							m_CurrentGraph.DrawGraph(this);
							FlashObject(m_CurrentGraph);
						}
					}
					m_CurrentGraph = null;
					m_FirstPoint = m_LastPoint = Utilities.EmptyPoint;
					ClearStringInfo();
					Invalidate();
					SetStatusInfo("Done; click the first point of the next one");
					break;

				case "Line Spacing...":
					ShowGopher(m_TheDoc.MULTI_LINE_DISTANCE / GetUnit());
					SetStatusInfo("Type the spacing of the multi line and click the view");
					break;
				case "Fillet Radius...":
					ShowGopher(m_TheDoc.FILLET_RADIUS / GetUnit());
					SetStatusInfo("Type the fillet radius and click the view");
					break;
				case "Chamfer Distance...":
					ShowGopher(m_TheDoc.CHAMFER_DISTANCE / GetUnit());
					SetStatusInfo("Type the chamfer distance and click the view");
					break;
				case "Offset Distance...":
					ShowGopher(m_TheDoc.OFFSET_DISTANCE / GetUnit());
					SetStatusInfo("Type the offset distance and click the view");
					break;
				case "Number of Pieces...":
					ShowGopher(dt == DRAW_TYPE.BREAK_LENGTH ? m_TheDoc.BREAK_LENGTH : m_TheDoc.BREAK_ANGLE);
					SetStatusInfo("Type the number of pieces and click the view");
					break;

				case "Delta...":
				case "Percent...":
				case "Total...":
					// The typed amount is read again at each line picked (see _MouseDown).
					if (item.Text == "Delta...")
						m_TheDoc.DrawType = DRAW_TYPE.LENGTHEN_DELTA;
					else if (item.Text == "Percent...")
						m_TheDoc.DrawType = DRAW_TYPE.LENGTHEN_PERCENT;
					else
						m_TheDoc.DrawType = DRAW_TYPE.LENGTHEN_TOTAL;
					resetCuttingLine();
					ShowGopher(item.Text == "Percent..." ? 100f : 0f);
					SetStatusInfo("Type the " + item.Text.Replace("...", "").ToLower() + " of the lengthening and click the view");
					break;
				case "Dynamic":
					m_TheDoc.DrawType = DRAW_TYPE.LENGTHEN_DYNAMIC;
					resetCuttingLine();
					SetStatusInfo("Please select a line segment, then click its new end");
					break;

				case "Import Points...":
					RunImportPointGraph(Utilities.EmptyPoint);
					break;

				case "Move Node...":
					MoveNode(Utilities.EmptyPoint);
					break;
				case "Break at Node":
					if (m_alHotspot.Count > 4)
						BreakObject((CGraph)m_alHotspot[0], (PointF)m_alHotspot[1]);
					break;

				case "Insert Row Above":
				case "Insert Row Below":
				case "Insert Column Left":
				case "Insert Column Right":
				case "Remove Row":
				case "Remove Column":
					// The table and its cell were taken when the menu opened.
					CTable table = m_CurrentGraph as CTable;
					if (table == null)
						break;
					CGraph cgUndo = table.Clone() as CGraph;
					cgUndo.ActionType = ACTION_TYPE.MODIFIED;
					cgUndo.IsSelected = cgUndo.IsHighlighted = false;
					AddUNDO(cgUndo);
					if (item.Text == "Insert Row Above")
						table.InsertRow(this, true);
					else if (item.Text == "Insert Row Below")
						table.InsertRow(this, false);
					else if (item.Text == "Insert Column Left")
						table.InsertColumn(this, true);
					else if (item.Text == "Insert Column Right")
						table.InsertColumn(this, false);
					else if (item.Text == "Remove Row")
						table.RemoveRow(this);
					else
						table.RemoveColumn(this);
					_ClearSelection();
					m_TheDoc.isDirty = true;
					Invalidate();
					break;

				case "Bring to Front":
					MoveBack2Front();
					m_TheDoc.isDirty = true;
					break;
				case "Send to Back":
					MoveFront2Back();
					m_TheDoc.isDirty = true;
					Invalidate();
					break;

				case "Convert to Polyline":
				case "Convert to Curve":
				case "Convert to Lines":
					// ConvertObject takes the shapes of m_alHotspot: those of the grip under the
					// mouse, or else every selected shape.
					if (m_alHotspot.Count == 0)
					{
						for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
						{
							CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
							if (!st.IsSelected)
								continue;
							m_alHotspot.Add(st);
							m_alHotspot.Add(st.GetCenter());
							m_alHotspot.Add(-1);
							m_alHotspot.Add(Rectangle.Empty);
							m_alHotspot.Add(i);
						}
					}
					if (item.Text == "Convert to Polyline")
						ConvertObject(typeof(CPolyLine));
					else if (item.Text == "Convert to Curve")
						ConvertObject(typeof(CCurve));
					else
						ConvertObject(typeof(CLine));
					m_alHotspot.Clear();
					m_pHotspot = Utilities.EmptyPoint;
					m_TheDoc.isDirty = true;
					break;
			}
		}

		/// <summary>
		/// Shows the input box at the mouse with a value to change; ReactionGO takes the typed
		/// value when the view is clicked.
		/// </summary>
		private void ShowGopher(float fValue)
		{
			if (GO == null || GO.IsDisposed)
				GO = new DlgGopher();
			GO.obj = null;
			GO.Active(new PointF(Control.MousePosition.X, Control.MousePosition.Y));
			GO.SetValue(fValue);
		}
		#endregion Context menu

		#region Input box and pending dialogs
		/// <summary>
		/// Acts on what was typed into the input box, which the click on the view has just closed:
		/// the text of a table cell or a limited text, a tool's value (fillet radius, chamfer,
		/// offset or multi line distance in drawing units, number of pieces), or the amount that
		/// the Lengthen tools read at each line picked.
		/// </summary>
		private void ReactionGO()
		{
			string strValue = GO.GetValue();
			DRAW_TYPE dt = m_TheDoc.DrawType;

			if (dt == DRAW_TYPE.TABLE_CELL || dt == DRAW_TYPE.LIMITED_TEXT)
			{
				CText text = GO.obj as CText;
				GO.obj = null;
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				if (text == null)
					return;

				// The shape that holds the text: the limited text itself, or the cell's table.
				CGraph owner = text;
				if (dt == DRAW_TYPE.TABLE_CELL)
				{
					owner = null;
					PointF ptCell = Utilities.CenterOfRectangle(text.m_TextArea);
					for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
					{
						CTable table = m_TheDoc.GraphsAL[i] as CTable;
						if (table != null && table.GetCellFromPoint(ptCell) == text)
						{
							owner = table;
							break;
						}
					}
				}
				if (owner != null)
				{
					CGraph cgUndo = owner.Clone() as CGraph;
					cgUndo.ActionType = ACTION_TYPE.MODIFIED;
					cgUndo.IsSelected = cgUndo.IsHighlighted = false;
					AddUNDO(cgUndo);
				}

				// The text toolbar formats the input box; its font, colour and alignment go to the
				// text. A cell's box showed the font at the zoom, so the zoom is taken out again.
				TextBox tb = GO.textBox;
				text.SetText(strValue);
				text.TextColor = tb.ForeColor;
				text.TextAlign = tb.TextAlign;
				if (dt == DRAW_TYPE.TABLE_CELL)
					text.TextFont = new Font(tb.Font.FontFamily, tb.Font.Size / m_fZoomScale, tb.Font.Style);
				else
					text.TextFont = tb.Font;

				if (owner != null)
					owner.RefreshObj(this);
				Invalidate(World2PageRect(Rectangle.Round(text.m_TextArea)));
				m_TheDoc.isDirty = true;
				setCursor(1);
				SetStatusInfo("Text is changed");
				return;
			}

			if (dt == DRAW_TYPE.FILLET || dt == DRAW_TYPE.CHAMFER || dt == DRAW_TYPE.OFFSET ||
				dt == DRAW_TYPE.MULTI_LINE || dt == DRAW_TYPE.BREAK_LENGTH || dt == DRAW_TYPE.BREAK_ANGLE ||
				dt.ToString().StartsWith("LENGTHEN"))
			{
				float fValue;
				if (!float.TryParse(strValue, out fValue))
				{
					SetStatusInfo("\"" + strValue + "\" is not a number", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (dt == DRAW_TYPE.FILLET)
					m_TheDoc.FILLET_RADIUS = fValue * GetUnit();
				else if (dt == DRAW_TYPE.CHAMFER)
					m_TheDoc.CHAMFER_DISTANCE = fValue * GetUnit();
				else if (dt == DRAW_TYPE.OFFSET)
					m_TheDoc.OFFSET_DISTANCE = fValue * GetUnit();
				else if (dt == DRAW_TYPE.MULTI_LINE)
					m_TheDoc.MULTI_LINE_DISTANCE = fValue * GetUnit();
				else if (dt == DRAW_TYPE.BREAK_LENGTH)
					m_TheDoc.BREAK_LENGTH = (uint)Math.Max(1, Math.Round(fValue));
				else if (dt == DRAW_TYPE.BREAK_ANGLE)
					m_TheDoc.BREAK_ANGLE = (uint)Math.Max(1, Math.Round(fValue));

				if (dt.ToString().StartsWith("LENGTHEN"))
					SetStatusInfo("Please select a line segment end point to lengthen by " + strValue);
				else
					SetStatusInfo("Value " + strValue + " is taken");
			}
		}

		/// <summary>
		/// A dialog that waits for a screen point (CGarveLinDoc.dlgRepeat) gets the clicked point,
		/// in display coordinates, and opens again. Returns whether the click was used; a dialog
		/// waiting for objects to be selected leaves the click to the selection.
		/// </summary>
		private bool DlgRepeat(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			// A shown snap mark moves the pick onto the snap point.
			if (m_rSnapInvalidate != Rectangle.Empty)
			{
				pt.X = m_rSnapInvalidate.X + m_rSnapInvalidate.Width / 2;
				pt.Y = m_rSnapInvalidate.Y + m_rSnapInvalidate.Height / 2;
				pt = World2PagePoint(pt);
			}
			Point ptDisplay = Page2DisplayPoint(pt);
			DIALOG_REPEAT dr = m_TheDoc.dlgRepeat;

			// The table's window: the first click gives its first corner, the second click the
			// other one, and the dialog opens with both.
			if (dr == DIALOG_REPEAT.TABLE_WINDOW_BOUNDARY)
			{
				if (m_FirstPoint == Utilities.EmptyPoint)
				{
					m_FirstPoint = Page2WorldPoint(pt);
					SetStatusInfo("Click the second corner of the table");
					return true;
				}
				Point ptFirst = Page2DisplayPoint(World2PagePoint(m_FirstPoint));
				m_FirstPoint = Utilities.EmptyPoint;
				m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
				RunDlgTable(ptFirst, ptDisplay);
				return true;
			}

			bool bUsed = true;
			m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
			if (dr == DIALOG_REPEAT.CIRCLE_ELLIPSE)
				DlgCircleEllipse(ptDisplay, -1);
			else if (dr == DIALOG_REPEAT.TABLE_FIRST_POINT)
				RunDlgTable(ptDisplay, Utilities.EmptyPointF);
			else if (dr == DIALOG_REPEAT.TABLE_SECOND_POINT)
				RunDlgTable(Utilities.EmptyPointF, ptDisplay);
			else if (dr == DIALOG_REPEAT.IMPORT_RELATED_POINT)
				RunImportPointGraph(ptDisplay);
			else if (dr == DIALOG_REPEAT.GRADIENT_TEXT)
				DlgGradientText(ptDisplay);
			else if (dr == DIALOG_REPEAT.MOVE_COPY)
			{
				// Move, Copy and Stretch run their dialog with their tool on; the grip's Move Node
				// runs it with no tool.
				if (m_TheDoc.DrawType == DRAW_TYPE.MOVE || m_TheDoc.DrawType == DRAW_TYPE.COPY || m_TheDoc.DrawType == DRAW_TYPE.STRETCH)
					RunMoveCopy(ptDisplay);
				else
					MoveNode(ptDisplay);
			}
			else if (dr == DIALOG_REPEAT.ROTATE_CENTER)
				RotateObject(ptDisplay);
			else if (dr == DIALOG_REPEAT.POLAR_CENTER)
				PolarCopyObject(true, ptDisplay);
			else if (dr == DIALOG_REPEAT.SCALE_PICK_POINTS)
				ScaleObject(ptDisplay);
			else if (dr == DIALOG_REPEAT.BLOCK_DEFINITION_PICK_POINT)
				MakeBlock(new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta));
			else if (dr == DIALOG_REPEAT.CLICK_COORD_ORIGIN)
				CoordOrigin(ptDisplay);
			else if (dr == DIALOG_REPEAT.ARCH)
				ConstructArch(ptDisplay);
			else if (dr == DIALOG_REPEAT.POLYGON)
				CreatePolygon(ptDisplay);
			else if (dr == DIALOG_REPEAT.PRINT_PICK_POINT)
				MainForm.m_MainFoorm.RunPrintDialog(ptDisplay);
			else
			{
				// Waiting for objects: the click goes on to the selection.
				m_TheDoc.dlgRepeat = dr;
				bUsed = false;
			}
			return bUsed;
		}
		#endregion Input box and pending dialogs
	}
}
