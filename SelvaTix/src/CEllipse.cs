using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{
	#region CEllipse 类
	/// <summary>
	/// 图纸椭圆. PointsAL holds the 13 Bezier points that GraphicsPath.AddEllipse makes: node 0 is
	/// the end of the first axis (angle 0), node 3 the end of the second axis (angle 90), node 6
	/// the opposite end of the first axis and node 9 of the second. Moving, rotating, scaling and
	/// mirroring work on these points; centre and radii are read back from them in UpdateBorder.
	/// </summary>
	[Serializable]
	public class CEllipse : CVector
	{
		#region 公共变量
		/// <summary>
		/// 圆心
		/// </summary>
		public PointF m_ptCenter = Utilities.EmptyPointF;
		/// <summary>
		/// 第一轴半径 (node 0 to the centre)
		/// </summary>
		public float m_fRadiusX = 0f;
		/// <summary>
		/// 第二轴半径 (node 3 to the centre)
		/// </summary>
		public float m_fRadiusY = 0f;
		#endregion

		#region 构造和析构函数
		/// <summary>
		/// 构造
		/// </summary>
		public CEllipse()
		{
			m_bIsClosed = true;
		}
		/// <summary>
		/// 构造. BEGIN_POINT and END_POINT are two opposite corners of the box the ellipse fills.
		/// </summary>
		public CEllipse(Hashtable ht) : base(ht)
		{
			m_bIsClosed = true;
			SetData(ht);
		}
		#endregion

		#region 属性
		/// <summary>
		/// 圆心
		/// </summary>
		[Category("Geometry"), Description("Ellipse center point")]
		public PointF PointCenter
		{
			get { return m_ptCenter; }
			set { Move(new SizeF(value.X - m_ptCenter.X, value.Y - m_ptCenter.Y)); }
		}
		#endregion

		#region 对外方法
		/// <summary>
		/// 设置对象的基础数据
		/// </summary>
		public void SetData(Hashtable ht)
		{
			// Without both corners the points from PATH_POINTS are kept as they are.
			if (!ht.Contains("BEGIN_POINT") || !ht.Contains("END_POINT"))
			{
				UpdateBorder();
				return;
			}

			PointF ptBegin = (PointF)ht["BEGIN_POINT"];
			PointF ptEnd = (PointF)ht["END_POINT"];
			float fLeft = Math.Min(ptBegin.X, ptEnd.X);
			float fTop = Math.Min(ptBegin.Y, ptEnd.Y);
			float fRadiusX = Math.Abs(ptEnd.X - ptBegin.X) / 2f;
			float fRadiusY = Math.Abs(ptEnd.Y - ptBegin.Y) / 2f;
			CreateOutline(new PointF(fLeft + fRadiusX, fTop + fRadiusY), fRadiusX, fRadiusY, 0f);
		}

		/// <summary>
		/// 获取系统的绘制类型
		/// </summary>
		public override DRAW_TYPE GetSystemDrawType()
		{
			return DRAW_TYPE.ELLIPSE;
		}

		/// <summary>
		/// 是否封闭
		/// </summary>
		public override bool GetClose()
		{
			return true;
		}

		/// <summary>
		/// 得到图形路径
		/// </summary>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			PointF[] points = Utilities.ConvertAL2Array(PointsAL);
			if (theView != null)
				theView.World2PagePointF(ref points);

			GraphicsPath path = new GraphicsPath();
			path.AddBeziers(points);
			path.CloseFigure();
			if (bWiden)
			{
				using (Pen pen = new Pen(Color.Black, PenWidth))
				{
					Utilities.Widen(path, pen);
				}
			}
			return path;
		}

		/// <summary>
		/// 得到图形路径
		/// </summary>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			PointF[] points = Utilities.ConvertAL2Array(PointsAL);
			if (bPage && theView != null)
				theView.World2PagePointF(ref points);

			GraphicsPath path = new GraphicsPath();
			path.AddBeziers(points);
			path.CloseFigure();
			if (nWiden != 0)
			{
				using (Pen pen = new Pen(PenColor, PenWidth + nWiden - 1f))
				{
					Utilities.Widen(path, pen);
				}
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
			Region region = GetRegion(theView, true, (uint)(PenWidth + 4f));
			theView.Invalidate(region);
			theView.Update();
			region.Dispose();
		}

		/// <summary>
		/// 绘图函数
		/// </summary>
		public override void DrawGraph(IWinForm theView)
		{
			if (PointsAL.Count < 2)
				return;

			using (Graphics g = theView.GetGraphics())
			{
				// A plain ellipse is stroked with its dash style; a selected or highlighted one
				// fills its widened outline with a gradient across the page bounding rectangle.
				if (!IsSelected && !IsHighlighted)
				{
					using (Pen pen = new Pen(PenColor, GetPenWidth(theView)))
					using (GraphicsPath path = GetGraphicsPath(theView, true, 0))
					{
						pen.DashStyle = PenDash;
						if (m_DashPattern.Length > 1)
							pen.DashPattern = DashPattern;
						g.DrawPath(pen, path);
					}
				}
				else
				{
					Rectangle rect = theView.World2PageRect(BoundingRect);
					using (LinearGradientBrush brush = new LinearGradientBrush(rect.Location, new Point(rect.Right, rect.Bottom), Color.Green, Color.Yellow))
					using (GraphicsPath path = GetGraphicsPath(theView, true, 1))
					{
						g.FillPath(brush, path);
					}
				}
			}
		}

		/// <summary>
		/// 绘图函数
		/// </summary>
		public override void DrawGraph(Graphics g)
		{
			if (PointsAL.Count < 2)
				return;

			using (Pen pen = new Pen(PenColor, PenWidth))
			using (GraphicsPath path = GetGraphicsPath(null, true, 0))
			{
				pen.DashStyle = PenDash;
				if (m_DashPattern.Length > 1)
					pen.DashPattern = DashPattern;
				g.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// 更新外接矩形, 并从节点取回圆心和半径
		/// </summary>
		public override void UpdateBorder()
		{
			base.UpdateBorder();
			if (PointsAL.Count < 13)
				return;

			PointF pt0 = (PointF)PointsAL[0];
			m_ptCenter = Utilities.CenterOfTwoPoints(pt0, (PointF)PointsAL[6]);
			m_fRadiusX = (float)Utilities.DistanceOfTwoPoints(m_ptCenter, pt0, false);
			m_fRadiusY = (float)Utilities.DistanceOfTwoPoints(m_ptCenter, (PointF)PointsAL[3], false);
		}

		/// <summary>
		/// 绕圆心旋转
		/// </summary>
		public override void Rotate(IWinForm theView, float angle)
		{
			Rotate(theView, PointCenter, angle);
		}

		/// <summary>
		/// 用偏移命令重新实现对象: the offset ellipse keeps the centre and grows or shrinks both
		/// radii by the distance; a point inside the ellipse shrinks it.
		/// </summary>
		public override void OffsetObject(IWinForm theView, PointF pt, float fDistance)
		{
			using (GraphicsPath path = GetGraphicsPath(theView, false))
			using (Region region = new Region(path))
			{
				if (region.IsVisible(pt))
					fDistance *= -1f;
			}

			if (m_fRadiusX + fDistance <= 0f || m_fRadiusY + fDistance <= 0f)
			{
				SetStatusInfo("Offset distance is larger than the radius", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			CreateOutline(m_ptCenter, m_fRadiusX + fDistance, m_fRadiusY + fDistance, GetAxisAngle());
		}

		/// <summary>
		/// 用打断命令重新实现对象: like a closed polyline, the ellipse opens into the one
		/// elliptical arc that runs from pt1 round to pt0, which replaces it.
		/// </summary>
		public override Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			if (pt0 == pt1)
				return null;

			float fBeginAngle = (float)Utilities.AngleOfPoints2(PointCenter, pt1);
			float fSweepAngle = (float)Utilities.AngleOfPoints2(PointCenter, pt0) - fBeginAngle;
			if (fSweepAngle <= 0f)
				fSweepAngle += 360f;

			Hashtable ht = GetArchData();
			ht["BEGIN_ANGLE"] = fBeginAngle;
			ht["END_ANGLE"] = fBeginAngle + fSweepAngle;
			ht["SWEEP_ANGLE"] = fSweepAngle;
			return ht;
		}

		/// <summary>
		/// 按角度等分椭圆: nNode arcs of equal angle from 0 to 360
		/// </summary>
		public override Hashtable BreakObjectNAngle(IWinForm theView, uint nNode)
		{
			ArrayList angles = Utilities.SpliteFullAngle(nNode);
			if (angles == null)
				return null;

			Hashtable ht = GetArchData();
			ht["SPLITE_ANGLE"] = angles;
			return ht;
		}

		/// <summary>
		/// 按弧长等分椭圆: nNode arcs of equal length from angle 0 round to 360
		/// </summary>
		public override Hashtable BreakObjectN(IWinForm theView, uint nNode)
		{
			if (nNode < 1)
			{
				SetStatusInfo("Node number can not be less than 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}

			ArrayList segmentPoints;
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(GetBoundRectangle());
				segmentPoints = Utilities.DevideSegmentSpan(Utilities.GetPathDetailPoints(path, -1), nNode);
			}

			ArrayList angles = new ArrayList();
			// Division point 0 is the start at angle 0; points 1 to nNode-1 are the inner cuts.
			// They are sorted, since the path may run either way round.
			for (int i = 1; i < segmentPoints.Count && i < nNode; i++)
				angles.Add((float)Utilities.AngleOfPoints2(PointCenter, (PointF)segmentPoints[i]));
			angles.Sort();
			angles.Insert(0, 0f);
			angles.Add(360f);

			Hashtable ht = GetArchData();
			ht["SPLITE_ANGLE"] = angles;
			return ht;
		}

		/// <summary>
		/// 转换图形类型
		/// </summary>
		public override Hashtable Convert(Type t)
		{
			return base.ConvertObject(t);
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// Rebuilds the Bezier outline for a centre, two radii and the angle of the first axis.
		/// </summary>
		protected void CreateOutline(PointF ptCenter, float fRadiusX, float fRadiusY, float fAngle)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(ptCenter.X - fRadiusX, ptCenter.Y - fRadiusY, fRadiusX * 2f, fRadiusY * 2f);
				if (fAngle != 0f)
				{
					using (Matrix matrix = new Matrix())
					{
						matrix.RotateAt(fAngle, ptCenter);
						path.Transform(matrix);
					}
				}
				PointsAL = Utilities.ConvertArray2AL(path.PathPoints);
			}
			UpdateBorder();
		}

		/// <summary>
		/// Angle of the first axis (centre to node 0), 0 for an ellipse that was not rotated.
		/// </summary>
		protected float GetAxisAngle()
		{
			if (PointsAL.Count < 13 || m_fRadiusX == 0f)
				return 0f;
			PointF pt0 = (PointF)PointsAL[0];
			return (float)(Math.Atan2(pt0.Y - m_ptCenter.Y, pt0.X - m_ptCenter.X) * 180d / Math.PI);
		}

		/// <summary>
		/// The box of the ellipse before any rotation.
		/// </summary>
		protected RectangleF GetBoundRectangle()
		{
			return new RectangleF(m_ptCenter.X - m_fRadiusX, m_ptCenter.Y - m_fRadiusY, m_fRadiusX * 2f, m_fRadiusY * 2f);
		}

		/// <summary>
		/// The creation table of the elliptical arcs a break makes; CArch builds each arc from
		/// BOUND_RECT and its angles, since no PATH_POINTS are given.
		/// </summary>
		private Hashtable GetArchData()
		{
			Hashtable ht = new Hashtable();
			GetMemberData(ref ht);
			ht["TYPE"] = typeof(CArch);
			ht["ELLIPTICAL_ARCH"] = true;
			ht["IS_CLOSED"] = false;
			ht["ACTION_TYPE"] = ACTION_TYPE.MODIFIED;
			ht["DRAW_TYPE"] = DRAW_TYPE.DRAW_ARCH;
			ht["BOUND_RECT"] = GetBoundRectangle();
			ht["CENTER_POINT"] = PointCenter;
			ht["CLOCKWISE"] = true;
			return ht;
		}
		#endregion
	}
	#endregion
}
