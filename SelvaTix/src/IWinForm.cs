/*
 * Defines the view services that drawing objects use: a Graphics to draw on, world-to-page
 * conversion of points and rectangles, and the zoom factor that DrawGraph multiplies font sizes
 * by.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace SelvaTix
{
    /// <summary>
    /// Pick-point targets, where NULL (0) marks that none is chosen.
    /// </summary>
    public enum PICK_POINT_FOR
    {
        NULL = 0,
        CONER_11,
        CONER_12,
        POINT_2X,
        POINT_31,
        POINT_32,
        POINT_33
    }

    public interface IWinForm
    {
        // Control Related Functions
        Graphics GetGraphics();

        // Coordinations Related Functions
        Point World2PagePoint(Point point);

        void World2PagePoint(ref Point[] points);

        void World2PagePointF(ref PointF[] points);

        Rectangle World2PageRect(Rectangle rect);

        float GetZoomFactor();
    }

}
