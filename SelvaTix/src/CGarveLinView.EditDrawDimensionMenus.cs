using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for CGarveLinView.
	/// </summary>
	public partial class CGarveLinView : DockContent, IWinForm
	{
		#region EDIT Menu Implementation
		/// <summary>
		/// Trim's check, for the tools that work on two picked lines: the drawing must hold at
		/// least two straight line segments, else the message names the tool.
		/// </summary>
		private bool _HasTwoLines(string strTool)
		{
			if (this.m_TheDoc.GraphsAL.Count < 2)
			{
				SetStatusInfo("No enough graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			int iNum = 0;
			foreach (CGraph graph in this.m_TheDoc.GraphsAL)
			{
				if (graph.DrawType == DRAW_TYPE.LINE && ++iNum >= 2)
					return true;
			}

			SetStatusInfo(strTool + " needs at least 2 straight line segments", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// 編輯延伸
		/// </summary>
		private void menuItemEditExtend_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Extend");

			if (!_HasTwoLines("Extend"))
				return;

			this.m_TheDoc.DrawType = DRAW_TYPE.EXTEND;
			this.resetCuttingLine();

			SetStatusInfo("Please select boundary line, then the line segments to extend");
		}

		/// <summary>
		/// 編輯打斷
		/// </summary>
		private void menuItemEditBreak_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Break");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.m_TheDoc.DrawType = DRAW_TYPE.BREAK;
			this.resetCuttingLine();

			SetStatusInfo("Please click the first break point on an object, then the second break point");
		}

		/// <summary>
		/// 按N段長度打斷
		/// </summary>
		private void menuItemBreakN_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Break By N Length");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.m_TheDoc.DrawType = DRAW_TYPE.BREAK_LENGTH;
			this.resetCuttingLine();

			SetStatusInfo("Click an object to break it into " + m_TheDoc.BREAK_LENGTH + " parts of equal length");
		}

		/// <summary>
		/// 按N段角度打斷
		/// </summary>
		private void menuItemBreakAngle_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Break By N Angle");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.m_TheDoc.DrawType = DRAW_TYPE.BREAK_ANGLE;
			this.resetCuttingLine();

			SetStatusInfo("Click an arch or ellipse to break it into " + m_TheDoc.BREAK_ANGLE + " parts of equal angle");
		}

		/// <summary>
		/// 添加節點
		/// </summary>
		private void menuItemEditAddingNode_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Adding Node");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.m_TheDoc.DrawType = DRAW_TYPE.ADDING_NODE;

			SetStatusInfo("Click on a line, poly line, curve or arch where the new node goes");
		}

		/// <summary>
		/// 編輯倒角
		/// </summary>
		private void menuItemEditChamfer_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Chamfer");

			if (!_HasTwoLines("Chamfer"))
				return;

			this.m_TheDoc.DrawType = DRAW_TYPE.CHAMFER;
			this.resetCuttingLine();

			SetStatusInfo("Please select first line, then the second line (chamfer distance " + m_TheDoc.CHAMFER_DISTANCE + ")");
		}

		/// <summary>
		/// 編輯圓角
		/// </summary>
		private void menuItemEditFillet_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Fillet");

			if (!_HasTwoLines("Fillet"))
				return;

			this.m_TheDoc.DrawType = DRAW_TYPE.FILLET;
			this.resetCuttingLine();

			SetStatusInfo("Please select first line, then the second line (fillet radius " + m_TheDoc.FILLET_RADIUS + ")");
		}

		/// <summary>
		/// 編輯分解: a selected block (or table) falls into its parts, a selected poly line into
		/// its line segments.
		/// </summary>
		private void menuItemEditExplode_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Explode");

			ArrayList alSelected = GetSelectedObjects();
			if (alSelected.Count == 0)
			{
				SetStatusInfo("Please select blocks or poly lines to explode first", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int nExploded = 0;
			for (int i = 0; i < alSelected.Count; i++)
			{
				CGraph st = (CGraph)alSelected[i];
				int nCount = m_TheDoc.GraphsAL.Count;

				if (st.ExplodeObject(this))
				{
					// A block adds its members without undo steps of their own.
					if (st is CBlock)
					{
						for (int j = nCount; j < m_TheDoc.GraphsAL.Count; j++)
							AddUNDO(m_TheDoc.GraphsAL[j]);
					}
				}
				else if (st is CPolyLine && st.PointsAL.Count > 1)
				{
					ArrayList al = (ArrayList)st.PointsAL.Clone();
					// A closed poly line also gets the segment back to its first node.
					if (st.GetClose() && (PointF)al[0] != (PointF)al[al.Count - 1])
						al.Add(al[0]);
					Convert2Lines(new Hashtable(), al);
				}
				else
					continue;

				Region r = st.GetRegion(this, true);
				st.IsSelected = false;
				st.ActionType = ACTION_TYPE.DELETED;
				AddUNDO(st);
				m_TheDoc.GraphsAL.Remove(st);
				if (r != null)
					Invalidate(r);
				nExploded++;
			}

			_ClearSelection();
			m_TheDoc.isDirty = true;
			Update();

			if (nExploded == 0)
				SetStatusInfo("Only blocks and poly lines can be exploded", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				SetStatusInfo("Done of Explode: " + nExploded + " object(s)");
		}

		/// <summary>
		/// 編輯鏡像
		/// </summary>
		private void menuItemEditMirror_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Mirror");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The mirrored objects take the place of the originals.
			m_bKeepOrigianal = false;
			this._ClearSelection();
			this.resetCuttingLine();
			this.m_TheDoc.DrawType = DRAW_TYPE.MIRROR;

			SetStatusInfo("Please select a line segment as mirror axis");
		}

		/// <summary>
		/// 編輯鏡像複製
		/// </summary>
		private void menuItemEditMirrorCopy_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Mirror Copy");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The originals stay and a mirrored copy of each is added.
			m_bKeepOrigianal = true;
			this._ClearSelection();
			this.resetCuttingLine();
			this.m_TheDoc.DrawType = DRAW_TYPE.MIRROR;

			SetStatusInfo("Please select a line segment as mirror axis");
		}

		/// <summary>
		/// 編輯偏移
		/// </summary>
		private void menuItemEditLineOffset_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Line Offset");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The first click selects the object to offset, so nothing may be selected before.
			this._ClearSelection();
			this.m_TheDoc.DrawType = DRAW_TYPE.OFFSET;

			SetStatusInfo("Please select a line segment, then click the side to offset it to (distance " + m_TheDoc.OFFSET_DISTANCE + ")");
		}

		/// <summary>
		/// 編輯接合
		/// </summary>
		private void menuItemEditJoin_Click(object sender, System.EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Lines Join");

			if (this.m_TheDoc.GraphsAL.Count < 2)
			{
				SetStatusInfo("Lines Join needs at least 2 graphic objects", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this._ClearSelection();
			m_alJoin.Clear();
			this.m_TheDoc.DrawType = DRAW_TYPE.JOIN;

			SetStatusInfo("Click near the joining end of the first object, then of the second");
		}
		#endregion


		#region DRAW Menu Implementation
		//case WM.ID_DRAW_PEN_COLOR:
		private void menuItemDrawPenColor_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Pen Color");

			ColorDialog dlg = new ColorDialog();
			dlg.Color = m_TheDoc.PenColor;
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				SetStatusInfo("Action canceled");
				return;
			}

			// The objects drawn from now on take the document's pen.
			m_TheDoc.PenColor = dlg.Color;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Pen color: " + dlg.Color.Name);
		}

		//case WM.ID_DRAW_PEN_THINK_1 ... WM.ID_DRAW_PEN_THINK_10:
		private void menuItemDrawPenThink_Click(object sender, EventArgs e)
		{
			// The ten items share this handler; each item's caption is its width.
			MenuItem item = (MenuItem)sender;
			for (int i = 0; i < menuItemDrawPenThink.MenuItems.Count; i++)
				menuItemDrawPenThink.MenuItems[i].Checked = false;
			item.Checked = true;

			m_TheDoc.PenWidth = float.Parse(item.Text);
			m_TheDoc.ReplacePen();

			SetStatusInfo("Pen think: " + item.Text);
		}

		//case WM.ID_DRAW_PEN_THINK_OTHER:
		private void menuItemDrawPenThinkOther_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Pen Think Other");

			Form dlg = new Form();
			NumBoxLib.NumBox textBoxThink = new NumBoxLib.NumBox();
			Button btnOK = new Button();
			Button btnCancel = new Button();
			textBoxThink.Location = new Point(8, 8);
			textBoxThink.Size = new Size(126, 20);
			textBoxThink.Text = m_TheDoc.PenWidth.ToString();
			btnOK.DialogResult = DialogResult.OK;
			btnOK.FlatStyle = FlatStyle.System;
			btnOK.Location = new Point(8, 36);
			btnOK.Size = new Size(61, 23);
			btnOK.Text = "&OK";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.FlatStyle = FlatStyle.System;
			btnCancel.Location = new Point(73, 36);
			btnCancel.Size = new Size(61, 23);
			btnCancel.Text = "&Cancel";
			dlg.AcceptButton = btnOK;
			dlg.CancelButton = btnCancel;
			dlg.ClientSize = new Size(142, 67);
			dlg.Controls.AddRange(new Control[] { textBoxThink, btnOK, btnCancel });
			dlg.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			dlg.ShowInTaskbar = false;
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.Text = "Pen Think";

			DialogResult result = dlg.ShowDialog();
			string strThink = textBoxThink.Text;
			dlg.Dispose();
			if (result != DialogResult.OK)
			{
				SetStatusInfo("Action canceled");
				return;
			}

			float fThink;
			if (!float.TryParse(strThink, out fThink) || fThink <= 0)
			{
				SetStatusInfo("Value \"" + strThink + "\" is not valide", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			for (int i = 0; i < menuItemDrawPenThink.MenuItems.Count; i++)
				menuItemDrawPenThink.MenuItems[i].Checked = false;
			menuItemDrawPenThinkOther.Checked = true;

			m_TheDoc.PenWidth = fThink;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Pen think: " + fThink);
		}

		//case WM.ID_DRAW_LINE_TYPE_SOLID:
		private void menuItemDrawLineTypeSolid_Click(object sender, EventArgs e)
		{
			menuItemDrawLineTypeSolid.Checked = true;
			menuItemDrawLineTypeDoted.Checked = menuItemDrawLineTypeDashed.Checked = false;

			m_TheDoc.PenDash = DashStyle.Solid;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Line type: Solid");
		}

		//case WM.ID_DRAW_LINE_TYPE_DOTED:
		private void menuItemDrawLineTypeDoted_Click(object sender, EventArgs e)
		{
			menuItemDrawLineTypeDoted.Checked = true;
			menuItemDrawLineTypeSolid.Checked = menuItemDrawLineTypeDashed.Checked = false;

			m_TheDoc.PenDash = DashStyle.Dot;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Line type: Doted");
		}

		//case WM.ID_DRAW_LINE_TYPE_DASHED:
		private void menuItemDrawLineTypeDashed_Click(object sender, EventArgs e)
		{
			menuItemDrawLineTypeDashed.Checked = true;
			menuItemDrawLineTypeSolid.Checked = menuItemDrawLineTypeDoted.Checked = false;

			m_TheDoc.PenDash = DashStyle.Dash;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Line type: Dashed");
		}

		//case WM.ID_DRAW_DRAW_TYPE_LINE:
		private void menuItemDrawDrawTypeLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.LINE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Line: Click the begin point and the end point to draw a line");
		}

		//case WM.ID_DRAW_DRAW_TYPE_POLYLINE:
		private void menuItemDrawDrawTypePolyLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.POLY_LINE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Poly Line: Click the nodes of the poly line, double click to end it");
		}

		//case WM.ID_DRAW_DRAW_TYPE_WIPEOUT:
		private void menuItemDrawDrawTypeWipeout_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.WIPEOUT;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Closed Poly Line: Click the nodes of the closed poly line, double click to end it");
		}

		//case WM.ID_DRAW_DRAW_TYPE_POLYGON:
		private void menuItemDrawPolygon_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			// The dialog's button chooses the polygon tool (by center, rectangle or point and
			// radius); a cancelled dialog leaves no tool running.
			m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
			m_TheDoc.ReplacePen();

			CreatePolygon(Utilities.EmptyPointF);
		}

		//case WM.ID_DRAW_DRAW_TYPE_MULTILINE:
		private void menuItemDrawDrawTypeMultiLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.MULTI_LINE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Multi Line: Click the nodes of the multi line (distance " + m_TheDoc.MULTI_LINE_DISTANCE + "), double click to end it");
		}

		//case WM.ID_DRAW_DRAW_TYPE_FREEHAND_LINE:
		private void menuItemDrawDrawTypeFreeHandLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.FREE_HAND_DRAW;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Free Hand Line: Press and drag the mouse to draw");
		}

		//case WM.ID_DRAW_DRAW_TYPE_POLYCLOUD:
		private void menuItemDrawTypePolyCloud_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.POLY_CLOUD;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Poly Cloud: Click the begin point and the end point of the cloud");
		}

		//case WM.ID_DRAW_DRAW_TYPE_ARCH:
		private void menuItemDrawDrawTypeArch_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.DRAW_ARCH;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Arch: Click the begin point and the end point of the arch");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CONSTRUCT_ARCH:
		private void menuItemDrawDrawTypeConstructArch_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Construct Arch");
			m_TheDoc.DrawType = DRAW_TYPE.CONSTRUCT_ARCH;
			m_TheDoc.ReplacePen();

			ConstructArch(Utilities.EmptyPointF);
		}

		//case WM.ID_DRAW_DRAW_TYPE_CURVE:
		private void menuItemDrawDrawTypeCurve_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_CurrentGraph = null;
			m_TheDoc.DrawType = DRAW_TYPE.CURVE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Curve: Click the nodes of the curve, then choose Enter from the right-click menu");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CIRCLE_FREEHAND:
		private void menuItemDrawDrawTypeCircleByFreeHand_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.CIRCLE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Circle: Click two corners of the circle's square");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CIRCLE_RECTANGLE:
		private void menuItemDrawDrawTypeCircleByRectangle_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Circle by Rectangle");
			m_TheDoc.DrawType = DRAW_TYPE.CIRCLE;

			DlgCircleEllipse(Utilities.EmptyPoint, 0);

			SetStatusInfo("Done of drawing a circle");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CONSTRUCTION_LINE:
		private void menuItemDrawTypeConstructionLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.CONSTRUCTION_LINE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Construction Line: Click two points the construction line goes through");
		}

		//case WM.ID_DRAW_DRAW_TYPE_RAY:
		private void menuItemDrawTypeRay_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.RAY;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Ray: Click the begin point and a point of the ray's direction");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CAPLINE:
		private void menuItemDrawTypeCapLine_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			m_FirstPoint = Utilities.EmptyPoint;
			m_LastPoint  = Utilities.EmptyPoint;
			m_TheDoc.DrawType = DRAW_TYPE.CAP_LINE;
			m_TheDoc.ReplacePen();

			SetStatusInfo("Cap Line: Click the begin point and the end point to draw a cap line");
		}

		//case WM.ID_DRAW_DRAW_TYPE_CAPLINE_DEFINITION:
		private void menuItemDrawTypeCapLineDefinition_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Cap Line Definition");

			DlgLineCapDefinition dlg = new DlgLineCapDefinition();
			DialogResult result = dlg.ShowDialog();
			// "Drawing" keeps the caps and starts drawing cap lines at once.
			if (result == DialogResult.Yes)
				menuItemDrawTypeCapLine_Click(menuItemDrawTypeCapLine, e);
			else if (result == DialogResult.OK)
				SetStatusInfo("Cap line definition is set");
			else
				SetStatusInfo("Action canceled");
		}

		//case WM.ID_DRAW_HATCH:
		private void menuItemDrawHatch_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Create Hatch");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A hatch is made as the last hatch definition says; without one it is asked first.
			Hashtable ht = DlgHatchTypeSelection.GetData();
			if (!ht.Contains("PICK_OBJ"))
			{
				menuItemDrawHatchDefinition_Click(sender, e);
				return;
			}

			m_TheDoc.DrawType = DRAW_TYPE.HATCH;
			if ((bool)ht["PICK_OBJ"])
				SetStatusInfo("Create Hatch: Click a closed object to hatch");
			else
				SetStatusInfo("Create Hatch: Click a point inside the area to hatch");
		}

		//case WM.ID_DRAW_HATCH_DEFINITION:
		private void menuItemDrawHatchDefinition_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Hatch Definition");

			DlgHatchTypeSelection dlg = new DlgHatchTypeSelection();
			DialogResult result = dlg.ShowDialog();
			// "Create Hatch" keeps the definition and starts hatching at once.
			if (result == DialogResult.Yes)
				menuItemDrawHatch_Click(menuItemDrawHatch, e);
			else if (result == DialogResult.OK)
				SetStatusInfo("Hatch definition is set");
			else
				SetStatusInfo("Action canceled");
		}

		//case WM.ID_DRAW_INSERT_IMAGE:
		private void menuIteDrawmInsertImage_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Insert Image");

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff|All Files (*.*)|*.*";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				SetStatusInfo("Action canceled");
				return;
			}

			// The image is copied, so the file is not kept open by the drawing.
			Bitmap bmp;
			using (Image img = Image.FromFile(dlg.FileName))
			{
				bmp = new Bitmap(img);
			}

			// The image, in its own size, is held in m_CurrentGraph until a click places it (the
			// IMAGE branch of _MouseDown), as a pasted image is.
			m_TheDoc.DrawType = DRAW_TYPE.IMAGE;
			Hashtable htPara = new Hashtable();
			htPara["TYPE"] = typeof(CImage);
			htPara["IMAGE"] = bmp;
			htPara["IMAGE_WIDTH"] = (float)bmp.Width;
			htPara["IMAGE_HEIGHT"] = (float)bmp.Height;
			m_CurrentGraph = m_TheDoc.NewGraph(htPara);

			SetStatusInfo("Click a screen point to place image \"" + dlg.FileName + "\"");
		}

		//case WM.ID_DRAW_EXPORT_IMAGE:
		private void menuItemExportImage_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Export Image");

			BitmapDraw dib = new BitmapDraw();
			Bitmap bmp = dib.CreateBitmap(m_TheDoc.GraphsAL);
			if (bmp == null)
			{
				string strT = "There is no image found";
				MainForm.SpeakUp(strT);
				SetStatusInfo(strT);
				return;
			}

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "PNG Files (*.png)|*.png|Bitmap Files (*.bmp)|*.bmp|JPEG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif";
			dlg.DefaultExt = ".png";
			dlg.FileName = "SelvaTix1.png";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				bmp.Dispose();
				SetStatusInfo("Action canceled");
				return;
			}

			// The snapshot is transparent; it is laid on white paper so every format shows it.
			Bitmap bmpPaper = new Bitmap(bmp.Width, bmp.Height);
			using (Graphics g = Graphics.FromImage(bmpPaper))
			{
				g.Clear(Color.White);
				g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
			}
			ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif };
			bmpPaper.Save(dlg.FileName, formats[dlg.FilterIndex - 1]);
			bmpPaper.Dispose();
			bmp.Dispose();

			SetStatusInfo("The drawing is exported to \"" + dlg.FileName + "\"");
		}

		//case WM.ID_DRAW_GRADIENT_HATCH:
		private void menuItemDrawGradientHatch_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Create Gradient Hatch");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A gradient hatch is made as the last definition says; without one it is asked first.
			Hashtable ht = Gradient.DlgGradientHatch.GetData();
			if (!ht.Contains("PICK_OBJ"))
			{
				menuItemDrawGradientHatchDefinition_Click(sender, e);
				return;
			}

			m_TheDoc.DrawType = DRAW_TYPE.GRADIENT_HATCH;
			if ((bool)ht["PICK_OBJ"])
				SetStatusInfo("Create Gradient Hatch: Click a closed object to hatch");
			else
				SetStatusInfo("Create Gradient Hatch: Click a point inside the area to hatch");
		}

		//case WM.ID_DRAW_GRADIENT_HATCH_DEFINITION:
		private void menuItemDrawGradientHatchDefinition_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Gradient Hatch Definition");

			Gradient.DlgGradientHatch dlg = new Gradient.DlgGradientHatch();
			DialogResult result = dlg.ShowDialog();
			// "Create Hatch" keeps the definition and starts hatching at once.
			if (result == DialogResult.Yes)
				menuItemDrawGradientHatch_Click(menuItemDrawGradientHatch, e);
			else if (result == DialogResult.OK)
				SetStatusInfo("Gradient hatch definition is set");
			else
				SetStatusInfo("Action canceled");
		}
		#endregion


		#region DIMENSION Menu Implementation
		//case WM.ID_DIMENSION_LINEAR:
		private void menuItemDimensionLinear_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Linear Dimension");

			// Choosing the item again after picking the points makes the dimension.
			if (m_TheDoc.DrawType == DRAW_TYPE.DIM_LINEAR && m_alPointSelSignList.Count > 1)
			{
				CreateLinearDim();
				return;
			}

			_ClearSelection();
			m_TheDoc.DrawType = DRAW_TYPE.DIM_LINEAR;

			SetStatusInfo("Linear Dimension: Click the points to dimension, then choose Linear again");
		}

		//case WM.ID_DIMENSION_ALIGNED:
		private void menuItemDimensionAligned_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Aligned Dimension");

			// Choosing the item again after picking the points makes the dimension.
			if (m_TheDoc.DrawType == DRAW_TYPE.DIM_ALIGNED && m_alPointSelSignList.Count > 1)
			{
				CreateLinearDim();
				return;
			}

			_ClearSelection();
			m_TheDoc.DrawType = DRAW_TYPE.DIM_ALIGNED;

			SetStatusInfo("Aligned Dimension: Click the points to dimension, then choose Aligned again");
		}

		//case WM.ID_DIMENSION_ORDINATE:
		private void menuItemDimensionOrdinate_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_RADIUS:
		private void menuItemDimensionRadius_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Radius Dimension");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			_ClearSelection();
			m_TheDoc.DrawType = DRAW_TYPE.DIM_POLAR_RADIUS;

			SetStatusInfo("Radius Dimension: Click a circle or an arch");
		}

		//case WM.ID_DIMENSION_DIAMETER:
		private void menuItemDimensionDiameter_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Diameter Dimension");

			if (this.m_TheDoc.GraphsAL.Count < 1)
			{
				SetStatusInfo("No graphic object existed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			_ClearSelection();
			m_TheDoc.DrawType = DRAW_TYPE.DIM_POLAR_DIAMETER;

			SetStatusInfo("Diameter Dimension: Click a circle or an arch");
		}

		//case WM.ID_DIMENSION_ANGULAR:
		private void menuItemDimensionAngular_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Angular Dimension");

			if (this.m_TheDoc.GraphsAL.Count < 2)
			{
				SetStatusInfo("Angular dimension needs at least 2 straight line segments", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			_ClearSelection();
			this.resetCuttingLine();
			m_TheDoc.DrawType = DRAW_TYPE.DIM_ANGULAR;

			SetStatusInfo("Please select first of total 2 non-parallel line segments");
		}

		//case WM.ID_DIMENSION_QUICK:
		private void menuItemDimensionQuick_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_BASELINE:
		private void menuItemDimensionBaseLine_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_CONTINUE:
		private void menuItemDimensionContinue_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_QUICK_LEADER:
		private void menuItemDimensionQuickLeader_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_TOLERANCE:
		private void menuItemDimensionTolerance_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_CENTER_MARK:
		private void menuItemDimensionCenterMark_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_EDIT:
		private void menuItemDimensionDimensionEdit_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_TEXT_EDIT:
		private void menuItemDimensionDimensionTextEdit_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_UPDATE:
		private void menuItemDimensionDimensionUpdate_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Will be available next version", "SelvaTix");
		}

		//case WM.ID_DIMENSION_STYLE:
		private void menuItemDimensionDimensionStyle_Click(object sender, EventArgs e)
		{
			m_objLastCommand = sender;
			SetStatusInfo("Dimension Style");

			DlgDimensionDefinition dlg = new DlgDimensionDefinition();
			if (dlg.ShowDialog() == DialogResult.OK)
				SetStatusInfo("The dimensions drawn from now on take the new style");
			else
				SetStatusInfo("Action canceled");
		}
		#endregion


		#region INFO Menu Item
		//case WM.ID_INFO_LAYER_MANAGER:
		private void menuItemInfoLayerManager_Click(object sender, EventArgs e)
		{
			SetStatusInfo("Layer Manager");

			LayerManager layerManager = MainForm.m_MainFoorm.GetLayerManager();
			if (layerManager.DockPanel != null)
				layerManager.Show(layerManager.DockPanel);
			else
				layerManager.Show();
			layerManager.Activate();
		}
		#endregion


		#region Create objects
		/// <summary>
		/// Hatch at a screen point (page coordinates), as the hatch definition
		/// (DlgHatchTypeSelection) says.
		/// </summary>
		private void CreateHatch(Point pt)
		{
			Hashtable ht = (Hashtable)DlgHatchTypeSelection.GetData().Clone();
			if (!ht.Contains("PICK_OBJ"))
				return;

			// The definition's tab chooses the kind of hatch, as CHatch.EditObject maps it.
			int nIdx = (int)ht["TAB_INDEX"];
			if (nIdx == 0)
			{
				ht["TYPE"] = typeof(CImageHatch);
				if ((bool)ht["SYS_HATCH_MODIFIED"])
					Utilities.GetDynamicHatch(this, ref ht);
			}
			else if (nIdx == 1)
				ht["TYPE"] = typeof(CStandardHatch);
			else if (nIdx == 2)
				ht["TYPE"] = typeof(CColorHatch);
			else if (nIdx == 3)
				ht["TYPE"] = typeof(CImageHatch);
			else
				return;

			_CreateHatchObject(pt, ht);
		}

		/// <summary>
		/// Gradient hatch at a screen point (page coordinates), as the gradient hatch definition
		/// (Gradient.DlgGradientHatch) says.
		/// </summary>
		private void CreateGradientHatch(Point pt)
		{
			Hashtable ht = (Hashtable)Gradient.DlgGradientHatch.GetData().Clone();
			if (!ht.Contains("PICK_OBJ"))
				return;

			ht["TYPE"] = typeof(CGradientColorHatch);

			_CreateHatchObject(pt, ht);
		}

		/// <summary>
		/// Finds the hatch's border at pt and adds the hatch that ht describes. With PICK_OBJ the
		/// clicked object is the border; otherwise the smallest object around the point is, and the
		/// objects inside it that do not hold the point are its islands. EREASE_BOUNDER removes the
		/// border object afterwards.
		/// </summary>
		private void _CreateHatchObject(Point pt, Hashtable ht)
		{
			bool bPickObject = (bool)ht["PICK_OBJ"];
			PointF[] ptfs = { pt };
			Page2WorldPointF(ref ptfs);
			PointF ptWorld = ptfs[0];

			CGraph stBorder = null;
			PointF[] pfBorder = null;
			HATCH_TYPE htBorder = HATCH_TYPE.POLYGON;
			long lArea = long.MaxValue;
			for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
			{
				CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
				HATCH_TYPE htType = HATCH_TYPE.POLYGON;
				PointF[] pfs = _GetHatchBorderNodes(st, ref htType);
				if (pfs == null)
					continue;

				bool bHit;
				if (bPickObject)
					bHit = st.IsPointIn(this, pt);
				else
				{
					using (GraphicsPath gp = new GraphicsPath())
					{
						gp.AddPolygon(pfs);
						bHit = gp.IsVisible(ptWorld);
					}
				}

				// Of nested borders the innermost wins.
				long lStArea = (long)st.BoundingRect.Width * st.BoundingRect.Height;
				if (bHit && lStArea < lArea)
				{
					stBorder = st;
					pfBorder = pfs;
					htBorder = htType;
					lArea = lStArea;
				}
			}

			if (stBorder == null)
			{
				SetStatusInfo("No closed object found to hatch there");
				return;
			}

			ht["OUTER_HATCH_TYPE"] = htBorder;
			ht["OUTER_HATCH_NODES"] = pfBorder;
			m_CurrentGraph = m_TheDoc.NewGraph(ht);

			if (!bPickObject)
			{
				for (int i = 0; i < m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st = (CGraph)m_TheDoc.GraphsAL[i];
					if (st == stBorder || !stBorder.BoundingRect.Contains(st.BoundingRect))
						continue;
					HATCH_TYPE htType = HATCH_TYPE.POLYGON;
					PointF[] pfs = _GetHatchBorderNodes(st, ref htType);
					if (pfs == null)
						continue;
					using (GraphicsPath gp = new GraphicsPath())
					{
						gp.AddPolygon(pfs);
						if (gp.IsVisible(ptWorld))
							continue;
					}
					m_CurrentGraph.AddHatchInnerBorderType(htType, pfs);
				}
			}

			m_CurrentGraph.UpdateBorder(this);
			m_CurrentGraph.DrawGraph(this);
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);
			AddUNDO(m_CurrentGraph);
			FlashObject(m_CurrentGraph);

			if ((bool)ht["EREASE_BOUNDER"])
			{
				Region r = stBorder.GetRegion(this, true);
				stBorder.ActionType = ACTION_TYPE.DELETED;
				AddUNDO(stBorder);
				m_TheDoc.GraphsAL.Remove(stBorder);
				if (r != null)
					Invalidate(r);
			}

			m_TheDoc.isDirty = true;
			SetStatusInfo("Hatch is created");
		}

		/// <summary>
		/// The nodes (world coordinates) an object gives a hatch as its border, or null when the
		/// object cannot be one. A cloud keeps its nodes; any other shape gives its outline.
		/// </summary>
		private PointF[] _GetHatchBorderNodes(CGraph st, ref HATCH_TYPE htType)
		{
			if (st is CHatch || st is CMetrix || st is CDimension || st is CBlock || st is CTable ||
				"SELVATIX-CANVAS-PAPER-DRAWING-FRAME".Equals(st.ObjectName))
				return null;

			if (st is CPolyCloud)
			{
				htType = HATCH_TYPE.POLY_CLOUD;
				return st.PointsAL.Count < 3 ? null : Utilities.ConvertAL2Array(st.PointsAL);
			}

			htType = HATCH_TYPE.POLYGON;
			GraphicsPath gp = st.GetGraphicsPath(null, false, 0);
			if (gp == null)
				return null;
			gp.Flatten();
			PointF[] pfs = gp.PointCount < 3 ? null : gp.PathPoints;
			gp.Dispose();
			return pfs;
		}

		/// <summary>
		/// Radius (or diameter) dimension of a circle or of an arch; a circle gives its circle by its
		/// square bounding rectangle, an arch by the rectangle of its whole circle.
		/// </summary>
		private void CreatePolarDim(CGraph gObj, bool bIsCircle, bool bIsDiameter)
		{
			Rectangle rect = bIsCircle ? gObj.BoundingRect : Rectangle.Round(((CArch)gObj).m_rectBoundRectangle);
			float fRadius = rect.Width / 2f;
			if (fRadius <= 0)
				return;

			Hashtable ht = (Hashtable)DlgDimensionDefinition.GetData().Clone();
			ht["TYPE"] = typeof(CDimPolar);
			ht["RECTANGLE"] = rect;
			ht["POLAR_RADIUS"] = !bIsDiameter;
			ht["POLAR_CENTER_POINT"] = Utilities.CenterOfRectangle(rect);
			ht["POLAR_RADIUS_LENGTH"] = fRadius;
			// The value is shown in the drawing unit; a diameter doubles it when drawn.
			ht["DIM_VALUE"] = (float)Math.Round(fRadius / GetUnit(), 2);
			// An arch's dimension points at the middle of the arch.
			if (!bIsCircle)
			{
				ht["BEGIN_ANGLE"] = ((CArch)gObj).BeginAngle;
				ht["SWEEP_ANGLE"] = ((CArch)gObj).SweepAngle;
			}
			CreateNewGraph(ht, null);

			SetStatusInfo((bIsDiameter ? "Diameter" : "Radius") + " dimension created");
		}

		/// <summary>
		/// Angular dimension between two line segments (world coordinates), drawn as an arc of
		/// fRadius around the point where the lines cross, over the smaller angle between them.
		/// </summary>
		private void CreateAngularDim(PointF pt11, PointF pt12, PointF pt21, PointF pt22, float fRadius)
		{
			float a1 = pt12.Y - pt11.Y, b1 = pt11.X - pt12.X, c1 = a1 * pt11.X + b1 * pt11.Y;
			float a2 = pt22.Y - pt21.Y, b2 = pt21.X - pt22.X, c2 = a2 * pt21.X + b2 * pt21.Y;
			float fDet = a1 * b2 - a2 * b1;
			if (fDet == 0)
			{
				SetStatusInfo("The two line segments are parallel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			PointF ptCenter = new PointF((b2 * c1 - b1 * c2) / fDet, (a1 * c2 - a2 * c1) / fDet);

			// Each side runs from the crossing point to the farther end of its segment.
			PointF ptSide1 = Utilities.DistanceOfTwoPoints(ptCenter, pt11, false) > Utilities.DistanceOfTwoPoints(ptCenter, pt12, false) ? pt11 : pt12;
			PointF ptSide2 = Utilities.DistanceOfTwoPoints(ptCenter, pt21, false) > Utilities.DistanceOfTwoPoints(ptCenter, pt22, false) ? pt21 : pt22;
			float fBeginAngle = (float)Utilities.AngleOfPoints2(ptCenter, ptSide1);
			float fEndAngle = (float)Utilities.AngleOfPoints2(ptCenter, ptSide2);
			float fSweepAngle = fEndAngle - fBeginAngle;
			if (fSweepAngle > 180)
				fSweepAngle -= 360;
			else if (fSweepAngle < -180)
				fSweepAngle += 360;
			// The arc always runs forward from its begin angle.
			if (fSweepAngle < 0)
			{
				fBeginAngle = fEndAngle;
				fSweepAngle = -fSweepAngle;
			}

			Hashtable ht = (Hashtable)DlgDimensionDefinition.GetData().Clone();
			ht["TYPE"] = typeof(CDimAngular);
			ht["BEGIN_ANGLE"] = fBeginAngle;
			ht["SWEEP_ANGLE"] = fSweepAngle;
			ht["END_ANGLE"] = fBeginAngle + fSweepAngle;
			ht["RADIUS"] = fRadius;
			ht["CENTER"] = ptCenter;
			ht["DIM_VALUE"] = fSweepAngle;
			CreateNewGraph(ht, null);
		}

		/// <summary>
		/// Linear dimension of the points picked with the Linear or the Aligned tool. Linear
		/// measures horizontally or vertically, along the points' longer extent; Aligned asks its
		/// angle (DlgRandomDimAngle). The points are laid onto the dimension line through the
		/// first point, in order along it.
		/// </summary>
		private void CreateLinearDim()
		{
			ArrayList al = (ArrayList)m_alPointSelSignList.Clone();
			Point pt0 = (Point)al[0];

			double dAngle;
			if (m_TheDoc.DrawType == DRAW_TYPE.DIM_ALIGNED)
			{
				DlgRandomDimAngle dlg = new DlgRandomDimAngle(al);
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					SetStatusInfo("Action canceled");
					return;
				}
				dAngle = dlg.getReturnData();
			}
			else
			{
				int nMinX = pt0.X, nMaxX = pt0.X, nMinY = pt0.Y, nMaxY = pt0.Y;
				foreach (Point pt in al)
				{
					nMinX = Math.Min(nMinX, pt.X);
					nMaxX = Math.Max(nMaxX, pt.X);
					nMinY = Math.Min(nMinY, pt.Y);
					nMaxY = Math.Max(nMaxY, pt.Y);
				}
				dAngle = (nMaxX - nMinX >= nMaxY - nMinY) ? 0 : 90;
			}

			float fCos = (float)Math.Cos(dAngle * Math.PI / 180);
			float fSin = (float)Math.Sin(dAngle * Math.PI / 180);
			SortedList slPoints = new SortedList();
			foreach (Point pt in al)
			{
				float fPos = (pt.X - pt0.X) * fCos + (pt.Y - pt0.Y) * fSin;
				if (!slPoints.ContainsKey(fPos))
					slPoints.Add(fPos, new PointF(pt0.X + fPos * fCos, pt0.Y + fPos * fSin));
			}
			if (slPoints.Count < 2)
			{
				SetStatusInfo("The points give no length to dimension", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Hashtable ht = (Hashtable)DlgDimensionDefinition.GetData().Clone();
			ht["TYPE"] = typeof(CDimLinears);
			ht["PATH_POINTS"] = new ArrayList(slPoints.GetValueList());
			ht["DIM_ANGLE"] = (float)dAngle;
			CreateNewGraph(ht, null);

			// The picked points' marks go; the tool stays for the next dimension.
			_ClearSelection();
			SetStatusInfo("Linear dimension created");
		}

		/// <summary>
		/// Polygon in a square dragged on the screen (DlgPolygon's "Rectangle >"): the first click
		/// gives one corner, the second the other; a circumscribed polygon takes the square's longer
		/// side, an inscribed one its shorter.
		/// </summary>
		private void CreatePolygonWithRectangle(ref Point ptFirst, Point pt)
		{
			Hashtable ht;
			using (DlgPolygon dlg = new DlgPolygon(Utilities.EmptyPointF))
			{
				ht = (Hashtable)dlg.getData().Clone();
			}
			ht["TYPE"] = typeof(CPolygon);

			if (ptFirst == Utilities.EmptyPoint)
			{
				// The polygon that the mouse moves show until the second click.
				ptFirst = pt;
				ht["X"] = pt.X.ToString();
				ht["Y"] = pt.Y.ToString();
				ht["RADIUS"] = "0";
				m_CurrentGraph = m_TheDoc.NewGraph(ht);
				SetStatusInfo("Click the opposite corner of the polygon's square");
				return;
			}

			int nWidth = Math.Abs(pt.X - ptFirst.X);
			int nHeight = Math.Abs(pt.Y - ptFirst.Y);
			int nSide = (bool)ht["IS_CIRCUM"] ? Math.Max(nWidth, nHeight) : Math.Min(nWidth, nHeight);
			if (nSide == 0)
				return;

			ht["X"] = (Math.Min(pt.X, ptFirst.X) + nSide / 2f).ToString();
			ht["Y"] = (Math.Min(pt.Y, ptFirst.Y) + nSide / 2f).ToString();
			ht["RADIUS"] = (nSide / 2f).ToString();
			if (m_CurrentGraph != null)
				m_CurrentGraph.RefreshObj(this);
			ptFirst = Utilities.EmptyPoint;

			_AddPolygon(ht);
		}

		/// <summary>
		/// Polygon by its center and a vertex (DlgPolygon's "Point + Radius >"): the first click
		/// gives the center, the second the radius and the first vertex.
		/// </summary>
		private void CreatePolygonWithPointRadius(ref Point ptFirst, Point pt)
		{
			Hashtable ht;
			using (DlgPolygon dlg = new DlgPolygon(Utilities.EmptyPointF))
			{
				ht = (Hashtable)dlg.getData().Clone();
			}
			ht["TYPE"] = typeof(CPolygon);

			if (ptFirst == Utilities.EmptyPoint)
			{
				// The polygon that the mouse moves show until the second click.
				ptFirst = pt;
				ht["X"] = pt.X.ToString();
				ht["Y"] = pt.Y.ToString();
				ht["RADIUS"] = "0";
				m_CurrentGraph = m_TheDoc.NewGraph(ht);
				SetStatusInfo("Click the first vertex of the polygon");
				return;
			}

			if (pt == ptFirst)
				return;

			float fRadius = (float)Utilities.DistanceOfTwoPoints(ptFirst, pt, false);
			float fBeginAngle = (float)Utilities.AngleOfPoints2(ptFirst, pt);
			ht["X"] = ptFirst.X.ToString();
			ht["Y"] = ptFirst.Y.ToString();
			ht["RADIUS"] = fRadius.ToString();
			// The vertices count their angle negated, as DlgPolygon's begin angle is.
			ht["BEGIN_ANGLE"] = (-fBeginAngle).ToString();
			if (m_CurrentGraph != null)
				m_CurrentGraph.RefreshObj(this);
			ptFirst = Utilities.EmptyPoint;

			_AddPolygon(ht);
		}

		/// <summary>
		/// Adds the polygon that ht (DlgPolygon's data, in world units) describes: a CPolygon, or
		/// with "Explode To" a closed poly line or its lines, as CreatePolygon does.
		/// </summary>
		private void _AddPolygon(Hashtable ht)
		{
			if ((bool)ht["POLYLINE_ABLE"])
			{
				if (!(bool)ht["IS_POLYLINE"])
				{
					Convert2Lines(ht, null);
					return;
				}
				m_TheDoc.DrawType = DRAW_TYPE.POLY_LINE;
				ht["TYPE"] = typeof(CPolyLine);
				ht["IS_CLOSED"] = true;
				m_CurrentGraph = m_TheDoc.NewGraph(ht);
				m_CurrentGraph.PointsAL = Utilities.CreatePolygonVertex(ht);
				m_CurrentGraph.UpdateBorder();
			}
			else
				m_CurrentGraph = m_TheDoc.NewGraph(ht);

			m_CurrentGraph.DrawGraph(this);
			FlashObject(m_CurrentGraph);
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);
			AddUNDO(m_CurrentGraph);
			SetStatusInfo("The polygon is created");
			setCursor(1);
			m_TheDoc.DrawType = DRAW_TYPE.STAND_BY;
		}
		#endregion
	}
}
