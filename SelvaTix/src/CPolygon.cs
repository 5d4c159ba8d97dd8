/*
 * Models a regular polygon as a closed poly-line and adds a center, a radius, a side count, a
 * start angle and a circumscribed/inscribed flag. The Hashtable constructor reads these values
 * from string or boxed entries. It builds a square world bounding box of side twice the radius
 * around the center and takes its vertex list from Utilities.CreatePolygonVertex. Move keeps the
 * center in step with the bounding box. DrawGraph fills selected or highlighted polygons with a
 * gradient. Convert packs the polygon's data into a Hashtable that describes another shape type.
 */
using System;
using System.Drawing;
using System.Collections;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for CPolygon.
	/// </summary>
	[Serializable]
	public class CPolygon : CPolyLine
	{
		public PointF m_ptCenter = Utilities.EmptyPointF;
		public float m_fRadius = 0F;
		/// <summary>
		/// Side count, three by default.
		/// </summary>
		public int m_nPolyNo = 3;
		public float m_fBeginAngle = 0F;
		public bool m_bIsCircum = true;

		#region Constructures

		public CPolygon() : base()
		{
			m_bIsClosed = true;
		}

		/// <summary>
		/// Every key is optional, and a missing key keeps the field default. X, Y, RADIUS and
		/// BEGIN_ANGLE must be strings that float.Parse accepts, or a FormatException is thrown.
		/// </summary>
		public CPolygon( Hashtable ht ) : base( ht )
		{
			string sX,sY;

			//Center point
			if( ht.Contains( "X" ) && ht.Contains( "Y" ) )
			{
				sX = (string)ht["X"];
				sY = (string)ht["Y"];
				m_ptCenter.X = float.Parse( sX );
				m_ptCenter.Y = float.Parse( sY );
			}

			//Radius point, distance from center point to radius point
			if( ht.Contains( "RADIUS" ) )
			{
				m_fRadius = float.Parse( (string)ht["RADIUS"] );
			}
			
			//Polygon number
			if( ht.Contains( "POLY_NO" ) )
			{
				// Unboxing needs a boxed decimal exactly. A boxed int here throws
				// InvalidCastException.
				m_nPolyNo = (int)((decimal)ht["POLY_NO"]);
			}

			//Begin angle
			if( ht.Contains( "BEGIN_ANGLE" ) )
			{
				// The angle is stored negated, so an input of 30 is held as -30.
				m_fBeginAngle = -float.Parse( (string)ht["BEGIN_ANGLE"] );
			}

			//IsCircum
			if( ht.Contains( "IS_CIRCUM" ) )
			{
				// Must be a boxed bool, or the cast throws.
				m_bIsCircum = (bool)ht["IS_CIRCUM"];
			}

			// The casts to int truncate toward zero. For example, center (100, 50) with radius
			// 20.5 gives left 79, top 29, and width and height 41.
			int nUpperY = (int)(m_ptCenter.Y - m_fRadius);
			int nLeftX = (int)(m_ptCenter.X - m_fRadius);

			//World rectangle
			BoundingRect = new Rectangle( (int)nLeftX, (int)nUpperY, 
				(int)(m_fRadius*2), (int)(m_fRadius*2) );

			//World polygon point
			PointsAL = Utilities.CreatePolygonVertex( ht );

			//Is closed default is true
			m_bIsClosed = true;
		}
		#endregion

        #region Properties
        [System.ComponentModel.Category("Polygon"), System.ComponentModel.Description("Polygon center point")]
        public PointF PointCenter
		{
			get
			{
				return m_ptCenter;
			}

			set
			{
				m_ptCenter = value;
			}
		}
		
        [System.ComponentModel.Category("Polygon"), System.ComponentModel.Description("Radius of the polygon out circle")]
		public float Radius
		{
			get
			{
				return m_fRadius;
			}

			set
			{
				m_fRadius = value;
			}
		}

        [System.ComponentModel.Category("Polygon"), System.ComponentModel.Description("Number of the polygon segment")]
		public int PolyNo
		{
			get
			{
				return m_nPolyNo;
			}

			set
			{
				m_nPolyNo = value;
			}
		}

        [System.ComponentModel.Category("Polygon"), System.ComponentModel.Description("Polygon begin angle")]
        public float BeginAngle
		{
			get
			{
				return m_fBeginAngle;
			}
			
			set
			{
				m_fBeginAngle = value;
			}
		}

        [System.ComponentModel.Category("Polygon"), System.ComponentModel.Description("Polygon radius circumscrible or inscribe")]
		public bool IsCircum
		{
			get
			{
				return m_bIsCircum;
			}

			set
			{
				m_bIsCircum = value;
			}
		}
		#endregion
		
		public override bool GetClose()
		{
			return true;
		}

		/// <summary>
		/// Invalidates a region widened to PenWidth + 4 so the stroke's edges are covered. Update
		/// then forces the repaint at once instead of waiting for the message queue.
		/// </summary>
		public override void RefreshObj( CGarveLinView theView )
		{
			//UnDraw the object
			Region region = this.GetRegion( theView, true, (uint)(PenWidth + 4) );
			theView.Invalidate( region );
			theView.Update();
		}

		public override void Move( SizeF xy )
		{
			// base.Move must run first: the center is taken from BoundingRect afterwards, so it
			// only follows the move if the base has already shifted the box. The radius is
			// unchanged.
			base.Move( xy );

			//Adjust the center point
			this.PointCenter = Utilities.CenterOfRectangle( BoundingRect );
		}

		public override void DrawGraph(IWinForm theView)
		{
            // Only selected or highlighted polygons get the gradient fill. Every other state uses
            // the base drawing. Fewer than two points draws nothing.
            if (IsSelected || IsHighlighted)
            {
                if (PointsAL.Count < 2) return;

                PointF[] points = Utilities.ConvertAL2Array(PointsAL);
                Rectangle rect = BoundingRect;

                if (theView != null)
                {
                    theView.World2PagePointF(ref points);
                    // The gradient runs from the page-space top-left corner of the bounding box
                    // (green) to its bottom-right corner (yellow).
                    rect = theView.World2PageRect(rect);
                }
                using (Graphics g = theView.GetGraphics())
                {
                    Point pointFrom = rect.Location;
                    Point pointTo = new Point(rect.Right, rect.Bottom);

                    System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                       pointFrom, pointTo, Color.Green, Color.Yellow);

                    System.Drawing.Drawing2D.GraphicsPath path = this.GetGraphicsPath(theView, true, 1);
                    g.FillPath(linGrBrush, path);
                    // The path and the brush are disposed explicitly because they are GDI+ objects
                    // and are not wrapped in using blocks.
                    path.Dispose();

                    linGrBrush.Dispose();
                }
            }
            else
            {
                base.DrawGraph(theView);
            }
        }

		public override Hashtable Convert( Type t )
		{
			// Conversion to a curve goes entirely through the base class. Every other target
			// starts from the member data plus TYPE, PATH_POINTS, IS_CLOSED and ACTION_TYPE.
			if( t.Equals( typeof( CCurve ) ) ) 
			{
				return base.Convert( t );
			}

			ArrayList al = this.PointsAL;
			Hashtable ht = new Hashtable();

			//Member data
			this.GetMemberData( ref ht );

			//Set properties
			ht["TYPE"] = t;
			
			//Points
			ht["PATH_POINTS"] = al;

			//Closed
			ht["IS_CLOSED"] = true;

			//Action type
			ht["ACTION_TYPE"] = Tools.ACTION_TYPE.MODIFIED;

			//Convert to CPolyLine
			if( t.Equals( typeof( CPolyLine ) ) )
			{
				ht["DRAW_TYPE"] = Tools.DRAW_TYPE.POLY_LINE;
				return ht;
			}
					
			//Convert to CLine
			if( t.Equals( typeof( CLine ) ) )
			{
				ht["DRAW_TYPE"] = Tools.DRAW_TYPE.LINE;
				return ht;
			}

			//Convert to CCircle;
			if( t.Equals( typeof( CCircle ) ) )
			{
				// The circle's begin and end points are the corners of the square around the
				// center. For example, center (10, 10) and radius 5 give (5, 5) and (15, 15).
				ht["DRAW_TYPE"] = Tools.DRAW_TYPE.CIRCLE;
				
				//Adjust begin and end point for Circle
				ht["BEGIN_POINT"] = new PointF(
					this.PointCenter.X - this.Radius, 
					this.PointCenter.Y - this.Radius );

				ht["END_POINT"] = new PointF(
					this.PointCenter.X + this.Radius, 
					this.PointCenter.Y + this.Radius );
				
				return ht;
			}
			
			//Convert to CRectangle
			if( t.Equals( typeof(CRectangle ) ) )
			{
				// Uses the same center ± radius corners as the circle, so the result is the square
				// that bounds the polygon's radius.
				ht["DRAW_TYPE"] = Tools.DRAW_TYPE.RECTANGLE;
				
				//Adjust begin and end point for Rectangle
				ht["BEGIN_POINT"] = new PointF(
					this.PointCenter.X - this.Radius, 
					this.PointCenter.Y - this.Radius );

				ht["END_POINT"] = new PointF(
					this.PointCenter.X + this.Radius, 
					this.PointCenter.Y + this.Radius );

				return ht;
			}
			
			//Not supported
			string sInfo = "Converted type is not supported";
			// For any other target type, the user sees a warning and null is returned. Callers
			// must check for null before using the result.
			SetStatusInfo( sInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

			return null;
		}
	}
}
