using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Tools;

namespace SelvaTix
{

    // Block graph object type
    [System.Serializable()]
    public class CBlock : CGraph
    {

        public ArrayList m_alBlockObjects;

        public PointF m_ptInsertPoint = Utilities.EmptyPointF;
        public string m_strBlockDescription = string.Empty;

        public CBlock()
            : base()
        {
            m_alBlockObjects = new ArrayList();
            m_ptInsertPoint = Utilities.EmptyPointF;
            m_strBlockDescription = string.Empty;
        }

        /// <summary>
        /// The table is not read; this builds the same empty block as the default constructor.
        /// </summary>
        public CBlock(Hashtable ht)
            : base()
        {
            m_alBlockObjects = new ArrayList();
            m_ptInsertPoint = Utilities.EmptyPointF;
            m_strBlockDescription = string.Empty;
        }

        [Description("Block objects collection"), Category("Geometry")]
        public ArrayList BlockObjects
        {
            get
            {
                return m_alBlockObjects;
            }
            set
            {
                m_alBlockObjects = value;
            }
        }

        [Category("Geometry"), Description("Block insert point")]
        public PointF InsertPoint
        {
            get
            {
                return (PointF)m_ptInsertPoint;
            }
            set
            {
                m_ptInsertPoint = value;
            }
        }

        [Category("Geometry"), Description("Block description")]
        public string BlockDescription
        {
            get
            {
                return m_strBlockDescription;
            }
            set
            {
                m_strBlockDescription = value;
            }
        }

        // Get the draw type
        // return the type
        public override DRAW_TYPE GetSystemDrawType()
        {
            return Tools.DRAW_TYPE.BLOCK;
        }


        /// Get the graphics path node
        // + param: theView - coordinate reference IWinForm base class
        // + return: the GraphicsPath
        // - Graph path is the path used to draw the graph, select the graph, hit test the graph, etc
        // - Note: This function is used to re-calcualte every time
        // - NOTE: Please DO NOT USE member variable to express grap path
        public override GraphicsPath GetGraphicsPath(IWinForm theView)
        {
            // An empty block has no path, so callers and GetRegion get null instead of an empty
            // path.
            if (BlockObjects.Count == 0)
                return null;

            GraphicsPath gp = new GraphicsPath();
            CGraph theGraph = null;

            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                // Each member starts its own figure so its outline is not joined to the previous
                // member's outline.
                gp.StartFigure();
                gp.AddPath(theGraph.GetGraphicsPath(theView), false);
            }

            // Return
            return gp;
        }

        /// Get the graphics path node
        // + param: theView - coordinate reference IWinForm base class
        // + param: bWiden - false by default
        // + return: the GraphicsPath
        // - Graph path is the path used to draw the graph, select the graph, hit test the graph, etc
        // - Note: This function is used to re-calcualte every time
        // - NOTE: Please DO NOT USE member variable to express grap path
        public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
        {
            if (BlockObjects.Count == 0)
                return null;

            GraphicsPath gp = new GraphicsPath();
            CGraph theGraph = null;

            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                gp.StartFigure();
                gp.AddPath(theGraph.GetGraphicsPath(theView, bWiden), false);
            }

