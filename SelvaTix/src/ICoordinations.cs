/*
 * Declares in-place conversion of integer and float point arrays from world to page coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelvaTix
{
    public interface ICoordinations
    {
        // Coordinations Related Functions
        void World2PagePoint(ref Point[] points);

        void World2PagePointF(ref PointF[] points);
    }

}
