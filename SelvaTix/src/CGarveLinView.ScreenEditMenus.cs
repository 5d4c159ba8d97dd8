/*
 * Part of the drawing view's partial class that paints the document's graphs, asks about saving on
 * close, and fits a paper frame to the printable area on load. It also turns zoom, pan and edit
 * menu picks into view or mode changes. The handlers share the document `m_TheDoc` (its `GraphsAL`
 * list, `DrawType` mode and `isDirty` flag), plus the zoom state: `m_fZoomScale`, the stack of
 * earlier scales in `m_aPreZommScale`, and the world rectangles `m_rZoomWindowWorld` and
 * `m_rWholeGraphWindowWorld`. Zoom commands follow one order: record an undo, push the old scale,
 * set the new one, then `CenterViewPort` and repaint. Most edit commands only set `DrawType` and
 * reset `m_FirstPoint`/`m_LastPoint`, so the shared mouse routines carry out the action on later
 * clicks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using System.Xml.Serialization;

using Tools;
using DXF;
using SelvaTix.Properties;




namespace SelvaTix
{
	/// <summary>
	/// Summary description for CGarveLinView.
	/// </summary>
	public partial class CGarveLinView : DockContent,IWinForm
	{
		/// <summary>
		/// Paints in layers: grid, coordinate origin, every graph whose layer is not hidden, and
		/// then the selection marks and cutting line on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			// With no graph list, only the base painting happens.
			if (m_TheDoc.GraphsAL == null) return;
			//for changing language
			if (m_resetText)
			{
				m_resetText = false;
			}
			e.ClipRectangle.Inflate(1, 1);
			GraphicsContainer graphState = null;
			Graphics graphics = this.CreateGraphics();
		 
			if (m_bGrid)
				this.DrawGrid(true, m_bPointGrid);

			if (menuItemShowCoordOrigin.RadioCheck)
				this.DrawCoordinationOrig(e);

			
			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph graph = (CGraph)m_TheDoc.GraphsAL[i];

                //check layer visible mark
                System.Windows.Forms.ListViewItem theLayerItem;
                string strLayerVisibleMark;
                bool foundLayer = false;
                // A graph whose layer has no entry in the layer manager is treated as visible and
                // drawn.
                theLayerItem = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(graph.Layer);
                if (theLayerItem != null)
                {
                    // Column 1 of the layer row holds the visibility text, and only the exact
                    // string "false" hides the layer.
                    strLayerVisibleMark = theLayerItem.SubItems[1].Text;
                    if (strLayerVisibleMark == "false")
                        foundLayer = true;
                }
				if(foundLayer == false)
				{
					graph.DrawGraph(this);
				}
			}

			// Drawn after the loop so the selection marks and cutting line are not covered by any
			// graph.
			_DrawSelectionSign(Utilities.EmptyPoint);
			_DrawCuttingLine();

			if (graphState != null)
				graphics.EndContainer(graphState);
		}
		
		/// <summary>
		/// Unmodified documents just detach this view from the document's view list. Modified ones
		/// ask Yes/No/Cancel, and Cancel keeps the window open.
		/// </summary>
		private void CGarveLinView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_TheDoc.isDirty == false)
			{
				m_TheDoc.ViewAL.Remove(this);
			}
			else
			{
				DialogResult result = MessageBox.Show(
					"Do you want to Save changes?",
					"SelvaTix",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				SetStatusInfo("Do you want to Save changes");

				if (result == DialogResult.Yes)
				{
					// The window title is used as the save path. Titles starting with "Temperary"
					// mark a document that has never had a file name, so a Save dialog asks for
					// one.
					if (this.Text.StartsWith("Temperary") == false)
						m_TheDoc.SaveDocument(this.Text, null);
					else
					{
						SaveFileDialog saveFileDlg = new SaveFileDialog();

						saveFileDlg.Filter = "SelvaTix Files (*.hwc)|*.hwc|All Files (*.*)|*.*";
						saveFileDlg.DefaultExt = ".hwc";
						saveFileDlg.FileName = "SelvaTix1.hwc";
						DialogResult retFileDlg = saveFileDlg.ShowDialog();
						if (retFileDlg == System.Windows.Forms.DialogResult.OK)
						{
							m_TheDoc.SaveDocument(saveFileDlg.FileName, null);

							m_TheDoc.ViewAL.Remove(this);
						}
						else if (retFileDlg == System.Windows.Forms.DialogResult.Cancel)
						{
							// Dismissing the Save dialog cancels the close, so no changes are
							// lost.
							e.Cancel = true;
						}
					}
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else if (result == DialogResult.No)
				{
					// No discards the changes and detaches the view without saving.
					m_TheDoc.ViewAL.Remove(this);
				}
			}
		}

		/// <summary>
		/// Sizes the scroll area to the printer page bounds and saves that size in
		/// `m_sAutoScrollMinSize` for Zoom Origin. It then makes the paper frame match the
		/// printable area, either by moving the existing frame graph or by creating one. It is also
		/// called with null arguments from Zoom Origin, and neither argument is read.
		/// </summary>
		public void CGarveLinView_Load(object sender, System.EventArgs e)
		{
			PageSettings ps = MainForm.m_MainFoorm.pageSetupDLG.PageSettings;
			RectangleF rectMargin = ps.PrintableArea;
			Rectangle rectBounds = ps.Bounds;

			this.AutoScrollMinSize = new Size(rectBounds.Width,rectBounds.Height);
			this.m_sAutoScrollMinSize = this.AutoScrollMinSize;
			
			this.AutoScrollPosition = new Point(0, this.AutoScrollMinSize.Height);//(0,0)will change at right-buttom of screen when zoomming

			if(rectMargin != RectangleF.Empty)// empty object not exited
			{
				PointF beginPoint = rectMargin.Location;
				// `beginPoint` ends up as the far corner, location plus size, with width and
				// height swapped in landscape. For a portrait area at (10,10) sized 800x1050, the
				// corner is (810,1060).
				beginPoint.X += (ps.Landscape ? rectMargin.Height : rectMargin.Width);
				beginPoint.Y += (ps.Landscape ? rectMargin.Width : rectMargin.Height);

				PointF[] pointA = new PointF[]{rectMargin.Location, beginPoint};             

				//check existed
				CGraph graph;
				for(int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
				{
					graph = (CGraph)m_TheDoc.GraphsAL[i];
					// Only the first graph with this name is updated, and returning here skips
					// creating a second frame.
					if(graph.ObjectName.Equals("SELVATIX-CANVAS-PAPER-DRAWING-FRAME") == true)
					{
						Rectangle rectB = Rectangle.Empty;
						rectB.Location = Point.Round(rectMargin.Location);
						rectB.Width = ps.Landscape ? (int)rectMargin.Height : (int)rectMargin.Width;
						rectB.Height = ps.Landscape ? (int)rectMargin.Width : (int)rectMargin.Height;
						graph.BoundingRect = rectB;

						//change all points
						float gW = ps.Landscape ? rectMargin.Height : rectMargin.Width;
						float gH = ps.Landscape ? rectMargin.Width : rectMargin.Height;
						// Rewrites five points as a closed outline, first corner repeated last.
						// For the 800x1050 example: (10,10), (810,10), (810,1060), (10,1060),
						// (10,10). The frame graph must already hold at least five points.
						graph.PointsAL[0] = rectMargin.Location;
						graph.PointsAL[1] = new PointF(rectMargin.Location.X+gW,rectMargin.Location.Y);
						graph.PointsAL[2] = new PointF(rectMargin.Location.X+gW,rectMargin.Location.Y+gH);
						graph.PointsAL[3] = new PointF(rectMargin.Location.X,rectMargin.Location.Y+gH);
						graph.PointsAL[4] = rectMargin.Location;
						return;
					}
				}
				
				// A new frame is built as a rectangle spanning the two corners. The lines after
				// rely on `CreateNewGraph` leaving it in `m_CurrentGraph` so it can be named and
				// styled.
				Hashtable htParas = new Hashtable();
				htParas["TYPE"] = typeof(CRectangle);

				htParas["BEGIN_POINT"] = pointA[0];
				htParas["END_POINT"] = pointA[1];
				this.CreateNewGraph(htParas,null);

				m_CurrentGraph.ObjectName = "SELVATIX-CANVAS-PAPER-DRAWING-FRAME";
				m_CurrentGraph.SetPenWidth(3.0f);
				m_CurrentGraph.SetPenColor(Color.Plum);
			}
		}

		/// <summary>
		/// The four mouse handlers only forward to the shared `_Mouse...` and `_DoubleClick`
		/// routines, which act according to the current `DrawType`.
		/// </summary>
		private void CGarveLinView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_MouseDown(sender, e);
		}

		private void CGarveLinView_DoubleClick(object sender, System.EventArgs e)
		{
			_DoubleClick(sender, e);
		}

		private void CGarveLinView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_MouseUp(sender, e);
		}

		private void CGarveLinView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_MouseMove(sender, e);
		}

		//--------------------------

		private	void AddingSelectedDimPoint(MouseEventArgs e)
		{
			// Snaps the click to the nearest graph point and remembers it in world coordinates for
			// a dimension. The screen point gets a 4x4 blue square centred on it, drawn straight
			// onto the window without a repaint.
			SetStatusInfo("Dimension Point");
			Point pt = this.getNearestPoint(new Point(e.X, e.Y));
			Point ptW = Page2WorldPoint(pt);
			// An empty result means no point was near the click, so nothing is stored or drawn.
			if( pt.IsEmpty ) return;//not found
			// Picking a point already in the list does nothing, so each dimension point is stored
			// once.
			if( m_alPointSelSignList.Contains(ptW) == false)
			{
				m_alPointSelSignList.Add(ptW);
				
				using (Graphics g = CreateGraphics())
				{
					Pen backPen = new Pen(Color.Blue, 0);
					g.DrawRectangle(backPen, new Rectangle(pt.X-2, pt.Y-2, 4,4));
				}
			}
		}

		//--------Menu---------

		/// <summary>
		/// 刷新螢幕
		/// </summary>
		public void menuItemRefreshScreen_Click(object sender, System.EventArgs e)
		{
			SetStatusInfo("Clearned Screen");

			// `Invalidate` followed by `Update` forces `OnPaint` to run at once instead of waiting
			// for the message queue.
			this.Invalidate ();
			this.Update (); 
		}

		/// <summary>
		/// 縮放即時
		/// </summary>
		private void menuItemZoomRealTime_Click(object sender, System.EventArgs e)
		{
			// Only switches the mode. The zooming itself happens in the mouse handlers while the
			// user drags.
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Real Time");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			m_TheDoc.DrawType = DRAW_TYPE.ZOOM_REALTIME;
			SetStatusInfo("Draging mouse right for zooming larger, left for zooming smaller");
		}

		/// <summary>
		/// 縮放前圖
		/// </summary>
		private void menuItemZoomPrevious_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Previous");
			// `m_aPreZommScale` is a stack of earlier scales, and this pops the newest one.
			if (this.m_aPreZommScale.Count == 0)
			{
				string str = "No previous zooming";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.AddZoomPanUNDO();

			// Builds a rectangle centred in the client area, inflated by the client size divided
			// by 2·2^scale. With an 800x600 client at scale 1 the factor is 4, giving a 400x300
			// rectangle from (200,150) to (600,450), which is converted to world coordinates.
			Rectangle theRect = new Rectangle(base.ClientRectangle.Width/2, base.ClientRectangle.Height/2,0,0);
			float theScaleFactor = (float)(2 * Math.Pow(2, m_fZoomScale));
			theRect.Inflate((int)(ClientRectangle.Width / theScaleFactor), (int)(ClientRectangle.Height / theScaleFactor));
			
			//for the VB 6.0
			this.m_rZoomWindowWorld = this.Page2WorldRect(theRect);
			this.m_rWholeGraphWindowWorld = new Rectangle(0, 0, this.m_rZoomWindowWorld.Right, this.m_rZoomWindowWorld.Bottom);
			
			// A stored scale that is not positive leaves the stack untouched and ends the command
			// without redrawing.
			float fTemp = Math.Abs((float)m_aPreZommScale[m_aPreZommScale.Count-1]);
			if( fTemp > 0 )
				m_fZoomScale = fTemp;
			else
				return;
			
			m_aPreZommScale.RemoveAt(m_aPreZommScale.Count-1);
			this.CenterViewPort();
			this.Invalidate();
			this.Update();

			SetStatusInfo("Done of Zoom Previous");
		}

		/// <summary>
		/// 視窗縮放 - 在最外面畫個format，方便選取
		/// </summary>
		private void menuItemZoomWindow_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Window");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// Mouse handlers collect the zoom rectangle. Clearing both points makes the next
				// click start a new rectangle.
				this.m_TheDoc.DrawType = DRAW_TYPE.ZOOM_WINDOW;
				SetStatusInfo("Please specify a rectangle for zooming");
				this.m_FirstPoint = this.m_LastPoint = Utilities.EmptyPoint;
			}
			SetStatusInfo("Done of Zoom Window");
		}

		private void menuItemZoomDynamic_Click(object sender, System.EventArgs e)
		{
			// Only shows a message; the view is not changed.
			MessageBox.Show("To be merged to \"Zoom Scale\"","SelvaTix");
		}


		private void menuItemZoomScale_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Scale");
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			DlgZoomScale ZoomScaleDlg = new DlgZoomScale();
			DialogResult result = ZoomScaleDlg.ShowDialog();
			if(result == DialogResult.OK)
			{
				// The dialog text must be readable by `float.Parse`. A negative entry is made
				// positive, so "-2" becomes 2.
				float fTemp = Math.Abs(float.Parse(ZoomScaleDlg.getData()));
				// A scale of 1 or 0 ends the command before any undo is recorded or state is
				// changed.
				if(fTemp == 1 || fTemp == 0)
					return;

				this.AddZoomPanUNDO();

				Rectangle theRect = new Rectangle(base.ClientRectangle.Width/2, base.ClientRectangle.Height/2,0,0);
				// Unlike Zoom In, the window size here comes from the new scale. For 2 the factor
				// is 8, so an 800x600 client gives a 200x150 window.
				float theScaleFactor = (float)(2 * Math.Pow(2, fTemp));
				theRect.Inflate((int)(ClientRectangle.Width / theScaleFactor), (int)(ClientRectangle.Height / theScaleFactor));
			
				//for the VB 6.0
				this.m_rZoomWindowWorld = this.Page2WorldRect(theRect);
				this.m_rWholeGraphWindowWorld = new Rectangle(0, 0, this.m_rZoomWindowWorld.Right, this.m_rZoomWindowWorld.Bottom);

				//need set "m_pPreZommScale" after "m_pZoomWindow"
				this.m_aPreZommScale.Add(this.m_fZoomScale);

				m_fZoomScale = fTemp;

				this.CenterViewPort();
				this.Invalidate();
				this.Update();

				SetStatusInfo("Done of Zoom Scale: \"" + fTemp + "\"");
			}
		}

		private void menuItemZoomCenter_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("To be merged to \"Zoom Scale\"","SelvaTix");
		}

		/// <summary>
		/// 放大
		/// </summary>
		private void menuItemZoomIn_Click(object sender, System.EventArgs e)
		{
			// Records the window for the current scale, pushes that scale, then doubles it; scale
			// 1 becomes 2 and Zoom Previous can bring back 1.
			m_objLastCommand = sender;
			SetStatusInfo("Zoom In");
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		
			AddZoomPanUNDO();

			Rectangle theRect = new Rectangle(base.ClientRectangle.Width/2, base.ClientRectangle.Height/2,0,0);
			float theScaleFactor = (float)(2 * Math.Pow(2, m_fZoomScale));
			theRect.Inflate((int)(ClientRectangle.Width / theScaleFactor), (int)(ClientRectangle.Height / theScaleFactor));
				
			//for the VB 6.0
			this.m_rZoomWindowWorld = this.Page2WorldRect(theRect);
			this.m_rWholeGraphWindowWorld = new Rectangle(0, 0, this.m_rZoomWindowWorld.Right, this.m_rZoomWindowWorld.Bottom);
						
			//need set "m_pPreZommScale" after "m_pZoomWindow"
			m_aPreZommScale.Add(this.m_fZoomScale);
				
			m_fZoomScale *= 2;

			this.CenterViewPort();
			this.Invalidate();
			this.Update();

			SetStatusInfo("Done of Zoom In");
		}
		
		/// <summary>
		/// 縮小
		/// </summary>
		private void menuItemZoomOut_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Out");
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			this.AddZoomPanUNDO();

			Rectangle rect = this.ClientRectangle;
			// Grows the client rectangle by half its size times the scale on each side. For
			// 800x600 at scale 1 it becomes (-400,-300) sized 1600x1200, and the scale is then
			// halved.
			rect.Inflate((int)(rect.Width * this.m_fZoomScale/2), (int)(rect.Height*this.m_fZoomScale/2));
			//convert to world coordinate
			this.m_rZoomWindowWorld = this.Page2WorldRect(rect);
			this.m_rWholeGraphWindowWorld = new Rectangle(0, 0, this.m_rZoomWindowWorld.Right, this.m_rZoomWindowWorld.Bottom);

			this.m_aPreZommScale.Add(this.m_fZoomScale);
			m_fZoomScale /= 2;
			this.CenterViewPort();
			this.Invalidate();
			this.Update();

			SetStatusInfo("Done of Zoom Out");
		}

		/// <summary>
		/// 縮放整頁
		/// </summary>
		private void menuItemZoomAll_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom All");
			// Fits the bounds of every graph into the client area. An empty bounds means nothing
			// to fit, and the command ends before an undo is recorded.
			this.m_rZoomWindowWorld = Utilities.GetWholeBounder(this.m_TheDoc);
			if(m_rZoomWindowWorld == Rectangle.Empty)
				return;
			this.m_rWholeGraphWindowWorld = new Rectangle(0, 0, this.m_rZoomWindowWorld.Right, this.m_rZoomWindowWorld.Bottom);
			// The whole-graph window reaches from the origin to the bounds' far corner, so it is
			// empty only when that corner is at (0,0).
			if (this.m_rWholeGraphWindowWorld == Rectangle.Empty)
			{
				return;
			}

			this.AddZoomPanUNDO();

			this.m_aPreZommScale.Add(this.m_fZoomScale);
			// The smaller ratio keeps both directions inside the client area. For an 800x600
			// client and 1600x800 bounds it is min(0.5, 0.75) = 0.5.
			m_fZoomScale = Math.Min((float)base.ClientRectangle.Width / (float)this.m_rZoomWindowWorld.Width, (float)base.ClientRectangle.Height / (float)this.m_rZoomWindowWorld.Height);
			m_fZoomScale = Math.Abs(m_fZoomScale);

			this.CenterViewPort();
			this.Invalidate();
			this.Update();

			SetStatusInfo("Done with Zoom All");				
		}

		/// <summary>
		/// 縮放可見
		/// </summary>
		private void menuItemZoomExtend_Click(object sender, System.EventArgs e)
		{
			// Like Zoom All, but with a margin. It stops only when both bounds dimensions are
			// zero.
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Extend");
			this.m_rZoomWindowWorld = Utilities.GetWholeBounder(this.m_TheDoc);
			if(m_rZoomWindowWorld.Width == 0 && m_rZoomWindowWorld.Height == 0)
				return;

			this.AddZoomPanUNDO();

			// Adds a quarter of the size on each side, so 400x200 bounds become 600x300. With an
			// 800x600 client the scale is then min(1.333, 2) ≈ 1.333.
			m_rZoomWindowWorld.Inflate(m_rZoomWindowWorld.Width/4,m_rZoomWindowWorld.Height/4);
			m_rWholeGraphWindowWorld = new Rectangle(0, 0, m_rZoomWindowWorld.Right, m_rZoomWindowWorld.Bottom);
			this.m_aPreZommScale.Add(this.m_fZoomScale);
			m_fZoomScale = Math.Min((float)base.ClientRectangle.Width / (float)m_rZoomWindowWorld.Width, (float)base.ClientRectangle.Height / (float)m_rZoomWindowWorld.Height);
			m_fZoomScale = Math.Abs(m_fZoomScale);

			this.CenterViewPort();
			this.Invalidate();
			this.Update();

			SetStatusInfo("Done of Zoom Extend");
				
		}

		/// <summary>
		/// 縮放原面
		/// </summary>
		private void menuItemZoomOrigin_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Zoom Origin");
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();

			// Restores the page-sized scroll area saved in Load and runs Load again, which also
			// refits the paper frame. The scale is then reset to 1.
			AutoScrollMinSize = this.m_sAutoScrollMinSize;
			this.CGarveLinView_Load(null,null);
			this.m_aPreZommScale.Add(this.m_fZoomScale);
			this.m_fZoomScale = 1;


			SetStatusInfo("Done of Zoom Origin");
			
		}

		//-------------- Pan --------------

		/// <summary>
		/// 視窗平移 - 即時
		/// </summary>
		private void menuItemPanRealTime_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The undo is recorded when the mode is chosen, before any dragging, so one undo
			// covers the whole drag.
			this.AddZoomPanUNDO();
			
			m_TheDoc.DrawType = DRAW_TYPE.PAN_REAL;
			SetStatusInfo("Draging mouse to pan any direction");
		}

		/// <summary>
		/// 視窗平移 - 點對點模式
		/// </summary>
		private void menuItemPanPoint_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				string str = "No graphic object existed";
				SetStatusInfo(str, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();

			// Clearing the first point makes the next click the pan's starting point.
			m_FirstPoint = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.PAN_POINT;
			SetStatusInfo("Specify two points to pan");
		}
		
		/// <summary>
		/// 視窗平移 - 向左
		/// </summary>
		private void menuItemPanLeft_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();
			
			// `AutoScrollPosition` reads back as negative offsets but is set with positive ones,
			// hence the negation. The X offset moves up by half the client width: with offset 100
			// and width 800 the new offset is 500.
			int X_Direction = -(base.AutoScrollPosition.X-base.ClientRectangle.Width/2);
			int Y_Direction = -(base.AutoScrollPosition.Y);
			AutoScrollPosition = new Point(X_Direction, Y_Direction);

			SetStatusInfo("Done of Pan Left");
		}
	
		/// <summary>
		/// 視窗平移 - 向右
		/// </summary>
		private void menuItemPanRight_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();

			// Same negation as Pan Left, but half the client width is taken off the X offset:
			// offset 100 and width 800 request -300.
			int X_Direction = -(base.AutoScrollPosition.X+base.ClientRectangle.Width/2);
			int Y_Direction = -(base.AutoScrollPosition.Y);
			this.AutoScrollPosition = new Point(X_Direction, Y_Direction);

			SetStatusInfo("Done of Pan Right");
		}
			
		/// <summary>
		/// 視窗平移 - 向上
		/// </summary>
		private void menuItemPanUp_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();
			
			int X_Direction = -(base.AutoScrollPosition.X);
			// The Y offset moves up by half the client height; X keeps its current offset.
			int Y_Direction = -(base.AutoScrollPosition.Y-base.ClientRectangle.Height/2);
			this.AutoScrollPosition = new Point(X_Direction, Y_Direction);

			SetStatusInfo("Done of Pan Up");
		}
	
		/// <summary>
		/// 視窗平移 - 向下
		/// </summary>
		private void menuItemPanDown_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			
			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.AddZoomPanUNDO();
			
			int X_Direction = -(base.AutoScrollPosition.X);
			// Half the client height is taken off the Y offset; X keeps its current offset.
			int Y_Direction = -(base.AutoScrollPosition.Y+base.ClientRectangle.Height/2);
			AutoScrollPosition = new Point(X_Direction, Y_Direction);

			SetStatusInfo("Done of Pan Down");

		}
		
		//---------Edit-------------


		/// <summary>
		/// 編輯向前
		/// </summary>
		private void menuItemEditUnDo_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("UNDO");

			// Steps back through the history that `AddUNDO` and `AddZoomPanUNDO` record.
			this.UNDO();
		}

		/// <summary>
		/// 編輯向後
		/// </summary>
		private void menuItemEditReDo_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("REDO");

			// Steps forward through the undo history.
			this.REDO();
		}

		/// <summary>
		/// 編輯刪除全部
		/// </summary>
		private void menuItemEditDeleteAll_Click(object sender, System.EventArgs e)
		{
			SetStatusInfo("Delete All");
			
			String strTemp = "";
			// With no graphs, only a status message is shown and no dialog appears.
			if (this.m_TheDoc.GraphsAL.Count == 0)
			{
				SetStatusInfo("No graphic object existed");
				return;
			}
			else if (this.m_TheDoc.GraphsAL.Count == 1)
			{
				strTemp = "Are you sure to delete the only one existed object?";
			}
			else
			{
				strTemp = "Are you sure to delete all of " + this.m_TheDoc.GraphsAL.Count + " existed objects?";
			}

			// The same prompt is passed to `SpeakUp` and shown in the dialog.
			MainForm.SpeakUp(strTemp);

			DialogResult result = MessageBox.Show(
				strTemp,
				"SelvaTix",
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question);
			SetStatusInfo(strTemp);

			if (result == DialogResult.Cancel)
			{
				// Cancel returns the view to the idle `STAND_BY` mode.
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				SetStatusInfo("Action canceled");
			}
			else
			{
				// Each object is recorded as deleted before the list is cleared, last first, so
				// UnDo brings them back one at a time in their order.
				for (int i = m_TheDoc.GraphsAL.Count - 1; i >= 0; i--)
				{
					((CGraph)m_TheDoc.GraphsAL[i]).ActionType = ACTION_TYPE.DELETED;
					this.AddUNDO(m_TheDoc.GraphsAL[i]);
				}
				
				// Only after every graph is in the undo history is the list emptied. The document
				// is marked changed, and the selection and cutting line are cleared so neither
				// refers to a removed graph.
				m_TheDoc.GraphsAL.Clear();
				this.m_TheDoc.isDirty = true;
				this._ClearSelection();
				this.resetCuttingLine();
				this.Invalidate();
				this.Update();

				SetStatusInfo("Done of Delete All");
			}
		}

		/// <summary>
		/// 編輯選擇物件
		/// </summary>
		public void menuItemEditSelectObjects_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Select Objects");

			try
			{
				// With no graphs the user is told so and the mode stays as it is.
				if (this.m_TheDoc.GraphsAL.Count < 1)
				{
					SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// `STAND_BY` makes the mouse handlers treat clicks as selection. The pen reset and
				// cleared points drop any half-finished command.
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				m_TheDoc.ReplacePen();

				SetStatusInfo("Click on a graphic object for highlight");
				setCursor(0);
			
				m_FirstPoint = Utilities.EmptyPoint;
				m_LastPoint = Utilities.EmptyPoint;
			}
			catch (Exception ex)
			{
				// Errors are written through `Log` instead of reaching the menu caller.
				Log logInfo = new Log();
				logInfo.DoException(this, ex);
			}
		}

		/// <summary>
		/// 編輯清除選擇物件
		/// </summary>
		private void menuItemEditClearSelection_Click(object sender, System.EventArgs e)
		{
			SetStatusInfo("Clear Selection");

			try
			{
				// Ends any command in progress: selection, cutting line and the `m_htMatching`
				// table are cleared, and the mode goes back to `STAND_BY`.
				this._ClearSelection();
				this.resetCuttingLine();
				this.m_htMatching.Clear();
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				
				m_FirstPoint = Utilities.EmptyPoint;
				m_LastPoint = Utilities.EmptyPoint;

				SetStatusInfo("Action ended / canceled");
			}
			catch (Exception ex)
			{
				Log logInfo = new Log();
				logInfo.DoException(this, ex);
			}
		}

		/// <summary>
		/// 編輯刪除
		/// </summary>
		private void menuItemEditDelete_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Delete");

			// The selection count decides the prompt wording. With none selected the command only
			// speaks a notice and returns without a dialog.
			ArrayList alSelected = GetSelectedObjects();

			String strTemp = "";
			if (alSelected.Count == 0)
			{
				MainForm.SpeakUp("No selected object");
				return;
			}
			else if (alSelected.Count == 1)
			{
				strTemp = "Are you sure to delete the selected object?";
			}
			else
			{
				strTemp = "Are you sure to delete all of " + alSelected.Count + " selected objects?";
			}

			MainForm.SpeakUp(strTemp);

			DialogResult result = MessageBox.Show(
				strTemp,
				"SelvaTix",
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question);
			SetStatusInfo(strTemp);

			if (result == DialogResult.Cancel)
			{
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				SetStatusInfo("Action canceled");
			}
			else
			{
				// `DeleteObject(null)` removes the selection, and the document is then marked
				// changed.
				this.DeleteObject(null);
				m_TheDoc.isDirty = true;
 
				SetStatusInfo("Done of Delete");
			}
		}

		/// <summary>
		/// 編輯平移
		/// </summary>
		private void menuItemEditMove_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Move");

			// Clears the points and sets `MOVE` before `RunMoveCopy` so it starts from a fresh
			// begin point. The empty point argument means no point has been picked yet.
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;

			m_TheDoc.DrawType = DRAW_TYPE.MOVE;
			this.m_TheDoc.ReplacePen();

			SetStatusInfo("Click begin-point and drag to the end-point");
			this.RunMoveCopy(Utilities.EmptyPoint);

			SetStatusInfo("Done of Move");
		}


		/// <summary>
		/// 編輯複製
		/// </summary>
		private void menuItemEditCopy_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Copy");
			
			// The same flow as Move, but in `COPY` mode, so `RunMoveCopy` keeps the originals.
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;

			m_TheDoc.DrawType = DRAW_TYPE.COPY;
			this.m_TheDoc.ReplacePen();

			SetStatusInfo("Click begin-point and drag to the end-point");
			this.RunMoveCopy(Utilities.EmptyPoint);
			
			SetStatusInfo("Done of Copy");
		}

		/// <summary>
		/// 陣列複製
		/// </summary>
		private void menuItemEditArrayCopy_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Array Copy");

			// `ARRAY` mode is set before `ArrayCopy` runs so the shared handlers know which
			// command is active.
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;

			m_TheDoc.DrawType = DRAW_TYPE.ARRAY;
			this.m_TheDoc.ReplacePen();

			SetStatusInfo("Copy objects both in horizontal and vertical metrix");
			ArrayCopy();

			SetStatusInfo("Done of Array Copy");
		}

		/// <summary>
		/// 極向複製
		/// </summary>
		private void menuItemEditPolarCopy_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Polar Copy");

			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;

			// Unlike Move and Copy, the pen is reset after `PolarCopyObject` returns rather than
			// before.
			m_TheDoc.DrawType = DRAW_TYPE.POLAR_COPY;

			PolarCopyObject(false,Utilities.EmptyPoint);

			this.m_TheDoc.ReplacePen();
			SetStatusInfo("Done of Polar Copy");
		}

		/// <summary>
		/// 編輯旋轉
		/// </summary>
		private void menuItemEditRotate_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Rotate");

			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;

			m_TheDoc.DrawType = DRAW_TYPE.ROTATE;

			// The empty point tells `RotateObject` that no base point has been chosen yet.
			this.RotateObject(Utilities.EmptyPoint);
			
			SetStatusInfo("Done of Rotate");
		}

		/// <summary>
		/// 編輯製做區塊
		/// </summary>
		private void menuItemEditMakeBlock_Click(object sender, System.EventArgs e)
		{
			// A null sender keeps the previous `m_objLastCommand`. The event arguments are passed
			// on to `MakeBlock` unchanged.
			if (sender != null) m_objLastCommand = sender;
			SetStatusInfo("Make Block");

			this.MakeBlock(e);

			SetStatusInfo("Done of Make Block");
		}

		/// <summary>
		/// 編輯插入區塊
		/// </summary>
		private void menuItemEditInsertBlock_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Insert Block");

			// The empty point means no insertion point has been chosen yet.
			this.InsertBlock(Utilities.EmptyPoint);

			SetStatusInfo("Done of Insert Block");
		}

		/// <summary>
		/// 編輯縮放
		/// </summary>
		private void menuItemEditScale_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Scale");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			m_TheDoc.DrawType = DRAW_TYPE.SCALE;

			// `PointF.Empty` is passed as the starting base point for the scale command.
			this.ScaleObject(PointF.Empty);

			SetStatusInfo("Done of Scale");
		}

		/// <summary>
		/// 編輯拉伸
		/// </summary>
		private void menuItemEditStretch_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Stretch");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Stretch reuses `RunMoveCopy` in `STRETCH` mode after clearing the cutting line. No
			// "Done" message follows, because picking nodes continues in the mouse handlers.
			m_TheDoc.DrawType = DRAW_TYPE.STRETCH;
			this.resetCuttingLine();
			SetStatusInfo("Please select nodes of scalable vector graphic objects");
			this.RunMoveCopy(Utilities.EmptyPoint);
		}

		/// <summary>
		/// 編輯延長
		/// </summary>
		private void menuItemEditLengthen_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// At least one straight line must exist. The first `LINE` graph found is enough to
			// enter `LENGTHEN` mode, and the search stops there.
			for (int i = 0; i < this.m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph graph = (CGraph)this.m_TheDoc.GraphsAL[i];
				if (graph.DrawType == DRAW_TYPE.LINE)
				{
					m_TheDoc.DrawType = DRAW_TYPE.LENGTHEN;
					this.resetCuttingLine();
					SetStatusInfo("Please select a line segment end point");
					return;
				}
			}

			// Reached only when no graph is a straight line.
			SetStatusInfo("Lengthen needs at least 1 straight line segments", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 編輯剪切
		/// </summary>
		private void menuItemEditTrim_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Trim");

			// At least two graphs of any kind must exist before the lines are counted.
			if (this.m_TheDoc.GraphsAL.Count < 2)
			{
				SetStatusInfo("No enough graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			int iNum = 0;
			// Counts straight lines and stops at two, since two are all Trim needs.
			for (int i = 0; i < this.m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph graph = (CGraph)this.m_TheDoc.GraphsAL[i];
				if (graph.DrawType == DRAW_TYPE.LINE)
				{
					iNum++;
					if (iNum >= 2)
					break;
				}
			}

			if (iNum < 2)
			{
				SetStatusInfo("Trim needs at least 2 straight line segments",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// In `TRIM` mode the next clicks choose the cutting line, so any earlier cutting line
			// is cleared first.
			this.m_TheDoc.DrawType = DRAW_TYPE.TRIM;
			this.resetCuttingLine();

			SetStatusInfo("Please select cutting line");
		}
	}
}
