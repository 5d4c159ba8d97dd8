/*
 * Draws a line object as a construction line. Its two endpoints are converted to page coordinates
 * and passed with the view to Utilities.getConstructionLine, and the segment that comes back is
 * drawn with the object's pen color, width and dash style. All three Move overloads only pass
 * through to CLine, and BreakObject gives null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using Tools;

namespace SelvaTix
{
  [Serializable]
  public class CConstructionLine : CLine
  {
    #region Construction

    // Add a default constructor
    public CConstructionLine()
    { }

    // Add a constructor
    public CConstructionLine(Hashtable ht)
      : base(ht)
    {
   
    }
    #endregion // Construction

    #region Methods

    public override DRAW_TYPE GetSystemDrawType()
    {
      return DRAW_TYPE.CONSTRUCTION_LINE;
    }
    public override void DrawGraph(IWinForm theView)
    {
      // When both endpoints are equal, nothing is drawn.
      if (PointBegin == PointEnd)
      {
        return;
      }

      PointF[] p = new PointF[]
      {
        PointBegin,
        PointEnd
      };

      // Convert to page points
      if (theView != null)
      {
        theView.World2PagePointF(ref p);
      }

      // The endpoints are rounded to whole page pixels, and the view is cast to CGarveLinView
      // here; the first two entries of the returned array are the segment drawn below.
      p = Utilities.getConstructionLine((CGarveLinView)theView, Point.Round(p[0]), Point.Round(p[1]));

      // Draw the construction line
      using (Graphics gs = theView.GetGraphics())
      {
        Pen penSelected = new Pen(this.PenColor, this.PenWidth);
        penSelected.DashStyle = this.PenDash;
        gs.DrawLine(penSelected, p[0], p[1]);
      }
    }

    public override void Move(SizeF xy)
    {
      base.Move(xy);
    }

    public override void Move(PointF p0, PointF p1)
    {
      base.Move(p0, p1);
    }

    public override void Move(PointF p)
    {
      base.Move(p);
    }

    /// <summary>
    /// Returns null rather than a table of pieces, so a caller gets nothing to replace this line
    /// with.
    /// </summary>
    public override Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
    {
      return null;
    }
    #endregion // Methods
  }
}
