using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for CRectangle.
	/// A closed polyline of the four corners: PointsAL holds top-left, top-right, bottom-right,
	/// bottom-left and the top-left again, so node 0 and node 2 are opposite corners.
	/// </summary>
	[Serializable]
	public class CRectangle : CPolyLine
	{
		#region Constructures

		public CRectangle() : base()
		{
			m_bIsClosed = true;
		}

		/// <summary>
		/// Builds the rectangle from a drawing-tool hashtable; BEGIN_POINT and END_POINT are two
		/// opposite corners, in either order.
		/// </summary>
		public CRectangle( Hashtable ht ) : base( ht )
		{
			if( ht.Contains( "BEGIN_POINT" ) && ht.Contains( "END_POINT" ) )
			{
				SetCorners( (PointF)ht["BEGIN_POINT"], (PointF)ht["END_POINT"] );
			}

			//Is closed default is true
			m_bIsClosed = true;
			UpdateBorder();
		}
		#endregion

		#region Properties
		[System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Rectangle top-left corner")]
		public PointF PointTopLeft
		{
			get
			{
				if( PointsAL.Count > 0 )
					return (PointF)PointsAL[0];

				SetStatusInfo( "PointTopLeft does not exist", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return Utilities.EmptyPointF;
			}

			set
			{
				SetCorners( value, PointBottomRight );
			}
		}

		[System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Rectangle bottom-right corner")]
		public PointF PointBottomRight
		{
			get
			{
				if( PointsAL.Count > 2 )
					return (PointF)PointsAL[2];

				SetStatusInfo( "PointBottomRight does not exist", MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return Utilities.EmptyPointF;
			}

			set
			{
				SetCorners( PointTopLeft, value );
			}
		}
		#endregion

		public override Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.RECTANGLE;
		}

		public override void RefreshObj( CGarveLinView theView )
		{
			//UnDraw the object
			Region region = this.GetRegion( theView, true, (uint)(PenWidth + 4) );
			theView.Invalidate( region );
			theView.Update();
		}

		/// <summary>
		/// Sets the four corners of the box between two opposite corners.
		/// </summary>
		private void SetCorners( PointF ptBegin, PointF ptEnd )
		{
			RectangleF rect = RectangleF.FromLTRB( Math.Min( ptBegin.X, ptEnd.X ), Math.Min( ptBegin.Y, ptEnd.Y ),
				Math.Max( ptBegin.X, ptEnd.X ), Math.Max( ptBegin.Y, ptEnd.Y ) );

			ArrayList al = Utilities.ConvertArray2AL( Utilities.GetRectangleFVertex( rect ) );
			al.Add( rect.Location );
			PointsAL = al;

			UpdateBorder();
		}
	}
}
