using System; 
using System.Collections;
using System.ComponentModel; 
using System.Drawing;
using System.Drawing.Drawing2D;  
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// Angular dimension: an arc of m_fRadius around m_ptCenter from m_fBeginAngle over
	/// m_fSweepAngle, labelled with the sweep value.
	/// </summary>
	[Serializable()]
	public class CDimAngular : CDimension
	{  
        #region variables
        public float m_fBeginAngle = 0.0f;
        public float m_fEndAngle = 0.0f;
        public float m_fSweepAngle = 0.0f;
        public float m_fRadius = 0.0f;
		public PointF m_ptCenter = Utilities.EmptyPointF;
		public RectangleF m_rectBoundRectangle = RectangleF.Empty; 
        public bool m_bIsDegree = true;
        public bool m_bIsTextInside = true;
		public bool m_bIsArrowInside = true;

		#endregion variables 
		#region constructors
		public CDimAngular()
		{
		} 
		public CDimAngular(Hashtable ht)
			: base(ht)
		{
			// Each value read from the table is also copied into m_htData, which drawing later
			// clones as its parameter set.
			if ( ht.Contains(ObjectData.BEGIN_ANGLE) )
			{
				this.m_fBeginAngle = (float)ht[ObjectData.BEGIN_ANGLE];
                this.m_htData[ObjectData.BEGIN_ANGLE] = ht[ObjectData.BEGIN_ANGLE];
			}
			if ( ht.Contains(ObjectData.END_ANGLE) )
			{
				this.m_fEndAngle = (float)ht[ObjectData.END_ANGLE];
                this.m_htData[ObjectData.END_ANGLE] = ht[ObjectData.END_ANGLE];
			}
			if ( ht.Contains(ObjectData.SWEEP_ANGLE) )
			{
				this.m_fSweepAngle = (float)ht[ObjectData.SWEEP_ANGLE];
                this.m_htData[ObjectData.SWEEP_ANGLE] = ht[ObjectData.SWEEP_ANGLE];
			}
			if ( ht.Contains(ObjectData.RADIUS) )
			{
				this.m_fRadius = (float)ht[ObjectData.RADIUS];
                this.m_htData[ObjectData.RADIUS] = ht[ObjectData.RADIUS];
			}
			if ( ht.Contains(ObjectData.CENTER) )
			{
				this.m_ptCenter = (PointF)ht[ObjectData.CENTER];
                this.m_htData[ObjectData.CENTER] = ht[ObjectData.CENTER];
			}
            if (ht.Contains(ObjectData.IS_DEGREE))
            {
                this.m_bIsDegree = (bool)ht[ObjectData.IS_DEGREE];
                this.m_htData[ObjectData.IS_DEGREE] = ht[ObjectData.IS_DEGREE];
            }
            if (ht.Contains(ObjectData.TEXT_INSIDE))
            {
                this.m_bIsTextInside = (bool)ht[ObjectData.TEXT_INSIDE];
                this.m_htData[ObjectData.TEXT_INSIDE] = ht[ObjectData.TEXT_INSIDE];
            }
            if (ht.Contains(ObjectData.ANGULAR_ANCHOR_INSIDE))
            {
                this.m_bIsArrowInside = (bool)ht[ObjectData.ANGULAR_ANCHOR_INSIDE];
                this.m_htData[ObjectData.ANGULAR_ANCHOR_INSIDE] = ht[ObjectData.ANGULAR_ANCHOR_INSIDE];
            }
			// width and height are first the right and bottom edges and are turned into sizes
			// below. For example, centre (100,50) with radius 20 gives the rectangle
			// (80,30,40,40).
			int x = (int)Math.Round(m_ptCenter.X - m_fRadius);
			int y = (int)Math.Round(m_ptCenter.Y - m_fRadius);
			int width = (int)Math.Round(m_ptCenter.X + m_fRadius);
			int height = (int)Math.Round(m_ptCenter.Y + m_fRadius);
            
			this.m_rectBoundRectangle = new Rectangle(x, y, width - x, height - y);

			using ( GraphicsPath gp = new GraphicsPath() )
			{ 
				// The arc's points and bounds come from GDI+ so that hit testing follows the drawn
				// arc.
				gp.AddArc(m_rectBoundRectangle, m_fBeginAngle, this.SweepAngle);
				ArrayList al = Utilities.ConvertArray2AL(gp.PathPoints);
				this.PointsAL = al;
				this.BoundingRect = Rectangle.Round(gp.GetBounds());
			}
		}
		#endregion constructors
		#region Properties
		/// <summary>
		/// Property fo the beginning angle of the dimension
		/// </summary>
		[Description("Dimension begin angle")]
		[Category("Angular dimension")]
		public float BeginAngle
		{
			get { return m_fBeginAngle; }
			set { m_fBeginAngle = value; }
		}
		/// <summary>
		/// Property of the sweep angle of the dimension
		/// </summary>	
		[Description("Dimension sweep angle")]
		[Category("Angular dimension")]
		public float SweepAngle
		{
			get { return m_fSweepAngle; }
			set { m_fSweepAngle = value; }
		}
		/// <summary>
		/// Property fo the ending angle of the dimension
		/// </summary>
		[Description("Dimension end angle")]
		[Category("Angular dimension")]
		public float EndAngle
		{
			get { return m_fEndAngle; }
			set { m_fEndAngle = value; }
		}
		/// <summary>
		/// Property fot the radius of the center circle of the angular dimension
		/// </summary>
		[Description("Radius of the angular dimension")]
		[Category("Angular dimension")]
		public float DimRadius
		{
			get { return m_fRadius; }
			set { m_fRadius = value; }
		}
		/// <summary>
		/// Property to get or set the center of the radius of the angular dimension
		/// </summary>
		[Category("Angular dimension")]
		[Description("Radius center of the angular dimension")]
		public PointF DimCenter
		{
			get { return m_ptCenter; }
			set { m_ptCenter = value; }
		}
        /// <summary>
		/// True to draw the degree in the dimension, false in grads
		/// </summary>
		[Category("Angular dimension")]
		[Description("Degree or grade")]
		public bool IsDegree
		{
			get { return m_bIsDegree; }
			set { m_bIsDegree = value; }
		}
        /// <summary>
        /// The angular value is inside the close dimension or not
        /// </summary>
		[Description("Value located inside or outside the dimension")]
		[Category("Angular dimension")]
		public bool IsTextInside
		{
			get { return m_bIsTextInside; }
			set { m_bIsTextInside = value; }
		}
        /// <summary>
		/// The arrow anchor is inside the dimension or not
		/// </summary>
		[Description("Arrow anchor located inside or outside the dimension")]
		[Category("Angular dimension")]
		public bool IsArrowInside
		{
			get { return m_bIsArrowInside; }
			set	{ m_bIsArrowInside = value; }
		}
		#endregion Properties
		#region Abstract Object Members 
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bWiden"></param>
		/// <returns>The graphic path of the angular dimension</returns>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			// Both overloads ignore widening and page flags and return the path that Dimension
			// builds.
			return GetGraph(theView, false);
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bPage">Page coordiantes/World coordinates</param>
		/// <param name="nWiden">Pixels to Widen the path</param>
		/// <returns>The graphic path of the angular dimension</returns>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			return GetGraph(theView, false);
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bWiden">Widen the graphic path for region_based operation</param>
		/// <returns>The region of the angular dimension</returns>
		public override Region GetRegion(IWinForm theView, bool bWiden)
		{
			return new Region(this.GetGraphicsPath(theView, bWiden));
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bPage">Page coordiantes/World coordinates</param>
		/// <param name="nWiden">Pixels to Widen the path</param>
		/// <returns>The region of the angular dimension</returns>
		public override Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
		{
			return new Region(this.GetGraphicsPath(theView, bPage, nWiden));
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="theView">The view for referance</param>
		public override void RefreshObj(CGarveLinView theView)
		{
			theView.Invalidate(this.GetRegion(theView, true));
			theView.Update();
		}
		/// <summary>
		/// Builds the graphic path of the angular dimension and optionally draws it
		/// </summary>
		/// <param name="theView">The view area</param>
		/// <param name="bDraw">True to draw the dimension</param>
		private GraphicsPath GetGraph(IWinForm theView, bool bDraw)
		{ 
			// BoundingRect is stored in page units, yet it goes through World2PageRect when a view
			// is given.
			Rectangle rect = this.BoundingRect;//values are all in page coordinate!
			PointF pt = this.m_ptCenter;
			if ( theView != null )
			{
				PointF[] pts = {pt};
				theView.World2PagePointF(ref pts);
				pt = pts[0];
				rect = theView.World2PageRect(rect);
			}
            
			// theView is dereferenced here, so a null view fails even though the conversion above
			// allows it.
			Graphics g = theView.GetGraphics(); 
			try
			{
				string strInteger = "";
				string strFraction = "";
				Hashtable htCur = (Hashtable)this.m_htData.Clone();
				// FRACTION_HIGHER must be present in m_htData, or the unboxing throws.
				bool bHigherFraction = (bool)htCur[ObjectData.FRACTION_HIGHER];
				if ( !bHigherFraction )
				{
					// The angle is shown rounded to two places, for example 45.678 becomes 45.68.
					float fFull = (float)Math.Round(this.SweepAngle, 2);
					strInteger = this.DimPrefix + fFull + this.DimSuffix; 
				}
				else
				{
					int iInteger = (int)this.SweepAngle;
					// The fraction is split off for raised display. For example, 45.68 gives "45"
					// and "68"; Abs keeps negative sweeps from printing a minus sign in the
					// fraction.
					float fFraction = (float)Math.Round(this.SweepAngle - (int)this.SweepAngle, 2);
					fFraction = Math.Abs(fFraction);
					strInteger = this.DimPrefix + iInteger;
					strFraction = "" + fFraction + this.DimSuffix;
					// Removing "0." leaves only the fraction digits after the decimal point.
					strFraction = strFraction.Replace("0.", "");
				}
                htCur[ObjectData.GRAPHICS] = g;
                htCur[ObjectData.INTEGER] = strInteger;
                htCur[ObjectData.FRACTION] = strFraction;
				htCur[ObjectData.RECTANGLE] = rect;
				htCur[ObjectData.CENTER] = pt;
				htCur[ObjectData.DRAW_DEMO] = false;
				htCur[ObjectData.DRAWING] = bDraw;
				// Highlight takes precedence over selection colour.
				if ( this.m_bIsHighlighted )
				{
					htCur[ObjectData.DIM_COLOR] = Color.Pink;
				}
				else if ( this.m_bIsSelected )
				{
					htCur[ObjectData.DIM_COLOR] = Color.Red;
				}
				// The cast requires the view to be a CGarveLinView to get the zoom scale.
				Dimension dim = new Dimension(((CGarveLinView)theView).m_fZoomScale);
				return dim.DrawAngularDim(htCur);
			}
			finally
			{
				// The Graphics obtained from the view is disposed even when building the path
				// throws.
				if ( g != null )
					g.Dispose();
			}
		}
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="g">The graphics area to draw upon</param>
		public override void DrawGraph(IWinForm theView)
		{
			GetGraph(theView, true);
        }
		/// <summary>
		/// Override base method
		/// </summary>
		/// <param name="g">The graphics area to draw upon</param>
		public override void DrawGraph(Graphics g)
		{
			Rectangle rect = this.BoundingRect;//values are all in page coordinate!
			PointF pt = this.m_ptCenter;
			string strInteger = "";
			string strFraction = "";
			// Draws with world values and no highlight colour or zoom; other parameters match
			// GetGraph.
			Hashtable htCur = (Hashtable)this.m_htData.Clone();
			bool bHigherFraction = (bool)htCur[ObjectData.FRACTION_HIGHER];
			if ( !bHigherFraction )
			{
				float fFull = (float)Math.Round(this.SweepAngle, 2);
				strInteger = this.DimPrefix + fFull + this.DimSuffix;
			}
			else
			{
				int iInteger = (int)this.SweepAngle;
				float fFraction = (float)Math.Round(this.SweepAngle - (int)this.SweepAngle, 2);
				fFraction = Math.Abs(fFraction);
				strInteger = this.DimPrefix + iInteger;
				strFraction = "" + fFraction + this.DimSuffix;
				strFraction = strFraction.Replace("0.", "");
			}
            htCur[ObjectData.GRAPHICS] = g;
            htCur[ObjectData.INTEGER] = strInteger;
            htCur[ObjectData.FRACTION] = strFraction;
			htCur[ObjectData.RECTANGLE] = rect;
			htCur[ObjectData.CENTER] = pt;
			htCur[ObjectData.DRAW_DEMO] = false;
			Dimension dim = new Dimension();
			dim.DrawAngularDim(htCur);
        }
		/// <summary>
		/// Override base method. Change the property of the dimension
		/// </summary>
		public override void SetData()
		{
			base.SetData();
			// Only the angle-specific flags are taken from the dialog; the base call handles the
			// shared dimension settings.
			Hashtable ht = DlgDimensionDefinition.GetData();

			this.IsDegree = (bool)ht[ObjectData.IS_DEGREE];
			this.IsArrowInside = (bool)ht[ObjectData.ANGULAR_ANCHOR_INSIDE];
			this.IsTextInside = (bool)ht[ObjectData.TEXT_INSIDE];
		}
		#endregion Abstract Object Members
	}
}
