/*
 * Creates and repositions drawing objects from modal dialogs: shapes built from an imported point
 * table, gradient text, moving one object or node, moving, copying or stretching the selection,
 * shifting selected objects by an integer offset, and grid copies. When a dialog returns Retry or
 * Abort, the handler stores a DIALOG_REPEAT value in m_TheDoc.dlgRepeat and leaves the objects
 * unchanged; the values are read only on the result that performs the action. Typed values are
 * display units: positions go through Display2WorldPoint, and offsets in RunMoveCopy are scaled by
 * GetUnit() with Y negated. Changes are recorded with AddUNDO, either as a clone taken before the
 * change (MODIFIED, MOVED) or as the new object (CREATED). Most handlers finish by setting
 * DrawType back to STAND_BY and restoring the pointer cursor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System;
using System.Drawing.Imaging;
#pragma warning disable 1591

namespace SelvaTix
{
	public partial class CGarveLinView : WeifenLuo.WinFormsUI.DockContent, IWinForm
	{
/// <summary>
/// Builds shapes from the point table that the import dialog fills into static fields, converting
/// each row from display to world coordinates. Retry leaves DrawType as it is and sets dlgRepeat so
/// that a screen click can reopen the dialog; any result other than OK or Retry ends the command.
/// The shape follows m_TheDoc.DrawType: LINE and CAP_LINE give one segment per pair of consecutive
/// points, the path types give a single multi-point object, and DRAW_ARCH and RECTANGLE use the
/// first two points.
/// </summary>
private void RunImportPointGraph(System.Drawing.Point  pt)
{
    this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;
    SelvaTix.DlgPointsImport dlg = new SelvaTix.DlgPointsImport(pt, this.m_TheDoc.DrawType);
    DialogResult result = dlg.ShowDialog();
    if (result == DialogResult.Retry)
    {
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.IMPORT_RELATED_POINT;
        this.SetStatusInfo("Click a point on the screen, dialog shows up again with it");
        return;
    }
    if (result != DialogResult.OK)
    {
        this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        this.SetStatusInfo("Action canceled");
        return;
    }
    // sm_tPoint and the other sm_ fields are static on DlgPointsImport, so they are read after the
    // dialog has closed and hold what it last set.
    System.Data.DataTable dt = SelvaTix.DlgPointsImport.sm_tPoint;
    // With relative points, a reference point of (5, 5) and a cell pair of (10, 20) give the
    // display point (15, 25) before conversion.
    float xPlusX = 0, yPlusY = 0;
    if (SelvaTix.DlgPointsImport.sm_bRelatedToPoint)
    {
        // The reference offset is in entered (display) units, as the cells are; it is added
        // before the display-to-world conversion, which applies GetUnit().
        xPlusX = float.Parse(SelvaTix.DlgPointsImport.sm_strPointX);
        yPlusY = float.Parse(SelvaTix.DlgPointsImport.sm_strPointY);
    }
    System.Drawing.PointF[] points = new System.Drawing.PointF[dt.Rows.Count];
    for (int i = 0; i < dt.Rows.Count; i++)
    {
        System.Data.DataRow dr = dt.Rows[i];
        // Each cell must hold a boxed int, or the unboxing cast throws.
        float x = (int)dr.ItemArray[0] + xPlusX;
        float y = (int)dr.ItemArray[1] + yPlusY;
        // Each point is rounded to whole world units after conversion, and assigning that Point
        // into the PointF array widens it implicitly, so every stored coordinate is integral.
        pt = System.Drawing.Point.Round(this.Display2WorldPoint(new System.Drawing.PointF(x, y)));
        points[i] = pt;
    }
    // This ht is shared by the non-line branches below and passed once to CreateNewGraph at the
    // end; the line branch builds a fresh table for each segment instead.
    System.Collections.Hashtable ht = new System.Collections.Hashtable();
    if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.LINE || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.CAP_LINE)
    {
        // n points give n - 1 segments, e.g. points A, B, C give A-B and B-C; with fewer than two
        // rows this loop creates none.
        for (int i = 1; i < points.Length; i++)
        {
            ht = new System.Collections.Hashtable();
            if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.LINE)
                ht["TYPE"] = typeof(CLine);
            else
            {
                // Cap settings come from the line cap dialog's stored data; when that is null,
                // both ends default to LineCap.Flat.
                ht = SelvaTix.DlgLineCapDefinition.GetData();
                if (ht == null)
                {
                    ht = new System.Collections.Hashtable();
                    ht["BEGIN_CAP"] = System.Drawing.Drawing2D.LineCap.Flat;
                    ht["END_CAP"] = System.Drawing.Drawing2D.LineCap.Flat;
                }
                ht["TYPE"] = typeof(CCapLine);
            }

            ht["BEGIN_POINT"] = points[i - 1];
            ht["END_POINT"] = points[i];
            this.CreateNewGraph(ht, null);
        }

        // A closing segment from the last point back to the first is added only when closing was
        // requested and the first and last points differ.
        if (SelvaTix.DlgPointsImport.sm_bCloseGraph && !points[0].Equals(points[points.Length - 1]))
        {
            ht = new System.Collections.Hashtable();
            if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.LINE)
                ht["TYPE"] = typeof(CLine);
            else
                ht["TYPE"] = typeof(CCapLine);

            ht["BEGIN_POINT"] = points[points.Length - 1];
            ht["END_POINT"] = points[0];

            this.CreateNewGraph(ht, null);
        }

        // CancelCommand ends the command here instead of the shared tail below, since every
        // segment has already been created.
        this.CancelCommand();
        return;
    }
    else if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_LINE || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLYGON
    || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.CURVE || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.MULTI_LINE
    || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_CLOUD)
    {
        // alPoint is an ArrayList built from points; the closing point and the reversal below are
        // applied to it.
        System.Collections.ArrayList alPoint = Utilities.ConvertArray2AL(points);

        // Closing appends the first point again at the end, e.g. A, B, C becomes A, B, C, A; a
        // curve gets no extra point, only the IS_CLOSED flag.
        if (SelvaTix.DlgPointsImport.sm_bCloseGraph && !points[0].Equals(points[points.Length - 1])
        && this.m_TheDoc.DrawType != Tools.DRAW_TYPE.CURVE)
            alPoint.Add((System.Drawing.PointF)alPoint[0]);

        if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_LINE || this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLYGON)
            ht["TYPE"] = typeof(CPolyLine);
        else if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.CURVE)
            ht["TYPE"] = typeof(CCurve);
        else
        {
            // A multi-line is built point by point instead of through CreateNewGraph: it is added
            // to the document and the undo list first, then AddPointsAL receives each point. It
            // reads points, not alPoint, so the closing point appended above is not among them.
            if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.MULTI_LINE)
            {
                ht["TYPE"] = typeof(CMultiLine);
                // The entered spacing is scaled to world units, e.g. a distance of "2" with a unit
                // of 10 gives 20.
                ht["DISTANCE"] = float.Parse(SelvaTix.DlgPointsImport.sm_strDistance) * GetUnit();

                this.m_CurrentGraph = this.m_TheDoc.NewGraph(ht);
                this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                this.AddUNDO(this.m_CurrentGraph);

                for (int i = 0; i < points.Length; i++)
                    this.m_CurrentGraph.AddPointsAL(this, points[i]);

                this.m_CurrentGraph.RefreshObj(this);
                this.m_CurrentGraph.DrawGraph(this);
                this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
                this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                // m_CurrentGraph is reset to null once the object is complete, as on the common
                // exit path below.
                this.m_CurrentGraph = null;

                return;
            }
            else if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.POLY_CLOUD)
            {
                ht["TYPE"] = typeof(CPolyCloud);
                // With sm_bReverse the cloud's points run in the opposite order, including any
                // closing point appended above.
                if (SelvaTix.DlgPointsImport.sm_bReverse)
                    alPoint.Reverse();
            }
        }

        ht["IS_CLOSED"] = SelvaTix.DlgPointsImport.sm_bCloseGraph;
        ht["PATH_POINTS"] = alPoint;
    }
    else if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.DRAW_ARCH)
    {
        ht["TYPE"] = typeof(CArch);
        // Only the first two points are used; sm_bReverse swaps begin and end and also sets
        // CLOCKWISE.
        ht["BEGIN_POINT"] = SelvaTix.DlgPointsImport.sm_bReverse ? points[1] : points[0];
        ht["END_POINT"] = SelvaTix.DlgPointsImport.sm_bReverse ? points[0] : points[1];
        ht["CENTER_RADIUS"] = false;
        ht["CLOCKWISE"] = SelvaTix.DlgPointsImport.sm_bReverse;
    }
    else if (this.m_TheDoc.DrawType == Tools.DRAW_TYPE.RECTANGLE)
    {
        ht["TYPE"] = typeof(CRectangle);
        // The first two points become BEGIN_POINT and END_POINT; any further rows are not used.
        ht["BEGIN_POINT"] = points[0];
        ht["END_POINT"] = points[1];
    }

    // Every non-line branch reaches this call with ht filled in; a DrawType that matches none of
    // the branches passes the empty table created above.
    this.CreateNewGraph(ht, null);

    this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
    this.m_CurrentGraph = null;
}
/// <summary>
/// Places gradient text from its dialog: Abort sets dlgRepeat so the dialog comes back, OK creates
/// the object, and any other result does nothing. With a specific insert point the text is created
/// at once; otherwise it becomes the cursor image and waits for a screen click.
/// </summary>
private void  DlgGradientText(System.Drawing.PointF  p)
{
    Gradient.DlgGradientText dlg = new Gradient.DlgGradientText(p);
    DialogResult result = dlg.ShowDialog();
    if (result == DialogResult.Abort)
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.GRADIENT_TEXT;
    else if (result == DialogResult.OK)
    {
        // The dialog's stored table is cloned so the keys written below stay out of it;
        // Hashtable.Clone is shallow, so the Font object is shared between the two tables.
        System.Collections.Hashtable ht = (System.Collections.Hashtable)Gradient.DlgGradientText.GetData.Clone();
        string text = (string)ht["TEXT"];
        System.Drawing.Font textFont = (System.Drawing.Font)ht["TEXT_FONT"];
        // The text is measured with a Graphics for this control, which is disposed once TEXT_SIZE
        // is stored; the same size later sets the bounding rectangle.
        System.Drawing.Graphics g = this.CreateGraphics();
        System.Drawing.SizeF strSize = g.MeasureString(text, textFont);
        ht["TEXT_SIZE"] = strSize;
        g.Dispose();
        System.Drawing.Point point = System.Drawing.Point.Empty;

        // An entered TEXT_POINT such as (10.4, 20.6) is rounded to (10, 21) and then converted to
        // world coordinates; without a specific point the object is built at Point.Empty.
        if ((bool)ht["SPECIFIC_INSERT_POINT"])
        {
            p = (System.Drawing.PointF)ht["TEXT_POINT"];
            point = this.Display2WorldPoint(Point.Round(p));
        }
        else
        {
            ht["TEXTBOX_X"] = ht["TEXTBOX_Y"] = "0";
            ht["TEXT_POINT"] = System.Drawing.PointF.Empty;
        }

        ht["TYPE"] = typeof(CGradientText);
        // TEXTBOX_X, TEXTBOX_Y and TEXT_POINT all end up as the world insert point, so the values
        // written in the else branch above are replaced here.
        ht["BOUNDING_RECT"] = new System.Drawing.Rectangle(point, Size.Round(strSize));
        ht["TEXTBOX_X"] = point.X.ToString();
        ht["TEXTBOX_Y"] = point.Y.ToString();
        p = point;
        ht["TEXT_POINT"] = p;

        this.m_CurrentGraph = this.m_TheDoc.NewGraph(ht);

        // Without an insert point the object is drawn into a bitmap that becomes the cursor;
        // m_CurrentGraph holds the object, which is not yet in GraphsAL or the undo list, and
        // DrawType stays set while the status line asks for a click.
        if (!(bool)ht["SPECIFIC_INSERT_POINT"])
        {
            System.Collections.ArrayList alItem = new System.Collections.ArrayList();
            this.m_CurrentGraph.UpdateBorder(this);
            alItem.Add(this.m_CurrentGraph);

            BitmapDraw bdraw = new BitmapDraw();
            System.Drawing.Bitmap bm = bdraw.CreateBitmap(alItem);
            IntPtr icon = bm.GetHicon();
            base.Cursor = new System.Windows.Forms.Cursor(icon);
            this.SetStatusInfo("Click a screen point to locate Gradient Text \"" + text + "\"");
        }
        else
        {
            this.m_CurrentGraph.DrawGraph(this);
            this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
            this.AddUNDO(this.m_CurrentGraph);
            this.FlashObject(m_CurrentGraph);
            this.SetStatusInfo("Gradient Text \"" + text + "\" is created");
            this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
            this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        }
    }
}
/// <summary>
/// Moves one object, or one of its nodes, picked as a hotspot. The dialog returns SPOT_POINT as a
/// list holding the object, the spot location and the node index; a negative index moves the whole
/// object. An undo entry of the unchanged object is recorded before anything moves.
/// </summary>
private void  MoveNode(System.Drawing.Point  pt)
{
    // Cloning the list keeps the dialog from altering m_alHotspot; the copy is shallow, so the
    // objects inside it are shared.
    DlgMoveCopy dlg = new DlgMoveCopy(pt, this.m_alHotspot.Clone() as System.Collections.ArrayList);
    dlg.Text = "Move Spot Point";
    dlg.btnSelObj.Visible = false;
    DialogResult result = dlg.ShowDialog();
    if (result == DialogResult.Retry)
    {
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.MOVE_COPY;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    }
    else if (result == DialogResult.OK)
    {
        System.Collections.Hashtable ht = dlg.getData();
        bool bIsFromPoint = (bool)ht["FROM_POINT"];
        string fromX = (string)ht["FROM_POINT_X"];
        string fromY = (string)ht["FROM_POINT_Y"];
        string toX = (string)ht["TO_POINT_X"];
        string toY = (string)ht["TO_POINT_Y"];
        bool bIsToPoint = (bool)ht["IS_TO_POINT"];
        System.Collections.ArrayList alSpotPoint = (ht["SPOT_POINT"] as System.Collections.ArrayList);

        // fromPoint and toPoint hold the values as typed; fromPWorld and toPWorld hold the same
        // strings after Utilities.Display2WorldPoint has rewritten them through ref. The typed
        // toPoint is used when the target is an offset, and the world values when it is a
        // position.
        System.Drawing.PointF fromPoint = new PointF(float.Parse(fromX), float.Parse(fromY));
        System.Drawing.PointF toPoint = new PointF(float.Parse(toX), float.Parse(toY));
        Utilities.Display2WorldPoint(this, ref fromX, ref fromY);
        Utilities.Display2WorldPoint(this, ref toX, ref toY);
        System.Drawing.PointF fromPWorld = new PointF(float.Parse(fromX), float.Parse(fromY));
        System.Drawing.PointF toPWorld = new PointF(float.Parse(toX), float.Parse(toY));

        // alSpotPoint must hold the object at index 0, its spot location as a PointF at 1 and a
        // boxed int index at 2, or the casts here throw.
        CGraph graph = (CGraph)alSpotPoint[0];

        // The MODIFIED undo entry is a clone taken before any change, so undo brings back the old
        // shape.
        CGraph oldGraph = graph.Clone() as CGraph;
        oldGraph.ActionType = Tools.ACTION_TYPE.MODIFIED;
        this.AddUNDO(oldGraph);

        int spotIndex = (int)alSpotPoint[2];
        _ClearSelection(graph);
        graph.RefreshObj(this);
        if (spotIndex < 0)
        {
            if (bIsFromPoint)
            {
                if (bIsToPoint)
                    graph.Move(fromPWorld, toPWorld);
                else
                {
                    // An offset's Y is negated before being applied in world coordinates; e.g.
                    // from world (100, 200) with an offset of (10, 5), Move(PointF) takes the
                    // object to (110, 195).
                    toPoint.Y *= -1;
                    fromPWorld.X += toPoint.X;
                    fromPWorld.Y += toPoint.Y;
                    graph.Move(fromPWorld);
                }
            }
            else
            {
                if (bIsToPoint)
                    graph.Move(toPWorld);
                else
                {
                    toPoint.Y *= -1;
                    System.Drawing.SizeF size = new SizeF(toPoint);
                    graph.Move(size);
                }
            }
        }
        else
        {
            // For a single node with a from point, the node at spotIndex is written straight into
            // PointsAL, so that entry must be a PointF.
            if (bIsFromPoint)
            {
                float newX = 0, newY = 0;
                if (bIsToPoint)
                {
                    // With an absolute target the node shifts by toPWorld - fromPWorld; e.g. from
                    // (50, 50) to (80, 40) moves a node at (60, 70) to (90, 60).
                    newX = toPWorld.X - fromPWorld.X; newY = toPWorld.Y - fromPWorld.Y;
                    toPWorld = (PointF)graph.PointsAL[spotIndex];
                    toPWorld.X = toPWorld.X + newX;
                    toPWorld.Y = toPWorld.Y + newY;
                }
                else
                {
                    // With a relative target the node is placed at fromPWorld plus the offset (Y
                    // negated), whatever its old position was.
                    toPoint.Y *= -1;
                    newX = fromPWorld.X + toPoint.X;
                    newY = fromPWorld.Y + toPoint.Y;
                    toPWorld.X = newX;
                    toPWorld.Y = newY;
                }

                graph.PointsAL[spotIndex] = toPWorld;
            }
            else
            {
                // Without a from point the shift is computed in whole units and passed to DragSpot
                // with the spot's rounded location; the int casts truncate, so 7.9 becomes 7.
                int offX = 0, offY = 0;
                if (bIsToPoint)
                {
                    fromPoint = (PointF)graph.PointsAL[spotIndex];
                    offX = (int)(toPWorld.X - fromPoint.X);
                    offY = (int)(toPWorld.Y - fromPoint.Y);
                }
                else
                {
                    toPoint.Y *= -1;
                    offX = (int)toPoint.X;
                    offY = (int)toPoint.Y;
                }
                pt = Point.Round((PointF)alSpotPoint[1]);
                graph.DragSpot(this, pt, offX, offY);
            }
            // Node edits change PointsAL directly, so the border is recomputed and the object
            // redrawn here; the whole-object branch does neither.
            graph.UpdateBorder();
            graph.DrawGraph(this);
        }
        this.FlashObject(graph);
        this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    }
}
/// <summary>
/// Moves, copies or stretches by the dialog's values. The mode comes from the dialog caption, which
/// is set from DrawType: "STRETCH" moves nodes on shown grips, "COPY" adds moved clones, and any
/// other caption moves the selected objects. Retry sets dlgRepeat to MOVE_COPY and Abort sets it to
/// MOVE_COPY_SELECTION.
/// </summary>
private void  RunMoveCopy(System.Drawing.Point  pt)
{
    DlgMoveCopy dlg = new DlgMoveCopy(pt, null);
    dlg.Text = this.m_TheDoc.DrawType.ToString();
    DialogResult result = dlg.ShowDialog();
    if (result == DialogResult.Retry)
    {
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.MOVE_COPY;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    }
    else if (result == DialogResult.Abort)
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.MOVE_COPY_SELECTION;
    else if (result == DialogResult.OK)
    {
        System.Collections.Hashtable ht = dlg.getData();
        bool bIsFromPoint = (bool)ht["FROM_POINT"];
        string fromX = (string)ht["FROM_POINT_X"];
        string fromY = (string)ht["FROM_POINT_Y"];
        string toX = (string)ht["TO_POINT_X"];
        string toY = (string)ht["TO_POINT_Y"];
        bool bIsToPoint = (bool)ht["IS_TO_POINT"];

        System.Drawing.PointF fromPoint = new PointF(float.Parse(fromX), float.Parse(fromY));
        System.Drawing.PointF toPoint = new PointF(float.Parse(toX), float.Parse(toY));

        System.Collections.ArrayList alGraphs = this.GetSelectedObjects();
        CGraph graph, newGraph = null;
        System.Drawing.Point p;
        System.Drawing.PointF tP;

        if (dlg.Text.Equals("STRETCH"))
        {
            pt = System.Drawing.Point.Empty;
            p = System.Drawing.Point.Empty;
            tP = System.Drawing.PointF.Empty;

            // Stretch looks at every object in the document, not only the selected ones: any node
            // lying on a shown grip takes part.
            for (int i = 0; i < this.m_TheDoc.GraphsAL.Count; i++)
            {
                graph = (CGraph)m_TheDoc.GraphsAL[i];

                // The selected nodes are those on a grip shown (m_alPointSelSignList, world), of
                // any shape. A new list, as a table's list may be its PointsAL.
                graph.m_alSelectionSign = new System.Collections.ArrayList();
                for (int j = 0; j < graph.PointsAL.Count; j++)
                    if (graph.PointsAL[j] is PointF && this.m_alPointSelSignList.Contains(Point.Round((PointF)graph.PointsAL[j])))
                        graph.m_alSelectionSign.Add(j);

                // Several nodes cannot all go onto one absolute point, so when only a target
                // position is given, an object with more than one selected node is skipped with a
                // status message.
                if (graph.m_alSelectionSign.Count > 1 && (!bIsFromPoint &&  bIsToPoint))
                {
                    this.SetStatusInfo("Object \"" + graph.ObjID + "\" has more nodes selected");
                    continue;
                }

                graph.RefreshObj(this);

                // The clone taken before the nodes change becomes the MODIFIED undo entry; it is
                // recorded only if at least one node moved.
                newGraph = graph.Clone() as CGraph;
                newGraph.m_alSelectionSign.Clear();

                bool bTrigged = false;
                for (int j = 0; j < graph.m_alSelectionSign.Count; j++)
                {
                    int index = (int)graph.m_alSelectionSign[j];
                    tP = (PointF)graph.PointsAL[index];
                    p = Point.Round(tP);
                    if (bIsFromPoint)
                    {
                        if (bIsToPoint)
                        {
                            // A from/to pair moves each node by their difference scaled by
                            // GetUnit(), with Y subtracted; e.g. from (0, 0) to (2, 3) with a unit
                            // of 10 shifts a node by (20, -30).
                            tP.X = tP.X + (toPoint.X - fromPoint.X) * this.GetUnit();
                            tP.Y = tP.Y - (toPoint.Y - fromPoint.Y) * this.GetUnit();
                        }
                        else
                        {
                            tP.X = tP.X + toPoint.X * this.GetUnit();
                            tP.Y = tP.Y - toPoint.Y * this.GetUnit();
                        }
                    }
                    else
                    {
                        if (bIsToPoint)
                            tP = Display2WorldPoint(toPoint);
                        else
                        {
                            tP.X = tP.X + toPoint.X * this.GetUnit();
                            tP.Y = tP.Y - toPoint.Y * this.GetUnit();
                        }
                    }
                    graph.PointsAL[index] = tP;
                    bTrigged = true;
                }

                if (bTrigged)
                {
                    graph.m_alSelectionSign.Clear();
                    this.FlashObject(graph);
                    newGraph.ActionType = Tools.ACTION_TYPE.MODIFIED;
                    this.AddUNDO(newGraph);
                }
            }
            // The grip list and the selection are cleared after the pass, so the next stretch
            // starts with nothing selected.
            this.m_alPointSelSignList.Clear();
            this._ClearSelection();
        }
        else if (!dlg.Text.Equals("COPY"))
        {
            // toPoint is changed inside the loop, so it is reset from origToPoint for each object;
            // without the reset, the second object would get an offset converted twice.
            System.Drawing.PointF origToPoint = toPoint;
            for (int i = 0; i < alGraphs.Count; i++)
            {
                graph = alGraphs[i] as CGraph;
                // Cloned before moving so the MOVED undo entry keeps the old position.
                newGraph = graph.Clone() as CGraph;
                if (graph.IsSelected)
                {
                    toPoint = origToPoint;
                    this._ClearSelection(graph);
                    // The old area is invalidated before the move, using the pen width plus 2 for
                    // a CVector and 1 otherwise, so the old image is erased.
                    uint width = (uint)(graph is SelvaTix.CVector ? ((SelvaTix.CVector)graph).PenWidth + 2 : 1);
                    System.Drawing.Region r = graph.GetRegion(this, true, width);
                    this.Invalidate(r);

                    if (bIsFromPoint)
                    {
                        if (bIsToPoint)
                        {
                            // With both points the offset is their difference; e.g. from (1, 1) to
                            // (4, 3) with a unit of 10 gives Move(SizeF(30, -20)).
                            toPoint.X -= fromPoint.X;
                            toPoint.Y -= fromPoint.Y;
                        }

                        toPoint.Y *= -1;
                        toPoint.X *= this.GetUnit();
                        toPoint.Y *= this.GetUnit();
                        System.Drawing.SizeF size = new SizeF(toPoint);
                        graph.Move(size);
                    }
                    else
                    {
                        if (bIsToPoint)
                            graph.Move(Display2WorldPoint(toPoint));
                        else
                        {
                            toPoint.Y *= -1;
                            toPoint.X *= this.GetUnit();
                            toPoint.Y *= this.GetUnit();
                            System.Drawing.SizeF size = new SizeF(toPoint);
                            graph.Move(size);
                        }
                    }

                    this.FlashObject(graph);

                    newGraph.ActionType = Tools.ACTION_TYPE.MOVED;
                    this.AddUNDO(newGraph);
                }
            }
        }
        else
        {
            System.Drawing.PointF origToPoint = toPoint;
            for (int i = 0; i < alGraphs.Count; i++)
            {
                graph = alGraphs[i] as CGraph;
                if (graph.IsSelected)
                {
                    toPoint = origToPoint;
                    // In copy mode the clone is moved and appended as a new object, while the
                    // original only loses its selection.
                    this.m_CurrentGraph = graph.Clone() as CGraph;
                    this.m_CurrentGraph.ObjID = this.GetDocument().NewObjID("" + i);

                    this._ClearSelection(graph);
                    graph.RefreshObj(this);

                    if (bIsFromPoint)
                    {
                        if (bIsToPoint)
                        {
                            toPoint.X -= fromPoint.X;
                            toPoint.Y -= fromPoint.Y;
                        }

                        toPoint.Y *= -1;
                        toPoint.X *= this.GetUnit();
                        toPoint.Y *= this.GetUnit();
                        System.Drawing.SizeF size = new SizeF(toPoint);
                        this.m_CurrentGraph.Move(size);
                    }
                    else
                    {
                        if (bIsToPoint)
                            this.m_CurrentGraph.Move(Display2WorldPoint(toPoint));
                        else
                        {
                            toPoint.Y *= -1;
                            toPoint.X *= this.GetUnit();
                            toPoint.Y *= this.GetUnit();
                            System.Drawing.SizeF size = new SizeF(toPoint);
                            this.m_CurrentGraph.Move(size);
                        }
                    }

                    // The copy is unselected and unhighlighted, so it does not take on the
                    // original's selection state.
                    this.m_CurrentGraph.IsHighlighted = false;
                    this.m_CurrentGraph.IsSelected = false;

                    this.m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                    this.m_CurrentGraph.ActionType = Tools.ACTION_TYPE.CREATED;
                    this.AddUNDO(this.m_CurrentGraph);
                    this.FlashObject(m_CurrentGraph);
                }
            }
        }

        this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    }
}
/// <summary>
/// Moves or copies every selected object by the integer offset toPt - fromPt. The old bounding
/// rectangles are collected first, in page coordinates, so those areas can be repainted after the
/// objects change.
/// </summary>
private void  CopySelectedObject(System.Drawing.Point  fromPt, System.Drawing.Point  toPt, bool bIsCopy)
{
    System.Collections.ArrayList alRect = new System.Collections.ArrayList();
    for (int Idx = 0; Idx < this.m_TheDoc.GraphsAL.Count; Idx++)
    {
        CGraph aGraph = (CGraph)m_TheDoc.GraphsAL[Idx];
        if (!aGraph.IsSelected)
            continue;

        System.Drawing.Rectangle geneRect = aGraph.BoundingRect;
        // The rectangles are gathered before any clone replaces its original, so they hold the old
        // positions.
        alRect.Add(this.World2PageRect(geneRect));
    }

    // E.g. fromPt (10, 10) and toPt (25, 5) give an offset of (15, -5), applied to every node.
    int delX = toPt.X - fromPt.X;
    int delY = toPt.Y - fromPt.Y;
    for (int Idx = 0; Idx < this.m_TheDoc.GraphsAL.Count; Idx++)
    {
        CGraph aGraph = (CGraph)m_TheDoc.GraphsAL[Idx];
        if (!aGraph.IsSelected)
            continue;

        // The clone is moved; it is not selected, so this loop passes over it when it comes to it.
        CGraph newGraph = (CGraph)aGraph.Clone();
        newGraph.IsSelected = false;
        // The clone, not the original, is shifted; MoveNodePoint changes its points and bounding
        // rectangle in place.
        bool bIsSuccessfullyMoved = this.MoveNodePoint(ref newGraph, delX, delY);

        if (bIsCopy)
        {
            newGraph.ObjID = this.GetDocument().NewObjID("" + Idx);
            newGraph.ActionType = Tools.ACTION_TYPE.CREATED;
            m_TheDoc.GraphsAL.Add(newGraph);
            this.AddUNDO(newGraph);
        }
        else
        {
            // The moved clone takes the original's place; undo puts the original back.
            m_TheDoc.GraphsAL[Idx] = newGraph;
            aGraph.ActionType = Tools.ACTION_TYPE.MOVED;
            this.AddUNDO(aGraph);
        }
    }

    // Each old rectangle is grown by one pixel on every side and repainted at once with Update.
    for (int i = 0; i < alRect.Count; i++)
    {
        System.Drawing.Rectangle reRect = (System.Drawing.Rectangle)alRect[i];
        reRect.Inflate(new System.Drawing.Size(1, 1));
        this.Invalidate(reRect);
        this.Update();
    }

    this._ClearSelection();
    this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
    this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    if (bIsCopy)
        this.SetStatusInfo("Done with copying object");
    else
        this.SetStatusInfo("Done with moving object");
}
/// <summary>
/// Shifts an object's stored coordinates by (X, Y) according to its DrawType, then shifts its
/// BoundingRect. For types it does not handle, it returns false and leaves the object unchanged.
/// </summary>
private bool  MoveNodePoint(ref CGraph ns, int X, int Y)
{
    System.Drawing.PointF p = new System.Drawing.PointF();
    if (ns.DrawType == Tools.DRAW_TYPE.IMAGE
    || ns.DrawType == Tools.DRAW_TYPE.DT_PEN)
    {
        // only the bounding rectangle is moved for these
    }
    else if (ns.DrawType == Tools.DRAW_TYPE.LINE || ns.DrawType == Tools.DRAW_TYPE.POLY_LINE
        || ns.DrawType == Tools.DRAW_TYPE.LIMITED_TEXT || ns.DrawType == Tools.DRAW_TYPE.CURVE
        || ns.DrawType == Tools.DRAW_TYPE.FREE_HAND_DRAW || ns.DrawType == Tools.DRAW_TYPE.RECTANGLE
        || ns.DrawType == Tools.DRAW_TYPE.ELLIPSE || ns.DrawType == Tools.DRAW_TYPE.CIRCLE)
    {
        // Every entry must be a PointF or the cast throws; removing and reinserting at i keeps the
        // order, e.g. (3, 4) with an offset of (2, -1) becomes (5, 3).
        for (int i = 0; i < ns.PointsAL.Count; i++)
        {
            p = (System.Drawing.PointF)ns.PointsAL[i];
            p.X += X; p.Y += Y;
            ns.PointsAL.RemoveAt(i);
            ns.PointsAL.Insert(i, p);
        }
    }
    else if (ns.DrawType == Tools.DRAW_TYPE.DT_MOSAIC)
    {
        // A mosaic keeps its region at index 1 of PointsAL; the translated region is put there and
        // the bounding rectangle is offset before the early return. Region is a reference type, so
        // rOld1 is the same object as rOld and the invalidated area is the translated one.
        System.Drawing.Region rOld = ns.GetRegion();
        System.Drawing.Region rOld1 = rOld;
        rOld.Translate(X, Y);
        ns.PointsAL.RemoveAt(1);
        ns.PointsAL.Insert(1, rOld);
        System.Drawing.Rectangle geneRect = ns.BoundingRect;
        geneRect.Offset(X, Y);
        ns.BoundingRect = geneRect;
        base.Invalidate(rOld1);
        base.Update();
        return true;
    }
    else if (ns.DrawType == Tools.DRAW_TYPE.DT_SPOTPOINT || ns.DrawType == Tools.DRAW_TYPE.DT_PIXELPOINT)
    {
        System.Drawing.Point geneP;
        for (int i = 0; i < ns.PointsAL.Count; i++)
        {
            // Only entries whose runtime type is exactly Point are shifted; any other entry is
            // left as it is.
            if (ns.PointsAL[i].GetType().FullName != "System.Drawing.Point")
                continue;

            geneP = (System.Drawing.Point)ns.PointsAL[i];
            geneP.X += X; geneP.Y += Y;
            ns.PointsAL.RemoveAt(i);
            ns.PointsAL.Insert(i, geneP);
        }
    }
    else
    {
        // An unknown type gets a status message with a Hand icon and returns before the bounding
        // rectangle is touched.
        this.SetStatusInfo("MoveNodePoint: Unknown object type", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
    }

    // Every handled type except the mosaic ends here, with its bounding rectangle offset by the
    // same amount as its points.
    System.Drawing.Rectangle r = ns.BoundingRect;
    r.Offset(X, Y);
    ns.BoundingRect = r;
    System.Drawing.Graphics g = base.CreateGraphics();
    return true;
}
/// <summary>
/// Makes a grid of copies of each selected object from the array dialog's counts and spacings.
/// Retry sets dlgRepeat so that a selection can be made; Cancel ends the command; any other result
/// builds the copies.
/// </summary>
private void  ArrayCopy()
{
    SelvaTix.DlgArrayCopyer dlg = new DlgArrayCopyer();
    DialogResult result = dlg.ShowDialog();
    if (result == DialogResult.Retry)
    {
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.ARRAY_COPY_SELECTION;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_DEFAUT);
    }
    else if (result == DialogResult.Cancel)
    {
        this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        this.SetStatusInfo("Action canceled");
    }
    else
    {
        System.Collections.Hashtable ht = dlg.getData();
        int HArraies, VArraies;
        // NOH and NOV are the column and row counts including the original; int.Parse throws on
        // text that is not a whole number.
        HArraies = int.Parse((string)ht["NOH"]);
        VArraies = int.Parse((string)ht["NOV"]);
        // Spacings are entered units times GetUnit(), truncated to int; e.g. "1.5" with a unit of
        // 10 gives 15.
        int DisH = (int)(float.Parse((string)ht["DISH"]) * this.GetUnit());
        int DisV = (int)(float.Parse((string)ht["DISV"]) * this.GetUnit());
        int currentDisH = 0, currentDisV = 0;

        // Copies are appended to GraphsAL while this loop runs over it; they are unselected, so
        // the loop passes over them.
        for (int i = 0; i < this.m_TheDoc.GraphsAL.Count; i++)
        {
            CGraph graph = (CGraph)m_TheDoc.GraphsAL[i];
            if (!graph.IsSelected)
                continue;

            for (int j = 0; j < VArraies; j++)
            {
                for (int k = 0; k < HArraies; k++)
                {
                    // Cell (0, 0) is the original itself, so 3 columns by 2 rows give 5 copies per
                    // object, at offsets (k * DisH, j * DisV); a count of zero or less gives no
                    // copies.
                    if (k == 0 && j == 0)
                        continue;

                    currentDisH = k * DisH;
                    currentDisV = j * DisV;

                    m_CurrentGraph = (SelvaTix.CGraph)graph.Clone();
                    // The ID hint joins the three indices as text, e.g. i = 1, j = 0, k = 2 gives
                    // "102".
                    this.m_CurrentGraph.ObjID = this.GetDocument().NewObjID("" + i + j + k);
                    this.m_CurrentGraph.ActionType = Tools.ACTION_TYPE.CREATED;
                    this.m_CurrentGraph.IsSelected = this.m_CurrentGraph.IsHighlighted = false;
                    m_CurrentGraph.Move(new System.Drawing.SizeF((float)currentDisH, (float)currentDisV));
                    m_CurrentGraph.DrawGraph(this);

                    m_TheDoc.GraphsAL.Add(this.m_CurrentGraph);
                    this.AddUNDO(m_CurrentGraph);
                    this.FlashObject(m_CurrentGraph);
                }
            }
        }
        this._ClearSelection();

        this.m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        this.m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.NULL;
        this.setCursor((int)Tools.CURSOR_TYPE.CT_POINTER);
    }
}
	}
}
