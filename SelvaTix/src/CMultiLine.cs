/*
 * Keeps a main polyline (the base class's PointsAL) together with a side line in m_alMultiLines
 * that runs parallel to it at m_fDistance. Each main segment is offset by Utilities.getPairLine,
 * and neighbouring offset segments are joined at the view's _getIntersection point. setPairLine
 * extends the side line by one vertex per new main vertex, ResetPairLine rebuilds it from scratch,
 * and SetClose bends its first and last vertices to meet the offset of the closing edge. Drawing,
 * hit regions and transforms handle both point lists, while scaling and distance changes rebuild
 * the side line through the view. BreakObject cuts the main line and can return a Hashtable that
 * describes a new CMultiLine for the remaining part.
 */
namespace SelvaTix
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Tools;

	/// <summary>	
    /// A Multi Line is composd by lines of pair of major line and minor line.
    /// Objects: 
    ///     PolyLine (main line): 
    ///         Keeps the shape of the main line. all coordinates of its vertexs.
    ///     MultiLine (sub line): 
    ///         Keeps the pair-wise points over the main line's with specific distance. 
    /// Funcitions:
    ///     Automatically calculate all pair-wise points.
    ///     Use closed seg. lines to draw polyline.
    /// </summary>	
	[Serializable()]
	public class CMultiLine : CVector
	{
		/// <summary>
		/// Offset passed to every getPairLine call; setting it through Distance rebuilds an
		/// existing side line.
		/// </summary>
		public float		m_fDistance = 20.0f;
		/// <summary>
		/// In this class it only sets the initial capacity of m_alMultiLines.
		/// </summary>
		public int			m_nMultiLineNumber = 1;
		/// <summary>
		/// Side-line vertices as boxed PointF in world coordinates; when built by ResetPairLine or
		/// setPairLine it has exactly one vertex per main vertex, and BreakObject and
		/// GetCounterpartPoint rely on that index match.
		/// </summary>
		public ArrayList	m_alMultiLines = new ArrayList();

		public class CSideLine
		{
			public float		m_fDis = 20.0f;
			public CPolyLine	m_PolyLine = new CPolyLine();
		}
		public CMultiLine():base()
		{
			m_alMultiLines = new ArrayList(m_nMultiLineNumber);
		}
		/// <summary>
		/// Reads the optional keys that BreakObject writes for a new piece; a missing key keeps the
		/// field default, and each unboxing cast needs exactly a bool, float or int value or it
		/// throws InvalidCastException.
		/// </summary>
		public 	CMultiLine(Hashtable ht):base(ht)
		{
			if(ht.Contains("IS_CLOSED"))
			{
				m_bIsClosed = (bool)ht["IS_CLOSED"];
			}
			if(ht.Contains("DISTANCE"))
			{
				m_fDistance = (float)ht["DISTANCE"];
			}
			if(ht.Contains("MULTILINE_NUMBER"))
			{
				m_nMultiLineNumber = (int)ht["MULTILINE_NUMBER"];
				// Only capacity is reserved; the list stays empty until the side line is built.
				m_alMultiLines = new ArrayList(m_nMultiLineNumber);
			}
		}
		
		#region Member Properties

		/// <summary>
		/// Identify whether the MultiLine is closed which is a offset polygon
		/// </summary>
		[Category("Geometry")]
		[Description("Closed Multi-line is a offset polygon")]
		public bool IsClosed
		{
			set{ m_bIsClosed = value; }
			get{ return m_bIsClosed; }
		}

		/// <summary>
		/// Distance between the main line and the side line
		/// </summary>
		[Category("Geometry")]
		[Description("Construct distance between the 2 lines")]
		public float Distance
		{
			// An empty side line is left alone, because DrawGraph builds it lazily; a built one is
			// recomputed, and closing is redone since ResetPairLine always leaves open ends.
			set 
			{
				m_fDistance = value; 
				if(m_alMultiLines.Count > 0)
				{
					CGarveLinView view = MainForm.m_MainFoorm.GetActiveView();
					ResetPairLine(view);
					if(IsClosed)
						SetClose(view,true);
				}
			}
			get{ return m_fDistance; }
		}

		#endregion

		#region _virtual_ implementation 
		
		public override Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.MULTI_LINE;
		}

		public override bool GetClose()
		{
			return IsClosed;
		}

		/// <summary>
		/// Meant to be called right after one main vertex is appended; with three or more main
		/// points it expects the side line to already hold the previous offset vertices, or the
		/// index reads fail.
		/// </summary>
		public override void setPairLine(CGarveLinView theView)
		{
			ArrayList alPoints = PointsAL;
			if(alPoints.Count < 2)
				return;
			
			PointF[] pPair;
			if(alPoints.Count == 2)
			{
				pPair = Utilities.getPairLine(theView,(PointF)alPoints[0],(PointF)alPoints[1],m_fDistance);
				m_alMultiLines.Add(pPair[0]);
				m_alMultiLines.Add(pPair[1]);
				// clear the rectangled trace of the intersection points
				ClearTraceLine(theView,pPair[0],pPair[1]);
			}
			else
			{
				// The previous last side segment is extended: its end point is replaced by its
				// intersection with the new offset segment, and the new segment's end is appended,
				// so the side count grows by one, e.g. 2 to 3 for the third main point.
				PointF p0 = (PointF)m_alMultiLines[m_alMultiLines.Count-2];
				PointF p1 = (PointF)m_alMultiLines[m_alMultiLines.Count-1];
				PointF pp0 = (PointF)alPoints[alPoints.Count-2];
				PointF pp1 = (PointF)alPoints[alPoints.Count-1];
				pPair = Utilities.getPairLine(theView,pp0,pp1,m_fDistance);
				PointF pNewIntersect = theView._getIntersection(p0,p1,pPair[0],pPair[1]);
				m_alMultiLines.RemoveAt(m_alMultiLines.Count-1);
				m_alMultiLines.Add(pNewIntersect);
				m_alMultiLines.Add(pPair[1]);

				// clear the rectangled trace of the intersection points
				ClearTraceLine(theView,p0,p1);
				ClearTraceLine(theView,pPair[0],pPair[1]);

			}
		}

		/// <summary>
		/// Rebuilds with the same joining rule as setPairLine for every segment, e.g. 4 main points
		/// give 3 offset segments and 2+1+1 = 4 side points; fewer than 2 main points leave the
		/// list empty.
		/// </summary>
		private void ResetPairLine(CGarveLinView theView)
		{
			m_alMultiLines.Clear();
			ArrayList alPoints = PointsAL;
			for(int i=1; i<alPoints.Count; i++)
			{
				PointF p0 = (PointF)alPoints[i-1];
				PointF p1 = (PointF)alPoints[i];
				PointF[] pPair = Utilities.getPairLine(theView,p0,p1,m_fDistance);
				p0 = pPair[0];
				p1 = pPair[1];
				if(i==1)
				{
					m_alMultiLines.Add(p0);
					m_alMultiLines.Add(p1);
				}
				else
				{
					PointF pp0 = (PointF)m_alMultiLines[m_alMultiLines.Count-2];
					PointF pp1 = (PointF)m_alMultiLines[m_alMultiLines.Count-1];

					PointF pIntersect = theView._getIntersection(pp0,pp1,p0,p1);
					m_alMultiLines[m_alMultiLines.Count-1] = pIntersect;
					m_alMultiLines.Add(p1);
				}
				
			} // for statement end
		}

		public override void SetClose(CGarveLinView theView,bool bClose)
		{
			// The flag is stored even when the early return below skips the corner work, so a
			// two-point line reports closed while its side line stays straight.
			IsClosed = bClose;
			if(m_alMultiLines.Count <= 2)
				return;
			// Opening simply rebuilds the open side line, which discards the corners that closing
			// created.
			if(!bClose)
			{
				ResetPairLine(theView);
				base.SetClose(bClose);
				return;
			}

			ArrayList alPoints = PointsAL;
			PointF p0;
			PointF p1;
			PointF[] pPair;
			PointF op0;
			PointF op1;
			PointF pIntersection;

				// First corner: the offset of the closing edge (last main vertex to first) is
				// intersected with the first side segment, and the result replaces side vertex 0.
				p0 = (PointF)alPoints[alPoints.Count-1];
				p1 = (PointF)alPoints[0];
				pPair = Utilities.getPairLine(theView,p0,p1,m_fDistance);
				p0 = pPair[0];
				p1 = pPair[1];
				op0 = (PointF)m_alMultiLines[0];
				op1 = (PointF)m_alMultiLines[1];
				pIntersection = theView._getIntersection(p0,p1,op0,op1);
				m_alMultiLines[0] = pIntersection;
				ClearTraceLine(theView,op0,op1);

				// Last corner: the offset of the last main segment is recomputed from the main
				// points and intersected with the closing-edge offset, replacing the last side
				// vertex; drawing later appends vertex 0 to shut the loop.
				p0 = (PointF)alPoints[alPoints.Count-2];
				p1 = (PointF)alPoints[alPoints.Count-1];
				pPair = Utilities.getPairLine(theView,p0,p1,m_fDistance);
				p0 = pPair[0];
				p1 = pPair[1];
				PointF np0 = (PointF)alPoints[alPoints.Count - 1];
				PointF np1 = (PointF)alPoints[0];
				pPair = Utilities.getPairLine(theView,np0,np1,m_fDistance);
				np0 = pPair[0];
				np1 = pPair[1];
				pIntersection = theView._getIntersection(p0,p1,np0,np1);
				m_alMultiLines[m_alMultiLines.Count-1] = pIntersection;
				ClearTraceLine(theView,p0,p1);
			base.SetClose(bClose);
		}
		
		/// <summary>
		/// Main and side paths are added as separate figures (connect = false); null when either
		/// has fewer than two points.
		/// </summary>
		public override GraphicsPath GetGraphicsPath(IWinForm theView,bool bWiden)
		{
			if(PointsAL.Count < 2)
				return null;
			GraphicsPath path = GetGraphicsPath(theView,bWiden,true);
			if(path == null)
				return null;
			GraphicsPath pathM = GetGraphicsPath(theView,bWiden,false);
			if(pathM == null)
				return null;
			path.AddPath(pathM,false);
			return path;
		}

		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			if(PointsAL.Count < 2)
				return null;
			// bPage is handed to the private overload as its widen flag, and a non-zero nWiden
			// widens the combined path with a pen of PenWidth+nWiden-1.
			GraphicsPath path = GetGraphicsPath(theView,bPage,true);
			if(path == null)
				return null;
			GraphicsPath pathM = GetGraphicsPath(theView,bPage,false);
			if(pathM == null)
				return null;
			path.AddPath(pathM,false);
			if(nWiden != 0)
			{
				Pen pen = new Pen(PenColor,PenWidth+nWiden-1);
				Utilities.Widen(path, pen);
				pen.Dispose();
			}
			return path;
		}

		/// <summary>
		/// Selects the main or the side point list, converts to page coordinates only when a view
		/// is given, and disposes and returns null below two points.
		/// </summary>
		private GraphicsPath GetGraphicsPath(IWinForm theView,bool bWiden,bool bIsMajorLine)
		{
			GraphicsPath path = new GraphicsPath();
			PointF[] points;
			if(bIsMajorLine)
				points = Utilities.ConvertAL2Array(PointsAL);
			else
				points = Utilities.ConvertAL2Array(m_alMultiLines);
			if(points.Length < 2)
			{
				path.Dispose();
				return null;
			}
			if(theView != null)
				theView.World2PagePointF(ref points);
			path.AddLines(points);
			if(bWiden)
			{
				Pen pen = new Pen(PenColor,PenWidth+1);
				try
				{
					Utilities.Widen(path, pen);
				}
				finally
				{
					if(pen != null)
						pen.Dispose();
				}
			}
			return path;
		}

		/// <summary>
		/// Adds a 6x6 square around every vertex of both lists to the path region so the grips are
		/// covered too; the -3 offset centres each square on the rounded vertex, and theView is
		/// used without a null check.
		/// </summary>
		public override Region GetRegion(IWinForm theView, bool bWiden)
		{
			GraphicsPath path = GetGraphicsPath(theView,bWiden);
			if(path == null)
				return null;
			Region region = new Region(path);
			Size szRect = new Size(6,6);
			Rectangle rcSelected = Rectangle.Empty;
			Point ptRatationHandle = Utilities.EmptyPoint;
			for(int i=0; i<PointsAL.Count; i++)
			{
				ptRatationHandle = Point.Round((PointF)PointsAL[i]);
				ptRatationHandle.Offset(-3,-3);
				ptRatationHandle = theView.World2PagePoint(ptRatationHandle);
				rcSelected = new Rectangle(ptRatationHandle,szRect);
				region.Union(rcSelected);
			}
			// rotation handle on the multi lines
			for(int i=0; i<m_alMultiLines.Count; i++)
			{
				ptRatationHandle = Point.Round((PointF)m_alMultiLines[i]);
				ptRatationHandle.Offset(-3,-3);
				ptRatationHandle = theView.World2PagePoint(ptRatationHandle);
				rcSelected = new Rectangle(ptRatationHandle,szRect);
				region.Union(rcSelected);
			}
			path.Dispose();
			return region;
		}
		
		public override void RefreshObj(CGarveLinView theView)
		{
			Region region = GetRegion((IWinForm)theView,true);
			// With fewer than two points there is no region yet; the whole view is repainted.
			if(region == null)
				theView.Invalidate();
			else
				theView.Invalidate(region);
			theView.Update();
		}

		/// <summary>
		/// Draws in two passes, main line then side line, with the same style rule: a plain dashed
		/// pen, or green-to-yellow gradient strips per segment when selected or highlighted.
		/// </summary>
		public override void DrawGraph(IWinForm theView)
		{
			ArrayList alPoints = PointsAL;
			if(alPoints.Count < 2)
				return;
			float fWignPenWidth = PenWidth;
			// The view-dependent width from GetPenWidth replaces the PenWidth start value.
			fWignPenWidth= GetPenWidth(theView);
			PointF[] points;
			Graphics g;
			Pen pen ;
			LinearGradientBrush lgb;
			GraphicsPath gp;
			Pen penTrace;
			Point p0;
			Point p1;

			// Draw main polyline
			points = Utilities.ConvertAL2Array(alPoints);
			if(theView != null)
				theView.World2PagePointF(ref points);
			g = theView.GetGraphics();
			try
			{
				if(!IsSelected && !IsHighlighted)
				{
					pen = new Pen(PenColor,fWignPenWidth);
					pen.DashStyle = PenDash;
					if( m_DashPattern.Length > 1)
						pen.DashPattern = DashPattern;
					g.DrawLines(pen,points);
				}
				else
				{
					lgb = null;
					gp = new GraphicsPath();
					penTrace = new Pen(Color.Black,PenWidth);
					for(int i=1; i<points.Length; i++)
					{
						p0 = Point.Round(points[i-1]);
						p1 = Point.Round(points[i]);
						// Segments that round to a single pixel are skipped, because a gradient
						// needs two distinct end points.
						if(p0 == p1)	
							continue;
						lgb = new LinearGradientBrush(p0,p1,Color.Green,Color.Yellow);
						gp.Reset();
						gp.AddLine(p0,p1);
						Utilities.Widen(gp, penTrace);
						g.FillPath(lgb,gp);
					}
					penTrace.Dispose();
					gp.Dispose();
					if(lgb != null)
						lgb.Dispose();
				}
			}
			finally
			{
				if(g != null)
					g.Dispose();
			}

			// Lazy build of the side line; this cast requires the view to be a CGarveLinView.
			if(m_alMultiLines.Count == 0)
				ResetPairLine((CGarveLinView)theView);
			// Drawing a clone lets the closing vertex be appended without altering the stored side
			// line.
			alPoints = (ArrayList)m_alMultiLines.Clone();
			if(m_bIsClosed)
				alPoints.Add(alPoints[0]);
			points = Utilities.ConvertAL2Array(alPoints);
			if(theView != null)
				theView.World2PagePointF(ref points);
			g = theView.GetGraphics();
			try
			{
				if(!IsSelected && !IsHighlighted)
				{
					pen = new Pen(PenColor,fWignPenWidth);
					pen.DashStyle = PenDash;
					g.DrawLines(pen,points);
					pen.Dispose();
				}
				else
				{
					lgb = null;
					gp = new GraphicsPath();
					penTrace = new Pen(Color.Black,PenWidth);
					for(int i=1; i<points.Length; i++)
					{
						p0 = Point.Round(points[i-1]);
						p1 = Point.Round(points[i]);
						if(p0 == p1)	
							continue;
						lgb = new LinearGradientBrush(p0,p1,Color.Green,Color.Yellow);
						gp.Reset();
						gp.AddLine(p0,p1);
						Utilities.Widen(gp, penTrace);
						g.FillPath(lgb,gp);
					}
					if(lgb != null)
						lgb.Dispose();
					gp.Dispose();
					penTrace.Dispose();
				}
			}
			finally
			{
				if(g != null)
					g.Dispose();
			}

			// Draw Sign of selection
			if(IsSelected)
			{
				points = Utilities.ConvertAL2Array(PointsAL);
				if(theView != null)
					theView.World2PagePointF(ref points);
				DrawSelectionSign(theView,points);
				points = Utilities.ConvertAL2Array(m_alMultiLines);
				if(theView != null)
					theView.World2PagePointF(ref points);
				DrawSelectionSign(theView,points);
			}
		}
		
		/// <summary>
		/// Draws straight in world coordinates on the given Graphics, with no page conversion,
		/// selection styling or selection signs.
		/// </summary>
		public override void DrawGraph(Graphics g)
		{
			ArrayList	alPoints	= PointsAL;
			if(alPoints.Count < 2)
				return;

			float fWignPenWidth = PenWidth;
			PointF[] points;
			Pen pen ;

			// Draw main polyline
			points = Utilities.ConvertAL2Array(alPoints);
			pen = new Pen(PenColor,fWignPenWidth);
			pen.DashStyle = PenDash;
			if( m_DashPattern.Length > 1)
				pen.DashPattern = DashPattern;
			g.DrawLines(pen,points);
			pen.Dispose();

			// Draw tow lines
			if(m_alMultiLines.Count == 0)
				ResetPairLine(MainForm.m_MainFoorm.GetActiveView());
			alPoints = (ArrayList)m_alMultiLines.Clone();
			if(m_bIsClosed)
				alPoints.Add(alPoints[0]);
			points = Utilities.ConvertAL2Array(alPoints);
			pen = new Pen(PenColor,fWignPenWidth);
			pen.DashStyle = PenDash;
			g.DrawLines(pen,points);
			pen.Dispose();
		}
		
		/// <summary>
		/// Marks a strip one pixel wider than the pen around the segment as invalid; nothing is
		/// repainted until the view's next paint or Update.
		/// </summary>
		private void ClearTraceLine(CGarveLinView theView,PointF p0,PointF p1)
		{
			if(p0 == p1)
				return;
			GraphicsPath gp = new GraphicsPath();
			PointF[] points = new PointF[2] {p0,p1};
			if(theView != null)
				theView.World2PagePointF(ref points);
			gp.AddLine(points[0],points[1]);
			Pen pen = new Pen(PenColor,(int)(PenWidth + 1));
			Utilities.Widen(gp, pen);
			Region rgDraw = new Region(gp);	
			theView.Invalidate(rgDraw);	
		}

		#endregion 

		#region Transforms
		public override void Rotate(IWinForm theView, float angle)
		{
			Graphics g = theView.GetGraphics();
			// The side points turn about the centre of the current BoundingRect, and the main
			// points are then rotated by base.Rotate.
			PointF ptCenter = new PointF(BoundingRect.X + BoundingRect.Width/2,BoundingRect.Y + BoundingRect.Height/2);
			m_alMultiLines = Utilities.RotatePoints(g,m_alMultiLines,ptCenter,angle);
			base.Rotate(theView,angle);
			IsSelected = false;
		}
		
		/// <summary>
		/// PointF is a value type, so each shifted copy has to be written back into the list.
		/// </summary>
		public override void Move(SizeF xy)
		{
			base.Move(xy);
			PointF pt;
			for(int i=0; i<m_alMultiLines.Count; i++)
			{
				pt = (PointF)m_alMultiLines[i];
				pt.X += xy.Width;
				pt.Y += xy.Height;
				m_alMultiLines[i] = pt;
			}
		}

		public override void Move(PointF p0, PointF p1)
		{
			// Moves by the difference of the two points, e.g. from (10,10) to (15,7) gives (5,-3).
			SizeF xy = new SizeF(p1.X - p0.X,p1.Y - p0.Y);
			Move(xy);
		}
		
		public override void Move(PointF p)
		{
		}
		
		/// <summary>
		/// Only the main points are scaled by the base; the side line is rebuilt by re-adding the
		/// main vertices one at a time and calling setPairLine after each, e.g. 3 vertices give
		/// calls with 2 and then 3 points, so the offset keeps its distance.
		/// </summary>
		public override void ScaleObject(IWinForm theView, PointF pt, float dScaleX, float dScaleY)
		{
			base.ScaleObject(theView, pt, dScaleX, dScaleY);
			m_alMultiLines.Clear();
			ArrayList alPolygon = (ArrayList)PointsAL.Clone();
			PointsAL.Clear();
			for(int i=0; i<alPolygon.Count; i++)
			{
				PointsAL.Add(alPolygon[i]);
				if(i > 0)
					setPairLine((CGarveLinView)theView);
			}
			if(IsClosed)
			{
				// Joins the first and last side segments to the offset of the closing edge so the
				// closed offset polygon has clean corners.
				SetClose((CGarveLinView)theView,true);
			}
		}
		
		public override void MirrorObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			base.MirrorObject(theView, pt0, pt1);
			// Mirrors the side points across the same axis the base uses for the main points.
			m_alMultiLines = Utilities.MirrorPoints(theView.GetGraphics(),m_alMultiLines,pt0,pt1);
		}
		#endregion

		#region Member Functions
		/// <summary>
		/// Cuts the line between pt0 and pt1 and returns null, or returns a Hashtable for a new
		/// CMultiLine when an open line keeps a tail piece.
		/// </summary>
		public override Hashtable BreakObject(IWinForm theView,PointF pt0,PointF pt1)
		{
			ArrayList alMajorPoints= PointsAL;
			PointF bMajor = (PointF)alMajorPoints[0];
			PointF eMajor = (PointF)alMajorPoints[alMajorPoints.Count - 1];
			PointF bSideline = (PointF)m_alMultiLines[0];
			// Indexing the side list with the main count relies on both lists having the same
			// length.
			PointF eSideline = (PointF)m_alMultiLines[alMajorPoints.Count - 1];
			// A single-point break at either end of either line does nothing.
			if(pt0 == pt1)
			{
				if(pt0 == bMajor || pt0 == eMajor || pt0 == bSideline || pt0 == eSideline)
					return null;
			}
			// Break points that lie on the widened side line (world coordinates, no view) are
			// moved to the matching point on the main line before segment lookup.
			GraphicsPath path = GetGraphicsPath(null,true,false);
			if(path.IsVisible(pt0))
				pt0 = GetCounterpartPoint(theView,m_alMultiLines, alMajorPoints,pt0,Distance);
			if(path.IsVisible(pt1))
				pt1 = GetCounterpartPoint(theView,m_alMultiLines,alMajorPoints,pt1,Distance);
			path.Dispose();
			int nSmallSegNo = Utilities.OnPolylineSegmentNo(alMajorPoints,pt0);
			int nBigSegNo = Utilities.OnPolylineSegmentNo(alMajorPoints,pt1);
			if(nSmallSegNo < 0 || nBigSegNo < 0 )
			{
				((CGarveLinView)theView).SetStatusInfo("Invalide break point");
				return null;
			}
			if(IsClosed)
			{
				// A closed line is opened rather than split: the vertices are reordered around
				// nBigSegNo, and pt0's segment is looked up again in the new order.
				Utilities.CircleArrayList(ref alMajorPoints,nBigSegNo);
				ArrayList alMajor2 = (ArrayList)alMajorPoints.Clone();
				nSmallSegNo = Utilities.OnPolylineSegmentNo(alMajorPoints,pt0);
				alMajorPoints.Clear();
				// The opened line runs pt1, the vertices up to pt0's segment, then pt0, skipping
				// duplicate end points.
				alMajorPoints.Add(pt1);
				for(int i=0; i<=nSmallSegNo; i++)
				{
					if(i == 0 && (PointF)alMajor2[i] == pt1)
						continue;
					alMajorPoints.Add(alMajor2[i]);
				}
				if((PointF)alMajorPoints[alMajorPoints.Count-1] != pt0)
				{
					alMajorPoints.Add(pt0);
				}
				IsClosed = false;
				ResetPairLine((CGarveLinView)theView);
			}
			else
			{
				// change sequence of the points
				if(nSmallSegNo > nBigSegNo)
				{
					// Swapping guarantees pt0 lies on the earlier segment.
					int n = nSmallSegNo;
					nSmallSegNo = nBigSegNo;
					nBigSegNo = n;
					PointF pTmp = pt0;
					pt0 = pt1;
					pt1 = pTmp;
				}
				
				ArrayList alPoints1 = new ArrayList();
				if(pt0 != bMajor)
				{
					for(int i=0; i<=nSmallSegNo; i++)
					{
						alPoints1.Add(alMajorPoints[i]);
					}
					if((PointF)alPoints1[alPoints1.Count-1] != pt0)
					{
						alPoints1.Add(pt0);
					}
				}
				else
				{
					// When pt0 is the first vertex, the line is trimmed to run from the start to
					// pt1 and no new object is made.
					for(int i=0; i<=nBigSegNo; i++)
					{
						alPoints1.Add(alMajorPoints[i]);
					}
					if((PointF)alPoints1[alPoints1.Count-1] != pt1)
					{
						alPoints1.Add(pt1);
					}
					PointsAL = alPoints1;
					ResetPairLine((CGarveLinView)theView);
					UpdateBorder();
					return null;
				}

				Hashtable htNewObject = new Hashtable();
				// Example: main A,B,C,D with pt0 on segment 0 and pt1 on segment 2 keeps A,pt0
				// here and describes pt1,D as a new open line with the same distance.
				if(pt1 != eMajor)
				{
					ArrayList alPoints2 = new ArrayList();
					alPoints2.Add(pt1);
					for(int i=nBigSegNo+1; i<alMajorPoints.Count; i++)
					{
						if(i == (nBigSegNo + 1) && (PointF)alMajorPoints[i] == pt1)
							continue;
						alPoints2.Add(alMajorPoints[i]);
					}
					htNewObject["TYPE"] = typeof(CMultiLine);
					htNewObject["DISTANCE"] = Distance;
					htNewObject["IS_CLOSED"] = false;
					htNewObject["PATH_POINTS"] = alPoints2;
					htNewObject["KEEP_ORIGINAL"] = true;
				}
				PointsAL = alPoints1;
				ResetPairLine((CGarveLinView)theView);
				UpdateBorder();
				if(htNewObject.Count == 0)
					return null;
				return htNewObject;
				
			}

			// Reached only from the closed branch, where the opened line stays one object.
			return null;
		}

		PointF GetCounterpartPoint(IWinForm theView,ArrayList alSide, ArrayList alMajor,PointF pt, float fDistance)
		{
			// The side segment that holds pt has the same index as its main segment, so that index
			// picks the main segment to project onto.
			int nSegNo = Utilities.OnPolylineSegmentNo(alSide,pt);
			if(nSegNo < 0)
				return Utilities.EmptyPointF;
			PointF p0 = (PointF)alMajor[nSegNo];
			PointF p1 = (PointF)alMajor[nSegNo+1];
			// A point at fDistance perpendicular to the main segment fixes a direction, and
			// intersecting that line with the main segment's line gives the counterpart point; the
			// empty point signals failure.
			PointF pt2 = Utilities.PerpendicularPointWithDistance(theView.GetGraphics(),pt,p0,p1,fDistance);
			if(pt2 == Utilities.EmptyPointF)
				return Utilities.EmptyPointF;
			pt2 = ((CGarveLinView)theView)._getIntersection(p0,p1,pt2,pt);
			return pt2;
		}
		
		public override Hashtable BreakObjectN(IWinForm theView,uint nNode)
		{
			ArrayList alPoints = PointsAL;
			
			// Inserts each segment's division points after its start vertex; skipping i past them
			// keeps new sub-segments from being divided again, e.g. two inserts at 1 and 2 move
			// old vertex 1 to index 3, i becomes 3, then 4 after i++, so the next segment is
			// vertices 3 to 4.
			for(int i=1,nCount = alPoints.Count; i<nCount; i++)
			{
				PointF pt0 = (PointF)alPoints[i-1];
				PointF pt1 = (PointF)alPoints[i];

				// get devided points
				PointF[] ptaDevidedPoints = Utilities.DevideLine(pt0,pt1,nNode,false);

				// insert into the boundary
				for(int j=0; j<ptaDevidedPoints.Length; j++)
				{
					alPoints.Insert(i+j,ptaDevidedPoints[j]);
				}
				nCount = alPoints.Count;
				i += ptaDevidedPoints.Length;
			}
			// The added main vertices need matching side vertices, so the side line is rebuilt;
			// null means no new object.
			ResetPairLine((CGarveLinView)theView);
			return null;
		}
		#endregion

	}
}
