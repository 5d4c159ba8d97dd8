/*
 * Holds the settings of a dimension annotation on top of CGraph: position, measured value, angle,
 * anchor style and fill, colour, font, and the text pieces (separator, precision, prefix, suffix).
 * The Hashtable constructor copies each recognised key into its field and also into m_htData, and
 * it can seed the outline from a RECTANGLE entry. SetData instead overwrites the style fields from
 * the definition dialog's data. The properties expose each field to a property grid under the Dim
 * common category without any validation. Hit testing narrows the base test to the object's
 * page-space path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms ;
using System.Drawing.Drawing2D;
using Tools;
using System.ComponentModel;

namespace SelvaTix
{
	/// <summary>
	/// CDimension Class
	/// </summary>
    [Serializable]
	public class CDimension : CGraph
	{
		#region " Member variant "
        /// <summary>
        /// Dimension pen width
        /// </summary>
        public const float      m_fPenWidth = 1.0F ;
        /// <summary>
        /// Dimension pen dash style
        /// </summary>
        public const DashStyle  m_PenDash = DashStyle.Solid ;

        /// <summary>
        /// Dimension location
        /// </summary>
        public PointF           m_DimLocation = Utilities.EmptyPointF ;
        /// <summary>
        /// Dimension value
        /// </summary>
		public float            m_fDimValue = 0.0F ;
        /// <summary>
        /// Dimension angle
        /// </summary>
        public float            m_fDimAngle = 0.0F ;
        /// <summary>
        /// Dimension anchor name
        /// </summary>
		public string           m_strAnchor = EN_DimensionAnchor.Architecture.ToString() ;
        /// <summary>
        /// Fill Anchor
        /// </summary>
		public bool              m_bFillAnchor = true ;
        /// <summary>
        /// Dimension color
        /// </summary>
        public Color            m_DimColor = Color.Blue ;
        /// <summary>
        /// Dimension font
        /// </summary>
		public Font             m_Font = new Font( "Arial", 7.0F) ;
        /// <summary>
        /// Dimension separator
        /// </summary>
        public  string          m_strSeparator = "." ;
        /// <summary>
        /// Dimension precision
        /// </summary>
		public  string           m_strPrecision = "0." ;
        /// <summary>
        /// Dimension fraction higher 
        /// </summary>
		public bool              m_bFractionHigher = false ;
        /// <summary>
        /// Dimension prefix
        /// </summary>
		public  string           m_strPrefix = "" ;
        /// <summary>
        /// Dimension suffix
        /// </summary>
		public  string           m_strSuffix = "" ;

        // Anchor data ///////////////////////
		public Hashtable m_htData = null;
		#endregion

        #region " Construction & Destruction "

		/// <summary>
		/// Constructor
		/// </summary>
		public CDimension() : base()
        {
		}

        /// <summary>
        /// Builds a dimension from a property table after the base constructor has consumed it. A
        /// missing key leaves its field at the declared default. A present key must hold the
        /// matching type, or the cast throws InvalidCastException. m_htData is created only here,
        /// so an object made by the default constructor keeps it null.
        /// </summary>
        public CDimension( Hashtable ht ): base( ht )
        {
            this.m_htData = new Hashtable();
            // Each present key is mirrored into m_htData as well as into its field, so m_htData
            // ends up holding exactly the recognised keys that ht contained.
            if ( ht.Contains( KEYS_ENUM.DIM_LOCATION.ToString() ) )
            {
                this.m_DimLocation = ( PointF )ht[ KEYS_ENUM.DIM_LOCATION.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DIM_LOCATION.ToString() ] = ( PointF )ht[ KEYS_ENUM.DIM_LOCATION.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DIM_VALUE.ToString() ) )
            {
                // The value is unboxed as float, so a double or int stored under this key throws
                // instead of converting.
                this.m_fDimValue = ( float )ht[ KEYS_ENUM.DIM_VALUE.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DIM_VALUE.ToString() ] = ht[ KEYS_ENUM.DIM_VALUE.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DIM_ANGLE.ToString() ) )
            {
                this.m_fDimAngle = ( float )ht[ KEYS_ENUM.DIM_ANGLE.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DIM_ANGLE.ToString() ] = ht[ KEYS_ENUM.DIM_ANGLE.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DIM_ANCHOR.ToString() ) )
            {
                this.m_strAnchor = ( string )ht[ KEYS_ENUM.DIM_ANCHOR.ToString() ];
                this.m_htData[ KEYS_ENUM.DIM_ANCHOR.ToString() ] = ht[ KEYS_ENUM.DIM_ANCHOR.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.FILLED_ANCHOR.ToString() ) )
            {
                this.m_bFillAnchor = ( bool )ht[ KEYS_ENUM.FILLED_ANCHOR.ToString() ];
                this.m_htData[KEYS_ENUM.FILLED_ANCHOR.ToString() ] = ht[ KEYS_ENUM.FILLED_ANCHOR.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DIM_COLOR.ToString() ) )
            {
                this.m_DimColor = ( Color )ht[ KEYS_ENUM.DIM_COLOR.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DIM_COLOR.ToString() ] = ht[ KEYS_ENUM.DIM_COLOR.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DIM_FONT.ToString() ) )
            {
                this.m_Font = ( Font )ht[ KEYS_ENUM.DIM_FONT.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DIM_FONT.ToString() ] = ht[ KEYS_ENUM.DIM_FONT.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.DECIMAL_SEPARATOR.ToString() ) )
            {
                this.m_strSeparator = ( string ) ht[ KEYS_ENUM.DECIMAL_SEPARATOR.ToString() ] ;
                this.m_htData[ KEYS_ENUM.DECIMAL_SEPARATOR.ToString() ] = ht[ KEYS_ENUM.DECIMAL_SEPARATOR.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.PRECISION.ToString() ) )
            {
                this.m_strPrecision = ( string ) ht[ KEYS_ENUM.PRECISION.ToString() ] ;
                this.m_htData[ KEYS_ENUM.PRECISION.ToString() ] = ht[ KEYS_ENUM.PRECISION.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.FRACTION_HIGHER.ToString() ) )
            {
                this.m_bFractionHigher = ( bool ) ht[ KEYS_ENUM.FRACTION_HIGHER.ToString() ] ;
                this.m_htData[ KEYS_ENUM.FRACTION_HIGHER.ToString() ] = ht[ KEYS_ENUM.FRACTION_HIGHER.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.PREFIX.ToString() ) )
            {
                this.m_strPrefix = ( string )ht[ KEYS_ENUM.PREFIX.ToString() ] ;
                this.m_htData[ KEYS_ENUM.PREFIX.ToString() ] = ht[ KEYS_ENUM.PREFIX.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.SUFFIX.ToString() ) )
            {
                this.m_strSuffix = ( string ) ht[ KEYS_ENUM.SUFFIX.ToString() ] ;
                this.m_htData[ KEYS_ENUM.SUFFIX.ToString() ] = ht[ KEYS_ENUM.SUFFIX.ToString() ] ;
            }

            // The four anchor and side flags have no field of their own; they survive only as
            // entries in m_htData.
            if ( ht.Contains( KEYS_ENUM.HAS_BEGIN_ANCHOR.ToString() ) )
            {
                this.m_htData[ KEYS_ENUM.HAS_BEGIN_ANCHOR.ToString() ] = ht[ KEYS_ENUM.HAS_BEGIN_ANCHOR.ToString() ] ;
            }
            if ( ht.Contains( KEYS_ENUM.HAS_END_ANCHOR.ToString() ) )
            {
                this.m_htData[ KEYS_ENUM.HAS_END_ANCHOR.ToString() ] = ht[ KEYS_ENUM.HAS_END_ANCHOR.ToString() ] ;
            }
            if ( ht.Contains( KEYS_ENUM.HAS_BEGIN_SIDE.ToString() ) )
            {
                this.m_htData[ KEYS_ENUM.HAS_BEGIN_SIDE.ToString() ] = ht[ KEYS_ENUM.HAS_BEGIN_SIDE.ToString() ] ;
            }
            if ( ht.Contains( KEYS_ENUM.HAS_END_SIDE.ToString() ) )
            {
                this.m_htData[ KEYS_ENUM.HAS_END_SIDE.ToString() ] = ht[ KEYS_ENUM.HAS_END_SIDE.ToString() ] ;
            }

            if ( ht.Contains( KEYS_ENUM.RECTANGLE.ToString() ) )
            {
                // A RECTANGLE entry sets the bounds and appends its four corners to PointsAL in
                // the order top-left, top-right, bottom-right, bottom-left, with y growing
                // downward. For a rectangle at (10,20) of size 30×40, the points are (10,20),
                // (40,20), (40,60), (10,60).
                this.BoundingRect = ( Rectangle )ht[ KEYS_ENUM.RECTANGLE.ToString() ] ;
                this.m_htData[ KEYS_ENUM.RECTANGLE.ToString() ] = 
                    ( Rectangle )ht[ KEYS_ENUM.RECTANGLE.ToString() ] ;
                this.PointsAL.Add( new PointF( this.BoundingRect.Location.X, 
                    this.BoundingRect.Location.Y ) ) ;
                this.PointsAL.Add( new PointF( this.BoundingRect.Location.X + this.BoundingRect.Width,
                    this.BoundingRect.Location.Y )) ;	
                this.PointsAL.Add( new PointF( this.BoundingRect.Location.X + this.BoundingRect.Width,
                    this.BoundingRect.Location.Y + this.BoundingRect.Height )) ;				
                this.PointsAL.Add( new PointF( this.BoundingRect.Location.X, 
                    this.BoundingRect.Location.Y + this.BoundingRect.Height)) ;
            }
        }
        #endregion        
		#region " Properties "

		/// <summary>
		/// Get/Set Dimension location for CDimensionView object
		/// </summary>
		/// <returns>
		/// Dimension location for CDimensionView object
		/// </returns>
        [Category("Dim common"),Description("Dimension location")]
		public PointF DimLocation
		{
			get
			{
				return( m_DimLocation );
			}

			set
			{
				// Setting the location only changes the field; the copy in m_htData keeps the
				// value the constructor stored.
				m_DimLocation = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension value for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension value")]
        public float DimValue
		{
			get
			{
				return( m_fDimValue );
			}

			set
			{
				m_fDimValue = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension angle for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension angle")]
		public float DimAngle
		{
			get
			{
				return( m_fDimAngle );
			}

			set
			{
				m_fDimAngle = value;
			}
		}

		/// <summary>
		/// Get/Set Anchor name for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Anchor name")]
		public string AnchorName
		{
			get
			{
				return( m_strAnchor );
			}

			set
			{
				// Any string is accepted; it is not checked against the EN_DimensionAnchor names
				// used for the default.
				m_strAnchor = value;
			}
		}

		/// <summary>
		/// Get/Set Filled anchor for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Fill anchor")]
		public bool FillAnchor
		{
			get
			{
				return( m_bFillAnchor );
			}

			set
			{
				m_bFillAnchor = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension color for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension color")]
		public Color DimColor
		{
			get
			{
				return( m_DimColor );
			}

			set
			{
				m_DimColor = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension font for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension font")]
		public Font DimFont
		{
			get
			{
				return( m_Font );
			}

			set
			{
				// The Font is stored by reference, not copied, so the caller and this object share
				// the same instance.
				m_Font = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension separator for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension separator")]
		public string DimSeparator
		{
			get
			{
				return( m_strSeparator );
			}

			set
			{
				// The separator and precision are stored as free strings; nothing here parses or
				// checks them.
				m_strSeparator = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension precision for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension precision")]
		public string DimPrecision
		{
			get
			{
				return( m_strPrecision );
			}

			set
			{
				m_strPrecision = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension higher fractionfor CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Fraction higher position")]
		public bool FractionHigher
		{
			get
			{
				return( m_bFractionHigher );
			}

			set
			{
				m_bFractionHigher = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension prefix for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension prefix")]
		public string DimPrefix
		{
			get
			{
				return( m_strPrefix );
			}

			set
			{
				m_strPrefix = value;
			}
		}

		/// <summary>
		/// Get/Set Dimension suffix for CDimensionView object
		/// </summary>
        [Category("Dim common"),Description("Dimension suffix")]
		public string DimSuffix
		{
			get
			{
				return( m_strSuffix );
			}

			set
			{
				m_strSuffix = value;
			}
		}
		#endregion

        #region " Virtual functions "

        /// <summary>
        /// Checking if the test point in regin
        /// </summary>
        /// <param name="theView">CGarveLinView object</param>
        /// <param name="pt">Test point</param>
        public override bool IsPointIn( CGarveLinView theView, System.Drawing.Point pt )
        {
            // The base test runs first as a filter; only when it passes is the path built and
            // tested exactly.
            bool bIsIn = base.IsPointIn ( theView, pt) ;
            if ( bIsIn )
            {
                bIsIn = false ;
                // Passing true converts the points to page coordinates, and a widen of 0 adds no
                // stroke margin, so only points inside the filled outline count as hits.
                GraphicsPath path = GetGraphicsPath( theView, true, 0);
                // A null or empty path counts as a miss even though the base test passed.
                if (path != null && path.PointCount > 0)
                {
                    bIsIn = path.IsVisible( pt );
                }
            }

            return bIsIn ;
        }
        #endregion
        #region " Member functions "

        /// <summary>
        /// Sets up the CDimensionView
        /// </summary>
        public virtual void SetData() 
        {
            // Pulls the current definition-dialog settings and overwrites the nine style fields.
            // Location, value, angle and m_htData are left as they are.
            Hashtable ht = DlgDimensionDefinition.GetData() ;
            // Every key is read unconditionally. A missing string or font key yields null, while a
            // missing bool or Color key makes the unboxing cast throw NullReferenceException.
            this.m_strAnchor = ( string )ht[ KEYS_ENUM.DIM_ANCHOR.ToString() ];
            this.m_bFillAnchor = ( bool )ht[ KEYS_ENUM.FILLED_ANCHOR.ToString() ];
            this.m_DimColor = ( Color )ht[ KEYS_ENUM.DIM_COLOR.ToString() ] ;
            this.m_Font = ( Font )ht[ KEYS_ENUM.DIM_FONT.ToString() ] ;
            this.m_strSeparator = ( string ) ht[ KEYS_ENUM.DECIMAL_SEPARATOR.ToString() ] ;
            this.m_strPrecision = ( string ) ht[ KEYS_ENUM.PRECISION.ToString() ] ; 
            this.m_bFractionHigher = ( bool ) ht[ KEYS_ENUM.FRACTION_HIGHER.ToString() ] ;
            this.m_strPrefix = ( string )ht[ KEYS_ENUM.PREFIX.ToString() ] ;
            this.m_strSuffix = ( string ) ht[ KEYS_ENUM.SUFFIX.ToString() ] ;
        }
        #endregion
    }
}
