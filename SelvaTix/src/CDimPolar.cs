using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
namespace SelvaTix
{
	/// <summary>
	/// The CDimPolar class defines polar dimension entity - inherted from CDimension
	/// </summary>
	[Serializable]
	public class CDimPolar : CDimension
	{
		/// <summary>
		/// Decides whether the shown value is doubled; set from the hashtable key POLAR_RADIUS and
		/// again from the dialog in SetData.
		/// </summary>
		public bool m_bPolarRadius = true;	// ture - radius, false - diameter
		public bool m_bPolarAnchorInside = true;	// true - anchor inside, false - anchor outside
		public PointF m_ptPolarCenter = Utilities.EmptyPointF;
		public float m_fPolarRadius = 0f;
		/// <summary>
		/// Constructor
		/// </summary>
		public CDimPolar()
		{
		}

		/// <summary>
		/// Constructor for a HashTable
		/// </summary>
		/// <param name="ht">HashTable contains initial value of the SelvaTix dimension</param>
		public CDimPolar(Hashtable ht) : base(ht)
		{
			// is radius of diameter
			if(ht.Contains("POLAR_RADIUS"))
			{
				// Each value found is copied into m_htData too, because drawing reads a clone of
				// that table rather than these fields.
				m_bPolarRadius = (bool)ht["POLAR_RADIUS"];
				m_htData["POLAR_RADIUS"] = ht["POLAR_RADIUS"];
			}
			// is anchor inside or outside
			if(ht.Contains("POLAR_ANCHOR_INSIDE"))
			{
				m_bPolarAnchorInside = (bool)ht["POLAR_ANCHOR_INSIDE"];
				m_htData["POLAR_ANCHOR_INSIDE"] = ht["POLAR_ANCHOR_INSIDE"];
			}
			// center point
			if(ht.Contains("POLAR_CENTER_POINT"))
			{
				m_ptPolarCenter = (PointF)ht["POLAR_CENTER_POINT"];
				m_htData["POLAR_CENTER_POINT"] = ht["POLAR_CENTER_POINT"];
			}
			// radius length
			if(ht.Contains("POLAR_RADIUS_LENGTH"))
			{
				m_fPolarRadius = (float)ht["POLAR_RADIUS_LENGTH"];
				m_htData["POLAR_RADIUS_LENGTH"] = ht["POLAR_RADIUS_LENGTH"];
			}
			// polar dimension angle
			float fBeginAngle = 0f;
			// The begin and sweep angles are kept in the data but only their combined middle is
			// stored as a field.
			if(ht.Contains("BEGIN_ANGLE"))
			{
				fBeginAngle = (float)ht["BEGIN_ANGLE"];
				m_htData["BEGIN_ANGLE"] = ht["BEGIN_ANGLE"];
			}
			float fSweepAngle = 0f;
			if(ht.Contains("SWEEP_ANGLE"))
			{
				fSweepAngle = (float)ht["SWEEP_ANGLE"];
				m_htData["SWEEP_ANGLE"] = ht["SWEEP_ANGLE"];
			}
			// The dimension line sits at the middle of the arc: begin 30 and sweep 60 give an
			// angle of 60. A missing key counts as 0, so with neither key the angle is 0.
			m_fDimAngle = fBeginAngle + fSweepAngle/2f;
		}

		#region Properties
		[Category("Polar dimension"), Description("Is radius or diameter" )]
		public bool IsRadius
		{
			get
			{
				return m_bPolarRadius;
			}
			set
			{
				m_bPolarRadius = value;
			}
		}

		[Category("Polar dimension"), Description("Is anchor inside?" )]
		public bool IsAnchorInside
		{
			get
			{
				return m_bPolarAnchorInside;
			}
			set
			{
				m_bPolarAnchorInside = value;
			}
		}

		[Category("Polar dimension"), Description("Polar dimension center" )]
		public PointF PolarCenter
		{
			get
			{
				return m_ptPolarCenter;
			}
			set
			{
				m_ptPolarCenter = value;
			}
		}

		[Category("Polar dimension"), Description("Polar dimension radius" )]
		public float PolarRadius
		{
			get
			{
				return m_fPolarRadius;
			}
			set
			{
				m_fPolarRadius = value;
			}
		}
		#endregion

		#region public method
		/// <summary>
		/// Overrides the GetGraphicsPath function of the CObj class
		/// </summary>
		/// <param name="theView">The window that holds this object</param>
		/// <param name="bWiden">Whether or not to add more compact on the path</param>
		/// <returns>Graphics path</returns>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			// Both overloads ignore the widen and page arguments and always return the unwidened
			// page-coordinate outline.
			return GetGraph(theView, false);
		}

