namespace SelvaTix
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using WeifenLuo.WinFormsUI;
	using System.ComponentModel;
	using DXF;

	public partial class CGarveLinView : DockContent, IWinForm
	{
		#region Windows.Forms.Designer Generated Code
		
		/// <summary>
		/// Designer-built menus and event wiring; each item's Index must match its position in
		/// AddRange.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CGarveLinView));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemScreen = new System.Windows.Forms.MenuItem();
            this.menuItemRefreshScreen = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom = new System.Windows.Forms.MenuItem();
            this.menuItemZoomRealTime = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemZoomPrevious = new System.Windows.Forms.MenuItem();
            this.menuItemZoomWindow = new System.Windows.Forms.MenuItem();
            this.menuItemZoomDynamic = new System.Windows.Forms.MenuItem();
            this.menuItemZoomScale = new System.Windows.Forms.MenuItem();
            this.menuItemZoomCenter = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItemZoomIn = new System.Windows.Forms.MenuItem();
            this.menuItemZoomOut = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItemZoomAll = new System.Windows.Forms.MenuItem();
            this.menuItemZoomExtend = new System.Windows.Forms.MenuItem();
            this.menuItemPan = new System.Windows.Forms.MenuItem();
            this.menuItemPanRealTime = new System.Windows.Forms.MenuItem();
            this.menuItemPanPoint = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItemPanLeft = new System.Windows.Forms.MenuItem();
            this.menuItemPanRight = new System.Windows.Forms.MenuItem();
            this.menuItemPanUp = new System.Windows.Forms.MenuItem();
            this.menuItemPanDown = new System.Windows.Forms.MenuItem();
            this.menuItemZoomOrigin = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.menuItemShowCoordOrigin = new System.Windows.Forms.MenuItem();
            this.menuItemSetCoordOrigin = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemEditUnDo = new System.Windows.Forms.MenuItem();
            this.menuItemEditReDo = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItemEditDeleteAll = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItemEditSelectObjects = new System.Windows.Forms.MenuItem();
            this.menuItemEditClearSelection = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItemEditDelete = new System.Windows.Forms.MenuItem();
            this.menuItemEditMove = new System.Windows.Forms.MenuItem();
            this.menuItemEditCopy = new System.Windows.Forms.MenuItem();
            this.menuItemEditArrayCopy = new System.Windows.Forms.MenuItem();
            this.menuItemEditPolarCopy = new System.Windows.Forms.MenuItem();
            this.menuItemEditRotate = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItemEditMakeBlock = new System.Windows.Forms.MenuItem();
            this.menuItemEditInsertBlock = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItemEditScale = new System.Windows.Forms.MenuItem();
            this.menuItemEditStretch = new System.Windows.Forms.MenuItem();
            this.menuItemEditLengthen = new System.Windows.Forms.MenuItem();
            this.menuItemEditTrim = new System.Windows.Forms.MenuItem();
            this.menuItemEditExtend = new System.Windows.Forms.MenuItem();
            this.menuItemEditBreak = new System.Windows.Forms.MenuItem();
            this.menuItemBreakLength = new System.Windows.Forms.MenuItem();
            this.menuItemBreakAngle = new System.Windows.Forms.MenuItem();
            this.menuItemEditAddingNode = new System.Windows.Forms.MenuItem();
            this.menuItemEditChamfer = new System.Windows.Forms.MenuItem();
            this.menuItemEditFillet = new System.Windows.Forms.MenuItem();
            this.menuItemEditExplode = new System.Windows.Forms.MenuItem();
            this.menuItemEditMirror = new System.Windows.Forms.MenuItem();
            this.menuItemEditMirrorCopy = new System.Windows.Forms.MenuItem();
            this.menuItemEditLineOffset = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuItemEditJoin = new System.Windows.Forms.MenuItem();
            this.menuItemDraw = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenColor = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink1 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink2 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink3 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink4 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink5 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink6 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink7 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink8 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink9 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThink10 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPenThinkOther = new System.Windows.Forms.MenuItem();
            this.menuItemDrawLineType = new System.Windows.Forms.MenuItem();
            this.menuItemDrawLineTypeSolid = new System.Windows.Forms.MenuItem();
            this.menuItemDrawLineTypeDoted = new System.Windows.Forms.MenuItem();
            this.menuItemDrawLineTypeDashed = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawType = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypePolyLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeWipeout = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPolygon = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeMultiLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeFreeHandLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawTypePolyCloud = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeArch = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeConstructArch = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeCurve = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeCircleByFreeHand = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeCircleByRectangle = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeCircleByPointRD = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeCircleBy3Points = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeEllipseByFreeHand = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeEllipseByRectangle = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeEllipseByPointRD = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeRectangle = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeText = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeLimitedText = new System.Windows.Forms.MenuItem();
            this.menuItemDrawDrawTypeGradientText = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawPoint = new System.Windows.Forms.MenuItem();
            this.menuItemDrawTypeConstructionLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawTypeRay = new System.Windows.Forms.MenuItem();
            this.menuItemDrawTypeCapLine = new System.Windows.Forms.MenuItem();
            this.menuItemDrawTypeCapLineDefinition = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawHatch = new System.Windows.Forms.MenuItem();
            this.menuItemDrawHatchDefinition = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuIteDrawmInsertImage = new System.Windows.Forms.MenuItem();
            this.menuItemExportImage = new System.Windows.Forms.MenuItem();
            this.menuItem26 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawGradientHatch = new System.Windows.Forms.MenuItem();
            this.menuItemDrawGradientHatchDefinition = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItemDrawGradientTable = new System.Windows.Forms.MenuItem();
            this.menuItemDimension = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionLinear = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionAligned = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionOrdinate = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionRadius = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionDiameter = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionAngular = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionQuick = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionBaseLine = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionContinue = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionQuickLeader = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionTolerance = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionCenterMark = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionDimensionEdit = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionDimensionTextEdit = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionDimensionUpdate = new System.Windows.Forms.MenuItem();
            this.menuItemDimensionDimensionStyle = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemInfoLayerManager = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.menuItemProperty = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemDistance = new System.Windows.Forms.MenuItem();
            this.menuItemLength = new System.Windows.Forms.MenuItem();
            this.menuItemAngle = new System.Windows.Forms.MenuItem();
            this.menuItemArea = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.menuItemInfoObjectMatching = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuItemCopy2Clipboard = new System.Windows.Forms.MenuItem();
            this.menuItemPasteFromClipboard = new System.Windows.Forms.MenuItem();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.lblMousePos = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemScreen,
            this.menuItemEdit,
            this.menuItemDraw,
            this.menuItemDimension,
            this.menuItem3});
            // 
            // menuItemScreen
            // 
            this.menuItemScreen.Index = 0;
            this.menuItemScreen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRefreshScreen,
            this.menuItem1,
            this.menuItemZoom,
            this.menuItemPan,
            this.menuItemZoomOrigin,
            this.menuItem29,
            this.menuItemShowCoordOrigin,
            this.menuItemSetCoordOrigin});
            this.menuItemScreen.MergeOrder = 1;
            this.menuItemScreen.Text = "Screen";
            // 
            // menuItemRefreshScreen
            // 
            this.menuItemRefreshScreen.Index = 0;
            this.menuItemRefreshScreen.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.menuItemRefreshScreen.Text = "Refresh Screen";
            this.menuItemRefreshScreen.Click += new System.EventHandler(this.menuItemRefreshScreen_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuItemZoom
            // 
            this.menuItemZoom.Index = 2;
            this.menuItemZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZoomRealTime,
            this.menuItem2,
            this.menuItemZoomPrevious,
            this.menuItemZoomWindow,
            this.menuItemZoomDynamic,
            this.menuItemZoomScale,
            this.menuItemZoomCenter,
            this.menuItem6,
            this.menuItemZoomIn,
            this.menuItemZoomOut,
            this.menuItem7,
            this.menuItemZoomAll,
            this.menuItemZoomExtend});
            this.menuItemZoom.Text = "Zoom";
            // 
            // menuItemZoomRealTime
            // 
            this.menuItemZoomRealTime.Index = 0;
            this.menuItemZoomRealTime.Text = "Real Time";
            this.menuItemZoomRealTime.Click += new System.EventHandler(this.menuItemZoomRealTime_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // menuItemZoomPrevious
            // 
            this.menuItemZoomPrevious.Index = 2;
            this.menuItemZoomPrevious.Text = "Previous";
            this.menuItemZoomPrevious.Click += new System.EventHandler(this.menuItemZoomPrevious_Click);
            // 
            // menuItemZoomWindow
            // 
            this.menuItemZoomWindow.Index = 3;
            this.menuItemZoomWindow.Text = "Window";
            this.menuItemZoomWindow.Click += new System.EventHandler(this.menuItemZoomWindow_Click);
            // 
            // menuItemZoomDynamic
            // 
            this.menuItemZoomDynamic.Index = 4;
            this.menuItemZoomDynamic.Text = "Dynamic";
            this.menuItemZoomDynamic.Click += new System.EventHandler(this.menuItemZoomDynamic_Click);
            // 
            // menuItemZoomScale
            // 
            this.menuItemZoomScale.Index = 5;
            this.menuItemZoomScale.Text = "Scale";
            this.menuItemZoomScale.Click += new System.EventHandler(this.menuItemZoomScale_Click);
            // 
            // menuItemZoomCenter
            // 
            this.menuItemZoomCenter.Index = 6;
            this.menuItemZoomCenter.Text = "Center";
            this.menuItemZoomCenter.Click += new System.EventHandler(this.menuItemZoomCenter_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 7;
            this.menuItem6.Text = "-";
            // 
            // menuItemZoomIn
            // 
            this.menuItemZoomIn.Index = 8;
            this.menuItemZoomIn.Text = "In";
            this.menuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
            // 
            // menuItemZoomOut
            // 
            this.menuItemZoomOut.Index = 9;
            this.menuItemZoomOut.Text = "Out";
            this.menuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 10;
            this.menuItem7.Text = "-";
            // 
            // menuItemZoomAll
            // 
            this.menuItemZoomAll.Index = 11;
            this.menuItemZoomAll.Text = "All";
            this.menuItemZoomAll.Click += new System.EventHandler(this.menuItemZoomAll_Click);
            // 
            // menuItemZoomExtend
            // 
            this.menuItemZoomExtend.Index = 12;
            this.menuItemZoomExtend.Text = "Extend";
            this.menuItemZoomExtend.Click += new System.EventHandler(this.menuItemZoomExtend_Click);
            // 
            // menuItemPan
            // 
            this.menuItemPan.Index = 3;
            this.menuItemPan.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPanRealTime,
            this.menuItemPanPoint,
            this.menuItem8,
            this.menuItemPanLeft,
            this.menuItemPanRight,
            this.menuItemPanUp,
            this.menuItemPanDown});
            this.menuItemPan.Text = "Pan";
            // 
            // menuItemPanRealTime
            // 
            this.menuItemPanRealTime.Index = 0;
            this.menuItemPanRealTime.Text = "Real Time";
            this.menuItemPanRealTime.Click += new System.EventHandler(this.menuItemPanRealTime_Click);
            // 
            // menuItemPanPoint
            // 
            this.menuItemPanPoint.Index = 1;
            this.menuItemPanPoint.Text = "Point";
            this.menuItemPanPoint.Click += new System.EventHandler(this.menuItemPanPoint_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 2;
            this.menuItem8.Text = "-";
            // 
            // menuItemPanLeft
            // 
            this.menuItemPanLeft.Index = 3;
            this.menuItemPanLeft.Text = "Left";
            this.menuItemPanLeft.Click += new System.EventHandler(this.menuItemPanLeft_Click);
            // 
            // menuItemPanRight
            // 
            this.menuItemPanRight.Index = 4;
            this.menuItemPanRight.Text = "Right";
            this.menuItemPanRight.Click += new System.EventHandler(this.menuItemPanRight_Click);
            // 
            // menuItemPanUp
            // 
            this.menuItemPanUp.Index = 5;
            this.menuItemPanUp.Text = "Up";
            this.menuItemPanUp.Click += new System.EventHandler(this.menuItemPanUp_Click);
            // 
            // menuItemPanDown
            // 
            this.menuItemPanDown.Index = 6;
            this.menuItemPanDown.Text = "Down";
            this.menuItemPanDown.Click += new System.EventHandler(this.menuItemPanDown_Click);
            // 
            // menuItemZoomOrigin
            // 
            this.menuItemZoomOrigin.Index = 4;
            this.menuItemZoomOrigin.Text = "Original State";
            this.menuItemZoomOrigin.Click += new System.EventHandler(this.menuItemZoomOrigin_Click);
            // 
            // menuItem29
            // 
            this.menuItem29.Index = 5;
            this.menuItem29.Text = "-";
            // 
            // menuItemShowCoordOrigin
            // 
            this.menuItemShowCoordOrigin.Index = 6;
            this.menuItemShowCoordOrigin.RadioCheck = true;
            this.menuItemShowCoordOrigin.Text = "Show Coord. Origin";
            this.menuItemShowCoordOrigin.Click += new System.EventHandler(this.menuItemShowCoordOrigin_Click);
            // 
            // menuItemSetCoordOrigin
            // 
            this.menuItemSetCoordOrigin.Index = 7;
            this.menuItemSetCoordOrigin.Text = "Set Coord. Origin";
            this.menuItemSetCoordOrigin.Click += new System.EventHandler(this.menuItemSetCoordOrigin_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Index = 1;
            this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEditUnDo,
            this.menuItemEditReDo,
            this.menuItem9,
            this.menuItemEditDeleteAll,
            this.menuItem10,
            this.menuItemEditSelectObjects,
            this.menuItemEditClearSelection,
            this.menuItem12,
            this.menuItemEditDelete,
            this.menuItemEditMove,
            this.menuItemEditCopy,
            this.menuItemEditArrayCopy,
            this.menuItemEditPolarCopy,
            this.menuItemEditRotate,
            this.menuItem11,
            this.menuItemEditMakeBlock,
            this.menuItemEditInsertBlock,
            this.menuItem13,
            this.menuItemEditScale,
            this.menuItemEditStretch,
            this.menuItemEditLengthen,
            this.menuItemEditTrim,
            this.menuItemEditExtend,
            this.menuItemEditBreak,
            this.menuItemBreakLength,
            this.menuItemBreakAngle,
            this.menuItemEditAddingNode,
            this.menuItemEditChamfer,
            this.menuItemEditFillet,
            this.menuItemEditExplode,
            this.menuItemEditMirror,
            this.menuItemEditMirrorCopy,
            this.menuItemEditLineOffset,
            this.menuItem22,
            this.menuItemEditJoin});
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemEditUnDo
            // 
            this.menuItemEditUnDo.Index = 0;
            this.menuItemEditUnDo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuItemEditUnDo.Text = "UnDo";
            this.menuItemEditUnDo.Click += new System.EventHandler(this.menuItemEditUnDo_Click);
            // 
            // menuItemEditReDo
            // 
            this.menuItemEditReDo.Index = 1;
            this.menuItemEditReDo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.menuItemEditReDo.Text = "ReDo";
            this.menuItemEditReDo.Click += new System.EventHandler(this.menuItemEditReDo_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 2;
            this.menuItem9.Text = "-";
            // 
            // menuItemEditDeleteAll
            // 
            this.menuItemEditDeleteAll.Index = 3;
            this.menuItemEditDeleteAll.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            this.menuItemEditDeleteAll.Text = "Delete All";
            this.menuItemEditDeleteAll.Click += new System.EventHandler(this.menuItemEditDeleteAll_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.Text = "-";
            // 
            // menuItemEditSelectObjects
            // 
            this.menuItemEditSelectObjects.Index = 5;
            this.menuItemEditSelectObjects.Text = "Select Objects";
            this.menuItemEditSelectObjects.Click += new System.EventHandler(this.menuItemEditSelectObjects_Click);
            // 
            // menuItemEditClearSelection
            // 
            this.menuItemEditClearSelection.Index = 6;
            this.menuItemEditClearSelection.Text = "Clear Selection";
            this.menuItemEditClearSelection.Click += new System.EventHandler(this.menuItemEditClearSelection_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 7;
            this.menuItem12.Text = "-";
            // 
            // menuItemEditDelete
            // 
            this.menuItemEditDelete.Index = 8;
            this.menuItemEditDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.menuItemEditDelete.Text = "Delete";
            this.menuItemEditDelete.Click += new System.EventHandler(this.menuItemEditDelete_Click);
            // 
            // menuItemEditMove
            // 
            this.menuItemEditMove.Index = 9;
            this.menuItemEditMove.Text = "Move";
            this.menuItemEditMove.Click += new System.EventHandler(this.menuItemEditMove_Click);
            // 
            // menuItemEditCopy
            // 
            this.menuItemEditCopy.Index = 10;
            this.menuItemEditCopy.Text = "Copy";
            this.menuItemEditCopy.Click += new System.EventHandler(this.menuItemEditCopy_Click);
            // 
            // menuItemEditArrayCopy
            // 
            this.menuItemEditArrayCopy.Index = 11;
            this.menuItemEditArrayCopy.Text = "Array Copy";
            this.menuItemEditArrayCopy.Click += new System.EventHandler(this.menuItemEditArrayCopy_Click);
            // 
            // menuItemEditPolarCopy
            // 
            this.menuItemEditPolarCopy.Index = 12;
            this.menuItemEditPolarCopy.Text = "Polar Copy";
            this.menuItemEditPolarCopy.Click += new System.EventHandler(this.menuItemEditPolarCopy_Click);
            // 
            // menuItemEditRotate
            // 
            this.menuItemEditRotate.Index = 13;
            this.menuItemEditRotate.Text = "Rotate";
            this.menuItemEditRotate.Click += new System.EventHandler(this.menuItemEditRotate_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 14;
            this.menuItem11.Text = "-";
            // 
            // menuItemEditMakeBlock
            // 
            this.menuItemEditMakeBlock.Index = 15;
            this.menuItemEditMakeBlock.Text = "Make Block";
            this.menuItemEditMakeBlock.Click += new System.EventHandler(this.menuItemEditMakeBlock_Click);
            // 
            // menuItemEditInsertBlock
            // 
            this.menuItemEditInsertBlock.Index = 16;
            this.menuItemEditInsertBlock.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            this.menuItemEditInsertBlock.Text = "Insert Block";
            this.menuItemEditInsertBlock.Click += new System.EventHandler(this.menuItemEditInsertBlock_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 17;
            this.menuItem13.Text = "-";
            // 
            // menuItemEditScale
            // 
            this.menuItemEditScale.Index = 18;
            this.menuItemEditScale.Text = "Scale";
            this.menuItemEditScale.Click += new System.EventHandler(this.menuItemEditScale_Click);
            // 
            // menuItemEditStretch
            // 
            this.menuItemEditStretch.Index = 19;
            this.menuItemEditStretch.Text = "Stretch";
            this.menuItemEditStretch.Click += new System.EventHandler(this.menuItemEditStretch_Click);
            // 
            // menuItemEditLengthen
            // 
            this.menuItemEditLengthen.Index = 20;
            this.menuItemEditLengthen.Text = "Lengthen";
            this.menuItemEditLengthen.Click += new System.EventHandler(this.menuItemEditLengthen_Click);
            // 
            // menuItemEditTrim
            // 
            this.menuItemEditTrim.Index = 21;
            this.menuItemEditTrim.Text = "Trim";
            this.menuItemEditTrim.Click += new System.EventHandler(this.menuItemEditTrim_Click);
            // 
            // menuItemEditExtend
            // 
            this.menuItemEditExtend.Index = 22;
            this.menuItemEditExtend.Text = "Extend";
            this.menuItemEditExtend.Click += new System.EventHandler(this.menuItemEditExtend_Click);
            // 
            // menuItemEditBreak
            // 
            this.menuItemEditBreak.Index = 23;
            this.menuItemEditBreak.Text = "Break";
            this.menuItemEditBreak.Click += new System.EventHandler(this.menuItemEditBreak_Click);
            // 
            // menuItemBreakLength
            // 
            this.menuItemBreakLength.Index = 24;
            this.menuItemBreakLength.Text = "Break By N Length";
            this.menuItemBreakLength.Click += new System.EventHandler(this.menuItemBreakN_Click);
            // 
            // menuItemBreakAngle
            // 
            this.menuItemBreakAngle.Index = 25;
            this.menuItemBreakAngle.Text = "Break By N Angle";
            this.menuItemBreakAngle.Click += new System.EventHandler(this.menuItemBreakAngle_Click);
            // 
            // menuItemEditAddingNode
            // 
            this.menuItemEditAddingNode.Index = 26;
            this.menuItemEditAddingNode.Text = "Adding Node";
            this.menuItemEditAddingNode.Click += new System.EventHandler(this.menuItemEditAddingNode_Click);
            // 
            // menuItemEditChamfer
            // 
            this.menuItemEditChamfer.Index = 27;
            this.menuItemEditChamfer.Text = "Chamfer";
            this.menuItemEditChamfer.Click += new System.EventHandler(this.menuItemEditChamfer_Click);
            // 
            // menuItemEditFillet
            // 
            this.menuItemEditFillet.Index = 28;
            this.menuItemEditFillet.Text = "Fillet";
            this.menuItemEditFillet.Click += new System.EventHandler(this.menuItemEditFillet_Click);
            // 
            // menuItemEditExplode
            // 
            this.menuItemEditExplode.Index = 29;
            this.menuItemEditExplode.Text = "Explode";
            this.menuItemEditExplode.Click += new System.EventHandler(this.menuItemEditExplode_Click);
            // 
            // menuItemEditMirror
            // 
            this.menuItemEditMirror.Index = 30;
            this.menuItemEditMirror.Text = "Mirror";
            this.menuItemEditMirror.Click += new System.EventHandler(this.menuItemEditMirror_Click);
            // 
            // menuItemEditMirrorCopy
            // 
            this.menuItemEditMirrorCopy.Index = 31;
            this.menuItemEditMirrorCopy.Text = "Mirror Copy";
            this.menuItemEditMirrorCopy.Click += new System.EventHandler(this.menuItemEditMirrorCopy_Click);
            // 
            // menuItemEditLineOffset
            // 
            this.menuItemEditLineOffset.Index = 32;
            this.menuItemEditLineOffset.Text = "Line Offset";
            this.menuItemEditLineOffset.Click += new System.EventHandler(this.menuItemEditLineOffset_Click);
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 33;
            this.menuItem22.Text = "-";
            // 
            // menuItemEditJoin
            // 
            this.menuItemEditJoin.Index = 34;
            this.menuItemEditJoin.Text = "Lines Join";
            this.menuItemEditJoin.Click += new System.EventHandler(this.menuItemEditJoin_Click);
            // 
            // menuItemDraw
            // 
            this.menuItemDraw.Index = 2;
            this.menuItemDraw.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDrawPenColor,
            this.menuItemDrawPenThink,
            this.menuItemDrawLineType,
            this.menuItemDrawDrawType,
            this.menuItem20,
            this.menuItemDrawHatch,
            this.menuItemDrawHatchDefinition,
            this.menuItem5,
            this.menuIteDrawmInsertImage,
            this.menuItemExportImage,
            this.menuItem26,
            this.menuItemDrawGradientHatch,
            this.menuItemDrawGradientHatchDefinition,
            this.menuItem27,
            this.menuItemDrawGradientTable});
            this.menuItemDraw.Text = "Draw";
            // 
            // menuItemDrawPenColor
            // 
            this.menuItemDrawPenColor.Index = 0;
            this.menuItemDrawPenColor.Text = "Pen Color ...";
            this.menuItemDrawPenColor.Click += new System.EventHandler(this.menuItemDrawPenColor_Click);
            // 
            // menuItemDrawPenThink
            // 
            this.menuItemDrawPenThink.Index = 1;
            this.menuItemDrawPenThink.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDrawPenThink1,
            this.menuItemDrawPenThink2,
            this.menuItemDrawPenThink3,
            this.menuItemDrawPenThink4,
            this.menuItemDrawPenThink5,
            this.menuItemDrawPenThink6,
            this.menuItemDrawPenThink7,
            this.menuItemDrawPenThink8,
            this.menuItemDrawPenThink9,
            this.menuItemDrawPenThink10,
            this.menuItemDrawPenThinkOther});
            this.menuItemDrawPenThink.Text = "Pen Think";
            // 
            // menuItemDrawPenThink1
            // 
            this.menuItemDrawPenThink1.Checked = true;
            this.menuItemDrawPenThink1.DefaultItem = true;
            this.menuItemDrawPenThink1.Index = 0;
            this.menuItemDrawPenThink1.Text = "1";
            this.menuItemDrawPenThink1.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink2
            // 
            this.menuItemDrawPenThink2.Index = 1;
            this.menuItemDrawPenThink2.Text = "2";
            this.menuItemDrawPenThink2.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink3
            // 
            this.menuItemDrawPenThink3.Index = 2;
            this.menuItemDrawPenThink3.Text = "3";
            this.menuItemDrawPenThink3.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink4
            // 
            this.menuItemDrawPenThink4.Index = 3;
            this.menuItemDrawPenThink4.Text = "4";
            this.menuItemDrawPenThink4.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink5
            // 
            this.menuItemDrawPenThink5.Index = 4;
            this.menuItemDrawPenThink5.Text = "5";
            this.menuItemDrawPenThink5.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink6
            // 
            this.menuItemDrawPenThink6.Index = 5;
            this.menuItemDrawPenThink6.Text = "6";
            this.menuItemDrawPenThink6.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink7
            // 
            this.menuItemDrawPenThink7.Index = 6;
            this.menuItemDrawPenThink7.Text = "7";
            this.menuItemDrawPenThink7.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink8
            // 
            this.menuItemDrawPenThink8.Index = 7;
            this.menuItemDrawPenThink8.Text = "8";
            this.menuItemDrawPenThink8.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink9
            // 
            this.menuItemDrawPenThink9.Index = 8;
            this.menuItemDrawPenThink9.Text = "9";
            this.menuItemDrawPenThink9.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThink10
            // 
            this.menuItemDrawPenThink10.Index = 9;
            this.menuItemDrawPenThink10.Text = "10";
            this.menuItemDrawPenThink10.Click += new System.EventHandler(this.menuItemDrawPenThink_Click);
            // 
            // menuItemDrawPenThinkOther
            // 
            this.menuItemDrawPenThinkOther.Enabled = false;
            this.menuItemDrawPenThinkOther.Index = 10;
            this.menuItemDrawPenThinkOther.Text = "Other...";
            this.menuItemDrawPenThinkOther.Click += new System.EventHandler(this.menuItemDrawPenThinkOther_Click);
            // 
            // menuItemDrawLineType
            // 
            this.menuItemDrawLineType.Index = 2;
            this.menuItemDrawLineType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDrawLineTypeSolid,
            this.menuItemDrawLineTypeDoted,
            this.menuItemDrawLineTypeDashed});
            this.menuItemDrawLineType.Text = "Line Type";
            // 
            // menuItemDrawLineTypeSolid
            // 
            this.menuItemDrawLineTypeSolid.Checked = true;
            this.menuItemDrawLineTypeSolid.DefaultItem = true;
            this.menuItemDrawLineTypeSolid.Index = 0;
            this.menuItemDrawLineTypeSolid.RadioCheck = true;
            this.menuItemDrawLineTypeSolid.Text = "Solid";
            this.menuItemDrawLineTypeSolid.Click += new System.EventHandler(this.menuItemDrawLineTypeSolid_Click);
            // 
            // menuItemDrawLineTypeDoted
            // 
            this.menuItemDrawLineTypeDoted.Index = 1;
            this.menuItemDrawLineTypeDoted.RadioCheck = true;
            this.menuItemDrawLineTypeDoted.Text = "Doted";
            this.menuItemDrawLineTypeDoted.Click += new System.EventHandler(this.menuItemDrawLineTypeDoted_Click);
            // 
            // menuItemDrawLineTypeDashed
            // 
            this.menuItemDrawLineTypeDashed.Index = 2;
            this.menuItemDrawLineTypeDashed.RadioCheck = true;
            this.menuItemDrawLineTypeDashed.Text = "Dashed";
            this.menuItemDrawLineTypeDashed.Click += new System.EventHandler(this.menuItemDrawLineTypeDashed_Click);
            // 
            // menuItemDrawDrawType
            // 
            this.menuItemDrawDrawType.Index = 3;
            this.menuItemDrawDrawType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDrawDrawTypeLine,
            this.menuItemDrawDrawTypePolyLine,
            this.menuItemDrawDrawTypeWipeout,
            this.menuItemDrawPolygon,
            this.menuItemDrawDrawTypeMultiLine,
            this.menuItemDrawDrawTypeFreeHandLine,
            this.menuItemDrawTypePolyCloud,
            this.menuItem15,
            this.menuItemDrawDrawTypeArch,
            this.menuItemDrawDrawTypeConstructArch,
            this.menuItem23,
            this.menuItemDrawDrawTypeCurve,
            this.menuItem14,
            this.menuItemDrawDrawTypeCircleByFreeHand,
            this.menuItemDrawDrawTypeCircleByRectangle,
            this.menuItemDrawDrawTypeCircleByPointRD,
            this.menuItemDrawDrawTypeCircleBy3Points,
            this.menuItem16,
            this.menuItemDrawDrawTypeEllipseByFreeHand,
            this.menuItemDrawDrawTypeEllipseByRectangle,
            this.menuItemDrawDrawTypeEllipseByPointRD,
            this.menuItem17,
            this.menuItemDrawDrawTypeRectangle,
            this.menuItem18,
            this.menuItemDrawDrawTypeText,
            this.menuItemDrawDrawTypeLimitedText,
            this.menuItemDrawDrawTypeGradientText,
            this.menuItem21,
            this.menuItemDrawPoint,
            this.menuItemDrawTypeConstructionLine,
            this.menuItemDrawTypeRay,
            this.menuItemDrawTypeCapLine,
            this.menuItemDrawTypeCapLineDefinition});
            this.menuItemDrawDrawType.Text = "Draw Type";
            // 
            // menuItemDrawDrawTypeLine
            // 
            this.menuItemDrawDrawTypeLine.Index = 0;
            this.menuItemDrawDrawTypeLine.Text = "Line";
            this.menuItemDrawDrawTypeLine.Click += new System.EventHandler(this.menuItemDrawDrawTypeLine_Click);
            // 
            // menuItemDrawDrawTypePolyLine
            // 
            this.menuItemDrawDrawTypePolyLine.Index = 1;
            this.menuItemDrawDrawTypePolyLine.Text = "Poly Line";
            this.menuItemDrawDrawTypePolyLine.Click += new System.EventHandler(this.menuItemDrawDrawTypePolyLine_Click);
            // 
            // menuItemDrawDrawTypeWipeout
            // 
            this.menuItemDrawDrawTypeWipeout.Index = 2;
            this.menuItemDrawDrawTypeWipeout.Text = "Closed Poly Line";
            this.menuItemDrawDrawTypeWipeout.Click += new System.EventHandler(this.menuItemDrawDrawTypeWipeout_Click);
            // 
            // menuItemDrawPolygon
            // 
            this.menuItemDrawPolygon.Index = 3;
            this.menuItemDrawPolygon.Text = "Polygon";
            this.menuItemDrawPolygon.Click += new System.EventHandler(this.menuItemDrawPolygon_Click);
            // 
            // menuItemDrawDrawTypeMultiLine
            // 
            this.menuItemDrawDrawTypeMultiLine.Index = 4;
            this.menuItemDrawDrawTypeMultiLine.Text = "Multi Line";
            this.menuItemDrawDrawTypeMultiLine.Click += new System.EventHandler(this.menuItemDrawDrawTypeMultiLine_Click);
            // 
            // menuItemDrawDrawTypeFreeHandLine
            // 
            this.menuItemDrawDrawTypeFreeHandLine.Index = 5;
            this.menuItemDrawDrawTypeFreeHandLine.Text = "Free Hand Line";
            this.menuItemDrawDrawTypeFreeHandLine.Click += new System.EventHandler(this.menuItemDrawDrawTypeFreeHandLine_Click);
            // 
            // menuItemDrawTypePolyCloud
            // 
            this.menuItemDrawTypePolyCloud.Index = 6;
            this.menuItemDrawTypePolyCloud.Text = "Poly Cloud";
            this.menuItemDrawTypePolyCloud.Click += new System.EventHandler(this.menuItemDrawTypePolyCloud_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 7;
            this.menuItem15.Text = "-";
            // 
            // menuItemDrawDrawTypeArch
            // 
            this.menuItemDrawDrawTypeArch.Index = 8;
            this.menuItemDrawDrawTypeArch.Text = "Draw Arch";
            this.menuItemDrawDrawTypeArch.Click += new System.EventHandler(this.menuItemDrawDrawTypeArch_Click);
            // 
            // menuItemDrawDrawTypeConstructArch
            // 
            this.menuItemDrawDrawTypeConstructArch.Index = 9;
            this.menuItemDrawDrawTypeConstructArch.Text = "Construct Arch";
            this.menuItemDrawDrawTypeConstructArch.Click += new System.EventHandler(this.menuItemDrawDrawTypeConstructArch_Click);
            // 
            // menuItem23
            // 
            this.menuItem23.Index = 10;
            this.menuItem23.Text = "-";
            // 
            // menuItemDrawDrawTypeCurve
            // 
            this.menuItemDrawDrawTypeCurve.Index = 11;
            this.menuItemDrawDrawTypeCurve.Text = "Draw Curve";
            this.menuItemDrawDrawTypeCurve.Click += new System.EventHandler(this.menuItemDrawDrawTypeCurve_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 12;
            this.menuItem14.Text = "-";
            // 
            // menuItemDrawDrawTypeCircleByFreeHand
            // 
            this.menuItemDrawDrawTypeCircleByFreeHand.Index = 13;
            this.menuItemDrawDrawTypeCircleByFreeHand.Text = "Circle By Free Hand";
            this.menuItemDrawDrawTypeCircleByFreeHand.Click += new System.EventHandler(this.menuItemDrawDrawTypeCircleByFreeHand_Click);
            // 
            // menuItemDrawDrawTypeCircleByRectangle
            // 
            this.menuItemDrawDrawTypeCircleByRectangle.Index = 14;
            this.menuItemDrawDrawTypeCircleByRectangle.Text = "Circle By Rectangle";
            this.menuItemDrawDrawTypeCircleByRectangle.Click += new System.EventHandler(this.menuItemDrawDrawTypeCircleByRectangle_Click);
            // 
            // menuItemDrawDrawTypeCircleByPointRD
            // 
            this.menuItemDrawDrawTypeCircleByPointRD.Index = 15;
            this.menuItemDrawDrawTypeCircleByPointRD.Text = "Circle By Point+R/D";
            this.menuItemDrawDrawTypeCircleByPointRD.Click += new System.EventHandler(this.menuItemDrawDrawTypeCircleByPointRD_Click);
            // 
            // menuItemDrawDrawTypeCircleBy3Points
            // 
            this.menuItemDrawDrawTypeCircleBy3Points.Index = 16;
            this.menuItemDrawDrawTypeCircleBy3Points.Text = "Circle By 3-Points";
            this.menuItemDrawDrawTypeCircleBy3Points.Click += new System.EventHandler(this.menuItemDrawDrawTypeCircleBy3Points_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 17;
            this.menuItem16.Text = "-";
            // 
            // menuItemDrawDrawTypeEllipseByFreeHand
            // 
            this.menuItemDrawDrawTypeEllipseByFreeHand.Index = 18;
            this.menuItemDrawDrawTypeEllipseByFreeHand.Text = "Ellipse By Free Hand";
            this.menuItemDrawDrawTypeEllipseByFreeHand.Click += new System.EventHandler(this.menuItemDrawDrawTypeEllipseByFreeHand_Click);
            // 
            // menuItemDrawDrawTypeEllipseByRectangle
            // 
            this.menuItemDrawDrawTypeEllipseByRectangle.Index = 19;
            this.menuItemDrawDrawTypeEllipseByRectangle.Text = "Ellipse By Rectangle";
            this.menuItemDrawDrawTypeEllipseByRectangle.Click += new System.EventHandler(this.menuItemDrawDrawTypeEllipseByRectangle_Click);
            // 
            // menuItemDrawDrawTypeEllipseByPointRD
            // 
            this.menuItemDrawDrawTypeEllipseByPointRD.Index = 20;
            this.menuItemDrawDrawTypeEllipseByPointRD.Text = "Ellipse By Point+R/D";
            this.menuItemDrawDrawTypeEllipseByPointRD.Click += new System.EventHandler(this.menuItemDrawDrawTypeEllipseByPointRD_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 21;
            this.menuItem17.Text = "-";
            // 
            // menuItemDrawDrawTypeRectangle
            // 
            this.menuItemDrawDrawTypeRectangle.Index = 22;
            this.menuItemDrawDrawTypeRectangle.Text = "Rectangle";
            this.menuItemDrawDrawTypeRectangle.Click += new System.EventHandler(this.menuItemDrawDrawTypeRectangle_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 23;
            this.menuItem18.Text = "-";
            // 
            // menuItemDrawDrawTypeText
            // 
            this.menuItemDrawDrawTypeText.Index = 24;
            this.menuItemDrawDrawTypeText.Text = "Text";
            this.menuItemDrawDrawTypeText.Click += new System.EventHandler(this.menuItemDrawDrawTypeText_Click);
            // 
            // menuItemDrawDrawTypeLimitedText
            // 
            this.menuItemDrawDrawTypeLimitedText.Index = 25;
            this.menuItemDrawDrawTypeLimitedText.Text = "Limited Text";
            this.menuItemDrawDrawTypeLimitedText.Click += new System.EventHandler(this.menuItemDrawDrawTypeLimitedText_Click);
            // 
            // menuItemDrawDrawTypeGradientText
            // 
            this.menuItemDrawDrawTypeGradientText.Index = 26;
            this.menuItemDrawDrawTypeGradientText.Text = "&Gradient Text";
            this.menuItemDrawDrawTypeGradientText.Click += new System.EventHandler(this.menuItemDrawDrawTypeGradientText_Click);
            // 
            // menuItem21
            // 
            this.menuItem21.Index = 27;
            this.menuItem21.Text = "-";
            // 
            // menuItemDrawPoint
            // 
            this.menuItemDrawPoint.Index = 28;
            this.menuItemDrawPoint.Text = "Point";
            this.menuItemDrawPoint.Click += new System.EventHandler(this.menuItemDrawPoint_Click);
            // 
            // menuItemDrawTypeConstructionLine
            // 
            this.menuItemDrawTypeConstructionLine.Index = 29;
            this.menuItemDrawTypeConstructionLine.Text = "Construction Line";
            this.menuItemDrawTypeConstructionLine.Click += new System.EventHandler(this.menuItemDrawTypeConstructionLine_Click);
            // 
            // menuItemDrawTypeRay
            // 
            this.menuItemDrawTypeRay.Index = 30;
            this.menuItemDrawTypeRay.Text = "Ray";
            this.menuItemDrawTypeRay.Click += new System.EventHandler(this.menuItemDrawTypeRay_Click);
            // 
            // menuItemDrawTypeCapLine
            // 
            this.menuItemDrawTypeCapLine.Index = 31;
            this.menuItemDrawTypeCapLine.Text = "Cap Line";
            this.menuItemDrawTypeCapLine.Click += new System.EventHandler(this.menuItemDrawTypeCapLine_Click);
            // 
            // menuItemDrawTypeCapLineDefinition
            // 
            this.menuItemDrawTypeCapLineDefinition.Index = 32;
            this.menuItemDrawTypeCapLineDefinition.Text = "Cap Line Definition";
            this.menuItemDrawTypeCapLineDefinition.Click += new System.EventHandler(this.menuItemDrawTypeCapLineDefinition_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Index = 4;
            this.menuItem20.Text = "-";
            // 
            // menuItemDrawHatch
            // 
            this.menuItemDrawHatch.Index = 5;
            this.menuItemDrawHatch.Text = "Create Hatch";
            this.menuItemDrawHatch.Click += new System.EventHandler(this.menuItemDrawHatch_Click);
            // 
            // menuItemDrawHatchDefinition
            // 
            this.menuItemDrawHatchDefinition.Index = 6;
            this.menuItemDrawHatchDefinition.Text = "Hatch Definition";
            this.menuItemDrawHatchDefinition.Click += new System.EventHandler(this.menuItemDrawHatchDefinition_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 7;
            this.menuItem5.Text = "-";
            // 
            // menuIteDrawmInsertImage
            // 
            this.menuIteDrawmInsertImage.Index = 8;
            this.menuIteDrawmInsertImage.Text = "&Insert Image";
            this.menuIteDrawmInsertImage.Click += new System.EventHandler(this.menuIteDrawmInsertImage_Click);
            // 
            // menuItemExportImage
            // 
            this.menuItemExportImage.Index = 9;
            this.menuItemExportImage.Text = "&Export Image";
            this.menuItemExportImage.Click += new System.EventHandler(this.menuItemExportImage_Click);
            // 
            // menuItem26
            // 
            this.menuItem26.Index = 10;
            this.menuItem26.Text = "-";
            // 
            // menuItemDrawGradientHatch
            // 
            this.menuItemDrawGradientHatch.Index = 11;
            this.menuItemDrawGradientHatch.Text = "Create Gradient Hatch";
            this.menuItemDrawGradientHatch.Click += new System.EventHandler(this.menuItemDrawGradientHatch_Click);
            // 
            // menuItemDrawGradientHatchDefinition
            // 
            this.menuItemDrawGradientHatchDefinition.Index = 12;
            this.menuItemDrawGradientHatchDefinition.Text = "Gradient Hatch Definition";
            this.menuItemDrawGradientHatchDefinition.Click += new System.EventHandler(this.menuItemDrawGradientHatchDefinition_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Index = 13;
            this.menuItem27.Text = "-";
            // 
            // menuItemDrawGradientTable
            // 
            this.menuItemDrawGradientTable.Index = 14;
            this.menuItemDrawGradientTable.Text = "Table...";
            this.menuItemDrawGradientTable.Click += new System.EventHandler(this.menuItemDrawGradientTable_Click);
            // 
            // menuItemDimension
            // 
            this.menuItemDimension.Index = 3;
            this.menuItemDimension.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDimensionLinear,
            this.menuItemDimensionAligned,
            this.menuItemDimensionOrdinate,
            this.menuItemDimensionRadius,
            this.menuItemDimensionDiameter,
            this.menuItemDimensionAngular,
            this.menuItemDimensionQuick,
            this.menuItemDimensionBaseLine,
            this.menuItemDimensionContinue,
            this.menuItemDimensionQuickLeader,
            this.menuItemDimensionTolerance,
            this.menuItem19,
            this.menuItemDimensionCenterMark,
            this.menuItemDimensionDimensionEdit,
            this.menuItemDimensionDimensionTextEdit,
            this.menuItemDimensionDimensionUpdate,
            this.menuItemDimensionDimensionStyle});
            this.menuItemDimension.Text = "Dimension";
            // 
            // menuItemDimensionLinear
            // 
            this.menuItemDimensionLinear.Index = 0;
            this.menuItemDimensionLinear.Text = "Linear";
            this.menuItemDimensionLinear.Click += new System.EventHandler(this.menuItemDimensionLinear_Click);
            // 
            // menuItemDimensionAligned
            // 
            this.menuItemDimensionAligned.Index = 1;
            this.menuItemDimensionAligned.Text = "Aligned";
            this.menuItemDimensionAligned.Click += new System.EventHandler(this.menuItemDimensionAligned_Click);
            // 
            // menuItemDimensionOrdinate
            // 
            this.menuItemDimensionOrdinate.Enabled = false;
            this.menuItemDimensionOrdinate.Index = 2;
            this.menuItemDimensionOrdinate.Text = "Ordinate";
            this.menuItemDimensionOrdinate.Click += new System.EventHandler(this.menuItemDimensionOrdinate_Click);
            // 
            // menuItemDimensionRadius
            // 
            this.menuItemDimensionRadius.Index = 3;
            this.menuItemDimensionRadius.Text = "Radius";
            this.menuItemDimensionRadius.Click += new System.EventHandler(this.menuItemDimensionRadius_Click);
            // 
            // menuItemDimensionDiameter
            // 
            this.menuItemDimensionDiameter.Index = 4;
            this.menuItemDimensionDiameter.Text = "Diameter";
            this.menuItemDimensionDiameter.Click += new System.EventHandler(this.menuItemDimensionDiameter_Click);
            // 
            // menuItemDimensionAngular
            // 
            this.menuItemDimensionAngular.Index = 5;
            this.menuItemDimensionAngular.Text = "Angular";
            this.menuItemDimensionAngular.Click += new System.EventHandler(this.menuItemDimensionAngular_Click);
            // 
            // menuItemDimensionQuick
            // 
            this.menuItemDimensionQuick.Enabled = false;
            this.menuItemDimensionQuick.Index = 6;
            this.menuItemDimensionQuick.Text = "Quick";
            this.menuItemDimensionQuick.Click += new System.EventHandler(this.menuItemDimensionQuick_Click);
            // 
            // menuItemDimensionBaseLine
            // 
            this.menuItemDimensionBaseLine.Enabled = false;
            this.menuItemDimensionBaseLine.Index = 7;
            this.menuItemDimensionBaseLine.Text = "Base Line";
            this.menuItemDimensionBaseLine.Click += new System.EventHandler(this.menuItemDimensionBaseLine_Click);
            // 
            // menuItemDimensionContinue
            // 
            this.menuItemDimensionContinue.Enabled = false;
            this.menuItemDimensionContinue.Index = 8;
            this.menuItemDimensionContinue.Text = "Continue";
            this.menuItemDimensionContinue.Click += new System.EventHandler(this.menuItemDimensionContinue_Click);
            // 
            // menuItemDimensionQuickLeader
            // 
            this.menuItemDimensionQuickLeader.Enabled = false;
            this.menuItemDimensionQuickLeader.Index = 9;
            this.menuItemDimensionQuickLeader.Text = "Quick Leader";
            this.menuItemDimensionQuickLeader.Click += new System.EventHandler(this.menuItemDimensionQuickLeader_Click);
            // 
            // menuItemDimensionTolerance
            // 
            this.menuItemDimensionTolerance.Enabled = false;
            this.menuItemDimensionTolerance.Index = 10;
            this.menuItemDimensionTolerance.Text = "Tolerance";
            this.menuItemDimensionTolerance.Click += new System.EventHandler(this.menuItemDimensionTolerance_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 11;
            this.menuItem19.Text = "-";
            // 
            // menuItemDimensionCenterMark
            // 
            this.menuItemDimensionCenterMark.Enabled = false;
            this.menuItemDimensionCenterMark.Index = 12;
            this.menuItemDimensionCenterMark.Text = "Center Mark";
            this.menuItemDimensionCenterMark.Click += new System.EventHandler(this.menuItemDimensionCenterMark_Click);
            // 
            // menuItemDimensionDimensionEdit
            // 
            this.menuItemDimensionDimensionEdit.Enabled = false;
            this.menuItemDimensionDimensionEdit.Index = 13;
            this.menuItemDimensionDimensionEdit.Text = "Dimension Edit";
            this.menuItemDimensionDimensionEdit.Click += new System.EventHandler(this.menuItemDimensionDimensionEdit_Click);
            // 
            // menuItemDimensionDimensionTextEdit
            // 
            this.menuItemDimensionDimensionTextEdit.Enabled = false;
            this.menuItemDimensionDimensionTextEdit.Index = 14;
            this.menuItemDimensionDimensionTextEdit.Text = "Dimension Text Edit";
            this.menuItemDimensionDimensionTextEdit.Click += new System.EventHandler(this.menuItemDimensionDimensionTextEdit_Click);
            // 
            // menuItemDimensionDimensionUpdate
            // 
            this.menuItemDimensionDimensionUpdate.Enabled = false;
            this.menuItemDimensionDimensionUpdate.Index = 15;
            this.menuItemDimensionDimensionUpdate.Text = "Dimension Update";
            this.menuItemDimensionDimensionUpdate.Click += new System.EventHandler(this.menuItemDimensionDimensionUpdate_Click);
            // 
            // menuItemDimensionDimensionStyle
            // 
            this.menuItemDimensionDimensionStyle.Index = 16;
            this.menuItemDimensionDimensionStyle.Text = "Dimension Style";
            this.menuItemDimensionDimensionStyle.Click += new System.EventHandler(this.menuItemDimensionDimensionStyle_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInfoLayerManager,
            this.menuItem28,
            this.menuItemProperty,
            this.menuItem4,
            this.menuItemDistance,
            this.menuItemLength,
            this.menuItemAngle,
            this.menuItemArea,
            this.menuItem24,
            this.menuItemInfoObjectMatching,
            this.menuItem25,
            this.menuItemCopy2Clipboard,
            this.menuItemPasteFromClipboard});
            this.menuItem3.Text = "Info";
            // 
            // menuItemInfoLayerManager
            // 
            this.menuItemInfoLayerManager.Enabled = false;
            this.menuItemInfoLayerManager.Index = 0;
            this.menuItemInfoLayerManager.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.menuItemInfoLayerManager.Text = "Layer Manager";
            this.menuItemInfoLayerManager.Click += new System.EventHandler(this.menuItemInfoLayerManager_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Index = 1;
            this.menuItem28.Text = "-";
            // 
            // menuItemProperty
            // 
            this.menuItemProperty.Index = 2;
            this.menuItemProperty.Text = "Property";
            this.menuItemProperty.Click += new System.EventHandler(this.menuItemProperty_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            // 
            // menuItemDistance
            // 
            this.menuItemDistance.Index = 4;
            this.menuItemDistance.Text = "Distance";
            this.menuItemDistance.Click += new System.EventHandler(this.menuItemDistance_Click);
            // 
            // menuItemLength
            // 
            this.menuItemLength.Index = 5;
            this.menuItemLength.Text = "Length";
            this.menuItemLength.Click += new System.EventHandler(this.menuItemLength_Click);
            // 
            // menuItemAngle
            // 
            this.menuItemAngle.Index = 6;
            this.menuItemAngle.Text = "Angle";
            this.menuItemAngle.Click += new System.EventHandler(this.menuItemAngle_Click);
            // 
            // menuItemArea
            // 
            this.menuItemArea.Index = 7;
            this.menuItemArea.Text = "Area";
            this.menuItemArea.Click += new System.EventHandler(this.menuItemArea_Click);
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 8;
            this.menuItem24.Text = "-";
            // 
            // menuItemInfoObjectMatching
            // 
            this.menuItemInfoObjectMatching.Index = 9;
            this.menuItemInfoObjectMatching.Text = "Object Matching";
            this.menuItemInfoObjectMatching.Click += new System.EventHandler(this.menuItemInfoObjectMatching_Click);
            // 
            // menuItem25
            // 
            this.menuItem25.Index = 10;
            this.menuItem25.Text = "-";
            // 
            // menuItemCopy2Clipboard
            // 
            this.menuItemCopy2Clipboard.Index = 11;
            this.menuItemCopy2Clipboard.Text = "&Copy to Clipboard";
            this.menuItemCopy2Clipboard.Click += new System.EventHandler(this.menuItemCopy2Clipboard_Click);
            // 
            // menuItemPasteFromClipboard
            // 
            this.menuItemPasteFromClipboard.Index = 12;
            this.menuItemPasteFromClipboard.Text = "&Paste from Clipboard";
            this.menuItemPasteFromClipboard.Click += new System.EventHandler(this.menuItemPasteFromClipboard_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Popup += new System.EventHandler(this._ContextMenu);
            // 
            // lblMousePos
            // 
            this.lblMousePos.Location = new System.Drawing.Point(168, 48);
            this.lblMousePos.Name = "lblMousePos";
            this.lblMousePos.Size = new System.Drawing.Size(100, 23);
            this.lblMousePos.TabIndex = 0;
            this.lblMousePos.Visible = false;
            // 
            // CGarveLinView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(5500, 4250);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(354, 70);
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.lblMousePos);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DockableAreas = ((WeifenLuo.WinFormsUI.DockAreas)((WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.Document)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "CGarveLinView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CGarveLinView_FormClosed);
            this.DoubleClick += new System.EventHandler(this.CGarveLinView_DoubleClick);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CGarveLinView_MouseUp);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CGarveLinView_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CGarveLinView_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CGarveLinView_KeyUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CGarveLinView_MouseMove);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.CGarveLinView_Scroll);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CGarveLinView_MouseDown);
            this.Load += new System.EventHandler(this.CGarveLinView_Load);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
