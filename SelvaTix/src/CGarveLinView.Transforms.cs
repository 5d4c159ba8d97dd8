using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI;
namespace SelvaTix
{
	/// <summary>
	/// Summary description for CGarveLinView.
	/// </summary>	
	public partial class CGarveLinView : DockContent, IWinForm
	{
        public void RotateObject(Point _pt)
        {
            // The selected count and the point _pt are only handed to the rotate dialog; the work
            // below acts on every object in m_TheDoc.GraphsAL whose IsSelected flag is set.
            int iSelectedNumber = GetSelectedObjects().Count;
            DlgRotate theRotateDlg = new DlgRotate(iSelectedNumber, _pt);
            DialogResult result = theRotateDlg.ShowDialog();
            // Retry and Abort only record in m_TheDoc.dlgRepeat which pick the view should expect
            // next, and Cancel returns the draw type to STAND_BY. No shape is changed and no undo
            // entry is added on any of these three results.
            if (result == DialogResult.Retry)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.ROTATE_OBJECT;
            }
            else if (result == DialogResult.Abort)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.ROTATE_CENTER;
            }
            else if (result == DialogResult.Cancel)
            {
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Action canceled");
            }
            else
            {
                Hashtable ht = theRotateDlg.getData();
                // float.Parse raises an exception on text that is not a number, and nothing in
                // this method catches it.
                float fAngle = float.Parse((string)ht["ANGLE"]);
                bool bCenterItself = (bool)ht["CENTER_ITSELF"];
                bool bPickCenter = (bool)ht["PICKED_CENTER"];
                bool bKeepOrigine = (bool)ht["ROTATE"];
                bool bClockwise = !(bool)ht["CLOCKWISE"];
                // The dialog returns the centre as a PointF in display units. It is rounded to
                // whole pixels before conversion, so (10.6, 3.2) becomes (11, 3) and then goes to
                // world coordinates.
                Point ptCenter = Point.Round((PointF)ht["ROTATE_CENTER"]);
                ptCenter = Display2WorldPoint(ptCenter);
                fAngle *= bClockwise ? 1 : -1;
                // The range check runs after the sign is applied and before any undo entry is
                // made, so a rejected angle leaves the drawing untouched. Exactly -360 and 360
                // still pass.
                if (fAngle<-360 || fAngle>360)
                {
                    SetStatusInfo("No rotated",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // With CENTER_ITSELF set, each selected shape is turned by its own Rotate call and
                // is not moved around ptCenter. DIM_ALIGNED objects are skipped entirely on this
                // path.
                if (bCenterItself)
                {
                    Graphics g = CreateGraphics();
                    for (int i = 0; i < m_TheDoc.GraphsAL.Count; i ++ )
                    {
                        CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[i];
                        if (!theGraph.IsSelected || theGraph.DrawType == Tools.DRAW_TYPE.DIM_ALIGNED)
                            continue;
                        // The clone is taken before Rotate so the undo entry holds the shape as it
                        // was. MODIFIED marks it as a change to an existing object.
                        CGraph theObj = theGraph.Clone() as CGraph;
                        theObj.ActionType = Tools.ACTION_TYPE.MODIFIED;
                        AddUNDO(theObj);

                        // After Rotate changes the geometry, UpdateBorder recomputes the border
                        // before FlashObject shows the result.
                        theGraph.Rotate(this, fAngle);
                        theGraph.UpdateBorder(this);
                        FlashObject(theGraph);
                    }
                    g.Dispose();
                }
                else
                {
                    // On this path every selected shape, DIM_ALIGNED included, has its centre
                    // carried around ptCenter by fAngle. It is also turned in place only if the
                    // ROTATE flag was set.
                    for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
                    {
                        CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[i];
                        if (!theGraph.IsSelected)
                            continue;
                        CGraph theObj = theGraph.Clone() as CGraph;
                        theObj.ActionType = Tools.ACTION_TYPE.MODIFIED;
                        AddUNDO(theObj);
                        Rectangle rRefresh = theGraph.BoundingRect;
                        rRefresh.Inflate(1,1);
                        // Integer division rounds the centre down. For example, X = 10 and Width =
                        // 5 give a centre X of 12.
                        Point ptCenterObj = new Point(theGraph.BoundingRect.X + theGraph.BoundingRect.Width / 2, theGraph.BoundingRect.Y + theGraph.BoundingRect.Height / 2);
                        // R is the distance from the pivot to the shape's centre. A is the
                        // direction in degrees from Atan of the slope, so it only spans -90..90.
                        // The sign factor on the offsets below makes up for the half-plane Atan
                        // cannot tell apart. When both X values are equal, the double division
                        // gives infinity and A becomes +90 or -90. A shape centred on the pivot
                        // (R is 0) takes A as 0, so it is not moved, only turned if asked.
                        double R = System.Math.Sqrt((ptCenter.X - ptCenterObj.X) * (ptCenter.X - ptCenterObj.X) + (ptCenter.Y - ptCenterObj.Y) * (ptCenter.Y - ptCenterObj.Y));
                        double A = R > 0 ? System.Math.Atan((ptCenterObj.Y - ptCenter.Y) * 1.0 / (ptCenterObj.X - ptCenter.X) * 1.0) * (180.0 / Math.PI) : 0;
                        double Rx = R * System.Math.Cos(A * 0.017453292519943295);
                        double Ry = R * System.Math.Sin(A * 0.017453292519943295);
                        int xOffset, yOffset;
                        double fx, fy;
                        bool bTranslate = false;
                        // fx and fy are the same vector turned by fAngle. Their difference from Rx
                        // and Ry is how far the centre has to move.
                        fx = R * System.Math.Cos((fAngle + A) * 0.017453292519943295);
                        fy = R * System.Math.Sin((fAngle + A) * 0.017453292519943295);
                        // Worked example with the pivot at (0,0), centre (10,0) and fAngle 90: A =
                        // 0, Rx = 10, fx = 0 and fy = 10, giving an offset of (-10, 10), so the
                        // centre lands at (0,10). A centre at (-10,0) gets the same raw offset,
                        // but the pivot X is larger, so the sign flips it to (10, -10) and the
                        // centre lands at (0,-10).
                        xOffset = (int)(System.Math.Round(fx - Rx)) * (ptCenter.X > ptCenterObj.X ? -1 : 1);
                        yOffset = (int)(System.Math.Round(fy - Ry)) * (ptCenter.X > ptCenterObj.X ? -1 : 1);
                        Rectangle rc = theGraph.BoundingRect;
                        rc.Offset(xOffset, yOffset);
                        // The bounding rectangle is shifted explicitly and Move is called with the
                        // same offset, so both the stored bounds and the shape follow the pivot.
                        theGraph.BoundingRect = rc;
                        theGraph.Move(new SizeF(xOffset, yOffset));
                        // The flag read from the dialog's ROTATE entry decides orientation. When
                        // set, the moved shape is also turned by fAngle, and otherwise it keeps
                        // its original orientation and is only translated.
                        if (bKeepOrigine)
                        {
                            theGraph.Rotate(this, fAngle);
                        }
                        // The shape is deselected before the repaint so the old area is redrawn
                        // without selection marks.
                        theGraph.IsSelected = false;
                        theGraph.ClearSelection(this);
                        // Update forces the invalidated old area to repaint now, before the trace
                        // lines are drawn through CreateGraphics. Otherwise the pending paint
                        // would wipe them.
                        Invalidate(rRefresh);
                        Update();
                        bTranslate = false;
                        Point ptCenterPage = World2PagePoint(ptCenter);
                        Rectangle rcCircle = new Rectangle((int)(ptCenterPage.X - R), (int)(ptCenterPage.Y - R), (int)(R * 2), (int)(R * 2));
                        Graphics g = CreateGraphics();
                        g.DrawEllipse(m_TracePen, rcCircle);
                        rRefresh = World2PageRect(rRefresh);
                        // xOffset and yOffset are reused here to hold the old centre in page
                        // coordinates, the far end of the first trace line.
                        xOffset = rRefresh.X + rRefresh.Width / 2;
                        yOffset = rRefresh.Y + rRefresh.Height / 2;
                        g.DrawLine(m_TracePen,ptCenterPage.X,ptCenterPage.Y,xOffset,yOffset);
                        // The centre is recomputed from the moved bounds, so the second trace line
                        // ends at the shape's new position.
                        ptCenterObj.X = theGraph.BoundingRect.X + theGraph.BoundingRect.Width / 2;
                        ptCenterObj.Y = theGraph.BoundingRect.Y + theGraph.BoundingRect.Height / 2;
                        ptCenterObj = _World2PagePoint(ptCenterObj);
                        g.DrawLine(m_TracePen, ptCenterPage.X, ptCenterPage.Y, ptCenterObj.X, ptCenterObj.Y);
                        g.Dispose();
                        theGraph.UpdateBorder(this);
                        FlashObject(theGraph);
                        
                    }
                }
                // Once every selected shape has been handled, the selection is cleared and the
                // view returns to STAND_BY.
                _ClearSelection();
                m_TheDoc.drawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Object rotate success");


            }
        }

        /// <summary>
        /// Each selected shape receives a series of rotated clones around a picked centre, and the
        /// clones are added to the drawing and to undo. The parameter _pt seeds the dialog and is
        /// then replaced by the dialog's own centre.
        /// </summary>
        public void PolarCopyObject(bool bHasCenter, Point _pt)
        {
            int iSelectedNumber = _GetSelectedNumber();
            DlgPolarCopyer dlgPolarCopyer = new DlgPolarCopyer(iSelectedNumber, _pt);
            DialogResult result = dlgPolarCopyer.ShowDialog();
            if (result == DialogResult.Retry)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.POLAR_OBJECT;
            }
            else if (result == DialogResult.Abort)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.POLAR_CENTER;
            }
            else if (result == DialogResult.Cancel)
            {
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Action canceled");
            }
            else
            {
                Hashtable ht = dlgPolarCopyer.getData();
                // NUMBER and ANGLE are parsed as integers, so the step or total angle accepts
                // whole degrees only, and non-integer text throws.
                int iNumber = int.Parse((string)ht["NUMBER"]);
                int iAngle = int.Parse((string)ht["ANGLE"]);
                bool bDeleteOrigine = (bool)ht["DELETE_ORIGENAL"];
                bool bTotalAngle = (bool)ht["TOTAL_ANGLE"];
                bool bSingleAngle = (bool)ht["SINGLE_ANGLE"];
                bool bKeepRotate = (bool)ht["ROTATE"];
                bool bClockwise = (bool)ht["CLOCKWISE"];
                // The centre chosen in the dialog replaces the incoming point and is kept in the
                // field m_pRotateCenter in world coordinates.
                _pt = (Point)ht["CENTER_POINT"];
                m_pRotateCenter = Display2WorldPoint(_pt);
                // fClockwise combines the degree-to-radian factor with the direction sign, so it
                // is negative when clockwise is chosen.
                double fClockwise = (Math.PI / 180.0) * ((bClockwise) ? -1 : 1);
                double angle, total;
                // In total-angle mode the span is split evenly. 360 over 4 copies gives steps of
                // 90, so copies land at 90, 180, 270 and 360. 100 over 3 gives 33.3, so the three
                // copies land at 33.3, 66.7 and 100.
                if (bTotalAngle)
                {
                    total = iAngle;
                    angle = (double)iAngle / iNumber;
                }
                else
                {
                    // In per-step mode the total is the step times the count. For example, 30 and
                    // 4 give a total of 120 and copies at 30, 60, 90 and 120.
                    total = iAngle * iNumber;
                    angle = iAngle;
                }

                // When angle is zero or negative, or iNumber is zero (which makes angle infinite
                // or NaN), the loop test fails on its first check. In those cases no copies are
                // made, though the trace circle is still drawn.
                for (int j = 0; j < m_TheDoc.GraphsAL.Count;j++ )
                {
                    CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[j];
                    if (!theGraph.IsSelected)
                        continue;
                    
                    // The start centre comes from the bounding rectangle using integer division.
                    // For a CLine it is replaced by the exact float midpoint of its two end
                    // points.
                    PointF ptStartCenter = new PointF(theGraph.BoundingRect.X + theGraph.BoundingRect.Width / 2, (float)(theGraph.BoundingRect.Y + theGraph.BoundingRect.Height / 2));
                    if(theGraph is CLine)
                    {
                        ptStartCenter.X = (((CLine)theGraph).PointBegin.X + ((CLine)theGraph).PointEnd.X) / 2f;
                        ptStartCenter.Y = (((CLine)theGraph).PointBegin.Y + ((CLine)theGraph).PointEnd.Y) / 2f;
                    }
                    PointF[] ptsCenter = { ptStartCenter };
                    // Both the shape centre and the pivot are converted to page coordinates, so R,
                    // A and the offsets in this method are measured in page units.
                    World2PagePointF(ref ptsCenter);// World coordiante to page coordiante
                    ptStartCenter = ptsCenter[0];
                    Point pt = _World2PagePoint(m_pRotateCenter);
                    double R = System.Math.Sqrt((pt.X - ptStartCenter.X) * (pt.X - ptStartCenter.X) + (pt.Y - ptStartCenter.Y) * (pt.Y - ptStartCenter.Y));
                    double A = System.Math.Atan((ptStartCenter.Y - pt.Y) * 1.0 / (ptStartCenter.X - pt.X) * 1.0) * (180.0 / Math.PI);
                    // Negating A and using a negative fClockwise cancel out for Rx and Ry. For a
                    // step i, the angle becomes A - i in radians, so clockwise copies turn the
                    // other way. For example, A = 0 and i = 90 give -90.
                    A = (bClockwise) ? -A : A;
                    double Rx = R * System.Math.Cos(A * fClockwise);
                    double Ry = R * System.Math.Sin(A * fClockwise);

                    int xOffset = 0,yOffset = 0;

                    // Runs from one step up to and including the total, with the step as a double;
                    // half a step of room keeps the last copy when the sum of the steps rounds past it.
                    for (double i = angle; i < total + angle / 2; i+= angle)
                    {
                        // Every copy is cloned from the source shape, not from the previous copy,
                        // so each offset is measured from the original and rounding does not build
                        // up from step to step.
                        m_CurrentGraph = (CGraph)theGraph.Clone();
                        // The id seed joins the source index and the step's whole degrees, e.g. j=2
                        // and i=90 give "290".
                        m_CurrentGraph.ObjID = GetDocument().NewObjID("" + j + "" + (int)i);
                        // Copies are appended to the same GraphsAL that the outer loop walks.
                        // Clearing IsSelected is what stops the loop from copying the copies when
                        // it reaches them.
                        m_CurrentGraph.IsSelected = false;
                        if (R > 0)
                        {
                            double fx = R * System.Math.Cos((i + A) * fClockwise);
                            double fy = R * System.Math.Sin((i + A) * fClockwise);
                            // This uses the same sign flip as RotateObject to make up for Atan
                            // only returning angles from -90 to 90.
                            xOffset = (int)(System.Math.Round(fx - Rx)) * (pt.X > ptStartCenter.X ? -1 : 1);
                            yOffset = (int)(System.Math.Round(fy - Ry)) * (pt.X > ptStartCenter.X ? -1 : 1);
                            Rectangle rc = m_CurrentGraph.BoundingRect;
                            rc.Offset(xOffset, yOffset);
                            m_CurrentGraph.BoundingRect = rc;
                            m_CurrentGraph.Move(new SizeF(xOffset, yOffset));
                        }
                        // The copy is turned by its own step angle, negated for clockwise, so its
                        // orientation follows its position around the centre.
                        if (bKeepRotate)
                        {
                            m_CurrentGraph.Rotate(this, (float)i*(bClockwise?-1:1));
                        }
                        m_CurrentGraph.DrawGraph(this);
                        m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                        AddUNDO(m_CurrentGraph);
                        FlashObject(m_CurrentGraph);
                        Graphics g = CreateGraphics();
                        try
                        {
                            Point ptRotateCenter = Utilities.EmptyPoint;
                            // On the first step only, a trace line is drawn from the pivot to the
                            // source shape's centre. Every step then draws a line to that copy's
                            // centre.
                            if (i == angle)
                            {
                                xOffset = theGraph.BoundingRect.X + theGraph.BoundingRect.Width / 2;
                                yOffset = theGraph.BoundingRect.Y + theGraph.BoundingRect.Height / 2;
                                ptRotateCenter.X = xOffset;
                                ptRotateCenter.Y = yOffset;
                                ptRotateCenter = _World2PagePoint(ptRotateCenter);
                                g.DrawLine(m_TracePen, pt, ptRotateCenter);
                            }

                            xOffset = m_CurrentGraph.BoundingRect.X + m_CurrentGraph.BoundingRect.Width / 2;
                            yOffset = m_CurrentGraph.BoundingRect.Y + m_CurrentGraph.BoundingRect.Height / 2;
                            ptRotateCenter.X = xOffset;
                            ptRotateCenter.Y = yOffset;
                            ptRotateCenter = _World2PagePoint(ptRotateCenter);
                            g.DrawLine(m_TracePen, pt, ptRotateCenter);
                        }
                        finally { if(g!=null) g.Dispose(); }
                    }
                    // The trace circle is drawn once per source shape, after all of its copies,
                    // with R in page units around the page-coordinate pivot.
                    Rectangle rec = new Rectangle((int)(pt.X - R), (int)(pt.Y - R), (int)(R * 2), (int)(R * 2));
                    Graphics gCircle = CreateGraphics();
                    gCircle.DrawEllipse(m_TracePen, rec);
                    // The source stays in the drawing and is only deselected.
                    theGraph.IsSelected = false;
                }
                _ClearSelection();
                m_TheDoc.drawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Polar copy success");

            }
        }

        private void MakeBlock(EventArgs e)
        {
            // An empty drawing is refused at once. The check for a selection only happens after
            // the dialog returns OK.
            if (m_TheDoc.GraphsAL.Count == 0)
            {
                SetStatusInfo("Can not make block without any graphic object existed", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                return;
            }
            SetStatusInfo("Select objects to build a block body and save in disc file");
            m_TheDoc.DrawType = Tools.DRAW_TYPE.BLOCK;
            Point pt = Utilities.EmptyPoint;
            // Only a mouse event supplies a start point, converted from page to display units. Any
            // other EventArgs leaves the point at Utilities.EmptyPoint.
            if (e is MouseEventArgs)
            {
                MouseEventArgs me = (MouseEventArgs)e;
                pt.X = me.X;pt.Y=me.Y;
                pt = Page2DisplayPoint(pt);
            }
            DlgBlockDefinition theDlg = new DlgBlockDefinition(m_TheDoc,pt);
            DialogResult dlgResult = theDlg.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                if (GetSelectedObjects().Count == 0)
                {
                    SetStatusInfo("No object selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    setCursor(1);
                    m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                    return;
                }
                Hashtable ht = new Hashtable();
                ht["TYPE"] = typeof(CBlock);
                // The new CBlock gets the selected objects themselves added to BlockObjects, with
                // no Clone call, and then recomputes its border from them.
                m_CurrentGraph = m_TheDoc.NewGraph(ht);
                for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
                {
                    CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[i];
                    if (theGraph.IsSelected)
                    {
                        ((CBlock)m_CurrentGraph).BlockObjects.Add(theGraph);
                    }
                }
                ((CBlock)m_CurrentGraph).UpdateBorder();
                // The block's options come from the static DlgBlockDefinition.GetData, not from
                // the theDlg instance.
                ht = DlgBlockDefinition.GetData();
                m_CurrentGraph.Comment = (string)ht["DESCRIPTION"];
                // When IS_RETAIN is false, DeleteObject runs while the block's members are still
                // selected.
                if (!(bool)ht["IS_RETAIN"])
                {
                    DeleteObject(null);
                }
                // Only with IS_CONVERT_TO_BLOCK set is the block drawn, added to the drawing and
                // given an undo entry. Otherwise it is written to the file only.
                if((bool)ht["IS_CONVERT_TO_BLOCK"])
                {
                    m_CurrentGraph.DrawGraph(this);
                    m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                    AddUNDO(m_CurrentGraph);
                }
                // A base point of (0,0) means no move. Any other value is cut to whole numbers
                // (12.7 becomes 12), converted from display to world, and passed to the PointF
                // overload of Move, unlike the SizeF offsets used elsewhere.
                float xOffset = float.Parse((string)ht["BASE_POINT_X"]);
                float yOffset = float.Parse((string)ht["BASE_POINT_Y"]);
                if (xOffset != 0 || yOffset != 0)//insert point of the block
                {
                    m_CurrentGraph.RefreshObj(this);
                    Point ptNew = new Point((int)xOffset, (int)yOffset);
                    ptNew = Display2WorldPoint(ptNew);
                    m_CurrentGraph.Move(new PointF(ptNew.X, ptNew.Y));
                }
                // The block is always saved, under the dialog's block name with ".hwc" added,
                // whether or not it was added to the drawing.
                string strFileName = theDlg.BlockName + ".hwc";
                m_TheDoc.SaveDocument(strFileName,m_CurrentGraph);
            }
            else if (dlgResult == DialogResult.Abort)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.BLOCK_DEFINITION_PICK_POINT;
                return;
            }
            else if (dlgResult == DialogResult.Retry)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.BLOCK_DEFINITION_PICK_OBJECT;
                setCursor(0);
                return;
            }
            else if (dlgResult == DialogResult.Ignore)
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.BLOCK_DEFINITION_QUICK_SELECT;
                setCursor(1);
                return;
            }
            setCursor(1);
            m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
        }

        /// <summary>
        /// With pt equal to Utilities.EmptyPoint the insert dialog is shown. With a real point the
        /// dialog is skipped, dlgResult stays OK, and the values come from the static data of the
        /// previous dialog run.
        /// </summary>
        private void InsertBlock(Point pt)
        {
            DlgInsertBlock theDlg=null;
            DialogResult dlgResult = DialogResult.OK;
            if (pt == Utilities.EmptyPoint)
            {
                theDlg = new DlgInsertBlock(m_TheDoc);
                dlgResult = theDlg.ShowDialog();
                theDlg.Dispose();
            }
            
            // Only OK and Ignore go on, and Ignore means the block is picked through a file dialog
            // instead.
            if (dlgResult != DialogResult.OK && dlgResult != DialogResult.Ignore)
            {
                return;
            }
            SetStatusInfo("Insert a block of objects from disc file");
            string strBlockName = "";
            // These defaults are the "no change" values tested later: base (0,0), scale 1 by 1,
            // rotation 0 and explode "N". The Ignore path keeps all of them.
            bool bBasePointOnScreen = false;
            float fBasePointX = 0;
            float fBasePointY = 0;
            float fScalePointX = 1;
            float fScalePointY = 1;
            float fRotatePoint = 0;
            string bExplode = "N";
            if (dlgResult == DialogResult.OK)
            {
                Hashtable ht = DlgInsertBlock.getReturnData();
                if (ht == null)//在没有创建任何工程文件时，图块的建立和插入都没有了意义
                    return;
                strBlockName = "" + ht["BLOCK_NAME"];
                bBasePointOnScreen = (bool)ht["BASE_POINT_SCREEN"];
                // Prefixing with "" turns a missing entry into an empty string. These parses sit
                // outside the try block, so bad text throws out of InsertBlock rather than being
                // logged.
                fBasePointX = float.Parse("" + ht["BASE_POINT_X"]);
                fBasePointY = float.Parse("" + ht["BASE_POINT_Y"]);
                fScalePointX = float.Parse("" + ht["SCALE_POINT_X"]);
                fScalePointY = float.Parse("" + ht["SCALE_POINT_Y"]);
                fRotatePoint = float.Parse("" + ht["ROTATION"]);
                bExplode = "" + ht["EXPLODE"];

            }
            else if (dlgResult == DialogResult.Ignore)
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Filter = "SelvaTix Files (*.hwc)|*.hwc";
                fileDlg.FileName = "";
                fileDlg.DefaultExt = ".hwc";
                fileDlg.CheckFileExists = true;
                fileDlg.CheckPathExists = true;
                dlgResult = fileDlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    // Only the exact endings ".hwc" and ".HWC" are accepted. On a cancel or a
                    // rejected name, strBlockName stays empty and is still passed to OpenDocument
                    // below.
                    if (fileDlg.FileName.EndsWith(".hwc") || fileDlg.FileName.EndsWith(".HWC"))
                    {
                        string sFilePath = fileDlg.FileName;
                        // Only the file name is kept and the folder is dropped, so OpenDocument
                        // receives the bare name.
                        strBlockName = Path.GetFileName(sFilePath);
                    }
                    else
                    {
                        SetStatusInfo("Unexpected file format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
                
            try
            {
                ArrayList graphs = m_TheDoc.OpenDocument(strBlockName);
                if (graphs.Count!=1)
                {
                    SetStatusInfo("This is not a block",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CGraph theBlock = (CGraph)graphs[0];
                if (theBlock is CBlock)//It's a block of definition
                {
                    // The block's bounding-rectangle centre is the reference point for the
                    // base-point move.
                    PointF ptOldCenter = Utilities.CenterOfRectangle(theBlock.BoundingRect);
                    
                    if (pt == Utilities.EmptyPoint)//插入点不是在屏幕上画定，而是以坐标击入的方式定位
                    {
                        // Typed coordinates are converted from display to world only when
                        // BASE_POINT_SCREEN is not set. The move then puts the block's centre on
                        // the base point. For example, base (100,50) and centre (40,20) give a
                        // move of (60,30).
                        Point ptBaseDisplay = new Point((int)fBasePointX, (int)fBasePointY);
                        if (!(bool)DlgInsertBlock.getReturnData()["BASE_POINT_SCREEN"])
                        {
                            ptBaseDisplay = Display2WorldPoint(ptBaseDisplay);
                        }
                        fBasePointX = ptBaseDisplay.X;
                        fBasePointY = ptBaseDisplay.Y;
                        if (fBasePointX != 0 || fBasePointY != 0)
                        {
                            theBlock.Move(new SizeF(fBasePointX - ptOldCenter.X, fBasePointY - ptOldCenter.Y));
                        } 
                    }else if(bBasePointOnScreen)
                    {
                        // When a screen point was passed in, pt is used as the target as it
                        // stands, and the block moves by pt minus its centre.
                        fBasePointX = pt.X - ptOldCenter.X;
                        fBasePointY = pt.Y - ptOldCenter.Y;
                        theBlock.Move(new SizeF(fBasePointX, fBasePointY));
                    }
                    // Rotation runs before scaling. The centre is measured again after rotating,
                    // so scaling is about the rotated block's centre.
                    if (fRotatePoint != 0)
                    {
                        theBlock.Rotate(this,fRotatePoint);
                    }
                    if (fScalePointX != 1 || fScalePointY != 1)
                    {
                        ptOldCenter = Utilities.CenterOfRectangle(theBlock.BoundingRect);
                        theBlock.ScaleObject(this,ptOldCenter,fScalePointX, fScalePointY);
                    }
                    if (bBasePointOnScreen && pt == Utilities.EmptyPoint)//当插入点不在屏幕上时就是根据刚才的设置插入图块
                    {
                        // The opened graphs are rendered to a bitmap whose icon handle becomes the
                        // cursor. The draw type is set to BLOCK and the method returns without
                        // adding anything to the drawing.
                        BitmapDraw bitmapDraw = new BitmapDraw();
                        Bitmap theBmp = bitmapDraw.CreateBitmap(graphs);
                        IntPtr hIcon = theBmp.GetHicon();
                        this.Cursor = new Cursor(hIcon);
                        theBmp.Dispose();
                        m_TheDoc.DrawType = Tools.DRAW_TYPE.BLOCK;
                        return;
                    }
                    ((CBlock)theBlock).UpdateBorder();
                    if (!bExplode.Equals("Y"))
                    {
                        // A new ObjID, as a copy gets: the file's may already be in the drawing.
                        theBlock.ObjID = m_TheDoc.NewObjID("");
                        m_TheDoc.GraphsAL.Add(theBlock);
                        AddUNDO(theBlock);
                    }
                    else
                    {
                        // In explode mode ExplodeObject is called instead of adding the block to
                        // GraphsAL here.
                        theBlock.ExplodeObject(this);
                    }
                    SetStatusInfo("Block \"" + strBlockName + "\" has been successfully imported");
                    setCursor(1);
                    m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                }
                else
                {
                    SetStatusInfo("This is not a block",MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch(Exception _E)
            {
                // Any exception from opening or inserting is passed to Log.DoException. Changes
                // made before the failure are not undone.
                Log theLog = new Log();
                theLog.DoException(this, _E);
            }
        }

        private void CoordOrigin(PointF pt)
        {
            DlgCoordOrigin theDlg = new DlgCoordOrigin(pt);
            DialogResult dlgResult = theDlg.ShowDialog();
            // Cancel does nothing. Retry puts instructions in status bar panel 9 and records
            // CLICK_COORD_ORIGIN, and every other result applies the dialog's data.
            if(dlgResult == DialogResult.Cancel)
            {
            }
            else if(dlgResult == DialogResult.Retry)
            {
                m_MainForm.StatusBar.Panels[9].Text="Left mouse click a screen point, the dialogbox will be back again with that point imputed";
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.CLICK_COORD_ORIGIN;
            }
            else 
            {
                Hashtable ht = theDlg.getData();
                float fAngle = float.Parse((string)ht["ANGLE"]);
                bool bClockwise = (bool)ht["CLOCKWISE"];
                PointF ptCenter = (PointF)ht["COORD_ORIGIN"];
                // DrawCoordinationOrig is called while m_CoordOrigin still holds the previous
                // origin, and the new origin is stored only afterwards.
                DrawCoordinationOrig(null);
                // The picked origin is rounded to whole display units before conversion to world
                // coordinates.
                m_CoordOrigin = Display2WorldPoint(Point.Round(ptCenter));

            }
        }

        private void ConstructArch(PointF pt)
        {
            DlgConstructArch theDlg = new DlgConstructArch(pt);
            DialogResult result = theDlg.ShowDialog();
            if(result == DialogResult.OK)
            {
                Hashtable ht = theDlg.getData();
                // The table is cloned before its entries are rewritten, so the dialog's own data
                // keeps its display-unit values.
                ht = (Hashtable)ht.Clone();
                ht["TYPE"] = typeof(CArch);
                // RADIUS_LENGTH must hold a boxed float, since unboxing any other type throws. It
                // is multiplied by GetUnit and written back.
                float radius = (float)ht["RADIUS_LENGTH"] * GetUnit();
                ht["RADIUS_LENGTH"]=radius;
                PointF ptStart = (PointF)ht["BEGIN_POINT"];
                PointF ptEnd = (PointF)ht["END_POINT"];
                PointF ptCenter = (PointF)ht["CENTER_POINT"];
                ptStart = Display2WorldPoint(ptStart);
                ptEnd = Display2WorldPoint(ptEnd);
                ptCenter = Display2WorldPoint(ptCenter);
                ht["BEGIN_POINT"] = ptStart;
                ht["END_POINT"] = ptEnd;
                ht["CENTER_POINT"] = ptCenter;
                CreateNewGraph(ht, null);
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Arch created"); 
            }else if(result == DialogResult.Cancel)
            {
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                SetStatusInfo("Action canceled");
            }else if(result == DialogResult.Abort ||result == DialogResult.Retry ||result == DialogResult.Ignore)
            {
                m_TheDoc.DrawType = Tools.DRAW_TYPE.CONSTRUCT_ARCH;
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.ARCH;
                SetStatusInfo("Click a point on the screen, dialog shows up again with this data");
            }
            

        }

        private void ScaleObject(PointF pt)
        {
            DlgScale theDlg = new DlgScale(_GetSelectedNumber(), pt);
            DialogResult result = theDlg.ShowDialog();
            // Abort asks for points and Retry asks for objects. Any other non-OK result only
            // returns to STAND_BY.
            if (result != DialogResult.OK)
            {
                if (result == DialogResult.Abort)
                {
                    m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.SCALE_PICK_POINTS;
                }
                else if (result == DialogResult.Retry)
                {
                    m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.SCALE_SELECT_OBJECTS;
                }
                else
                {
                    m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
                }

            }
            else
            {
                Hashtable ht = theDlg.getReturnData();
                float fScaleX = float.Parse((string)ht["SCALE_X"]);
                float fScaleY = float.Parse((string)ht["SCALE_Y"]);
                bool bUniform = (bool)ht["IS_UNIFORM"];
                bool bKeepOrigin = (bool)ht["KEEP_ORIGIN"];
                int basePoint = (int)ht["BASE_CENTER"];
                pt = (PointF)ht["PICKED_POINT"];
                pt = Display2WorldPoint(pt);
                // Uniform scaling copies X into Y. If both factors end up 1, nothing is changed.
                fScaleY = bUniform ? fScaleX : fScaleY;
                if (fScaleX==1 && fScaleY==1)
                {
                    SetStatusInfo("No scaling for no scale factor");
                    return;
                }
                // With base mode 3, the pivot is the centre of the union of all selected bounds.
                // For example, (0,0,10,10) and (20,0,10,10) give (0,0,30,10) and a pivot of
                // (15,5).
                if (basePoint == 3)
                {
                    Rectangle rcBase = Rectangle.Empty;
                    for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
                    {
                        CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[i];
                        if (!theGraph.IsSelected)
                            continue;
                        // Rectangle.Empty marks "not set yet", so a selected shape whose bounds
                        // are all zero is treated as if nothing had been found.
                        if (rcBase == Rectangle.Empty)
                        {
                            rcBase = theGraph.BoundingRect;
                        }
                        else
                        {
                            rcBase = Rectangle.Union(rcBase, theGraph.BoundingRect);
                        }
                    }
                    // An empty union means no selected shape contributed bounds, so the method
                    // stops before scaling anything.
                    if(rcBase==Rectangle.Empty)
                    {
                        SetStatusInfo("No commen object center found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    pt.X = rcBase.X + rcBase.Width / 2;
                    pt.Y = rcBase.Y + rcBase.Height / 2;
                }
                for (int i = 0; i < m_TheDoc.GraphsAL.Count; i ++)
                {
                    CGraph theGraph = (CGraph)m_TheDoc.GraphsAL[i];
                    // Shapes with no point list, or an empty one, are skipped even when they are
                    // selected.
                    if (!theGraph.IsSelected || theGraph.PointsAL==null || theGraph.PointsAL.Count==0)
                        continue;
                    // In mode 2 each shape is scaled about its own centre. Any mode other than 2
                    // or 3 keeps the picked point.
                    if (basePoint == 2)//Object center
                    {
                        Rectangle rc = theGraph.BoundingRect;
                        pt.X = rc.X + rc.Width / 2;
                        pt.Y = rc.Y + rc.Height / 2;
                    }
                    if (bKeepOrigin)
                    {
                        // The scaled copy gets a new ObjID and is deselected. Because it is
                        // appended to the GraphsAL being walked, this flag keeps the loop from
                        // scaling it again.
                        m_CurrentGraph = (CGraph)theGraph.Clone();
                        m_CurrentGraph.ObjID = GetDocument().NewObjID("");
                        m_CurrentGraph.IsSelected = false;
                        m_CurrentGraph.ScaleObject(this, pt, fScaleX, fScaleY);
                        m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                        AddUNDO(m_CurrentGraph);
                        FlashObject(m_CurrentGraph);
                    }
                    else
                    {
                        // The undo entry is a MODIFIED clone taken before scaling, as in
                        // RotateObject. RefreshObj runs on the old shape before ScaleObject
                        // changes it.
                        CGraph theObj = theGraph.Clone() as CGraph;
                        theObj.ActionType = Tools.ACTION_TYPE.MODIFIED;
                        AddUNDO(theObj);
                        theGraph.RefreshObj(this);
                        theGraph.ScaleObject(this, pt, fScaleX, fScaleY);
                        theGraph.IsSelected = false;
                        FlashObject(theGraph);
                    }
                    // Whether a copy was made or not, the source shape's selection marks are
                    // cleared.
                    theGraph.ClearSelection(this);
                }

                _ClearSelection();
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;
            }
        }

        private void CreatePolygon(PointF pt)
        {
            SetStatusInfo("Draw a regular polygon");
            DlgPolygon theDlg = new DlgPolygon(pt);
            DialogResult dlgResult = theDlg.ShowDialog();
            // Abort waits for a clicked centre, while Retry and Ignore reset m_FirstPoint and
            // switch to the rectangle or centre-and-radius drawing modes.
            if (dlgResult == DialogResult.Abort)//pickup point
            {
                m_TheDoc.dlgRepeat = Tools.DIALOG_REPEAT.POLYGON;
                m_TheDoc.DrawType = Tools.DRAW_TYPE.POLYGON;
                SetStatusInfo("Please click a screen point seve al polygon center");
                setCursor(1);
            }
            else if (dlgResult == DialogResult.Retry)//change radiu
            {
                m_FirstPoint = Utilities.EmptyPoint;
                m_TheDoc.DrawType = Tools.DRAW_TYPE.POLYGON_RECT;
                SetStatusInfo("Please click a screen point seve al polygon center");
            }
            else if (dlgResult == DialogResult.Ignore)
            {
                m_FirstPoint = Utilities.EmptyPoint;
                m_TheDoc.DrawType = Tools.DRAW_TYPE.POLYGON_POINT_RADIUS;
                SetStatusInfo("Draging a polygon with center and radius and start angle");
            }
            else if (dlgResult == DialogResult.OK)
            {
                // The dialog's table is cloned before X, Y and RADIUS are rewritten in world
                // units. These entries stay as strings.
                Hashtable ht = (Hashtable)theDlg.getData().Clone();
                string str = (string)ht["X"];
                string str2 = (string)ht["Y"];
                Utilities.Display2WorldPoint(this,ref str, ref str2);
                ht["X"] = str;
                ht["Y"] = str2;
                float fRadiu = float.Parse((string)ht["RADIUS"]) * GetUnit();
                ht["RADIUS"] = fRadiu.ToString();
                // When POLYLINE_ABLE is off, a CPolygon is made. Otherwise IS_POLYLINE gives a
                // closed CPolyLine with computed vertices, and any other case goes to
                // Convert2Lines.
                if(!(bool)ht["POLYLINE_ABLE"])
                {
                    m_TheDoc.DrawType = Tools.DRAW_TYPE.POLYGON;
                    ht["TYPE"] = typeof(CPolygon);
                    m_CurrentGraph = m_TheDoc.NewGraph(ht);
                }
                else
                {
                    if((bool)ht["IS_POLYLINE"])
                    {
                        m_TheDoc.DrawType = Tools.DRAW_TYPE.POLY_LINE;
                        ht["TYPE"] = typeof(CPolyLine);
                        ht["IS_CLOSED"] = true;
                        m_CurrentGraph = m_TheDoc.NewGraph(ht);
                        m_CurrentGraph.PointsAL = Utilities.CreatePolygonVertex(ht);
                        m_CurrentGraph.UpdateBorder();
                    }
                    else
                    {
                        Convert2Lines(ht, null);
                        // Convert2Lines handles that case itself, so this return skips the draw,
                        // add and undo steps below.
                        return;
                    }
                }
                // The CPolygon and CPolyLine cases share this tail: draw, flash, add to the
                // drawing, record undo, then return to STAND_BY.
                m_CurrentGraph.DrawGraph(this);
                FlashObject(m_CurrentGraph);
                m_TheDoc.GraphsAL.Add(m_CurrentGraph);
                AddUNDO(m_CurrentGraph);
                SetStatusInfo("The polygon is created");
                setCursor(1);
                m_TheDoc.DrawType = Tools.DRAW_TYPE.STAND_BY;


            }
        }

        private void _ShowDistance(Point pt)
        {

            // If the click falls inside the current snap rectangle (kept in world units), the
            // point snaps to that rectangle's centre in page coordinates.
            if (m_rSnapInvalidate != Rectangle.Empty && m_rSnapInvalidate.Contains(Page2WorldPoint(pt)))
            {
                Rectangle rc = World2PageRect(m_rSnapInvalidate);
                pt.X = rc.X + rc.Width / 2;
                pt.Y = rc.Y + rc.Height / 2;
            }
            // The first click only stores a start point. Each later click adds one segment to the
            // running m_fDistance, which is never reset in this method.
            if (m_FirstPoint == Utilities.EmptyPoint)
            {
                m_FirstPoint = Page2WorldPoint(pt);
                SetStatusInfo("Please click another point.");
            }
            else
            {
                m_LastPoint = Page2WorldPoint(pt);
                // The region along the line from the previous point to the new one is invalidated
                // and repainted at once.
                GraphicsPath gp = getGPathForLine(World2PagePoint(m_FirstPoint),World2PagePoint(m_LastPoint));
                Region rgn = new Region(gp);
                Invalidate(rgn);
                Update();
                m_fDistance += (float)Utilities.DistanceOfTwoPoints(m_FirstPoint, m_LastPoint, true);

                SetStatusInfo("Distance: " + Utilities.FormatNumber(m_fDistance,null));
                // The new point becomes the start of the next segment, so each further click
                // extends the measured path.
                m_FirstPoint = m_LastPoint;
            }
        }

        private void _ShowLength(Point pt)
        {
            bool bIsWithinSnap = false;//no use
            // The snap flag filled in by _ObjectOnClickedPoint is not read here, and a click that
            // hits no object only shows a status message.
            CGraph theGraph = _ObjectOnClickedPoint(pt, ref bIsWithinSnap);
            if(theGraph == null)
            {
                SetStatusInfo("No graphic object found.");
                return;
            }
            SetStatusInfo("Length: " + Utilities.ObjectLength(theGraph) +" "); 

        }

    }
}
