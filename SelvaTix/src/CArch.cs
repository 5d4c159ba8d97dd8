/*
 * Models a drawing arc whose shape is stored in PointsAL as GDI+ Bezier points in world
 * coordinates, alongside angle fields, a center and m_rectBoundRectangle, the bounding rectangle
 * of the full ellipse. SetData reads a Hashtable in one of three ways: elliptical (bounding
 * rectangle plus angles, with optional precomputed points), center plus radius, or a quarter arc
 * dragged between two corners. Each of these ways fills PointsAL through GraphicsPath.AddArc.
 * Drawing, region and refresh code then rebuilds a path from PointsAL with AddBeziers. Offset and
 * break recompute PointsAL from the rectangle and angle fields, so those fields must stay in step
 * with the points. Break and split return Hashtables flagged ELLIPTICAL_ARCH, so a new arc can be
 * built from them through the same SetData branch.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{
	#region CArch 类
	/// <summary>
	/// 图纸圆弧
	/// </summary>
	[Serializable]
	public class CArch : CVector
	{
		#region 公共变量
		/// <summary>
		/// 是否按圆心和半径创建
		/// </summary>
		public bool m_bIsCenterRadius;
		/// <summary>
		/// 起始角度
		/// </summary>
		public float m_fBeginAngle;
		/// <summary>
		/// 终止角度
		/// </summary>
		public float m_fEndAngle;
		/// <summary>
		/// 扫过的角度
		/// </summary>
		public float m_fSweepAngle;
		/// <summary>
		/// 半径
		/// </summary>
		public float m_fRadius;
		/// <summary>
		/// 圆心
		/// </summary>
		public PointF m_ptCenter;
		/// <summary>
		/// 外接矩形
		/// </summary>
		public RectangleF m_rectBoundRectangle;
		/// <summary>
		/// 是否顺时针
		/// </summary>
		public bool m_bClockwise = false;
		/// <summary>
		/// 拖动方向
		/// </summary>
		public RECTANGLE_DIRECTION m_RectDir = RECTANGLE_DIRECTION.NULL;
		#endregion

		#region 构造和析构函数
		/// <summary>
		/// 构造
		/// </summary>
		public CArch()
		{
		}
		/// <summary>
		/// 构造
		/// </summary>
		public CArch(Hashtable ht) : base(ht)
		{
			// SetData runs after the base constructor has consumed the same table; the
			// parameterless constructor leaves every field at its default.
			SetData(ht);
		}
		#endregion

		#region 属性
		/// <summary>
		/// 是否按圆心和半径创建
		/// </summary>
		[Description("Closed arch is a circle"), Category("Geometry")]
		public bool IsCenterRadius
		{
			get { return m_bIsCenterRadius; }
			set { m_bIsCenterRadius = value; }
		}
		/// <summary>
		/// 起始角度
		/// </summary>
		[Category("Geometry"), Description("Arch begin angle in Grad")]
		public float BeginAngle
		{
			get { return m_fBeginAngle; }
			set { m_fBeginAngle = value; }
		}
		/// <summary>
		/// 终止角度
		/// </summary>
		[Description("Arch end angle in Grad"), Category("Geometry")]
		public float EndAngle
		{
			get { return m_fEndAngle; }
			set { m_fEndAngle = value; }
		}
		/// <summary>
		/// 扫过的角度
		/// </summary>
		[Description("Arch angle between begin and end angle in Grad"), Category("Geometry")]
		public float SweepAngle
		{
			get { return m_fSweepAngle; }
			set { m_fSweepAngle = value; }
		}
		/// <summary>
		/// 半径
		/// </summary>
		[Category("Geometry"), Description("Arch angle between begin and end angle in Grad")]
		public float Radius
		{
			get { return m_fRadius; }
			set { m_fRadius = value; }
		}
		/// <summary>
		/// 起点
		/// </summary>
		[Description("Begin point"), Category("Appearance")]
		public PointF PointBegin
		{
			get
			{
				// Index 0 is the first point AddArc produced, which lies at the begin angle; on an
				// empty list the status message is raised and EmptyPointF returned.
				if (PointsAL.Count > 0)
					return (PointF)PointsAL[0];

				SetStatusInfo("PointTopLeft does not exist", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return Utilities.EmptyPointF;
			}
			set
			{
				if (PointsAL.Count == 0)
					PointsAL.Add(value);
				else if (PointsAL.Count > 0)
					PointsAL[0] = value;
				else
					SetStatusInfo("Error PointTopLeft", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// 终点
		/// </summary>
		[Category("Appearance"), Description("Rectangle bottom-right corner")]
		public PointF PointEnd
		{
			get
			{
				// Reads index 1 of PointsAL; with fewer than two points it reports a status
				// message and returns EmptyPointF.
				if (PointsAL.Count > 1)
					return (PointF)PointsAL[1];

				SetStatusInfo("PointBottomRight does not exist", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return Utilities.EmptyPointF;
			}
			set
			{
				// A value is appended only when exactly one point exists; an empty list leads to
				// the status message instead.
				if (PointsAL.Count == 1)
					PointsAL.Add(value);
				else if (PointsAL.Count > 1)
					PointsAL[1] = value;
				else
					SetStatusInfo("Error PointBottomRight", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// 圆心
		/// </summary>
		[Description("Arch center point"), Category("Geometry")]
		public PointF PointCenter
		{
			get { return m_ptCenter; }
			set { m_ptCenter = value; }
		}
		/// <summary>
		/// 拖动方向
		/// </summary>
		[Category("Geometry"), Description("Arch direction")]
		public RECTANGLE_DIRECTION RectDir
		{
			get { return m_RectDir; }
			set { m_RectDir = value; }
		}
		/// <summary>
		/// 是否顺时针
		/// </summary>
		[Description("Arch clockwise"), Category("Geometry")]
		public bool bClockwise
		{
			get { return m_bClockwise; }
			set { m_bClockwise = value; }
		}
		#endregion

		#region 对外方法
		/// <summary>
		/// 设置对象的基础数据
		/// </summary>
		/// <param name="ht">基础数据值</param>
		public void SetData(Hashtable ht)
		{
			// ELLIPTICAL_ARCH may be absent, but when it is, CENTER_RADIUS must be present,
			// because unboxing a missing value to bool throws.
			if (ht["ELLIPTICAL_ARCH"] != null && (bool)ht["ELLIPTICAL_ARCH"])
			{
				SetEllipticalData(ht);
				UpdateBorder();
				return;
			}

			m_bIsCenterRadius = (bool)ht["CENTER_RADIUS"];
			if (m_bIsCenterRadius)
			{
				SetCenterRadiusData(ht);
			}
			else if (!SetCornerData(ht))
			{
				// When corner data fails, UpdateBorder is skipped and the previous border stays.
				return;
			}
			UpdateBorder();
		}

		/// <summary>
		/// 获取系统的绘制类型
		/// </summary>
		public override DRAW_TYPE GetSystemDrawType()
		{
			return DRAW_TYPE.DRAW_ARCH;
		}

		/// <summary>
		/// 得到图形路径
		/// </summary>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			// AddBeziers needs a start point plus three points per segment, which is the layout
			// AddArc's PathPoints produce.
			PointF[] points = Utilities.ConvertAL2Array(PointsAL);
			// With a null view the path stays in world coordinates.
			if (theView != null)
				theView.World2PagePointF(ref points);

			GraphicsPath path = new GraphicsPath();
			path.AddBeziers(points);
			if (bWiden)
			{
				Pen pen = new Pen(Color.Black, PenWidth);
				Utilities.Widen(path, pen);
			}
			return path;
		}

		/// <summary>
		/// 得到图形路径
		/// </summary>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			PointF[] points = Utilities.ConvertAL2Array(PointsAL);
			// When bPage is false, the path stays in world coordinates even if a view is given.
			if (bPage && theView != null)
				theView.World2PagePointF(ref points);

			GraphicsPath path = new GraphicsPath();
			path.AddBeziers(points);
			if (nWiden != 0)
			{
				// The pen is PenWidth + nWiden - 1 wide: PenWidth 2 with nWiden 8 gives 9; nWiden
				// 0 skips widening entirely.
				Pen pen = new Pen(PenColor, PenWidth + nWiden - 1f);
				Utilities.Widen(path, pen);
				pen.Dispose();
			}
			return path;
		}

		/// <summary>
		/// 获取图纸所占的区域
		/// </summary>
		public override Region GetRegion(IWinForm theView, bool bWiden)
		{
			return new Region(GetGraphicsPath(theView, bWiden));
		}

		/// <summary>
		/// 得到图纸的区域
		/// </summary>
		public override Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
		{
			return new Region(GetGraphicsPath(theView, bPage, nWiden));
		}

		/// <summary>
		/// 刷新图纸
		/// </summary>
		public override void RefreshObj(CGarveLinView theView)
		{
			// The widen amount is PenWidth + 6, truncated to uint: PenWidth 2.5 gives 8, so the
			// invalidated area covers the stroke plus a margin. The view must also be a Control
			// for the cast below.
			Region region = GetRegion(theView, true, (uint)(PenWidth + 6f));
			((Control)theView).Invalidate(region);
		}

		/// <summary>
		/// 绘图函数
		/// </summary>
		public override void DrawGraph(IWinForm theView)
		{
			ArrayList points = PointsAL;
			// An arc with fewer than two points is not drawn.
			if (points.Count < 2)
				return;

			using (Graphics g = theView.GetGraphics())
			{
				float penWidth = GetPenWidth(theView);
				GraphicsPath path;
				// In the normal state the outline is stroked. When selected or highlighted, the
				// widened outline is filled instead, with a yellow-to-green gradient running from
				// the first to the last point in page coordinates.
				if (!IsSelected && !IsHighlighted)
				{
					Pen pen = new Pen(PenColor, penWidth);
					pen.DashStyle = PenDash;
					// A custom dash pattern is applied only when it has more than one entry.
					if (m_DashPattern.Length > 1)
						pen.DashPattern = DashPattern;
					path = GetGraphicsPath(theView, true, 0);
					g.DrawPath(pen, path);
				}
				else
				{
					// Points are rounded to integers before conversion, because the gradient brush
					// here takes Point values.
					Point ptBegin = theView.World2PagePoint(Point.Round((PointF)points[0]));
					Point ptEnd = theView.World2PagePoint(Point.Round((PointF)points[points.Count - 1]));
					LinearGradientBrush brush = new LinearGradientBrush(ptBegin, ptEnd, Color.Yellow, Color.Green);
					path = GetGraphicsPath(theView, true);
					g.FillPath(brush, path);
				}
			}
		}

		/// <summary>
		/// 绘图函数
		/// </summary>
		public override void DrawGraph(Graphics g)
		{
			ArrayList points = PointsAL;
			if (points.Count < 2)
				return;

			// Draws in world coordinates with PenWidth and no selection styling, since the path is
			// built with a null view.
			Pen pen = new Pen(PenColor, PenWidth);
			pen.DashStyle = PenDash;
			if (m_DashPattern.Length > 1)
				pen.DashPattern = DashPattern;
			GraphicsPath path = GetGraphicsPath(null, true, 0);
			g.DrawPath(pen, path);
		}

		/// <summary>
		/// 获取指定角度上的圆弧点
		/// </summary>
		public override PointF PointOnAngle(float angle)
		{
			// Rejects a negative angle above BeginAngle and a positive angle below EndAngle. For
			// example, with BeginAngle -90, an angle of -45 returns EmptyPointF.
			if ((angle < 0f && angle > BeginAngle) || (angle > 0f && angle < EndAngle))
				return Utilities.EmptyPointF;
			// Exact float equality with either end angle returns the stored end points without
			// building a path.
			if (angle == BeginAngle)
				return PointBegin;
			if (angle == EndAngle)
				return PointEnd;

			PointF result = Utilities.EmptyPointF;
			using (GraphicsPath path = new GraphicsPath())
			{
				// Builds a partial arc from BeginAngle to the requested angle on the same ellipse;
				// its last path point is the point at that angle.
				path.AddArc(m_rectBoundRectangle, BeginAngle, angle - BeginAngle);
				PointF[] pathPoints = path.PathPoints;
				result = pathPoints[pathPoints.Length - 1];
			}
			return result;
		}

		/// <summary>
		/// 绕圆心旋转
		/// </summary>
		public override void Rotate(IWinForm theView, float angle)
		{
			// Rotation is about PointCenter, not the center of the bounding rectangle.
			Rotate(theView, PointCenter, angle);
		}

		/// <summary>
		/// 用偏移命令重新实现对象
		/// </summary>
		public override void OffsetObject(IWinForm theView, PointF pt, float fDistance)
		{
			ArrayList points = PointsAL;
			// A real Bezier arc has at least four points, so two or fewer is rejected.
			if (points.Count <= 2)
			{
				SetStatusInfo("This is not a real arch", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Only the first and last page points are used, as the chord ends for the distance
			// test below.
			PointF[] pagePoints = Utilities.ConvertAL2Array(points);
			if (theView != null)
				theView.World2PagePointF(ref pagePoints);

			// The region of the open arc path is the area between the arc and its chord, so a hit
			// means pt lies on the inner side.
			GraphicsPath path = GetGraphicsPath(theView, false);
			Region region = new Region(path);
			path.Dispose();
			bool bInside = region.IsVisible(pt);
			region.Dispose();

			if (!bInside)
			{
				Point ptFoot = Utilities.EmptyPoint;
				// Outside that area, a negative signed distance from pt to the chord is also
				// treated as the inner side.
				double distance = Utilities.DistancePointToLine(theView.GetGraphics(), Point.Round(pt), Point.Round(pagePoints[0]), Point.Round(pagePoints[pagePoints.Length - 1]), out ptFoot);
				bInside = distance < 0d;
			}
			if (bInside)
				fDistance *= -1f;

			// The angle is taken before the points are rebuilt, because rebuilding replaces
			// PointsAL[0].
			float angle = (float)Utilities.AngleOfPoints((PointF)PointsAL[0], PointCenter);
			m_rectBoundRectangle.Inflate(fDistance, fDistance);
			using (GraphicsPath arcPath = new GraphicsPath())
			{
				arcPath.AddArc(m_rectBoundRectangle, m_fBeginAngle, m_fSweepAngle);
				// Same begin and sweep on the resized rectangle; the center does not move because
				// Inflate grows every side equally.
				PointsAL = Utilities.ConvertArray2AL(arcPath.PathPoints);
			}
			// Rotation follows only when the rounded angle is not a multiple of 90: 45 rotates,
			// while 90 or 180 do not.
			if (Math.Round((double)angle) % 90d != 0d)
				Rotate(theView, angle);
			UpdateBorder();
		}

		/// <summary>
		/// 用打断命令重新实现对象
		/// </summary>
		public override Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			// A single cut point at either end leaves the arc unchanged and returns null.
			if ((pt0 == pt1 && pt0 == PointBegin) || (pt0 == pt1 && pt0 == PointEnd))
				return null;

			// Each angle is measured around the center, from the radius through PointBegin to the
			// radius through the cut point.
			float angle0 = Utilities.GetAngleOfTwoLines(theView.GetGraphics(), PointCenter, PointCenter, PointBegin, PointCenter, pt0);
			float angle1 = Utilities.GetAngleOfTwoLines(theView.GetGraphics(), PointCenter, PointCenter, PointBegin, PointCenter, pt1);
			float restSweep;
			// The smaller angle ends the kept piece and the larger starts the remainder. For
			// example, with begin 180, end 90 and sweep -90, cuts at -20 and -50 give SweepAngle
			// -20 and restSweep -40, so restBegin is 90 - (-40) = 130; the span from 160 to 130 is
			// dropped.
			if (Math.Abs(angle0) <= Math.Abs(angle1))
			{
				restSweep = SweepAngle - angle1;
				SweepAngle = angle0;
			}
			else
			{
				restSweep = SweepAngle - angle0;
				SweepAngle = angle1;
			}
			float restBegin = EndAngle - restSweep;

			GraphicsPath path = new GraphicsPath();
			// A zero first piece means the cut is at the begin point, so this arc itself becomes
			// the remainder and no new arc is returned.
			if (Math.Abs(SweepAngle) > 0f)
			{
				path.AddArc(m_rectBoundRectangle, BeginAngle, SweepAngle);
				PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
			}
			else
			{
				path.AddArc(m_rectBoundRectangle, restBegin, restSweep);
				PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
				m_fBeginAngle = restBegin;
				SweepAngle = restSweep;
				return null;
			}

			// A zero remainder means the cut reaches the end point, so no second arc is needed.
			if (Math.Abs(restSweep) <= 0f)
			{
				path.Dispose();
				return null;
			}

			path.Reset();
			path.AddArc(m_rectBoundRectangle, restBegin, restSweep);
			// Describes the remainder arc for SetData's elliptical branch, with PATH_POINTS
			// precomputed so no recomputation is needed there.
			Hashtable ht = new Hashtable();
			ht["TYPE"] = typeof(CArch);
			ht["KEEP_ORIGINAL"] = true;
			ht["ELLIPTICAL_ARCH"] = true;
			ht["BOUND_RECT"] = m_rectBoundRectangle;
			ht["BEGIN_ANGLE"] = restBegin;
			ht["END_ANGLE"] = EndAngle;
			ht["SWEEP_ANGLE"] = restSweep;
			ht["CENTER_POINT"] = m_ptCenter;
			ht["CLOCKWISE"] = m_bClockwise;
			ht["PATH_POINTS"] = Utilities.ConvertArray2AL(path.PathPoints);
			path.Dispose();
			return ht;
		}

		/// <summary>
		/// 按角度等分圆弧
		/// </summary>
		public override Hashtable BreakObjectNAngle(IWinForm theView, uint nNode)
		{
			ArrayList angles = SpliteAngle(nNode);
			Hashtable ht = new Hashtable();
			// Base member data is copied first; the keys set afterwards override any matching
			// entries.
			GetMemberData(ref ht);
			ht["TYPE"] = typeof(CArch);
			ht["ELLIPTICAL_ARCH"] = true;
			ht["IS_CLOSED"] = false;
			ht["ACTION_TYPE"] = ACTION_TYPE.MODIFIED;
			ht["DRAW_TYPE"] = DRAW_TYPE.DRAW_ARCH;
			ht["BOUND_RECT"] = m_rectBoundRectangle;
			ht["CENTER_POINT"] = PointCenter;
			// CLOCKWISE is written as true whatever m_bClockwise holds; the same applies in
			// BreakObjectN.
			ht["CLOCKWISE"] = true;
			ht["SPLITE_ANGLE"] = angles;
			return ht;
		}

		/// <summary>
		/// 按弧长等分圆弧
		/// </summary>
		public override Hashtable BreakObjectN(IWinForm theView, uint nNode)
		{
			// Splits by arc length rather than angle. The world-coordinate path is flattened into
			// detail points, and those points are divided into nNode spans.
			GraphicsPath path = GetGraphicsPath(null, false);
			PointF[] detailPoints = Utilities.GetPathDetailPoints(path, -1);
			ArrayList segmentPoints = Utilities.DevideSegmentSpan(detailPoints, nNode);

			ArrayList angles = new ArrayList();
			// As in BreakObjectNAngle, this list holds absolute angles. Values not above 0 are
			// raised by 360, so -90 becomes 270.
			angles.Add(BeginAngle > 0f ? BeginAngle : 360f + BeginAngle);
			// The first and last division points are skipped because the stored begin and end
			// angles are used for the ends.
			for (int i = 1; i < segmentPoints.Count - 1; i++)
			{
				PointF pt = (PointF)segmentPoints[i];
				angles.Add((float)Utilities.AngleOfPoints2(PointCenter, pt));
			}
			angles.Add(EndAngle > 0f ? EndAngle : 360f + EndAngle);

			Hashtable ht = new Hashtable();
			GetMemberData(ref ht);
			ht["TYPE"] = typeof(CArch);
			ht["ELLIPTICAL_ARCH"] = true;
			ht["IS_CLOSED"] = false;
			ht["ACTION_TYPE"] = ACTION_TYPE.MODIFIED;
			ht["DRAW_TYPE"] = DRAW_TYPE.DRAW_ARCH;
			ht["BOUND_RECT"] = m_rectBoundRectangle;
			ht["CENTER_POINT"] = PointCenter;
			ht["CLOCKWISE"] = true;
			ht["SPLITE_ANGLE"] = angles;
			return ht;
		}

		/// <summary>
		/// 转换图形类型
		/// </summary>
		public override Hashtable Convert(Type t)
		{
			Hashtable ht = base.ConvertObject(t);
			// An arc is open, so the converted data is marked as not closed.
			ht["IS_CLOSED"] = false;
			return ht;
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// 按外接矩形和角度读取椭圆弧数据
		/// </summary>
		private void SetEllipticalData(Hashtable ht)
		{
			// PATH_POINTS may be missing, which leaves PointsAL null until the rebuild below.
			PointsAL = (ArrayList)ht["PATH_POINTS"];
			if (ht.Contains("BOUND_RECT"))
				m_rectBoundRectangle = (RectangleF)ht["BOUND_RECT"];
			if (ht.Contains("BEGIN_ANGLE"))
				m_fBeginAngle = (float)ht["BEGIN_ANGLE"];
			if (ht.Contains("END_ANGLE"))
				m_fEndAngle = (float)ht["END_ANGLE"];
			// Without SWEEP_ANGLE the sweep is end minus begin: begin 30 and end 120 give 90.
			if (ht.Contains("SWEEP_ANGLE"))
				m_fSweepAngle = (float)ht["SWEEP_ANGLE"];
			else
				m_fSweepAngle = m_fEndAngle - m_fBeginAngle;
			if (ht.Contains("CENTER_POINT"))
				m_ptCenter = (PointF)ht["CENTER_POINT"];
			if (ht.Contains("CLOCKWISE"))
				m_bClockwise = (bool)ht["CLOCKWISE"];

			if (PointsAL == null)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddArc(m_rectBoundRectangle, m_fBeginAngle, m_fSweepAngle);
					PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
				}
			}
		}

		/// <summary>
		/// 按圆心和半径读取圆弧数据
		/// </summary>
		private void SetCenterRadiusData(Hashtable ht)
		{
			// CLOCKWISE is read first because it decides how the two angles are assigned.
			if (ht.Contains("CLOCKWISE"))
				m_bClockwise = (bool)ht["CLOCKWISE"];
			if (ht.Contains("BEGIN_ANGLE") && ht.Contains("END_ANGLE"))
			{
				// For a counterclockwise arc the angles are swapped: 0 and 90 become begin 90 and
				// end 0.
				if (m_bClockwise)
				{
					m_fBeginAngle = (float)ht["BEGIN_ANGLE"];
					m_fEndAngle = (float)ht["END_ANGLE"];
				}
				else
				{
					m_fBeginAngle = (float)ht["END_ANGLE"];
					m_fEndAngle = (float)ht["BEGIN_ANGLE"];
				}
			}
			if (ht.Contains("CENTER_POINT"))
				m_ptCenter = (PointF)ht["CENTER_POINT"];
			if (ht.Contains("RADIUS_LENGTH"))
				m_fRadius = (float)ht["RADIUS_LENGTH"];

			// Any exception is swallowed, which can leave the fields partly updated and PointsAL
			// unchanged.
			try
			{
				// The sweep is kept in [0, 360): begin 300 and end 30 wrap to 360 - 300 + 30 = 90,
				// and equal angles give 0.
				if (m_fEndAngle >= m_fBeginAngle)
					SweepAngle = m_fEndAngle - m_fBeginAngle;
				else
					SweepAngle = 360f - m_fBeginAngle + m_fEndAngle;

				// The bounding square is rounded to whole units: center X 10.4 with radius 5 gives
				// left 5 and right 15.
				int left = (int)Math.Round((double)(m_ptCenter.X - m_fRadius));
				int top = (int)Math.Round((double)(m_ptCenter.Y - m_fRadius));
				int right = (int)Math.Round((double)(m_ptCenter.X + m_fRadius));
				int bottom = (int)Math.Round((double)(m_ptCenter.Y + m_fRadius));
				m_rectBoundRectangle = new Rectangle(left, top, right - left, bottom - top);

				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddArc(m_rectBoundRectangle, m_fBeginAngle, SweepAngle);
					PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 按起点和终点读取四分之一圆弧数据
		/// </summary>
		/// <returns>出错时为 false</returns>
		private bool SetCornerData(Hashtable ht)
		{
			// A missing point defaults to EmptyPointF.
			PointF ptBegin = Utilities.EmptyPointF;
			PointF ptEnd = Utilities.EmptyPointF;
			if (ht.Contains("BEGIN_POINT"))
				ptBegin = (PointF)ht["BEGIN_POINT"];
			if (ht.Contains("END_POINT"))
				ptEnd = (PointF)ht["END_POINT"];

			// Direction comes from the relative position of the two points; an equal X or Y
			// matches no case and leaves m_RectDir as it was.
			if (ptBegin.X < ptEnd.X && ptBegin.Y < ptEnd.Y)
				m_RectDir = RECTANGLE_DIRECTION.TOP_LEFT2BOTTOM_RIGHT;
			else if (ptBegin.X < ptEnd.X && ptBegin.Y > ptEnd.Y)
				m_RectDir = RECTANGLE_DIRECTION.BOTTOM_LEFT2TOP_RIGHT;
			else if (ptBegin.X > ptEnd.X && ptBegin.Y > ptEnd.Y)
				m_RectDir = RECTANGLE_DIRECTION.BOTTOM_RIGHT2TOP_LEFT;
			else if (ptBegin.X > ptEnd.X && ptBegin.Y < ptEnd.Y)
				m_RectDir = RECTANGLE_DIRECTION.TOP_RIGHT2BOTTOM_LEFT;

			// A missing or repeated point returns true without building points, so SetData still
			// calls UpdateBorder.
			if (!ht.Contains("BEGIN_POINT") || !ht.Contains("END_POINT") || ptBegin == ptEnd)
				return true;

			int top = (int)Math.Round((double)Math.Min(ptBegin.Y, ptEnd.Y));
			int bottom = (int)Math.Round((double)Math.Max(ptBegin.Y, ptEnd.Y));
			int left = (int)Math.Round((double)Math.Min(ptBegin.X, ptEnd.X));
			int right = (int)Math.Round((double)Math.Max(ptBegin.X, ptEnd.X));
			// A rectangle with no width or height cannot hold an arc, so it is treated like equal points.
			if (left == right || top == bottom)
				return true;

			GraphicsPath path = new GraphicsPath();
			Rectangle rect = new Rectangle(left, top, right - left, bottom - top);
			// BoundingRect receives the dragged rectangle before it is expanded into the full
			// ellipse rectangle.
			BoundingRect = rect;
			try
			{
				if (m_RectDir == RECTANGLE_DIRECTION.TOP_LEFT2BOTTOM_RIGHT)
				{
					// The drag rectangle is grown into the full ellipse whose quarter it holds.
					// For example, (0,0,100,50) is offset to (50,-25) and then inflated to
					// (0,-50,200,100), centered at (right, top). Starting at 180 with sweep -90,
					// the arc runs from (0,0) to (100,50). Odd sizes lose a unit to integer
					// halving.
					rect.Offset(rect.Width / 2, -rect.Height / 2);
					rect.Inflate(rect.Width / 2, rect.Height / 2);
					m_ptCenter = new PointF(right, top);
					m_fBeginAngle = 180f;
					m_fEndAngle = 90f;
				}
				else if (m_RectDir == RECTANGLE_DIRECTION.BOTTOM_LEFT2TOP_RIGHT)
				{
					rect.Offset(-rect.Width / 2, -rect.Height / 2);
					rect.Inflate(rect.Width / 2, rect.Height / 2);
					m_ptCenter = new PointF(left, top);
					m_fBeginAngle = 90f;
					m_fEndAngle = 0f;
				}
				else if (m_RectDir == RECTANGLE_DIRECTION.BOTTOM_RIGHT2TOP_LEFT)
				{
					rect.Offset(-rect.Width / 2, rect.Height / 2);
					rect.Inflate(rect.Width / 2, rect.Height / 2);
					m_ptCenter = new PointF(left, bottom);
					m_fBeginAngle = 0f;
					m_fEndAngle = -90f;
				}
				else if (m_RectDir == RECTANGLE_DIRECTION.TOP_RIGHT2BOTTOM_LEFT)
				{
					rect.Offset(rect.Width / 2, rect.Height / 2);
					rect.Inflate(rect.Width / 2, rect.Height / 2);
					m_ptCenter = new PointF(right, bottom);
					m_fBeginAngle = -90f;
					m_fEndAngle = 180f;
				}
			}
			catch (Exception ex)
			{
				// The failure is reported and false returned, so SetData skips UpdateBorder.
				SetStatusInfo(ex.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			m_rectBoundRectangle = rect;
			// Every direction uses a quarter sweep of -90 from its chosen begin angle.
			SweepAngle = -90f;
			path.AddArc(m_rectBoundRectangle, m_fBeginAngle, SweepAngle);
			PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
			return true;
		}

		/// <summary>
		/// 计算等分角度
		/// </summary>
		private ArrayList SpliteAngle(uint nNode)
		{
			if (nNode < 1)
			{
				SetStatusInfo("Node number can not be less than 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}

			// Absolute angles from the begin angle on: begin 30, sweep 90 with nNode 3 gives 30, 60,
			// 90, 120. An nNode of 0 returns null, which then lands in SPLITE_ANGLE.
			float step = SweepAngle / nNode;
			ArrayList angles = new ArrayList();
			for (int i = 0; i < nNode; i++)
				angles.Add(BeginAngle + step * i);
			// The final entry is added as BeginAngle + SweepAngle, so the list always has nNode +
			// 1 entries ending exactly at the arc's end.
			angles.Add(BeginAngle + SweepAngle);
			return angles;
		}
		#endregion
	}
	#endregion
}
