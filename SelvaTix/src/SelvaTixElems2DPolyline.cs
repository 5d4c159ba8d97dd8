/*
 * Models line-based drawing elements: CVector holds pen settings, report values and shared path,
 * region and hit-test logic, and CPolyLine draws, offsets, breaks and converts an ordered list of
 * PointF nodes in PointsAL. Objects are built from or exported to a Hashtable whose string keys
 * such as PEN_WIDTH, PATH_POINTS and IS_CLOSED carry their properties. Geometry is kept in world
 * coordinates and turned into page coordinates through the view only when drawing or when bPage is
 * set. Break and convert operations change PointsAL in place and hand any new piece back as a
 * Hashtable for the caller to build, with KEEP_ORIGINAL set so the source object stays.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace SelvaTix
{
	/// <summary>
	/// CVector的摘要說明。
	/// </summary>
	[Serializable()]
	public class CVector : CGraph
	{
		public float m_fPenWidth = 1;
		public Color m_cPenColor = Color.Black;
		public DashStyle m_PenDash = DashStyle.Solid;

		/// <summary>
		/// A single zero entry is the default meaning no custom pattern has been set; the
		/// DashPattern getter tests for exactly this to choose the Dash default.
		/// </summary>
		public float[] m_DashPattern = new float[1];

		/// <summary>
		/// A closed shape keeps its first node repeated at the end of PointsAL; this flag records
		/// that state.
		/// </summary>
		public bool m_bIsClosed = false;
		/// <summary>
		/// The report values are only stored and exposed to the property grid here; no geometry in
		/// this file reads them.
		/// </summary>
		public float m_fPrice = 0;
		public float m_Weight = 0;
		public float m_Length = 0;
		public float m_Width = 0;
		public float m_Height = 0;
		public float m_Area = 0;
		public float m_fVolume = 0;

		public CVector()
		{
		}

		/// <summary>
		/// MatchingObject is virtual, so a subclass override runs here before the subclass
		/// constructor body.
		/// </summary>
		public CVector(Hashtable ht)
		{
			MatchingObject(ht);
		}


		[System.ComponentModel.Description("Pen thinkness"),
		System.ComponentModel.Category("Pen")]
		public float PenWidth
		{
			get
			{
				return m_fPenWidth;
			}
			set
			{
				m_fPenWidth = value;
			}
		}
		[System.ComponentModel.Description("Pen color"),
		System.ComponentModel.Category("Pen")]
		public Color PenColor
		{
			get
			{
				return m_cPenColor;
			}
			set
			{
				m_cPenColor = value;
			}
		}

		[System.ComponentModel.Description("Pen dash style"),
		System.ComponentModel.Category("Pen")]
		public DashStyle PenDash
		{
			get
			{
				return m_PenDash;
			}
			set
			{
				m_PenDash = value;
			}
		}

		[System.ComponentModel.Description("Pen dash style"),
		System.ComponentModel.Category("Pen")]
		public float[] DashPattern
		{
			get
			{
				// The getter rewrites m_DashPattern from PenDash: Dash gets {20,4} only while the
				// pattern is still the default single zero, while DashDot, DashDotDot and Dot are
				// overwritten on every read, and other styles return the stored array unchanged.
				if ((m_DashPattern.Length == 1)
					&& (m_DashPattern[0] == 0)
					&& (PenDash == DashStyle.Dash))
				{
					m_DashPattern = new float[] { 20,4};
				}
				else if (PenDash == DashStyle.DashDot)
				{
					 m_DashPattern = new float[] {20,4,4,4};
				}
				else if (PenDash == DashStyle.DashDotDot)
				{
					m_DashPattern = new float[] {20,4,4,4,4,4};
				}
				else if (PenDash == DashStyle.Dot)
				{
						m_DashPattern = new float[] {4,4};;
				}
				return m_DashPattern;
			}
			set
			{
				m_DashPattern = value;
			}
		}


		[System.ComponentModel.Description("Element unit price"),
		System.ComponentModel.Category("Report")]
		public float Price
		{
			get
			{
				return m_fPrice;
			}
			set
			{
				m_fPrice = value;
			}
		}
		[System.ComponentModel.Description("Element unit weight"),
		System.ComponentModel.Category("Report")]
		public float Weight
		{
			get
			{
				return m_Weight;
			}
			set
			{
				m_Weight = value;
			}
		}

		[System.ComponentModel.Description("Element unit length"),
		System.ComponentModel.Category("Report")]
		public float Length
		{
			get
			{
				return m_Length;
			}
			set
			{
				m_Length = value;
			}
		}

		[System.ComponentModel.Description("Element unit width"),
		System.ComponentModel.Category("Report")]
		public float Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}

		[System.ComponentModel.Description("Element unit height"),
		System.ComponentModel.Category("Report")]
		public float Height
		{
			get
			{
				return m_Height;
			}
			set
			{
				m_Height = value;
			}
		}

		[System.ComponentModel.Description("Element unit area"),
		System.ComponentModel.Category("Report")]
		public float Area
		{
			get
			{
				return m_Area;
			}
			set
			{
				m_Area = value;
			}
		}

		[System.ComponentModel.Description("Element unit volume"),
		System.ComponentModel.Category("Report")]
		public float Volume
		{
			get
			{
				return m_fVolume;
			}
			set
			{
				m_fVolume = value;
			}
		}

		/// <summary>
		/// A plain vector is never reported as closed; CPolyLine overrides this with its IsClosed
		/// flag.
		/// </summary>
		public override bool GetClose()
		{
			return false;
		}
		/// <summary>
		/// Closing appends a copy of the first node and opening removes the last one, both only
		/// with more than two nodes. No check of m_bIsClosed is made, so callers must call it only
		/// when the state really changes.
		/// </summary>
		public override void SetClose(bool bClose)
		{
			
			if(bClose)
			{
				if (PointsAL.Count>2)
				{
					PointF temp=(PointF)PointsAL[0];
					PointsAL.Add(temp);
					m_bIsClosed=true;
				}
			}
			else
			{
				if (PointsAL.Count>2)
				{
					PointsAL.RemoveAt(PointsAL.Count-1);
					m_bIsClosed=false;
				}
			}
		}

        /// <summary>
        /// Fills the keys shared by every conversion target; ConvertObject and CPolyLine.Convert
        /// add TYPE, PATH_POINTS and the rest afterwards.
        /// </summary>
        protected void GetMemberData( ref Hashtable ht)
        {
            ht["ACTION_TYPE"] = Tools.ACTION_TYPE.CONVERTED;
            ht["COMMENT"] = "Converted object";
            ht["IS_SELECTED"] = false;
            ht["LAYER"] = Layer;
            ht["OBJ_NAME"] = ObjectName;
            ht["OBJ_ID"] = ObjID;
            ht["BOUNDING_RECT"] = BoundingRect;
            ht["PEN_COLOR"] = PenColor;
            ht["PEN_WIDTH"] = PenWidth;
            ht["PEN_DASH"] = PenDash;
        }

		public override  GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			// Fewer than two nodes cannot form a path, so null is returned and callers must test
			// for it.
			if(PointsAL.Count<2)
				return null;
			GraphicsPath gpath=base.GetGraphicsPath(theView, bWiden);
			if(bWiden)
			{
				// Widening with one pixel over the pen width gives a path slightly larger than the
				// drawn stroke, e.g. PenWidth 2 widens with a 3-wide pen.
				Pen pen=new Pen(Color.Black, PenWidth+1);
				Utilities.Widen(gpath, pen);
			}
			return gpath;
		}

		/// <summary>
		/// 获得的Path坐标可能需要转换到Page坐标系去
		/// </summary>
		/// <param name="theView"></param>
		/// <returns></returns>
		public override  GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			if(PointsAL.Count<2)
				return null;
			GraphicsPath gpath=base.GetGraphicsPath(theView, bPage, nWiden);

			// nWiden 0 leaves the outline as is; otherwise the widening pen is PenWidth+nWiden-1,
			// so PenWidth 2 with nWiden 1 widens by exactly the pen width 2, and nWiden 3 by 4.
			if(nWiden!=0)
			{
				Pen pen=new Pen(PenColor, PenWidth+nWiden-1);
				Utilities.Widen(gpath, pen);
				pen.Dispose();
			}
			return gpath;
		}

		public override void RefreshObj(CGarveLinView theView)
		{
			// The margin of PenWidth+2 is cast to uint, so fractions are dropped, e.g. 1.5 gives
			// 3. Update forces the invalidated area to repaint at once.
			Region rgn = GetRegion(theView, true, (uint)(PenWidth+2));
			theView.Invalidate(rgn);
			theView.Update();
			rgn.Dispose();
		}

        /// <summary>
        /// 点是否位于物体上，需要鼠标指针点的位置对多段线宽度自动调整,不是精确判断
        /// </summary>
        /// <param name="theView"></param>
        /// <param name="pt"></param>
        /// <returns></returns>

        public override bool IsPointIn(CGarveLinView theView, Point pt)
        {
            // The base test runs first as a coarse filter; only points that pass it get the exact
            // path test below.
            bool bIn = base.IsPointIn(theView, pt);
            if (bIn)
            {
                bIn = false;

                if(!(this is CHatch))
                {
                    // Line shapes are hit on their outline with a pen at least 6 wide, so thin
                    // lines stay easy to pick: PenWidth 2 tests with 6, PenWidth 8 tests with 8.
                    GraphicsPath gpath=GetGraphicsPath(theView, true, 1);
                    if(gpath!=null && gpath.PointCount>0)
                    {
                        using (Pen pen = new Pen(Color.Black, GetPenWidth() < 6 ? 6 : GetPenWidth()))
                        {
                            bIn = gpath.IsOutlineVisible(pt, pen);
                        }
                    }
                }
                else
                {
                    // Hatches are filled areas, so a point anywhere inside the unwidened path
                    // counts as a hit.
                    GraphicsPath gpath = GetGraphicsPath(theView, true, 0);
                    if (gpath != null && gpath.PointCount > 0)
                    {
                        bIn = gpath.IsVisible(pt);
                    }
                }
            }
            return bIn;
        }

		/// <summary>
		/// 设置线条颜色
		/// </summary>
		/// <param name="c"></param>
		public override void SetPenColor(Color c)
		{
			PenColor=c;
		}
		/// <summary>
		/// 获取线条颜色
		/// </summary>
		/// <returns></returns>
		public override Color GetPenColor()
		{
			return PenColor;
		}

		/// <summary>
		/// 设置线条宽度
		/// </summary>
		/// <param name="fPenWidth"></param>
		public override void SetPenWidth(float fPenWidth)
		{
			PenWidth = fPenWidth;
			// The border depends on the stroke width, so it is recalculated after a width change.
			UpdateBorder();
		}
		/// <summary>
		/// 获取线条宽度
		/// </summary>
		/// <returns></returns>
		public override float GetPenWidth()
		{
			return PenWidth;
		}

		/// <summary>
		/// 设置线条类型
		/// </summary>
		/// <param name="dsDashStyle"></param>
		public override void SetDashStyle(DashStyle dsDashStyle)
		{
			PenDash=dsDashStyle;
		}
		/// <summary>
		/// 获取线条类型
		/// </summary>
		/// <returns></returns>
		public override DashStyle GetDashStyle()
		{
			return PenDash;
		}

        /// <summary>
        /// The hatch members below are neutral stubs for shapes without a fill: setters do nothing
        /// and getters return 1, 0, null or Color.Empty.
        /// </summary>
        public override void SetHatchScale(float fScale)
        {
        }
        public override float GetHatchScale()
        {
            return 1.0f;
        }

        /// <summary>
        /// 设置图案填充角度
        /// </summary>
        /// <param name="fScale"></param>
        public override void SetHatchAngle(float fScale)
        {
        }
        /// <summary>
        /// 获取图案填充角度
        /// </summary>
        /// <returns></returns>
        public override float GetHatchAngle()
        {
            return 0.0f;
        }

        public override void AddHatchInnerBorderType(Tools.HATCH_TYPE ht, PointF[] pts)
        {
        }
        public override Tools.HATCH_TYPE GetHatchInnerBorderType(int nIdx)
        {
            return Tools.HATCH_TYPE.NULL;
        }
        public override PointF[] GetHatchInnerBorderNodes(int nIdx)
        {
            return null;
        }
        public override ArrayList GetHatchInnerIslands()
        {
            return null;
        }

        public override void SetColorHatchColor(Color c)
        {
        }
        public override Color GetColorHatchColor()
        {
            return Color.Empty;
        }
        public override void SetImageHatchImage(Image img)
        {
        }
        public override Image GetImageHatchImage()
        {
            return null;
        }

        public override void SetStandardHatchPattern(string sPat)
        {
        }
        public override string GetStandardHatchPattern()
        {
            return null;
        }
        public override void SetStandardHatchForeColor(Color c)
        {
        }
        public override Color GetStandardHatchForeColor()
        {
            return Color.Empty;
        }
        public override void SetStandardHatchBackColor(Color c)
        {
        }
        public override Color GetStandardHatchBackColor()
        {
            return Color.Empty;
        }
        /// <summary>
        /// Builds the Hashtable that describes this shape as type t. For polyline, curve and
        /// freehand targets the current path is sampled with nSegNum (10, 4 or 36) via
        /// GetPathDetailPoints; any other type receives PointsAL itself, not a copy.
        /// </summary>
        protected virtual Hashtable ConvertObject(Type t)
        {
            Hashtable ht = new Hashtable();
            GetMemberData(ref ht);
            ht["TYPE"] = t;
            ht["IS_CLOSED"] = true;
            ht["ACTION_TYPE"] = Tools.ACTION_TYPE.CONVERTED;

            int nSegNum = 0;

            ht["DRAW_TYPE"] = DrawType;
            if (t.Equals(typeof(CPolyLine)))
            {
                ht["DRAW_TYPE"] = Tools.DRAW_TYPE.POLY_LINE;

                nSegNum = 10;
            }
            else if (t.Equals(typeof(CCurve)))
            {
                ht["DRAW_TYPE"] = Tools.DRAW_TYPE.CURVE;

                nSegNum = 4;
            }
            else if (t.Equals(typeof(CFreeHandDraw)))
            {
                ht["DRAW_TYPE"] = Tools.DRAW_TYPE.FREE_HAND_DRAW;

                nSegNum = 36;
            }
            else
            {
                ht["PATH_POINTS"] = PointsAL;
                return ht;
            }

            // A null view with bPage false keeps the points in world coordinates, and virtual
            // dispatch picks the subclass path.
            GraphicsPath gpath = GetGraphicsPath(null, false, 0);
            PointF[] pts = Utilities.GetPathDetailPoints(gpath, nSegNum);
            ht["PATH_POINTS"] = Utilities.ConvertArray2AL(pts);
            return ht;
        }

        public override void MatchingObject(Hashtable ht)
		{
			base.MatchingObject(ht);
			// Only keys present are applied, so a partial table changes only those members. Values
			// are unboxed, so PEN_WIDTH must hold a boxed float, not a double, or the cast throws.
			if(ht.Contains("PEN_WIDTH"))
			{
				m_fPenWidth=(float)ht["PEN_WIDTH"];
			}
			if(ht.Contains("PEN_COLOR"))
			{
				m_cPenColor=(Color)ht["PEN_COLOR"];
			}
			if(ht.Contains("PEN_DASH"))
			{
				m_PenDash=(DashStyle)ht["PEN_DASH"];
			}
		}
	}

	/// <summary>
	/// CPolyLine的摘要說明。
	/// 
	/// </summary>
	[Serializable()]
	public class CPolyLine : CVector
	{
		public CPolyLine()
			:base()
		{
		}
		public CPolyLine(Hashtable ht)
			:base(ht)
		{
            // Runs after the base constructor has already applied the pen keys through
            // MatchingObject.
            if (ht.Contains("IS_CLOSED"))
                m_bIsClosed = (bool)ht["IS_CLOSED"];
		}

		/// <summary>
		/// Setting IsClosed only changes the flag; unlike SetClose it neither adds nor removes the
		/// closing node.
		/// </summary>
		[System.ComponentModel.Description("Closed Multi-line is a offset polygon"),
		System.ComponentModel.Category("Geometry")]
		public bool IsClosed
		{
			get 
			{ 
				return m_bIsClosed; 
			}
			set 
			{ 
				m_bIsClosed=value; 
			}
		}

		/// <summary>
		/// 获取系统图元类型
		/// </summary>
		/// <returns></returns>
		public override Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.POLY_LINE;
		}

		/// <summary>
		/// 设置线条颜色
		/// </summary>
		/// <param name="c"></param>
		public override void SetPenColor(Color c)
		{
			PenColor=c;
		}
		/// <summary>
		/// 获取线条颜色
		/// </summary>
		/// <returns></returns>
		public override Color GetPenColor()
		{
			return PenColor;
		}

		/// <summary>
		/// 设置线条宽度
		/// </summary>
		/// <param name="fPenWidth"></param>
		public override void SetPenWidth(float fPenWidth)
		{
			// Unlike CVector.SetPenWidth this does not call UpdateBorder, so the border is not
			// refreshed here.
			PenWidth = fPenWidth;
		}

		/// <summary>
		/// 是否封闭
		/// </summary>
		/// <returns></returns>
		public override bool GetClose()
		{
			return IsClosed;
		}

		/// <summary>
		/// 设置线条类型
		/// </summary>
		/// <param name="dsDashStyle"></param>
		public override void SetDashStyle(DashStyle dsDashStyle)
		{
			PenDash=dsDashStyle;
		}
		/// <summary>
		/// 获取线条类型
		/// </summary>
		/// <returns></returns>
		public override DashStyle GetDashStyle()
		{
			return PenDash;
		}

		/// <summary>
		/// 获得的Path坐标是Page坐标系下的，但包括软件坐标系到页面坐标系的转换
		/// </summary>
		/// <param name="theView"></param>
		/// <returns></returns>
		public override  GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			// Unlike the base overload, fewer than two nodes yield an empty path rather than null.
			GraphicsPath gpath=new GraphicsPath();
			if(PointsAL.Count<2)
				return gpath;
			PointF[] pts=Utilities.ConvertAL2Array(PointsAL);
			// Page conversion needs both the flag and a view; with a null view the points stay in
			// world coordinates.
			if(bPage && theView!=null)
				theView.World2PagePointF(ref pts);
			// AddLines leaves the figure open; a closed polyline looks closed only because its
			// first node is repeated at the end.
			gpath.AddLines(pts);
			if(nWiden!=0)
			{
				Pen p1=new Pen(PenColor, PenWidth+nWiden-1);
				Utilities.Widen(gpath, p1);
				p1.Dispose();
			}
			return gpath;
		}


		public override  Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
		{
			// With fewer than two nodes the path is empty, so the region is empty too.
			Region rgn = new Region(GetGraphicsPath(theView, bPage, nWiden));
			return rgn;
		}

		public override void RefreshObj(CGarveLinView theView)
		{
			// Invalidates without Update, so the repaint waits for the next paint cycle, unlike
			// CVector.RefreshObj.
			Region rgn = GetRegion(theView, true, (uint)(PenWidth+2));
			theView.Invalidate(rgn);
		}
		public override void RefreshObj2(CGarveLinView theView)
		{
			// A wider margin than RefreshObj (PenWidth+4) also covers the thicker selected
			// drawing.
			Region rgn = GetRegion(theView, true, (uint)(PenWidth+4));
			theView.Invalidate(rgn);
		}


		public override void DrawGraph(IWinForm theView)
		{
			// Works on a copy of the node list, so the drawing uses a snapshot of the nodes taken
			// at entry.
			ArrayList alpts=(ArrayList)PointsAL.Clone();

			if(alpts.Count<2)
				return;
	
			PointF[] ptsf=Utilities.ConvertAL2Array(alpts);
			if(theView!=null)theView.World2PagePointF(ref ptsf);
				
			using(Graphics g=theView.GetGraphics())
			{
				float fPenWidth=PenWidth;
				// The view supplies the width actually used, replacing the raw PenWidth read just
				// above.
				fPenWidth=GetPenWidth(theView);
								
				if(!IsSelected && !IsHighlighted)
				{
					Pen p=new Pen(PenColor, fPenWidth);
					p.DashStyle = PenDash;
					// The field is tested before the getter runs, so a pattern is applied only
					// once m_DashPattern has more than one entry, either set directly or left by
					// an earlier DashPattern read.
					if( m_DashPattern.Length > 1 )
						p.DashPattern = DashPattern;					
					g.DrawLines(p, ptsf);						
				}
				else
				{
					LinearGradientBrush lgb;
					GraphicsPath gp = new GraphicsPath();
					Pen p2=new Pen(Color.Black, PenWidth);
					
					Point pt0, pt1;
					// Selected or highlighted lines are painted segment by segment as a
					// green-to-yellow band, each line widened by the raw PenWidth and filled.
					for(int i=1; i<ptsf.Length; i++)
					{
						pt0 = Point.Round(ptsf[i-1]);
						pt1 = Point.Round(ptsf[i]);
						// A gradient brush cannot be built between two equal points, so segments
						// that round to one pixel are skipped.
						if(pt0==pt1)
							continue;
						lgb = new  LinearGradientBrush(pt0, pt1, Color.Green, Color.Yellow);
						gp.Reset();
						gp.AddLine(pt0, pt1);
						Utilities.Widen(gp, p2);
						g.FillPath(lgb, gp);
					}					
				}
			}
		
		}
		public override void DrawGraph(System.Drawing.Graphics g)
		{
			// This overload draws straight onto the given Graphics in world coordinates with the
			// raw PenWidth and no selection styling.
			ArrayList alpts=(ArrayList)PointsAL.Clone();

			if(alpts.Count<2)
				return;
	
			PointF[] ptsf=Utilities.ConvertAL2Array(alpts);

			float fPenWidth=PenWidth;
					
			Pen p=new Pen(PenColor, fPenWidth);
			p.DashStyle = PenDash;
			if( m_DashPattern.Length > 1 )
				p.DashPattern = DashPattern;					
			g.DrawLines(p, ptsf);						
			p.Dispose();
		}



		/// <summary>
		/// 偏移対象
		/// </summary>
		/// <param name="theView"></param>
		/// <param name="pt"></param>
		/// <param name="fDistance"></param>
		/// <returns></returns>
		public override void OffsetObject( IWinForm theView, PointF pt, float fDistance)
		{
			// alpts is PointsAL itself, so the offset result below replaces the nodes of this
			// object in place.
			ArrayList alpts=PointsAL;
			// At least three nodes are needed; with two or fewer a warning is shown and nothing
			// changes.
			if(!(alpts.Count>2))
			{
				string sError="This is not a real POLYline";
				SetStatusInfo(sError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Page coordinates are used only to decide the offset side; the offset edges are
			// computed from the world nodes in alpts.
			PointF[] ptsf=Utilities.ConvertAL2Array(alpts);
			if(theView!=null)
				theView.World2PagePointF(ref ptsf);
            bool bIsPointOutSide = false;
			//判断偏移方向
			if(IsClosed)
			{
				Region rgn=GetRegion(theView,false);
				bIsPointOutSide = rgn.IsVisible(pt);
			}
			else
			{
				// An open polyline is closed into a polygon for the test; if pt lies outside it,
				// its distance to the chord between the first and last nodes is used instead.
				GraphicsPath gpath=new GraphicsPath();
				gpath.AddPolygon(ptsf);
				Region rgn=new Region(gpath);
                bIsPointOutSide = rgn.IsVisible (pt);

				if(!bIsPointOutSide)
				{
					Point pt1;
					double dis = Utilities.DistancePointToLine(theView.GetGraphics(), Point.Round(pt),  Point.Round(ptsf[0]), Point.Round(ptsf[ptsf.Length-1]), out pt1);
					bIsPointOutSide = dis>0;
				}
			}

			if(!bIsPointOutSide)
			{
                // A negated distance moves the offset edges to the other side of each segment.
                fDistance *= -1;
			}
			//计算偏移边
			ArrayList alLines=new ArrayList();
			// Each non-degenerate segment gets a parallel copy at fDistance from getPairLine;
			// zero-length segments are skipped.
			for(int i=1; i<alpts.Count;i++)
			{
				PointF ptx0=(PointF)alpts[i-1];
				PointF ptx1=(PointF)alpts[i];
				if(ptx0==ptx1)
					continue;
				ptsf = Utilities.getPairLine((CGarveLinView)theView, ptx0,  ptx1,  fDistance);

				LineSegment line=new LineSegment();
				line.pt0=ptsf[0];
				line.pt1=ptsf[1];
				alLines.Add(line);
			}

			//计算拐点
            if (IsClosed)
            {
                // For a closed shape each new node is where the previous offset edge meets the
                // current one, with the first wrapping to the last edge, and the first node is
                // repeated at the end to keep it closed.
                alpts.Clear();
                for (int i = 0; i < alLines.Count; i++)
                {
                    LineSegment line0, line1;
                    PointF pt00, pt01, pt10, pt11, ptIntersect;
                    if (i == 0)
						line0 =(LineSegment) alLines[alLines.Count-1];
					else
						line0 =(LineSegment) alLines[i-1];
					pt00 = line0.pt0;
					pt01 = line0.pt1;
					line1 = (LineSegment)alLines[i];
					pt10 = line1.pt0;
					pt11 = line1.pt1;
					ptIntersect = ((CGarveLinView)theView)._getIntersection(pt00, pt01, pt10, pt11);
					alpts.Add(ptIntersect);
                }
                alpts.Add(alpts[0]);
            }
			else
			{
				// For an open shape the ends come from the first and last offset edges and the
				// inner nodes from intersections, e.g. three nodes give two edges and nodes
				// line0.pt0, their intersection and line1.pt1.
				alpts.Clear();
				for(int i=0; i<alLines.Count; i++)
				{
					LineSegment line0, line1;
                    PointF pt00, pt01, pt10, pt11, ptIntersect;
					if(i==0)
					{
						line0 = (LineSegment)alLines[i];
						alpts.Add(line0.pt0);

					}
					else
					{
						line0 =(LineSegment) alLines[i-1];
						pt00 = line0.pt0;
						pt01 = line0.pt1;
						line1 = (LineSegment)alLines[i];
						pt10 = line1.pt0;
						pt11 = line1.pt1;
						ptIntersect = ((CGarveLinView)theView)._getIntersection(pt00, pt01, pt10, pt11);
						alpts.Add(ptIntersect);
						if(i==alLines.Count-1)
							alpts.Add(pt11);
						
					}
				}
			}
			UpdateBorder();
		}

		/// <summary>
		/// 打断
		/// </summary>
		/// <param name="pt0"></param>
		/// <param name="pt1"></param>
		/// <returns></returns>
        public override Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			ArrayList alpts=PointsAL;
			PointF ptBegin = (PointF) alpts[0];
			PointF ptEnd=(PointF) alpts[alpts.Count-1];

			// Breaking at a single point that is already an end node would change nothing, so null
			// is returned.
			if(pt0 == pt1)
			{
				if(pt0 == ptBegin || pt0 == ptEnd)
					return null;
			}

			// A negative segment number means the point is not on the polyline. The loops below
			// treat segment i as running from node i to node i+1.
			int i0=Utilities.OnPolylineSegmentNo(alpts, pt0);		
			int i1=Utilities.OnPolylineSegmentNo(alpts, pt1);
			if(i0<0 || i1<0)
			{
                
				((CGarveLinView)theView).SetStatusInfo("Invalide break point");
				return null;
			}
			if(IsClosed)
			{
				// The closed ring is rotated to start at pt1's segment so one walk from pt1
				// through pt0 gives the single open piece that remains; no new object is returned.
				Utilities.CircleArrayList(ref alpts, i1);
				ArrayList al2=(ArrayList) alpts.Clone();
				i0 = Utilities.OnPolylineSegmentNo(alpts, pt0);
				alpts.Clear();
				alpts.Add(pt1);
				for(int i=0; i<=i0; i++)
				{
					if(i==0)
					{
						if((PointF)al2[i]==pt1)
							continue;
					}
					alpts.Add(al2[i]);
				}
				if((PointF)alpts[alpts.Count-1]!=pt0)		
					alpts.Add(pt0);

				IsClosed = false;
			}
			else
			{
                int nSegNo;
                PointF ptTemp;
              
				// Swapping puts pt0 on the earlier segment, so the head runs to pt0 and the tail
				// starts at pt1.
				if(i0 > i1)
				{
					nSegNo=i0;
					i0=i1;
					i1=nSegNo;
				
					ptTemp = pt0;
					pt0 = pt1;
					pt1 = ptTemp;
				}
				ArrayList alpts0=new ArrayList();
				// If pt0 is the start node, the break only trims the head: nodes from pt1 onward
				// are kept in this object and no second piece is created.
				if(pt0 != ptBegin)
				{
					// This object keeps nodes 0 through i0 plus pt0, unless pt0 is already the
					// last of them. Example: nodes A,B,C,D with i0 0 and i1 2 keep A and pt0, and
					// the new piece gets pt1 and D.
					for(int i=0; i<=i0; i++)
					{
						alpts0.Add(alpts[i]);
					}
					if((PointF)alpts0[alpts0.Count-1]!=pt0)		
						alpts0.Add(pt0);
				}
				else
				{
					alpts0.Add(pt1);
					for(int i=i1+1; i<alpts.Count; i++)
					{
						// When pt1 is itself the next node it is skipped so it is not added twice.
						if(i==i1+1 && (PointF)alpts[i]==pt1)
							continue;
						alpts0.Add(alpts[i]);
					}
					PointsAL= alpts0;
					UpdateBorder();
					return null;
				}
				

				Hashtable ht=new Hashtable();
				// If pt1 is the end node there is no tail, the table stays empty and null is
				// returned after the head is kept.
				if(pt1 != ptEnd)
				{
					ArrayList alpts2=new ArrayList();
					alpts2.Add(pt1);
					for(int i=i1+1; i<alpts.Count; i++)
					{
						if(i==i1+1)
						{
							if((PointF)alpts[i]==pt1)
								continue;
						}
						alpts2.Add(alpts[i]);
					}

					ht["TYPE"]=typeof(CPolyLine);
					ht["IS_CLOSED"] = false;
					ht["PATH_POINTS"]=alpts2;
					ht["KEEP_ORIGINAL"]=true;
				}
		
				PointsAL = alpts0;
				UpdateBorder();

				if(ht.Count==0)
				{
					return null;
				}
				else
					return ht;
			}
			return null;
		}

		/// <summary>
		/// 在某个节点处打断
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public override Hashtable BreakOnSpotNode(int i)
		{
			ArrayList al=PointsAL;
			// The first and last nodes cannot split a line, so a warning is shown and null
			// returned.
			if(i==0 || i==al.Count-1)
			{
				string sError="No breaking on ending node!";
				SetStatusInfo(sError,  MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return null;
			}
			// The clone is taken before trimming. Node i is shared: with five nodes and i 2, this
			// keeps nodes 0 to 2 and the new piece gets nodes 2 to 4.
			ArrayList alpts =(ArrayList) al.Clone() as ArrayList;
			al.RemoveRange(i+1,al.Count-1-i );
			alpts.RemoveRange(0, i);

			Hashtable htAdd = new Hashtable();
			htAdd["TYPE"]=typeof(CPolyLine);
			htAdd["DRAW_TYPE"]=Tools.DRAW_TYPE.POLY_LINE;
			htAdd["KEEP_ORIGINAL"]=true;
			htAdd["PATH_POINTS"]=alpts;


			return htAdd;

		}

		public override Hashtable BreakObjectN(IWinForm theView, uint nNode)
		{
            PointF pt0, pt1;
            PointF[] ptsDevide;

            ArrayList alpts = PointsAL;
            // Inserts the DevideLine points for each segment in place, then advances i past them
            // so inserted points are not divided again; the object changes and null is always
            // returned.
            for (int i = 1; i < alpts.Count; i++)
            {
                pt0 = (PointF)alpts[i - 1];
                pt1 = (PointF)alpts[i];

                ptsDevide = Utilities.DevideLine(pt0, pt1, nNode, false);
                for (int j = 0; j < ptsDevide.Length; j++)
                    alpts.Insert(i+j, ptsDevide[j]);
                i += ptsDevide.Length;
            }

            return null;
		}
		public override Hashtable Convert(Type t)
		{
			ArrayList alpts = PointsAL;

			// Only conversion to CCurve produces a table, sharing the same node list and closed
			// flag; every other branch shows a status message and returns null.
			if(t.Equals(typeof(CCurve)))
			{
				Hashtable ht=new Hashtable();
				GetMemberData(ref ht);
				ht["TYPE"] = t;
				ht["PATH_POINTS"]=alpts;
				ht["IS_CLOSED"]=IsClosed;
				ht["ACTION_TYPE"] = Tools.ACTION_TYPE.CONVERTED;
				ht["DRAW_TYPE"] = Tools.DRAW_TYPE.CURVE;
				return ht;
			}
			else if(t.Equals(typeof(CArch)))
			{
				if(alpts.Count!=3)
				{
					string sError="Polyline node number is not 3!";
					SetStatusInfo(sError,  MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return null;
				}
				string stemp="Convert to arch is under construction";
				SetStatusInfo(stemp,  MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				string sError="Converted type is not supported";
				SetStatusInfo(sError,  MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return null;
		}

        /// <summary>
        /// Holds the two end points of one offset edge in OffsetObject.
        /// </summary>
        struct LineSegment
        {
            public PointF pt0;
            public PointF pt1;
        }
	}
}
