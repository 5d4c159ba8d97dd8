using System.Drawing;
namespace SelvaTix { public partial class CGarveLinView {
public Point World2PagePoint(Point p){throw null;}
public void World2PagePoint(ref Point[] p){throw null;}
public void World2PagePointF(ref PointF[] p){throw null;}
public Rectangle World2PageRect(Rectangle p){throw null;}
}}
