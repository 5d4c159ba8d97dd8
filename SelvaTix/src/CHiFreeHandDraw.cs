/*
 * Defines two polyline shapes. CFreeHandDraw keeps CPolyLine's geometry but reports its own draw
 * type, hides the pen dash property and invalidates a widened region on refresh. CPolyCloud turns
 * the same point list into a chain of arcs, and its GetGraphicsPath builds the cloud outline used
 * for drawing and for the widened selection fill. UpdateBorder rebuilds the arcs' control points
 * separately to size the bounding rectangle. Both classes override the node break so the split
 * piece is recreated as their own type.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms ;
using Tools;


namespace SelvaTix
{
	/// <summary>
	/// CFreeHandDraw class.
	/// </summary>
    [Serializable]
	public class CFreeHandDraw : CPolyLine
	{
        #region " Construction & Destruction "

		/// <summary>
		/// Constructor
		/// </summary>
        public CFreeHandDraw()
        {
        }

        public CFreeHandDraw( Hashtable ht ) : base ( ht )
        {
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// Hidden from the property grid and redeclared with new; reads and writes pass straight to
        /// the inherited PenDash.
        /// </summary>
        [Category( "Pen" ),Description( "Pen dash style" ),Browsable(false)]
        public new DashStyle PenDash
        {
            get
            {
                return base.PenDash;
            }

            set
            {
                base.PenDash = value ;
            }
        }

		#endregion

		#region " Virtual functions "

        /// <summary>
        /// Return system define draw type
        /// </summary>
        /// <returns>System define draw type</returns>
        public override DRAW_TYPE GetSystemDrawType()
        {
            return DRAW_TYPE.FREE_HAND_DRAW;
        }

        /// <summary>
        /// Refresh object
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        public override void RefreshObj( CGarveLinView theView )
        {	
            // The region is widened by the pen width plus 10, so the repaint covers the whole
            // stroke with a margin. A 2.0 pen gives a widen of 12, and because the cast truncates,
            // a 2.5 pen also gives 12.
            Region rgn = this.GetRegion( theView, true, (UInt32)( PenWidth + 10.0F ) ) ;
            theView.Invalidate( rgn ) ;
        }

        #endregion

        #region " Member functions "

        /// <summary>
        /// Break object on the specified node
        /// </summary>
        /// <param name="i">index of node</param>
        public override Hashtable BreakOnSpotNode( int i )
        {
            // The base does the split; the type and draw type it records are then overwritten so
            // the new piece is rebuilt as a free-hand drawing instead of the base line type.
            Hashtable ht = base.BreakOnSpotNode( i ) ;

            ht[ KEYS_ENUM.TYPE.ToString() ] = typeof(CFreeHandDraw) ;
            ht[ KEYS_ENUM.DRAW_TYPE.ToString() ] = DRAW_TYPE.FREE_HAND_DRAW ;

            return ht ;
        }
        #endregion
	}

	/// <summary>
	/// CPolyCloud class 
	/// </summary>
    [Serializable]
	public class CPolyCloud : CFreeHandDraw
	{
        #region " Construction & Destruction "

		/// <summary>
		/// Constructor
		/// </summary>
        public CPolyCloud()
        {
        }

        public CPolyCloud( Hashtable ht ) : base ( ht )
        {
        }
		#endregion

		#region " Virtual functions "

        /// <summary>
        /// Return system define draw type
        /// </summary>
        /// <returns>System define draw type</returns>
        public override DRAW_TYPE GetSystemDrawType()
        {
            return DRAW_TYPE.POLY_CLOUD ;
        }

        /// <summary>
        /// Create path used for drawing
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="bPage">point changed by GDI+ if it scalled</param>
        /// <param name="nWiden">widden width</param>
        /// <returns>Widden GraphicsPath object</returns>
        public override GraphicsPath GetGraphicsPath( IWinForm theView, bool bPage, UInt32 nWiden )
        {
            // With fewer than two points an empty path is returned, not null, so callers can still
            // read PointCount or draw it.
            PointF[] pts = Utilities.ConvertAL2Array( this.PointsAL ) ;
            GraphicsPath polySply = new GraphicsPath() ;
            if ( pts.Length < 2 )
            {
                return polySply ;
            }

            if ( bPage && theView != null )
            {
                // Converts the copied array to page coordinates in place; PointsAL itself stays in
                // world coordinates.
                theView.World2PagePointF( ref pts ) ;
            }
            // The view's Graphics is used when a view is given. Without a view, a screen Graphics
            // is used to lay out the arcs.
            Graphics g = theView != null ? theView.GetGraphics() : Graphics.FromHwnd( IntPtr.Zero ) ;
            try
            {
                // GetCloudGraphicsPath replaces the empty path made above. The Graphics is
                // disposed in finally, whichever source it came from.
                polySply = Utilities.GetCloudGraphicsPath( pts, g, 0 ) ;
            }
            finally
            {
                g.Dispose() ;
            }

            // Widening uses a pen of PenWidth + nWiden - 1. With a 2.0 pen, nWiden 1 gives width
            // 2.0 and nWiden 5 gives 6.0; nWiden 0 leaves the path unwidened.
            if ( nWiden != 0 )
            {
                Pen pen = new Pen( System.Drawing.Color.Black, this.PenWidth + ( float )nWiden - 1.0F ) ;
                Utilities.Widen(polySply, pen ) ;
                pen.Dispose();
            }
            return polySply ;
        }

        /// <summary>
        /// Update border rectangle
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        public override void UpdateBorder( IWinForm theView )
        {
            PointF[] pts = Utilities.ConvertAL2Array( this.PointsAL ) ;
            // Fewer than two points leaves BoundingRect unchanged.
            if ( pts.Length < 2 )
            {
                return ;
            }
            RectangleF rcl = new RectangleF() ;
            PointF[] bizarre_ary ;
            PointF[] bizarre = null ;			
            Graphics g = theView.GetGraphics() ;
            try
            {
                // A single segment has no neighbour, so its arc is derived from its two ends with
                // an empty third point. The start, the three arc points filled into bizarre, and
                // the end are merged into rcl.
                if ( pts.Length == 2 )
                {
                    Utilities.GetArchDirection( g, ref bizarre, pts[0], pts[1], Utilities.EmptyPointF, true ) ;

                    bizarre_ary = new PointF[] { pts[0], bizarre[0], bizarre[1], bizarre[2], pts[1]} ;

                    Utilities.MergeBounder( ref rcl, bizarre_ary ) ;
                }
                else
                {
                    for( int j = 1 ; j < pts.Length ; j ++ )
                    {
                        // The first segment looks ahead to pts[2] and passes true; later segments
                        // look back to pts[j-2] and pass false. pts[2] exists here because this
                        // branch runs only with three or more points.
                        if ( j == 1 )
                        {
                            Utilities.GetArchDirection( g, ref bizarre, pts[j - 1], pts[j], pts[j + 1], true ) ;
                        }
                        else
                        {
                            Utilities.GetArchDirection( g, ref bizarre, pts[j - 2], pts[j - 1], pts[j],false) ;
                        }
                        // Each segment contributes its two nodes and three arc points, so a
                        // five-point cloud merges four groups of five points.
                        bizarre_ary = new PointF[] { pts[j - 1], bizarre[0], bizarre[1], bizarre[2], pts[j]} ;
                        Utilities.MergeBounder( ref rcl, bizarre_ary ) ;
                    }
                }
            }
            finally
            {
                g.Dispose() ;
            }
            // If nothing was merged, rcl stays empty and the old bounds are kept; otherwise the
            // float rectangle is rounded to integers.
            if ( rcl != System.Drawing.RectangleF.Empty )
            {	
                this.BoundingRect = Rectangle.Round( rcl ) ;
            }
        }

        /// <summary>
        /// Operation entry
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        public override void DrawGraph( IWinForm theView )
        {
            ArrayList pts = this.PointsAL ;
            if ( pts.Count < 2 )
            {
                return ;
            }
            Graphics g = theView.GetGraphics() ;
            try
            {
                float w = PenWidth ;
                // The initial PenWidth is replaced by the view's width from GetPenWidth, so
                // on-screen drawing follows the view instead of the raw property.
                w = this.GetPenWidth( theView ) ;
                // A selected or highlighted cloud is filled, not stroked. The path is widened by 1
                // and painted with a yellow-to-green gradient running from the bounding
                // rectangle's top-left to its bottom-right in page coordinates.
                if ( IsSelected || IsHighlighted )
                {
                    Point ptCenter = this.BoundingRect.Location ;
                    ptCenter = theView.World2PagePoint( ptCenter ) ;							
                    Point ptCenterR = new Point( this.BoundingRect.Right, this.BoundingRect.Bottom ) ;
                    ptCenterR = theView.World2PagePoint( ptCenterR ) ;	
                    // A linear gradient needs two distinct points, so a rectangle that maps to a
                    // single page point is not filled.
                    if( ptCenter != ptCenterR )
                    {
                        LinearGradientBrush lgb = new LinearGradientBrush( ptCenter, ptCenterR, System.Drawing.Color.Yellow, Color.Green) ;
                        GraphicsPath polySply = this.GetGraphicsPath( theView, true, 1 ) ;
                        g.FillPath( lgb, polySply );

                        lgb.Dispose() ;
                        polySply.Dispose() ;
                        g.Dispose() ;
                    }
                }
                else
                {
                    Pen pen = new Pen( PenColor , w ) ;
                    // A dash pattern is applied only when m_DashPattern has two or more entries;
                    // otherwise the pen stays solid.
                    if( m_DashPattern.Length > 1 )
                    {
                        pen.DashPattern = DashPattern ;
                    }
                    GraphicsPath polySply = this.GetGraphicsPath( theView, true, 0 ) ;
                    g.DrawPath( pen, polySply ) ;

                    pen.Dispose() ;
                    polySply.Dispose() ;
                    g.Dispose() ;
                }
            }
            finally
            {
                g.Dispose() ;
            }
        }

        /// <summary>
        /// Operation entry
        /// </summary>
        /// <param name="g">Graphics object</param>
        public override void DrawGraph( Graphics g )
        {
            // Draws onto a supplied Graphics using the raw PenWidth and world coordinates.
            ArrayList pts = this.PointsAL ;
            if ( pts.Count < 2 )
            {
                return ;
            }

            float w = PenWidth ;
			
            Pen pen = new Pen( PenColor , w ) ;
            if( m_DashPattern.Length > 1 )
            {
                pen.DashPattern = DashPattern ;
            }

            // The active view is passed only so GetGraphicsPath can borrow its Graphics; with
            // bPage false the points are not converted to page coordinates.
            CGarveLinView theView = MainForm.m_MainFoorm.GetActiveView() ;
            GraphicsPath polySply = this.GetGraphicsPath( theView, false, 0 ) ;
            g.DrawPath( pen, polySply ) ;

            polySply.Dispose() ;
            pen.Dispose() ;
        }

        /// <summary>
        /// Operation entry
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt0">Start poit of minor</param>
        /// <param name="pt1">End poit of minor</param>
        public override void MirrorObject( IWinForm theView, PointF pt0, PointF pt1)
        {
            // After the base mirrors the nodes, their order is reversed so the path runs from the
            // mirrored last node to the mirrored first. The arcs are built from consecutive points
            // in that order.
            base.MirrorObject( theView, pt0, pt1 ) ;
            this.PointsAL.Reverse() ;
        }

        /// <summary>
        /// Break object
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt0">Start point of break</param>
        /// <param name="pt1">End point of break</param>
        /// <returns>Breaked object info</returns>
        public override Hashtable BreakObject( IWinForm theView, PointF pt0, PointF pt1 )
        {
            Hashtable ht = new Hashtable() ;
            ArrayList points = this.PointsAL ;
            // Both points must be existing nodes; otherwise a status message is shown and null is
            // returned. The cast requires theView to be a CGarveLinView.
            if ( !points.Contains( pt0 ) 
                || !points.Contains( pt1 ) )
            {
                ( ( CGarveLinView )theView ).SetStatusInfo( "Selected point must be middle node" ) ;    
                return null ;
            }

            // Only a break at a single node splits the cloud; two different nodes return the empty
            // table.
            if ( pt0 == pt1 )
            {
                // IndexOf finds the first matching node, so a repeated point splits at its first
                // occurrence. The node at spot goes into both halves: with five points and spot 2,
                // this object keeps nodes 0–2 and the table carries nodes 2–4.
                int spot = points.IndexOf( pt0 ) ;
                ArrayList headPts = new ArrayList() ;
                ArrayList tailPts = new ArrayList() ;
                for( int i = 0 ; i < points.Count ; i ++ )
                {
                    if ( i <= spot )
                    {
                        headPts.Add( points[i] ) ;
                    }
                    if ( i >= spot )
                    {
                        tailPts.Add( points[i] ) ;
                    }
                }
                PointsAL = headPts ;
                // The table describes a new open CPolyCloud built from the tail, with
                // KEEP_ORIGINAL set while this object stays as the head.
                ht[ KEYS_ENUM.TYPE.ToString() ] = typeof(CPolyCloud) ;
                ht[ KEYS_ENUM.IS_CLOSED.ToString() ] = false ;
                ht[ KEYS_ENUM.PATH_POINTS.ToString() ] = tailPts ;
                ht[ KEYS_ENUM.KEEP_ORIGINAL.ToString() ] = true ;
            }

            return ht ;
        }

        /// <summary>
        /// Break object on the specified node
        /// </summary>
        /// <param name="i">index of node</param>
        public override Hashtable BreakOnSpotNode( int i )
        {
            // Calls CFreeHandDraw's version, whose free-hand type and draw type are then replaced
            // by the cloud's.
            Hashtable ht = base.BreakOnSpotNode( i ) ;

            ht[ KEYS_ENUM.TYPE.ToString() ] = typeof(CPolyCloud) ;
            ht[ KEYS_ENUM.DRAW_TYPE.ToString() ] = DRAW_TYPE.POLY_CLOUD ;

            return ht ;
        }

        #endregion
    }
}
