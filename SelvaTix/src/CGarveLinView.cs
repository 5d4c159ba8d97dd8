/*
 * Applies pen colour, pen width, dash style and font from the drawing toolbars to the selected
 * shapes of the document, and runs several shape edits inside a docked drawing view. The edits are
 * breaking a shape at a point, at a hot-spot node, or into pieces by length or angle; inserting a
 * node into a line or curve; placing a borderless text editor over a table cell or limited text;
 * converting shapes to another type or to single line segments; and moving selected shapes later
 * in the draw order. Every path works on the document's shape list m_TheDoc.GraphsAL and records
 * changes with AddUNDO. Before a shape is changed, a clone marked MODIFIED goes to undo, and each
 * new piece is recorded after it is added. Newly built shapes are left in m_CurrentGraph, which
 * later steps read back. Most edits end by returning the document to DRAW_TYPE.STAND_BY with the
 * arrow cursor.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Threading;
using Tools;
using WeifenLuo.WinFormsUI;
using System.Xml.Serialization;
using System.Text;


namespace SelvaTix
{
	public partial class CGarveLinView : WeifenLuo.WinFormsUI.DockContent, IWinForm
	{
		private const int			DELTA				= 2;
		private const uint			TICK_STEP			= 20u;  

		private MainMenu			mainMenu;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Screen
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemScreen;

		/// <summary>
		/// Screen refresh.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemRefreshScreen;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem1;

		/// <summary>
		/// Zoom
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoom;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem2;

		/// <summary>
		/// Zoom Real-Time
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomRealTime;

		/// <summary>
		/// Zoom Previous
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomPrevious;

		/// <summary>
		/// Zoom Window
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomWindow;

		/// <summary>
		/// Zoom Dynamic
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomDynamic;

		/// <summary>
		/// Zoom Scale
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomScale;

		/// <summary>
		/// Zoom Center
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomCenter;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem6;

		/// <summary>
		/// Zoom In
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomIn;

		/// <summary>
		/// Zoom Out
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomOut;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem7;

		/// <summary>
		/// Zoom All
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomAll;

		/// <summary>
		/// Zoom Extend
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemZoomExtend;

		/// <summary>
		/// Pan
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPan;

		/// <summary>
		/// Pan Real-Time
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanRealTime;

		/// <summary>
		/// Pan Point
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanPoint;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem8;

		/// <summary>
		/// Pan Left
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanLeft;

		/// <summary>
		/// Pan right
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanRight;

		/// <summary>
		/// Pan Up
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanUp;

		/// <summary>
		/// Pan Down
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemPanDown;

		/// <summary>
		/// Edit
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEdit;

		/// <summary>
		/// Undo
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditUnDo;

		/// <summary>
		/// Redo
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditReDo;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem9;

		/// <summary>
		/// Erase All
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditDeleteAll;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem10;

		/// <summary>
		/// Select
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditSelectObjects;

		/// <summary>
		/// Clear Select
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditClearSelection;

		/// <summary>
		/// Delete
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditDelete;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem12;

		/// <summary>
		/// Move
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditMove;

		/// <summary>
		/// Copy
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditCopy;

		/// <summary>
		/// Array Copy
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditArrayCopy;

		/// <summary>
		/// Rotate
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditRotate;

		/// <summary>
		/// Polar Copy
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditPolarCopy;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem11;

		/// <summary>
		/// Make Block
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditMakeBlock;

		/// <summary>
		/// Insert Block
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditInsertBlock;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem13;

		/// <summary>
		/// Scale
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditScale;

		/// <summary>
		/// Stretch
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditStretch;

		/// <summary>
		/// Lengthen
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditLengthen;

		/// <summary>
		/// Trim
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditTrim;

		/// <summary>
		/// Extend
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditExtend;

		/// <summary>
		/// Break
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditBreak;

		/// <summary>
		/// Chamfer
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditChamfer;

		/// <summary>
		/// Fillet
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditFillet;

		/// <summary>
		/// Explode
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditExplode;

		/// <summary>
		/// Mirror
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditMirror;

		/// <summary>
		/// Offset
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemEditLineOffset;

		/// <summary>
		/// Draw
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDraw;

		/// <summary>
		/// Line Type
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawLineType;

		/// <summary>
		/// Solid
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawLineTypeSolid;

		/// <summary>
		/// Points
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawLineTypeDoted;

		/// <summary>
		/// Dash Line
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawLineTypeDashed;

		/// <summary>
		/// Draw Type
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawType;

		/// <summary>
		/// Line
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeLine;

		/// <summary>
		/// Polylines
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypePolyLine;

		/// <summary>
		/// Arc
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeArch;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem15;

		/// <summary>
		/// Spline Curves
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeCurve;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem14;

		/// <summary>
		/// Circle By FreeHand
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeCircleByFreeHand;

		/// <summary>
		/// Circle By Rectangle
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeCircleByRectangle;

		/// <summary>
		/// Circle By Point & Radius
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeCircleByPointRD;

		/// <summary>
		/// Circle By 3 Points
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeCircleBy3Points;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem16;

		/// <summary>
		/// Ellipse By FreeHand
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeEllipseByFreeHand;

		/// <summary>
		/// Ellipse By Rectangle
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeEllipseByRectangle;

		/// <summary>
		/// Ellipse By Point & Radius
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeEllipseByPointRD;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem17;

		/// <summary>
		/// Rectangle
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeRectangle;

		/// <summary>
		/// Text
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeText;

		/// <summary>
		/// FreeHand Line
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawDrawTypeFreeHandLine;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem18;

		/// <summary>
		/// Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimension;

		/// <summary>
		/// Linear dimensions
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionLinear;

		/// <summary>
		/// Aligned Linear Distance
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionAligned;

		/// <summary>
		/// Vertical Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionOrdinate;

		/// <summary>
		/// Radius
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionRadius;

		/// <summary>
		/// Diameter
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionDiameter;

		/// <summary>
		/// Angular Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionAngular;

		/// <summary>
		/// Quick Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionQuick;

		/// <summary>
		/// Baseline Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionBaseLine;

		/// <summary>
		/// Sequence Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionContinue;

		/// <summary>
		/// Leader line
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionQuickLeader;

		/// <summary>
		/// Tolerance
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionTolerance;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem19;

		/// <summary>
		/// Center Mark
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionCenterMark;

		/// <summary>
		/// Edit Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionDimensionEdit;

		/// <summary>
		/// Edit Dimension Text
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionDimensionTextEdit;

		/// <summary>
		/// Update Dimension
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionDimensionUpdate;

		/// <summary>
		/// Dimension Type
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDimensionDimensionStyle;

		/// <summary>
		/// ----------------
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem20;

		/// <summary>
		/// Hatch
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawHatch;

		/// <summary>
		/// Hatch Type
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemDrawHatchDefinition;

		private MenuItem menuItemDrawPenColor;

		private MenuItem menuItemDrawPenThink;
		private MenuItem menuItemDrawPenThink1;
		private MenuItem menuItemDrawPenThink2;
		private MenuItem menuItemDrawPenThink3;
		private MenuItem menuItemDrawPenThink4;
		private MenuItem menuItemDrawPenThink5;
		private MenuItem menuItemDrawPenThink6;
		private MenuItem menuItemDrawPenThink7;
		private MenuItem menuItemDrawPenThink8;
		private MenuItem menuItemDrawPenThink9;
		private MenuItem menuItemDrawPenThink10;
		private MenuItem menuItemDrawPenThinkOther;

		private MainForm	m_MainForm;
		public Point	m_FirstPoint;
		public Point	m_LastPoint;
		public Point 	m_pRotateCenter;
		public Point	m_pMousePoint;
		/// <summary>
		/// Shape most recently built by a break or convert step; ConvertObject(ref ...) reads it
		/// back after CreateNewGraph, so it must be set by that call.
		/// </summary>
		public CGraph		m_CurrentGraph	= null;

		// 当前选择对象的插入点集合
		private ArrayList m_arSnapSetting = new ArrayList();

		private ContextMenu contextMenu1;
		private MenuItem menuItem3;
		private MenuItem menuItemDistance;
		private MenuItem menuItemArea;
		private MenuItem menuItemProperty;
		private MenuItem menuItemAngle;
		
		private MenuItem menuItemLength;
		
		private MenuItem menuItem4;
		private MenuItem menuItem5;
	
		public MenuItem menuIteDrawmInsertImage;
		private Label lblMousePos;
		private MenuItem menuItem21;
		public MenuItem menuItemDrawPoint;
		private MenuItem menuItemZoomOrigin;
		public MenuItem menuItemDrawDrawTypeMultiLine;

		public MenuItem menuItemDrawTypeConstructionLine;
		private MenuItem menuItemDrawTypeRay;
		private MenuItem menuItemDrawDrawTypeConstructArch;
		private MenuItem menuItem23;
		private Size		m_sAutoScrollMinSize;

		public MenuItem menuItemEditMirrorCopy;
		/// <summary>
		/// Borderless text-entry dialog placed over the text being edited; EditTableText builds a
		/// new one each time, while EditLimitedText reuses an existing one.
		/// </summary>
		private DlgGopher GO;
		private Region		m_regClear 							= null;
		private MenuItem menuItem22;
		private MenuItem menuItem24;
		public MenuItem menuItemBreakLength;
		public MenuItem menuItemBreakAngle;
		public MenuItem menuItemEditJoin;
		public MenuItem menuItemEditAddingNode;
		public MenuItem menuItemInfoObjectMatching;
		private MenuItem menuItem25;

		private MenuItem menuItemCopy2Clipboard;
		private MenuItem menuItemPasteFromClipboard;
		private MenuItem menuItemExportImage;
		
		private MenuItem menuItemDrawTypeCapLine;

		private MenuItem menuItemDrawTypeCapLineDefinition;
		public MenuItem menuItemDrawDrawTypeGradientText;
		public MenuItem menuItemDrawGradientHatch;
		public MenuItem menuItemDrawGradientHatchDefinition;

		private MenuItem menuItem26;
		public MenuItem menuItemDrawPolygon;

		private MenuItem menuItemDrawTypePolyCloud;
		private System.Windows.Forms.Timer m_tAutoSave;
		public MenuItem menuItemDrawDrawTypeWipeout;
		private MenuItem menuItem27;
		public MenuItem menuItemDrawGradientTable;

		public MenuItem menuItemDrawDrawTypeLimitedText;
		private MenuItem menuItemInfoLayerManager;
		private MenuItem menuItem28;
		private MenuItem menuItem29;
		private MenuItem menuItemShowCoordOrigin;
		private MenuItem menuItemSetCoordOrigin;


	
		/// <summary>
		/// 更新当前选择对象事件
		/// </summary>
		/// <param name="obj"></param>
		public void UpdateSelectedObject(object obj)
		{
			// The branch is chosen by the runtime type name of obj, so a subclass of SolidBrush or
			// Font matches no branch and changes nothing. Each branch changes only selected
			// shapes, collects their bounding rectangles and then clears the selection.
			string strType							= obj.GetType().FullName;

			// 重绘区域
			ArrayList alRects						= new ArrayList();

			// A string array is accepted but changes nothing.
			if (strType == "System.String[]")
			{
			}
			else if (strType == "System.Drawing.SolidBrush")
			{
				// Only this branch checks for a missing shape list; the other branches read
				// GraphsAL directly.
				if (m_TheDoc.GraphsAL == null)
				{
					return;
				}

				for (int i=0; i<m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st					= (CGraph)m_TheDoc.GraphsAL[i];

					if (!st.IsSelected)
					{
						continue;
					}

					// Polygons and closed curves keep their colour here.
					if (st.DrawType == DRAW_TYPE.POLYGON ||
						st.DrawType == DRAW_TYPE.CLOSED_CURVE)
					{
						continue;
					}

					// Text and other shapes are handled alike: an unselected clone goes to undo
					// before the colour changes, so undo restores the old colour.
					if (st.DrawType == DRAW_TYPE.TEXT)
					{
						st.ActionType					= ACTION_TYPE.MODIFIED;
						CGraph CloneObj					= (CGraph)st.Clone();
						CloneObj.IsSelected				= false;
						AddUNDO(CloneObj);

						st.SetPenColor(((SolidBrush)obj).Color);
					}
					else
					{
						st.ActionType					= ACTION_TYPE.MODIFIED;
						CGraph CloneObj					= (CGraph)st.Clone();
						CloneObj.IsSelected				= false;
						AddUNDO(CloneObj);

						st.SetPenColor(((SolidBrush)obj).Color);
					}

					Rectangle r							= st.BoundingRect;
					alRects.Add(r);
				}

				_ClearSelection();

				// The chosen colour also becomes the default pen and text colour for shapes drawn
				// after this.
				m_TheDoc.PenColor						= m_TheDoc.TextColor = ((SolidBrush)obj).Color;

			}
			else if (strType == "System.String")
			{
				// A width string is mapped to a pen width from 0 to 8; "default" keeps 0.
				int nPenWidth = 0;

				// 如果选择的是缺省,为线宽0

				string strPenWidth					= (string)obj;

				if (!strPenWidth.Equals("default"))
				{
					// Only the first four characters are parsed, so a string shorter than four
					// characters throws in Substring, and a non-number throws in float.Parse. The
					// value times ten falls into bands 0.25 wide: "0.05" gives 0.5 and width 2,
					// "0.13" gives 1.3 and width 5, and anything from 2 upward, such as "0.35"
					// giving 3.5, becomes 8.
					strPenWidth						= strPenWidth.Substring(0, 4);
					float f							= float.Parse(strPenWidth) * 10f;

					// 线宽
					if (f >= 0f && f < 0.25f)
					{
						nPenWidth					= 0;
					}
					else if (f >= 0.25f && f < 0.5f)
					{
						nPenWidth					= 1;
					}
					else if (f >= 0.5f && f < 0.75f)
					{
						nPenWidth					= 2;
					}
					else if (f >= 0.75f && f < 1f)
					{
						nPenWidth					= 3;
					}
					else if (f >= 1f && f < 1.25f)
					{
						nPenWidth					= 4;
					}
					else if (f >= 1.25f && f < 1.5f)
					{
						nPenWidth					= 5;
					}
					else if (f >= 1.5f && f < 1.75f)
					{
						nPenWidth					= 6;
					}
					else if (f >= 1.75f && f < 2f)
					{
						nPenWidth					= 7;
					}
					else
					{
						nPenWidth					= 8;
					}

				}

				for (int i=0; i<m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st					= (CGraph)m_TheDoc.GraphsAL[i];

					// Shapes whose first stored point is a string carry text rather than geometry
					// and are skipped, as are blocks, CMetrix and dimensions. PointsAL must hold
					// at least one element.
					if (!st.IsSelected ||
						st.PointsAL[0].GetType().FullName == "System.String")
					{
						continue;
					}	

					if (st is CBlock || st is CMetrix || st is CDimension)
					{
						continue;
					}

					CGraph CloneObj= st.Clone() as CGraph;
					CloneObj.ActionType			= ACTION_TYPE.MODIFIED;
					AddUNDO(CloneObj);

					st.SetPenWidth(nPenWidth);


					Rectangle r					= st.BoundingRect;

					// The rectangle is grown by the new pen width so the repaint also covers the
					// thicker stroke outside the geometric bounds.
					r.Inflate(nPenWidth, nPenWidth);

					alRects.Add(r);
				}

				_ClearSelection();

				// The width also becomes the default for new shapes.
				m_TheDoc.PenWidth					= nPenWidth;

			}
			else if (strType == "System.Drawing.Drawing2D.DashStyle")
			{
				for (int i=0; i<m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st					= (CGraph)m_TheDoc.GraphsAL[i];

					if (!st.IsSelected ||
						st.PointsAL[0].GetType().FullName == "System.String")
					{
						continue;
					}	

					if (st is CBlock || st is CMetrix || st is CDimension)
					{
						continue;
					}

					CGraph CloneObj= st.Clone() as CGraph;
					CloneObj.ActionType			= ACTION_TYPE.MODIFIED;
					AddUNDO(CloneObj);

					st.SetDashStyle((DashStyle)obj);


					Rectangle r					= st.BoundingRect;

					// Growing by the shape's current pen width, rounded, makes the repaint cover
					// the whole stroke.
					int w						= (int)Math.Round(st.GetPenWidth());
					r.Inflate(w, w);

					alRects.Add(r);
				}

				_ClearSelection();

				// The dash style also becomes the default for new shapes.
				m_TheDoc.PenDash					= (DashStyle)obj;

			}
			else if (strType == "System.Drawing.Font")
			{
				for (int i=0; i<m_TheDoc.GraphsAL.Count; i++)
				{
					CGraph st					= (CGraph)m_TheDoc.GraphsAL[i];

					// Only text-carrying shapes are changed, the reverse of the width and dash
					// branches.
					if (!st.IsSelected ||
						st.PointsAL[0].GetType().FullName != "System.String")
					{
						continue;
					}

					CGraph CloneObj= st.Clone() as CGraph;
					CloneObj.ActionType			= ACTION_TYPE.MODIFIED;
					AddUNDO(CloneObj);

					// For these shapes the font is stored at index 1 of PointsAL, so it is swapped
					// in place there.
					st.PointsAL.RemoveAt(1);
					st.PointsAL.Insert(1, (Font)obj);

					Rectangle r					= st.BoundingRect;

					alRects.Add(r);
				}

				// The font also becomes the default for new text.
				m_TheDoc.TextFont					= (Font)obj;

				_ClearSelection();

			}

			// 能刷新完整的
			for (int i=0; i<alRects.Count; i++)
			{
				// Rectangles are stored in world coordinates and must be mapped to the page before
				// invalidating.
				Rectangle r				= (Rectangle)alRects[i];
				r						= World2PageRect(r);
				// Growing by one pixel includes the right and bottom edges, which a Rectangle's
				// width and height leave out.
				r.Width					+= 1;
				r.Height				+= 1;
				// Each rectangle is painted at once by Update, not batched until the end.
				Invalidate(r);
				Update();
			}
		}
		
		/// <summary>
		/// 打断
		/// </summary>
		/// <param name="pt"></param>
		private void BreakObject(PointF pt)
		{
			// Point[0] - mouse first click
			// Point[1] - cutting obj ID
			int nID									= m_pCuttingLine[1].X;

			// 对象
			CGraph st								= (CGraph)m_TheDoc.GraphsAL[nID];

			// 获取图形外边框
			GraphicsPath gp							= st.GetGraphicsPath(this, true);

			// m_pCuttingLine[0] holds the first mouse click and m_pCuttingLine[1].X the index of
			// the shape in GraphsAL. The click pt is tested against the shape's path as given and
			// changed to world coordinates only for the break call; a click outside the shape
			// cancels without recording undo.
			if (!gp.IsVisible(pt))
			{
				return;
			}

			// 保存undo信息
			CGraph CloneObj							= st.Clone() as CGraph;
			CloneObj.ActionType						= ACTION_TYPE.MODIFIED;
			AddUNDO(CloneObj);

			// The old region is taken before the shape changes, so the final Invalidate repaints
			// the area it covered.
			Region r								= st.GetRegion(this, true);
			bool bIsClosed							= st.GetClose();

			// An open shape is cloned beforehand so the break can be tried again from its other
			// end if the first try returns nothing.
			if (!bIsClosed)
			{
				m_CurrentGraph						= (CGraph)st.Clone();
			}

			// Both points are passed on as world-space floats.
			PointF ptCut							= (PointF)m_pCuttingLine[0];
			PointF ptBreak							= Page2WorldPointF(pt);
			// The returned table describes the new piece; null means no piece was produced from
			// this end.
			Hashtable htValues						= st.BreakObject(this, ptCut, ptBreak);

			if (htValues != null)
			{
				// Unless the result asks to keep the original, the shape is removed by its index,
				// so the index in m_pCuttingLine must still be current.
				if (!htValues.Contains("KEEP_ORIGINAL"))
				{
					m_TheDoc.GraphsAL.RemoveAt(nID);
				}

				// The new piece is drawn, added to the end of the list, recorded for undo and
				// flashed.
				m_CurrentGraph						= m_TheDoc.NewGraph(htValues);

				m_CurrentGraph.UpdateBorder();
				m_CurrentGraph.DrawGraph(this);

				// 加入集合
				m_TheDoc.GraphsAL.Add(m_CurrentGraph);

				// 保存undo信息
				AddUNDO(m_CurrentGraph);

				FlashObject(m_CurrentGraph);
			}
			else
			{
				// Retry on the clone with its points reversed, so the break is measured from the
				// other end, then restore the point order. The clone gets a new id and is added as
				// a created shape beside the original. A closed shape with a null result adds
				// nothing.
				if (!bIsClosed && htValues == null)
				{
					// Reversing in place changes the clone only, since it was copied from st
					// earlier.
					m_CurrentGraph.PointsAL.Reverse();

					m_CurrentGraph.BreakObject(this, ptCut, ptBreak);

					m_CurrentGraph.PointsAL.Reverse();
					// A new id keeps the clone from being taken for the original by undo.
					m_CurrentGraph.ObjID			= m_TheDoc.NewObjID("");
					m_CurrentGraph.ActionType		= ACTION_TYPE.CREATED;

					// 加入集合
					m_TheDoc.GraphsAL.Add(m_CurrentGraph);

					// 保存undo信息
					AddUNDO(m_CurrentGraph);

					FlashObject(st);
					FlashObject(m_CurrentGraph);
				}
			}

			// 刷新
			Invalidate(r);

			// The cutting line is cleared for every outcome after the click passed the hit test,
			// including when nothing was added.
			resetCuttingLine();

			// 设置绘图种类
			m_TheDoc.DrawType						= DRAW_TYPE.STAND_BY;

			// 设置光标
			setCursor(DDMouseCursorType.CURSOR_ARROW);
		}



		/// <summary>
		/// 打断
		/// </summary>
		/// <param name="pt"></param>
		private void BreakObject(CGraph st, PointF pt)
		{
			// 根据Trim方式打断
			_ClearSelection(st);
			// The shape is redrawn without its selection handles before the undo copy is taken.
			st.RefreshObj(this);

			// 保存undo信息
			CGraph CloneObj							= st.Clone() as CGraph;
			// The undo copy is recorded even if the break below returns null.
			CloneObj.ActionType						= ACTION_TYPE.MODIFIED;
			AddUNDO(CloneObj);

			// 根据Trim方式打断
			Hashtable htValues						= st.BreakOnSpotNode((int)m_alHotspot[2]);

			// The node to break at is element 2 of m_alHotspot; pt is not used. A null result ends
			// here and leaves the draw type and cursor unchanged.
			if (htValues == null)
			{
				return;
			}

			// The new piece gets its own id and the system draw type of its class, then is added
			// and recorded as new.
			m_CurrentGraph							= m_TheDoc.NewGraph(htValues);

			// 赋ObjID
			m_CurrentGraph.ObjID					= GetDocument().NewObjID("");

			m_CurrentGraph.DrawType					= m_CurrentGraph.GetSystemDrawType();

			m_CurrentGraph.UpdateBorder();

			// 加入集合
			m_TheDoc.GraphsAL.Add(m_CurrentGraph);

			// 保存undo信息
			AddUNDO(m_CurrentGraph);

			// 重置绘图种类
			m_TheDoc.DrawType						= DRAW_TYPE.STAND_BY;

			// 设置光标
			setCursor(DDMouseCursorType.CURSOR_ARROW);

			// 打断闪烁
			FlashObject(st);
			FlashObject(m_CurrentGraph);
		}


		/// <summary>
		/// 打断
		/// </summary>
		/// <param name="st"></param>
		/// <param name="i"></param>
		/// <param name="bIsDevLength"></param>
		private void BreakObjectN(CGraph st, int i, bool bIsDevLength)
		{
			// bIsDevLength picks splitting by the document's BREAK_LENGTH or by its BREAK_ANGLE; i
			// is the shape's index in GraphsAL.
			Hashtable htValues;

			if(bIsDevLength)
				htValues							= st.BreakObjectN(this, m_TheDoc.BREAK_LENGTH);
			else
				htValues							= st.BreakObjectNAngle(this, m_TheDoc.BREAK_ANGLE);

			// 选择对象
			st.IsSelected							= true;

			// The shape stays selected even when no split was produced.
			if (htValues == null)
			{
				return;
			}

			// 保存undo信息
			CGraph CloneObj							= st.Clone() as CGraph;
			CloneObj.ActionType						= ACTION_TYPE.MODIFIED;
			AddUNDO(CloneObj);

			// Removal uses index i, so i must still point at st.
			if (!htValues.Contains("KEEP_ORIGINAL"))
			{
				m_TheDoc.GraphsAL.RemoveAt(i);
			}


			// A result without an angle list is a single new shape, added selected and recorded.
			if (!htValues.Contains("SPLITE_ANGLE"))
			{
				m_CurrentGraph					= m_TheDoc.NewGraph(htValues);

				m_CurrentGraph.UpdateBorder();
				m_CurrentGraph.IsSelected		= true;
				m_CurrentGraph.DrawGraph(this);

				// 加入集合
				m_TheDoc.GraphsAL.Add(m_CurrentGraph);

				// 保存undo信息
				AddUNDO(m_CurrentGraph);
			}
			// An angle list of n values gives n - 1 pieces from each pair of neighbours; for 0, 90
			// and 180 the pieces span 0 to 90 and 90 to 180.
			if (htValues.Contains("SPLITE_ANGLE"))
			{
				// The same table is reused for every piece, with only its BEGIN_ANGLE and
				// END_ANGLE overwritten each pass.
				ArrayList alAngles			= (ArrayList)htValues["SPLITE_ANGLE"];
				// i is reused as the loop counter; the index given as a parameter is not needed
				// after the removal above.
				for (i=1; i<alAngles.Count; i++) 
				{
					float fColAngle = (float)alAngles[i-1];
					float fTempAngle = (float)alAngles[i];

					htValues["BEGIN_ANGLE"] = fColAngle;
					htValues["END_ANGLE"]   = fTempAngle;

					m_CurrentGraph						= m_TheDoc.NewGraph(htValues);
					// The first piece keeps the shape's id, so the shape's undo copy above takes
					// it back; the others get their own and are recorded as created.
					if (i > 1)
					{
						m_CurrentGraph.ObjID			= m_TheDoc.NewObjID("");
						m_CurrentGraph.ActionType		= ACTION_TYPE.CREATED;
						AddUNDO(m_CurrentGraph);
					}

					m_CurrentGraph.UpdateBorder();
					m_CurrentGraph.IsSelected			= true;
					m_CurrentGraph.DrawGraph(this);

					// 加入集合
					m_TheDoc.GraphsAL.Add(m_CurrentGraph);

					// 打断闪烁
					FlashObject(m_CurrentGraph);

				}
				
			}
			

			// 设置绘图种类
			m_TheDoc.DrawType						= DRAW_TYPE.STAND_BY;

			// 设置光标
			setCursor(DDMouseCursorType.CURSOR_ARROW);
		}



		/// <summary>
		/// 添加节点
		/// </summary>
		/// <param name="pt"></param>
		private void AddingNode(Point pt)
		{
			// Nothing happens on an empty document or the empty point.
			if (m_TheDoc.GraphsAL.Count < 1 || pt == Utilities.EmptyPoint)
			{
				return;
			}

			ArrayList al						= m_TheDoc.GraphsAL;

			// 检查已画对象
			for (int i=0; i<al.Count; i++)
			{
				// Only the first line, curve, arc, poly line or construction arc under the point
				// gets the node, and the method returns right after it.
				CGraph st						= (CGraph)al[i];

				// 检查是否属于可添加节点的对象
				if (st.DrawType == DRAW_TYPE.LINE ||
					st.DrawType == DRAW_TYPE.CURVE ||
					st.DrawType == DRAW_TYPE.DRAW_ARCH ||
					st.DrawType == DRAW_TYPE.POLY_LINE ||
					st.DrawType == DRAW_TYPE.CONSTRUCT_ARCH)
				{
					// The hit test uses the page point; the point is then changed to world
					// coordinates for the segment search and insertion.
					if (st.IsPointIn(this, pt))
					{
						pt					= Page2WorldPoint(pt);

						// 检查所在段Index
						int nSegmentNo;

						// Curves and arcs find the segment from their flattened path; the other
						// types use the straight edges between stored points.
						if (st.DrawType == DRAW_TYPE.CURVE ||
							st.DrawType == DRAW_TYPE.DRAW_ARCH)
						{
							nSegmentNo		= Utilities.OnCurveSegmentNo(
								st.GetGraphicsPath(
								null,
								false), 
								st.PointsAL, 
								pt); 
						}
						else
						{
							nSegmentNo		= Utilities.OnPolylineSegmentNo(st.PointsAL, pt);
						}

						

						// 保存undo信息
						CGraph CloneObj		= st.Clone() as CGraph;
						CloneObj.ActionType	= ACTION_TYPE.MODIFIED;
						AddUNDO(CloneObj);

						// A line draws only its first two points, so it takes the node as a poly line.
						if (st.DrawType == DRAW_TYPE.LINE)
						{
							Hashtable ht		= st.Convert(typeof(CPolyLine));
							ht["DRAW_TYPE"]		= DRAW_TYPE.POLY_LINE;
							st					= m_TheDoc.NewGraph(ht);
							al[i]				= st;
						}

						// The node goes right after the start of its segment: segment 0 puts it at
						// index 1, between points 0 and 1.
						st.PointsAL.Insert(nSegmentNo + 1, (PointF)pt);
						st.RefreshObj(this);

						FlashObject(st);

						// Returning here stops the scan, so overlapping shapes further on are not
						// changed.
						return;
					}
				}
			}
		}

		/// <summary>
		/// 编辑表格文字
		/// </summary>
		/// <param name="pt">鼠标点击点</param>
		private void EditTableText(CGraph st, Point pt)
		{
			// 获得文字
			CText text							= ((CTable)st).GetCellFromPoint(Page2WorldPointF(pt));

			// A click that misses every cell does nothing.
			if (text == null)
			{
				return;
			}

			// 获得文字
			string strText						= "";

			if (text != null)
			{
				strText							= text.GetText();
			}


			// The draw type TABLE_CELL marks that an inline cell edit is open.
			m_TheDoc.DrawType					= DRAW_TYPE.TABLE_CELL;

			// A new dialog is built on each call, replacing any earlier one held in GO.
			GO									= new DlgGopher();

			// 让Gopher调整到表格的文字单元尺寸
			Rectangle r							= World2PageRect(Rectangle.Round(text.m_TextArea));
			// The page rectangle is divided by the zoom, while the font below is multiplied by it.
			r.Width								= (int)(r.Width / m_fZoomScale);
			r.Height							= (int)(r.Height / m_fZoomScale);
			// PointToClient treats r.Location as a screen point, so x and y come out as the screen
			// position of the client origin. Adding them turns the client rectangle into screen
			// coordinates for the dialog: with the client origin at screen (100, 200), the point
			// (10, 10) maps to (-90, -190), giving an offset of (100, 200) and a dialog at (110,
			// 210).
			Point ptLocaltion					= PointToClient(r.Location);
			int x								= r.Location.X - ptLocaltion.X;
			int y								= r.Location.Y - ptLocaltion.Y;
			r.Offset(x, y);

			bool bIsOrient						= false;
			
			// 给Edit赋值
			r.Offset(1, 1);
			// Moving in by one pixel and shrinking by one keeps the editor inside the cell border.
			r.Width								-= 1;
			r.Height							-= 1;
			GO.FormBorderStyle					= FormBorderStyle.None;
			GO.Bounds							= r;
			GO.ForeColor						= text.TextColor;
			GO.textBox.TextAlign				= text.TextAlign;

			// The view's font is the fallback when the cell has none; either font is scaled by the
			// zoom.
			GO.Font								= new Font(this.Font.Name, this.Font.Size * m_fZoomScale);
			if (text.TextFont != null)
			{
				GO.Font							= new Font(text.TextFont.Name, text.TextFont.Size * m_fZoomScale);
			}

			// 显示GO
			GO.obj								= text;

			GO.SetValue(strText);
			GO.Show();
		}



		/// <summary>
		/// Opens the borderless editor over a limited-text shape, placed like the table-cell editor
		/// but without zoom scaling.
		/// </summary>
		private void EditLimitedText(CText st)
		{
			// A null shape does nothing.
			if (st == null)
			{
				return;
			}

			string strText						= st.GetText();

			// An existing dialog is reused here, unlike in EditTableText.
			if (GO == null)
			{
				GO								= new DlgGopher();
			}

			// The same client-to-screen offset as in EditTableText is applied to the shape's page
			// bounds.
			Rectangle r							= World2PageRect(st.BoundingRect);
			Point ptLocaltion					= PointToClient(r.Location);
			int x								= r.Location.X - ptLocaltion.X;
			int y								= r.Location.Y - ptLocaltion.Y;
			r.Offset(x, y);

			bool bIsOrient						= false;

			r.Offset(1, 1);
			r.Width								-= 1;
			r.Height							-= 1;

			m_TheDoc.DrawType					= DRAW_TYPE.LIMITED_TEXT;

			GO.FormBorderStyle					= FormBorderStyle.None;
			GO.Bounds							= r;
			GO.ForeColor						= st.TextColor;
			// The shape's own font object is given to the dialog unscaled.
			GO.Font								= st.TextFont;
			GO.textBox.TextAlign				= st.TextAlign;

			// 显示GO
			GO.obj								= st;

			GO.SetValue(strText);
			GO.Show();
		}


		private void ConvertObject(Type t)
		{
			// m_alHotspot holds five entries per shape, with the shape first, so the loop steps by
			// five.
			for (int i = 0; i < m_alHotspot.Count; i += 5)
			{
				{
					// Each shape gets an undo copy before it is converted.
					CGraph st					= (CGraph)m_alHotspot[i];

					// 保存undo信息
					CGraph CloneObj				= st.Clone() as CGraph;
					CloneObj.ActionType			= ACTION_TYPE.MODIFIED;
					AddUNDO(CloneObj);

					// 转换
					Hashtable htValue			= st.Convert(t);

					// 清除selection handler
					_ClearSelection(st);

					// The shape is redrawn without its selection handles before it is replaced.
					st.RefreshObj(this);

					// For lines, the shape is replaced by one CLine per edge of its point list and
					// removed from the document. The loop then moves on to the next shape in the
					// hot-spot list.
					if (t == typeof(CLine))
					{
						Convert2Lines(htValue, st.PointsAL);

						m_TheDoc.GraphsAL.Remove(st);

						continue;
					}
	
					// The NO_UNDO key is set on the converted values before they are passed with
					// the old shape to CreateNewGraph.
					htValue["NO_UNDO"]		= "";


					CreateNewGraph(htValue, st);
				}

			}
		}




		/// <summary>
		/// Converts a single shape in place for the caller: st is replaced by the shape
		/// CreateNewGraph leaves in m_CurrentGraph.
		/// </summary>
		private void ConvertObject(ref CGraph st, Type t)
		{
			// Unlike the loop version, no undo copy is recorded here. st comes back as the new shape.
			Hashtable htValue			= st.Convert(t);
			_ClearSelection(st);
			htValue["NO_UNDO"]			= "";
			CreateNewGraph(htValue, st);
			// This relies on CreateNewGraph setting m_CurrentGraph.
			st = m_CurrentGraph;
		}




		/// <summary>
		/// 任意图形转换成一组线段
		/// </summary>
		/// <param name="ht"></param>
		/// <param name="al"></param>
		private void Convert2Lines(Hashtable ht, ArrayList al)
		{
			// 设置绘图种类
			m_TheDoc.DrawType				= DRAW_TYPE.LINE;

			// Every piece is built as a CLine from the same table, with its end points and path
			// rewritten each pass.
			ht["TYPE"]						= typeof(CLine);

			// 如果是多边形
			if (al == null)
			{
				// A null point list means the vertices are built from the table, as for a polygon.
				al							= Utilities.CreatePolygonVertex(ht);
			}

			// 转换成线段
			ArrayList alTemp				= new ArrayList();

			// n points give n - 1 segments between neighbouring points, so 4 points make 3 lines.
			// A closing edge back to the first point appears only if the list repeats that point
			// at its end.
			for (int i=1; i<al.Count; i++)
			{
				ht["BEGIN_POINT"]			= (PointF)al[i-1];
				ht["END_POINT"]				= (PointF)al[i];

				// alTemp is one list refilled each pass and stored in the table as PATH_POINTS.
				alTemp.Clear();
				alTemp.Add(al[i-1]);
				alTemp.Add(al[i]);
				ht["PATH_POINTS"]			= alTemp;

				// The document and undo each receive a clone of the piece, not m_CurrentGraph
				// itself.
				m_CurrentGraph				= m_TheDoc.NewGraph(ht);

				m_CurrentGraph.UpdateBorder();
				m_CurrentGraph.DrawGraph(this);

				// 保存件
				m_TheDoc.GraphsAL.Add(m_CurrentGraph.Clone() as CGraph);

				// 保存undo信息
				AddUNDO(m_CurrentGraph.Clone() as CGraph);
			}

			// 系统文字信息
			SetStatusInfo("The polygon is created as a set of line segment");

			// The draw type is LINE only while the pieces are built and returns to STAND_BY
			// afterwards.
			setCursor(DDMouseCursorType.CURSOR_ARROW);

			// 设置绘图种类
			m_TheDoc.DrawType				= DRAW_TYPE.STAND_BY;
		}




		/// <summary>
		/// 移至后层
		/// </summary>
		private void MoveBack2Front()
		{
			// 已选择图形集合
			ArrayList alSelected				= GetSelectedObjects();

			// Nothing happens with no selection.
			if (alSelected.Count == 0)
			{
				return;
			}

			


			CGraph st;
			CGraph StTemp;

			Region r							= new Region();
			Region rTemp						= new Region();
			Graphics g							= CreateGraphics();

			// Each selected shape moves at most once per call, and only past shapes that come
			// after it in the list.
			for (int i = 0; i < alSelected.Count; i++)
			{
				st								= (CGraph)alSelected[i];

				// 得到对象的区域
				r								= st.GetRegion(this, true, 0u);

				// Shapes with no usable region are skipped: null, empty or infinite.
				if (r == null || r.IsEmpty(g) || r.IsInfinite(g))
				{
					continue;
				}

				// 逐个检查该对象
				for (int j = m_TheDoc.GraphsAL.Count - 1; j >= 0; j--)
				{
					// The list is scanned from the end down and stops at the shape itself, so only
					// shapes later in the list are compared.
					StTemp						= (CGraph)m_TheDoc.GraphsAL[j];

					if (st.ObjID == StTemp.ObjID)
					{
						break;
					}

					// 被比较对象的区域
					rTemp						= StTemp.GetRegion(this, true, 0u);

					if (rTemp == null || rTemp.IsEmpty(g) || rTemp.IsInfinite(g))
					{
						continue;
					}

					// 检查是否有交叉
					CData CTemp					= new CData();
					// The first overlapping later shape found from the end decides the new place.
					bool bIsIntersected			= CTemp.IsRegionsIntersected(r, rTemp);
					
					// 交换
					if (bIsIntersected)
					{
						_ClearSelection(st);

						// After the removal, index j is one past the overlapping shape. For A, B,
						// C with A selected and only C overlapping it, A is removed to leave B, C
						// and inserted at 2, giving B, C, A.
						m_TheDoc.GraphsAL.Remove(st);

						// 交换位置
						if (j == (m_TheDoc.GraphsAL.Count - 1))
						{
							// When j equals the new last index, the shape goes to the end of the
							// list.
							m_TheDoc.GraphsAL.Add(st);
						}
						else
						{
							m_TheDoc.GraphsAL.Insert(j, st);
						}

						// 重绘
						st.DrawGraph(this);

						// Only one move is made per selected shape.
						break;
					}
				}
			}

			g.Dispose();
			if (r != null)		r.Dispose();
			if (rTemp != null)	rTemp.Dispose();
		}
	
	}
}