            // Return
            return gp;
        }

        /// <summary>
        /// bPage and nWiden are handed unchanged to every member, so the combined path uses the
        /// same coordinate space and widening as each member.
        /// </summary>
        public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
        {
            if (BlockObjects.Count == 0)
                return null;

            GraphicsPath gp = new GraphicsPath();
            CGraph theGraph = null;

            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                gp.StartFigure();
                gp.AddPath(theGraph.GetGraphicsPath(theView, bPage, nWiden), false);
            }

            // Return
            return gp;
        }

        /// Get the region collection of drawing graph
        // + param: theView - IWinForn coordinates
        // + param: bWiden - default false
        // + return: the region
        public override Region GetRegion(IWinForm theView, bool bWiden)
        {
            // Returns null for an empty block, following GetGraphicsPath; callers must handle a
            // null region.
            GraphicsPath gp = GetGraphicsPath(theView, bWiden);
            if (gp == null)
                return null;
            Region theRegion = new Region(gp);
            return theRegion;
        }

        public override System.Drawing.Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
        {
            GraphicsPath gp = GetGraphicsPath(theView, bPage, nWiden);
            if (gp == null)
                return null;
            Region theRegion = new Region(gp);
            return theRegion;
        }

        // Check whether point is in on the drawing graph
        // + param: theView - the current view
        // + param: pt - the point
        // + return
        public override bool IsPointIn(CGarveLinView theView, Point pt)
        {
            // The block's own test comes first as a coarse filter. A hit only counts when the
            // point also falls on one of the members, so the space between members is not a hit.
            bool bResult = base.IsPointIn(theView, pt);
            if (bResult)
            {
                CGraph theGraph = null;
                for (int i = 0; i < BlockObjects.Count; i++)
                {
                    theGraph = (CGraph)BlockObjects[i];
                    if (theGraph.IsPointIn(theView, pt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override void RefreshObj(CGarveLinView theView)
        {
            // Invalidates the widened page region so the selection edge is repainted too. For an
            // empty block the region is null.
            Region rgn = GetRegion((IWinForm)theView, true, 1);
            theView.Invalidate(rgn);
        }


        // Draw graph function
        // the graph will same as the view
        public override void DrawGraph(IWinForm theView)
        {
            // Only an exact CGarveLinView counts as the same view; a subclass of it takes the other
            // branch.
            bool bSameView = (theView.GetType() == typeof(CGarveLinView));

            CGraph theGraph = null;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                if (bSameView)
                {
                    // keep the same
                    theGraph.IsSelected = this.IsSelected;
                    theGraph.IsHighlighted = this.IsHighlighted;
                    theGraph.DrawGraph(theView);
                }
                else
                {
                    // Members draw plain in other views, then are left with selected and
                    // highlighted set to true rather than their earlier state.
                    theGraph.IsSelected = theGraph.IsHighlighted = false;
                    theGraph.DrawGraph(theView);
                    theGraph.IsSelected = theGraph.IsHighlighted = true;
                }
            }
        }

        public override void DrawGraph(Graphics g)
        {
            CGraph theGraph = null;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                theGraph.DrawGraph(g);
            }
        }

        /// <summary>
        /// Sets BoundingRect to the union of the members' bounding rectangles. Example: 0,0,10,10
        /// and 5,5,20,20 give 0,0,25,25. An empty block gets an empty rectangle at 0,0.
        /// </summary>
        public void UpdateBorder()
        {
            int nMinx = 0, nMiny = 0, nMaxx = 0, nMaxy = 0;
            int nTmpLeft = 0, nTmpTop = 0, nTmpRight = 0, nTmpBottom = 0;

            for (int i = 0; i < BlockObjects.Count; i++)
            {
                CGraph theGraph = (CGraph)BlockObjects[i];
                nTmpLeft = theGraph.BoundingRect.X;
                nTmpTop = theGraph.BoundingRect.Y;
                nTmpRight = theGraph.BoundingRect.Right;
                nTmpBottom = theGraph.BoundingRect.Bottom;

                if (i == 0)
                {
                    BoundingRect = theGraph.BoundingRect;
                    nMinx = nTmpLeft;
                    nMiny = nTmpTop;
                    nMaxx = nTmpRight; ;
                    nMaxy = nTmpBottom;
                }
                else
                {
                    nMinx = Math.Min(nMinx, nTmpLeft);
                    nMiny = Math.Min(nMiny, nTmpTop);
                    nMaxx = Math.Max(nMaxx, nTmpRight);
                    nMaxy = Math.Max(nMaxy, nTmpBottom);
                }
            }
            BoundingRect = new Rectangle(nMinx, nMiny, nMaxx - nMinx, nMaxy - nMiny);
        }

        // Rotate the graph object by an angle around the center
        // + param theView - the view
        // + param angle - the angle theta component in rectangular coordinate
        public override void Rotate(IWinForm theView, float angle)
        {
            // Despite its name, this is the centre of the block's bounding rectangle; all members
            // turn about this one point so they keep their places relative to each other.
            PointF upLeft = new PointF(BoundingRect.X + BoundingRect.Width / 2f, BoundingRect.Y + BoundingRect.Height / 2f);
            CGraph theGraph = null;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                // Member selection is cleared so members do not draw as selected on their own
                // after the turn.
                theGraph.IsSelected = false;
                theGraph.IsHighlighted = false;
                theGraph.Rotate(theView, upLeft, angle);
            }
        }

        public override bool ExplodeObject(IWinForm theView)
        {
            CGraph theGraph = null;
            CGraph theNewGraph = null;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                theGraph.IsSelected = false;
                theGraph.IsHighlighted = false;
                // Clones of the members are added to the document; the block and its member list
                // are left as they are.
                theNewGraph = (CGraph)theGraph.Clone();
                ((CGarveLinView)theView).GetDocument().GraphsAL.Add(theNewGraph);
            }
            return true;
        }

        // Scale graph
        // + param: theView - the view
        // + param: pt - the scale origin
        // + param: dScale - the scaling factor.
        public override void ScaleObject(IWinForm theView, PointF pt, float dScaleX, float dScaleY)
        {
            CGraph theGraph = null;
            PointF center = Utilities.EmptyPointF;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                // Each member's centre is scaled about the block's origin pt, the member is moved
                // there, and then it is scaled about its new centre. This keeps gaps between
                // members in step with the scale.
                center = Utilities.CenterOfRectangle(theGraph.BoundingRect);
                PointF[] ptsAbsPoints = { center };
                Utilities.ScalePoints(theView, ref ptsAbsPoints, pt, dScaleX, dScaleY);
                center = ptsAbsPoints[0];
                theGraph.Move(center);
                theGraph.ScaleObject(theView, center, (float)dScaleX, (float)dScaleY);
            }
        }

        public override void Move(SizeF xy)
        {
            // A zero offset returns early, so members are not touched.
            if (xy == SizeF.Empty)
                return;

            CGraph theGraph = null;
            for (int i = 0; i < BlockObjects.Count; i++)
            {
                theGraph = (CGraph)BlockObjects[i];
                theGraph.Move(xy);
            }
            UpdateBorder();
        }
    }

}
