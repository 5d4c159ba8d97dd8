/*
 * Menu, keyboard and scroll handlers for a drawing view, plus the dialog runners they call. Most
 * draw and info commands only set m_TheDoc.DrawType, and often clear m_FirstPoint and m_LastPoint,
 * so that later mouse input is read as that command. The circle, ellipse and table commands
 * instead open a dialog, convert its coordinates with Display2WorldPoint, and pass a Hashtable
 * with a "TYPE" key to CreateNewGraph or m_TheDoc.NewGraph. When a dialog ends with Retry, Abort
 * or Ignore, m_TheDoc.dlgRepeat records which point or rectangle to take from the screen next.
 * Clipboard copy renders the selected graphs to a bitmap; paste either applies layer text to the
 * selected graphs, opens a text editor, or turns a bitmap into a pending image that is shown as
 * the cursor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for CGarveLinView.
	/// </summary>
	public partial class CGarveLinView : DockContent,	IWinForm
	{
		#region DRAW Menu Implementation
		//case (Int32)WM.ID_DRAW_DRAW_TYPE_CIRCLE:
		private void menuItemDrawDrawTypeCircleByPointRD_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Circle: Drawing a circle center point and radios");
			m_TheDoc.DrawType = DRAW_TYPE.CIRCLE;

			// Tab 1 of the dialog takes a center point and a radius; DlgCircleEllipse builds the
			// circle itself when the dialog returns OK.
			DlgCircleEllipse(Utilities.EmptyPoint, 1);

			SetStatusInfo("Done of drawing a circle");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CIRCLE_3POINTS:
		private void menuItemDrawDrawTypeCircleBy3Points_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Circle: Drawing a circle by 3 points");
			m_TheDoc.DrawType = DRAW_TYPE.CIRCLE;

			// Tab 2 is the three-point page; the center and radius are solved in DlgCircleEllipse.
			DlgCircleEllipse(Utilities.EmptyPoint, 2);
			
			SetStatusInfo("Done of creating Circle");
		}

		//case WM.ID_DRAW_DRAW_TYPE_ELLIPSE_FREEHAND:
		private void menuItemDrawDrawTypeEllipseByFreeHand_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			// Both points are cleared so the next drag starts a new shape and does not reuse an
			// earlier corner.
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.ELLIPSE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Ellipse: Drag and drop to draw an ellipse");
		}

		//case WM.ID_DRAW_DRAW_TYPE_ELLIPES_RECTANGLE:
		private void menuItemDrawDrawTypeEllipseByRectangle_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Ellipse by Rectangle");
			m_TheDoc.DrawType = DRAW_TYPE.ELLIPSE;

			// Tab 0 takes two opposite corners of the bounding rectangle.
			DlgCircleEllipse(Utilities.EmptyPoint, 0);

			SetStatusInfo("Done of drawing an ellipse");
		}
		
		//case WM.ID_DRAW_DRAW_TYPE_ELLIPSE:
		private void menuItemDrawDrawTypeEllipseByPointRD_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_TheDoc.DrawType = DRAW_TYPE.ELLIPSE;

			DlgCircleEllipse(Utilities.EmptyPoint, 1);
			
			SetStatusInfo("Ellipse: Drag and drop to draw an ellipse");
		}

		//case WM.ID_DRAW_DRAW_TYPE_RECTANGLE:
		private void menuItemDrawDrawTypeRectangle_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.RECTANGLE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Rectangle: Drag and drop to draw a rectangle");
		}

		//case WM.ID_DRAW_DRAW_TYPE_TEXT:
		private void menuItemDrawDrawTypeText_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.TEXT;

			SetStatusInfo("Text: Click screen point for text up-left corner to draw a text");
		}

		//case WM.ID_DRAW_DRAW_TYPE_TEXTINRECT:
		private void menuItemDrawDrawTypeLimitedText_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.LIMITED_TEXT;

			SetStatusInfo("Limited Text: Drag a rectangle on the screen to draw a limited text");
		}

		//case WM.ID_DRAW_DRAW_TYPE_GTEXT:
		private void menuItemDrawDrawTypeGradientText_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Gradient Text: Create a gradient text object");
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.GRADIENT_TEXT;

			// An empty point is passed because no screen position has been picked yet.
			DlgGradientText(PointF.Empty);
		}

		//case WM.ID_DRAW_DRAW_POINT:
		private void menuItemDrawPoint_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_TheDoc.DrawType = DRAW_TYPE.POINT;
			SetStatusInfo("Point: Click screen point");
		}

		//case WM.ID_EDIT_COPY_CLIPBOARD:
		private void menuItemCopy2Clipboard_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Copy to Clipboard");
			// Only the selected graphs are rendered; CreateBitmap returns null when it has nothing
			// to draw, and that case is handled below.
			ArrayList al = GetSelectedObjects();

			BitmapDraw dib = new BitmapDraw();
			Bitmap bmp = dib.CreateBitmap(al);

			if (bmp == null)
			{
				string strT = "There is no image found";
				MainForm.SpeakUp(strT);
				return;
			}

			Clipboard.SetDataObject(bmp, true);	// the whole DIB

			// The local bitmap is disposed once it has been handed to the clipboard.
			bmp.Dispose();

			SetStatusInfo("Done of Copy to Clipboard");
		}

		//case WM.ID_EDIT_PASTE_FROM_CLIPBOARD:
		private void menuItemPasteFromClipboard_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Paste from Clipboard");

			IDataObject iData = Clipboard.GetDataObject();

			// Text is checked before Bitmap, so clipboard data offering both formats is pasted as
			// text.
			if (iData.GetDataPresent(DataFormats.Text))
			{
				string str = (string)iData.GetData(DataFormats.Text);
				// Layer text is expected as "SelvaTix Layer,name,on,freeze,lock,color,linetype,width":
				// after dropping the first field, index 0 is the layer name, 4 the color, 5 the
				// line type and 6 the width ("0 mm").
				if(str.StartsWith("SelvaTix Layer"))
				{
					ArrayList al = GetSelectedObjects();

					if(al == null)
					{
						str = "There is no graphic object existed";
						MainForm.SpeakUp(str);
						return;
					}
					if(al.Count == 0)
					{
						str = "There is no selected graphic object";
						MainForm.SpeakUp(str);
						return;
					}

					// Example: "SelvaTix Layer,L1,..." becomes "L1,...", so astrLayer[0] is "L1".
					// The string must keep at least seven fields after this cut, or the index
					// reads below throw.
					str = str.Substring(str.IndexOf(",")+1);
					string [] astrLayer = str.Split(',');

					for(int i=0;i<al.Count;i++)
					{
						CGraph g = (CGraph)al[i];

						g.Layer = astrLayer[0];
						// Each pasted-onto graph is taken out of the selection before it is
						// restyled.
						_ClearSelection(g);

						//false: no redraw
						bool bIsRedraw = false;

						//It has color data
						if(g.m_ColorType == APPEARANCE_TYPE.BY_SYSTEM)
						{
							str = astrLayer[4];
							// Color.FromName does not throw on an unknown name; it returns a color
							// whose ARGB value is zero.
							Color crT = Color.FromName(str);
							g.SetPenColor(crT);
							g.SetTextColor(crT);
							bIsRedraw = true;
						}

						//It has line-type data
						if(g.m_LineTypeType == APPEARANCE_TYPE.BY_SYSTEM)
						{
							str = astrLayer[5];
							// Enum.Parse throws ArgumentException if the text is not a DashStyle
							// name such as "Dash".
							g.SetDashStyle((System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), str));
							bIsRedraw = true;
						}

						//It has line-width data
						if(g.m_LineWeightType == APPEARANCE_TYPE.BY_SYSTEM)
						{
							str = astrLayer[6];
							// Example: "0.5 mm" becomes 0.5 and is then multiplied by GetUnit() to
							// give the pen width in drawing units.
							g.SetPenWidth(float.Parse(str.Replace(" mm", "")) * GetUnit());
							bIsRedraw = true;
						}

						//Redraw it
						if(bIsRedraw)
							g.DrawGraph(this);
					}
				}
				else
				{
					// Any other text is opened in the text editor, and the result is placed as a
					// text object at the center of the client area.
					MainForm.SpeakUp(str);
					Font ft = this.Font;
					Brush brush = Brushes.Blue;
					// RunTextEdit returns null when the editor is not closed with OK.
					Hashtable ht = RunTextEdit(str, ft, brush);

					Rectangle rct = this.ClientRectangle;
					PointF ptF = Utilities.CenterOfRectangle(rct);
					CreateTextObject(ht, Point.Round(ptF));

				}
			}

			else if (iData.GetDataPresent(DataFormats.Bitmap))
			{
				System.Drawing.Image bmp = (System.Drawing.Bitmap)iData.GetData(DataFormats.Bitmap);

				// IMAGE mode is set before the graph is built so that the next click in the view
				// is read as placing this image.
				m_TheDoc.DrawType = DRAW_TYPE.IMAGE;
				SetStatusInfo("Insert an image from system clipboard");

				// Create one new CGraph temporarily as parameter to call CreateBitmap() function

				Hashtable htPara = new Hashtable();
				htPara["TYPE"] = typeof(CImage);
				htPara["IMAGE"] = bmp;
				htPara["IMAGE_WIDTH"] = (float)bmp.Width;
				htPara["IMAGE_HEIGHT"] = (float)bmp.Height;
				// The new image is only held in m_CurrentGraph. The IMAGE mode lets a later
				// click place it.
				m_CurrentGraph = m_TheDoc.NewGraph(htPara);
				// Create a list contains one graph data
				ArrayList arrayList = new ArrayList();
				arrayList.Add(m_CurrentGraph);
				// Create bitmap from the above list
				BitmapDraw dib = new BitmapDraw();
				// The single image graph is rendered and turned into an icon, and that icon
				// becomes the cursor as a preview of what will be placed.
				Bitmap bmpx = dib.CreateBitmap(arrayList);

				IntPtr ptr = bmpx.GetHicon();
				this.Cursor = new System.Windows.Forms.Cursor(ptr);
			}
			else
			{
				string str = "Could not retrieve data off the clipboard.";
				MainForm.SpeakUp(str);
			}
			SetStatusInfo("Done of Paste from Clipboard");
		}
		
		//case WM.ID_DRAW_DRAW_TYPE_GTABLE:
		private void menuItemDrawGradientTable_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_TheDoc.DrawType = DRAW_TYPE.TABLE;

			SetStatusInfo("Gradient Table");
			// Both points start empty; RunDlgTable handles OK, Yes and the screen-pick results
			// itself.
			RunDlgTable(Utilities.EmptyPointF, Utilities.EmptyPointF);
			SetStatusInfo("Done of Gradient Table");
		}

		private void CGarveLinView_KeyPress(object sender, KeyPressEventArgs e)
		{
			// KeyChar codes match the Keys values used below: Backspace is 8 (Keys.Back) and
			// Escape is 27 (Keys.Escape).
			int ch = ((char)e.KeyChar);

			switch(ch)
			{
				case (int)Keys.Back:
					// The delete handler is called with null sender and args, so it must not
					// depend on them.
					this.menuItemEditDelete_Click(null, null);
					break;

				case (int)Keys.Escape:
					// Escape first leaves the running command and then clears the selection.
					this.CancelCommand();
					this.menuItemEditClearSelection_Click(null, null);
					break;
			}
		}

		/// <summary>
		/// Shortcuts are read on key-up from KeyCode, because Ctrl+letter combinations arrive in
		/// KeyPress as control characters rather than letters.
		/// </summary>
		private void CGarveLinView_KeyUp(object sender, KeyEventArgs e)
		{
			// UNDO the operation
			if (e.Control && e.KeyCode == Keys.Z)
			{
				UNDO();
			}
			// REDO the operation
			else if (e.Control && e.KeyCode == Keys.Y)
			{
				REDO();
			}
			// Save file
			else if(e.Control && e.KeyCode == Keys.S)
			{
				m_MainForm.FileSave();
			}
			else if(e.Control && e.KeyCode == Keys.N)
			{
				m_MainForm.FileNew();
			}
		}

		#endregion


		#region INFO Menu Item
		//case WM.ID_INFO_LINIAR_DISTANCE:
		private void menuItemDistance_Click(object sender, EventArgs e)
		{
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint = Utilities.EmptyPoint;
			// The running total is reset so each distance session starts from zero.
			m_fDistance = 0.0f;
			m_TheDoc.DrawType = DRAW_TYPE.INFO_DISTANCE;

			SetStatusInfo("Click/select points to see their total distance.");
		}

		//case WM.ID_INFO_LINIAR_LENGTH:
		private void menuItemLength_Click(object sender, EventArgs e)
		{
			m_TheDoc.DrawType = DRAW_TYPE.INFO_LENGTH;

			SetStatusInfo("Click any graphic object to see its lieniar length.");

			// Change cursor to represent length check tool
			setCursor(0);
		}

		//case WM.ID_INFO_ANGLE:
		private void menuItemAngle_Click(object sender, EventArgs e)
		{
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.INFO_ANGLE;

			SetStatusInfo("Click 2 points to check its direction angle.");
		}

		//case WM.ID_INFO_PROPERTY:
		private void menuItemProperty_Click(object sender, EventArgs e)
		{
			m_TheDoc.DrawType = DRAW_TYPE.INFO_PROPERTY;
			SetStatusInfo("Click any graphic object to check/change its property.");
		}

		//case WM.ID_INFO_OBJECT_MATCHING:
		private void menuItemInfoObjectMatching_Click(object sender, EventArgs e)
		{
			// Matching compares one model graph with the others, so at least two graphs must
			// exist.
			if(m_TheDoc.GraphsAL.Count < 2)
			{
				SetStatusInfo("No sufficient number of graphic object existed");
				return;
			}

			m_TheDoc.DrawType = DRAW_TYPE.OBJECT_MATCHING;

			// Earlier matching results are cleared before a new model is picked.
			m_htMatching.Clear();
			SetStatusInfo("Click a graphic object as matching model.");
		}
		#endregion


		#region VIEW Menu Implementation
		//case WM.ID_VIEW_COORD_SHOWHIDE:
		private void menuItemShowCoordOrigin_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Show/Hide Cooridination Origin");
			// RadioCheck is used here as the show/hide flag and is flipped before the origin is
			// drawn again.
			menuItemShowCoordOrigin.RadioCheck = !(menuItemShowCoordOrigin.RadioCheck);
			DrawCoordinationOrig(null);
		}

		//case WM.ID_VIEW_SETORIGIN:
		private void menuItemSetCoordOrigin_Click(object sender, EventArgs e)
		{
			this.m_objLastCommand = sender;
			SetStatusInfo("Set Coordination Origin");
			// An empty point lets CoordOrigin take the origin from user input.
			CoordOrigin(Utilities.EmptyPointF);
		}
		#endregion
		/// <summary>
		/// Stores the scroll step in m_sSchroll along one axis only. Example: a vertical scroll
		/// from 10 to 25 gives Width 0 and Height 15. Errors are swallowed, so the hatch is still
		/// refreshed.
		/// </summary>
		private void CGarveLinView_Scroll(object sender, ScrollEventArgs e)
		{
			try
			{
				int nOld = e.OldValue;
				int nNew = e.NewValue;
				
				bool	b = e.ScrollOrientation == ScrollOrientation.VerticalScroll;
								
				m_sSchroll.Width  = b ? 0 : nNew-nOld;
				m_sSchroll.Height = b ? nNew-nOld : 0;
			}
			catch{}

			RefreshHatch();
		}

		private void CGarveLinView_MouseWheel(object sender, MouseEventArgs e)
		{
			RefreshHatch();
		}
				
		private void CGarveLinView_FormClosed(object sender, FormClosedEventArgs e)
		{

		}


		#region Run a dialog box
		/// <summary>
		/// The first tab is 0, what the text given as pt1.
		/// The second tab is 1. What the text given as pt1(center), pt2(last). The center as left-button mouse click first
		/// </summary>
		/// <param name="pt">a point</param>
		/// <param name="nTab">a tab index</param>
		public void DlgCircleEllipse(Point pt, int nTab)
		{
			// The dialog opens on page nTab: 0 for two corners, 1 for point and radius, 2 for
			// three points; the page actually used is read back from "TAB_IND".
			DlgCircleEllipseImport dlg = new DlgCircleEllipseImport(m_TheDoc.DrawType, pt, nTab);
			DialogResult dlgResult = dlg.ShowDialog();

			if(dlgResult != DialogResult.OK)
			{
				// Retry means the user wants to pick a point on the screen, so dlgRepeat is set
				// for the dialog to be reopened with that point.
				if(dlgResult == DialogResult.Retry)
				{
					m_MainForm.StatusBar.Panels[9].Text = "Mouse click/select a screen point, the dialogbox will be back again with that point";
					m_TheDoc.dlgRepeat = DIALOG_REPEAT.CIRCLE_ELLIPSE;
				}
				else
				{
					// Any other non-OK result cancels the command and returns the view to standby.
					m_MainForm.StatusBar.Panels[9].Text = "Action canceled";
					m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
					m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
					setCursor(1);
				}
			}
			else
			{
				// Draw mode and dialog repeat are cleared before the data is read, so the early
				// returns below still leave the view out of drawing mode; whether a circle is made
				// is kept first.
				bool bIsCircle = m_TheDoc.DrawType == DRAW_TYPE.CIRCLE;
				m_MainForm.StatusBar.Panels[9].Text = "Object created";
				m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				setCursor(1);

				// The results come from the dialog's static getData(); a null or empty table ends
				// here with nothing created.
				Hashtable dict = DlgCircleEllipseImport.getData();
				if(dict == null || dict.Count == 0) return;

				int nTabInd = int.Parse((string)dict["TAB_IND"]);

				// The rotation angle is optional; a missing or non-numeric value leaves it at 0.
				int nRotAngle = 0;
				try
				{
					nRotAngle = int.Parse((string)dict["ROTATE_ANGLE"]);
				}
				catch{}

				// JUST FOR Circle OR Ellipse rectangle
				Rectangle rectBE = Rectangle.Empty;

				int X, Y, X1, Y1;

				//------------------------------
				switch(nTabInd)
				{
					case 0:
						X  = (int)Math.Round(double.Parse((string)dict["TB0C1X"]));
						Y  = (int)Math.Round(double.Parse((string)dict["TB0C1Y"]));
						X1 = (int)Math.Round(double.Parse((string)dict["TB0C2X"]));
						Y1 = (int)Math.Round(double.Parse((string)dict["TB0C2Y"]));

						// The corner with the smaller X and the larger Y is used as the location.
						// Example: corners (10,20) and (40,5) give (10,20) before conversion, with
						// width 30 and height 15 before scaling by GetUnit().
						Point ptTmp2 = new Point(Math.Min(X,X1), Math.Max(Y,Y1));
						ptTmp2 = Display2WorldPoint(ptTmp2);
						rectBE.Location = ptTmp2;
						rectBE.Width  = (int)(Math.Abs(X-X1)*GetUnit());
						rectBE.Height = (int)(Math.Abs(Y-Y1)*GetUnit());
						if(bIsCircle)
						{
							// Check if CIRCLE IN THE RECTANGLE
							bool bIsInnenRect = ((string)dict["IS_INNEN_RECT"]) == "TRUE";
							if(bIsInnenRect)
							{
								// An inscribed circle takes the shorter side and a circumscribed
								// one the longer: 15 or 30 in the example above.
								rectBE.Height = rectBE.Width = Math.Min(rectBE.Width, rectBE.Height);
							}
							else	// Check if circle OUTDOOR RECTANGLE
							{
								rectBE.Height = rectBE.Width = Math.Max(rectBE.Width, rectBE.Height);
							}
						}
						break;
							
					case 1:
						X = (int)Math.Round(double.Parse((string)dict["TB1X"]));
						Y = (int)Math.Round(double.Parse((string)dict["TB1Y"]));

						Point ptTmp1 = new Point(X, Y);
						ptTmp1 = Display2WorldPoint(ptTmp1);
						X = ptTmp1.X;
						Y = ptTmp1.Y;

						int nRectCatg = (int)Math.Round(double.Parse((string)dict["POINT_CATEGORY"]));
						bool bIsInnenRadius = ((string)dict["IS_RD"]) == "TRUE";
						// With IS_RD set, the entered value is a radius and is doubled; otherwise
						// it is used as the full width. Example: radius 5 gives width 10.
						rectBE.Width  = (int)Math.Round(double.Parse((string)dict["TB1RDX"]))*(bIsInnenRadius ? 2:1);
						if(bIsCircle)
							rectBE.Height = rectBE.Width;
						else
							rectBE.Height = (int)Math.Round(double.Parse((string)dict["TB1RDY"]))*(bIsInnenRadius ? 2:1);
						rectBE.Width  = (int)(rectBE.Width * GetUnit());
						rectBE.Height = (int)(rectBE.Height * GetUnit());

						// The category says where the entered point lies on the rectangle.
						// Example: width and height 10 at (100,100) give X,Y = (95,95) for 0
						// (center), (100,100) for 1, (90,100) for 2, (100,90) for 3 and (90,90)
						// for 4.
						if(nRectCatg == 0)
						{
							rectBE.X = X - rectBE.Width/2;
							rectBE.Y = Y - rectBE.Height/2;
						}
						else if(nRectCatg == 1)
						{
							rectBE.X = X;
							rectBE.Y = Y;
						}
						else if(nRectCatg == 2)
						{
							rectBE.X = X - rectBE.Width;
							rectBE.Y = Y;
						}
						else if(nRectCatg == 3)
						{
							rectBE.X = X;
							rectBE.Y = Y - rectBE.Height;
						}
						else if(nRectCatg == 4)
						{
							rectBE.X = X - rectBE.Width;
							rectBE.Y = Y - rectBE.Height;
						}
						break;

				case 2:
					float x1 = (float)Math.Round(double.Parse((string)dict["TB21X"]));
					float y1 = (float)Math.Round(double.Parse((string)dict["TB21Y"]));
					float x2 = (float)Math.Round(double.Parse((string)dict["TB22X"]));
					float y2 = (float)Math.Round(double.Parse((string)dict["TB22Y"]));
					float x3 = (float)Math.Round(double.Parse((string)dict["TB23X"]));
					float y3 = (float)Math.Round(double.Parse((string)dict["TB23Y"]));

					PointF ptTmp = new PointF(x1, y1);
					ptTmp = Display2WorldPoint(ptTmp);
					x1 = ptTmp.X;
					y1 = ptTmp.Y;

					ptTmp = new PointF(x2, y2);
					ptTmp = Display2WorldPoint(ptTmp);
					x2 = ptTmp.X;
					y2 = ptTmp.Y;

					ptTmp = new PointF(x3, y3);
					ptTmp = Display2WorldPoint(ptTmp);
					x3 = ptTmp.X;
					y3 = ptTmp.Y;

					// The center is where the perpendicular bisectors of P1P2 and P1P3 meet: for
					// each pair, 2(xi−x1)·X + 2(yi−y1)·Y = xi²−x1²+yi²−y1². The formula divides by
					// x2−x1 and x3−x1, so both differences must be nonzero.
					float fXV1 = (x3 * x3 - x1*x1 + y3*y3 - y1*y1);
					float fXV2 = (x2 * x2 - x1*x1 + y2*y2 - y1*y1);
					float fXV3 = 2*(x3 - x1);
					float fXV4 = 2*(x2 - x1);
					float fXV5 = y1-y2;
					float fXV6 = y1-y3;
					float fXV7 = x2 - x1;
					float fXV8 = x3 - x1;
					
					// Example: (0,0), (2,2), (4,0) give fXV1=16, fXV2=8, fXV3=8, fXV4=4, fXV5=−2,
					// fXV6=0, fXV7=2, fXV8=4, so Y=(2−2)/(−1)=0, X=(8+0)/4=2, and R=2.
					float fCenterY = ((fXV1)/(fXV3) - (fXV2)/(fXV4))/(fXV5/fXV7 - fXV6/fXV8);
					float fCenterX = (fXV2 + 2*fXV5*fCenterY)/(fXV4);
					float fR = (float)Math.Sqrt((double)((x1-fCenterX)*(x1-fCenterX) + (y1-fCenterY)*(y1-fCenterY)));

					// The bounding square of the circle is (X−R, Y−R) with side 2R; in the example
					// above that is (0,−2) with side 4. This path is not scaled by GetUnit().
					rectBE.X = (int)Math.Round((double)(fCenterX-fR));
					rectBE.Y = (int)Math.Round((double)(fCenterY-fR));
					rectBE.Height = rectBE.Width = (int)(2*fR);
					break;
				}		// switch(nTabInd)
				//------------------------------

				if(rectBE == Rectangle.Empty) return;		// not finish entry data

				PointF[] points = new PointF[2];
				points[0] = rectBE.Location;
				points[1] = new Point(rectBE.X + rectBE.Width, rectBE.Y + rectBE.Height);

				// CreateNewGraph receives the two opposite corners of the bounding rectangle along
				// with the graph type.
				Hashtable htParam = new Hashtable();
				if(bIsCircle)
					htParam["TYPE"] = typeof(CCircle);
				else
					htParam["TYPE"] = typeof(CEllipse);
				htParam["BEGIN_POINT"] = points[0];
				htParam["END_POINT"] = points[1];
				CreateNewGraph(htParam, null);
			}
		}

		//------------------------
		public Hashtable RunTextEdit(string str, Font font, Brush brush)
		{
			DlgTextEdit dlg = new DlgTextEdit();
			dlg.TextEdit = str;
			// The brush is cast to SolidBrush, so any other brush type throws
			// InvalidCastException.
			dlg.TextEditColor = ((SolidBrush)brush).Color;
			DialogResult dlgResult = dlg.ShowDialog();
			if(dlgResult == DialogResult.OK)
			{
				Hashtable ht = new Hashtable();
				// Keys are added only for values the dialog set, so an OK result can still return
				// an empty table; null means the dialog was cancelled.
				if(dlg.TextEdit.Length > 0)
					ht.Add("TEXT", dlg.TextEdit);
				if(dlg.TextEditFont != null)
					ht.Add("TEXT_FONT", dlg.TextEditFont);
				if(dlg.TextEditColor != Color.Empty)
					ht.Add("TEXT_COLOR", dlg.TextEditColor);

				return ht;
			}
			return null;
		}

		//-------------------------------------------
		private void RunDlgTable(PointF ptFirst, PointF ptSecond)
		{
			// Any pending screen-pick request is cleared first; the Abort, Retry and Ignore
			// branches set a new one.
			m_TheDoc.dlgRepeat = DIALOG_REPEAT.NULL;
			DlgTable dlg = new DlgTable(ptFirst, ptSecond);
			DialogResult dlgResult = dlg.ShowDialog();
			// Its data stays in the dialog's shared table; the closed dialog is let go at once.
			dlg.Dispose();

			if(dlgResult == DialogResult.OK)
			{
				// The dialog's table is cloned before the point strings are replaced with world
				// coordinates, so the dialog's own values keep their display coordinates.
				Hashtable htResult = (Hashtable)dlg.GetData().Clone();
				//--------------------------
				if(htResult.Contains("FIRST_POINT_X") && htResult.Contains("FIRST_POINT_Y"))
				{
					string strX = (string)htResult["FIRST_POINT_X"];
					string strY = (string)htResult["FIRST_POINT_Y"];
					// Each point is converted only when both its X and its Y strings are present.
					Utilities.Display2WorldPoint(this, ref strX, ref strY);
					htResult["FIRST_POINT_X"] = strX;
					htResult["FIRST_POINT_Y"] = strY;
				}
				if(htResult.Contains("SECOND_POINT_X") && htResult.Contains("SECOND_POINT_Y"))
				{
					string strX = (string)htResult["SECOND_POINT_X"];
					string strY = (string)htResult["SECOND_POINT_Y"];
					Utilities.Display2WorldPoint(this, ref strX, ref strY);
					htResult["SECOND_POINT_X"] = strX;
					htResult["SECOND_POINT_Y"] = strY;
				}
				htResult["TYPE"] = typeof(CTable);
				CreateNewGraph(htResult, null);
				setCursor(1);
				// OK creates the table at once and returns the view to standby, with no pending
				// points and window selection off.
				m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
				SetStatusInfo("Table is created");
				m_LastPoint		 = m_FirstPoint = Utilities.EmptyPoint;
				this.m_bIsWinSelect = false;
			}
			else if(dlgResult == DialogResult.Yes)
			{
				// Yes defers placement: the table is built into m_CurrentGraph, rendered at the
				// current zoom and shown as the cursor until a click places it.
				Hashtable htResult = (Hashtable)dlg.GetData().Clone();
				//-----------------------------
				if(htResult.Contains("FIRST_POINT_X") && htResult.Contains("FIRST_POINT_Y"))
				{
					string strX = (string)htResult["FIRST_POINT_X"];
					string strY = (string)htResult["FIRST_POINT_Y"];
					Utilities.Display2WorldPoint(this, ref strX, ref strY);
					htResult["FIRST_POINT_X"] = strX;
					htResult["FIRST_POINT_Y"] = strY;
				}
				if(htResult.Contains("SECOND_POINT_X") && htResult.Contains("SECOND_POINT_Y"))
				{
					string strX = (string)htResult["SECOND_POINT_X"];
					string strY = (string)htResult["SECOND_POINT_Y"];
					Utilities.Display2WorldPoint(this, ref strX, ref strY);
					htResult["SECOND_POINT_X"] = strX;
					htResult["SECOND_POINT_Y"] = strY;
				}
				htResult["TYPE"] = typeof(CTable);
				m_CurrentGraph = m_TheDoc.NewGraph(htResult);
				// Create a list contains one graph data
				ArrayList arrayList = new ArrayList();
				arrayList.Add(m_CurrentGraph);
				// Create bitmap from the above list
				BitmapDraw dib = new BitmapDraw(m_fZoomScale);
				Bitmap bmpx = dib.CreateBitmap(arrayList);

				IntPtr ptr = bmpx.GetHicon();
				this.Cursor = new System.Windows.Forms.Cursor(ptr);
				SetStatusInfo("Click a screen point to locate the table");
				
				m_LastPoint		 = m_FirstPoint = Utilities.EmptyPoint;
				this.m_bIsWinSelect = false;
			}
			else if(dlgResult == DialogResult.Abort)
			{
				// Abort asks for a dragged rectangle that will supply both the first and the
				// second point; the first point is cleared so that the drag starts fresh.
				m_TheDoc.dlgRepeat = DIALOG_REPEAT.TABLE_WINDOW_BOUNDARY;
				m_MainForm.StatusBar.Panels[9].Text = "Mouse click and drag a screen rectangle, the dialogbox will be back again with that value as the First and Second point";
				m_FirstPoint = Utilities.EmptyPoint;
			}
			else if(dlgResult == DialogResult.Retry)
			{
				// Retry and Ignore each ask for one point, the first or the second, to be picked
				// on the screen before the dialog comes back.
				m_TheDoc.dlgRepeat = DIALOG_REPEAT.TABLE_FIRST_POINT;
				m_MainForm.StatusBar.Panels[9].Text = "Mouse click/select a screen point, the dialogbox will be back again with that point as First Point";
			}
			else if(dlgResult == DialogResult.Ignore)
			{
				m_TheDoc.dlgRepeat = DIALOG_REPEAT.TABLE_SECOND_POINT;
				m_MainForm.StatusBar.Panels[9].Text = "Mouse click/select a screen point, the dialogbox will be back again with that point as Second Point";
			}
		}
		#endregion
	}
}
