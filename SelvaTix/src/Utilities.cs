/*
 * Static geometry and drawing helpers for a Windows Forms drawing editor. They cover distances and
 * angles, rotation, scaling, mirroring, parallel offsets, chamfer and fillet construction, path
 * length, area, flattening and hit testing, ArrayList conversions, hover highlighting and dialog
 * data handling. Many transform helpers borrow a Graphics, translate and rotate it so a line
 * becomes the local X axis, and map points into that frame through the private TransformPoints.
 * They edit coordinates there, map them back and call ResetTransform, which discards any transform
 * the caller had set. Lengths shown to the user are divided by the unit from MainForm's global
 * settings, and problems are reported through MainForm's status info.
 */
using Tools;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Drawing2D;
namespace SelvaTix
{
    /// <summary>
    /// Summary description for Utilities.
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// Sentinel that the helpers below use for "no point". It differs from Point.Empty, which
        /// is (0,0) and which the IsEmpty checks in this class also treat as missing.
        /// </summary>
        public static Point EmptyPoint = new Point(-1234, -1234);
        /// <summary>
        /// PointF form of the same sentinel. CenterOfRectangle and getPairLine return it, and
        /// GetArchDirection and several Debug.Asserts compare against it.
        /// </summary>
        public static PointF EmptyPointF = new PointF(-1234f, -1234f);
        /// <summary>
        /// Multiply degrees by this to get the radians that System.Math's trig functions take;
        /// GRAD_TO_DEGREE turns Atan and Atan2 results back into degrees.
        /// </summary>
        public const double DEGREE_TO_GRAD = (System.Math.PI / 180);
        public const  double GRAD_TO_DEGREE = (180 / System.Math.PI);

        public Utilities()
        {
        }


        /// <summary>
        /// Width 0 makes GDI+ draw a one-pixel line whatever the Graphics transform. The pen is one
        /// static instance handed out through SignPen, so every caller shares it and none should
        /// dispose or restyle it.
        /// </summary>
        static Pen m_SignPen = new Pen(Color.Blue, 0);
        public static Pen SignPen
        {
            get
            {
                return m_SignPen;
            }
        }

        #region Math Util 

        /// <summary>
        /// Format
        /// </summary>
        /// <param name="no">the value to be formated out</param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static String FormatNumber(double no, String unit)
        {
            // Picks a magnitude band, divides by that band's power of 1000, rounds to two decimals
            // and appends a suffix: none below 1000 (negative values land here too), then K, M, B
            // and T. 1000000000000000 or more gets the unscaled number plus " Too Large". Example:
            // 1234567 is divided by 1000000, rounded to 1.23 and returned as "1.23 M"; 999.996
            // rounds to 1000 yet keeps the empty suffix, "1000 ".
            String strTemp = "";
            if (no < 1000)
            {
                no = System.Math.Round(no, 2);
                strTemp = no.ToString() + " ";
            }
            else if (no > 999 && no < 1000000)// 1M
            {
                no /= 1000;
                no = System.Math.Round(no, 2);
                strTemp = no.ToString() + " K";
            }
            else if (no > 999999 && no < 1000000000)//1B
            {
                no /= 1000000;
                no = System.Math.Round(no, 2);
                strTemp = no.ToString() + " M";
            }
            else if (no > 999999999 && no < 1000000000000)// 1T
            {
                no /= 1000000000;
                no = System.Math.Round(no, 2);
                strTemp = no.ToString() + " B";
            }
            else if (no > 999999999999 && no < 1000000000000000)// 1E
            {
                no /= 1000000000000;
                no = System.Math.Round(no, 2);
                strTemp = no.ToString() + " T";
            }
            else
            {
                strTemp = no.ToString() + " Too Large";
            }

            return strTemp;
        }

        #endregion Math Util


        #region Points Util

        /// <summary>
        /// Get the distance of two points
        /// </summary>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        /// <returns></returns>
        public static double DistanceOfTwoPoints(PointF pt0, PointF pt1, Boolean bUnit)
        {
            // Euclidean distance, divided by the global unit when bUnit is set, then rounded to
            // two decimals, so callers that sum many short segments add up rounded values.
            // Example: (0,0) to (3,4) gives 5, or 0.5 with bUnit and a unit of 10.
            if (pt0 == pt1)
                return 0;
            double dis = System.Math.Sqrt(System.Math.Pow((pt1.X - pt0.X), 2) +
                System.Math.Pow((pt1.Y - pt0.Y), 2));
            if (bUnit)// actual dis
                dis = dis / MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
            return System.Math.Round(dis, 2);
        }

        /// <summary>
        /// Returns true if the specified point is near the draggable point, else return false.
        /// </summary>
        /// <param name="pt">The point to be checked</param>
        /// <param name="al"></param>
        /// <returns></returns>
        public static Boolean PointOnEnding(PointF pt, ArrayList al)
        {
            // True when pt is no farther from the first point of al than from the last, with ties
            // going to the first. al must hold at least one Point or PointF, or pts[0] is out of
            // range.
            PointF[] pts = ConvertAL2Array(al);
            double dis0 = DistanceOfTwoPoints(pt, pts[0], false);
            double dis1 = DistanceOfTwoPoints(pt, pts[pts.Length - 1], false);
            return dis0 <= dis1;
        }

        public static PointF CenterOfTwoPoints(PointF pt0, PointF pt1)
        {
            float x = (pt1.X + pt0.X) / 2;
            float y = (pt1.Y + pt0.Y) / 2;
            return new PointF(x, y);
        }

        public static PointF CenterOfRectangle(RectangleF rect)
        {
            // A RectangleF.Empty input yields the EmptyPointF sentinel rather than (0,0); any
            // other rectangle, even a zero-sized one away from the origin, gets its midpoint.
            PointF pt = EmptyPointF;
            if (rect != RectangleF.Empty)
            {
                pt.X = rect.X + rect.Width / 2;
                pt.Y = rect.Y + rect.Height / 2;
            }
            return pt;
        }

        public static double AngleOfPoints(PointF pt0, PointF pt1)
        {
            // Returns -999.99 as a "no angle" value when the points coincide or pt1 is (0,0),
            // which IsEmpty counts as empty. Otherwise Atan of the slope gives degrees in -90..90
            // with Y pointing down, so positive means clockwise on screen, and opposite directions
            // give the same value: (0,0) to (10,10) and (0,0) to (-10,-10) both give 45. A
            // vertical pair divides by zero, giving an infinite slope and so ±90.
            if (pt1.IsEmpty || pt0 == pt1)
                return -999.99;

            //arc tan   x->right          y->down
            double angle = System.Math.Atan((pt1.Y - pt0.Y) * 1.0 / ((pt1.X - pt0.X) * 1.0)) * GRAD_TO_DEGREE;
            return angle;
        }

        public static double AngleOfPoints2(PointF pt0, PointF pt1)
        {
            // Same -999.99 result for coincident points or a pt1 at (0,0). Here Atan2 keeps the
            // quadrant and negative results are raised by 360, so the range is 0 up to 360 and
            // angles grow clockwise on screen. Example: (0,0) to (0,-10), straight up on screen,
            // gives Atan2 of -90, returned as 270.
            if (pt1.IsEmpty || pt0 == pt1)
                return -999.99;            //arc tan   x->right          y->down
            double angle = System.Math.Atan2((pt1.Y - pt0.Y) * 1.0, (pt1.X - pt0.X) * 1.0) * GRAD_TO_DEGREE;

            if (angle < 0)
            {
                angle += 360;
            }
            return angle;
        }

        public static double ObjectLength(CGraph st)
        {
            // A circle's path never reaches its stored second point: its length is 2πr.
            if (st is CCircle)
                return Math.Round(2 * Math.PI * ((CCircle)st).Radius / MainForm.m_MainFoorm.GetGlobalSettings().GetUnit(), 2);
            // Non-circle objects: the path is cut by GetPathDetailPoints into runs between the
            // stored points in PointsAL. The unit-converted, step-rounded lengths of every run
            // piece are summed, and the total is not rounded again. Flattened points after the
            // last stored point that gets matched belong to no run and add nothing.
            System.Drawing.Drawing2D.GraphicsPath gp = st.GetGraphicsPath(null, false);
            ArrayList al = Utilities.GetPathDetailPoints(gp, st.PointsAL, -1);
            double dis = 0;
            ArrayList alp;
            PointF pt0, pt1;
            for (int i = 0; i < al.Count; i++)
            {
                alp = (ArrayList)al[i];
                for (int j = 1; j < alp.Count; j++)
                {
                    pt0 = (PointF)alp[j - 1];
                    pt1 = (PointF)alp[j];
                    dis += Utilities.DistanceOfTwoPoints(pt0, pt1, true);
                }
            }
            return dis;
        }

        /// <summary>
        /// Polyline length in user units. Each consecutive pair goes through DistanceOfTwoPoints
        /// with bUnit set, so each step is rounded before it is added; fewer than two points give
        /// 0.
        /// </summary>
        public static double ObjectLength(PointF[] pts)
        {
            PointF pt0, pt1;
            double dis = 0;
            for (int j = 1; j < pts.Length; j++)
            {
                pt0 = pts[j - 1];
                pt1 = pts[j];

                dis += Utilities.DistanceOfTwoPoints(pt0, pt1, true);
            }
            return dis;
        }

        /// <summary>
        /// The area inside the object's outline, in square drawing units: each figure of the
        /// flattened path, closed back to its start, by the shoelace formula.
        /// </summary>
        public static String ObjectArea(CGraph st)
        {
            // Example: a 10 by 10 square from (0,0) gives cross terms 0, 100, 100 and 0, a sum of
            // 200 and an area of 100. With a unit of 10 the result is FormatNumber(1), "1 ". A
            // null path, or one with 2 or fewer points, gives "0 ".
            GraphicsPath gp = st.GetGraphicsPath(null, false);
            double dArea = 0;
            if (gp != null && gp.PointCount > 2)
            {
                // Flatten turns curves into line points so the shoelace sum over vertices
                // approximates a curved outline; it changes gp itself.
                gp.Flatten();
                PointF[] pts = gp.PathPoints;
                byte[] types = gp.PathTypes;
                double dFigure = 0;
                int nStart = 0;
                for (int i = 0; i < pts.Length; i++)
                {
                    // A point ends its figure when it is the last point or when the next point's
                    // type masked with 0x07 is 0, the GDI+ marker for the start of a new figure.
                    // That last point is then paired with the figure's first point, closing the
                    // polygon.
                    bool bLast = i + 1 == pts.Length || (types[i + 1] & 0x07) == 0;
                    PointF ptNext = bLast ? pts[nStart] : pts[i + 1];
                    dFigure += pts[i].X * (double)ptNext.Y - ptNext.X * (double)pts[i].Y;
                    if (bLast)
                    {
                        // Each figure's absolute value is added, so a second figure drawn as a
                        // hole adds to the total rather than subtracting from it.
                        dArea += Math.Abs(dFigure) / 2;
                        dFigure = 0;
                        nStart = i + 1;
                    }
                }
            }
            // Dividing by the squared unit turns square drawing units into square user units.
            double dUnit = MainForm.m_MainFoorm.GetGlobalSettings().GetUnit();
            return FormatNumber(dArea / (dUnit * dUnit), null);
        }

