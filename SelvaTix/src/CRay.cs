namespace SelvaTix
{
	using System;
	using System.Drawing;
	using System.Collections;
	using Tools;

	/// <summary>
	/// A ray is a half of line start from a point and extend to a direct for 'infinite'.
	/// Objects: 
	///     the begin point
	///     the end point
	/// Functions:
	///     Draw itself.
	///     Move.
	/// </summary>
	[Serializable()]
	public class CRay: CLine
	{
		public CRay()
		{
		}
		public CRay(Hashtable ht) : base(ht)
		{
		}
		public override DRAW_TYPE GetSystemDrawType()
		{
			return DRAW_TYPE.RAY;
		}
		#region Draw Object
		public override void DrawGraph(IWinForm theView)
		{
			// A zero-length ray has no direction, so nothing is drawn.
			if(PointBegin == PointEnd)
				return;
			PointF[] ptaPoints = new PointF[2] {PointBegin,PointEnd};
			if(theView != null)
				theView.World2PagePointF(ref ptaPoints);
			// The page points are extended along the begin to end direction out to the view's edge
			// before drawing.
			ptaPoints = Utilities.getRay(
				(CGarveLinView)theView, 
				Point.Round(ptaPoints[0]),
				Point.Round(ptaPoints[1])
				);
			Graphics g = theView.GetGraphics();
			try
			{
				Pen aPen = new Pen(PenColor,PenWidth);
				aPen.DashStyle = PenDash;
				g.DrawLine(aPen,ptaPoints[0],ptaPoints[1]);
			}
			finally
			{
				if(g != null)
					g.Dispose();
			}
		}
		#endregion
	
		#region Transform the whole line
		/// <summary>
		/// These overrides only forward to CLine, so the two stored points move and the ray is
		/// extended again at draw time.
		/// </summary>
		public override void  Move(SizeF xy)
		{
			base.Move(xy);
		}
		public override void Move(PointF p0, PointF p1)
		{
			base.Move(p0,p1);
		}
		public override void Move(PointF p)
		{
			base.Move(p);
		}
		#endregion
	}
}