		/// <summary>
		/// Overrides the GetGraphicsPath function of the CObj class
		/// </summary>
		/// <param name="theView">The window that holds this object</param>
		/// <param name="bPage">Page coordinates or the world coordinates</param>
		/// <param name="nWiden">The number of pixels to add</param>
		/// <returns>Graphics path</returns>
		public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			return GetGraph(theView, false);
		}

		/// <summary>
		/// Overrides the GetRegion function of the CObj class
		/// </summary>
		/// <param name="theView">The window that holds this object</param>
		/// <param name="bWiden">Whether or not to add more compact on the path</param>
		/// <returns>Rectangle of the region</returns>
		public override Region GetRegion(IWinForm theView, bool bWiden)
		{
			// The region follows the same outline, so refresh and hit-testing cover only the drawn
			// dimension.
			return new Region(GetGraphicsPath(theView,bWiden));
		}

		/// <summary>
		/// Overrides the GetRegion function of the CObj class
		/// </summary>
		/// <param name="theView">The window that holds this object</param>
		/// <param name="bPage">Page coordinates or the world coordinates</param>
		/// <param name="nWiden">The number of pixels to add</param>
		/// <returns>Rectangle of the region</returns>
		public override Region GetRegion(IWinForm theView, bool bPage,uint nWiden)
		{
			return new Region(GetGraphicsPath(theView, bPage, nWiden));
		}

		/// <summary>
		/// Overrides the RefreshObj function of the CObj class: Refresh the graph of the object on the screen
		/// </summary>
		/// <param name="theView">The SelvaTix view</param>
		public override void RefreshObj(CGarveLinView theView)
		{
			((CGarveLinView)theView).Invalidate(GetRegion(theView, true));
			((CGarveLinView)theView).Update();
		}
		#endregion

		#region private method
		/// <summary>
		/// Builds the outline that DrawPolarDim returns; with bDraw true the same call also paints
		/// it, so painting and hit-testing share one shape.
		/// </summary>
		private GraphicsPath GetGraph(IWinForm theView, bool bDraw)
		{
			// get boundingRect
			Rectangle theRect = BoundingRect;
			// changes points into page coordinates
			if(theView != null)
				theRect = theView.World2PageRect(theRect);

			// call class Dimension to get GraphicsPath
			GraphicsPath myPath;
			// The view is dereferenced here and cast to CGarveLinView, so a null view or a view of
			// another type fails here even though the page conversion above is skipped for null.
			using(Graphics gr = theView.GetGraphics())
			{
				Dimension myDim = new Dimension(((CGarveLinView)theView).m_fZoomScale);
				// The shown text is the stored value, doubled when the dimension is a diameter: a
				// value of 12.5 shows as the prefix followed by 25.
				string str0 = DimPrefix + (DimValue*(IsRadius ? 1 : 2));
				// A clone is filled so the drawing keys added here never end up in the entity's
				// own data.
				Hashtable htDrawData = (Hashtable)m_htData.Clone();
				htDrawData["GRAPHICS"] = gr;
				htDrawData["INTEGER"] = str0;
				htDrawData["FRACTION"] = "";
				htDrawData["RECTANGLE"] = theRect;
				htDrawData["DRAW_DEMO"] = false;
				htDrawData["DRAWING"] = bDraw;
				htDrawData["ANGLE"] = m_fDimAngle;
				// Highlight wins over selection; when neither is set no colour key is added and
				// the colour already in the data is used.
				if(m_bIsHighlighted)
					htDrawData["DIM_COLOR"] = Color.Pink;
				else if(m_bIsSelected)
					htDrawData["DIM_COLOR"] = Color.Red;
				myPath = myDim.DrawPolarDim(htDrawData);
			}
			// return calculated path for selecting
			return myPath;
		}
		#endregion

		#region 
		/// <summary>
		/// Draw the dimension graph
		/// </summary>
		/// <param name="theView">The window that holds this object</param>
		public override void DrawGraph(IWinForm theView)
		{
			GetGraph(theView, true);
		}

		/// <summary>
		/// Draw the dimension graph
		/// </summary>
		/// <param name="g">Graphics</param>
		public override void DrawGraph(Graphics g)
		{
			// get boundingRect
			Rectangle theRect = BoundingRect;
			// call class Dimension to get GraphicsPath
			Dimension myDim = new Dimension();
			// get dimension string
			float fValue = (float)DimValue * (IsRadius ? 1 : 2);
			string str = DimPrefix + ((int)fValue);
			// get remain string
			string str1 = "" + (fValue - (int)fValue);
			// remove "0."
			str1 = (str1 == "0" ? "" : str1.Remove(0,2)) + DimSuffix;
			// This path draws with the fractional part as separate text and no zoom scale or angle
			// key, unlike the view path above.
			Hashtable htDrawData = (Hashtable)m_htData.Clone();
			htDrawData["GRAPHICS"] = g;
			htDrawData["INTEGER"] = str;
			htDrawData["FRACTION"] = str1;
			htDrawData["RECTANGLE"] = theRect;
			htDrawData["DRAW_DEMO"] = false;
			myDim.DrawPolarDim(htDrawData);
		}
		#endregion

		#region override
		public override void SetData()
		{
			// Base settings are read first; the polar keys are then cast directly, so the dialog
			// data must hold both as booleans.
			base.SetData ();
			Hashtable hs = DlgDimensionDefinition.GetData();
			IsRadius = (Boolean)hs["POLAR_RADIUS"];
			IsAnchorInside = (Boolean)hs["POLAR_ANCHOR_INSIDE"];
		}
		#endregion
	}
}
