/*
 * Stores a straight segment as the first two entries of the inherited PointsAL in world
 * coordinates, and answers drawing, hit-testing, rotation, offset, break and conversion requests
 * from a view. Each method that draws or builds a path for a view converts both endpoints with
 * World2PagePointF first, when a view is given. CCapLine adds begin and end caps, enlarges its hit
 * region with squares around both ends, and reuses CLine's gradient drawing when selected or
 * highlighted. Breaking into sections and conversion describe a CPolyLine through Hashtable keys
 * such as TYPE and PATH_POINTS rather than building one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using Tools;

namespace SelvaTix
{
	/// <summary> CLine is a vector to draw line. </summary>
	[Serializable]
	public class CLine : CVector
	{
		/// <summary> Constructor </summary>
		public CLine(){}
		/// <summary> Constructor </summary>
		/// <param name="ht">Hashtable with data </param>
		public CLine( Hashtable ht ) : base( ht )
		{
			m_nNode = (long)NODE.LINE;
			// The begin point must be assigned before the end point, because the PointEnd setter
			// only appends when exactly one point already exists.
			if( ht.Contains( "BEGIN_POINT" ) )
				PointBegin = (PointF)ht[ "BEGIN_POINT" ];
			if( ht.Contains( "END_POINT" ) ) 
				PointEnd = (PointF)ht[ "END_POINT" ];
			// When either key is missing or both points are equal, the bounding rectangle is left
			// as the base constructor set it. Example: begin (1.4, 5.6) and end (10.5, 2.2) round
			// to left 1, top 2, right 10 (Math.Round rounds 10.5 to even) and bottom 6, giving
			// Rectangle(1, 2, 9, 4).
			if( ht.Contains("BEGIN_POINT") && ht.Contains("END_POINT") && (PointBegin != PointEnd) )
			{
				int tt = (int)(Math.Round(Math.Min( PointBegin.Y, PointEnd.Y )));
				int bb = (int)(Math.Round(Math.Max( PointBegin.Y, PointEnd.Y )));
				int ll = (int)(Math.Round( Math.Min( PointBegin.X, PointEnd.X )));
				int rr = (int)(Math.Round( Math.Max( PointBegin.X, PointEnd.X ) ));
				BoundingRect = new Rectangle( ll, tt, Math.Abs( rr - ll ), Math.Abs( bb - tt ) );
			}
		}

		[Description("Line begin point"),
		Category("Appearance")]
		public PointF PointBegin
		{
			get
			{
				// With no points the getter reports through SetStatusInfo and returns
				// Utilities.EmptyPointF instead of throwing.
				if( PointsAL.Count > 0 )
					return (PointF)PointsAL[ 0 ];
				else // if count == 0.
				{
					string strInfo = "PointBegin does not exist";
					SetStatusInfo( strInfo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return Utilities.EmptyPointF;
				}
			}
			set
			{
				// An empty list gets the value appended so it lands at index 0; otherwise index 0
				// is overwritten.
				if( PointsAL.Count == 0 )
					PointsAL.Add( value );
				else if( PointsAL.Count > 0 )
					PointsAL[ 0 ] = value;
				else
				{
					string strInfo = "Error PointBegin";
					SetStatusInfo( strInfo, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
		
		[Description("Line end point"),
		Category("Appearance")]
		public PointF PointEnd
		{
			get
			{
				if( PointsAL.Count > 1 )
					return (PointF)PointsAL[ 1 ];
				else // if count == 0.
				{
					string strInfo = "PointEnd does not exist";
					SetStatusInfo( strInfo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return Utilities.EmptyPointF;
				}
			}
			set
			{
				// Appends only when exactly one point exists, so the value lands at index 1; with
				// an empty list the value is dropped and an error is reported.
				if( PointsAL.Count == 1 )
					PointsAL.Add( value );
				else if( PointsAL.Count > 1 )
					PointsAL[ 1 ] = value;
				else
				{
					string strInfo = "Error PointEnd";
					SetStatusInfo( strInfo, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}

		/// <summary> Get draw type, only used by system </summary>
		/// <returns>draw type</returns>
		public override DRAW_TYPE GetSystemDrawType(){return DRAW_TYPE.LINE;}
		//////////////////////////////////////////////////////////////////////////
		//	Pen
		/// <summary> Set Pen color. </summary>
		/// <param name="c">Color value </param>
		public override void SetPenColor(Color c)
		{
			PenColor = c;
		}
		public override Color GetPenColor()
		{
			return PenColor;
		}
		public override void SetDashStyle(DashStyle dsDashStyle)
		{
			PenDash = dsDashStyle;
		}
		public override DashStyle GetDashStyle()
		{
			return PenDash;
		}
		//////////////////////////////////////////////////////////////////////////
		//	Selectable
		public override GraphicsPath GetGraphicsPath( IWinForm theView, bool bWiden )
		{
			Debug.Assert( PointBegin != PointEnd );
			PointF[] ptF = { PointBegin, PointEnd };
			if( theView != null )
				theView.World2PagePointF( ref ptF );
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine( ptF[ 0 ], ptF[ 1 ] );
			// The widening pen is one unit wider than PenWidth, so the hit area is larger than the
			// drawn stroke.
			if( bWiden )
			{
				Pen np = new Pen( PenColor, PenWidth + 1f );
				Utilities.Widen(gp, np );
			}
			return gp;
		}
		public override GraphicsPath GetGraphicsPath( IWinForm theView, bool bPage, uint nWiden )
		{
			Debug.Assert( PointBegin != PointEnd );
			PointF[] ptF = { PointBegin, PointEnd };
			// Page conversion happens only when bPage is true, so callers can get a
			// world-coordinate path. With nWiden 0 the path is the bare line; with PenWidth 2 and
			// nWiden 3 the widening pen is 4 wide.
			if( bPage && theView != null )
				theView.World2PagePointF( ref ptF );
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine( ptF[ 0 ], ptF[ 1 ] );
			if( nWiden > 0 )
			{
				Pen np = new Pen( PenColor, PenWidth + nWiden - 1 );
				Utilities.Widen(gp, np );
				np.Dispose();
			}
			return gp;
		}
		public override Region GetRegion( IWinForm theView, bool bWiden )
		{
			return new Region( GetGraphicsPath( theView, bWiden ) );
		}
		public override Region GetRegion( IWinForm theView, bool bPage, uint nWiden )
		{
			return new Region(  GetGraphicsPath( theView, bPage, nWiden )  );
		}
		public override void RefreshObj( CGarveLinView theView )
		{
			// Must inflate region make the Line can be more easily selected.
			Region rgn = GetRegion( theView, true );
			// The region is built with the view, so the invalidated area is in page coordinates
			// and includes the widened outline.
			theView.Invalidate( rgn );
		}
		public override void DrawGraph( IWinForm theView )
		{
			if( !IsLayerOn() || PointBegin == PointEnd )
				return;

			PointF[] ptF = {    PointBegin, PointEnd	};
			if( theView != null )
				theView.World2PagePointF( ref ptF );
			Graphics g = theView.GetGraphics();
			try
			{
				float fw = PenWidth;
				// The width used for drawing is the one GetPenWidth computes for the view; the
				// PenWidth assignment above is overwritten.
				fw = GetPenWidth( theView );
				if( !IsSelected && !IsHighlighted )
				{
					using( Pen tempPen = new Pen( PenColor, fw ) )
					{
						tempPen.DashStyle = PenDash;
						// A custom dash pattern is applied only when m_DashPattern has more than
						// one entry.
						if( m_DashPattern.Length > 1 )
							tempPen.DashPattern = DashPattern;
						g.DrawLine( tempPen, ptF[ 0 ], ptF[ 1 ] );
					}
				}
				else
				{
					// Selected or highlighted lines are not stroked: the widened outline of the
					// rounded segment is filled with a brown-to-yellow-green gradient running from
					// begin to end.
					Point myPointBegin = Point.Round( ptF[ 0 ] );
					Point myPointEnd = Point.Round( ptF[ 1 ] );
					LinearGradientBrush brush = new LinearGradientBrush(myPointBegin, myPointEnd, Color.Brown, Color.YellowGreen);
					using( GraphicsPath gp = new GraphicsPath() )
					{
						gp.AddLine( myPointBegin, myPointEnd );
						Pen bPen = new Pen( Color.Black, fw );
						Utilities.Widen(gp, bPen );
						g.FillPath( brush, gp );
					}
					brush.Dispose();
				}
			}
			finally
			{
				g.Dispose();
			}
		}

		public override void DrawGraph( System.Drawing.Graphics g )
		{
			// Draws the world coordinates directly at PenWidth, with no view conversion and no
			// selection styling.
			if( !IsLayerOn() || PointBegin == PointEnd )
				return;
			PointF[] ptF = { PointBegin, PointEnd };
			float fw = PenWidth;
			using( Pen tempPen = new Pen( PenColor, fw ) )
			{
				tempPen.DashStyle = PenDash;
				if( m_DashPattern.Length > 1 )
					tempPen.DashPattern = DashPattern;
				g.DrawLine( tempPen, ptF[ 0 ], ptF[ 1 ] );
			}
		}
		/// <summary> Clear Selection. </summary>
		public override void ClearSelection(IWinForm theView)
		{
			IsSelected = false;
			// The begin, end and midpoint are converted to page coordinates and handed to
			// ClearSelectionSign.
			PointF[] ptF = { 
					PointBegin, 
					PointEnd, 
					Utilities.CenterOfTwoPoints(PointBegin, PointEnd) 
						 };
			if( theView != null )
				theView.World2PagePointF( ref ptF );

			this.ClearSelectionSign( theView, ptF );
		}
		/// <summary> Rotate. </summary>
		public override void Rotate( IWinForm theView, float angle )
		{
			// Rotation is about the midpoint, e.g. a line from (0,0) to (4,2) turns around (2,1).
			PointF ptCenter = PointF.Empty;
			ptCenter.X = ( PointBegin.X + PointEnd.X ) / 2;
			ptCenter.Y = ( PointBegin.Y + PointEnd.Y ) / 2;
			Rotate( theView, ptCenter, angle );
		}
		/// <summary> Offset on left or right direction </summary>
		public override void OffsetObject( IWinForm theView, PointF pt, float fDistance )
		{
			ArrayList al = PointsAL;
			PointF[] ptPage = Utilities.ConvertAL2Array( al );
			if( theView != null )
				theView.World2PagePointF( ref ptPage );
			Point ptCross = new Point();
			// The sign of the page-space distance from pt to the line picks the side; a negative
			// result flips fDistance so the offset goes toward the opposite side.
			double dis1 = Utilities.DistancePointToLine( theView.GetGraphics(), Point.Round( pt ), Point.Round( ptPage[ 0 ] ), Point.Round( ptPage[ 1 ] ), out ptCross );
			if( dis1 < 0 )
				fDistance *= -1;
			// getPairLine receives the world endpoints, not the page ones; its two results are
			// written back into the first two entries of al.
			ptPage = Utilities.getPairLine( (CGarveLinView)theView, (PointF)al[ 0 ], (PointF)al[ 1 ], fDistance );
			al[ 0 ] = ptPage[ 0 ];
			al[ 1 ] = ptPage[ 1 ];
	}
		/// <summary> Brake an object into two parts at a point </summary>		
		public override Hashtable BreakObject( IWinForm theView, PointF pt0, PointF pt1 )
		{
			// Keeps the part from PointBegin to whichever cut point is closer to it. Example:
			// begin (0,0), pt0 (5,0), pt1 (3,0) gives dis0 5 and dis1 3, so PointEnd becomes pt1.
			// Returning null means no second piece is described.
			double dis0 = Utilities.DistanceOfTwoPoints( PointBegin, pt0, false );
			double dis1 = Utilities.DistanceOfTwoPoints( PointBegin, pt1, false );
			if( dis0 <= dis1 )	//pt0 is more close to Begin Point of line
				PointEnd = pt0;
			else
				PointEnd = pt1;
			return null;
		}
		/// <summary> Devide a line into several equal sect. </summary>
		/// <param name="nNode"> More nodes returns. </param>
		/// <returns>Hashtable of breaked objects</returns>
		public override Hashtable BreakObjectN( IWinForm theView, uint nNode )
		{
			// The divided points become PATH_POINTS of an open CPolyLine description that copies
			// this line's layer, name, id, bounding rectangle and pen settings.
			PointF[] arrPts = Utilities.DevideLine( PointBegin, PointEnd, nNode, true );
			Hashtable ht = new Hashtable();
			//	Basic attrs
			ht[ "TYPE" ] = typeof(CPolyLine);
			ht[ "IS_CLOSED" ] = false;
			ht[ "PATH_POINTS" ] = Utilities.ConvertArray2AL( arrPts );
			//	Members.
			ht[ "ACTION_TYPE" ] = ACTION_TYPE.CONVERTED;
			ht[ "COMMENT" ] = "Converted from CLine";
			ht[ "DRAW_TYPE" ] = DRAW_TYPE.POLY_LINE;
			ht[ "IS_SELECTED" ] = false;
			ht[ "LAYER" ] = Layer;
			ht[ "OBJ_NAME" ] = ObjectName;
			ht[ "OBJ_ID" ] = ObjID;
			ht[ "BOUNDING_RECT" ] = BoundingRect;
			ht[ "PEN_COLOR" ] = PenColor;
			ht[ "PEN_WIDTH" ] = PenWidth;
			ht[ "PEN_DASH" ] = PenDash;
			return ht;
		}
		/// <summary> Convert to other type of object </summary>
		public override Hashtable Convert(Type t)
		{
			ArrayList pointal = this.PointsAL;
			Hashtable ht = new Hashtable();
			// Only CPolyLine is handled; any other type yields an empty Hashtable. GetMemberData
			// fills the shared members first, and the keys after it override them.
			if( t.Equals(typeof(CPolyLine)) )
			{
				GetMemberData( ref ht ); 
				ht[ "TYPE" ] = t;
				ht[ "PATH_POINTS" ] = pointal;	
				ht[ "IS_CLOSED" ] = false;
				ht[ "ACTION_TYPE" ] = ACTION_TYPE.CONVERTED;
				ht[ "DRAW_TYPE" ] = DRAW_TYPE.POLY_LINE;
			}
			return ht;
		}
	}
	/// <summary> LineCAP support </summary>
	[Serializable]
	public class CCapLine : CLine
	{
		public LineCap m_lcBegin = LineCap.Flat;
		public LineCap m_lcEnd = LineCap.Flat;
		public CCapLine(){}
		public CCapLine( Hashtable ht ) : base( ht )
		{
			// A cap key that is missing leaves that end Flat.
			if( ht.Contains( "BEGIN_CAP" ) ) 
				m_lcBegin = (LineCap)ht[ "BEGIN_CAP" ];
			if( ht.Contains( "END_CAP" ) ) 
				m_lcEnd = (LineCap)ht[ "END_CAP" ];
		}
		[Description("Line begin cap"),
		Category("Appearance")]
		public LineCap BeginCap
		{
			get
			{
				return m_lcBegin;
			}
			set
			{
				m_lcBegin = value;
			}
		}

		[Description("Line end cap"),
		Category("Appearance")]
		public LineCap EndCap
		{
			get
			{
				return m_lcEnd;
			}
			set
			{
				m_lcEnd = value;
			}
		}
		public override DRAW_TYPE GetSystemDrawType(){return DRAW_TYPE.CAP_LINE;}
		public override Region GetRegion( IWinForm theView, bool bWiden )
		{
			Region rgn = base.GetRegion( theView, bWiden );
			// The anchor squares around both ends are added so the ends stay selectable where caps
			// make the line wider than its stroke.
			rgn.Union( GetAnchorRegion( theView ) );
			return rgn;
		}
		private Region GetAnchorRegion( IWinForm theView )
		{
			Debug.Assert( PointBegin != PointEnd );
			PointF[] ptF = { PointBegin, PointEnd };
			if( theView != null )
				theView.World2PagePointF( ref ptF );
			// Each end gets a square of side 2k centred on it; with PenWidth 1, k is 32, so the
			// square is 64 by 64 starting 32 left and 32 above the endpoint.
			float k = ( PenWidth + 1 ) * 16f;
			RectangleF rect1 = new RectangleF(0f, 0f, k * 2, k * 2);
			rect1.Location = ptF[ 0 ];
			rect1.Offset(-k, -k);
			RectangleF rect2 = new RectangleF(0f, 0f, k * 2, k * 2);
			rect2.Location = ptF[ 1 ];
			rect2.Offset(-k, -k);
			Region region = new Region(rect1);
			region.Union(rect2);
			return region;
		}
		public override void DrawGraph( IWinForm theView )
		{
			if( !IsLayerOn() || PointBegin == PointEnd )	return;
			PointF[] ptF = {	PointBegin, PointEnd	};
			if( theView != null )
				theView.World2PagePointF( ref ptF );
			Graphics g = theView.GetGraphics();
			try
			{
				float fw = PenWidth;
				fw = GetPenWidth( theView );
				Pen np = new Pen( PenColor, fw );
				np.DashStyle = PenDash;
				if( m_DashPattern.Length > 1 )
					np.DashPattern = DashPattern;
				Dimension dmt = new Dimension();
				Point pointBegin = Point.Round( ptF[ 0 ] );
				Point pointEnd = Point.Round( ptF[ 1 ] );
				// GetStandardLineCap configures the pen's caps from the chosen cap styles and the
				// rounded page endpoints before the line is drawn.
				dmt.GetStandardLineCap( ref np, BeginCap, EndCap, pointBegin, pointEnd, true, true, false, false );
				g.DrawLine( np, ptF[ 0 ], ptF[ 1 ] );
			}
			finally
			{
				g.Dispose();
			}
			// After the capped line is drawn and its Graphics disposed, CLine's drawing paints the
			// selection gradient over it.
			if( IsSelected || IsHighlighted )
				base.DrawGraph( theView );
		}
		public override void DrawGraph( System.Drawing.Graphics g )
		{
			// This overload skips the layer check and passes Point.Empty endpoints to
			// GetStandardLineCap, drawing world coordinates directly.
			if( PointBegin == PointEnd )	return;
			float fw = PenWidth;
			Pen np = new Pen( PenColor, fw );
			np.DashStyle = PenDash;
			if( m_DashPattern.Length > 1 )
				np.DashPattern = DashPattern;
			Dimension dmt = new Dimension();
			dmt.GetStandardLineCap( ref np, BeginCap, EndCap, Point.Empty, Point.Empty, true, true, false, false );
			g.DrawLine( np, PointBegin, PointEnd );
		}
	}
}
