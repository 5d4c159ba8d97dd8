/*
 * Handles the mouse for the drawing view: double-click edits the object under the cursor, button
 * release finishes the current gesture, and each move draws a preview suited to the active tool in
 * m_TheDoc.DrawType. The three handlers share gesture state: m_FirstPoint and m_LastPoint (world
 * coordinates, reset to Utilities.EmptyPoint when a gesture ends), m_CurrentGraph, m_bIsWinSelect
 * and m_TheDoc.dlgRepeat. Move previews are drawn straight onto the control with CreateGraphics.
 * Each move first invalidates and synchronously repaints the area of the previous preview, then
 * draws the new one. _MouseUp then turns the finished gesture into a document change, such as a
 * selection, copy, zoom, undo removal or follow-up command.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
	{
        /// <summary>
        /// 主文档视图类
        /// </summary>
	    public partial class CGarveLinView : WeifenLuo.WinFormsUI.DockContent, IWinForm
        {
            #region Public


            #region Methods
            /// <summary>
            /// Finishes an open wipeout outline, clears the gesture anchors and edits the object
            /// under the cursor. DoubleClick gets no mouse position, so the hit test uses
            /// m_pMousePoint, the world position last stored by _MouseMove, converted back to page
            /// coordinates. Tables open cell text editing at that point, LIMITED_TEXT texts get
            /// their own editor, and any other graph uses its EditObject followed by
            /// _ClearSelection.
            /// </summary>
            private void _DoubleClick(object sender, System.EventArgs e)
            {
                //双击是应该重新复原上次参照点
                // A closed poly line being drawn ends closed.
                if (m_TheDoc.DrawType == Tools.DRAW_TYPE.WIPEOUT && m_FirstPoint != Utilities.EmptyPoint)
                {
                    // Runs only while an outline is being drawn (anchor set); the shape is marked
                    // closed and redrawn so the closing edge appears at once.
                    m_CurrentGraph.SetClose(true);
                    m_CurrentGraph.RefreshObj(this);
                }
                // Both anchors are cleared so the next move draws no rubber band from a stale
                // point and the next click starts a new gesture.
                m_FirstPoint = m_LastPoint = Utilities.EmptyPoint;
                m_bIsWinSelect = false;
                int nDot = -2;
                // A null result means nothing was hit, and the double-click then only resets the
                // gesture state above.
                CGraph graph = ObjectOnClickedPoint(World2PagePoint(m_pMousePoint), ref nDot);
                if (graph != null)
                {
                    // The table test comes first, so a table is never passed to the generic
                    // EditObject path.
                    if (graph is CTable)
                    {
                        EditTableText(graph, World2PagePoint(m_pMousePoint));
                    }
                    else if (graph is CText && graph.DrawType == Tools.DRAW_TYPE.LIMITED_TEXT)
                    {
                        EditLimitedText((CText)graph);
                    }
                    else
                    {
                        // After the generic editor returns, the edited graph's selection is
                        // cleared through _ClearSelection.
                        graph.EditObject(this);
                        _ClearSelection(graph);
                    }
                }
            }

            //normal open mode 's MouseUp and MUltis mode's MouseUp

            private void _MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                // Releasing the right button does nothing here; only the other buttons finish a
                // gesture.
                if (e.Button == MouseButtons.Right)
                {
                }
                else
                {

                    // A split cursor means a table split drag driven by _MouseMove has just ended;
                    // restoring the cross cursor is its whole completion, and nothing else on this
                    // release is processed.
                    if (this.Cursor == Cursors.HSplit || this.Cursor == Cursors.VSplit)
                        this.Cursor = Cursors.Cross;
                    else
                    {
                        // Release the mouse capture established when the button was pressed.
                        Capture = false;


                        // Release point in page (client) pixels; most branches below convert it to
                        // world coordinates.
                        Point pNew = new Point(e.X, e.Y);

                        // When object snap has marked a rectangle, the release point becomes that
                        // rectangle's centre, e.g. X=100, Width=10 gives 105. The centre is passed
                        // through World2PagePoint, so the rectangle is used as world coordinates.
                        if (m_rSnapInvalidate != Rectangle.Empty)
                        {
                            pNew.X = m_rSnapInvalidate.X + m_rSnapInvalidate.Width / 2;
                            pNew.Y = m_rSnapInvalidate.Y + m_rSnapInvalidate.Height / 2;
                            pNew = World2PagePoint(pNew);
                        }

                        // For RECTANGLE the release only drops mouse capture; the rectangle itself
                        // is not finished by this handler.
                        if (m_TheDoc.DrawType == Tools.DRAW_TYPE.RECTANGLE)
                            this.Capture = false;
                        else
                        {
                            // A free-hand stroke gets the release point as its last vertex, its
                            // border is recomputed and it is flashed. Then m_CurrentGraph is
                            // dropped, so the finished stroke is no longer the view's current
                            // graph.
                            if (m_TheDoc.DrawType == Tools.DRAW_TYPE.FREE_HAND_DRAW)
                            {
                                // Page2WorldPointF converts an array in place, so the single point
                                // is wrapped in a one-element array.
                                PointF[] p1 = new PointF[] { pNew };
                                Page2WorldPointF(ref p1);
                                m_CurrentGraph.PointsAL.Add(p1[0]);
                                m_CurrentGraph.UpdateBorder();
                                FlashObject(m_CurrentGraph);
                                m_FirstPoint = Page2WorldPoint(new Point(e.X, e.Y));
                                m_LastPoint = Page2WorldPoint(new Point(e.X, e.Y));
                                m_CurrentGraph = null;
                            }
                            else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.COPY ||
                                     m_TheDoc.DrawType == Tools.DRAW_TYPE.MOVE)
                            {
                                // The drag vector runs from the anchor set when the drag began to
                                // this release point, both in world coordinates.
                                m_LastPoint = Page2WorldPoint(new Point(e.X, e.Y));

                                // ignore the mouse which has not moved
                                if (!m_LastPoint.Equals(m_FirstPoint))
                                {
                                    // CopySelectedObject takes page points, so both world points
                                    // are converted back before the call.
                                    Point firstPoint = World2PagePoint(m_FirstPoint);
                                    Point lastPoint = World2PagePoint(m_LastPoint);
                                    // Copy and move share CopySelectedObject; the last argument
                                    // chooses whether the originals are kept (true for copy).
                                    if (m_TheDoc.DrawType == Tools.DRAW_TYPE.COPY)
                                        CopySelectedObject(firstPoint, lastPoint, true);
                                    else
                                        CopySelectedObject(firstPoint, lastPoint, false);
                                }
                            }
                                // select Graph within W1 
                            else if (m_bIsWinSelect && m_FirstPoint != Utilities.EmptyPoint &&
                                    (m_TheDoc.DrawType == Tools.DRAW_TYPE.STAND_BY ||
                                    m_TheDoc.DrawType == Tools.DRAW_TYPE.OBJECT_MATCHING ||
                                    m_TheDoc.DrawType == Tools.DRAW_TYPE.LENGTHEN ||
                                    m_TheDoc.DrawType == Tools.DRAW_TYPE.BLOCK && m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT ||
                                    m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.PRINT_SELECT_OBJECTS))
                            {
                                // Window selection ends here. In the condition above, && binds
                                // tighter than ||, so BLOCK counts only together with
                                // quick-select, and PRINT_SELECT_OBJECTS qualifies under any draw
                                // type. The selection rectangle runs from the anchor to the
                                // release point in page pixels.
                                Point point1 = World2PagePoint(m_FirstPoint);
                                _WindowSelectionMode(point1, pNew);


                                // Normalised rectangle of the rubber band. For example, anchor
                                // (50,80) and release (20,30) give X=20, Y=30, W=30, H=50, which
                                // Inflate(2,2) grows to (18,28,34,54) so the widened preview
                                // outline is fully covered.
                                Rectangle rInvalidate = Rectangle.Empty;
                                rInvalidate.X = Math.Min(point1.X, pNew.X);
                                rInvalidate.Y = Math.Min(point1.Y, pNew.Y);
                                rInvalidate.Width = Math.Abs(point1.X - pNew.X);
                                rInvalidate.Height = Math.Abs(point1.Y - pNew.Y);
                                rInvalidate.Inflate(2, 2);

                                // Update repaints at once, so the rubber band is gone before any
                                // dialog or command below takes over the screen.
                                Invalidate(rInvalidate);
                                Update();

                                // The gesture is closed so the next move or release does not treat
                                // it as an ongoing window selection.
                                m_bIsWinSelect = false;

                                m_FirstPoint = Utilities.EmptyPoint;
                                m_LastPoint = Utilities.EmptyPoint;

                                // get the selected object's number
                                SetStatusInfo("Total number of selected object is: " +
                                              _GetSelectedNumber());

                                // The follow-up depends on the mode that started the selection:
                                // object matching, quick block definition, printing the selection,
                                // or move/copy. Each dialog-driven case resets dlgRepeat before
                                // launching its command.
                                if (m_TheDoc.DrawType == Tools.DRAW_TYPE.OBJECT_MATCHING)
                                    _ObjectMatching(Utilities.EmptyPoint);
                                else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.BLOCK &&
                                        m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT)
                                {
                                    m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;//set dlgRepeat = none 防止下一次误调用MakeBlock3times
                                    MakeBlock(null);
                                }
                                else if (m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.PRINT_SELECT_OBJECTS)
                                {
                                    //reset dlgRepeat before printing
                                    m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;
                                    // The print dialog is started with an empty point and works on
                                    // the selection just made.
                                    MainForm.m_MainFoorm.RunPrintDialog(Utilities.EmptyPointF);
                                }
                                else if (m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.MOVE_COPY_SELECTION)
                                {
                                    m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;//set dlgRepeat = none 防止下一次误调用MakeBlock3times
                                    RunMoveCopy(Utilities.EmptyPoint);
                                }
                                // Leaving here skips ClearStringInfo at the end of the handler for
                                // window selections.
                                return;

                            }
                            else
                            {
                                //no winselection mode, normal selecting
                                // remove the last point in the hotspot mode.
                                if (m_TheDoc.DrawType == Tools.DRAW_TYPE.STAND_BY && m_alPointSelSignList.Count > 0 &&
                                    m_pHotspot != Utilities.EmptyPoint && m_alHotspot.Count > 0)
                                {
                                    // Element 3 of m_alHotspot is read as the grip rectangle.
                                    // Releasing inside that grip discards the newest undo entry.
                                    Rectangle rGeripRectangle = (Rectangle)m_alHotspot[3];

                                    //点在有夹点指定的范围之内
                                    if (rGeripRectangle.Contains(pNew))
                                    {
                                        // The last item of UndoAL is the most recent undo entry.
                                        int nSum = m_TheDoc.UndoAL.Count;
                                        m_TheDoc.UndoAL.RemoveAt(nSum - 1);
                                    }
                                }
                                // process "zommin" command
                                else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.ZOOM_WINDOW)
                                {
                                    try
                                    {
                                        Point point1 = World2PagePoint(m_FirstPoint);

                                        // (x1,y1) is determined by the first point and point(x2,y2) is determined by the second point;                        
                                        int x1, y1, dx, dy;
                                        // Min and Abs let the drag go in any direction. For
                                        // example, anchor (200,150) and release (120,90) give
                                        // x1=120, y1=90, dx=80, dy=60.
                                        x1 = Math.Min(point1.X, pNew.X);//修正当同时选择右边和下边得到得矩形负数问题。
                                        y1 = Math.Min(point1.Y, pNew.Y);
                                        dx = Math.Abs(pNew.X - point1.X);//new rectangle's width;
                                        dy = Math.Abs(pNew.Y - point1.Y);//new rectangle's height;

                                        // A click without a drag leaves zoom mode active and
                                        // returns, so ClearStringInfo is not reached.
                                        if (dx == 0 && dy == 0)
                                            return;

                                        //保存老视图不能放置在ZoomWindow()内，因为RemoveOldestUndoZoomPan()待函数移除第一个UNDO后，
                                        //在添加UNDO——zoom会误移除某个最后的实体图片UNDO项
                                        AddZoomPanUNDO();
                                        // The anchor is cleared and capture released before
                                        // zooming, so no later move draws a rubber band from the
                                        // old page position.
                                        m_FirstPoint = Utilities.EmptyPoint;
                                        Capture = false;
                                        // The rectangle is in page pixels of the current view.
                                        ZoomWindow(new Rectangle(x1, y1, dx, dy));
                                        setCursor(1);//当缩放对话框为下为准备状态，返回其他命令时应该恢复普通状态。
                                        // Resetting the draw type ends zoom mode after one window.
                                        m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY; // prevent re-zooming by new mouse
                                    }
                                    catch (System.Exception ee)
                                    {
                                        // Errors while zooming are logged rather than left to
                                        // escape the event handler.
                                        Log log = new Log();
                                        log.DoException(this, ee);
                                    }
                                } // end of ZOOMIN
                            }
                        }

                        // Runs for every left/middle release that did not return early above.
                        ClearStringInfo();
                    }
                }

            } // end of mouseUp


            /// <summary>
            /// Tracks the cursor and draws the live preview for the active tool. m_pMousePoint is
            /// always updated first, since _DoubleClick relies on it. A table split drag is handled
            /// on its own. Otherwise the point may be constrained orthogonally, the coordinate
            /// readout and grips are updated, object snap runs, and the branch for
            /// m_TheDoc.DrawType draws its preview. Several branches return early, which skips the
            /// mouse-over highlight at the end.
            /// </summary>
            private void _MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                Point pNew = new Point(e.X, e.Y);
                // Stored in world coordinates, so it stays valid when the zoom or scroll position
                // changes before it is read.
                m_pMousePoint = Page2WorldPoint(pNew);

                Point point1, point2;
                // Page positions of the anchor and of the end drawn by the previous move; previews
                // erase from these and draw to pNew.
                point1 = World2PagePoint(m_FirstPoint);
                point2 = World2PagePoint(m_LastPoint);
                // A split cursor with capture held means a table border is being dragged. HSplit
                // passes only the vertical offset and VSplit only the horizontal one. For example,
                // anchor (100,100) and cursor (110,130) under HSplit give SizeF(0,30).
                if (Capture && (this.Cursor == Cursors.HSplit || this.Cursor == Cursors.VSplit))
                {
                    float fx = this.Cursor == Cursors.HSplit ? 0 : pNew.X - point1.X;
                    float fy = this.Cursor == Cursors.VSplit ? 0 : pNew.Y - point1.Y;
                    SizeF s = new SizeF(fx, fy);
                    // With no movement on the active axis nothing happens. Otherwise
                    // m_CurrentGraph, which is cast to CTable and must be one here, is split. The
                    // anchor then moves to the cursor, so each call gets only the increment since
                    // the last move.
                    if (s != SizeF.Empty)
                    {
                        ((CTable)m_CurrentGraph).Split(this, s);
                        m_FirstPoint = Page2WorldPoint(pNew);
                    }
                }
                else
                {
                    bool bXMore;
                    // Orthogonal mode compares world distances from the anchor and locks the
                    // smaller axis to the anchor's page coordinate. For example, anchor (0,0) and
                    // cursor (40,10) keep Y at the anchor, so the line stays horizontal.
                    // m_pMousePoint itself stays unconstrained.
                    if (m_bOrthogonal)
                    {
                        bXMore = Math.Abs(m_pMousePoint.X - m_FirstPoint.X) > Math.Abs(m_pMousePoint.Y - m_FirstPoint.Y);
                        if (!bXMore)
                            pNew.X = point1.X;
                        else
                            pNew.Y = point1.Y;
                    }
					
                    // The coordinate readout shows the constrained point, matching what will be
                    // drawn.
                    this._ShowMouseCoordinationPoint(pNew);
                    #region  // do hotspot for select mode

                    // Grip handling applies only in select mode, while grips exist and no window
                    // selection is in progress.
                    if (m_TheDoc.DrawType == Tools.DRAW_TYPE.STAND_BY && m_alPointSelSignList.Count > 0 &&
                        m_bIsWinSelect == false)
                    {
                        // hotspot
                        if (Capture == false)
                        {
                            // With no button held, moving only updates grip hover feedback. The
                            // return skips snapping, previews and the mouse-over highlight.
                            if (_DrawHotspot(pNew))
                            {
                            }
                            return;
                        }
                        //hotspot dragging开始   h
                        if (e.Button == MouseButtons.Left)
                        {
                            // A left-button drag with grips shown moves the active grip.
                            if (m_alHotspot.Count > 0)
                            {
                                // 先清掉右键菜单的夹点边框及初始参照点。
                                // 如果单击右键显示了快捷菜单，应该忽略此依次拖动hotspot。否则效果为用户选择一条已经存在的竖直依次布局线为flag，准备一条水平布局线。。
                                // 应该能够显示多个此类菜单。
                                if (m_bContextMenuShowing)
                                {
                                    // The first drag after a context menu is swallowed. The flag,
                                    // grip and anchor are reset to Point.Empty, and the grip
                                    // rectangle (element 3) is repainted without dragging.
                                    m_bContextMenuShowing = false;

                                    m_pHotspot = m_FirstPoint = Point.Empty;
                                    Rectangle rInvalidate = (Rectangle)m_alHotspot[3];
                                    Invalidate(rInvalidate);
                                    Update();
                                    return;
                                }

                                // After dragging, both the grip and the anchor follow the cursor
                                // in world coordinates, so the next move drags from here.
                                _DragDropHotspot(pNew);
                                m_pHotspot = m_FirstPoint = Page2WorldPoint(pNew);
                            }
                        }
                    } // hot process end

                    #endregion

                    // Object snap runs on every move that reaches this point, before the
                    // tool-specific previews.
                    _MouseMove_ObjectSnap(e);
                    #region //”” Line#21 process "Line"

                    // Line-like tools share one rubber-band preview: a segment from the anchor to
                    // the cursor.
                    if (m_TheDoc.DrawType == Tools.DRAW_TYPE.LINE ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.OFFSET ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.HATCH ||

                        m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_LINE ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.POINT ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.MULTI_LINE ||

                        m_TheDoc.DrawType == Tools.DRAW_TYPE.DIALOG_LEADER ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.DIALOG_SPINE ||
                        m_TheDoc.DrawType == Tools.DRAW_TYPE.DIM_LINEAR)
                    {
                        // A preview needs an anchor and a cursor that has moved off it.
                        if (m_FirstPoint != Utilities.EmptyPoint //Fi1
                            && !point1.Equals(pNew))
                        {
                            if (point1 == pNew) return;

							// Path of the segment drawn by the previous move, anchor to point2,
							// used to erase it.
							GraphicsPath path = this.getGPathForLine(point1, point2);

                            // redraw the closing edge back to the first point when drawing a hatch boundary
                            if (m_TheDoc.DrawType == Tools.DRAW_TYPE.HATCH && m_CurrentGraph.PointsAL.Count > 1)
                            {
                                // For a hatch boundary with at least two vertices, the closing
                                // edge from the first vertex is also erased. The stored vertex is
                                // in world units, so it is converted to page first.
                                PointF[] pts = { (PointF)m_CurrentGraph.PointsAL[0] };
                                World2PagePointF(ref pts);
                                PointF point = pts[0];
                                path.CloseFigure();
                                path.AddPath(this.getGPathForLine(Point.Round(point), point2), false);
                            }
                            
                            // The erase path is widened with a 5-pixel pen, wider than the 1-pixel
                            // preview, so invalidating it clears the old drawing completely.
                            Utilities.Widen(path, new Pen(Color.Black, 5));
                            Region r = new Region(path);
                           

                            // add the area left by the last preview to the region.
                            if (m_regClear != null ) r.Union(m_regClear);
							
                            // Update paints synchronously. A queued paint would otherwise arrive
                            // after the new preview is drawn and wipe it.
                            Invalidate(r);
                            Update();
							
                            // draw the line segment
                            Graphics g = CreateGraphics();
                            // The segment is filled with a blue-to-red gradient from the anchor to
                            // the cursor.
                            LinearGradientBrush b = new LinearGradientBrush(point1,
                                                                            pNew, Color.Blue, Color.Red);
                            // The same path object is reused for the new segment after Reset.
                            path.Reset();
                            path.AddLine(point1, pNew);
                            Utilities.Widen(path, new Pen(Color.Black,1));
                            g.FillPath(b, path);

                            // redraw the closing edge back to the first point when drawing a hatch boundary
                            if (m_TheDoc.DrawType == Tools.DRAW_TYPE.HATCH && m_CurrentGraph.PointsAL.Count > 1)
                            {
                                // Draws the preview of the closing edge from the first hatch
                                // vertex to the cursor. When the cursor sits on that vertex the
                                // method returns without drawing it.
                                PointF[] pts = { (PointF)m_CurrentGraph.PointsAL[0] };
                                World2PagePointF(ref pts);
                                PointF point = pts[0];
                                if (Point.Round(point) == pNew)		// point暂时无法与Point比较，所以只能如此。未来可以变更为PointF类型。
                                    return;
                                
                                b = new LinearGradientBrush(Point.Round(point),
                                                            pNew, Color.Blue, Color.Red);
                                path = this.getGPathForLine(Point.Round(point), pNew);
                                Utilities.Widen(path, new Pen(Color.Black, 0));

                                g.FillPath(b, path);
                            }


                            // The distance/angle label is drawn for the previous end. Its area is
                            // kept in m_regClear, so the next move's invalidation removes it.
                            if (point2 != Utilities.EmptyPoint)
                            {
                                m_regClear = Utilities.ShowDistanceAngle(this, point1, point2);
                            }

                            // process multiple line's final segment which will not be cleared in next MouseMove
                            if (m_TheDoc.DrawType == Tools.DRAW_TYPE.MULTI_LINE)
                            {
                                // A multi-line also previews its parallel partner segment. The
                                // offset MULTI_LINE_DISTANCE is scaled by the zoom to get page
                                // pixels.
                                if(point1 != point2)
                                {
                                    ClearTraceMultiLine();

                                    path.Reset();
                                    PointF[] point = Utilities.getPairLine(this, (PointF) point1, (PointF) pNew,
                                                                           m_TheDoc.MULTI_LINE_DISTANCE*m_fZoomScale);
                                    Point p1 = Point.Round(point[0]);
                                    Point p2 = Point.Round(point[1]);
                                    path.AddLine(p1, p2);
                                    Utilities.Widen(path, new Pen(Color.Black, 1));
                                    g.FillPath(b, path);
                                }
                            }

                            // The graphics, brush and path are created on every move and released
                            // here.
                            g.Dispose();
                            b.Dispose();
                            path.Dispose();

                            // Recording the drawn end lets the next move erase exactly this
                            // segment.
                            m_LastPoint = Page2WorldPoint(pNew);
                        } // end of if

                    }
                        //”” Line#22 process "Circle"		
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.POLYGON_RECT)
                    {
                        if (m_FirstPoint != Utilities.EmptyPoint //Fi1
                            && !point1.Equals(pNew))
                        {
                            if (m_CurrentGraph is CPolygon)
                            {
                                // For example, anchor (10,10) and cursor (50,30) give width 40 and
                                // height 20, so nOut is 40 if IsCircum and 20 otherwise. A 40
                                // gives a centre of (30,30).
                                int nx1, ny1, nx2, ny2;
                                nx1 = Math.Min(pNew.X, point1.X);
                                ny1 = Math.Min(pNew.Y, point1.Y);
                                nx2 = Math.Max(pNew.X, point1.X);
                                ny2 = Math.Max(pNew.Y, point1.Y);
                                int nOut = 0;
                                if (((CPolygon)m_CurrentGraph).IsCircum)
                                    nOut = Math.Max(nx2 - nx1, ny2 - ny1);
                                else
                                    nOut = Math.Min(nx2 - nx1, ny2 - ny1);
                                // Extents under 3 pixels are ignored to avoid degenerate shapes
                                // while the drag starts.
                                if (nOut < 3) // minimum pixel for a circle;
                                    return;
                                // Integer division: an odd nOut loses half a pixel in the centre
                                // and radius.
                                PointF ps = new PointF(nx1 + nOut / 2, ny1 + nOut / 2);
                                // 注意应转换为点坐标
                                ps = Page2WorldPointF(ps);
                                ((CPolygon)m_CurrentGraph).PointCenter = ps;
                                ((CPolygon)m_CurrentGraph).Radius = nOut / 2;
                                // RefreshObj runs before the new vertices are set, while the graph
                                // still holds its previous shape.
                                m_CurrentGraph.RefreshObj(this);
                                // The parameter table comes from a new DlgPolygon's getData.
                                // Centre and radius are then overwritten as strings, and the
                                // vertices are regenerated from it.
                                DlgPolygon dlg = new DlgPolygon(Utilities.EmptyPointF);
                                Hashtable tbParameter = dlg.getData();
                                tbParameter["X"] = "" + (int)ps.X;
                                tbParameter["Y"] = "" + (int)ps.Y;
                                // The radius is given in world units. For example, nOut 40 at zoom
                                // 2 gives 20 / 2 = "10".
                                tbParameter["RADIUS"] = "" + (nOut / 2 / m_fZoomScale);
                                m_CurrentGraph.PointsAL = Utilities.CreatePolygonVertex(tbParameter);
                                m_CurrentGraph.UpdateBorder();
                                m_CurrentGraph.DrawGraph(this);
                            }
                        }
                    } // end of 'circle
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.POLYGON_POINT_RADIUS)
                    {
                        // 添加关于circumScripe 属性
                        if (m_TheDoc.DrawType == Tools.DRAW_TYPE.POLYGON_POINT_RADIUS)
                        {
                            // The centre stays at PointCenter. Only the radius and the start angle
                            // follow the cursor.
                            if (m_FirstPoint != Utilities.EmptyPoint //Fi1
                                && !point1.Equals(pNew))
                            {
                                if (m_CurrentGraph is CPolygon)
                                {
                                    // The page distance is divided by the zoom, so the radius and
                                    // the 3-unit minimum below are in world units.
                                    float fRadius = (float)(Utilities.DistanceOfTwoPoints((PointF)point1, (PointF)pNew, false));
                                    fRadius = fRadius / this.m_fZoomScale;
                                    // The start angle is the direction from the anchor to the
                                    // cursor. It is written with a leading minus sign, so the
                                    // first vertex points at the cursor in screen orientation.
                                    float fBeginAngle = (float)Utilities.AngleOfPoints2((PointF)point1, (PointF)pNew);
                                    if (fRadius < 3) // minimum pixel 
                                        return;
                                    ((CPolygon)m_CurrentGraph).Radius = (float)(fRadius);
                                    // 重绘遮罩框
                                    m_CurrentGraph.RefreshObj(this);

                                    DlgPolygon dlg = new DlgPolygon(Utilities.EmptyPointF);
                                    Hashtable tbParameter = dlg.getData();
                                    tbParameter["X"] = "" + (int)((CPolygon)m_CurrentGraph).PointCenter.X;
                                    tbParameter["Y"] = "" + (int)((CPolygon)m_CurrentGraph).PointCenter.Y;
                                    tbParameter["RADIUS"] = "" + (int)fRadius;
                                    tbParameter["BEGIN_ANGLE"] = "-" + fBeginAngle;

                                    m_CurrentGraph.PointsAL = Utilities.CreatePolygonVertex(tbParameter);
                                    m_CurrentGraph.UpdateBorder();
                                    m_CurrentGraph.DrawGraph(this);
                                }
                            }
                            // Returns whether or not a preview was drawn, so the highlight at the
                            // end never runs for this tool.
                            return;
                        } // end of 'polygon
                    }
                        //”” Line#23 process "BSpline"		
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.CURVE)
                    {
                        // The spline preview passes through all placed vertices plus one trailing
                        // point. m_FirstPoint is moved to the cursor on every call (see the end of
                        // this branch), so point1 is the previous cursor position here.
                        if (m_CurrentGraph != null && m_CurrentGraph.PointsAL.Count > 0)
                        {
                            Graphics g = CreateGraphics();
                            try
                            {
                                // One extra slot holds the moving end: first the previous cursor,
                                // to rebuild and erase the old curve, then the new cursor, to draw
                                // the new one.
                                PointF[] bspPoints = new PointF[m_CurrentGraph.PointsAL.Count + 1];
                                for (int nIncrease = 0;
                                     nIncrease < m_CurrentGraph.PointsAL.Count;
                                     nIncrease++)
                                {
                                    bspPoints[nIncrease] = (PointF)m_CurrentGraph.PointsAL[nIncrease];
                                }
                                // Vertices are stored in world units and converted in place to
                                // page pixels.
                                World2PagePointF(ref bspPoints);

                                // No preview is drawn while the cursor is on the first vertex.
                                if (Point.Round(bspPoints[0]) != pNew)
                                {
                                    GraphicsPath path = null;
                                    try
                                    {
                                        bspPoints[bspPoints.Length - 1] = (PointF)point1;
                                        path = new GraphicsPath();
                                        path.AddCurve(bspPoints);
                                        // The erase width is the graph's pen width plus 2, so a
                                        // thicker stroke is still fully covered.
                                        float r = m_CurrentGraph.GetPenWidth() + 2;
                                        using (Pen p = new Pen(Color.Black, r))
                                        {
                                            Utilities.Widen(path, p);
                                        }
                                        Region regionInvalidate = new Region(path);
                                        // A 2×2 box around the previous end is added so its last
                                        // pixel is also repainted.
                                        Rectangle rect = new Rectangle(point1.X - 1, point1.Y - 1, 2, 2);
                                        regionInvalidate.Union(rect);
                                        Invalidate(regionInvalidate);
                                        Update();
                                        path.Dispose();
                                        regionInvalidate.Dispose();
                                    }
                                    catch
                                    {
                                    } // for math funciton' a little precise error

                                    // Same vertices, now ending at the cursor, filled with a
                                    // blue-to-red gradient from the first vertex.
                                    bspPoints[bspPoints.Length - 1] = (PointF)pNew;
                                    using (LinearGradientBrush b = new LinearGradientBrush(Point.Round(bspPoints[0]), pNew,
                                                                                    Color.Blue, Color.Red))
                                    {
                                        using (GraphicsPath path2 = new GraphicsPath())
                                        {
                                            path2.AddCurve(bspPoints);
                                            Utilities.Widen(path2, new Pen(Color.Black, 1));
                                            g.FillPath(b, path2);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                g.Dispose();
                            }
                            // The anchor becomes the cursor, so the next move erases the curve
                            // that ends here.
                            this.m_FirstPoint = this.Page2WorldPoint(pNew);
                        }
                    }
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.CIRCLE ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.ELLIPSE)
                    {
                        // No preview is drawn while a dialog repeat mode is pending.
                        if (m_TheDoc.dlgRepeat != Tools.DIALOG_REPEAT.NULL)
                            return;
                        // 画上次拖动的一圆周
                        if (m_FirstPoint != Utilities.EmptyPoint && !point1.Equals(pNew))
                        {
                            // c erase last point ;
                            if (m_LastPoint != Utilities.EmptyPoint && !point1.Equals(pNew))
                            {
                                // erase last ellepse which is generated by MouseMH
                                CleanTraceEllepse();
                            }

                            // m_LastPoint is updated before drawing, so the next move knows which
                            // ellipse to erase.
                            m_LastPoint = Page2WorldPoint(pNew);
                            if (point1 == pNew) return;


                            LinearGradientBrush b = new LinearGradientBrush(point1,
                                                                            pNew, Color.Yellow, Color.Green);

                            GraphicsPath path = new GraphicsPath();
                            // Drag extents. CIRCLE uses the larger side for both, so the preview
                            // is a circle anchored at the top-left of the drag.
                            int nWidth = Math.Abs((pNew.X - point1.X));
                            int nHeight = Math.Abs((pNew.Y - point1.Y));

                            if (m_TheDoc.DrawType == Tools.DRAW_TYPE.CIRCLE)
                            {
                                // The circle tool previews a circle: both sides take the larger drag
                                // extent, e.g. 30×50 becomes 50×50.
                                nWidth = nHeight = Math.Max(nWidth, nHeight);
                            }

                            Graphics g = CreateGraphics();
                            try
                            {
                                // The bounding box starts at the smaller corner of the anchor and
                                // the cursor, whatever the drag direction.
                                Rectangle r = Rectangle.Empty;
                                r.X = Math.Min(point1.X, pNew.X);
                                r.Y = Math.Min(point1.Y, pNew.Y);
                                r.Width = nWidth;
                                r.Height = nHeight;
                                path.AddEllipse(r);
                                // An ellipse that produced no points draws nothing; the finally
                                // block still releases the graphics.
                                if (path.PointCount == 0)
                                    return;
                                Utilities.Widen(path, new Pen(Color.Black, 1));
                                g.FillPath(b, path);
                            }
                            finally
                            {
                                g.Dispose();
                            }
                        }
                        return;
                    }
                        //"" "" Line#24 process "rectangle or window selection or zximin "		
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.RECTANGLE ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.ZOOM_WINDOW ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.ZOOM_WINDOW ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.OBJECT_MATCHING ||
                             (m_TheDoc.DrawType == Tools.DRAW_TYPE.STAND_BY ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.DIALOG_ZOOM_PREVIEW ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.LIMITED_TEXT ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.LENGTHEN ||
                              m_TheDoc.dlgRepeat == Tools.DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT)
                             && m_FirstPoint != Utilities.EmptyPoint && m_bIsWinSelect)
                    {
                        // Rubber-band rectangle for rectangle drawing, zoom window, object
                        // matching and window selection. The window-selection tools count only
                        // when an anchor exists and m_bIsWinSelect is set.
                        if (m_FirstPoint != Utilities.EmptyPoint && !point1.Equals(pNew))
                        {
                            // The rectangle from the previous move is erased before the new one is
                            // drawn; on the first move there is none yet (libgdiplus fails on the
                            // huge frame the empty point would give).
                            Region regionInvalidate = getRectangleRegion(point1, point2 == Utilities.EmptyPoint ? point1 : point2);
                            // The previous frame is repainted before the new one is drawn.
                            Invalidate(regionInvalidate);
                            Update();
                            // 绘制外接虚拟框或内接虚拟框
                            Graphics g = CreateGraphics();
                            // The colour scheme depends on whether the anchor is left of the
                            // previous cursor position, so left-to-right and right-to-left drags
                            // look different.
                            LinearGradientBrush b;

                            // left to right : red->white 
                            if (point1.X < point2.X)
                                b = new LinearGradientBrush(point1, pNew, Color.Chocolate, Color.Ivory);
                            else
                                b = new LinearGradientBrush(point1, pNew, Color.DarkGoldenrod, Color.Crimson);

                            // Normalised frame between the anchor and the cursor, e.g. anchor
                            // (80,60) and cursor (20,100) give (20,60,60,40).
                            GraphicsPath path = new GraphicsPath();
                            Rectangle rect = Rectangle.Empty;
                            rect.X = Math.Min(point1.X, pNew.X);
                            rect.Y = Math.Min(point1.Y, pNew.Y);
                            rect.Width = Math.Abs(pNew.X - point1.X);
                            rect.Height = Math.Abs(pNew.Y - point1.Y);
                            path.AddRectangle(rect);
                            if (path.PointCount == 0)
                                return;
                            Utilities.Widen(path, new Pen(Color.Black, 1));
                            g.FillPath(b, path);

                            path.Dispose();
                            b.Dispose();
                            g.Dispose();

                            // The frame is converted to world units for mouse-over highlighting.
                            // The last argument is true when the anchor is not left of the
                            // previous position, i.e. a right-to-left drag.
                            if (m_bHighlight)
                            {
                                // convert the region to world coordinate and call the Highlight() function
                                rect = Page2WorldRect(rect);
                                regionInvalidate = new Region(rect);
                                Utilities.HighlightObjectByMouseOver(this, regionInvalidate, point1.X >= point2.X);
                            }
                            regionInvalidate.Dispose();
                        }
                        // The frame's far corner is kept so the next move erases this frame.
                        m_LastPoint = Page2WorldPoint(pNew);
                        return;
                    }
                        //” ” ” ”Line#25 process "zoomin"//			
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.ZOOM_REALTIME)
                    {
                        // Real-time zoom follows the vertical drag from the anchor. The rate is
                        // pixels / 100: dragging 20 pixels down gives 0.2, and with a
                        // 500-pixel-high client the client rectangle grows by 100 on each side.
                        // Dragging up gives a negative rate and shrinks it.
                        if (Capture && (e.Button == MouseButtons.Left) && (e.Y != point1.Y))
                        {
                            // calc scale
                            float fRate = (e.Y - point1.Y) / 100f;
                            // 采用外接法，让原框体布局在新框体内部。
                            Rectangle rect = this.ClientRectangle;
                            rect.Inflate((int) (rect.Height*fRate), (int) (rect.Height*fRate));
                            this.ZoomWindow(rect);
                        }else{
                            return ;
                        }
                    }
                        //" " " " ” Line#26 process "Pan"		
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.PAN_REAL)
                    {
                        // Panning happens only while the left button is held with capture; plain
                        // moves are ignored.
                        if (!(Capture && (e.Button == MouseButtons.Left)))
                        {
                            return;
                        }
                        else
                        {
                            // The page delta between the anchor and the cursor (zoomed pixels, as
                            // the scroll position is) is subtracted from the scroll position;
                            // AutoScrollPosition reads back negative, so its sign is flipped before
                            // setting it.
                            int x2 = pNew.X - point1.X, y2 = pNew.Y - point1.Y;
                            // For example, anchor (100,100), cursor (130,90) and
                            // AutoScrollPosition (-200,-50) give a delta of (30,-10) and a new
                            // position of (170,60).
                            this.AutoScrollPosition = new Point(-AutoScrollPosition.X - x2,
                                                                -AutoScrollPosition.Y - y2);
                            return;
                        }
                    }
                        //" " " "” Line#27 process "cloud"		
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.FREE_HAND_DRAW ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_CLOUD)
                    {
                        // && binds tighter than ||. A cloud needs an anchor, and free-hand only
                        // records while the left button is held.
                        if (m_FirstPoint == Utilities.EmptyPoint && m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_CLOUD ||
                            e.Button != MouseButtons.Left &&
                            m_TheDoc.DrawType == Tools.DRAW_TYPE.FREE_HAND_DRAW)
                        {
                            return;
                        }

                        if (m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_CLOUD)
                        {
                            // Cloud outlines take a vertex only on every TICK_STEP-th move event,
                            // when the counter wraps to zero. This spaces the arcs along the path.
                            sCloudTickCount++;
                            if (sCloudTickCount == TICK_STEP)
                                sCloudTickCount = 0;
                            if (sCloudTickCount != 0)
                                return;
                        }

                        try
                        {
                            PointF[] bspPoints = new PointF[] { pNew };
                            Page2WorldPointF(ref bspPoints);
                            // The first vertex is always added. After that a vertex is added only
                            // when it differs from the last one, so duplicates from tiny moves are
                            // dropped.
                            if (m_CurrentGraph.PointsAL.Count == 0)
                            {
                                m_CurrentGraph.PointsAL.Add(bspPoints[0]);
                            }
                            else
                            {
                                PointF pLast = (PointF)m_CurrentGraph.PointsAL[m_CurrentGraph.PointsAL.Count - 1];
                                PointF pNew2 = bspPoints[0];
                                if (pLast != pNew2)
                                {
                                    // When exactly two vertices exist, the graph is refreshed once
                                    // before the third is added.
                                    if (m_CurrentGraph.PointsAL.Count == 2)
                                    {
                                        m_CurrentGraph.RefreshObj(this);
                                    }

                                    m_CurrentGraph.PointsAL.Add(bspPoints[0]);
                                }
                            }

                            // The graph is redrawn with its new vertex, and the anchor follows the
                            // cursor in world coordinates.
                            m_CurrentGraph.DrawGraph(this);
                            m_FirstPoint = this.Page2WorldPoint(pNew);
                            return;
                        }
                        catch (System.Exception ee)
                        {
                            // Any error while extending the stroke is logged and the move is
                            // otherwise ignored.
                            Log log = new Log();
                            log.DoException(this, ee);
                        }
                    }
                        //” ” ” ”” Line#28 
// process cutting line forecast
                    else if (m_TheDoc.DrawType == Tools.DRAW_TYPE.LENGTHEN ||
                             m_TheDoc.DrawType == Tools.DRAW_TYPE.LENGTHEN_DYNAMIC)
                    {
                        // m_pCuttingLine holds three world points. The first two define the
                        // reference line and must differ; the third is where the trace line
                        // starts.
                        if (m_pCuttingLine[2] != Utilities.EmptyPoint && m_pCuttingLine[0] != m_pCuttingLine[1])
                        {
                            Point l = new Point(e.X, e.Y);


                            point1 = _World2PagePoint(m_pCuttingLine[0]);
                            point2 = _World2PagePoint(m_pCuttingLine[1]);
                            Point p3 = _World2PagePoint(m_pCuttingLine[2]);

                            // The cursor is replaced by the point _perpendicularPoint derives from
                            // the reference line, and the trace runs from the third point to it.
                            l = _perpendicularPoint(point1, point2, l);
                            // erase the last line path is closed
                            GraphicsPath path = this.getGPathForLine(p3, World2PagePoint(m_LastPoint));
                            Region r = new Region(path);
                            Invalidate(r);
                            Update();
                            Graphics g = CreateGraphics();
                            g.DrawLine(m_TracePen,p3, l);
							
                            path.Dispose();
                            r.Dispose();
                            // Stores the trace end so the next move can erase it.
                            m_LastPoint = Page2WorldPoint(l);
                            return;
                        }
                    } // end of cutting line forecast
                    #endregion

                    // Mouse-over highlighting runs only for tools whose branch did not return
                    // early.
                    if (m_bHighlight)
                    {
                        Utilities.HighlightObjectByMouseOver(this, new Point(e.X, e.Y));
                    }
                }
            } // mouseMove

            #endregion // end  methods

            #endregion // end public
	}
}