        /// <summary>
        /// Graphics.TransformPoints worked out from the graphics' world transform and page scale,
        /// because Mono's libgdiplus does not implement GdipTransformPoints.
        /// </summary>
        private static void TransformPoints(Graphics g, CoordinateSpace destSpace, CoordinateSpace srcSpace, PointF[] pts)
        {
            // Builds the source-to-device matrix and appends the inverse of destination-to-device,
            // giving one source-to-destination matrix; equal spaces cancel to identity. Example:
            // with pixel page units and a world transform that translates by (10,20), mapping from
            // Page to World turns the page point (15,25) into (5,5).
            Matrix m = SpaceToDevice(g, srcSpace);
            Matrix toDest = SpaceToDevice(g, destSpace);
            toDest.Invert();
            m.Multiply(toDest, MatrixOrder.Append);
            m.TransformPoints(pts);
        }

        private static Matrix SpaceToDevice(Graphics g, CoordinateSpace space)
        {
            // World starts from g.Transform, which GDI+ hands out as a copy, so the Invert and
            // Multiply in TransformPoints leave the Graphics untouched; Page and Device start from
            // identity. Page units other than the four listed, such as Pixel, keep only PageScale.
            // Only DpiX is read, so both axes get the same factor. Example: Inch units at
            // PageScale 2 on a 96 dpi surface scale by 192.
            Matrix m = space == CoordinateSpace.World ? g.Transform : new Matrix();
            if (space != CoordinateSpace.Device)
            {
                float fScale = g.PageScale;
                switch (g.PageUnit)
                {
                    case GraphicsUnit.Point: fScale *= g.DpiX / 72f; break;
                    case GraphicsUnit.Inch: fScale *= g.DpiX; break;
                    case GraphicsUnit.Document: fScale *= g.DpiX / 300f; break;
                    case GraphicsUnit.Millimeter: fScale *= g.DpiX / 25.4f; break;
                }
                // Append puts the page scale after the world transform, the order in which GDI+
                // maps world to page to device.
                m.Scale(fScale, fScale, MatrixOrder.Append);
            }
            return m;
        }

        /// <summary>
        /// GraphicsPath.Widen worked out here, because Mono's libgdiplus does not implement
        /// GdipWidenPath: the path becomes the area the pen covers, a band of the pen's width along
        /// each segment of its flattened figures. The band is at least 2 pixels wide: libgdiplus'
        /// IsVisible misses the pixels of a band 1 pixel wide along a vertical segment.
        /// </summary>
        public static void Widen(GraphicsPath path, Pen pen)
        {
            // An empty path stays empty, as with GDI+ (PathPoints throws on it).
            if (path.PointCount == 0)
                return;
            // The path is cloned and flattened so curves become short segments. The original
            // object is then reset and refilled with one band per segment, so callers holding it
            // see the widened shape. Winding fill lets overlapping bands count as one covered area
            // for IsVisible and FillPath, instead of cancelling where an even number of bands
            // overlap as alternate fill would.
            GraphicsPath flat = (GraphicsPath)path.Clone();
            flat.Flatten();
            PointF[] pts = flat.PathPoints;
            byte[] types = flat.PathTypes;
            // Half the band width, at least 1: a 1-pixel and a 2-pixel pen both reach 1 unit
            // either side of each segment, while a 6-pixel pen reaches 3.
            float fHalf = Math.Max(pen.Width, 2f) / 2f;
            path.Reset();
            path.FillMode = FillMode.Winding;
            int nStart = 0;
            for (int i = 0; i < pts.Length; i++)
            {
                // Same figure-end test as in ObjectArea. Bands are only built between points of
                // one figure, so none spans the jump from one figure to the next.
                bool bLast = i + 1 == pts.Length || (types[i + 1] & 0x07) == 0;
                if (i > nStart)
                    AddBand(path, pts[i - 1], pts[i], fHalf);
                if (bLast)
                {
                    // 0x80 is the close-subpath flag on a figure's last point. For a closed figure
                    // with at least two points, the closing segment back to the first point also
                    // gets a band.
                    if ((types[i] & 0x80) != 0 && i > nStart)
                        AddBand(path, pts[i], pts[nStart], fHalf);
                    nStart = i + 1;
                }
            }
            flat.Dispose();
        }

        /// <summary>
        /// Builds a rectangle around the segment, extended fHalf past each end, from the normal
        /// (nx, ny) and direction (ex, ey), both unit vectors scaled to fHalf. Example: (0,0) to
        /// (10,0) with fHalf 1 gives corners (-1,1), (11,1), (11,-1) and (-1,-1).
        /// </summary>
        private static void AddBand(GraphicsPath path, PointF p0, PointF p1, float fHalf)
        {
            float dx = p1.X - p0.X, dy = p1.Y - p0.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            // A zero-length segment has no direction, so it gets a circle of radius fHalf instead
            // and a lone point still covers some area.
            if (len == 0)
            {
                path.AddEllipse(p0.X - fHalf, p0.Y - fHalf, 2 * fHalf, 2 * fHalf);
                return;
            }
            float nx = -dy / len * fHalf, ny = dx / len * fHalf;
            float ex = dx / len * fHalf, ey = dy / len * fHalf;
            path.AddPolygon(new PointF[] {
                new PointF(p0.X + nx - ex, p0.Y + ny - ey), new PointF(p1.X + nx + ex, p1.Y + ny + ey),
                new PointF(p1.X - nx + ex, p1.Y - ny + ey), new PointF(p0.X - nx - ex, p0.Y - ny - ey) });
        }

        /// <summary>
        /// Moves g so that pt0 is the origin and the line to pt1 is the X axis, maps pt into that
        /// frame and reads its Y as the signed perpendicular distance. Zeroing Y and mapping back
        /// gives the foot point on the line, returned through outPt rounded to integers. Example:
        /// pt0 (10,10), pt1 (20,10) and pt (15,13) return 3 with outPt (15,10).
        /// </summary>
        public static double DistancePointToLine(Graphics g, Point pt, Point pt0, Point pt1, out Point outPt)
        {
            outPt = EmptyPoint;

            // Any point at (0,0), pt equal to either end, or equal ends return 0 with outPt left
            // as EmptyPoint. Callers that compare the result against a threshold therefore count
            // these cases as near.
            if (pt.IsEmpty || pt0.IsEmpty || pt1.IsEmpty
                || pt == pt0 || pt == pt1 || pt0 == pt1)
                return -0;

            g.TranslateTransform(pt0.X, pt0.Y);
            // AngleOfPoints reduces the direction to -90..90, so when pt1 lies left of pt0 the
            // frame's X axis points away from pt1. The foot point is still on the same line, but
            // the sign of the distance is reversed.
            float fAngle = (float)AngleOfPoints(pt0, pt1);
            g.RotateTransform(fAngle);
            PointF[] pts = { (PointF)pt, };
            TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Page, pts);

