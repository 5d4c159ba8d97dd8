/*
 * Dimensions a polyline: each pair of consecutive points in PointsAL gets its own linear
 * dimension, drawn by Dimension.DrawLinearDim from a Hashtable of settings. GetGraph serves both
 * picking and drawing. With bDraw false it builds a path from the whole span plus every segment's
 * dimension path, which GetGraphicsPath, GetRegion and RefreshObj use. With bDraw true it draws on
 * the view. DrawGraph(Graphics) draws the stored points without any view conversion and splits
 * each distance into integer and fraction text. UpdateBorder pads the point bounds according to
 * DimPosition.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Tools;

namespace SelvaTix
{
  [Serializable]
  public class CDimLinears : CDimension
  {
    /// <summary>
    /// Filled by AutoCreateDimText with one distance string per segment; the drawing paths compute
    /// their text again and do not read it.
    /// </summary>
    public ArrayList m_alDimTexts; // The Dimension texts
    public DIM_LOCATION m_DimPosition = default(DIM_LOCATION); // The dimesnion position
    public bool m_bSuppressAnchor = false; // Suppress anchor
    /// <summary>
    /// Set by SetData from the dialog key LINEAR_TEXT_POSITION, despite the field's comment.
    /// </summary>
    public int m_nSuppressAnchor = 1;  // Suppress anchor

    #region Construction

    public CDimLinears()
    {
      m_alDimTexts = new ArrayList();
    }

    public CDimLinears(Hashtable ht)
      : base(ht)
    {
      m_alDimTexts = new ArrayList();

      // The location is also copied into m_htData, so the object's own attribute table keeps it.
      if (ht.Contains("DIM_LOCATION"))
      {
        m_DimPosition = (DIM_LOCATION)(ht["DIM_LOCATION"]);
        m_htData["DIM_LOCATION"] = ht["DIM_LOCATION"];
      }      
    }
    #endregion

    #region Properties

    [Description("Position of the dimension")]
    [Category("Linear dimension")]
    public DIM_LOCATION DimPosition
    {
      get { return m_DimPosition; }
      set { m_DimPosition = value; }
    }

    [Description("Text of dimensions")]
    [Category("Linear dimension")]
    public ArrayList DimTexts
    {
      get { return m_alDimTexts; }
      set { m_alDimTexts = value; }
    }
    #endregion // Properties

    #region Method

    /// <summary>
    /// bPage and nWiden are not used; the result is always the picking path from GetGraph with
    /// bDraw false.
    /// </summary>
    public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
    {
      return GetGraph(theView, false);      

    }

    public override Region GetRegion(IWinForm theView, bool bWiden)
    {
      // bWiden is ignored, and the path is always built the same way.
      return new Region(GetGraphicsPath(theView, true, 1));   
    }
    public override Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
    {
      return new Region(GetGraphicsPath(theView, bPage, nWiden));   
    }
    public override void RefreshObj(CGarveLinView theView)
    {      
      // Invalidates only this dimension's region, and Update makes the repaint happen at once
      // instead of waiting for the message queue.
      theView.Invalidate(GetRegion(theView, true));
      theView.Update();
    }

    public override void UpdateBorder()
    {
      Rectangle rct = Utilities.GetBounder(PointsAL);
      
      // Dimensions on a side get vertical padding and dimensions above or below get horizontal
      // padding. For points (0,0) and (100,0) with TOP, Inflate(40,10) turns the 100x0 rectangle
      // into one at (-40,-10) of size 180x20.
      if(m_DimPosition == DIM_LOCATION.LEFT || m_DimPosition == DIM_LOCATION.RIGHT)
      {
        rct.Inflate(10, 40);
      }
      else if(m_DimPosition == DIM_LOCATION.TOP || m_DimPosition == DIM_LOCATION.BOTTOM)
      {
        rct.Inflate(40, 10);        
      }
      else
      { 
        // Do nothing now 
      }

      BoundingRect = rct;
    }

    private GraphicsPath GetGraph(IWinForm theView, bool bDraw)
    {     
      // Find path
      GraphicsPath gph = new GraphicsPath();
     
      GraphicsPath gphLine = null;
      // The table is cloned so the keys set for each segment below are not written into the shared
      // definition table.
      Hashtable ht = (Hashtable)DlgDimensionDefinition.GetData().Clone();

      PointF[] paLogical = Utilities.ConvertAL2Array(this.PointsAL);

      // With fewer than two points there is no segment, so an empty path is returned.
      if (paLogical.Length < 2)
      {
        return gph;
      }

      // Convert to page coodinate
      if (theView != null)
      {
        theView.World2PagePointF(ref paLogical);
      }

      using (Graphics g = theView.GetGraphics())
      {
        // The view's zoom scale is passed in, so the dimension geometry follows the current zoom.
        Dimension dim = new Dimension(((CGarveLinView)theView).m_fZoomScale);

        if (!bDraw)
        {
          // For picking, the straight span from the first point to the last is added and passed to
          // Utilities.Widen with a 2-wide pen, so a click near the measured line can hit it.
          gph.StartFigure();    // Must start a figure
          gph.AddLine(paLogical[0], paLogical[paLogical.Length - 1]);
          Utilities.Widen(gph, new Pen(Color.Black, (float)(2)));     
          gph.CloseFigure();    // Must close a figure  
        }

        // Draw linear dimension between two points
        for (int i = 1; i < paLogical.Length; i++)
        {
          PointF pt0 = paLogical[i - 1];
          PointF pt1 = paLogical[i];

          // Caculate the distance lenth first
          double dDist = Utilities.DistanceOfTwoPoints(pt0, pt1, true);

          string strInteger = m_strPrefix + dDist;
          string strFraction = "";

          // Fill out the lindard
          ht["DIM_ANCHOR"] = m_strAnchor;
          ht["DIM_COLOR"] = m_DimColor;
          ht["PREFIX"] = m_strPrefix;
          ht["SUFFIX"] = m_strSuffix;
          ht["GRAPHICS"] = g;
          ht["BEGIN_POINT"] = Point.Round(pt0);
          ht["END_POINT"] = Point.Round(pt1);      
          ht["INTEGER"] = strInteger;
          ht["FRACTION"] = strFraction;
          ht["DRAWING"] =bDraw;

          // Highlight,
          if(m_bIsHighlighted)
          {
            ht["DIM_COLOR"] = Color.Pink;
          }

          // or selected the object
          else if(m_bIsSelected)
          {
            ht["DIM_COLOR"] = Color.Red;
          }
          
          // Just for drawing points between linear dimension
          ht["HAS_END_SIDE"] = i == paLogical.Length - 1 ? true : false;

          gphLine = dim.DrawLinearDim(ht);

          // A clone of the segment path is added to the picking path, so the original can be
          // disposed right away.
          if (!bDraw)
          {
            gph.StartFigure();    // Must start a figure
            gph.AddPath((GraphicsPath)gphLine.Clone(), false);
            gph.CloseFigure();    // Must Close a figure here          

            gphLine.Dispose();
          }
        }
      }
      gphLine.Dispose();

      return gph;
    }
    
    public override void DrawGraph(IWinForm theView)
    {
      GetGraph(theView, true);
    }

    /// <summary>
    /// Draw linear dimension with given graphics
    /// </summary>
    /// <param name="g"></param>
    public override void DrawGraph(Graphics g)
    {
      // Get dimension definition
      Hashtable htTable = DlgDimensionDefinition.GetData();
      string strPrefix = (string)htTable["PREFIX"];
      string strSuffix = (string)htTable["SUFFIX"];

      // Get all the points first
      PointF[] paPoints = Utilities.ConvertAL2Array(this.PointsAL);

      if (paPoints.Length < 2)
      {
        return;
      }

      // No zoom scale is passed here, because these points are drawn as stored.
      Dimension dim = new Dimension();

      // Draw linear dimension between two points
      for (int i = 1; i < paPoints.Length; i++)
      {
        PointF pt0 = paPoints[i - 1];
        PointF pt1 = paPoints[i];

        // Caculate the distance lenth first
        double dDist = Utilities.DistanceOfTwoPoints(pt0, pt1, true);

        // The cast truncates, so 12.5 gives "12" after the prefix.
        string strInteger = strPrefix + (int)dDist;
        // The fraction text holds the decimal digits plus the suffix, so a distance of 12.5 with
        // suffix "mm" gives "5mm".
        string strFraction = "" + Math.Round(dDist - (int)dDist, 2);
        // A zero fraction leaves only the suffix, so 12.0 with "mm" gives "12" and "mm"; otherwise
        // Remove(0, 2) strips the leading "0." of the rounded text.
        strFraction = (strFraction == "0" ? "" : strFraction.Remove(0, 2)) + strSuffix;

        // Fill out the lindard
        htTable["GRAPHICS"] = g;
        htTable["BEGIN_POINT"] = Point.Round(pt0);
        htTable["END_POINT"] = Point.Round(pt1);
        htTable["INTEGER"] = strInteger;
        htTable["FRACTION"] = strFraction;
        dim.DrawLinearDim(htTable);
      }
    }

    /// <summary>
    /// Create the dimension text automatically
    /// </summary>
    public void AutoCreateDimText()
    {
      // Every stored entry is unboxed as a Point and then widened to PointF.
      ArrayList alPoints = this.PointsAL;

      if (alPoints.Count < 2)
      {
        return;
      }
      // Old texts are cleared only when there are at least two points, so with fewer points the
      // previous texts stay.
      DimTexts.Clear();
      // Caculate the every side text
      PointF pt0;
      PointF pt1;
      
      string strText = string.Empty;
      for (int i = 1; i < alPoints.Count; i++)
      {
        pt0 = (PointF)((Point)alPoints[i - 1]);
        pt1 = (PointF)((Point)alPoints[i]);

        strText = "" + Utilities.DistanceOfTwoPoints(pt0, pt1, true);
        DimTexts.Add(strText);
      }
    }

    public override void SetData()
    { 
      base.SetData();
     
      Hashtable htData = DlgDimensionDefinition.GetData();

      // Both values are unboxed straight from the dialog table, so both keys must exist with these
      // types.
      m_bSuppressAnchor = (bool)htData["LINEAR_SUPPRESS_ANCHOR"];
      m_nSuppressAnchor = (int)htData["LINEAR_TEXT_POSITION"];
    }

    #endregion Method    
  }  
}
