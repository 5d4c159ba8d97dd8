/*
 * A single point shape whose position is the first entry of PointsAL. The constructor takes POINT
 * and COLOR from the attribute table and then calls UpdateBorder. The bounding rectangle, a small
 * square around the rounded position, is used as the picking path, the region and the filled
 * drawing. Reading the position when no point is stored shows a warning through SetStatusInfo and
 * gives Utilities.EmptyPointF.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tools;

using System.Collections;
namespace SelvaTix
{
  [Serializable] // Make this type as a serializable type
  public class CPoint : CVector
  {
    // Add a default constructor
    public CPoint()
    {

    }
    
    // Add a constructor
    public CPoint(Hashtable ht)
      : base(ht)
    {
      // Make sure the attributes table has contained all the key words for point
      if (ht.Contains("POINT"))
      {
        PointPosition = (PointF)ht["POINT"];
      }
      if (ht.Contains("COLOR"))
      {
        PenColor = (Color)ht["COLOR"];
      }

      // Update the border
      UpdateBorder();
    }

    #region Properties

    [Description("Point Position")]
    [Category("Appearance")]
    public PointF PointPosition
    {
      get
      {
        if (PointsAL.Count > 0)
        {
          return (PointF)PointsAL[0]; // Return the point position
        }
        else
        {
          string strError = "PointBegin does not exist";
          // The getter has a side effect: any read on an empty point, including the one in
          // UpdateBorder, shows this warning.
          SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Warning);

          return Utilities.EmptyPointF;
        }
      }
      set
      {
        // The first assignment adds the point and later ones replace entry 0, so PointsAL keeps a
        // single position.
        if (PointsAL.Count == 0)
        {
          PointsAL.Add(value);
        }
        else if (PointsAL.Count > 0)
        {
          // Set the point position
          PointsAL[0] = value; 
        }
        else
        {
          string strError = "Error PointBegin";
          SetStatusInfo(strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    #endregion // Properties

    #region Methods

    public override DRAW_TYPE GetSystemDrawType()
    {
      return DRAW_TYPE.POINT;
    }

    public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
    {
      GraphicsPath gp = new GraphicsPath();
      // Both parameters are ignored; the hit path is just the bounding square.
      gp.AddRectangle(BoundingRect);
      return gp;
    }

    public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
    {
      GraphicsPath gp = new GraphicsPath();
      gp.AddRectangle(BoundingRect);
      return gp;
    }

    public override Region GetRegion(IWinForm theView, bool bWiden)
    {
      Region rgn = new Region(BoundingRect);
      return rgn;
    }

    public override void SetPointPosition(PointF p)
    {
      PointPosition = p;
    }

    public override PointF GetPointPosition()
    {
      return PointPosition;
    }

    public override void SetPointColor(Color c)
    {
      PenColor = c;
    }

    public override Color GetPointColor()
    {      
      return PenColor;
    }

    /// <summary>
    /// Refresh this point
    /// </summary>
    /// <param name="theView"></param>
    public override void RefreshObj(CGarveLinView theView)
    {
      // Call the base class's method
      base.RefreshObj(theView);
    }

    public override void DrawGraph(IWinForm theView)
    {
      // The square is kept in world coordinates and mapped to the page here, while
      // DrawGraph(Graphics) fills the world rectangle as it is.
      Rectangle rct = theView.World2PageRect(BoundingRect);      

      using (Graphics gs = theView.GetGraphics())
      {
        gs.FillRectangle(new SolidBrush(PenColor), rct);
      }
    }

    // Draw the point with online mode
    public override void DrawGraph(Graphics g)
    {
      Rectangle rct = BoundingRect;    
    
      g.FillRectangle(new SolidBrush(PenColor), rct);
    }

    /// <summary>
    /// Update the object's bounding rect.
    /// </summary>
    public override void UpdateBorder()
    {
      // Each edge is rounded on its own. Position (10.4, 5.6) gives xBegin 9, xEnd 11, yBegin 5
      // and yEnd 7, so the rectangle is (9,5) with size 2x2. When the position is empty, the old
      // BoundingRect is kept.
      if (PointPosition != Utilities.EmptyPointF)
      {
        int yBegin = (int)Math.Round(PointPosition.Y - 1);
        int yEnd = (int)Math.Round(PointPosition.Y + 1);
        int xBegin = (int)Math.Round(PointPosition.X - 1);
        int xEnd = (int)Math.Round(PointPosition.X + 1);

        // Composite the boudning rect
        BoundingRect = new Rectangle(xBegin, yBegin,
          Math.Abs(xEnd - xBegin), Math.Abs(yEnd - yBegin));
      }
    }

    #endregion // Methods    
  }
}