            float fDistance = pts[0].Y;
            pts[0].Y = 0f;
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            // ResetTransform leaves g with the identity transform, not the one it had on entry.
            g.ResetTransform();
            outPt = Point.Round(pts[0]);
            return fDistance;
        }

        public static PointF PerpendicularPointWithDistance(Graphics g,
            PointF pt0, PointF pt1, PointF pt2, float fDistance)
        {
            // Returns the point fDistance away from pt0 at right angles to the direction from pt1
            // to pt2. A positive fDistance goes to the right of that direction as seen on screen.
            // The translation is added to g's current transform, and ResetTransform clears it at
            // the end.
            g.TranslateTransform(pt0.X, pt0.Y);
            float fAngle = (float)AngleOfPoints(pt1, pt2);

            // AngleOfPoints cannot tell opposite directions apart, so the sign is reversed when
            // pt2 lies left of pt1. Example: pt0 (5,5), pt1 (0,0) and distance 3 give (5,8) for
            // pt2 (10,0), but (5,2) for pt2 (-10,0).
            if (pt2.X < pt1.X)
            {
                fDistance *= -1;
            }
            g.RotateTransform(fAngle);

            PointF ptNew = new PointF(0, fDistance);
            PointF[] pts = { ptNew, };
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            g.ResetTransform();
            return pts[0];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="list array"></param>
        /// <param name="center pt"></param>
        /// <param name="">angle</param>
        public static ArrayList RotatePoints(Graphics g, ArrayList al, PointF pt, float angle)
        {
            // Save the graphics state.
            GraphicsContainer state = g.BeginContainer();
            try
            {
                // BeginContainer saved g's state, so the finally block's EndContainer undoes the
                // transforms here whatever happens. The first mapping reads each point as device
                // coordinates into the frame centred on pt and turned by -angle; the extra
                // RotateTransform then cancels the rotation, leaving only the translation. Mapping
                // back therefore gives each point rotated by angle about pt in RotateTransform's
                // sense, clockwise on screen in pixel units. al is cleared and refilled, so the
                // same list object is returned.
                PointF[] pts = ConvertAL2Array(al);
                g.TranslateTransform(pt.X, pt.Y);
                g.RotateTransform(-angle);
                TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Device, pts);
                g.RotateTransform(angle);
                TransformPoints(g, CoordinateSpace.Device, CoordinateSpace.World, pts);
                g.ResetTransform();
                al.Clear();
                for (int i = 0; i < pts.Length; i++)
                {
                    al.Add(pts[i]);
                }
            }
            catch (Exception e)
            {
                // An exception from the transforms is shown on the status bar; it happens before
                // al.Clear, so al keeps its old points.
                MainForm.m_MainFoorm.SetStatusInfo(e.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                g.EndContainer(state);
            }
            return al;
        }

        /// <summary>
        /// rotate the points around pt by the angle
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="pt">center point</param>
        /// <param name="angle"></param>
        public static void RotatePoints(ref PointF[] pts, PointF pt, float angle)
        {
            // Rotates each point about pt in polar form: the distance and Atan2 angle from the
            // centre, reduced by angle, then back through cos and sin. With Y down, a positive
            // angle turns points counterclockwise on screen. Example: centre (0,0), point (10,0)
            // and angle 90 give (0,-10), straight up on screen. Each radius goes through
            // DistanceOfTwoPoints, so it is rounded to two decimals.
            PointF ptTemp;
            double dAngle, x, y, dis;
            for (int i = 0; i < pts.Length; i++)
            {
                ptTemp = pts[i];
                dis = DistanceOfTwoPoints(ptTemp, pt, false);
                // The Atan2 based angle from the centre toward each point keeps the quadrant; a
                // point equal to the centre has a 0 distance and stays on the centre.
                dAngle = AngleOfPoints2(pt, ptTemp) - angle;
                x = dis * System.Math.Cos(dAngle * DEGREE_TO_GRAD) + pt.X;
                y = dis * System.Math.Sin(dAngle * DEGREE_TO_GRAD) + pt.Y;
                pts[i].X = (float)x;
                pts[i].Y = (float)y;
            }
        }

        /// <summary>
        /// borderRect
        /// </summary>
        /// <param name="theDoc"></param>
        public static Rectangle GetWholeBounder(CGarveLinDoc theDoc)
        {
            // Union of the bounding rectangles of the document's objects, skipping the one
            // carrying the drawing-frame name; the first object taken seeds the result. With no
            // objects at all, a status message is shown and Rectangle.Empty is returned; if the
            // frame is the only object, Rectangle.Empty comes back without a message.
            if (theDoc.GraphsAL.Count < 1)
            {
                String strTemp = "No graphic object existed";
                MainForm.m_MainFoorm.SetStatusInfo(strTemp, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return Rectangle.Empty;
            }
            Rectangle rt = Rectangle.Empty;
            Rectangle rtUnion;
            CGraph st;
            for (int i = 0; i < theDoc.GraphsAL.Count; i++)
            {
                st = (CGraph)theDoc.GraphsAL[i];
                if (st.ObjectName.Equals("SELVATIX-CANVAS-PAPER-DRAWING-FRAME"))
                {
                    continue;
                }
                rtUnion = st.BoundingRect;

                if (rt == Rectangle.Empty)
                {
                    rt = rtUnion;
                    continue;
                }

                // The Contains test only skips a Union that would return the same rectangle
                // anyway.
                if (!rt.Contains(rtUnion))
                {
                    rt = Rectangle.Union(rt, rtUnion);
                }
            }

            return rt;
        }

        /// <summary>
        /// Keeps one Point per distinct X (horizontal) or per distinct Y (vertical), the first one
        /// met, in a Hashtable keyed by that value. It returns them by ascending X, or by
        /// descending Y. Example, horizontal: (5,1), (2,3), (5,9) give (2,3), (5,1). Items must be
        /// boxed Point; a PointF item fails the cast.
        /// </summary>
        public static ArrayList ReorderList(ArrayList al, Boolean bIsHorizontal)
        {
            Hashtable ht = new Hashtable();

            Point pt;
            ArrayList alKey = new ArrayList();
            ArrayList alSorted = new ArrayList();
            if (bIsHorizontal)
            {
                IEnumerator it = al.GetEnumerator();
                while (it.MoveNext())
                {
                    pt = (Point)it.Current;
                    if (!ht.Contains(pt.X))
                    {
                        ht.Add(pt.X, pt);

                        alKey.Add(pt.X);
                    }
                }

                alKey.Sort();
                for (int i = 0; i < alKey.Count; i++)
                {
                    Int32 iKey = (Int32)alKey[i];
                    alSorted.Add(ht[iKey]);
                }
            }
            else
            {
                IEnumerator it = al.GetEnumerator();
                while (it.MoveNext())
                {
                    pt = (Point)it.Current;
                    if (!ht.Contains(pt.Y))
                    {
                        ht.Add(pt.Y, pt);

                        alKey.Add(pt.Y);
                    }
                }
                alKey.Sort();
                for (int i = alKey.Count - 1; i >= 0; i--)
                {
                    Int32 iKey = (Int32)alKey[i];
                    alSorted.Add(ht[iKey]);
                }
            }

            return alSorted;
        }

        /// <summary>
        /// Sorts Points by ascending X. Unlike the overload above it does not skip repeated values:
        /// Hashtable.Add throws ArgumentException on a second point with an X already seen.
        /// </summary>
        public static ArrayList ReorderList(ArrayList al, double angle)
        {
            Hashtable ht = new Hashtable();

            Point pt;
            ArrayList alKey = new ArrayList();
            ArrayList alSorted = new ArrayList();

            IEnumerator it = al.GetEnumerator();
            while (it.MoveNext())
            {
                pt = (Point)it.Current;
                ht.Add(pt.X, pt);
                alKey.Add(pt.X);
            }

            alKey.Sort();
            for (int i = 0; i < alKey.Count; i++)
            {
                Int32 iKey = (Int32)alKey[i];
                alSorted.Add(ht[iKey]);
            }
            return alSorted;
        }

        /// <summary>
        /// Smallest box around PointF items, with the first point seeding the minima and maxima;
        /// fewer than two items give Rectangle.Empty. X, Y, Width and Height are rounded
        /// separately, so Right can fall short of the largest X. Example: (0.4,0.4) and (10.6,5.5)
        /// give X 0, Y 0, Width 10 and Height 5, so Right is 10.
        /// </summary>
        public static Rectangle GetBounder(ArrayList al)
        {
            if (al.Count < 2)
                return Rectangle.Empty;
            float minX = 0, minY = 0, maxX = 0, maxY = 0;
            PointF pt;
            for (int i = 0; i < al.Count; i++)
            {
                pt = (PointF)al[i];
                if (i == 0)
                {
                    minX = pt.X;
                    minY = pt.Y;
                    maxX = pt.X;
                    maxY = pt.Y;
                    continue;
                }
                minX = System.Math.Min(minX, pt.X);
                minY = System.Math.Min(minY, pt.Y);
                maxX = System.Math.Max(maxX, pt.X);
                maxY = System.Math.Max(maxY, pt.Y);
            }
            Rectangle rect = Rectangle.Empty;
            rect.X = (int)System.Math.Round(minX);
            rect.Y = (int)System.Math.Round(minY);
            rect.Width = (int)System.Math.Round(maxX - minX);
            rect.Height = (int)System.Math.Round(maxY - minY);
            return rect;
        }

        /// <summary>
        /// Float version of the same scan with no rounding; fewer than two points give
        /// RectangleF.Empty.
        /// </summary>
        public static RectangleF GetBounder(PointF[] pts)
        {
            if (pts.Length < 2)
                return RectangleF.Empty;
            float minX = 0, minY = 0, maxX = 0, maxY = 0;
            PointF pt;
            for (int i = 0; i < pts.Length; i++)
            {
                pt = pts[i];
                if (i == 0)
                {
                    minX = pt.X;
                    minY = pt.Y;
                    maxX = pt.X;
                    maxY = pt.Y;
                    continue;
                }
                minX = System.Math.Min(minX, pt.X);
                minY = System.Math.Min(minY, pt.Y);
                maxX = System.Math.Max(maxX, pt.X);
                maxY = System.Math.Max(maxY, pt.Y);
            }
            RectangleF rect = System.Drawing.RectangleF.Empty;
            rect.X = minX;
            rect.Y = minY;
            rect.Width = maxX - minX;
            rect.Height = maxY - minY;
            return rect;
        }

        /// <summary>
        /// the four vertexes of the Rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Point[] GetRectangleVertex(Rectangle rect)
        {
            // Corners in the order top-left, top-right, bottom-right, bottom-left, which runs
            // clockwise on screen because Y grows downward.
            Point[] pts = new Point[4];
            pts[0] = rect.Location;
            pts[1] = new Point(rect.Right, rect.Top);
            pts[2] = new Point(rect.Right, rect.Bottom);
            pts[3] = new Point(rect.Left, rect.Bottom);
            return pts;
        }

        /// <summary>
        /// the four vertexes of the RectangleF
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static PointF[] GetRectangleFVertex(RectangleF rect)
        {
            // Same corner order as GetRectangleVertex, for float rectangles;
            // ConvertRectangleF2Array builds this order too.
            PointF[] pts = new PointF[4];
            pts[0] = rect.Location;
            pts[1] = new PointF(rect.Right, rect.Top);
            pts[2] = new PointF(rect.Right, rect.Bottom);
            pts[3] = new PointF(rect.Left, rect.Bottom);
            return pts;
        }

        /// <summary>
        /// return the position array of the top buttom left right and the center, to help the selectiong of 
        /// which arc or circle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static ArrayList GetCircleSelectionSignPosition(Rectangle rect)
        {
            // Returns five PointF marks, in order: top middle, right middle, bottom middle, left
            // middle and centre. Halves use integer division, so a width of 11 puts the middle
            // marks 5 in from the left. An empty rectangle returns null, not a list.
            if (rect == Rectangle.Empty)
                return null;

            Point pt = rect.Location;
            int halfWidth = rect.Width / 2;
            int halfHeight = rect.Height / 2;
            //The shape looks like:
            //		0 0 0
            //		0 0 0
            //		0 0 0
            PointF[] pts = { pt, pt, pt, pt, pt };
            pts[0].X += halfWidth;
            pts[1].X += rect.Width;
            pts[1].Y += halfHeight;
            pts[2].X += halfWidth;
            pts[2].Y += rect.Height;
            pts[3].Y += halfHeight;

            pts[4].X += halfWidth;
            pts[4].Y += halfHeight;
            return ConvertArray2AL(pts);
        }

        /// <summary>
        /// return the position array of the top buttom left right and the center, to help the selectiong of 
        /// which arc or circle
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public static ArrayList GetEllipseSelectionSignPosition(ArrayList al)
        {
            // Needs at least ten PointF items. Items 0, 3, 6 and 9 become the four marks, each
            // rounded to whole pixels, and the centre mark is the rounded midpoint of items 0 and
            // 6. Example: item 0 at (10,5) and item 6 at (30,25) put the centre at (20,15).
            PointF[] arr = { EmptyPointF, EmptyPointF, EmptyPointF, EmptyPointF, EmptyPointF };
            arr[0] = Point.Round((PointF)al[0]);
            arr[1] = Point.Round((PointF)al[3]);
            arr[2] = Point.Round((PointF)al[6]);
            arr[3] = Point.Round((PointF)al[9]);
            int x = (int)System.Math.Round((((PointF)al[0]).X + ((PointF)al[6]).X) / 2.0);
            int y = (int)System.Math.Round((((PointF)al[0]).Y + ((PointF)al[6]).Y) / 2.0);
            arr[4] = new Point(x, y);
            return ConvertArray2AL(arr);
        }

        /// <summary>
        /// ArrayList items may be Point or PointF
        /// </summary>
        /// <param name="al"></param>
        /// <returns></returns>
        public static PointF[] ConvertAL2Array(ArrayList al)
        {
            // Accepts boxed Point or PointF items; any other item leaves (0,0) in its slot. A null
            // list gives null rather than an empty array.
            if (al == null)
                return null;
            PointF[] pts = new PointF[al.Count];
            for (int i = 0; i < al.Count; i++)
            {
                if (al[i] is Point)
                {
                    pts[i] = (Point)al[i];
                }
                else if (al[i] is PointF)
                {
                    pts[i] = (PointF)al[i];
                }
            }
            return pts;
        }

        /// <summary>
        /// Boxes each PointF into a new list and leaves the array unchanged.
        /// </summary>
        public static ArrayList ConvertArray2AL(PointF[] pts)
        {
            ArrayList al = new ArrayList();
            for (int i = 0; i < pts.Length; i++)
            {
                al.Add(pts[i]);
            }
            return al;
        }

        public static PointF[] ConvertRectangleF2Array(RectangleF rect)
        {
            ArrayList alPts = new ArrayList();
            alPts.Add(rect.Location);
            alPts.Add(new PointF(rect.X + rect.Width, rect.Y));
            alPts.Add(new PointF(rect.X + rect.Width, rect.Y + rect.Height));
            alPts.Add(new PointF(rect.X, rect.Y + rect.Height));
            return ConvertAL2Array(alPts);
        }

        #endregion Points Util


        #region Draw Type Util

        /// <summary>
        /// HATCH_TYPE
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static HATCH_TYPE DrawType2HatchType(DRAW_TYPE dt)
        {
            // Maps draw types to hatch types one by one. Both diamond draw types share
            // HT_DIAMONDPOINT, and any draw type not listed returns 0 cast to HATCH_TYPE.
            HATCH_TYPE ht = 0;
            if (dt == DRAW_TYPE.DT_SEPCTRUM)
            {
                ht = HATCH_TYPE.HT_SEPCTRUM;
            }
            else if (dt == DRAW_TYPE.DT_ALTERNATELY)
            {
                ht = HATCH_TYPE.HT_ALTERNATELY;
            }
            else if (dt == DRAW_TYPE.DT_MATCHBUDGEN)
            {
                ht = HATCH_TYPE.HT_MATCHBUDGEN;
            }
            else if (dt == DRAW_TYPE.DT_FIREWORKS)
            {
                ht = HATCH_TYPE.HT_FIREWORKS;
            }
            else if (dt == DRAW_TYPE.DT_DIAMOND_POINTABLE || dt == DRAW_TYPE.DT_DIAMOND_UNPOINTABLE)
            {
                ht = HATCH_TYPE.HT_DIAMONDPOINT;
            }
            else if (dt == DRAW_TYPE.RECTANGLE)
            {
                ht = HATCH_TYPE.RECTANGLE;
            }
            else if (dt == DRAW_TYPE.DT_TRIANGLE)
            {
                ht = HATCH_TYPE.HT_TRIANGLE;
            }
            return ht;
        }

        #endregion Draw Type Util



        /// <summary>
        /// Clips the infinite line through pt0 and pt1 to the view. The view's _getIntersection is
        /// asked for the crossing with the top edge of the client rectangle, then with the bottom
        /// edge, and the two are returned in that order.
        /// </summary>
        public static PointF[] getConstructionLine(CGarveLinView theView, Point pt0, Point pt1)
        {
            Debug.Assert(pt0 != pt1);

            Rectangle rect = theView.ClientRectangle;
            Point p0 = rect.Location;
            Point p1 = new Point(rect.X + rect.Width, rect.Y);
            Point p2 = new Point(rect.X + rect.Width, rect.Y + rect.Height);
            Point p3 = new Point(rect.X, rect.Y + rect.Height);

            Point ptTemp0 = theView._getIntersection(pt0, pt1, p0, p1);
            Point ptTemp1 = theView._getIntersection(pt0, pt1, p2, p3);

            PointF[] pts = { ptTemp0, ptTemp1 };
            return pts;
        }

        /// <summary>
        /// Starts at pt0 and runs through pt1 to the top-edge crossing when pt1 lies above pt0 on
        /// screen (smaller Y); otherwise it runs to the bottom-edge crossing. Example: pt0 (50,100)
        /// and pt1 (60,40) give a ray ending on the top edge.
        /// </summary>
        public static PointF[] getRay(CGarveLinView theView, Point pt0, Point pt1)
        {
            Debug.Assert(pt0 != pt1);

            PointF[] pts = getConstructionLine(theView, pt0, pt1);
            PointF p0 = pts[0];
            PointF p1 = pts[1];
            pts[0] = pt0;
            if (pt0.Y > pt1.Y)
            {
                pts[1] = p0;
            }
            else
            {
                pts[1] = p1;
            }
            return pts;
        }

        /// <summary>
        /// Parallel copy of pt0-pt1, shifted dist to the right of the direction pt0 to pt1 as seen
        /// on screen; a negative dist shifts it left. The angle is taken from the points rounded to
        /// whole pixels. Example: (10,10) to (30,10) with dist 5 gives (10,15) and (30,15). Equal
        /// points return a one-element array holding EmptyPointF, so callers check the length or
        /// that value.
        /// </summary>
        public static PointF[] getPairLine(CGarveLinView theView, PointF pt0, PointF pt1, float dist)
        {
            // to determine the angle
            if (pt0 == pt1)
            {
                PointF[] p = { EmptyPointF };
                return p;
            }
            float angle = (float)AngleOfPoints2(Point.Round(pt0), Point.Round(pt1));
            PointF[] pts = { pt0, pt1 };
            // ready to do the transform
            using (Graphics g = theView.CreateGraphics())
            {
                g.TranslateTransform(pt0.X, pt0.Y);
                g.RotateTransform(angle);
                // get the local cordinates of pts
                TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Page, pts);
                // add the distance of the vertexes
                for (int i = 0; i < pts.Length; i++)
                    pts[i].Y += dist;
                // relocated the coordinates 
                TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
                // done transform
                g.ResetTransform();
            }
            return pts;
        }

        /// <summary>
        /// Scales points about pt along the world axes and changes the array in place. Each point
        /// is taken into a frame with origin pt, its coordinates are multiplied by the two factors,
        /// and it is mapped back. Example: pt (100,100), point (110,120) and factors 2 and 0.5 give
        /// (120,110). The Graphics obtained from theView.GetGraphics is disposed here.
        /// </summary>
        public static void ScalePoints(IWinForm theView, ref PointF[] points, PointF pt, float dScaleX, float dScaleY)
        {
            Graphics g = theView.GetGraphics();
            g.TranslateTransform(pt.X, pt.Y);
            TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Page, points);
            for (int i = 0; i < points.Length; i++)
            {
                points[i].X *= dScaleX;
                points[i].Y *= dScaleY;
            }
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, points);
            g.ResetTransform();
            g.Dispose();
        }

        /// <summary>
        /// Hit test on a polyline of PointF items. Each segment in turn is widened with a 2-pixel
        /// pen, a band reaching 1 unit either side, and the first one containing pt returns its
        /// index, which is the index of its starting point. Example: for points A, B, C, a click on
        /// B-C returns 1. No hit, or fewer than two points, returns -1.
        /// </summary>
        public static int OnPolylineSegmentNo(ArrayList al, PointF pt)
        {
            int nSegmentNo = al.Count;
            GraphicsPath path = new GraphicsPath();
            Pen selPen = new Pen(Color.Black, 2);
            PointF ptt0 = EmptyPointF, ptt1 = EmptyPointF;
            for (int i = 1; i < al.Count; i++)
            {
                ptt0 = (PointF)al[i - 1];
                ptt1 = (PointF)al[i];
                path.Reset();
                path.AddLine(ptt0, ptt1);
                Utilities.Widen(path, selPen);
                if (path.IsVisible(pt))
                {
                    path.Dispose();
                    selPen.Dispose();
                    return i - 1;
                }
            }
            path.Dispose();
            selPen.Dispose();
            return -1;
        }

        /// <summary>
        /// Splits the flattened path into runs between the stored points of al and returns the
        /// index of the first run that has a flattened point within 2 units of pt, or -1. Only
        /// flattened points are tested, so on a straight run between two stored points only clicks
        /// near those points match.
        /// </summary>
        public static int OnCurveSegmentNo(GraphicsPath gp, ArrayList al, PointF pt)
        {
            Debug.Assert(gp != null && pt != EmptyPointF);
            ArrayList alR = GetPathDetailPoints(gp, al, -1);
            PointF[] pts;
            double dis;
            for (int j = 0; j < alR.Count; j++)
            {
                al = (ArrayList)alR[j];
                pts = ConvertAL2Array(al);
                for (int i = 0; i < pts.Length; i++)
                {
                    dis = DistanceOfTwoPoints(pts[i], pt, false);
                    if (dis <= 2)
                    {
                        return j;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the list in place as the items after ind followed by items 1 through ind; item
        /// 0 is not copied. Example: A, B, C, D, E with ind 2 become D, E, B, C. ind must be below
        /// al.Count, or the second loop reads past the end.
        /// </summary>
        public static void CircleArrayList(ref ArrayList al, int ind)
        {
            ArrayList alTemp = new ArrayList();

            try
            {
                for (int i = ind + 1; i < al.Count; i++)
                {
                    alTemp.Add(al[i]);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            for (int i = 1; i <= ind; i++)
            {
                alTemp.Add(al[i]);
            }

            al.Clear();
            for (int i = 0; i < alTemp.Count; i++)
            {
                al.Add(alTemp[i]);
            }
        }

        /// <summary>
        /// Walks the segments from the start, collecting nodes up to pt, and adds each segment's
        /// full length before testing it. A segment matches when pt lies in its bounding box grown
        /// by 2 and DistancePointToLine is below 20; pt then ends the node list. Example: nodes
        /// (10,10), (30,10), (50,10) with pt (40,11) give _pts (10,10), (30,10), (40,11) and return
        /// 40, not 30. With no match, _pts gets every point and the whole length; with fewer than
        /// two points, _pts is untouched and 0 is returned.
        /// </summary>
        public static double LengthToCurveBeginPoint(Graphics g, PointF[] pts, PointF pt, ref PointF[] _pts)
        {
            double fDis = 20; //int of pixel 
            double totalD = 0;
            double dis = 0;
            PointF p1, p2;
            System.Drawing.Point ptOut = EmptyPoint;
            ArrayList alNodes = new ArrayList();
            ArrayList alBounder = new ArrayList();
            for (int i = 1; i < pts.Length; i++)
            {
                p1 = pts[i - 1];
                p2 = pts[i];
                totalD += DistanceOfTwoPoints(p1, p2, false);
                if (i == 1)
                    alNodes.Add(p1);
                alBounder.Clear();
                alBounder.Add(p1);
                alBounder.Add(p2);
                Rectangle rtBounder = GetBounder(alBounder);
                rtBounder.Inflate(2, 2);
                if (rtBounder.Contains(Point.Round(pt)))
                {
                    dis = Utilities.DistancePointToLine(g, Point.Round(pt), Point.Round(p1), Point.Round(p2), out ptOut);
                    if (dis < fDis)
                    {
                        alNodes.Add(pt);
                        break;
                    }
                }
                alNodes.Add(p2); //the others;
            }
            if (alNodes.Count > 0)
            {
                _pts = ConvertAL2Array(alNodes);
            }
            return totalD;
        }

        /// <summary>
        /// Finds the first segment whose grown bounding box holds pt and whose line passes within
        /// 10 of it. The node list then starts with pt and that segment's end, counting the
        /// distance between them. Later ends are appended with their segment lengths until one
        /// comes within 10 of the first curve point and its line passes within 10 of that point;
        /// the first point then ends the list. If pt is never matched, _pts is untouched and 0 is
        /// returned.
        /// </summary>
        public static double LengthToCurveEndPoint(Graphics g, PointF[] pts, PointF pt, ref PointF[] _pts)
        {
            double fDis = 10; //int of pixel 
            double totalD = 0;
            double dis = 0;

            PointF pt1, pt2;
            PointF ptFirst = pts[0];
            System.Drawing.Point ptOut = EmptyPoint;
            ArrayList alNodes = new ArrayList();
            ArrayList alBounder = new ArrayList();
            for (int i = 1; i < pts.Length; i++)
            {
                pt1 = pts[i - 1];
                pt2 = pts[i];
                if (alNodes.Count == 0)
                {
                    alBounder.Clear();
                    alBounder.Add(pt1);
                    alBounder.Add(pt2);
                    Rectangle rtBounder = Utilities.GetBounder(alBounder);
                    rtBounder.Inflate(2, 2);
                    if (rtBounder.Contains(Point.Round(pt)))
                    {
                        dis = Utilities.DistancePointToLine(g, Point.Round(pt), Point.Round(pt1), Point.Round(pt2), out ptOut);
                        if (dis < fDis)
                        {
                            // if find first, then push it
                            alNodes.Add(pt);
                            alNodes.Add(pt2);
                            totalD = Utilities.DistanceOfTwoPoints(pt, pt2, false);
                        }
                    }
                    else//if not contained, do nothing
                    {
                    }
                }
                else// add the node, and addup the length to return
                {
                    // if the first point of the curve is near within 10, finish with it
                    // else add up the distance to the next point
                    dis = Utilities.DistanceOfTwoPoints(ptFirst, pt2, false);
                    if (dis < fDis)
                    {
                        dis = Utilities.DistancePointToLine(g, Point.Round(ptFirst),
                            Point.Round(pt1), Point.Round(pt2), out ptOut);
                        if (dis < fDis)
                        {
                            alNodes.Add(ptFirst);
                            totalD += Utilities.DistanceOfTwoPoints(pt1, ptFirst, false);
                            break;
                        }
                    }
                    totalD += Utilities.DistanceOfTwoPoints(pt1, pt2, false);
                    alNodes.Add(pt2); //the others;
                }
            }
            if (alNodes.Count > 0)
            {
                _pts = ConvertAL2Array(alNodes);
            }
            return totalD;
        }

        /// <summary>
        /// Replaces pts with a new reversed array built through an ArrayList; the old array object
        /// keeps its order.
        /// </summary>
        public static void ReverseArray(ref PointF[] pts)
        {
            ArrayList al = ConvertArray2AL(pts);
            al.Reverse();
            pts = ConvertAL2Array(al);
        }

        /// <summary>
        /// Trims a stroke that comes back to its start. Points are copied until one after index 10
        /// lies within 20 of the first point, a few more follow, and then pts is replaced. Arrays
        /// under 3 points stay as they are. Without a return to the start, every point is copied
        /// and pts gets the same points in a new array.
        /// </summary>
        public static void FilterClosedPath(ref PointF[] pts)
        {
            if (pts.Length < 3)
                return;
            ArrayList al = new ArrayList();
            PointF p1 = pts[0];
            PointF p2;
            double fDis = 20; //int of pixel 
            double dis = 0;
            double dis1 = 0;
            for (int i = 0; i < pts.Length; i++)
            {
                p2 = pts[i];
                al.Add(p2);
                dis = Utilities.DistanceOfTwoPoints(p2, p1, false);
                // Example: if point 14 lies 15 from the start, the points after it are kept while
                // each lies nearer than 15, and the first one at 15 or more is kept as the last; a
                // trigger point exactly on the start stops at once. Indexes up to 10 are skipped,
                // so the stroke's opening points near its start do not end it.
                if (i > 10 && dis < fDis)
                {
                    // dis1 starts at 0, so the loop runs while points keep moving away from the
                    // start; it stops at the last point of the array.
                    while (dis > dis1 && i < pts.Length - 1)
                    {
                        i++;
                        p2 = pts[i];
                        al.Add(p2);
                        dis1 = Utilities.DistanceOfTwoPoints(p2, p1, false);
                    }
                    break;
                }
            }
            if (al.Count > 0)
            {
                pts = ConvertAL2Array(al);
            }
        }

        #region MirrorPoints
        /// <summary>
        /// This function mirrors the points by referring to the line
        /// defined by the point pt0 and point pt1(maybe not only two points)
        /// </summary>
        /// <param name="g">Graphics object in the rendering material</param>
        /// <param name="al">The points which will be mirrored</param>
        /// <param name="pt0">first point which specifies the mirror axis direction</param>
        /// <param name="pt1">second(last?) point which specifies the mirror axis direction</param>
        /// <returns>the mirrored points</returns>
        public static ArrayList MirrorPoints(Graphics g, ArrayList al, PointF pt0, PointF pt1)
        {
            // Reflects each point across the line through pt0 and pt1: in the frame where that
            // line is the X axis, each Y is negated, then the points are mapped back. A reflection
            // does not depend on which way the axis points, so AngleOfPoints' -90..90 range is
            // enough. Example: pt0 (10,10), pt1 (20,20) and point (20,10) give (10,20). A null
            // argument, an end at (0,0) or equal ends return null; otherwise a new list is
            // returned and al is untouched.
            if (g == null || al == null || pt0.IsEmpty || pt1.IsEmpty
                || pt0 == pt1)
                return null;

            PointF[] pts = ConvertAL2Array(al);
            g.TranslateTransform(pt0.X, pt0.Y);
            float fAngle = (float)AngleOfPoints(pt0, pt1);
            g.RotateTransform(fAngle);
            TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Page, pts);

            for (int i = 0; i < pts.Length; i++)
            {
                pts[i].Y *= -1;
            }

            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            g.ResetTransform();
            return ConvertArray2AL(pts);
        }
        #endregion MirrorPoints

        #region give the points of chamfer fillet
        /// <summary>
        /// huoqupoints
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fDis">chamfer distance</param>
        /// <param name="ptIntersect">intersection point</param>
        /// <param name="pt0">we have four points and this is for line1</param>
        /// <param name="pt1"></param>
        /// <param name="_pt0">and for line2</param>
        /// <param name="_pt1"></param>
        /// <param name="pt2">out </param>
        /// <param name="_pt2">out</param>
        /// <returns></returns>
        public static Boolean GetChamferPoints(Graphics g, float fDis, PointF ptIntersect,
            PointF pt0, PointF pt1, PointF _pt0, PointF _pt1, ref PointF pt2, ref PointF _pt2)
        {
            // The cut points are placed in the bisector's frame at (h/tan(half angle), ±h), with h
            // being half of fDis. Each lands on its own line, and the two are fDis apart, so fDis
            // is the length of the chamfer edge. Example: a right angle with fDis 10 gives local
            // points (5,5) and (5,-5), each about 7.07 from the intersection.
            if (fDis == 0)
                return false;
            fDis /= 2f;
            // Each line's direction is measured toward whichever end is not the intersection.
            // Equal directions mean one line lies along the other, so false is returned with pt2
            // and _pt2 unchanged, as with a zero fDis.
            double fAngle1 = AngleOfPoints2(ptIntersect, ptIntersect == pt0 ? pt1 : pt0);
            double fAngle2 = AngleOfPoints2(ptIntersect, ptIntersect == _pt0 ? _pt1 : _pt0);
            if (fAngle1 == fAngle2)
                return false;

            // GetAngleOfTwoLines ends with ResetTransform, so the translation below starts from
            // identity. The sign of the signed angle becomes the result and decides which output
            // gets the positive-Y point.
            double fAngleTemp = Utilities.GetAngleOfTwoLines(g, ptIntersect,
                pt0, pt1, _pt0, _pt1);
            Boolean b = fAngleTemp < 0;
            double dTemp = System.Math.Abs(fAngleTemp / 2D);
            fAngleTemp = fAngle1 + fAngleTemp / 2;
            g.TranslateTransform(ptIntersect.X, ptIntersect.Y);
            g.RotateTransform((float)fAngleTemp);
            PointF ptTemp = new PointF((float)(fDis / System.Math.Tan(dTemp * Utilities.DEGREE_TO_GRAD)), fDis);

            PointF[] pts = { ptTemp };
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            if (b)
            {
                pt2 = pts[0];
            }
            else
            {
                _pt2 = pts[0];
            }
            // Moving Y down by the full fDis mirrors the first point across the bisector, onto the
            // other line.
            ptTemp.Y -= (2 * fDis);
            pts[0] = ptTemp;
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            if (b)
            {
                _pt2 = pts[0];
            }
            else
            {
                pt2 = pts[0];
            }
            g.ResetTransform();

            return b;
        }

        /// <summary>
        /// huoqupoints
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fRadius">radius of the arc</param>
        /// <param name="ptIntersect"></param>
        /// <param name="pt0">we have four points and this is for line1</param>
        /// <param name="pt1"></param>
        /// <param name="_pt0">and for line2</param>
        /// <param name="_pt1"></param>
        /// <param name="pt2">out</param>
        /// <param name="_pt2">out</param>
        /// <returns>Bool b represent that pt2 is on pt0-pt1 or not</returns>
        public static Boolean GetFilletPoints(Graphics g, float fRadius, PointF ptIntersect,
            PointF pt0, PointF pt1, PointF _pt0, PointF _pt1, ref PointF pt2, ref PointF _pt2, ref PointF ptCenter)
        {
            // to degree           
            if (fRadius == 0)
                return false;
            // The fillet centre lies on the bisector at fRadius/sin(half angle) from the
            // intersection, and the tangent points lie fRadius/tan(half angle) along each line.
            // Example: a right angle with radius 10 puts the centre about 14.14 out along the
            // bisector and each tangent point 10 from the intersection. This helper builds on g's
            // current transform rather than starting from identity.
            double fAngle1 = AngleOfPoints2(ptIntersect, ptIntersect == pt0 ? pt1 : pt0);
            double fAngle2 = AngleOfPoints2(ptIntersect, ptIntersect == _pt0 ? _pt1 : _pt0);
            if (fAngle1 == fAngle2)
                return false;
            /// to vicious circle, need revise the intersection, then get the angle
            if (ptIntersect.X <= pt0.X && ptIntersect.X <= pt1.X
                && ptIntersect.X <= _pt0.X && ptIntersect.X <= _pt1.X)
            {
                // When the intersection is leftmost of all four points, both directions point
                // rightward, and angles such as 350 and 30 would average to 190, the opposite way.
                // Moving values above 180 down by 360 gives -10 and 30, a bisector of 10 and a
                // half angle of 20.
                if (fAngle1 > 180)
                {
                    fAngle1 -= 360;
                }
                if (fAngle2 > 180)
                {
                    fAngle2 -= 360;
                }
            }

            double fAngleTemp = (fAngle1 + fAngle2) / 2;
            double dTemp = System.Math.Abs((fAngle1 - fAngle2) / 2);

            g.TranslateTransform(ptIntersect.X, ptIntersect.Y);
            g.RotateTransform((float)fAngleTemp);
            PointF ptTemp = new PointF((float)(fRadius / System.Math.Sin(dTemp * Utilities.DEGREE_TO_GRAD)), 0);

            PointF[] pts = { ptTemp };
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            ptCenter = pts[0];

            Boolean b = fAngle1 >= fAngle2;


            //find the pt2 and _pt2 in the world space
            float dis = (float)(fRadius / System.Math.Tan(dTemp * Utilities.DEGREE_TO_GRAD));
            // The tangent point's local coordinates are (dis·cos h, ±dis·sin h); px holds the sine
            // part and py the cosine part, which is why ptTemp is built as (py, px).
            float px = (float)(dis * System.Math.Sin(dTemp * Utilities.DEGREE_TO_GRAD));
            float py = (float)(dis * System.Math.Cos(dTemp * Utilities.DEGREE_TO_GRAD));
            ptTemp = new PointF(py, px);
            pts[0] = ptTemp;
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            if (b)
            {
                pt2 = pts[0];
            }
            else
            {
                _pt2 = pts[0];
            }
            ptTemp.Y = -px;
            pts[0] = ptTemp;
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);
            if (b)
            {
                _pt2 = pts[0];
            }
            else
            {
                pt2 = pts[0];
            }
            g.ResetTransform();

            return b;
        }

        /// <summary>
        /// move the nearer end of the line pt0-pt1 to the intersection
        /// </summary>
        /// <param name="ptIntersect"></param>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        /// <param name="ptClick"></param>
        /// <returns>true if pt0 was moved to ptIntersect; false if pt1 was moved</returns>
        public static Boolean ModifyLineToChamferFilletIntersection(PointF ptIntersect,
            PointF ptClick, ref PointF pt0, ref PointF pt1)
        {
            // The line is widened with a 1-pixel pen, which Widen turns into a band 1 unit either
            // side. If the intersection lies outside that band, the nearer end moves to it, with
            // ties moving pt1. If it lies on the line, the part from the intersection to pt0 is
            // tested against the click: a click there keeps pt0 and moves pt1 to the intersection;
            // otherwise pt0 moves.
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(pt0, pt1);
            using (Pen pn = new Pen(Color.Black, 1.0f))
            {
                Utilities.Widen(gp, pn);
                if (!gp.IsVisible(ptIntersect))
                {
                    double d0 = DistanceOfTwoPoints(ptIntersect, pt0, false);
                    double d1 = DistanceOfTwoPoints(ptIntersect, pt1, false);
                    if (d0 < d1)
                    {
                        pt0 = ptIntersect;
                        return true;
                    }
                    else
                    {
                        pt1 = ptIntersect;
                        return false;
                    }
                }
                else
                {
                    gp.Reset();
                    gp.AddLine(ptIntersect, pt0);
                    Utilities.Widen(gp, pn);
                    if (gp.IsVisible(ptClick))
                    {
                        pt1 = ptIntersect;
                        return false;
                    }
                    else
                    {
                        pt0 = ptIntersect;
                        return true;
                    }
                }
            }

        }

        /// <summary>
        /// exchange the points
        /// </summary>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        public static void ExchangePoints(ref Point pt0, ref Point pt1)
        {
            if (pt0 == pt1)
                return;
            Point ptTemp = pt0;
            pt0 = pt1;
            pt1 = ptTemp;
        }


        /// <summary>
        /// liang we should two points determined one line
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ptIntersect">the intrsection point</param>
        /// <param name="pt0">like this one is first</param>
        /// <param name="pt1"></param>
        /// <param name="_pt0"></param>
        /// <param name="_pt1"></param>
        /// <returns></returns>
        public static float GetAngleOfTwoLines(Graphics g, PointF ptIntersect,
            PointF pt0, PointF pt1, PointF _pt0, PointF _pt1)
        {
            Debug.Assert(g != null);
            Debug.Assert(ptIntersect != EmptyPointF);
            Debug.Assert(pt0 != pt1);
            Debug.Assert(_pt0 != _pt1);
            double fAngle1 = AngleOfPoints2(ptIntersect, ptIntersect == pt0 ? pt1 : pt0);
            PointF _pt2 = ptIntersect == _pt0 ? _pt1 : _pt0;
            PointF[] pts = { ptIntersect, _pt2 };
            /// changed the ptIntersect to currenting view locations, which is more fit the graphics object
            ptIntersect = System.Drawing.Point.Round(pts[0]);
            _pt2 = pts[1];
            g.ResetTransform();
            g.TranslateTransform(ptIntersect.X, ptIntersect.Y);
            g.RotateTransform((float)fAngle1);
            pts = new PointF[1] { _pt2 };
            TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Page, pts);
            _pt2 = pts[0];
            //atan2(pt.Y,pt.X) jiaodu zhi ji suan
            double dAngle = System.Math.Atan2(_pt2.Y, _pt2.X) * Utilities.GRAD_TO_DEGREE;
            g.ResetTransform();
            return (float)dAngle;
        }
        #endregion give the points of chamfer fillet

        #region Array Tools
        /// <summary>
        /// Splits 360 degrees into nNode equal steps as boxed floats starting at 0, then appends
        /// 360 to close the turn, nNode + 1 values in all. Example: 4 gives 0, 90, 180, 270, 360.
        /// An nNode of 0 shows a status message and returns null.
        /// </summary>
        public static ArrayList SpliteFullAngle(uint nNode)
        {
            if (nNode < 1)
            {
                MainForm.m_MainFoorm.SetStatusInfo("Node number can not be less than 1", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            float dAngle = 360f / nNode;
            ArrayList al = new ArrayList();
            for (int i = 0; i < nNode; i++)
            {
                al.Add((dAngle * i));
            }
            al.Add(360f);
            return al;
        }

        /// <summary>
        /// Splits the segment into nNode equal parts. With bWithEnding, the nNode + 1 points
        /// include both ends; without it, only the nNode - 1 inner points are returned. Example:
        /// (0,0) to (30,0) with 3 gives X 0, 10, 20, 30, or just 10 and 20. Values under 3 show a
        /// status message and return null.
        /// </summary>
        public static PointF[] DevideLine(PointF PointBegin, PointF PointEnd,
            uint nNode, bool bWithEnding)
        {
            if (nNode < 3)
            {
                MainForm.m_MainFoorm.SetStatusInfo("Node number can not be less than 3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            float xOffset = (PointEnd.X - PointBegin.X) / nNode;
            float yOffset = (PointEnd.Y - PointBegin.Y) / nNode;
            float Xtemp = PointBegin.X;
            float Ytemp = PointBegin.Y;
            ArrayList al = new ArrayList();
            PointF ptTemp = EmptyPointF;
            if (bWithEnding)
            {
                for (int i = 0; i <= nNode; i++)
                {
                    ptTemp.X = Xtemp + xOffset * i;
                    ptTemp.Y = Ytemp + yOffset * i;
                    al.Add(ptTemp);
                }
            }
            else
            {
                for (int i = 1; i < nNode; i++)
                {
                    ptTemp.X = Xtemp + xOffset * i;
                    ptTemp.Y = Ytemp + yOffset * i;
                    al.Add(ptTemp);
                }
            }
            return ConvertAL2Array(al);
        }

        /// <summary>
        /// flatten the path and return its points
        /// </summary>
        /// <param name="gp"></param>
        /// <param name="nAccuricy"></param>
        public static PointF[] GetPathDetailPoints(System.Drawing.Drawing2D.GraphicsPath gp, int nAccuricy)
        {
            // Flattens gp itself and returns its points. The flatness is 1/nAccuricy, or 0.001 for
            // zero or negative values, and a smaller flatness gives more points; for example, 4
            // gives a flatness of 0.25. Unlike the overload below, the caller's path is changed.
            Debug.Assert(gp != null);
            float fAccuricy = 0.001f;
            if (nAccuricy > 0)
                fAccuricy = 1.0f / nAccuricy;
            Matrix matrix = new Matrix();
            gp.Flatten(matrix, fAccuricy);
            PointF[] pts = gp.PathPoints;
            return pts;
        }
        /// <summary>
        /// flatten the path and split its points into segments at the points of al
        /// </summary>
        /// <param name="_gp"></param>
        /// <param name="al"></param>
        /// <param name="nAccuricy"></param>
        public static ArrayList GetPathDetailPoints(System.Drawing.Drawing2D.GraphicsPath _gp, ArrayList al, int nAccuricy)
        {
            // Works on a clone, so the caller's path stays unflattened. Each run of flattened
            // points ends at the first one within 0.1 of the next stored point of al, starting
            // from al[1], and that point also opens the next run. Example: stored A, B, C with
            // flattened A, p, B, q, C give runs A, p, B and B, q, C. al needs at least two items.
            // Matching goes in order, so an unmatched stored point stops all later cuts and the
            // remaining points are dropped.
            Debug.Assert(_gp != null && al != null);
            System.Drawing.Drawing2D.GraphicsPath gp = (GraphicsPath)_gp.Clone();
            float fAccuricy = 0.001f;
            if (nAccuricy > 0)
                fAccuricy = 1.0f / nAccuricy;
            Matrix matrix = new Matrix();
            gp.Flatten(matrix, fAccuricy);
            PointF[] pts = gp.PathPoints;
            PointF[] ptsArr = ConvertAL2Array(al);
            PointF pt;
            ArrayList alR = new ArrayList();
            ArrayList alNew = new ArrayList();
            for (int i = 1, k = 0; k < pts.Length; k++)
            {
                pt = pts[k];
                alNew.Add(pt);
                if (DistanceOfTwoPoints(ptsArr[i], pt, false) < 0.1)
                {
                    alR.Add(alNew.Clone());
                    alNew.Clear();
                    alNew.Add(pt);
                    ++i;
                    if (i >= ptsArr.Length)
                        break;
                }
            }
            return alR;
        }


        /// <summary>
        /// step 1, find the total distance The(nDev+1) point by divided this
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="nDev"></param>
        /// <returns></returns>
        public static ArrayList DevideSegmentSpan(PointF[] pts, uint nDev)
        {
            // Divides the polyline's unit-converted length into nDev steps and walks the segments.
            // Each time the running length reaches the next multiple of the step, the segment's
            // start point is added, at most one per segment; for a non-zero nDev the first
            // threshold is 0, so pts[0] comes first. Example: points at X 0, 10, 20, 30, 40 with a
            // unit of 1 and nDev 2 (step 20) give X 0, 10 and 30.
            double totalDis = Utilities.ObjectLength(pts);
            double dis = 0;
            double fOffset = totalDis / nDev;
            ArrayList al = new ArrayList();
            PointF pt1; //point one
            PointF pt2; // point two
            int iDevideNo = 0;
            for (int i = 1; i < pts.Length; i++)
            {
                pt1 = pts[i - 1];
                pt2 = pts[i];
                dis += DistanceOfTwoPoints(pt1, pt2, true);
                if (dis >= fOffset * iDevideNo)
                {
                    al.Add(pt1); //the others;						
                    iDevideNo++;
                }
            }
            return al;
        }
        #endregion Array Tools

        /// <summary>
        /// Draws two labels on a fresh Graphics of the view: the segment's length divided by the
        /// global unit and its AngleOfPoints2 angle, each rounded to two decimals. They are centred
        /// on the midpoint, the first 10 above it and the second 1 below. Segments under 10 pixels
        /// draw nothing and return null. The returned region is the bounds of the labels' text
        /// outline, grown by a third of its width and height on each side.
        /// </summary>
        public static Region ShowDistanceAngle(CGarveLinView theView, Point pt0, Point pt1)
        {
            double fDis = DistanceOfTwoPoints(pt0, pt1, false);
            if (fDis < 10)
            {
                return null;
            }
            double angle = AngleOfPoints2(pt0, pt1);
            String str0 = "Dis=" + Math.Round(fDis / MainForm.m_MainFoorm.GetGlobalSettings().GetUnit(), 2), str1 = "Ang=" + Math.Round(angle, 2);
            PointF pt, pt0Temp;
            pt0Temp = pt = CenterOfTwoPoints(pt0, pt1);
            pt.Y -= 10;
            pt0Temp.Y += 1;
            GraphicsPath gp = new GraphicsPath();
            Region reg=null;
            using (Graphics g = theView.CreateGraphics())
            {
                Font font = new Font("Arial", 7);
                Brush brush = new SolidBrush(Color.Black);
                SizeF sz0 = g.MeasureString(str0, font);
                SizeF sz1 = g.MeasureString(str1, font);
                RectangleF rt = new RectangleF(pt0Temp.X, pt0Temp.Y, Math.Max(sz0.Width, sz1.Width), sz0.Height + sz1.Height);
                pt.X = pt.X - rt.Width / 2;
                pt0Temp.X = pt0Temp.X - rt.Width / 2;
                FontFamily fame = new FontFamily("Arial");
                Int32 nFontStyle = 0;// regular
                StringFormat strFormat = StringFormat.GenericDefault;
                gp.AddString(str0, fame, nFontStyle, 7, pt, strFormat);
                gp.AddString(str1, fame, nFontStyle, 7, pt0Temp, strFormat);
                reg = new Region(gp);
                rt = reg.GetBounds(g);
                rt.Inflate(rt.Width / 3, rt.Height / 3);
                reg = new Region(rt);
                g.DrawString(str0, font, brush, pt);
                g.DrawString(str1, font, brush, pt0Temp);

                font.Dispose();
                brush.Dispose();
                gp.Dispose();
            }
            return reg;
        }


        /// <summary>
        ///  As dt is drawtype enumeration,
        ///  we use dt to judge which drawtype we use
        ///  as well as we use pfirst and plast to 
        ///  judge the mouse position where it be
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="pFirst"></param>
        /// <param name="pLast"></param>
        /// <returns></returns>
        public static Bitmap DrawLineSegmentTrace(DRAW_TYPE dt, Point pFirst, Point pLast)
        {
            // The bitmap is sized to the absolute X and Y spans of the segment, and the widened
            // line is filled with a blue-to-red gradient from pFirst to pLast in the same
            // coordinates as the points. A horizontal or vertical segment gives a zero width or
            // height, which the Bitmap constructor rejects with an exception.
            Rectangle rect = new Rectangle(pFirst.X, pFirst.Y, System.Math.Abs(pLast.X - pFirst.X),
                System.Math.Abs(pLast.Y - pFirst.Y));
            Bitmap bmp = new Bitmap(rect.Width, rect.Height);
            Graphics g = Graphics.FromImage(bmp);
            LinearGradientBrush brush = new LinearGradientBrush(pFirst,
                pLast, Color.Blue, Color.Red);
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(pFirst, pLast);
            Pen pn = new Pen(Color.Black, 1);
            Utilities.Widen(gp, pn);
            g.FillPath(brush, gp);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Walks the objects in list order, skipping any whose layer row has "false" in sub-item 1
        /// or "true" in sub-item 3; objects without a layer row are tested. The first object under
        /// pt is highlighted and redrawn if it was not already, and the method returns. If before
        /// that an object not under pt is still highlighted, it is unhighlighted and redrawn, and
        /// the method also returns. So each call redraws at most one object.
        /// </summary>
        public static void HighlightObjectByMouseOver(IWinForm theView, Point pt)
        {
            ArrayList al = ((CGarveLinView)theView).GetDocument().GraphsAL;
            if (al == null)
                return;

            CGraph st = null;
            ListViewItem lvi = null;
            String strOn = "";
            String strLock = "";

            for (int i = 0; i < al.Count; i++)
            {
                st = (CGraph)al[i];
                lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
                if (lvi != null)
                {
                    strOn = lvi.SubItems[1].Text;
                    strLock = lvi.SubItems[3].Text;
                    if (strOn == "false" || strLock == "true")
                    {
                        continue;
                    }
                }
                if (st.IsPointIn((CGarveLinView)theView, pt))
                {
                    if (st.IsHighlighted == false)
                    {
                        st.IsHighlighted = true;
                        st.DrawGraph(theView);
                    }
                    return;
                }
                else
                {
                    if (st.IsHighlighted)
                    {
                        st.IsHighlighted = false;
                        st.DrawGraph(theView);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// caution:we do not setselected, only setHighlight for the object
        /// we expect this function do such many things
        /// </summary>
        /// <param name="theView"></param>
        /// <returns></returns>
        public static void HighlightObjectByMouseOver(IWinForm theView, Region reg, bool b)
        {
            // Updates the highlight of every tested object against a selection region and redraws
            // each one that changes, unlike the point version, which stops after one. With b
            // false, an object is highlighted when the bounds of reg fully contain its bounding
            // rectangle. With b true, it is highlighted when its own region from GetRegion
            // overlaps reg. Objects whose layer row has "false" in sub-item 1 or "true" in
            // sub-item 3 keep their current highlight.
            if (reg == null)
                return;
            ArrayList al = ((CGarveLinView)theView).GetDocument().GraphsAL;
            if (al == null)
                return;

            CGraph st = null;
            ListViewItem lvi = null;
            String strOn = "";
            String strLock = "";
            if (!b)// if not polygon mode
            {
                //get Graphics object
                Graphics g = ((CGarveLinView)theView).CreateGraphics();
                // Region.GetBounds needs a Graphics, so a temporary one from the view is created
                // and disposed around it.
                RectangleF rect = reg.GetBounds(g);
                g.Dispose();
                for (int i = 0; i < al.Count; i++)
                {
                    st = (CGraph)al[i];
                    #region Get highlighting

                    lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
                    // An object whose layer entry is missing is tested like any other.
                    if (lvi != null)
                    {
                        strOn = lvi.SubItems[1].Text;
                        strLock = lvi.SubItems[3].Text;
                        if (strOn == "false" || strLock == "true")
                        {
                            continue;
                        }
                    }
                    #endregion Get highlighting
                    Rectangle rt = st.BoundingRect;
                    if (rect.Contains(rt))
                    {
                        if (st.IsHighlighted == false)
                        {
                            st.IsHighlighted = true;
                            st.DrawGraph(theView);
                        }
                        continue;
                    }
                    else
                    {
                        if (st.IsHighlighted)
                        {
                            st.IsHighlighted = false;
                            st.DrawGraph(theView);
                        }
                    }
                }
            }
            else // polygon mode
            {
                //get Graphics object
                Graphics g = ((CGarveLinView)theView).CreateGraphics();
                Matrix mx = new Matrix();
                for (int i = 0; i < al.Count; i++)
                {
                    st = (CGraph)al[i];
                    #region highlighting
                    lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(st.Layer);
                    if (lvi == null)
                    {
                        // In polygon mode, an object whose layer has no row is moved to layer "0"
                        // and then tested.
                        st.Layer = "0";
                    }
                    else
                    {
                        strOn = lvi.SubItems[1].Text;
                        strLock = lvi.SubItems[3].Text;
                        if (strOn == "false" || strLock == "true")
                        {
                            continue;
                        }
                    }
                    #endregion highlighting
                    Region r = st.GetRegion(theView, true, 1);
                    // Intersect changes r itself; GetRegionScans with the identity matrix returns
                    // no rectangles exactly when the overlap is empty.
                    r.Intersect(reg);
                    RectangleF[] rfArr = r.GetRegionScans(mx);
                    if (rfArr.Length > 0)
                    {
                        if (st.IsHighlighted == false)
                        {
                            st.IsHighlighted = true;
                            st.DrawGraph(theView);
                        }
                    }
                    else
                    {
                        if (st.IsHighlighted)
                        {
                            st.IsHighlighted = false;
                            st.DrawGraph(theView);
                        }
                    }
                }
                g.Dispose();
            }
        }

        /// <summary>
        /// Rounds MeasureString's float size to the nearest whole pixels.
        /// </summary>
        public static Size GetTextSize(Graphics g, String str, Font font)
        {
            SizeF szf = g.MeasureString(str, font);
            return Size.Round(szf);
        }

        /// <summary>
        /// Reads the dialog values from ht: X, Y, RADIUS and BEGIN_ANGLE are strings parsed with
        /// the current culture, POLY_NO a boxed decimal and IS_CIRCUM a boxed Boolean; any other
        /// boxed type fails the cast. Vertices are placed every 360/POLY_NO degrees starting at
        /// minus BEGIN_ANGLE, so with Y down a positive begin angle turns the first vertex
        /// counterclockwise on screen. The first vertex is repeated at the end, giving POLY_NO + 1
        /// points.
        /// </summary>
        public static ArrayList CreatePolygonVertex(Hashtable ht)
        {
            PointF pt = new PointF(float.Parse((String)ht["X"]), float.Parse((String)ht["Y"]));
            float r = float.Parse((String)ht["RADIUS"]);
            int count = (int)((decimal)ht["POLY_NO"]);
            float dBegin = -float.Parse((String)ht["BEGIN_ANGLE"]);
            Boolean bInside = (Boolean)ht["IS_CIRCUM"];

            ArrayList al = new ArrayList();
            float delt = 360f / count;
            float distance = 0;
            PointF ptTemp = EmptyPointF, ptTemp1 = EmptyPointF;
            //compute the small circle
            if (!bInside)
            {
                // With IS_CIRCUM false, the radius becomes the distance from the centre to the
                // midpoint of the edge between the vertices at 0 and delt degrees,
                // r·cos(180/POLY_NO). Example: 4 sides and radius 10 take the midpoint of the
                // offsets (10,0) and (0,10), which is (5,5), so DistanceOfTwoPoints puts the
                // vertices 7.07 out.
                ptTemp.X = (float)(pt.X + r * System.Math.Cos(0 * DEGREE_TO_GRAD));
                ptTemp.Y = (float)(pt.Y + r * System.Math.Sin(0 * DEGREE_TO_GRAD));
                ptTemp1.X = (float)(pt.X + r * System.Math.Cos(delt * DEGREE_TO_GRAD));
                ptTemp1.Y = (float)(pt.Y + r * System.Math.Sin(delt * DEGREE_TO_GRAD));
                ptTemp.X = (ptTemp.X + ptTemp1.X) / 2;
                ptTemp.Y = (ptTemp.Y + ptTemp1.Y) / 2;
                r = (float)DistanceOfTwoPoints(pt, ptTemp, false);
            }

            for (int i = 0; i < count; i++)
            {
                distance = i * delt + dBegin;
                ptTemp.X = (float)(pt.X + r * System.Math.Cos(distance * DEGREE_TO_GRAD));
                ptTemp.Y = (float)(pt.Y + r * System.Math.Sin(distance * DEGREE_TO_GRAD));
                al.Add(ptTemp);
            }
            al.Add(al[0]);
            return al;
        }

        /// <summary>
        /// get the direction and bChangeDirection used for the Arch,as we corely give the control
        /// point to the pt1, according to the shape, we alway want to be forward,
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        /// <param name="bForward"></param>
        /// <returns></returns>
        public static Boolean GetArchDirection(Graphics g, ref PointF[] pts,
            PointF pt0, PointF pt1, PointF pt2, Boolean bForward)
        {
            // b is true when the signed angle at pt1, from the direction toward pt0 to the
            // direction toward pt2, is 0 or more; it is true whenever pt2 is EmptyPointF, since
            // the angle then stays 0. pts receives the summit points of an arch over pt0-pt1 when
            // bForward is set, otherwise over pt1-pt2.
            double angle = 0;
            if (pt2 != EmptyPointF)
            {
                angle = Utilities.GetAngleOfTwoLines(g, pt1, pt0, pt1, pt1, pt2);
            }
            bool b = angle >= 0;
            if (bForward)
            {
                pts = GetArchSummit(g, pt0, pt1, b, 0);
            }
            else
            {
                pts = GetArchSummit(g, pt1, pt2, b, 0);
            }
            return b;
        }

        /// <summary>
        /// find the middle three points of the Rectangle gotten by the 2p
        /// </summary>
        /// <param name="pt0"></param>
        /// <param name="pt1"></param>
        /// <returns></returns>
        public static PointF[] GetArchSummit(Graphics g, PointF pt0, PointF pt1, bool b, Int32 nSummit)
        {
            // Three points over the chord from pt0 to pt1 at a quarter, a half and three quarters
            // of its length, raised h/1.3, h and h/1.3 to the right of the travel direction on
            // screen; h is a quarter of the chord. A non-zero nSummit replaces the chord length
            // for both spacing and height. Example: (0,0) to (40,0) gives (10,7.69), (20,10) and
            // (30,7.69), below the chord on screen.
            float dis = nSummit;
            if (nSummit == 0)
            {
                dis = (float)Utilities.DistanceOfTwoPoints(pt0, pt1, false);
            }
            float h = dis / 4;// we assume height is a quarter long
            g.TranslateTransform(pt0.X, pt0.Y);
            float angle = (float)Utilities.AngleOfPoints2(pt0, pt1);
            //shouxian sanshezhuanhuan
            g.RotateTransform(angle);
            PointF[] pts = { new PointF(dis / 4, h / 1.3f), new PointF(dis / 2, h),
							   new PointF(dis * 3 / 4, h / 1.3f)};
            TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.World, pts);

            g.ResetTransform();
            return pts;
        }

        /// <summary>
        /// Grows rect to cover the points' bounds. An empty rect is simply replaced, so a caller
        /// can start from RectangleF.Empty and merge point sets one at a time.
        /// </summary>
        public static void MergeBounder(ref RectangleF rect, PointF[] pts)
        {
            RectangleF temp = GetBounder(pts);
            if (rect == RectangleF.Empty)
            {
                rect = temp;
                return;
            }
            if (!rect.Contains(temp))
            {
                rect = RectangleF.Union(rect, temp);
            }
        }
        /// <summary>
        /// Builds a cloud outline as one cardinal-spline arch per pair of consecutive points. Each
        /// curve runs through the pair's ends and the three summit points from GetArchDirection;
        /// the first pair's direction test uses the point after it, and later pairs use the point
        /// before. Fewer than two points give an empty path. A non-zero nWiden passes the result
        /// through Widen with a pen of that width.
        /// </summary>
        public static GraphicsPath GetCloudGraphicsPath(PointF[] pts, Graphics g, uint nWiden)
        {
            PointF[] pts1 = null;
            PointF[] arch = null;
            System.Drawing.Drawing2D.GraphicsPath gp = new GraphicsPath();
            bool b = true;
            if (pts.Length < 2)
            {
                return gp;
            }
            else if (pts.Length == 2)
            {
                b = GetArchDirection(g, ref pts1, pts[0], pts[1], EmptyPointF, true);
                arch = new PointF[] { pts[0], pts1[0], pts1[1], pts1[2], pts[1]};
                gp.AddCurve(arch);
            }
            else
            {
                for (int i = 1; i < pts.Length; i++)
                {
                    if (i == 1)
                    {
                        b = GetArchDirection(g, ref pts1, pts[i - 1], pts[i], pts[i + 1], true);
                    }
                    else
                    {
                        b = GetArchDirection(g, ref pts1, pts[i - 2], pts[i - 1], pts[i], false);
                    }

                    arch = new PointF[] { pts[i - 1], pts1[0], pts1[1], pts1[2], pts[i]};
                    gp.AddCurve(arch);
                }
            }
            if (nWiden != 0)
            {
                Pen pen = new Pen(Color.Black, nWiden);
                Utilities.Widen(gp, pen);
                pen.Dispose();
            }
            return gp;
        }
        #region handle the Hashtable objects

        /// <summary>
        /// merge objects in HT and ht
        /// so we will let the updated be overwrited，rather than ignored，so we add Remove first，
        /// and then，Add
        /// </summary>
        /// <param name="HT">hashtable to be updated</param>
        /// <param name="ht">hashtable with the updates</param>
        public static void MergeHashtable(ref Hashtable HT, Hashtable ht)
        {
            // A null table on either side, or an empty ht, leaves HT as it is. Entries of HT whose
            // keys are not in ht stay unchanged.
            if (HT == null || ht == null || ht.Count == 0)
                return;
            IDictionaryEnumerator it = ht.GetEnumerator();
            while (it.MoveNext())
            {
                if (HT.Contains(it.Key))
                {
                    HT.Remove(it.Key);
                }
                HT.Add(it.Key, it.Value);
            }
        }

        /// <summary>
        /// create hatch image, if the hashtable contains enough information for drawing objects and bitmaps
        /// </summary>
        /// <param name="ht"></param>
        public static void GetDynamicHatch(IWinForm theView, ref Hashtable ht)
        {
            // Runs only when IMAGE_NAME, SYS_SCALE_VALUE and SYS_HATCH_COLOR are all present;
            // SYS_HATCH_RECT, when present, replaces the view's client rectangle as the hatch
            // area. The scale must be a boxed float and the colour a boxed Color, because unboxing
            // casts need the exact type. The created bitmap is stored under HATCH_IMAGE, replacing
            // any earlier entry.
            if (ht.Contains("IMAGE_NAME") && ht.Contains("SYS_SCALE_VALUE") && ht.Contains("SYS_HATCH_COLOR"))
            {
                // use Dialog SelectedItem items to create in the HashTable,
                String strHatchName = (String)ht["IMAGE_NAME"];
                Rectangle rect = ((CGarveLinView)theView).ClientRectangle;
                if (ht.Contains("SYS_HATCH_RECT"))
                {
                    rect = (Rectangle)ht["SYS_HATCH_RECT"];
                }
                float fScale = (float)ht["SYS_SCALE_VALUE"];
                Color color = (Color)ht["SYS_HATCH_COLOR"];

                ht["HATCH_IMAGE"] = (Bitmap)DlgHatchTypeSelection.CreateModifiedImage(strHatchName, rect, fScale, color, true);
            }

        }
        #endregion handle the Hashtable objects

        #region handle Points

        /// <summary>
        /// change the edit text box to model units from display units
        /// </summary>
        /// <param name="strPtX"></param>
        /// <param name="strPtY"></param>
        /// <returns></returns>
        public static Point Display2WorldPoint(CGarveLinView theView, ref String strPtX, ref String strPtY)
        {
            // Parses both strings with the current culture and truncates toward zero. It then
            // converts through the view's own Display2WorldPoint and writes the converted whole
            // numbers back into the strings. Example: "12.7" and "-3.9" become 12 and -3 before
            // conversion. Text that does not parse throws FormatException.
            float fx = float.Parse(strPtX), fy = float.Parse(strPtY);
            int ix = (int)fx, iy = (int)fy;
            Point pt = new Point(ix, iy);
            pt = theView.Display2WorldPoint(pt);
            strPtX = pt.X.ToString();
            strPtY = pt.Y.ToString();
            return pt;
        }

        #endregion handle Points

        /// <summary>
        /// Lengthen the line off its end(picked point), that it will give the extend line
        /// </summary>
        /// <param name="st"></param>
        public void LineLengthen(CGarveLinView theView, ref CGraph st, float fValue, DRAW_TYPE dt)
        {
            // Only CLine objects are changed; others return at once, before any undo record is
            // made. A clone marked MODIFIED goes to the undo list before the line is touched. The
            // end point is then recomputed in a frame with pt0 at the origin and the line along X,
            // so only the end moves and it stays on the line's direction.
            if (!(st is CLine))
            {
                return;
            }
            CGraph stUndo = st.Clone() as CGraph;
            stUndo.ActionType = ACTION_TYPE.MODIFIED;
            theView.AddUNDO(stUndo);
            st.RefreshObj(theView);
            PointF pt0 = ((CLine)st).PointBegin, pt1 = ((CLine)st).PointEnd;
            PointF[] pts = new PointF[2] { pt0, pt1 };
            // cache the info
            float angle = (float)Utilities.AngleOfPoints2(pt0, pt1);
            float dis0 = (float)Utilities.DistanceOfTwoPoints(pt0, pt1, false);
            System.Drawing.Graphics g = theView.GetGraphics();
            GraphicsContainer state = g.BeginContainer();
            try
            {
                g.TranslateTransform(pt0.X, pt0.Y);
                g.RotateTransform(angle);
                TransformPoints(g, CoordinateSpace.World, CoordinateSpace.Device, pts);
                switch (dt)
                {
                    // Segment span adds fValue to the current length. Example: a line 100 long
                    // with fValue 20 gets its end at local X 120.
                    case DRAW_TYPE.LENGTHEN_DELTA:
                        pts[1].X = dis0 + fValue;
                        break;
                    case DRAW_TYPE.LENGTHEN_PERCENT:
                        pts[1].X = dis0 * System.Math.Abs(fValue) / 100;
                        break;
                    case DRAW_TYPE.LENGTHEN_TOTAL:
                        pts[1].X = fValue;
                        break;
                    default:
                        break;
                }

                // Zeroing local Y puts the end exactly on the line through pt0 in its old
                // direction.
                pts[1].Y = 0;
                TransformPoints(g, CoordinateSpace.Device, CoordinateSpace.World, pts);
                g.ResetTransform();
            }
            catch (Exception e)
            {
                // An exception is shown on the status bar; PointEnd is still assigned from pts
                // after the finally block.
                MainForm.m_MainFoorm.SetStatusInfo(e.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                g.EndContainer(state);
            }
            ((CLine)st).PointEnd = pts[1];
            st.UpdateBorder();
        }
		
	}
}
