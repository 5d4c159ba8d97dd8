/*
 * Defines polygon-outlined objects. CMetrix keeps a polygon in PointsAL together with an insert
 * point and an accumulated rotation angle, and CImage paints a bitmap into that outline. LeftTop's
 * setter, Rotate and MirrorObject set the insert point to the first vertex, and Move shifts it by
 * the offset passed to the base move. Outline paths are plain polygons that need at least three
 * vertices. CImage builds its four corners from a LEFT_TOP point plus an image width and height,
 * then paints the image rotated about the insert point and refuses scaling.
 */
using System;
using System.Windows.Forms ;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// CMetrix class.
	/// </summary>
    [Serializable]
	public class CMetrix : CGraph
	{
		#region " Member variant "
        /// <summary>
        /// Rotate angle of this object
        /// </summary>
		public  float       m_nRotateAngle ;
        /// <summary>
        /// Insert point, set to PointsAL[0] by the members below. The Hashtable constructor does
        /// not set it, so it stays (0,0) unless a subclass assigns it.
        /// </summary>
        public PointF m_ptInsertPoint;
		#endregion

        #region " Construction & Destruction "

		/// <summary>
		/// Constructor
		/// </summary>
        public CMetrix() : base()
        {
            this.m_nRotateAngle = 0F ;
            this.m_ptInsertPoint = Utilities.EmptyPointF;
        }

        /// <summary>
        /// Unlike the default constructor, this one sets neither the angle nor the insert point
        /// directly. MatchingObject fills the base data and the angle from ht.
        /// </summary>
        public CMetrix( Hashtable ht )
        {
            MatchingObject( ht ) ;
        }
        #endregion
		#region " Properties "

		/// <summary>
        /// Insert point of the P.V.MEP.Text, DescriptionText and TagText object.
		/// </summary>
        [Category("Insert Point"),Description("Insert point / Top-Left corner of the graphic object")]
		public PointF LeftTop
		{
			get
			{
				// Reads the first vertex, not m_ptInsertPoint; an empty point list throws
				// ArgumentOutOfRangeException.
				PointF pt =( PointF )PointsAL[0] ;
				return pt ;
			}

			set
			{
                this.m_ptInsertPoint = value;
                ArrayList points = PointsAL ;
                PointF relativePt;
                float relativeX = 0.0F;
                float relativeY = 0.0F;
				for( int i = 0 ; i < points.Count ; i ++ )
                {
                    relativePt = ( PointF )points[i];
                    // The offset between the old first vertex and the new insert point is taken
                    // once at i == 0 and then subtracted from every later vertex, which moves the
                    // shape rigidly. Example: vertices (10,10) and (30,10) set to (0,5) give
                    // offset (10,5) and become (0,5) and (20,5).
                    if ( i == 0 )
                    {
                        relativeX = ( ( PointF )points[i] ).X - this.m_ptInsertPoint.X;
                        relativeY = ( ( PointF )points[i] ).Y - this.m_ptInsertPoint.Y ;
                        points[i] = ( this.m_ptInsertPoint );
                    }
                    else
                    {
                        relativePt = ( PointF )points[i];
                        relativePt.X  -=  relativeX ;
                        relativePt.Y  -=  relativeY ;
                        points[i] = ( relativePt );
                    }
                 }
			}
		}

        /// <summary>
        /// Rotate angle of this object 
        /// </summary>
        /// <returns>
        /// default is 0
        /// </returns>
        [Category("Rotation"),Description("Rotate angle arround its center")]
		public float RotateAngle
		{
			get
			{
				return( m_nRotateAngle );
			}

			set
			{
				m_nRotateAngle = value;
			}
		}
        #endregion

		#region " Virtual functions "

        /// <summary>
        /// Creat path object for drawing from PV.Metrix
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <returns>Path object</returns>
        public override GraphicsPath GetGraphicsPath( IWinForm theView )
        {
            // Fewer than three points return null here, unlike the empty path CPolyCloud returns,
            // so callers must check for null.
            if ( PointsAL.Count < 3 )
            {
                return null;
            }
            PointF[] pts = Utilities.ConvertAL2Array( this.PointsAL ) ;
            // This overload converts to page coordinates whenever a view is given.
            if ( theView != null )
            {
				theView.World2PagePointF(ref pts);
            }

            GraphicsPath path = new GraphicsPath();
            path.AddPolygon( pts );

            return path;
        }

        /// <summary>
        /// Creat path object for drawing from PV.Metrix
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="bPage">point changed by GDI+ if it scalled</param>
        /// <param name="nWiden">widden width</param>
        /// <returns>Path object</returns>
        public override GraphicsPath GetGraphicsPath( IWinForm theView, bool bPage, UInt32 nWiden )
        {
            if ( PointsAL.Count < 3 )
            {
                return null;
            }
            PointF[] pts = Utilities.ConvertAL2Array( this.PointsAL ) ;
            // Converts only when bPage is set; with bPage false the polygon stays in world
            // coordinates.
            if ( bPage && theView != null )
            {
				theView.World2PagePointF(ref pts);
            }
            GraphicsPath polySply = new GraphicsPath();
            polySply.AddPolygon( pts );
            return polySply;
        }
        
        /// <summary>
        /// Checking if the test point in regin
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt">Test point</param>
        public override bool IsPointIn( CGarveLinView theView, System.Drawing.Point pt)
        {
            bool bIsIn = base.IsPointIn ( theView, pt) ;
            if ( bIsIn )
            {
                // The base test gates the exact test against the object's region.
                Region rgn = this.GetRegion( theView );
                bIsIn = rgn.IsVisible( pt ) ;
            }

            return bIsIn ;
        }

		/// <summary>
        /// Refresh the PV.Metrix 
		/// </summary>
        /// <param name="theView">CGarveLinView object</param>
		public override void RefreshObj( CGarveLinView theView )
		{
            // Only the bounding rectangle, converted to page coordinates, is repainted.
            Rectangle rcl = theView.World2PageRect( BoundingRect ) ;
            theView.Invalidate( rcl ) ;	
		}

        /// <summary>
        /// Update the PV.Metrix
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        public override void UpdateBorder( IWinForm theView )
		{
            // An object with bounds but no points gets its four vertices from BoundingRect,
            // rotated about the rectangle's centre by RotateAngle. Otherwise the base recomputes
            // the bounds from the points.
            if( this.PointsAL.Count == 0 && this.BoundingRect != Rectangle.Empty )
            {
                PointF[] pts = Utilities.GetRectangleFVertex( BoundingRect ) ;
                if ( RotateAngle != 0 )
                {
                    ArrayList da = Utilities.ConvertArray2AL( pts ) ;
                    
                    PointF center = Utilities.CenterOfRectangle( BoundingRect ) ;
                    // RotatePoints takes a Graphics, which is created from the view and disposed
                    // straight after.
                    Graphics g = theView.GetGraphics() ;
                    da = Utilities.RotatePoints( g, da, center, RotateAngle ) ;       
                    g.Dispose() ;
                    pts = Utilities.ConvertAL2Array( da ) ;
                }
                this.PointsAL = Utilities.ConvertArray2AL( pts ) ;
            }
            else
            {
                base.UpdateBorder( theView ) ;
            }
		}

        /// <summary>
        /// Move the PV.Metrix a section 
        /// </summary>
        /// <param name="xy">Size between old point and new point</param>
        public override void Move( SizeF xy )
        {
            base.Move( xy ) ;
            // The insert point is shifted by the same offset passed to the base move.
            this.m_ptInsertPoint.X += xy.Width;
            this.m_ptInsertPoint.Y += xy.Height;
        }

        /// <summary>
        /// Rotate object
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="angle">Rotate angle</param>
        public override void Rotate( IWinForm theView, float angle )
        {
            // The angle accumulates before the base rotates the points, so rotating by 30 and then
            // by 15 leaves RotateAngle at 45. The parameterless UpdateBorder then refreshes the
            // bounds, and the insert point is moved to the new first vertex.
            this.m_nRotateAngle += angle ;
            base.Rotate( theView, angle ) ;
            this.UpdateBorder();
            if ( this.PointsAL.Count > 0 )
            {
                this.m_ptInsertPoint = ( PointF )PointsAL[0];
            }
        }

        /// <summary>
        /// Mirror PV.Metrix object
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt0">Start poit of minor</param>
        /// <param name="pt1">End poit of minor</param>
        public override void MirrorObject( IWinForm theView, PointF pt0, PointF pt1)
        {
            // A clone of the original points and the midpoint of vertices 0 and 2 are saved before
            // mirroring. Fewer than three points throw ArgumentOutOfRangeException here.
            ArrayList lastPts = ( ArrayList )( this.PointsAL.Clone() ) ;
            PointF lastCenter = Utilities.CenterOfTwoPoints( ( PointF )lastPts[0], ( PointF )lastPts[2] ) ;
            base.MirrorObject( theView, pt0, pt1 ) ;
            ArrayList tmpPts = ( ArrayList )( this.PointsAL.Clone() );
            // The base mirror is used only to find the mirrored centre and the direction of the
            // mirrored first edge.
            PointF tmpCenter = Utilities.CenterOfTwoPoints( ( PointF )tmpPts[0], ( PointF )tmpPts[2]) ;
            pt0 = ( PointF )PointsAL[0];
            pt1 = ( PointF )PointsAL[1];
            // The angle is set, not added: any earlier rotation value is replaced by the angle of
            // the mirrored first edge.
            this.m_nRotateAngle = ( float )Utilities.AngleOfPoints( pt0, pt1);	
            // The original points are restored, then Move is called with the old and mirrored
            // centres, and the shape is rotated. The stored outline is therefore a moved and
            // turned copy rather than a reflected one, and it keeps its vertex order.
            this.PointsAL = lastPts;
            this.Move( lastCenter, tmpCenter) ;
            this.Rotate( theView, m_nRotateAngle ) ;
            // Rotate has just added the same angle again, doubling the field; halving brings it
            // back to the edge angle. For example, 60 becomes 120 and then 60 again.
            this.m_nRotateAngle /= 2;
            pt0 = ( PointF )PointsAL[0];
            // Rotate already set the insert point; this sets it again from the final first vertex.
            this.m_ptInsertPoint = pt0;
        }

        /// <summary>
        /// Assign hashtable to this object
        /// </summary>
        /// <param name="ht">hashtable of prop</param>
        public override void MatchingObject(Hashtable ht)
        {
            base.MatchingObject( ht ) ;

            // A ROTATE value overrides the angle and must be a boxed float.
            if ( ht.Contains( KEYS_ENUM.ROTATE.ToString() ) )
            {
                this.m_nRotateAngle = ( float )ht[ KEYS_ENUM.ROTATE.ToString() ] ;
            }
        }
        #endregion
	}

	/// <summary>
	/// CImage Class
	/// </summary>
    [Serializable]
	public class CImage : CMetrix
	{
        #region " Member variant "
        /// <summary>
        /// Image
        /// </summary>
        public  Image       m_Image ;
        /// <summary>
        /// Image width
        /// </summary>
        public  float       m_fWidth = 0.0F;
        /// <summary>
        /// Image height
        /// </summary>
        public  float       m_fHeight = 0.0F;
        #endregion

		#region " Construction & Destruction "

		/// <summary>
		/// Constructor
		/// </summary>
        public CImage()
        {
        }

        /// <summary>
        /// base(ht) runs MatchingObject first; when an IMAGE entry exists, the keys below replace
        /// the outline it produced.
        /// </summary>
        public CImage( Hashtable ht ) : base ( ht )
        {
            if ( ht.Contains( KEYS_ENUM.LEFT_TOP.ToString() ) )
            {
                // LEFT_TOP is stored as a Point, so it is unboxed as Point and then converted;
                // unboxing straight to PointF would throw.
                this.m_ptInsertPoint = ( PointF )( Point )ht[ KEYS_ENUM.LEFT_TOP.ToString() ];
            }
            // A missing width or height counts as 0, giving a collapsed outline.
            float nImageWidth = 0.0F;
            if ( ht.Contains( KEYS_ENUM.IMAGE_WIDTH.ToString() ) )
            {
                nImageWidth = ( float )ht[ KEYS_ENUM.IMAGE_WIDTH.ToString() ];
            }
            float nImageHeight = 0.0F;
            if ( ht.Contains( KEYS_ENUM.IMAGE_HEIGHT.ToString() ) )
            {
                nImageHeight = ( float )ht[ KEYS_ENUM.IMAGE_HEIGHT.ToString() ];
            }
            if ( ht.Contains( KEYS_ENUM.IMAGE.ToString() ) )
            {
                this.m_Image = ( Image )ht[ KEYS_ENUM.IMAGE.ToString() ];
                float x = this.m_ptInsertPoint.X;
                float y = this.m_ptInsertPoint.Y;
                float rightX = x + nImageWidth;
                float bottomY = y + nImageHeight;
                // Any points from MatchingObject are discarded, and the four corners are added
                // clockwise from the insert point. Insert (5,5) with width 100 and height 50 gives
                // (5,5), (105,5), (105,55), (5,55).
                this.PointsAL.Clear();
                this.PointsAL.Add( new System.Drawing.PointF( x, y ) );
                this.PointsAL.Add( new System.Drawing.PointF( rightX, y ) );
                this.PointsAL.Add( new System.Drawing.PointF( rightX, bottomY ) );
                this.PointsAL.Add( new System.Drawing.PointF( x, bottomY ) );
                // The bounds come from the new corners, and the stored width and height are read
                // back from the integer BoundingRect rather than from the requested floats.
                this.UpdateBorder();
                m_fWidth = BoundingRect.Width ;
                m_fHeight = BoundingRect.Height ;
            }
        }

		#endregion

		#region " Properties "

		/// <summary>
        /// Image instance of PV.Metrix 
		/// </summary>
        /// <returns>
        /// Image instance of PV.Metrix
		/// </returns>
        [Category("Image"),Description("Divice indipendent raster bitmap")]
		public Image BitmapImage
		{
			get 
			{
				return( m_Image );
			}

			set 
			{
				m_Image = value;
			}
		}
		#endregion

        #region " Virtual functions "

        /// <summary>
        /// Returns system type
        /// </summary>
        public override DRAW_TYPE GetSystemDrawType()
        {
            return( DRAW_TYPE.IMAGE );
        }

        /// <summary>
        /// Draws the PV.Metrix 
        /// </summary>
        public override void DrawGraph( IWinForm theView )
		{
			// Convert insert point to page point
            PointF[] pts = new PointF[] { this.m_ptInsertPoint } ;
            // Only the insert point is converted; it is the pivot for the rotation below.
            if ( theView != null )
            {
                theView.World2PagePointF( ref pts );
            }
			
			Graphics g = theView.GetGraphics() ;
            try
            {
                Matrix mtx = new Matrix() ;
                // Rotating about the page-space insert point turns the image around its insert
                // corner by RotateAngle degrees.
                mtx.RotateAt( this.m_nRotateAngle, pts[0], MatrixOrder.Prepend ) ;
                g.Transform = mtx ;
                // The callback data is 1, for which DrawImageCallback returns false, so GDI+ is
                // never asked to abort.
                Graphics.DrawImageAbort callback =new Graphics.DrawImageAbort( DrawImageCallback ) ;
				IntPtr imageCallbackData = new IntPtr( 1 ) ;
                GraphicsUnit gu = GraphicsUnit.Pixel ;
                // The destination is the bounding rectangle in page coordinates. The source has
                // the same size but starts at the image's top-left, so pixels are copied one to
                // one instead of stretched.
                Rectangle srcRect = theView.World2PageRect( this.BoundingRect ) ;
                Rectangle destRect = srcRect ;
                srcRect.X= 0 ;
                srcRect.Y = 0 ;
                ImageAttributes imageAttr = new ImageAttributes();
                if ( this.IsSelected || this.IsHighlighted )
                {
                    // A gamma of 4 changes the image's tone to mark it as selected or highlighted.
                    imageAttr.SetGamma( 4.0F );
                }
                // Any drawing exception is swallowed, so a failed draw leaves the area blank and
                // the transform is still reset.
                try
                {
                    g.DrawImage( this.m_Image, destRect,srcRect.X, srcRect.Y,
                        srcRect.Width,srcRect.Height,gu, imageAttr, callback, imageCallbackData );
                }
                catch
                {
                }
                g.ResetTransform();
            }
            finally
            {
                g.Dispose();
            }
		}
		#region " Draw operation "
		
        /// <summary>
		/// Draws the PV.Metrix 
        /// </summary>
		/// <param name="g">The specified graphics section</param>
		public override void DrawGraph( Graphics g )
		{
			// Do operation. //
            Graphics.DrawImageAbort callback =
                new Graphics.DrawImageAbort( DrawImageCallback );
            // Draws in world coordinates with no rotation or gamma. BoundingRect is used directly
            // as the destination, with a same-sized source taken from the image's origin.
            IntPtr imageCallbackData = new IntPtr( 1 );

            // Specify a pixel as the unit of measure.
            GraphicsUnit gu = GraphicsUnit.Pixel;

            // Draw the image.
            Rectangle srcRect =this.BoundingRect;
            Rectangle destRect = srcRect;
            srcRect.X= 0;
            srcRect.Y = 0;
            ImageAttributes imageAttr = new ImageAttributes();
            try
            {
                g.DrawImage( this.m_Image, destRect,srcRect.X, srcRect.Y,
                    srcRect.Width,srcRect.Height,gu, imageAttr, callback, imageCallbackData );
            }
            catch
            {
            }
            // ResetTransform acts on the caller's Graphics, clearing any transform the caller had
            // set.
            g.ResetTransform();
		}

		#endregion

		#region " Helper functions "

		/// <summary>
		/// GDI+ aborts drawing when this returns true, which happens only for zero callback data.
		/// </summary>
		private bool DrawImageCallback( System.IntPtr callbackdata ) 
		{ 
			if ( callbackdata == System.IntPtr.Zero )
			{
				return true;
			}

			return false;
		}

		#endregion
        #endregion

        #region " Virtual functions "

        /// <summary>
        /// Set image for PV.Metrix object
        /// </summary>
        /// <param name="img">Image</param>
        public override void SetImage( Image img )
        {
            // SetImage and GetImage forward to BitmapImage; the outline is not resized to fit the
            // new image.
            this.BitmapImage = img;
        }

        /// <summary>
        /// Get image which was set for PV.Metrix object
        /// </summary>
        /// <returns>
        /// Image
        /// </returns>
        public override  Image GetImage()
        {
            return this.BitmapImage;
        }

        /// <summary>
        /// Operation entry
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt">testPt</param>
        /// <param name="dScaleX">Scale angle on X</param>
        /// <param name="dScaleY">Scale angle on Y</param>
        public override void  ScaleObject( IWinForm theView, PointF pt, float dScaleX, float dScaleY )
        {
            ( ( CGarveLinView )theView ).SetStatusInfo( "Image can not been scaled" );
        }
        #endregion
	}
}
