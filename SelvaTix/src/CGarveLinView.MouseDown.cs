/*
 * Handles a mouse press on the drawing view and routes it by the current tool, held in
 * m_TheDoc.DrawType, and by any pending dialog step in m_TheDoc.dlgRepeat. Early exits come first:
 * dragging a splitter edge, hiding the GO input box, a repeat dialog that takes the press, INFO_
 * queries and window text placement. Multi-press tools keep their progress between presses in
 * shared fields: m_FirstPoint, with Utilities.EmptyPoint meaning no point yet; m_pCuttingLine for
 * a picked reference line or object; and m_alJoin for join picks. Each press therefore either
 * stores one step or completes the object. Most new objects are added to m_TheDoc.GraphsAL and
 * passed to AddUNDO, and many edits record a MODIFIED clone through AddUNDO before the object is
 * changed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Resources;

using Tools;
using WeifenLuo.WinFormsUI;


namespace SelvaTix
{
    public partial class CGarveLinView : DockContent, IWinForm
    {

        /// <summary>
        /// The press position is read once into pt, which orthogonal locking and snapping may
        /// adjust before a tool uses it. Several branches instead build a fresh Point from e.X and
        /// e.Y, so those branches see the raw press and not the adjusted pt.
        /// </summary>
        private void _MouseDown(object sender, MouseEventArgs e)
        {
            // Right presses land in this block and do nothing here, so every branch below runs
            // only for left, middle or extra buttons.
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                // Page position of the press; orthogonal locking and the snap rectangle below may
                // still move it.
                Point pt = new Point(e.X, e.Y);

                // A split cursor means the press is on a splitter edge. The start is stored and
                // the mouse captured so the drag can be followed, and no tool sees this press.
                if (this.Cursor == Cursors.HSplit || this.Cursor == Cursors.VSplit)
                {
                    m_FirstPoint = Page2WorldPoint(pt);
                    this.Capture = true;
                    return;
                }

                // While the GO input box is showing, a press only hides it and calls ReactionGO.
                // It returns before any tool, so the click point itself is not used.
                if (GO != null)
                {
                    if (GO.Visible)
                    {
                        GO.Hide();
                        this.ReactionGO();
                        return;
                    }
                }

                // Cursor.Current changes the shown cursor for now only. The view's own Cursor
                // property, which the splitter test above reads, is left as it is.
                Cursor.Current = Cursors.Arrow;
                // In orthogonal mode with a first point stored, pt is pulled onto the horizontal
                // or vertical line through that point, whichever axis the move is longer along.
                // Example: first point at page (100,100) and a press at (160,120) give dx 60 and
                // dy 20, so bSame is true and pt.Y becomes 100, giving (160,100).
                if (m_bOrthogonal && m_FirstPoint != (PointF)Utilities.EmptyPoint)
                {
                    Point _pf = World2PagePoint(m_FirstPoint);
                    bool bSame = false;
                    bSame = (Math.Abs(pt.X - _pf.X) > Math.Abs(pt.Y - _pf.Y));
                    // bSame is false when the vertical move is at least as long as the horizontal
                    // one, ties included, so in that case X is locked to the first point's X.
                    if (!bSame) pt.X = _pf.X;
                    else pt.Y = _pf.Y;

                }

                // A pending repeat dialog gets the left press first. When DlgRepeat reports
                // success the press is used up; otherwise it goes on to the tool code below.
                if (m_TheDoc.dlgRepeat != DIALOG_REPEAT.NULL && e.Button == MouseButtons.Left)
                {
                    bool bSuccess_dlgRepeat = this.DlgRepeat(sender, e);
                    if (bSuccess_dlgRepeat)
                    {
                        return;
                    }
                }

                // The snap type text is cleared before the tools run, so a value from an earlier
                // press is not carried over.
                this.SHORT_SNAP_TYPE = "";


                // From here on the mouse stays captured in every branch. PAN_POINT and the ZOOM_
                // and PAN_ tools test this.Capture as a guard, so this line must come before them.
                this.Capture = true;

                // INFO_ tools are matched by the enum name prefix. A DRAW_TYPE member whose name
                // starts with INFO_ but matches none of the five listed cases still enters this
                // block, and its press is swallowed by the return.
                if (m_TheDoc.DrawType.ToString().StartsWith("INFO_"))
                {
                    if (m_TheDoc.DrawType == DRAW_TYPE.INFO_DISTANCE) this._ShowDistance(pt);
                    else if (m_TheDoc.DrawType == DRAW_TYPE.INFO_LENGTH) this._ShowLength(pt);
                    else if (m_TheDoc.DrawType == DRAW_TYPE.INFO_ANGLE) this._ShowAngle(pt);
                    else if (m_TheDoc.DrawType == DRAW_TYPE.INFO_AREA) this._ShowArea(pt);
                    else if (m_TheDoc.DrawType == DRAW_TYPE.INFO_PROPERTY) this._ShowProperty(pt);
                    return;
                }

                // OBJECT_MATCHING first tries _ObjectMatching. When nothing is matched, the press
                // goes on to the selection block below, whose condition also lists
                // OBJECT_MATCHING.
                if (m_TheDoc.DrawType == DRAW_TYPE.OBJECT_MATCHING)
                {
                    bool bMatched = _ObjectMatching(pt);
                    if (bMatched == true) return;
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.LIMITED_TEXT)  // let user click two points to draw area
                {
                    // LIMITED_TEXT takes two presses. The first stores a corner and turns on
                    // window selection. The second uses the stored m_FirstPoint and m_LastPoint as
                    // opposite corners, and the position of that second press is not used.
                    if (m_FirstPoint == Utilities.EmptyPoint)
                    {
                        m_FirstPoint = this.Page2WorldPoint(pt);
                        m_bIsWinSelect = true;
                    }
                    else
                    {
                        Point ptFirst = World2PagePoint(m_FirstPoint);
                        Point ptLast = World2PagePoint(m_LastPoint);

                        // Min and max normalise the corners, so the area may be drawn in any
                        // direction. Example: corners (50,80) and (20,120) give l=20, r=50, t=80
                        // and b=120, which is a 30 by 40 rectangle at (20,80).
                        int l = Math.Min(ptFirst.X, ptLast.X);
                        int r = Math.Max(ptFirst.X, ptLast.X);
                        int t = Math.Min(ptFirst.Y, ptLast.Y);
                        int b = Math.Max(ptFirst.Y, ptLast.Y);

                        Rectangle rect = new Rectangle(l, t, r - l, b - t);

                        // The rectangle outline is widened with a 4-pixel pen, and that band is
                        // invalidated and updated at once. This repaints the area around the
                        // border before CreateLimitedText runs.
                        GraphicsPath path = new GraphicsPath();
                        path.AddRectangle(rect);
                        using (Pen pen = new Pen(Color.Black, 4))
                        {
                            Utilities.Widen(path, pen);
                            Region rgn = new Region(path);
                            this.Invalidate(rgn);
                            this.Update();
                            rgn.Dispose();
                        }
                        this.CreateLimitedText(rect);
                        // Both corner points go back to the sentinel and window selection is
                        // turned off, so the next press starts a new area.
                        m_FirstPoint = m_LastPoint = Utilities.EmptyPoint;
                        m_bIsWinSelect = false;
                    }
                    return;
                }

                // In STAND_BY, with selection grip marks present and a hotspot under the cursor,
                // the press starts an edit of the hotspot object. A MODIFIED clone of
                // m_alHotspot[0] is recorded for undo before any change, and the press is stored
                // as the start point.
                if (m_TheDoc.DrawType == DRAW_TYPE.STAND_BY && m_alPointSelSignList.Count > 0 && m_pHotspot != Utilities.EmptyPoint && m_alHotspot.Count > 0)
                {
                    CGraph cgHotspot = (CGraph)m_alHotspot[0];
                    CGraph cgUndo = cgHotspot.Clone() as CGraph;
                    cgUndo.ActionType = ACTION_TYPE.MODIFIED;
                    // The undo copy is stored unselected and unhighlighted, so restoring it does
                    // not bring back the old selection state.
                    cgUndo.IsHighlighted = cgUndo.IsSelected = false;
                    this.AddUNDO(cgUndo);
                    m_FirstPoint = Page2WorldPoint(pt);
                    this.m_bIsWinSelect = false;
                    return;
                }

                // When a snap rectangle is active, pt is moved to its centre and then passed
                // through World2PagePoint. Example: a rectangle at (40,60) of size 10 by 6 gives
                // the centre (45,63) before conversion, using integer halves.
                if (m_rSnapInvalidate != Rectangle.Empty)
                {
                    pt.X = m_rSnapInvalidate.X + m_rSnapInvalidate.Width / 2;
                    pt.Y = m_rSnapInvalidate.Y + m_rSnapInvalidate.Height / 2;
                    pt = this.World2PagePoint(pt);
                }

                // These are the selection-style states: the idle and detail-modify tools, and each
                // dialog step that asks the user to pick objects. A press on an object selects it
                // through _DrawSelectObject. A press on empty space may start a window selection
                // instead, and some dialog steps then run their command.
                if (m_TheDoc.DrawType == DRAW_TYPE.STAND_BY || m_TheDoc.DrawType == DRAW_TYPE.DETAIL_MODIFY ||
                        m_TheDoc.DrawType == DRAW_TYPE.OBJECT_MATCHING || m_TheDoc.dlgRepeat == DIALOG_REPEAT.POLAR_OBJECT ||
                        m_TheDoc.dlgRepeat == DIALOG_REPEAT.ROTATE_OBJECT || m_TheDoc.dlgRepeat == DIALOG_REPEAT.SCALE_SELECT_OBJECTS ||
                         m_TheDoc.dlgRepeat == DIALOG_REPEAT.MOVE_COPY_SELECTION || m_TheDoc.dlgRepeat == DIALOG_REPEAT.ARRAY_COPY_SELECTION ||
                        m_TheDoc.dlgRepeat == DIALOG_REPEAT.BLOCK_DEFINITION_PICK_OBJECT || m_TheDoc.dlgRepeat == DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT ||
                        m_TheDoc.dlgRepeat == DIALOG_REPEAT.PRINT_PICK_OBJECT || m_TheDoc.dlgRepeat == DIALOG_REPEAT.PRINT_SELECT_OBJECTS)
                {

                    // Only left presses select; a middle or extra-button press returns here.
                    if (e.Button != MouseButtons.Left) return;
                    int idx = -1;
                    // Hit testing uses the raw e.X and e.Y, not the snapped or orthogonal pt.
                    CGraph cg = this.ObjectOnClickedPoint(new Point(e.X, e.Y), ref idx);
                    if (cg != null)
                    {
                        // The object's layer row comes from the layer manager. Sub-item 1 holds
                        // the on/off flag and sub-item 3 the freeze flag, both as text, compared
                        // with the exact lowercase "true" and "false".
                        ListViewItem lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(cg.Layer);
                        if (lvi != null)
                        {
                            string szOnOffStatus = lvi.SubItems[1].Text;
                            string szFreezeStatus = lvi.SubItems[3].Text;


                            // Only objects on a layer that is on and not frozen are selected.
                            // Otherwise the press is ignored for selection and control goes on to
                            // the dialog steps below.
                            if (szOnOffStatus == "true" && szFreezeStatus == "false")
                            {
                                _DrawSelectObject(cg);

                                SetStatusInfo("Total number of selected object is: " + this._GetSelectedNumber());
                            }
                        }
                        else
                        {
                            // An object whose layer is missing is not selected. Its layer is set
                            // to "0" and a status message says so.
                            SetStatusInfo("Layer \"" + cg.Layer + "\" of object \"" + cg.ObjID + "\" does not existed. Set layer to \"0\"");
                            cg.Layer = "0";
                        }
                    }
                    else
                        if (m_TheDoc.DrawType == DRAW_TYPE.STAND_BY || m_TheDoc.DrawType == DRAW_TYPE.OBJECT_MATCHING
                            || m_TheDoc.DrawType == DRAW_TYPE.LENGTHEN
                            || (m_TheDoc.DrawType == DRAW_TYPE.TABLE && m_TheDoc.dlgRepeat == DIALOG_REPEAT.TABLE_WINDOW_BOUNDARY)
                            || (m_TheDoc.DrawType == DRAW_TYPE.BLOCK && m_TheDoc.dlgRepeat == DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT))
                        {
                            // When a press in these states hits no object, a window selection
                            // starts from this point and the method returns, so none of the dialog
                            // steps below run on it.
                            m_FirstPoint = Page2WorldPoint(pt);
                            m_bIsWinSelect = true;
                            return;
                        }

                    #region This part is added for our dlg division

                    // Each dialog step sets dlgRepeat back to NULL before running its command. The
                    // command therefore runs once, and later presses fall back to normal
                    // selection.
                    if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.POLAR_OBJECT)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        this.PolarCopyObject(true, Utilities.EmptyPoint);
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.ROTATE_OBJECT)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        this.RotateObject(Utilities.EmptyPoint);
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.SCALE_SELECT_OBJECTS)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        this.ScaleObject(Utilities.EmptyPointF);
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.MOVE_COPY_SELECTION)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        this.RunMoveCopy(Utilities.EmptyPoint);
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.ARRAY_COPY_SELECTION)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        this.ArrayCopy();
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.BLOCK_DEFINITION_PICK_OBJECT || m_TheDoc.dlgRepeat == DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT)
                    {
                        // MakeBlock runs only when no window selection is pending. Otherwise
                        // dlgRepeat stays set and the block step waits for a later press.
                        if (this.m_bIsWinSelect == false)
                        {
                            m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                            this.MakeBlock(null);
                        }
                    }
                    else if (m_TheDoc.dlgRepeat == DIALOG_REPEAT.PRINT_PICK_OBJECT)
                    {
                        m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
                        MainForm.m_MainFoorm.RunPrintDialog(Utilities.EmptyPointF);
                    }
                    #endregion
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.HATCH)
                {
                    // A hatch or gradient hatch is created at the press point by CreateHatch or
                    // CreateGradientHatch, and only for a left press.
                    if (e.Button != MouseButtons.Left) return;

                    this.CreateHatch(pt);
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.GRADIENT_HATCH)
                {
                    if (e.Button != MouseButtons.Left) return;

                    this.CreateGradientHatch(pt);
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.TEXT_GRADIENT || m_TheDoc.DrawType == DRAW_TYPE.IMAGE)
                {
                    // TEXT_GRADIENT and IMAGE place an object already held in m_CurrentGraph; if
                    // there is none, the press does nothing.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (this.m_CurrentGraph != null)
                        {
                            Rectangle m_Rect = this.m_CurrentGraph.BoundingRect;

                            // The object is centred on the click in page pixels. Unlike the table
                            // branch below, its size is not scaled by the zoom factor.
                            pt.X -= m_Rect.Width / 2;
                            pt.Y -= m_Rect.Height / 2;

                            // Example: a 100 by 40 object clicked at page (300,200) gets the
                            // top-left (250,180) before conversion. The same converted point is
                            // stored both as the bounding box location and as LeftTop.
                            m_Rect.Location = this.Page2WorldPoint(pt);
                            this.m_CurrentGraph.BoundingRect = m_Rect;
                            ((CMetrix)m_CurrentGraph).LeftTop = this.Page2WorldPoint(pt);
                            this.m_CurrentGraph.DrawGraph(this);

                            // Placement ends the tool. The object joins the document and is
                            // recorded for undo, then the cursor and DrawType go back to standby.
                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);

                            this.setCursor(1);
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.TABLE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (this.m_CurrentGraph != null)
                        {
                            Rectangle m_Rect = this.m_CurrentGraph.BoundingRect;

                            // For tables, the half size is scaled by m_fZoomScale before it is
                            // subtracted, then cast to int. Example: width 200 at zoom 0.5 gives a
                            // horizontal offset of 50 pixels.
                            pt.X -= (int)(m_Rect.Width / 2 * m_fZoomScale);
                            pt.Y -= (int)(m_Rect.Height / 2 * m_fZoomScale);


                            m_Rect.Location = this.Page2WorldPoint(pt);
                            this.m_CurrentGraph.BoundingRect = m_Rect;
                            // The table's point list is rebuilt from the four corners of its moved
                            // bounding rectangle, and UpdateTableCell then runs on the table in
                            // its new place.
                            PointF[] pVertex = Utilities.GetRectangleFVertex((RectangleF)this.m_CurrentGraph.BoundingRect);
                            this.m_CurrentGraph.PointsAL = Utilities.ConvertArray2AL(pVertex);

                            ((CTable)m_CurrentGraph).UpdateTableCell();
                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);

                            this.setCursor(1);
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.LINE || m_TheDoc.DrawType == DRAW_TYPE.CONSTRUCTION_LINE ||
                         m_TheDoc.DrawType == DRAW_TYPE.RAY || m_TheDoc.DrawType == DRAW_TYPE.CAP_LINE)
                {
                    // These tools take two presses. The first stores the start point and the
                    // second builds the object from the start to the press.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            m_FirstPoint = this.Page2WorldPoint(pt);
                        }
                        else
                        {
                            // A second press on the same converted point would give a zero-length
                            // line, so it is ignored and the first point is kept.
                            if (m_FirstPoint == this.Page2WorldPoint(pt)) return;

                            PointF[] pointFArray = { m_FirstPoint, this.Page2WorldPoint(pt) };
                            // The Hashtable is the creation request: TYPE picks the class, and
                            // BEGIN_POINT and END_POINT give the two ends. CreateNewGraph receives
                            // it.
                            Hashtable htbl = new Hashtable();

                            if (m_TheDoc.DrawType == DRAW_TYPE.LINE) htbl["TYPE"] = typeof(CLine);
                            else if (m_TheDoc.DrawType == DRAW_TYPE.CONSTRUCTION_LINE) htbl["TYPE"] = typeof(CConstructionLine);
                            else if (m_TheDoc.DrawType == DRAW_TYPE.RAY) htbl["TYPE"] = typeof(CRay);
                            else if (m_TheDoc.DrawType == DRAW_TYPE.CAP_LINE)
                            {
                                // CAP_LINE takes its end caps from DlgLineCapDefinition. When that
                                // returns null, both ends default to LineCap.Flat, and TYPE is
                                // then added to whichever table is used.
                                htbl = DlgLineCapDefinition.GetData();
                                if (htbl == null)
                                {
                                    htbl = new Hashtable();
                                    htbl["BEGIN_CAP"] = LineCap.Flat;
                                    htbl["END_CAP"] = LineCap.Flat;
                                }
                                htbl["TYPE"] = typeof(CCapLine);
                            }
                            htbl["BEGIN_POINT"] = pointFArray[0];
                            htbl["END_POINT"] = pointFArray[1];
                            this.CreateNewGraph(htbl, null);

                            // The start is reset after each line, so the next press begins a new
                            // line and lines are not chained.
                            this.m_FirstPoint = Utilities.EmptyPoint;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.POLY_LINE || m_TheDoc.DrawType == DRAW_TYPE.WIPEOUT)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The first press creates an empty CPolyLine, closed for WIPEOUT, and adds
                        // it to the document and to undo. Every press, the first one included,
                        // then appends a vertex.
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            bool bIsClosed = m_TheDoc.DrawType == DRAW_TYPE.WIPEOUT ? true : false;
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CPolyLine);
                            htbl["IS_CLOSED"] = bIsClosed;
                            // For WIPEOUT, DrawType is set to POLY_LINE only around the NewGraph
                            // call and then restored. NewGraph therefore sees POLY_LINE while the
                            // tool stays WIPEOUT.
                            if (bIsClosed == true) m_TheDoc.DrawType = DRAW_TYPE.POLY_LINE;
                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                            if (bIsClosed == true) m_TheDoc.DrawType = DRAW_TYPE.WIPEOUT;
                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);
                        }

                        // The vertex is converted as a PointF through Page2WorldPointF, while
                        // m_FirstPoint below is stored through the integer Page2WorldPoint.
                        PointF[] pf = { pt };
                        this.Page2WorldPointF(ref pf);
                        this.m_CurrentGraph.PointsAL.Add(pf[0]);

                        // The border is updated and the object refreshed and drawn after each
                        // vertex, so the polyline shows every new point as it is added.
                        this.m_CurrentGraph.UpdateBorder();
                        this.m_CurrentGraph.RefreshObj(this);
                        this.m_CurrentGraph.DrawGraph(this);

                        // m_FirstPoint stays set while the polyline grows, which tells the next
                        // press to append rather than create; this method never resets it for this
                        // tool.
                        m_FirstPoint = this.Page2WorldPoint(pt);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.MULTI_LINE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The first press creates a CMultiLine with the document's
                        // MULTI_LINE_DISTANCE and records it for undo. Later presses only add
                        // points.
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CMultiLine);
                            htbl["DISTANCE"] = m_TheDoc.MULTI_LINE_DISTANCE;
                            m_CurrentGraph = m_TheDoc.NewGraph(htbl);

                            this.m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                            this.AddUNDO(m_CurrentGraph);
                        }
                        // A second press on the last node (as a double click gives) has no
                        // segment to offset; it is ignored.
                        else if (m_FirstPoint == this.Page2WorldPoint(pt)) return;

                        PointF[] pf = { pt };
                        this.Page2WorldPointF(ref pf);
                        // Points are added through AddPointsAL, which also receives the view,
                        // unlike the plain PointsAL.Add used for polylines and curves.
                        this.m_CurrentGraph.AddPointsAL(this, pf[0]);

                        m_CurrentGraph.RefreshObj(this);
                        m_CurrentGraph.DrawGraph(this);

                        m_FirstPoint = this.Page2WorldPoint(pt);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.CURVE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A CCurve is created on the first press, but it is not added to GraphsAL
                        // or recorded for undo here; these presses only collect its points.
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CCurve);
                            htbl["IS_CLOSED"] = false;
                            this.m_CurrentGraph = null;
                            this.m_CurrentGraph = this.m_TheDoc.NewGraph(htbl);
                        }

                        PointF[] pf = { pt };
                        this.Page2WorldPointF(ref pf);
                        this.m_CurrentGraph.PointsAL.Add(pf[0]);

                        m_FirstPoint = this.Page2WorldPoint(pt);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.POLYGON_RECT)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // m_FirstPoint is passed by ref, so CreatePolygonWithRectangle decides
                        // when the first point is stored or reset.
                        this.CreatePolygonWithRectangle(ref m_FirstPoint, this.Page2WorldPoint(pt));
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.POLYGON_POINT_RADIUS)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // As with POLYGON_RECT, the helper receives m_FirstPoint by ref and
                        // manages the two-press state itself.
                        this.CreatePolygonWithPointRadius(ref m_FirstPoint, this.Page2WorldPoint(pt));
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.CIRCLE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // A circle needs two presses. The second builds a square from the two
                        // points, so the result stays round whatever the drag shape.
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            m_FirstPoint = this.Page2WorldPoint(pt);
                        }
                        else
                        {
                            pt = this.Page2WorldPoint(pt);
                            // Min and max give the top-left, and the larger side length is used
                            // for both sides. Example: points (10,20) and (40,30) give top-left
                            // (10,20) and sides 30 and 10, so the square runs to (40,50).
                            int iLeft = Math.Min(pt.X, m_FirstPoint.X);
                            int iTop = Math.Min(pt.Y, m_FirstPoint.Y);
                            int iRight = Math.Max(pt.X, m_FirstPoint.X);
                            int iBottom = Math.Max(pt.Y, m_FirstPoint.Y);

                            Point ptFirst = new Point(iLeft, iTop);
                            Point ptLast = ptFirst;
                            ptLast.X += +Math.Max(iRight - iLeft, iBottom - iTop);
                            ptLast.Y += +Math.Max(iRight - iLeft, iBottom - iTop);

                            // The two corners of that square are passed as BEGIN_POINT and
                            // END_POINT of the CCircle request.
                            PointF[] pf = { ptFirst, ptLast };
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CCircle);
                            htbl["BEGIN_POINT"] = pf[0];
                            htbl["END_POINT"] = pf[1];
                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                            this.m_CurrentGraph.RefreshObj(this);
                            this.AddUNDO(this.m_CurrentGraph);
                            FlashObject(m_CurrentGraph);
                            // The start is reset so the next press begins a new circle.
                            // m_CurrentGraph keeps pointing at the new circle.
                            m_FirstPoint = Utilities.EmptyPoint;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.ELLIPSE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            m_FirstPoint = this.Page2WorldPoint(pt);
                        }
                        else
                        {
                            // Unlike the circle, the ellipse gets the two points as pressed, with
                            // no ordering or squaring.
                            pt = this.Page2WorldPoint(pt);
                            PointF[] pf = { m_FirstPoint, pt };
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CEllipse);
                            htbl["BEGIN_POINT"] = pf[0];
                            htbl["END_POINT"] = pf[1];
                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                            this.m_CurrentGraph.RefreshObj(this);
                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);
                            FlashObject(m_CurrentGraph);
                            m_FirstPoint = Utilities.EmptyPoint;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.RECTANGLE)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            m_FirstPoint = this.Page2WorldPoint(pt);
                        }
                        else
                        {
                            // The rectangle also takes the two points as pressed; the request gets
                            // them in press order.
                            PointF[] pf = { m_FirstPoint, Page2WorldPoint(pt) };
                            Hashtable htlb = new Hashtable();
                            htlb["TYPE"] = typeof(CRectangle);
                            htlb["BEGIN_POINT"] = pf[0];
                            htlb["END_POINT"] = pf[1];
                            m_CurrentGraph = m_TheDoc.NewGraph(htlb);
                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);
                            FlashObject(m_CurrentGraph);
                            m_FirstPoint = Utilities.EmptyPoint;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.DRAW_ARCH)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            m_FirstPoint = this.Page2WorldPoint(pt);
                        }
                        else
                        {
                            // An arc needs two distinct points, so a second press on the first
                            // point is ignored and the first point is kept.
                            if (m_FirstPoint.Equals(this.Page2WorldPoint(pt))) return;

                            PointF[] pf = { m_FirstPoint, this.Page2WorldPoint(pt) };
                            Hashtable htAL = new Hashtable();
                            htAL["TYPE"] = typeof(CArch);
                            htAL["BEGIN_POINT"] = pf[0];
                            htAL["END_POINT"] = pf[1];
                            // CENTER_RADIUS is false here. The fillet code below sets it true and
                            // adds CENTER_POINT and RADIUS_LENGTH instead of two end points.
                            htAL["CENTER_RADIUS"] = false;
                            this.m_CurrentGraph = m_TheDoc.NewGraph(htAL);

                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);
                            FlashObject(m_CurrentGraph);
                            m_FirstPoint = Utilities.EmptyPoint;
                            // m_CurrentGraph is cleared after each arc, while the circle, ellipse
                            // and rectangle branches leave it pointing at their new object.
                            this.m_CurrentGraph = null;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.TEXT)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        String text = "My Text";
                        Font font = this.Font;
                        Brush brush = Brushes.Blue;
                        // The edit dialog opens with this default text, font and brush. A null
                        // result means it was cancelled, and one without TEXT that the text was
                        // left empty: no text is created.
                        Hashtable htAL = RunTextEdit(text, font, brush);

                        if (htAL == null || !htAL.Contains("TEXT")) return;

                        // The text is placed at pt, which may already have been moved by
                        // orthogonal locking or the snap rectangle.
                        this.CreateTextObject(htAL, pt);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.POINT)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // Any exception while creating the point is logged through Log.DoException
                        // and does not leave this handler.
                        try
                        {
                            PointF[] pf = { pt };
                            this.Page2WorldPointF(ref pf);
                            Hashtable htAL = new Hashtable();
                            htAL["TYPE"] = typeof(CPoint);
                            htAL["POINT"] = pf[0];

                            this.m_CurrentGraph = m_TheDoc.NewGraph(htAL);
                            this.m_CurrentGraph.DrawGraph(this);

                            this.m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);
                        }
                        catch (Exception ex)
                        {
                            Log log = new Log();
                            log.DoException(this, ex);
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.FREE_HAND_DRAW)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // Each left press starts a new CFreeHandDraw with no points, already added
                        // to the document and to undo; this method adds no points to it.
                        Hashtable htbl = new Hashtable();
                        htbl["TYPE"] = typeof(CFreeHandDraw);

                        this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                        this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                        this.AddUNDO(this.m_CurrentGraph);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.POLY_CLOUD)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The first press creates the cloud with one point and records it. The
                        // second press adds another point, updates the border and clears
                        // m_FirstPoint, m_LastPoint and m_CurrentGraph, so here a cloud is made
                        // from two presses.
                        if (m_FirstPoint == Utilities.EmptyPoint)
                        {
                            Hashtable htbl = new Hashtable();
                            htbl["TYPE"] = typeof(CPolyCloud);

                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                            PointF[] pf = { pt };
                            this.Page2WorldPointF(ref pf);
                            this.m_CurrentGraph.PointsAL.Add(pf[0]);

                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                            this.AddUNDO(this.m_CurrentGraph);

                            m_FirstPoint = Page2WorldPoint(pt);
                        }
                        else
                        {
                            PointF[] pf = { pt };
                            this.Page2WorldPointF(ref pf);
                            this.m_CurrentGraph.PointsAL.Add(pf[0]);

                            m_CurrentGraph.UpdateBorder(this);
                            this.m_FirstPoint = Utilities.EmptyPoint;
                            this.m_LastPoint = Utilities.EmptyPoint;
                            this.m_CurrentGraph = null;
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.SCALE || m_TheDoc.DrawType == DRAW_TYPE.ROTATE ||
                         m_TheDoc.DrawType == DRAW_TYPE.MOVE || m_TheDoc.DrawType == DRAW_TYPE.COPY)
                {
                    // Scale, rotate, move and copy tools only record their anchor point on the
                    // press; move and copy act on the release.
                    m_FirstPoint = Page2WorldPoint(new Point(e.X, e.Y));
                }
                else if (m_TheDoc.DrawType.ToString().StartsWith("DIM_"))
                {
                    // DIM_ tools are matched by name prefix, and a DIM_ member not listed below
                    // gets no action.
                    if (m_TheDoc.DrawType == DRAW_TYPE.DIM_ALIGNED || m_TheDoc.DrawType == DRAW_TYPE.DIM_LINEAR)
                    {
                        // Aligned and linear dimensions collect their points through
                        // AddingSelectedDimPoint; the right-button test hands such a press to
                        // _ContextMenu.
                        if (e.Button == MouseButtons.Right) this._ContextMenu(null, e);
                        else this.AddingSelectedDimPoint(e);
                    }
                    else if (m_TheDoc.DrawType == DRAW_TYPE.DIM_ANGULAR)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // An angular dimension takes two line picks. While m_pCuttingLine is
                            // empty, the first pick fills it through _setCuttingLine and the
                            // status line asks for the second.
                            if (m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
                            {
                                this._setCuttingLine(e);
                                this.SetStatusInfo("Please select second of total 2 non-parallel line segments");
                            }
                            else
                            {
                                // The first line's ends and its index, kept in
                                // m_pCuttingLine[3].X, are copied out before the second
                                // _setCuttingLine call overwrites m_pCuttingLine.
                                PointF ptFirstBegin = (PointF)m_pCuttingLine[0];
                                PointF ptFirstEnd = (PointF)m_pCuttingLine[1];
                                int nFirstLine = m_pCuttingLine[3].X;

                                this._setCuttingLine(e);

                                PointF ptSecondBegin = (PointF)m_pCuttingLine[0];
                                PointF ptSecondEnd = (PointF)m_pCuttingLine[1];
                                int nSecondLine = m_pCuttingLine[3].X;

                                // Two picks that give the same index are refused with a message.
                                // m_pCuttingLine now holds that line, so the next press is
                                // compared with it.
                                if (nFirstLine != nSecondLine)  // Check if different line segments
                                {
                                    this.CreateAngularDim(ptFirstBegin, ptFirstEnd, ptSecondBegin, ptSecondEnd, 200f);
                                    this.SetStatusInfo("Angular dimension created");

                                    // After success the tool ends: the cursor and DrawType go back
                                    // to standby and resetCuttingLine clears the picked lines.
                                    this.setCursor(1);
                                    m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                                    this.resetCuttingLine();
                                }
                                else this.SetStatusInfo("Second line segment is the same as first one! Please try again.");
                            }
                        }
                    }
                    else if (m_TheDoc.DrawType == DRAW_TYPE.DIM_POLAR_RADIUS || m_TheDoc.DrawType == DRAW_TYPE.DIM_POLAR_DIAMETER)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // Radius and diameter dimensions need an object under the press; a
                            // miss returns. bIsDiameter is passed through to CreatePolarDim.
                            int idx = -1;
                            CGraph gObj = this.ObjectOnClickedPoint(new Point(e.X, e.Y), ref idx);
                            if (gObj == null) return;
                            bool bIsDiameter = (m_TheDoc.DrawType == DRAW_TYPE.DIM_POLAR_DIAMETER);

                            if (gObj is CArch)
                            {
                                // An arch is accepted only when its bounding box is square, with
                                // equal width and height; other arches are ignored without a
                                // message. Circles are always accepted. The second argument is
                                // true for circles and false for arches.
                                if (gObj.BoundingRect.Height == gObj.BoundingRect.Width)
                                    this.CreatePolarDim(gObj, false, bIsDiameter);
                            }
                            else if (gObj is CCircle) this.CreatePolarDim(gObj, true, bIsDiameter);
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.EXTEND || m_TheDoc.DrawType == DRAW_TYPE.TRIM ||
                         m_TheDoc.DrawType == DRAW_TYPE.FILLET || m_TheDoc.DrawType == DRAW_TYPE.CHAMFER)
                {
                    // EXTEND, TRIM, FILLET and CHAMFER share one flow. The first press picks a
                    // cutting line, and each later press acts on another LINE against that cutting
                    // line.
                    GraphicsPath gPath = new GraphicsPath();
                    Graphics g;
                    Point p1, p2, pt1;
                    p1 = p2 = Utilities.EmptyPoint;
                    pt1 = new Point(e.X, e.Y);

                    // The cutting line's ends are converted to page points before anything else,
                    // and p1 and p2 are used by the repaint, the hit scan and the intersection
                    // below.
                    p1 = m_pCuttingLine[0];
                    p2 = m_pCuttingLine[1];
                    p1 = this._World2PagePoint(p1);
                    p2 = this._World2PagePoint(p2);

                    // A non-left press with a cutting line picked repaints the band around that
                    // line, widened to 2 pixels, and ends the tool. Without a picked line it only
                    // returns.
                    if (e.Button != MouseButtons.Left)
                    {
                        if (m_pCuttingLine[0] != Utilities.EmptyPoint && m_pCuttingLine[1] != Utilities.EmptyPoint)
                        {
                            gPath.AddLine(p1, p2);
                            Utilities.Widen(gPath, new Pen(Color.Black, 2f));

                            Region r = new Region(gPath);
                            this.Invalidate(r);

                            gPath.Dispose();
                            r.Dispose();

                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                        return;
                    }

                    // The first click only picks the cutting line. Later clicks act on other
                    // LINE objects, and the cutting line stays picked between them.
                    if (m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
                        this._setCuttingLine(e);
                    else
                    {
                        try
                        {
                            int num;
                            CGraph cgHit, cgTemp_1;
                            Point ptf_t0, ptf_t1;

                            // GraphsAL is scanned in order. The first LINE whose 1-pixel widened
                            // path contains the press is the one acted on, and the return after
                            // the action means at most one line changes per press.
                            for (num = 0; num < this.m_TheDoc.GraphsAL.Count; num++)
                            {
                                cgHit = (CGraph)this.m_TheDoc.GraphsAL[num];
                                if (cgHit.DrawType != DRAW_TYPE.LINE)
                                    continue;

                                // The cutting line is also a LINE in GraphsAL. It is
                                // recognised by its rounded endpoints and skipped, so it is never
                                // trimmed against itself.
                                if (m_pCuttingLine[0] == Point.Round((PointF)cgHit.PointsAL[0]) &&
                                    m_pCuttingLine[1] == Point.Round((PointF)cgHit.PointsAL[1])) continue;

                                // The line's ends are rounded to whole points before conversion,
                                // so the hit test and the intersection work in integer page
                                // coordinates.
                                ptf_t0 = Point.Round((PointF)cgHit.PointsAL[0]);
                                ptf_t1 = Point.Round((PointF)cgHit.PointsAL[1]);
                                ptf_t0 = _World2PagePoint(ptf_t0);
                                ptf_t1 = _World2PagePoint(ptf_t1);

                                gPath.Reset();
                                gPath.AddLine(ptf_t0, ptf_t1);
                                Utilities.Widen(gPath, new Pen(Color.Black, 1f));
                                if (gPath.IsVisible(pt1))
                                {
                                    Point ptHit;
                                    ptHit = _getIntersection(p1, p2, ptf_t0, ptf_t1);
                                    // When _getIntersection gives an empty point, the press
                                    // returns with the line unchanged and no undo recorded.
                                    if (ptHit.IsEmpty) return;
                                    // The MODIFIED clone goes to undo before the line is changed,
                                    // so undo can restore its old ends.
                                    cgTemp_1 = (CGraph)cgHit.Clone();
                                    cgTemp_1.ActionType = ACTION_TYPE.MODIFIED;
                                    this.AddUNDO(cgTemp_1);
                                    // TRIM tests the piece from the intersection to end 0 with a
                                    // 4-pixel pen. A press on that piece moves end 0 to the
                                    // intersection; otherwise end 1 moves. Example: a line from A
                                    // to B crossing the cutter at X, pressed between A and X,
                                    // becomes X to B, so the pressed side is removed.
                                    if (m_TheDoc.DrawType == DRAW_TYPE.TRIM)
                                    {
                                        gPath.Reset();
                                        gPath.AddLine(ptHit, ptf_t0);
                                        Utilities.Widen(gPath, new Pen(Color.Black, 4f));
                                        if (gPath.IsVisible(pt1))
                                        {
                                            cgHit.PointsAL.RemoveAt(0);
                                            cgHit.PointsAL.Insert(0, (PointF)this.Page2WorldPoint(ptHit));
                                        }
                                        else
                                        {
                                            cgHit.PointsAL.RemoveAt(1);
                                            cgHit.PointsAL.Insert(1, (PointF)this.Page2WorldPoint(ptHit));
                                        }
                                        this.FlashObject(cgHit);
                                        // The path is reset to the whole old line, so the repaint
                                        // below covers the part that was cut away.
                                        gPath.Reset();
                                        gPath.AddLine(ptf_t0, ptf_t1);
                                    }
                                    else if (m_TheDoc.DrawType == DRAW_TYPE.EXTEND)
                                    {
                                        // EXTEND moves the end nearer to the intersection onto it.
                                        // Example: ends at distances 30 and 80 move end 0; at
                                        // equal distances end 1 moves.
                                        double db0, db1;
                                        db0 = Utilities.DistanceOfTwoPoints((PointF)ptHit, ptf_t0, false);
                                        db1 = Utilities.DistanceOfTwoPoints((PointF)ptHit, ptf_t1, false);
                                        if (db0 < db1)
                                        {
                                            cgHit.PointsAL.RemoveAt(0);
                                            cgHit.PointsAL.Insert(0, (PointF)this.Page2WorldPoint(ptHit));
                                        }
                                        else
                                        {
                                            cgHit.PointsAL.RemoveAt(1);
                                            cgHit.PointsAL.Insert(1, (PointF)this.Page2WorldPoint(ptHit));
                                        }
                                        this.FlashObject(cgHit);
                                    }
                                    else if (m_TheDoc.DrawType == DRAW_TYPE.CHAMFER || m_TheDoc.DrawType == DRAW_TYPE.FILLET)
                                    {
                                        // Both lines are made to meet at the intersection. First
                                        // the pressed line is changed, using the press point to
                                        // choose its kept side; then the cutting line, using
                                        // m_pCuttingLine[2] as its side point.
                                        bool bClockWise = false;
                                        gPath.Reset();
                                        PointF p_1, p_2;
                                        p_1 = (PointF)cgHit.PointsAL[0];
                                        p_2 = (PointF)cgHit.PointsAL[1];
                                        PointF[] pfs_12 = { p_1, p_2 };
                                        this.World2PagePointF(ref pfs_12);
                                        p_1 = pfs_12[0];
                                        p_2 = pfs_12[1];
                                        // Each line and the triangle it forms with the
                                        // intersection are added to gPath, so the later repaint
                                        // covers both old and new ends.
                                        gPath.AddLine(p_1, p_2);
                                        gPath.AddLine((PointF)ptHit, p_2);
                                        gPath.AddLine((PointF)ptHit, p_1);

                                        bClockWise = Utilities.ModifyLineToChamferFilletIntersection((PointF)ptHit, (PointF)pt1, ref p_1, ref p_2);

                                        cgHit.PointsAL[0] = (Object)this.Page2WorldPointF(p_1);
                                        cgHit.PointsAL[1] = (Object)this.Page2WorldPointF(p_2);
                                        cgHit.DrawGraph(this);

                                        // The cutting line is fetched by the index in
                                        // m_pCuttingLine[3].X, which must still match its place in
                                        // GraphsAL. A MODIFIED clone of it is recorded before it
                                        // is changed.
                                        cgTemp_1 = (CGraph)m_TheDoc.GraphsAL[m_pCuttingLine[3].X];
                                        CGraph cgUndo = cgTemp_1.Clone() as CGraph;
                                        cgUndo.ActionType = ACTION_TYPE.MODIFIED;
                                        this.AddUNDO(cgUndo);

                                        pfs_12 = new PointF[] { (PointF)cgTemp_1.PointsAL[0], (PointF)cgTemp_1.PointsAL[1] };
                                        this.World2PagePointF(ref pfs_12);
                                        p_1 = pfs_12[0];
                                        p_2 = pfs_12[1];
                                        // m_pCuttingLine[2], converted to page, plays for the
                                        // cutting line the part the press point played for the
                                        // pressed line.
                                        pt1 = this.World2PagePoint(m_pCuttingLine[2]);
                                        gPath.AddLine(p_1, p_2);
                                        gPath.AddLine((PointF)ptHit, p_2);
                                        gPath.AddLine((PointF)ptHit, p_1);

                                        bClockWise = Utilities.ModifyLineToChamferFilletIntersection((PointF)ptHit, (PointF)pt1, ref p_1, ref p_2);

                                        cgTemp_1.PointsAL[0] = (Object)this.Page2WorldPointF(p_1);
                                        cgTemp_1.PointsAL[1] = (Object)this.Page2WorldPointF(p_2);
                                        cgTemp_1.DrawGraph(this);
                                        Utilities.Widen(gPath, new Pen(Color.Black, 2f));
                                        Region r0 = new Region(gPath);
                                        this.Invalidate(r0);
                                        r0.Dispose();

                                        // With a zero chamfer distance or fillet radius, the lines
                                        // only meet at the intersection. The selection is cleared
                                        // and the method returns before any chamfer line or arc is
                                        // made; the repaint above has already run.
                                        if ((m_TheDoc.DrawType == DRAW_TYPE.CHAMFER && m_TheDoc.CHAMFER_DISTANCE == 0) ||
                                            (m_TheDoc.DrawType == DRAW_TYPE.FILLET && m_TheDoc.FILLET_RADIUS == 0))
                                        {
                                            gPath.Dispose();
                                            this.menuItemEditClearSelection_Click(null, null);

                                            return;
                                        }

                                        gPath.Reset();
                                        PointF pf0, pf1;
                                        PointF[] pf = null;
                                        // The new ends of both lines are rounded and converted to
                                        // page points, and the chamfer and fillet helpers get them
                                        // with the intersection.
                                        p1 = Point.Round((PointF)cgHit.PointsAL[0]);
                                        p2 = Point.Round((PointF)cgHit.PointsAL[1]);
                                        p1 = World2PagePoint(p1);
                                        p2 = World2PagePoint(p2);
                                        pt1 = Point.Round((PointF)cgTemp_1.PointsAL[0]);
                                        Point pt2;
                                        pt2 = Point.Round((PointF)cgTemp_1.PointsAL[1]);
                                        pt1 = World2PagePoint(pt1);
                                        pt2 = World2PagePoint(pt2);

                                        pf0 = pf1 = Utilities.EmptyPointF;
                                        if (m_TheDoc.DrawType == DRAW_TYPE.CHAMFER)
                                        {
                                            // GetChamferPoints fills pf0 and pf1 by ref from
                                            // CHAMFER_DISTANCE, the intersection and both lines. A
                                            // new CLine joins the two points and is added,
                                            // recorded for undo and flashed.
                                            bClockWise = Utilities.GetChamferPoints(CreateGraphics(), m_TheDoc.CHAMFER_DISTANCE, (PointF)ptHit, p1, p2, pt1, pt2, ref pf0, ref pf1);
                                            pf = new PointF[2] { pf0, pf1 };
                                            this.Page2WorldPointF(ref pf);
                                            Hashtable htbl = new Hashtable();
                                            htbl["TYPE"] = typeof(CLine);
                                            htbl["BEGIN_POINT"] = pf[0];
                                            htbl["END_POINT"] = pf[1];

                                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                                            this.m_CurrentGraph.UpdateBorder();
                                            this.m_CurrentGraph.DrawGraph(this);

                                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                                            this.AddUNDO(this.m_CurrentGraph);
                                            FlashObject(this.m_CurrentGraph);
                                        }
                                        else if (m_TheDoc.DrawType == DRAW_TYPE.FILLET)
                                        {
                                            PointF ptfO = Utilities.EmptyPointF;
                                            // GetFilletPoints fills pf0, pf1 and the centre ptfO
                                            // by ref from FILLET_RADIUS, the intersection and both
                                            // lines.
                                            bClockWise = Utilities.GetFilletPoints(CreateGraphics(), m_TheDoc.FILLET_RADIUS, (PointF)ptHit, p1, p2, pt1, pt2,
                                                ref pf0, ref pf1, ref ptfO);

                                            // Each angle is measured from the centre ptfO to one
                                            // of the two points, as computed by AngleOfPoints2.
                                            float begA = (float)Utilities.AngleOfPoints2(ptfO, pf0);
                                            float endA = (float)Utilities.AngleOfPoints2(ptfO, pf1);

                                            // When the fillet is not clockwise, the start and end
                                            // angles are swapped, so the arc always runs clockwise
                                            // from its begin angle to its end angle.
                                            if (bClockWise == false)
                                            {
                                                begA = (float)Utilities.AngleOfPoints2(ptfO, pf1);
                                                endA = (float)Utilities.AngleOfPoints2(ptfO, pf0);
                                            }

                                            // The fillet arc is built from centre and radius:
                                            // CENTER_RADIUS is true, the centre goes through
                                            // Page2WorldPointF, RADIUS_LENGTH is FILLET_RADIUS and
                                            // CLOCKWISE is always true.
                                            pf = new PointF[2] { pf0, pf1 };
                                            this.Page2WorldPointF(ref pf);
                                            Hashtable htbl = new Hashtable();
                                            htbl["TYPE"] = typeof(CArch);
                                            htbl["BEGIN_ANGLE"] = begA;
                                            htbl["END_ANGLE"] = endA;
                                            htbl["CENTER_RADIUS"] = true;
                                            htbl["CENTER_POINT"] = this.Page2WorldPointF(ptfO);
                                            htbl["RADIUS_LENGTH"] = m_TheDoc.FILLET_RADIUS;
                                            htbl["CLOCKWISE"] = true;
                                            this.m_CurrentGraph = m_TheDoc.NewGraph(htbl);
                                            this.m_CurrentGraph.DrawGraph(this);

                                            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                                            this.AddUNDO(this.m_CurrentGraph);
                                            FlashObject(this.m_CurrentGraph);

                                        }
                                        // Each line's end at the intersection is replaced. End 0
                                        // of each line, in page form, is compared exactly with
                                        // ptHit: a match replaces end 0, otherwise end 1. pf[0]
                                        // goes to the pressed line and pf[1] to the cutting line.
                                        pfs_12 = new PointF[] { (PointF)cgHit.PointsAL[0], (PointF)cgTemp_1.PointsAL[0] };
                                        this.World2PagePointF(ref pfs_12);
                                        if ((PointF)ptHit == pfs_12[0])
                                            cgHit.PointsAL[0] = pf[0];
                                        else cgHit.PointsAL[1] = pf[0];

                                        if ((PointF)ptHit == pfs_12[1])
                                            cgTemp_1.PointsAL[0] = pf[1];
                                        else cgTemp_1.PointsAL[1] = pf[1];

                                        // The selection is cleared after a chamfer or fillet, as
                                        // in the zero-size case.
                                        this.menuItemEditClearSelection_Click(null, null);
                                    }
                                    // For every action the widened path is invalidated so the
                                    // changed area is redrawn, and the path and region are then
                                    // disposed.
                                    Utilities.Widen(gPath, new Pen(Color.Black, 2f));
                                    Region r = new Region(gPath);
                                    this.Invalidate(r);

                                    gPath.Dispose();
                                    r.Dispose();
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the scan or the edit are logged, and the press ends
                            // there.
                            Log log = new Log();
                            log.DoException(this, ex);
                        }
                    }
                }
                else if (m_TheDoc.DrawType.ToString().StartsWith("BREAK"))
                {
                    // BREAK tools are matched by name prefix, and each of the three is handled
                    // separately.
                    if (m_TheDoc.DrawType == DRAW_TYPE.BREAK)
                    {
                        // BREAK with a non-left press clears the pick through resetCuttingLine.
                        if (e.Button != MouseButtons.Left)
                            this.resetCuttingLine();
                        else
                        {
                            GraphicsPath gPath = new GraphicsPath();
                            Graphics g = this.CreateGraphics();
                            Point p1 = new Point(0, 0);
                            Point p2 = new Point(0, 0);
                            Point pt1 = new Point(e.X, e.Y);

                            // While nothing is picked, the press picks the object to break.
                            // GraphsAL is scanned for the listed types, and the first whose
                            // GetGraphicsPath(this, true) contains the press is taken. The press
                            // point goes in m_pCuttingLine[0] and the index in
                            // m_pCuttingLine[1].X, so here the array holds a pick, not a line.
                            // Once a pick is held, the next press goes to BreakObject as a page
                            // point.
                            if (m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
                            {
                                try
                                {
                                    for (int num = 0; num < this.m_TheDoc.GraphsAL.Count; num++)
                                    {
                                        CGraph cgHit = (CGraph)this.m_TheDoc.GraphsAL[num];
                                        if (cgHit.DrawType != DRAW_TYPE.LINE && cgHit.DrawType != DRAW_TYPE.POLY_LINE &&
                                            cgHit.DrawType != DRAW_TYPE.POLY_BAND && cgHit.DrawType != DRAW_TYPE.CURVE &&
                                            cgHit.DrawType != DRAW_TYPE.ELLIPSE && cgHit.DrawType != DRAW_TYPE.CIRCLE &&
                                            cgHit.DrawType != DRAW_TYPE.QUARTER_CIRCLE && cgHit.DrawType != DRAW_TYPE.PARABOLOID &&
                                            cgHit.DrawType != DRAW_TYPE.DRAW_ARCH && cgHit.DrawType != DRAW_TYPE.FREE_HAND_DRAW &&
                                            cgHit.DrawType != DRAW_TYPE.MULTI_LINE && cgHit.DrawType != DRAW_TYPE.RECTANGLE)
                                            continue;

                                        p1 = Point.Round((PointF)cgHit.PointsAL[0]);
                                        p2 = Point.Round((PointF)cgHit.PointsAL[1]);
                                        p1 = _World2PagePoint(p1);
                                        p2 = _World2PagePoint(p2);

                                        gPath = cgHit.GetGraphicsPath(this, true);
                                        if (gPath.IsVisible(pt1))
                                        {
                                            m_pCuttingLine[0] = this.Page2WorldPoint(pt1);
                                            m_pCuttingLine[1].X = num;
                                            // The pick is marked straight on a Graphics from
                                            // CreateGraphics, with a 4-pixel square at the press
                                            // and a line between the object's first two points,
                                            // both drawn with m_TracePen.
                                            g.DrawRectangle(m_TracePen, new Rectangle(pt1.X - 2, pt1.Y - 2, 4, 4));
                                            g.DrawLine(m_TracePen, p1, p2);
                                            return;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log log = new Log();
                                    log.DoException(this, ex);
                                }
                            }
                            else
                                this.BreakObject((PointF)pt1);
                        }
                    }
                    else if (m_TheDoc.DrawType == DRAW_TYPE.BREAK_LENGTH)
                    {
                        // BREAK_LENGTH and BREAK_ANGLE break the clicked object at once through
                        // BreakObjectN. The index from ObjectOnClickedPoint is passed along, with
                        // true for length and false for angle.
                        int num = -1;
                        CGraph cgHit = this.ObjectOnClickedPoint(new Point(e.X, e.Y), ref num);

                        if (cgHit != null)
                            this.BreakObjectN(cgHit, num, true);
                    }
                    else if (m_TheDoc.DrawType == DRAW_TYPE.BREAK_ANGLE)
                    {
                        int num = -1;
                        CGraph cgHit = this.ObjectOnClickedPoint(new Point(e.X, e.Y), ref num);

                        if (cgHit != null)
                        {
                            Type tHit = cgHit.GetType();
                            // The arch test needs the exact CArch type, so subclasses fail it,
                            // while the is test accepts CEllipse and its subclasses. Other types
                            // only get a status message.
                            if (tHit.Equals(typeof(CArch)) || cgHit is CEllipse)
                                this.BreakObjectN(cgHit, num, false);
                            else SetStatusInfo("Object is neither an arch nor an ellipse");
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.JOIN)
                {
                    // JOIN picks two open objects. With a snap rectangle active, the object, point
                    // and node number come from m_alHotspot[0], [1] and [2]; otherwise the object
                    // under the press is used.
                    Point pt1 = new Point(e.X, e.Y);
                    CGraph cgHit = null;

                    if (m_rSnapInvalidate != Rectangle.Empty)
                    {
                        if (m_alHotspot[0] is CGraph)
                            cgHit = (CGraph)m_alHotspot[0];
                        if (m_alHotspot[1] is PointF)
                        {
                            pt1 = Point.Round((PointF)m_alHotspot[1]);
                            pt1 = World2PagePoint(pt1);
                        }
                        // The node number is read only when it is stored as a short. Only the
                        // first or last node is accepted and an inner node returns. Example: a
                        // 5-point object accepts nodes 0 and 4 only.
                        if (m_alHotspot[2] is short)
                        {
                            int num = (short)m_alHotspot[2];
                            if (num != 0 && num != cgHit.PointsAL.Count - 1) return;
                        }
                    }
                    else
                    {
                        int num = -1;
                        cgHit = this.ObjectOnClickedPoint(pt1, ref num);
                    }

                    // Closed objects cannot be joined. Each pick appends two entries to m_alJoin:
                    // whether the press is on an ending, then the object. At 2 entries the object
                    // is selected; at 4, JoinObjects gets the list and it is cleared.
                    if (cgHit != null && !cgHit.GetClose())
                    {
                        bool bOnEnding = Utilities.PointOnEnding((PointF)this.Page2WorldPoint(pt1), cgHit.PointsAL);
                        m_alJoin.Add(bOnEnding);
                        m_alJoin.Add(cgHit);
                        if (m_alJoin.Count == 2)
                        {
                            cgHit.IsSelected = true;
                            cgHit.RefreshObj(this);
                        }
                        else if (m_alJoin.Count == 4)
                        {
                            this.JoinObjects(m_alJoin);
                            m_alJoin.Clear();
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.ADDING_NODE)
                {
                    // AddingNode gets the raw press point, and the method returns straight after.
                    AddingNode(new Point(e.X, e.Y));
                    return;
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.LENGTHEN)
                {
                    // LENGTHEN picks a line with the first press. The second press sets end 0 to
                    // m_pCuttingLine[2] and end 1 to the converted press point.
                    GraphicsPath gPath = new GraphicsPath();
                    Point my_Point = new Point(e.X, e.Y);

                    // A non-left press ends the tool only while no line has been picked; with a
                    // pick it does nothing.
                    if (e.Button != MouseButtons.Left)
                    {
                        if (m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
                        {
                            this.resetCuttingLine();
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                    }
                    else
                    {
                        if (m_pCuttingLine[0] == Utilities.EmptyPoint && m_pCuttingLine[1] == Utilities.EmptyPoint)
                        {
                            this._setCuttingLine(e);
                        }
                        else
                        {
                            // The line is found by the index in m_pCuttingLine[3].X, and a
                            // MODIFIED clone is recorded before both ends are rewritten.
                            int nLine = m_pCuttingLine[3].X;
                            CGraph cgLine = (CGraph)this.m_TheDoc.GraphsAL[nLine];
                            CGraph cgUndo = cgLine.Clone() as CGraph;
                            cgUndo.ActionType = ACTION_TYPE.MODIFIED;
                            this.AddUNDO(cgUndo);
                            cgLine.PointsAL[0] = (PointF)m_pCuttingLine[2];
                            cgLine.PointsAL[1] = (PointF)this.Page2WorldPoint(my_Point);

                            // The pick is cleared, the band along the new segment is widened to 2
                            // pixels and invalidated, and the tool returns to standby.
                            this.resetCuttingLine();
                            gPath.AddLine(m_pCuttingLine[2], my_Point);
                            Utilities.Widen(gPath, new Pen(Color.Black, 2f));
                            Region r = new Region(gPath);
                            this.Invalidate(r);
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                            gPath.Dispose();
                            r.Dispose();
                        }
                    }
                }
                else if (m_TheDoc.DrawType.ToString().StartsWith("LENGTHEN"))
                {
                    // LENGTHEN_DYNAMIC picks a line first. The next press is converted and passed
                    // to _perpendicularPoint with the picked line's two ends; end 0 goes to
                    // m_pCuttingLine[2] and end 1 to the result.
                    if (m_TheDoc.DrawType == DRAW_TYPE.LENGTHEN_DYNAMIC)
                    {
                        Point m_p1, m_p2, m_p3, my_point;
                        m_p1 = m_p2 = m_p3 = Utilities.EmptyPoint;
                        my_point = new Point(e.X, e.Y);

                        // A non-left press after a pick clears it and returns to standby with the
                        // standard cursor.
                        if (e.Button != MouseButtons.Left)
                        {
                            if (m_pCuttingLine[0] != Utilities.EmptyPoint && m_pCuttingLine[1] != Utilities.EmptyPoint)
                            {
                                resetCuttingLine();
                                this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                                this.setCursor(1);
                            }
                        }
                        else
                        {
                            if (m_pCuttingLine[0] == Utilities.EmptyPoint &&
                                m_pCuttingLine[1] == Utilities.EmptyPoint)
                            {
                                this._setCuttingLine(e);
                            }
                            else
                            {
                                m_p1 = m_pCuttingLine[0];
                                m_p2 = m_pCuttingLine[1];
                                m_p3 = m_pCuttingLine[2];
                                my_point = this._Page2WorldPoint(my_point);
                                my_point = _perpendicularPoint(m_p1, m_p2, my_point);
                                int nLine = m_pCuttingLine[3].X;
                                CGraph cgLine = (CGraph)this.m_TheDoc.GraphsAL[nLine];
                                CGraph cgUndo = cgLine.Clone() as CGraph;
                                // The undo copy is stored unselected and unhighlighted, so undo
                                // does not restore the selection state.
                                cgUndo.IsSelected = cgUndo.IsHighlighted = false;
                                cgUndo.ActionType = ACTION_TYPE.MODIFIED;
                                this.AddUNDO(cgUndo);
                                cgLine.PointsAL[0] = (PointF)m_pCuttingLine[2];
                                cgLine.PointsAL[1] = (PointF)my_point;
                                cgLine.UpdateBorder();

                                this.resetCuttingLine();
                                this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                                this.setCursor(1);
                            }
                        }
                    }
                    else
                    {
                        // The other LENGTHEN modes act in one press: _setCuttingLine picks the
                        // line, and the amount from the GO box is applied at once.
                        this._setCuttingLine(e);

                        if (m_pCuttingLine[0] != Utilities.EmptyPoint)
                        {
                            // The amount is read from the GO input box. float.TryParse uses the
                            // current culture, and text that is not a number returns without
                            // changing the line.
                            float fAmount;
                            if (!float.TryParse(this.GO.GetValue(), out fAmount)) return;

                            // Except in LENGTHEN_PERCENT, the amount is multiplied by GetUnit(). A
                            // zero amount returns with the line unchanged. Example: 2.5 with a
                            // unit of 10 gives 25.
                            if (m_TheDoc.DrawType != DRAW_TYPE.LENGTHEN_PERCENT) fAmount *= GetUnit();
                            if (Math.Abs(fAmount) == 0f) return;

                            Point m_p1 = m_pCuttingLine[0];
                            Point m_p2 = m_pCuttingLine[1];
                            Point p3 = m_pCuttingLine[2];

                            int nLine = m_pCuttingLine[3].X;
                            CGraph cgLine = (CGraph)this.m_TheDoc.GraphsAL[nLine];

                            this._ClearSelection(cgLine);
                            // When the picked point equals the second endpoint, the point order is
                            // reversed, so the picked end is the one that moves.
                            if (m_p2 == p3)
                            {
                                cgLine.PointsAL.Reverse();
                            }
                            // LineLengthen gets the line by ref together with the amount and the
                            // mode, so it decides how the amount is applied.
                            Utilities u = new Utilities();
                            u.LineLengthen(this, ref cgLine, fAmount, m_TheDoc.DrawType);
                            FlashObject(cgLine);
                            resetCuttingLine();
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.MIRROR)
                {
                    GraphicsPath gPath = new GraphicsPath();
                    Graphics g;
                    Point p1, p2, my_point;
                    p1 = p2 = Utilities.EmptyPoint;
                    my_point = new Point(e.X, e.Y);

                    // A non-left press ends mirroring only when something is selected; the
                    // selection is cleared and the tool returns to standby.
                    if (e.Button != MouseButtons.Left)
                    {
                        if (this._GetSelectedNumber() > 0)
                        {
                            this._ClearSelection();
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                    }
                    else
                    {
                        // The first left click must hit a LINE, which becomes the mirror axis.
                        // Each later click mirrors the clicked object about it.
                        if (m_pCuttingLine[0] == Utilities.EmptyPoint ||
                            m_pCuttingLine[1] == Utilities.EmptyPoint)
                        {
                            // The axis is taken from the picked LINE's two ends, rounded to whole
                            // points, and drawn on screen with m_TracePen. A press that hits
                            // anything else only gets a status message.
                            bool bIsFar = true;
                            CGraph cg = this._ObjectOnClickedPoint(new Point(e.X, e.Y), ref bIsFar);
                            if (cg != null && cg.DrawType == DRAW_TYPE.LINE)
                            {
                                m_pCuttingLine[0] = Point.Round((PointF)cg.PointsAL[0]);
                                m_pCuttingLine[1] = Point.Round((PointF)cg.PointsAL[1]);
                                g = CreateGraphics();
                                Pen p = new Pen(Color.Red, 0f);
                                p.DashStyle = DashStyle.Dash;
                                p1 = _World2PagePoint(m_pCuttingLine[0]);
                                p2 = _World2PagePoint(m_pCuttingLine[1]);
                                g.DrawLine(m_TracePen, p1, p2);

                                p.Dispose();
                                g.Dispose();
                                SetStatusInfo("Please select objects to mirror");
                            }
                            else SetStatusInfo("Hit not a LINE segment");
                        }
                        else
                        {
                            int iIdx = -1;
                            CGraph cgSelected = this.ObjectOnClickedPoint(new Point(e.X, e.Y), ref iIdx);
                            if (cgSelected != null)
                            {
                                cgSelected.IsSelected = false;
                                cgSelected.RefreshObj(this);
                                // With m_bKeepOrigianal set, a clone with a new ObjID is mirrored
                                // and added as a new object. Otherwise a MODIFIED clone goes to
                                // undo and the picked object itself is mirrored.
                                if (m_bKeepOrigianal == true)
                                {
                                    this.m_CurrentGraph = (CGraph)cgSelected.Clone();
                                    m_CurrentGraph.ObjID = this.GetDocument().NewObjID("");
                                    this.m_CurrentGraph.MirrorObject(this, (PointF)m_pCuttingLine[0],
                                        (PointF)m_pCuttingLine[1]);
                                    this.m_CurrentGraph.DrawGraph(this);

                                    this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                                    this.AddUNDO(this.m_CurrentGraph);
                                }
                                else
                                {
                                    CGraph cgTmp = cgSelected.Clone() as CGraph;
                                    cgTmp.ActionType = ACTION_TYPE.MODIFIED;
                                    this.AddUNDO(cgTmp);
                                    cgSelected.MirrorObject(this, (PointF)m_pCuttingLine[0], (PointF)m_pCuttingLine[1]);
                                }
                            }
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.OFFSET)
                {
                    GraphicsPath gPath = new GraphicsPath();
                    Graphics g;
                    Point p1, p2, my_point;
                    p1 = p2 = Utilities.EmptyPoint;
                    my_point = new Point(e.X, e.Y);

                    if (e.Button != MouseButtons.Left)
                    {
                        if (this._GetSelectedNumber() > 0)
                        {
                            this._ClearSelection();
                            this.m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                        }
                    }
                    else
                    {
                        // With nothing selected, the left press selects the object under it. Once
                        // one object is selected, the next press gives the side point, and a clone
                        // is offset by OFFSET_DISTANCE towards it.
                        if (this._GetSelectedNumber() == 0)
                        {
                            int iIndex = -1;
                            CGraph cg = this.ObjectOnClickedPoint(my_point, ref iIndex);
                            if (cg != null)
                            {
                                cg.IsSelected = true;
                                cg.DrawGraph(this);
                            }
                        }
                        else
                        {
                            // More than one selected object is refused with a message, and nothing
                            // is offset.
                            if (this._GetSelectedNumber() > 1)
                            {
                                string szValue = "Please select only one straight line segment";
                                SetStatusInfo(szValue, MessageBoxButtons.OK, MessageBoxIcon.Question);
                            }
                            else
                            {
                                // Only the first selected object in GraphsAL order is offset; its
                                // selection is cleared and the loop breaks after it.
                                for (int index = 0; index < m_TheDoc.GraphsAL.Count; index++)
                                {
                                    CGraph cgSelected = (CGraph)m_TheDoc.GraphsAL[index];
                                    if (cgSelected.IsSelected == true)
                                    {
                                        cgSelected.IsSelected = false;
                                        cgSelected.RefreshObj(this);

                                        float fDist = m_TheDoc.OFFSET_DISTANCE;
                                        this.m_CurrentGraph = (CGraph)cgSelected.Clone();
                                        this.m_CurrentGraph.OffsetObject(this, (PointF)my_point, fDist);
                                        this.m_CurrentGraph.DrawGraph(this);

                                        this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                                        // The clone gets a new ObjID after it is added to GraphsAL
                                        // and before it is recorded for undo.
                                        this.m_CurrentGraph.ObjID = this.GetDocument().NewObjID("");
                                        this.AddUNDO(this.m_CurrentGraph);
                                        FlashObject(m_CurrentGraph);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.PAN_POINT)
                {
                    // PAN_POINT stores the start on the first press. Each later press pans from
                    // that start to pt, and m_FirstPoint is not reset here.
                    if (e.Button != MouseButtons.Left) return;
                    if (!this.Capture) return;

                    if (m_FirstPoint == Utilities.EmptyPoint)
                    {
                        m_FirstPoint = Page2WorldPoint(pt);
                    }
                    else
                    {
                        PanPoint(World2PagePoint(m_FirstPoint), pt);
                    }
                }
                else if (m_TheDoc.DrawType.ToString().StartsWith("ZOOM_") || m_TheDoc.DrawType.ToString().StartsWith("PAN_"))
                {
                    // The remaining ZOOM_ and PAN_ tools store the press as their start point;
                    // PAN_POINT is already handled above.
                    if (e.Button != MouseButtons.Left) return;
                    if (!this.Capture) return;

                    // During ZOOM_DYNAMIC, a press with a start already stored is ignored, so the
                    // anchor is not moved.
                    if (m_TheDoc.DrawType == DRAW_TYPE.ZOOM_DYNAMIC && m_FirstPoint != Utilities.EmptyPoint)
                    {
                        return;
                    }
                    else
                    {
                        m_FirstPoint = Page2WorldPoint(pt);
                    }
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.GRADIENT_TEXT)
                {
                    // GRADIENT_TEXT places the text held in m_CurrentGraph for any button that
                    // gets here, then ends the tool. TextPoint is the converted press, and the
                    // bounding box is centred on it in converted coordinates.
                    if (this.m_CurrentGraph == null) return;

                    Rectangle m_Rect = this.m_CurrentGraph.BoundingRect;
                    pt = this.Page2WorldPoint(pt);
                    ((CText)m_CurrentGraph).TextPoint = pt;
                    // Example: an 80 by 20 box with the text point at (200,100) gets the location
                    // (160,90).
                    pt.X -= m_Rect.Width / 2;
                    pt.Y -= m_Rect.Height / 2;
                    
                    m_Rect.Location = pt;
                    
                    this.m_CurrentGraph.BoundingRect = m_Rect;
                    this.m_CurrentGraph.UpdateBorder(this);

                    this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                    this.AddUNDO(this.m_CurrentGraph);

                    this.SetStatusInfo("Gradient Text \"" + this.m_CurrentGraph.GetText() + "\" is created");
                    this.setCursor(1);
                    m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
                }
                else if (m_TheDoc.DrawType == DRAW_TYPE.BLOCK)
                {
                    // BLOCK inserts the block at the press converted by _Page2WorldPoint, for any
                    // button that gets here.
                    this.InsertBlock(_Page2WorldPoint(pt));
                }
            }
        }
    }
}
