using System;
using System.Collections;
using System.ComponentModel; 
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Tools; 
namespace SelvaTix
{
	/// <summary>
	/// Drawing object for a cardinal spline through the points in PointsAL. A closed curve joins
	/// the last point back to the first.
	/// </summary>
	[Serializable()]
	public class CCurve : CVector
	{ 
		public CCurve()
		{
		} 
		/// <summary>
		/// IS_CLOSED is optional in the table; without it the curve keeps the default closed state.
		/// </summary>
		public CCurve(Hashtable ht) : base(ht)
		{ 
			if ( ht.Contains("IS_CLOSED") )
			{
				this.m_bIsClosed = (bool)ht["IS_CLOSED"];
			}
		}

		#region Properties
		[Category("Geometry"),
		Description("Shape of closed curve is different from opened")]
		public bool IsClose
		{
			get { return m_bIsClosed; }
			set { m_bIsClosed = value; }
		}
		#endregion Properties

#region Abstract object members implementation
		/// <summary>
		/// Override base method
		/// </summary>
		/// <returns>The type of the object</returns>
		public override DRAW_TYPE GetSystemDrawType()
		{
			return DRAW_TYPE.CURVE;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <returns>If the object is closed</returns>
		public override bool GetClose()
		{
			return m_bIsClosed;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="bClose"></param>
		public override void SetClose(bool bClose)
		{
			m_bIsClosed = bClose;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView"></param>
		/// <param name="bWiden"></param>
		/// <returns>The curve's realistic graphic path</returns> 
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			GraphicsPath gp = new GraphicsPath();
			// A spline needs at least two points, so fewer give an empty path rather than an
			// exception from AddCurve.
			if ( this.PointsAL.Count < 2 )
				return gp;
			 
			PointF[] pts = Utilities.ConvertAL2Array(this.PointsAL);
			if ( theView != null )
			{
				// Points are in world coordinates and are converted in place to page coordinates
				// only when a view is given.
				theView.World2PagePointF(ref pts);
			}
			if ( this.IsClose )
			{
				gp.AddClosedCurve(pts);
			}
			else
			{
				gp.AddCurve(pts);
			} 
			// The widened outline is used for hit testing, so selection tolerance follows the pen
			// width.
			if ( bWiden )
			{
				Pen p = new Pen(this.PenColor, this.PenWidth);
				Utilities.Widen(gp, p);
			} 
			return gp;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bPage">Page coordinates/World coordinates</param>
		/// <param name="nWiden">Pixels to Widen the path</param> 
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			GraphicsPath gp = new GraphicsPath();
			if ( this.PointsAL.Count < 2 )
				return gp;
			 
			PointF[] pts = Utilities.ConvertAL2Array(this.PointsAL);
			if ( bPage && theView != null )
			{
				theView.World2PagePointF(ref pts);
			}
			if ( this.IsClose )
			{
				gp.AddClosedCurve(pts);
			}
			else
			{
				gp.AddCurve(pts);
			} 
			if ( nWiden > 0 )
			{ 
				// The pen is PenWidth plus nWiden minus one, so nWiden of 1 widens by exactly the
				// pen width, and 3 with a 2 pixel pen gives 4.
				Pen p = new Pen(this.PenColor, this.PenWidth + nWiden - 1);
				Utilities.Widen(gp, p);
				p.Dispose();
			} 
			return gp;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view for referance</param>
		public override void RefreshObj(CGarveLinView theView)
		{
			Region reg = this.GetRegion(theView, true);
			theView.Invalidate(reg);
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="g">The graphics area upon which to draw</param>
		public override void DrawGraph(IWinForm theView)
		{            
			ArrayList pointsAL = this.PointsAL;
			if ( pointsAL.Count < 2 )
				return;
			//Convert back to page
			PointF[] pts = Utilities.ConvertAL2Array(pointsAL);
			if ( theView != null )
			{
				theView.World2PagePointF(ref pts);
			} 
			using ( Graphics g = theView.GetGraphics() )
			{
				float fWidth = this.PenWidth;
					// The view-dependent width replaces PenWidth for screen drawing.
					fWidth = this.GetPenWidth(theView);

				// Unselected curves are stroked; selected or highlighted ones are filled with a
				// gradient over their widened outline instead.
				if ( !this.IsSelected && !this.IsHighlighted )
				{
					Pen p = new Pen(this.PenColor, fWidth); 
					p.DashStyle = this.PenDash;
					// A single-entry pattern is ignored and the plain DashStyle applies.
					if ( this.m_DashPattern.Length > 1 )
						p.DashPattern = this.DashPattern;

					if ( this.IsClose )
					{ 
						g.DrawClosedCurve(p, pts);
					}
					else
					{ 
						g.DrawCurve(p, pts);
					} 				
				}
				else
				{
					Point ptLocation = this.BoundingRect.Location;
					Point pt = new Point(this.BoundingRect.Right, this.BoundingRect.Bottom);
					GraphicsPath gp = this.GetGraphicsPath(theView, false, 1);
					RectangleF rect = gp.GetBounds();
					// The bounds grow by 10 on each side so the gradient runs past the curve's own
					// ends.
					rect.Inflate(10, 10);
					ptLocation = Point.Round(rect.Location);
					pt = new Point((int)rect.Right, (int)rect.Bottom);
					ptLocation = theView.World2PagePoint(ptLocation);
					pt = theView.World2PagePoint(pt);
					LinearGradientBrush lgb = new LinearGradientBrush(ptLocation, pt,
						Color.Yellow, Color.Green);
					gp.Reset();
					// The filled path is rebuilt in page coordinates so it matches the points
					// drawn by the view.
					gp = this.GetGraphicsPath((CGarveLinView)theView, true, 1);
					g.FillPath(lgb , gp);
				}
			}
			return;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="g">The graphics area upon which to draw</param>
		public override void DrawGraph(Graphics g)
		{            
			ArrayList pointsAL = this.PointsAL;
			if ( pointsAL.Count < 2 )
				return;
			PointF[] pts = Utilities.ConvertAL2Array(pointsAL); 
			float fWidth = this.PenWidth;
			Pen p = new Pen(this.PenColor, fWidth);
			p.DashStyle = this.PenDash;
			if ( this.m_DashPattern.Length > 1 )
				p.DashPattern = this.DashPattern;
			
			if ( this.IsClose )
			{   
				g.DrawClosedCurve(p, pts);
			}
			else
			{ 
				g.DrawCurve(p, pts);
			} 
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view for referance</param>
		/// <param name="pt">The point to determine the offset direction</param>
		/// <param name="fDistance">The distance to offset</param>
		public override void OffsetObject(IWinForm theView, PointF pt, float fDistance)
		{
			ArrayList pointsAL = this.PointsAL;
			// Offsetting needs an interior node, so two points or fewer are rejected with a
			// warning.
			if ( pointsAL.Count <= 2 )
			{
				string strError = "This is not a real POLYline";
				SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return ;
			} 
			else
			{ 
				PointF[] pts = Utilities.ConvertAL2Array(pointsAL);
				bool bIsInside = false;
				// determine inside or outside the path
				using ( Region reg = GetRegion(theView, false) )
				{
					// For a closed curve the side of the click inside or outside the region sets
					// the offset sign.
					bIsInside = reg.IsVisible(pt);
				}
				// For an open curve outside its region, the side of the chord from the first to
				// the last point decides instead.
				if ( !this.IsClose )
				{ 
					if ( !bIsInside )
					{
						Point ptNullProjection = Utilities.EmptyPoint;
						//Convert back to page
						PointF[] prr = {pt};
						((CGarveLinView)theView).Page2WorldPointF(ref prr);

						double dis = Utilities.DistancePointToLine(theView.GetGraphics(), Point.Round(prr[0]), 
							Point.Round(pts[0]), Point.Round(pts[pts.Length - 1]), out ptNullProjection);
						//if dis > 0 then on the right side of the line from pts[0] to pts[length-1]
						bIsInside = dis > 0;
					}
				}
				// A negative distance moves every node toward the other side.
				if ( !bIsInside )  
					fDistance = fDistance * (-1);

				// Every node is moved along the normal of its neighbours. End nodes use themselves
				// as the missing neighbour, so their normal comes from the single adjacent
				// segment.
				pointsAL.Clear();
				for ( int i = 0; i < pts.Length; i++ )
				{
					PointF p0, p1, p2;
					if ( i == 0 )
					{
						p0 = pts[i];
						p1 = pts[i];
						p2 = pts[i + 1];
					}  
					else if ( i == pts.Length - 1 )
					{
						p0 = pts[i - 1];
						p1 = pts[i];
						p2 = pts[i];
					}
					else
					{ 
						p0 = pts[i - 1] ;
						p1 = pts[i];
						p2 = pts[i + 1];
					}
					p1 = Utilities.PerpendicularPointWithDistance(theView.GetGraphics(),
						p1, p0, p2, fDistance);   
					pointsAL.Add(p1); 
				} 
				this.UpdateBorder(); 
			}
		}
		/// <summary>
		/// Override base method. The original object will be cut into 2 parts. After calling this method,
		/// only the first part of the original object will be left, while others in the return value
		/// </summary>
		/// <param name="theView">The view for referance</param>
		/// <param name="pt0">The point to determine the remained part of the original object</param>
		/// <param name="pt1">The point to break the curve</param>
		/// <returns></returns>
		public override Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			#region Ignore
			//breakPoint must be on the curve
			//right click break point, then find point with minmize distance, length is the distance to curvePoint[0]
			//click break point 0, click break point 1, the mini length is the distance to curvePoint[0] and keep any one of the lists
			#endregion Ignore
			ArrayList pointsAL = this.PointsAL;
			// Breaking works on the flattened spline, not on the control points, so the remaining
			// piece becomes a dense point list.
			GraphicsPath gp = this.GetGraphicsPath(null, false);
			gp.Flatten();
			PointF[] ptsBreaking = gp.PathPoints; 
			PointF[] pts0 = null;	 
			PointF[] pts1 = null;
			int i;
			if ( this.IsClose )	
			{ 
				// A closed curve is opened: the piece after pt1 is followed by the piece before
				// pt0, so the seam at the original start joins them.
				Utilities.FilterClosedPath(ref ptsBreaking);
				Utilities.LengthToCurveBeginPoint(theView.GetGraphics(), ptsBreaking, pt0, ref pts0);
				Utilities.LengthToCurveEndPoint(theView.GetGraphics(), ptsBreaking, pt1, ref pts1);
				if ( (pts0 != null && pts0.Length > 0) || (pts1 != null && pts1.Length > 0) )
				{
					pointsAL.Clear();
					try
					{
						for ( i = 0; pts1 != null && i < pts1.Length; i++ )
						{
							pointsAL.Add(pts1[i]);
						}
					
						for ( i = 0; pts0 != null && i < pts0.Length; i++ )
						{
							pointsAL.Add(pts0[i]);
						}
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
					// After a break the remaining points form an open curve.
					this.IsClose = false;
				} 
			}
			else
			{
				double iLen0 = Utilities.LengthToCurveBeginPoint(theView.GetGraphics(), ptsBreaking, pt0, ref pts0);
				double iLen1 = Utilities.LengthToCurveBeginPoint(theView.GetGraphics(), ptsBreaking, pt1, ref pts1);
				pointsAL.Clear();
				// For an open curve, the break point nearer the start along the path decides which
				// piece before it is kept.
				if ( iLen0 <= iLen1 )
				{
					for ( i = 0; i < pts0.Length; i++ )
					{
						pointsAL.Add(pts0[i]);
					}
				}
				else
				{
					for ( i = 0; i < pts1.Length; i++ )
					{
						pointsAL.Add(pts1[i]);
					}
				}
			}

			// No new object is returned; the curve is only trimmed in place.
			return null;
		}
		/// <summary>
		/// Override base method. The original object will be cut into 2 parts at the node. After calling this method,
		/// only the first part of the original object will be left, while the other one in the return value
		/// </summary>
		/// <param name="i">The index of the node</param>
		public override Hashtable BreakOnSpotNode(int i)
		{            
			ArrayList pointsAL = this.PointsAL;
			//Don't break at the begin or the end or neighbors, dont't create a curve!
			if ( i < 2 || i >= pointsAL.Count - 2 )
			{
				string strError = "Remainder can not be a Curve!";
				SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}

			ArrayList ptsNew = pointsAL.Clone() as ArrayList; 
			// Both halves share node i, so the two curves meet at the break.
			pointsAL.RemoveRange(i + 1, pointsAL.Count - 1 - i);
			ptsNew.RemoveRange(0, i); 
			 
			Hashtable htPoly = new Hashtable();
			htPoly[ObjectData.TYPE] = typeof(CCurve);
			htPoly[ObjectData.DRAW_TYPE] = DRAW_TYPE.CURVE;
			// KEEP_ORIGINAL tells the caller the trimmed original stays and the new half is added.
			htPoly[ObjectData.KEEP_ORIGINAL] = true;
			htPoly[ObjectData.PATH_POINTS] = ptsNew;

			return htPoly;
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view object</param>
		/// <param name="nNode">The number of sub-pieces</param>
		/// <returns></returns>
		public override Hashtable BreakObjectN(IWinForm theView, uint nNode)
		{
			GraphicsPath gp = this.GetGraphicsPath(null, false);
			ArrayList alDetailPointAL = Utilities.GetPathDetailPoints(gp, PointsAL, -1 /*abandoned param*/);
			PointsAL.Clear();
			for ( int i = 0; i < alDetailPointAL.Count; i++ )
			{  
				ArrayList al = (ArrayList)alDetailPointAL[i];
				PointF[] pts = Utilities.ConvertAL2Array(al);
				al = Utilities.DevideSegmentSpan(pts, nNode);
				pts = Utilities.ConvertAL2Array(al); 
				for ( int j = 0; j < pts.Length; j++ )
				{
					// Each span after the first skips its first point because it repeats the last
					// point of the previous span.
					if ( i > 0 && j == 0 )
						continue;
					PointsAL.Add(pts[j]);
				} 
			}  
			return null;
		}
		/// <summary>
		/// Override base method. Convert this curve to another type object. The original object will not be firmed,
		/// only the information will be saved in the Hashtable
		/// </summary>
		/// <param name="t">The type to be converted to</param>
		/// <returns></returns>
		public override Hashtable Convert(Type t)
		{
			GraphicsPath gp = this.GetGraphicsPath(null, false);
			PointF[] pts = Utilities.GetPathDetailPoints(gp, 0);
			ArrayList al = Utilities.ConvertArray2AL(pts);

			if ( t.Equals(typeof(CPolyLine)) || t.Equals(typeof(CFreeHandDraw)) )
			{ 
				Hashtable htPoly = new Hashtable();
				this.GetMemberData(ref htPoly);
				htPoly[ObjectData.TYPE] = t;
				// A polyline reuses the control nodes, while a free-hand drawing gets the
				// flattened path points.
				ArrayList alPoints = (t.Equals(typeof(CPolyLine))) ?
					this.PointsAL : al;
				htPoly[ObjectData.PATH_POINTS] = alPoints;
				htPoly["IS_CLOSED"] = this.IsClose;
				htPoly[ObjectData.ACTION_TYPE] = ACTION_TYPE.CREATED;
				htPoly[ObjectData.DRAW_TYPE] = DRAW_TYPE.POLY_LINE;
				return htPoly;
			}
			else if ( t.Equals(typeof(CArch)) )
			{
				string strError;
				// Only a curve whose flattened path has exactly three points qualifies; either way
				// null is returned.
				if ( al.Count != 3 )
				{
					strError = "Curve node number is not 3!";
					SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					strError = "Convert to arch is under construction";
					SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				string strError = "Converted type is not supported";
				SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return null;
		}
		#endregion Abstract object members implementation	
	}
}
