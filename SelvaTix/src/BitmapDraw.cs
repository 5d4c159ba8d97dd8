using System;
using System.Drawing;
using System.Collections;

namespace SelvaTix
{
	/// <summary> Create the current graph 's snapshot </summary>
	internal class BitmapDraw : IWinForm
	{
		private Bitmap m_bmp = null;
		private Point m_Location = new Point(0, 0);
		private float m_fZoomScale = 1f;

		/// <summary> Constructor </summary>
		internal BitmapDraw()
		{
		}

		/// <summary> Constructor </summary>
		/// <param name="_fZoomScale">Zoom factor </param>
		internal BitmapDraw(float _fZoomScale)
		{
			m_fZoomScale = _fZoomScale;
		}

		/// <summary> Create bitmap by given arraylist of objects. </summary>
		/// <param name="al">ArrayList</param>
		/// <returns>the created bitmap</returns>
		internal Bitmap CreateBitmap(ArrayList al)
		{
			// An empty list produces no bitmap.
			if( al.Count < 1 )
				return null;
			CGraph obj;
			Rectangle me = Rectangle.Empty;
			int ll, rr, tt, bb;
			ll = rr = tt = bb = 0;
			// The snapshot area is the union of all bounding rectangles. The first object seeds
			// the extremes so the origin is not forced into the union.
			for( int i = 0; i < al.Count; i ++ )
			{
				obj = al[ i ] as CGraph;
				me = obj.BoundingRect;
				if( i == 0 )
				{
					ll = me.Left;
					tt = me.Top;
					rr = me.Right;
					bb = me.Bottom;
				}
				else
				{
					ll = Math.Min( ll, me.Left );
					tt = Math.Min( tt, me.Top );
					rr = Math.Max( rr, me.Right );
					bb = Math.Max( bb, me.Bottom );
				}
			}
			// The union's top-left corner becomes the page origin, so World2PagePointF shifts
			// every shape into the bitmap.
			m_Location = new Point( ll, tt );
			me = new Rectangle( 0, 0, Math.Abs( rr - ll ), Math.Abs( bb - tt ) );
			// One pixel is added so shapes touching the right or bottom edge still fit. For
			// example, a 100 by 40 union at zoom 1 gives a 101 by 41 bitmap.
			m_bmp = new Bitmap( (int)(me.Width * GetZoomFactor() + 1), (int)(me.Height * GetZoomFactor() + 1) );
			Graphics g = Graphics.FromImage( m_bmp );
			try
			{
				bool isSelected = false;
				for( int i = 0; i < al.Count; i ++ )
				{
					obj = al[ i ] as CGraph;
					// Selection is turned off while drawing so the snapshot shows plain lines,
					// then restored so the caller's selection state is unchanged.
					isSelected = obj.IsSelected;
					if( isSelected )
						obj.IsSelected = false;
					obj.DrawGraph( this );
					if( isSelected )
						obj.IsSelected = true;
				}
			}
			finally
			{
				g.Dispose();
			}
			return m_bmp;
		}
		
		/// <summary> IWinForm member function </summary>
		public Graphics GetGraphics()
		{
			// Each call returns a new Graphics on the bitmap, and the drawing code disposes it
			// after use.
			return Graphics.FromImage( m_bmp );
		}
		/// <summary> IWinForm member function </summary>
		public Point World2PagePoint( Point point )
		{
			point.X -= m_Location.X;
			point.Y -= m_Location.Y;
			return point;
		}
		/// <summary> IWinForm member function </summary>
		void IWinForm.World2PagePoint( ref Point[] points )
		{
			int i;
			for( i = 0; i < points.Length; i++ )
			{
				points[ i ].X -= m_Location.X;
				points[ i ].Y -= m_Location.Y;
			}
		}
		/// <summary> IWinForm member function </summary>
		public void World2PagePointF( ref PointF[] points )
		{
			int i;
			for( i = 0; i < points.Length; i++ )
			{
				points[ i ].X -= m_Location.X;
				points[ i ].Y -= m_Location.Y;
			}
		}
		/// <summary> IWinForm member function </summary>
		public Rectangle World2PageRect(Rectangle rect)
		{
			// Only the position is moved, as World2PagePoint moves points. The size is kept.
			rect.X -= m_Location.X;
			rect.Y -= m_Location.Y;
			return rect;
		}
		/// <summary> IWinForm member function </summary>
		public float GetZoomFactor()
		{
			return m_fZoomScale;
		}
	}
}
