/*
 * Builds a dockable toolbox panel that works as an accordion: six category header buttons, with
 * only one category's tool buttons shown at a time and Up/Down arrows to scroll a long tool list.
 * The constructor fills cArray with each header and its tools, captures layout coordinates into X,
 * Y1, Y2 and H, and opens the General category. EventCatagoryButtons restacks the headers around
 * the open one and positions its tools, while the arrow handlers shift only those tools by one row
 * and recompute which arrows are enabled. Every tool in cArray shares one click handler, which
 * unchecks the other tools and forwards the click by button Name to a menu item of the main form's
 * active view.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
{
	/// <summary>
	/// Summary description for DummyToolbox.
	/// </summary>
	public class DummyToolbox : WeifenLuo.WinFormsUI.DockContent
	{
		/// <summary>
		/// Holds the arrow images used by the Up and Down buttons.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		private WeifenLuo.WinFormsUI.InertButton inertButtonUp;
		private WeifenLuo.WinFormsUI.InertButton inertButtonDown;
		private WeifenLuo.WinFormsUI.InertButton inertButtonGeneral;
		private System.Windows.Forms.ImageList imageList1;
		private WeifenLuo.WinFormsUI.InertButton inertButtonDraw;
		private WeifenLuo.WinFormsUI.InertButton inertButtonZoom;
		private WeifenLuo.WinFormsUI.InertButton inertButtonEdit;
		private WeifenLuo.WinFormsUI.InertButton inertButtonDim;
		private WeifenLuo.WinFormsUI.InertButton ibEreaser;
		private WeifenLuo.WinFormsUI.InertButton ibCopy;
		private WeifenLuo.WinFormsUI.InertButton ibOffset;
		private WeifenLuo.WinFormsUI.InertButton ibMove;
		private WeifenLuo.WinFormsUI.InertButton ibRotate;
		private WeifenLuo.WinFormsUI.InertButton ibScale;
		private WeifenLuo.WinFormsUI.InertButton ibMirror;
		private WeifenLuo.WinFormsUI.InertButton ibArray;
		private WeifenLuo.WinFormsUI.InertButton ibLengthen;
		private WeifenLuo.WinFormsUI.InertButton ibTrim;
		private WeifenLuo.WinFormsUI.InertButton ibExtend;
		private WeifenLuo.WinFormsUI.InertButton ibBreak;
		private WeifenLuo.WinFormsUI.InertButton ibChamfer;
		private WeifenLuo.WinFormsUI.InertButton ibFillet;
		private WeifenLuo.WinFormsUI.InertButton ibExplode;
		private WeifenLuo.WinFormsUI.InertButton ibStretch;
		private WeifenLuo.WinFormsUI.InertButton ibLine;
		private WeifenLuo.WinFormsUI.InertButton ibConstractionLine;
		private WeifenLuo.WinFormsUI.InertButton ibMultiline;
		private WeifenLuo.WinFormsUI.InertButton ibPolyline;
		private WeifenLuo.WinFormsUI.InertButton ibPolygon;
		private WeifenLuo.WinFormsUI.InertButton ibRectangle;
		private WeifenLuo.WinFormsUI.InertButton ibArc;
		private WeifenLuo.WinFormsUI.InertButton ibCircle;
		private WeifenLuo.WinFormsUI.InertButton ibSpline;
		private WeifenLuo.WinFormsUI.InertButton ibEllipse;
		private WeifenLuo.WinFormsUI.InertButton ibInsertBlock;
		private WeifenLuo.WinFormsUI.InertButton ibMakeBlock;
		private WeifenLuo.WinFormsUI.InertButton ibPoint;
		private WeifenLuo.WinFormsUI.InertButton ibHatch;
		private WeifenLuo.WinFormsUI.InertButton ibMultilineText;
		private WeifenLuo.WinFormsUI.InertButton ibZoomRealTime;
		private WeifenLuo.WinFormsUI.InertButton ibZoomRealPrevious;
		private WeifenLuo.WinFormsUI.InertButton ibZoomWindow;
		private WeifenLuo.WinFormsUI.InertButton ibZoomDynimic;
		private WeifenLuo.WinFormsUI.InertButton ibZoomScale;
		private WeifenLuo.WinFormsUI.InertButton ibZoomCenter;
		private WeifenLuo.WinFormsUI.InertButton ibZoomIn;
		private WeifenLuo.WinFormsUI.InertButton ibZoomOut;
		private WeifenLuo.WinFormsUI.InertButton ibZoomAll;
		private WeifenLuo.WinFormsUI.InertButton ibZoomExtents;
		private WeifenLuo.WinFormsUI.InertButton ibLinearDimension;
		private WeifenLuo.WinFormsUI.InertButton ibAlignedDimension;
		private WeifenLuo.WinFormsUI.InertButton ibOrdinateDimension;
		private WeifenLuo.WinFormsUI.InertButton ibRadiusDimension;
		private WeifenLuo.WinFormsUI.InertButton ibDiameterDimension;
		private WeifenLuo.WinFormsUI.InertButton ibAngularDimension;
		private WeifenLuo.WinFormsUI.InertButton ibQuickDimension;
		private WeifenLuo.WinFormsUI.InertButton ibBaseLineDimension;
		private WeifenLuo.WinFormsUI.InertButton ibContinueDimension;
		private WeifenLuo.WinFormsUI.InertButton ibQuickLeaderDim;
		private WeifenLuo.WinFormsUI.InertButton ibToleranceDim;
		private WeifenLuo.WinFormsUI.InertButton ibCenterMark;
		private WeifenLuo.WinFormsUI.InertButton ibDimensionEditDim;
		private WeifenLuo.WinFormsUI.InertButton ibDimensionTextEditDim;
		private WeifenLuo.WinFormsUI.InertButton ibDimensionUpdateDim;
		private WeifenLuo.WinFormsUI.InertButton ibDimensionStyleDim;
		private WeifenLuo.WinFormsUI.InertButton ibTempTrackPoint;
		private WeifenLuo.WinFormsUI.InertButton ibSnapFrom;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToEndPoint;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToMidoint;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToIntersection;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToApparentIntersect;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToExtension;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToCenter;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToQuadrant;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToTangent;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToPerpendicular;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToParallel;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToInsert;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToNode;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToNearest;
		private WeifenLuo.WinFormsUI.InertButton ibSnapToNone;
		private WeifenLuo.WinFormsUI.InertButton ibSnapSettings;
		private WeifenLuo.WinFormsUI.InertButton ibGeneral;
		private WeifenLuo.WinFormsUI.InertButton ibFreeHandDraw;
		private WeifenLuo.WinFormsUI.InertButton ibRegion;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Left edge shared by every header and tool button, taken from the General header in
		/// setOutletData.
		/// </summary>
		private int X;
		/// <summary>
		/// Top row where header stacking starts, taken from the Draw header.
		/// </summary>
		private int Y1;
		/// <summary>
		/// Lowest stacking row: the larger of the Down button's top and the General header's top.
		/// </summary>
		private int Y2;
		/// <summary>
		/// Row height used for every stacking and scrolling step, taken from the Down button.
		/// </summary>
		private int H;
		/// <summary>
		/// Width of the Draw header, captured in setOutletData.
		/// </summary>
		private int W1;
		/// <summary>
		/// Width of the General header, captured in setOutletData.
		/// </summary>
		private int W2;
		/// <summary>
		/// Full header size, rebuilt on each EventCatagoryButtons call from the wider of the Draw
		/// and General headers.
		/// </summary>
		private System.Drawing.Size S1;
		/// <summary>
		/// Shortened header size for the two header rows that share a row with an arrow button.
		/// </summary>
		private System.Drawing.Size S2;
		private WeifenLuo.WinFormsUI.InertButton ibRefreshScreen;
		/// <summary>
		/// Object Snap header, index 4 in cArray.
		/// </summary>
		private WeifenLuo.WinFormsUI.InertButton inertButtonObjectSnap;
		/// <summary>
		/// Each entry is a two-item ArrayList: [0] is the category header InertButton and [1] is an
		/// ArrayList of its tool buttons. Entry order must match the indices passed to
		/// EventCatagoryButtons: 0 Draw, 1 Zoom, 2 Edit, 3 Dimension, 4 Object Snap, 5 General.
		/// </summary>
		private ArrayList cArray;
		/// <summary>
		/// Starts on the last category (General), which CreateCategoryArray opens first. It must
		/// stay a valid index into cArray, because the scroll handlers index with it directly.
		/// </summary>
		private int nCurrentCategoryInd = 5;

		/// <summary>
		/// InitializeComponent has to come first, because CreateCategoryArray stores the button
		/// instances it creates.
		/// </summary>
		public DummyToolbox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must run before CreateEventAllActionButton, because that method walks cArray and
			// would find it null.
			CreateCategoryArray();
			// Click handlers are added with +=, so this must run only once; a second call would
			// make each tool click fire the handler twice.
			CreateEventAllActionButton();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed resources are released, and only when called from Dispose rather than a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					// This disposes the two ImageLists, which were registered with components when
					// they were created; child controls are disposed by base.Dispose.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyToolbox));
            this.inertButtonUp = new WeifenLuo.WinFormsUI.InertButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.inertButtonGeneral = new WeifenLuo.WinFormsUI.InertButton();
            this.inertButtonDown = new WeifenLuo.WinFormsUI.InertButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.inertButtonDraw = new WeifenLuo.WinFormsUI.InertButton();
            this.inertButtonZoom = new WeifenLuo.WinFormsUI.InertButton();
            this.inertButtonEdit = new WeifenLuo.WinFormsUI.InertButton();
            this.inertButtonDim = new WeifenLuo.WinFormsUI.InertButton();
            this.inertButtonObjectSnap = new WeifenLuo.WinFormsUI.InertButton();
            this.ibEreaser = new WeifenLuo.WinFormsUI.InertButton();
            this.ibCopy = new WeifenLuo.WinFormsUI.InertButton();
            this.ibMirror = new WeifenLuo.WinFormsUI.InertButton();
            this.ibOffset = new WeifenLuo.WinFormsUI.InertButton();
            this.ibArray = new WeifenLuo.WinFormsUI.InertButton();
            this.ibMove = new WeifenLuo.WinFormsUI.InertButton();
            this.ibRotate = new WeifenLuo.WinFormsUI.InertButton();
            this.ibScale = new WeifenLuo.WinFormsUI.InertButton();
            this.ibStretch = new WeifenLuo.WinFormsUI.InertButton();
            this.ibLengthen = new WeifenLuo.WinFormsUI.InertButton();
            this.ibTrim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibExtend = new WeifenLuo.WinFormsUI.InertButton();
            this.ibBreak = new WeifenLuo.WinFormsUI.InertButton();
            this.ibChamfer = new WeifenLuo.WinFormsUI.InertButton();
            this.ibFillet = new WeifenLuo.WinFormsUI.InertButton();
            this.ibExplode = new WeifenLuo.WinFormsUI.InertButton();
            this.ibLine = new WeifenLuo.WinFormsUI.InertButton();
            this.ibConstractionLine = new WeifenLuo.WinFormsUI.InertButton();
            this.ibMultiline = new WeifenLuo.WinFormsUI.InertButton();
            this.ibPolyline = new WeifenLuo.WinFormsUI.InertButton();
            this.ibPolygon = new WeifenLuo.WinFormsUI.InertButton();
            this.ibRectangle = new WeifenLuo.WinFormsUI.InertButton();
            this.ibArc = new WeifenLuo.WinFormsUI.InertButton();
            this.ibCircle = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSpline = new WeifenLuo.WinFormsUI.InertButton();
            this.ibEllipse = new WeifenLuo.WinFormsUI.InertButton();
            this.ibInsertBlock = new WeifenLuo.WinFormsUI.InertButton();
            this.ibMakeBlock = new WeifenLuo.WinFormsUI.InertButton();
            this.ibPoint = new WeifenLuo.WinFormsUI.InertButton();
            this.ibHatch = new WeifenLuo.WinFormsUI.InertButton();
            this.ibRegion = new WeifenLuo.WinFormsUI.InertButton();
            this.ibMultilineText = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomRealTime = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomRealPrevious = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomWindow = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomDynimic = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomScale = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomCenter = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomIn = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomOut = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomAll = new WeifenLuo.WinFormsUI.InertButton();
            this.ibZoomExtents = new WeifenLuo.WinFormsUI.InertButton();
            this.ibLinearDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibAlignedDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibOrdinateDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibRadiusDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibDiameterDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibAngularDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibQuickDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibBaseLineDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibContinueDimension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibQuickLeaderDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibToleranceDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibCenterMark = new WeifenLuo.WinFormsUI.InertButton();
            this.ibDimensionEditDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibDimensionTextEditDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibDimensionUpdateDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibDimensionStyleDim = new WeifenLuo.WinFormsUI.InertButton();
            this.ibTempTrackPoint = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapFrom = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToEndPoint = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToMidoint = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToIntersection = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToApparentIntersect = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToExtension = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToCenter = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToQuadrant = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToTangent = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToPerpendicular = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToParallel = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToInsert = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToNode = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToNearest = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapToNone = new WeifenLuo.WinFormsUI.InertButton();
            this.ibSnapSettings = new WeifenLuo.WinFormsUI.InertButton();
            this.ibGeneral = new WeifenLuo.WinFormsUI.InertButton();
            this.ibFreeHandDraw = new WeifenLuo.WinFormsUI.InertButton();
            this.ibRefreshScreen = new WeifenLuo.WinFormsUI.InertButton();
            this.SuspendLayout();
            // 
            // inertButtonUp
            // 
            this.inertButtonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonUp.CheckState = false;
            this.inertButtonUp.Enabled = false;
            this.inertButtonUp.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("inertButtonUp.ImageDisabled")));
            this.inertButtonUp.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("inertButtonUp.ImageEnabled")));
            this.inertButtonUp.ImageList = this.imageList;
            this.inertButtonUp.IsPopup = true;
            this.inertButtonUp.Location = new System.Drawing.Point(144, 105);
            this.inertButtonUp.Name = "inertButtonUp";
            this.inertButtonUp.Size = new System.Drawing.Size(21, 21);
            this.inertButtonUp.TabIndex = 0;
            this.inertButtonUp.Click += new System.EventHandler(this.inertButtonUp_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Black;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // inertButtonGeneral
            // 
            this.inertButtonGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonGeneral.CheckState = false;
            this.inertButtonGeneral.IsPopup = true;
            this.inertButtonGeneral.Location = new System.Drawing.Point(4, 105);
            this.inertButtonGeneral.Name = "inertButtonGeneral";
            this.inertButtonGeneral.Size = new System.Drawing.Size(139, 21);
            this.inertButtonGeneral.TabIndex = 1;
            this.inertButtonGeneral.Text = "General";
            this.inertButtonGeneral.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonGeneral.Click += new System.EventHandler(this.inertButtonGeneral_Click);
            // 
            // inertButtonDown
            // 
            this.inertButtonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonDown.CheckState = false;
            this.inertButtonDown.Enabled = false;
            this.inertButtonDown.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("inertButtonDown.ImageDisabled")));
            this.inertButtonDown.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("inertButtonDown.ImageEnabled")));
            this.inertButtonDown.ImageList = this.imageList;
            this.inertButtonDown.IsPopup = true;
            this.inertButtonDown.Location = new System.Drawing.Point(144, 722);
            this.inertButtonDown.Name = "inertButtonDown";
            this.inertButtonDown.Size = new System.Drawing.Size(21, 21);
            this.inertButtonDown.TabIndex = 3;
            this.inertButtonDown.Click += new System.EventHandler(this.inertButtonDown_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // inertButtonDraw
            // 
            this.inertButtonDraw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonDraw.CheckState = false;
            this.inertButtonDraw.IsPopup = true;
            this.inertButtonDraw.Location = new System.Drawing.Point(4, 0);
            this.inertButtonDraw.Name = "inertButtonDraw";
            this.inertButtonDraw.Size = new System.Drawing.Size(161, 21);
            this.inertButtonDraw.TabIndex = 19;
            this.inertButtonDraw.Text = "Draw";
            this.inertButtonDraw.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonDraw.Click += new System.EventHandler(this.inertButtonDraw_Click);
            // 
            // inertButtonZoom
            // 
            this.inertButtonZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonZoom.CheckState = false;
            this.inertButtonZoom.IsPopup = true;
            this.inertButtonZoom.Location = new System.Drawing.Point(4, 21);
            this.inertButtonZoom.Name = "inertButtonZoom";
            this.inertButtonZoom.Size = new System.Drawing.Size(161, 21);
            this.inertButtonZoom.TabIndex = 20;
            this.inertButtonZoom.Text = "Zoom";
            this.inertButtonZoom.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonZoom.Click += new System.EventHandler(this.inertButtonZoom_Click);
            // 
            // inertButtonEdit
            // 
            this.inertButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonEdit.CheckState = false;
            this.inertButtonEdit.IsPopup = true;
            this.inertButtonEdit.Location = new System.Drawing.Point(4, 42);
            this.inertButtonEdit.Name = "inertButtonEdit";
            this.inertButtonEdit.Size = new System.Drawing.Size(161, 21);
            this.inertButtonEdit.TabIndex = 21;
            this.inertButtonEdit.Text = "Edit";
            this.inertButtonEdit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonEdit.Click += new System.EventHandler(this.inertButtonEdit_Click);
            // 
            // inertButtonDim
            // 
            this.inertButtonDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonDim.CheckState = false;
            this.inertButtonDim.IsPopup = true;
            this.inertButtonDim.Location = new System.Drawing.Point(4, 63);
            this.inertButtonDim.Name = "inertButtonDim";
            this.inertButtonDim.Size = new System.Drawing.Size(161, 21);
            this.inertButtonDim.TabIndex = 22;
            this.inertButtonDim.Text = "Dimension";
            this.inertButtonDim.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonDim.Click += new System.EventHandler(this.inertButton4_Click);
            // 
            // inertButtonObjectSnap
            // 
            this.inertButtonObjectSnap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.inertButtonObjectSnap.CheckState = false;
            this.inertButtonObjectSnap.IsPopup = true;
            this.inertButtonObjectSnap.Location = new System.Drawing.Point(4, 84);
            this.inertButtonObjectSnap.Name = "inertButtonObjectSnap";
            this.inertButtonObjectSnap.Size = new System.Drawing.Size(161, 21);
            this.inertButtonObjectSnap.TabIndex = 23;
            this.inertButtonObjectSnap.Text = "Object Snap";
            this.inertButtonObjectSnap.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.inertButtonObjectSnap.Click += new System.EventHandler(this.inertButtonOption_Click);
            // 
            // ibEreaser
            // 
            this.ibEreaser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibEreaser.CheckState = false;
            this.ibEreaser.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibEreaser.ImageEnabled")));
            this.ibEreaser.IsCheck = true;
            this.ibEreaser.Location = new System.Drawing.Point(4, 128);
            this.ibEreaser.Name = "ibEreaser";
            this.ibEreaser.Size = new System.Drawing.Size(161, 21);
            this.ibEreaser.TabIndex = 32;
            this.ibEreaser.Text = "         Erease";
            this.ibEreaser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ibEreaser.ToolTipText = "Erease selected objects";
            // 
            // ibCopy
            // 
            this.ibCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibCopy.CheckState = false;
            this.ibCopy.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibCopy.ImageEnabled")));
            this.ibCopy.IsCheck = true;
            this.ibCopy.Location = new System.Drawing.Point(4, 128);
            this.ibCopy.Name = "ibCopy";
            this.ibCopy.Size = new System.Drawing.Size(161, 21);
            this.ibCopy.TabIndex = 33;
            this.ibCopy.Text = "         Copy Object";
            this.ibCopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibMirror
            // 
            this.ibMirror.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibMirror.CheckState = false;
            this.ibMirror.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibMirror.ImageEnabled")));
            this.ibMirror.IsCheck = true;
            this.ibMirror.Location = new System.Drawing.Point(4, 128);
            this.ibMirror.Name = "ibMirror";
            this.ibMirror.Size = new System.Drawing.Size(161, 21);
            this.ibMirror.TabIndex = 34;
            this.ibMirror.Text = "         Mirror";
            this.ibMirror.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibOffset
            // 
            this.ibOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibOffset.CheckState = false;
            this.ibOffset.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibOffset.ImageEnabled")));
            this.ibOffset.IsCheck = true;
            this.ibOffset.Location = new System.Drawing.Point(4, 128);
            this.ibOffset.Name = "ibOffset";
            this.ibOffset.Size = new System.Drawing.Size(161, 21);
            this.ibOffset.TabIndex = 35;
            this.ibOffset.Text = "         Offset";
            this.ibOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibArray
            // 
            this.ibArray.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibArray.CheckState = false;
            this.ibArray.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibArray.ImageEnabled")));
            this.ibArray.IsCheck = true;
            this.ibArray.Location = new System.Drawing.Point(4, 128);
            this.ibArray.Name = "ibArray";
            this.ibArray.Size = new System.Drawing.Size(161, 21);
            this.ibArray.TabIndex = 36;
            this.ibArray.Text = "         Array";
            this.ibArray.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibMove
            // 
            this.ibMove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibMove.CheckState = false;
            this.ibMove.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibMove.ImageEnabled")));
            this.ibMove.IsCheck = true;
            this.ibMove.Location = new System.Drawing.Point(4, 128);
            this.ibMove.Name = "ibMove";
            this.ibMove.Size = new System.Drawing.Size(161, 21);
            this.ibMove.TabIndex = 37;
            this.ibMove.Text = "         Move";
            this.ibMove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibRotate
            // 
            this.ibRotate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibRotate.CheckState = false;
            this.ibRotate.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibRotate.ImageEnabled")));
            this.ibRotate.IsCheck = true;
            this.ibRotate.Location = new System.Drawing.Point(4, 128);
            this.ibRotate.Name = "ibRotate";
            this.ibRotate.Size = new System.Drawing.Size(161, 21);
            this.ibRotate.TabIndex = 38;
            this.ibRotate.Text = "         Rotate";
            this.ibRotate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibScale
            // 
            this.ibScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibScale.CheckState = false;
            this.ibScale.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibScale.ImageEnabled")));
            this.ibScale.IsCheck = true;
            this.ibScale.Location = new System.Drawing.Point(4, 128);
            this.ibScale.Name = "ibScale";
            this.ibScale.Size = new System.Drawing.Size(161, 21);
            this.ibScale.TabIndex = 39;
            this.ibScale.Text = "         Scale";
            this.ibScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibStretch
            // 
            this.ibStretch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibStretch.CheckState = false;
            this.ibStretch.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibStretch.ImageEnabled")));
            this.ibStretch.IsCheck = true;
            this.ibStretch.Location = new System.Drawing.Point(4, 128);
            this.ibStretch.Name = "ibStretch";
            this.ibStretch.Size = new System.Drawing.Size(161, 21);
            this.ibStretch.TabIndex = 40;
            this.ibStretch.Text = "         Stretch";
            this.ibStretch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibLengthen
            // 
            this.ibLengthen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibLengthen.CheckState = false;
            this.ibLengthen.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibLengthen.ImageEnabled")));
            this.ibLengthen.IsCheck = true;
            this.ibLengthen.Location = new System.Drawing.Point(4, 128);
            this.ibLengthen.Name = "ibLengthen";
            this.ibLengthen.Size = new System.Drawing.Size(161, 21);
            this.ibLengthen.TabIndex = 41;
            this.ibLengthen.Text = "         Lengthen";
            this.ibLengthen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibTrim
            // 
            this.ibTrim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibTrim.CheckState = false;
            this.ibTrim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibTrim.ImageEnabled")));
            this.ibTrim.IsCheck = true;
            this.ibTrim.Location = new System.Drawing.Point(4, 128);
            this.ibTrim.Name = "ibTrim";
            this.ibTrim.Size = new System.Drawing.Size(161, 21);
            this.ibTrim.TabIndex = 42;
            this.ibTrim.Text = "         Trim";
            this.ibTrim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibExtend
            // 
            this.ibExtend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibExtend.CheckState = false;
            this.ibExtend.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibExtend.ImageEnabled")));
            this.ibExtend.IsCheck = true;
            this.ibExtend.Location = new System.Drawing.Point(4, 128);
            this.ibExtend.Name = "ibExtend";
            this.ibExtend.Size = new System.Drawing.Size(161, 21);
            this.ibExtend.TabIndex = 44;
            this.ibExtend.Text = "         Extend";
            this.ibExtend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibBreak
            // 
            this.ibBreak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibBreak.CheckState = false;
            this.ibBreak.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibBreak.ImageEnabled")));
            this.ibBreak.IsCheck = true;
            this.ibBreak.Location = new System.Drawing.Point(4, 128);
            this.ibBreak.Name = "ibBreak";
            this.ibBreak.Size = new System.Drawing.Size(161, 21);
            this.ibBreak.TabIndex = 45;
            this.ibBreak.Text = "         Break";
            this.ibBreak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibChamfer
            // 
            this.ibChamfer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibChamfer.CheckState = false;
            this.ibChamfer.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibChamfer.ImageEnabled")));
            this.ibChamfer.IsCheck = true;
            this.ibChamfer.Location = new System.Drawing.Point(4, 128);
            this.ibChamfer.Name = "ibChamfer";
            this.ibChamfer.Size = new System.Drawing.Size(161, 21);
            this.ibChamfer.TabIndex = 46;
            this.ibChamfer.Text = "         Chamfer";
            this.ibChamfer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibFillet
            // 
            this.ibFillet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibFillet.CheckState = false;
            this.ibFillet.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibFillet.ImageEnabled")));
            this.ibFillet.IsCheck = true;
            this.ibFillet.Location = new System.Drawing.Point(4, 128);
            this.ibFillet.Name = "ibFillet";
            this.ibFillet.Size = new System.Drawing.Size(161, 21);
            this.ibFillet.TabIndex = 47;
            this.ibFillet.Text = "         Fillet";
            this.ibFillet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibExplode
            // 
            this.ibExplode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibExplode.CheckState = false;
            this.ibExplode.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibExplode.ImageEnabled")));
            this.ibExplode.IsCheck = true;
            this.ibExplode.Location = new System.Drawing.Point(4, 130);
            this.ibExplode.Name = "ibExplode";
            this.ibExplode.Size = new System.Drawing.Size(161, 21);
            this.ibExplode.TabIndex = 48;
            this.ibExplode.Text = "         Explode";
            this.ibExplode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibLine
            // 
            this.ibLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibLine.CheckState = false;
            this.ibLine.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibLine.ImageEnabled")));
            this.ibLine.IsCheck = true;
            this.ibLine.Location = new System.Drawing.Point(4, 152);
            this.ibLine.Name = "ibLine";
            this.ibLine.Size = new System.Drawing.Size(161, 21);
            this.ibLine.TabIndex = 49;
            this.ibLine.Text = "         Line";
            this.ibLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibConstractionLine
            // 
            this.ibConstractionLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibConstractionLine.CheckState = false;
            this.ibConstractionLine.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibConstractionLine.ImageEnabled")));
            this.ibConstractionLine.IsCheck = true;
            this.ibConstractionLine.Location = new System.Drawing.Point(4, 152);
            this.ibConstractionLine.Name = "ibConstractionLine";
            this.ibConstractionLine.Size = new System.Drawing.Size(161, 21);
            this.ibConstractionLine.TabIndex = 50;
            this.ibConstractionLine.Text = "         Constraction Line";
            this.ibConstractionLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibMultiline
            // 
            this.ibMultiline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibMultiline.CheckState = false;
            this.ibMultiline.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibMultiline.ImageEnabled")));
            this.ibMultiline.IsCheck = true;
            this.ibMultiline.Location = new System.Drawing.Point(4, 152);
            this.ibMultiline.Name = "ibMultiline";
            this.ibMultiline.Size = new System.Drawing.Size(161, 21);
            this.ibMultiline.TabIndex = 51;
            this.ibMultiline.Text = "         Multiline";
            this.ibMultiline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibPolyline
            // 
            this.ibPolyline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibPolyline.CheckState = false;
            this.ibPolyline.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibPolyline.ImageEnabled")));
            this.ibPolyline.IsCheck = true;
            this.ibPolyline.Location = new System.Drawing.Point(4, 152);
            this.ibPolyline.Name = "ibPolyline";
            this.ibPolyline.Size = new System.Drawing.Size(161, 21);
            this.ibPolyline.TabIndex = 52;
            this.ibPolyline.Text = "         Polyline";
            this.ibPolyline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibPolygon
            // 
            this.ibPolygon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibPolygon.CheckState = false;
            this.ibPolygon.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibPolygon.ImageEnabled")));
            this.ibPolygon.IsCheck = true;
            this.ibPolygon.Location = new System.Drawing.Point(4, 152);
            this.ibPolygon.Name = "ibPolygon";
            this.ibPolygon.Size = new System.Drawing.Size(161, 21);
            this.ibPolygon.TabIndex = 53;
            this.ibPolygon.Text = "         Polygon";
            this.ibPolygon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibRectangle
            // 
            this.ibRectangle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibRectangle.CheckState = false;
            this.ibRectangle.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibRectangle.ImageEnabled")));
            this.ibRectangle.IsCheck = true;
            this.ibRectangle.Location = new System.Drawing.Point(4, 152);
            this.ibRectangle.Name = "ibRectangle";
            this.ibRectangle.Size = new System.Drawing.Size(161, 21);
            this.ibRectangle.TabIndex = 54;
            this.ibRectangle.Text = "         Rectangle";
            this.ibRectangle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibArc
            // 
            this.ibArc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibArc.CheckState = false;
            this.ibArc.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibArc.ImageEnabled")));
            this.ibArc.IsCheck = true;
            this.ibArc.Location = new System.Drawing.Point(4, 152);
            this.ibArc.Name = "ibArc";
            this.ibArc.Size = new System.Drawing.Size(161, 21);
            this.ibArc.TabIndex = 55;
            this.ibArc.Text = "         Arc";
            this.ibArc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibCircle
            // 
            this.ibCircle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibCircle.CheckState = false;
            this.ibCircle.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibCircle.ImageEnabled")));
            this.ibCircle.IsCheck = true;
            this.ibCircle.Location = new System.Drawing.Point(4, 152);
            this.ibCircle.Name = "ibCircle";
            this.ibCircle.Size = new System.Drawing.Size(161, 21);
            this.ibCircle.TabIndex = 56;
            this.ibCircle.Text = "         Circle";
            this.ibCircle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSpline
            // 
            this.ibSpline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSpline.CheckState = false;
            this.ibSpline.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSpline.ImageEnabled")));
            this.ibSpline.IsCheck = true;
            this.ibSpline.Location = new System.Drawing.Point(4, 152);
            this.ibSpline.Name = "ibSpline";
            this.ibSpline.Size = new System.Drawing.Size(161, 21);
            this.ibSpline.TabIndex = 57;
            this.ibSpline.Text = "         Spline";
            this.ibSpline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibEllipse
            // 
            this.ibEllipse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibEllipse.CheckState = false;
            this.ibEllipse.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibEllipse.ImageEnabled")));
            this.ibEllipse.IsCheck = true;
            this.ibEllipse.Location = new System.Drawing.Point(4, 152);
            this.ibEllipse.Name = "ibEllipse";
            this.ibEllipse.Size = new System.Drawing.Size(161, 21);
            this.ibEllipse.TabIndex = 58;
            this.ibEllipse.Text = "         Ellipse";
            this.ibEllipse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibInsertBlock
            // 
            this.ibInsertBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibInsertBlock.CheckState = false;
            this.ibInsertBlock.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibInsertBlock.ImageEnabled")));
            this.ibInsertBlock.IsCheck = true;
            this.ibInsertBlock.Location = new System.Drawing.Point(4, 152);
            this.ibInsertBlock.Name = "ibInsertBlock";
            this.ibInsertBlock.Size = new System.Drawing.Size(161, 21);
            this.ibInsertBlock.TabIndex = 59;
            this.ibInsertBlock.Text = "         InsertBlock";
            this.ibInsertBlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibMakeBlock
            // 
            this.ibMakeBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibMakeBlock.CheckState = false;
            this.ibMakeBlock.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibMakeBlock.ImageEnabled")));
            this.ibMakeBlock.IsCheck = true;
            this.ibMakeBlock.Location = new System.Drawing.Point(4, 152);
            this.ibMakeBlock.Name = "ibMakeBlock";
            this.ibMakeBlock.Size = new System.Drawing.Size(161, 21);
            this.ibMakeBlock.TabIndex = 60;
            this.ibMakeBlock.Text = "         MakeBlock";
            this.ibMakeBlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibPoint
            // 
            this.ibPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibPoint.CheckState = false;
            this.ibPoint.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibPoint.ImageEnabled")));
            this.ibPoint.IsCheck = true;
            this.ibPoint.Location = new System.Drawing.Point(4, 152);
            this.ibPoint.Name = "ibPoint";
            this.ibPoint.Size = new System.Drawing.Size(161, 21);
            this.ibPoint.TabIndex = 61;
            this.ibPoint.Text = "         Point";
            this.ibPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibHatch
            // 
            this.ibHatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibHatch.CheckState = false;
            this.ibHatch.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibHatch.ImageEnabled")));
            this.ibHatch.IsCheck = true;
            this.ibHatch.Location = new System.Drawing.Point(4, 152);
            this.ibHatch.Name = "ibHatch";
            this.ibHatch.Size = new System.Drawing.Size(161, 21);
            this.ibHatch.TabIndex = 62;
            this.ibHatch.Text = "         Hatch";
            this.ibHatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibRegion
            // 
            this.ibRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibRegion.CheckState = false;
            this.ibRegion.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibRegion.ImageEnabled")));
            this.ibRegion.IsCheck = true;
            this.ibRegion.Location = new System.Drawing.Point(4, 152);
            this.ibRegion.Name = "ibRegion";
            this.ibRegion.Size = new System.Drawing.Size(161, 21);
            this.ibRegion.TabIndex = 63;
            this.ibRegion.Text = "         Region";
            this.ibRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibMultilineText
            // 
            this.ibMultilineText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibMultilineText.CheckState = false;
            this.ibMultilineText.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibMultilineText.ImageEnabled")));
            this.ibMultilineText.IsCheck = true;
            this.ibMultilineText.Location = new System.Drawing.Point(4, 152);
            this.ibMultilineText.Name = "ibMultilineText";
            this.ibMultilineText.Size = new System.Drawing.Size(161, 21);
            this.ibMultilineText.TabIndex = 64;
            this.ibMultilineText.Text = "         Multiline Text";
            this.ibMultilineText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomRealTime
            // 
            this.ibZoomRealTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomRealTime.CheckState = false;
            this.ibZoomRealTime.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomRealTime.ImageEnabled")));
            this.ibZoomRealTime.IsCheck = true;
            this.ibZoomRealTime.Location = new System.Drawing.Point(4, 176);
            this.ibZoomRealTime.Name = "ibZoomRealTime";
            this.ibZoomRealTime.Size = new System.Drawing.Size(161, 21);
            this.ibZoomRealTime.TabIndex = 65;
            this.ibZoomRealTime.Text = "         Zoom Real Time";
            this.ibZoomRealTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomRealPrevious
            // 
            this.ibZoomRealPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomRealPrevious.CheckState = false;
            this.ibZoomRealPrevious.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomRealPrevious.ImageEnabled")));
            this.ibZoomRealPrevious.IsCheck = true;
            this.ibZoomRealPrevious.Location = new System.Drawing.Point(4, 176);
            this.ibZoomRealPrevious.Name = "ibZoomRealPrevious";
            this.ibZoomRealPrevious.Size = new System.Drawing.Size(161, 21);
            this.ibZoomRealPrevious.TabIndex = 66;
            this.ibZoomRealPrevious.Text = "         Zoom Real Previous";
            this.ibZoomRealPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomWindow
            // 
            this.ibZoomWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomWindow.CheckState = false;
            this.ibZoomWindow.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomWindow.ImageEnabled")));
            this.ibZoomWindow.IsCheck = true;
            this.ibZoomWindow.Location = new System.Drawing.Point(4, 176);
            this.ibZoomWindow.Name = "ibZoomWindow";
            this.ibZoomWindow.Size = new System.Drawing.Size(161, 21);
            this.ibZoomWindow.TabIndex = 67;
            this.ibZoomWindow.Text = "         Zoom Window";
            this.ibZoomWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomDynimic
            // 
            this.ibZoomDynimic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomDynimic.CheckState = false;
            this.ibZoomDynimic.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomDynimic.ImageEnabled")));
            this.ibZoomDynimic.IsCheck = true;
            this.ibZoomDynimic.Location = new System.Drawing.Point(4, 176);
            this.ibZoomDynimic.Name = "ibZoomDynimic";
            this.ibZoomDynimic.Size = new System.Drawing.Size(161, 21);
            this.ibZoomDynimic.TabIndex = 68;
            this.ibZoomDynimic.Text = "         Zoom Dynimic";
            this.ibZoomDynimic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomScale
            // 
            this.ibZoomScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomScale.CheckState = false;
            this.ibZoomScale.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomScale.ImageEnabled")));
            this.ibZoomScale.IsCheck = true;
            this.ibZoomScale.Location = new System.Drawing.Point(4, 176);
            this.ibZoomScale.Name = "ibZoomScale";
            this.ibZoomScale.Size = new System.Drawing.Size(161, 21);
            this.ibZoomScale.TabIndex = 69;
            this.ibZoomScale.Text = "         Zoom Scale";
            this.ibZoomScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomCenter
            // 
            this.ibZoomCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomCenter.CheckState = false;
            this.ibZoomCenter.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomCenter.ImageEnabled")));
            this.ibZoomCenter.IsCheck = true;
            this.ibZoomCenter.Location = new System.Drawing.Point(4, 176);
            this.ibZoomCenter.Name = "ibZoomCenter";
            this.ibZoomCenter.Size = new System.Drawing.Size(161, 21);
            this.ibZoomCenter.TabIndex = 70;
            this.ibZoomCenter.Text = "         Zoom Center";
            this.ibZoomCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomIn
            // 
            this.ibZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomIn.CheckState = false;
            this.ibZoomIn.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomIn.ImageEnabled")));
            this.ibZoomIn.IsCheck = true;
            this.ibZoomIn.Location = new System.Drawing.Point(4, 176);
            this.ibZoomIn.Name = "ibZoomIn";
            this.ibZoomIn.Size = new System.Drawing.Size(161, 21);
            this.ibZoomIn.TabIndex = 71;
            this.ibZoomIn.Text = "         Zoom In";
            this.ibZoomIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomOut
            // 
            this.ibZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomOut.CheckState = false;
            this.ibZoomOut.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomOut.ImageEnabled")));
            this.ibZoomOut.IsCheck = true;
            this.ibZoomOut.Location = new System.Drawing.Point(4, 176);
            this.ibZoomOut.Name = "ibZoomOut";
            this.ibZoomOut.Size = new System.Drawing.Size(161, 21);
            this.ibZoomOut.TabIndex = 72;
            this.ibZoomOut.Text = "         Zoom Out";
            this.ibZoomOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomAll
            // 
            this.ibZoomAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomAll.CheckState = false;
            this.ibZoomAll.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomAll.ImageEnabled")));
            this.ibZoomAll.IsCheck = true;
            this.ibZoomAll.Location = new System.Drawing.Point(4, 176);
            this.ibZoomAll.Name = "ibZoomAll";
            this.ibZoomAll.Size = new System.Drawing.Size(161, 21);
            this.ibZoomAll.TabIndex = 73;
            this.ibZoomAll.Text = "         Zoom All";
            this.ibZoomAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibZoomExtents
            // 
            this.ibZoomExtents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibZoomExtents.CheckState = false;
            this.ibZoomExtents.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibZoomExtents.ImageEnabled")));
            this.ibZoomExtents.IsCheck = true;
            this.ibZoomExtents.Location = new System.Drawing.Point(4, 176);
            this.ibZoomExtents.Name = "ibZoomExtents";
            this.ibZoomExtents.Size = new System.Drawing.Size(161, 21);
            this.ibZoomExtents.TabIndex = 74;
            this.ibZoomExtents.Text = "         Zoom Extents";
            this.ibZoomExtents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibLinearDimension
            // 
            this.ibLinearDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibLinearDimension.CheckState = false;
            this.ibLinearDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibLinearDimension.ImageEnabled")));
            this.ibLinearDimension.IsCheck = true;
            this.ibLinearDimension.Location = new System.Drawing.Point(4, 200);
            this.ibLinearDimension.Name = "ibLinearDimension";
            this.ibLinearDimension.Size = new System.Drawing.Size(161, 21);
            this.ibLinearDimension.TabIndex = 75;
            this.ibLinearDimension.Text = "         Linear Dimension";
            this.ibLinearDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibAlignedDimension
            // 
            this.ibAlignedDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibAlignedDimension.CheckState = false;
            this.ibAlignedDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibAlignedDimension.ImageEnabled")));
            this.ibAlignedDimension.IsCheck = true;
            this.ibAlignedDimension.Location = new System.Drawing.Point(4, 200);
            this.ibAlignedDimension.Name = "ibAlignedDimension";
            this.ibAlignedDimension.Size = new System.Drawing.Size(161, 21);
            this.ibAlignedDimension.TabIndex = 76;
            this.ibAlignedDimension.Text = "         Aligned Dimension";
            this.ibAlignedDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibOrdinateDimension
            // 
            this.ibOrdinateDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibOrdinateDimension.CheckState = false;
            this.ibOrdinateDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibOrdinateDimension.ImageEnabled")));
            this.ibOrdinateDimension.IsCheck = true;
            this.ibOrdinateDimension.Location = new System.Drawing.Point(4, 200);
            this.ibOrdinateDimension.Name = "ibOrdinateDimension";
            this.ibOrdinateDimension.Size = new System.Drawing.Size(161, 21);
            this.ibOrdinateDimension.TabIndex = 77;
            this.ibOrdinateDimension.Text = "         Ordinate Dimension";
            this.ibOrdinateDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibRadiusDimension
            // 
            this.ibRadiusDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibRadiusDimension.CheckState = false;
            this.ibRadiusDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibRadiusDimension.ImageEnabled")));
            this.ibRadiusDimension.IsCheck = true;
            this.ibRadiusDimension.Location = new System.Drawing.Point(4, 200);
            this.ibRadiusDimension.Name = "ibRadiusDimension";
            this.ibRadiusDimension.Size = new System.Drawing.Size(161, 21);
            this.ibRadiusDimension.TabIndex = 78;
            this.ibRadiusDimension.Text = "         Radius Dimension";
            this.ibRadiusDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibDiameterDimension
            // 
            this.ibDiameterDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibDiameterDimension.CheckState = false;
            this.ibDiameterDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibDiameterDimension.ImageEnabled")));
            this.ibDiameterDimension.IsCheck = true;
            this.ibDiameterDimension.Location = new System.Drawing.Point(4, 200);
            this.ibDiameterDimension.Name = "ibDiameterDimension";
            this.ibDiameterDimension.Size = new System.Drawing.Size(161, 21);
            this.ibDiameterDimension.TabIndex = 79;
            this.ibDiameterDimension.Text = "         Diameter Dimension";
            this.ibDiameterDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibAngularDimension
            // 
            this.ibAngularDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibAngularDimension.CheckState = false;
            this.ibAngularDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibAngularDimension.ImageEnabled")));
            this.ibAngularDimension.IsCheck = true;
            this.ibAngularDimension.Location = new System.Drawing.Point(4, 200);
            this.ibAngularDimension.Name = "ibAngularDimension";
            this.ibAngularDimension.Size = new System.Drawing.Size(161, 21);
            this.ibAngularDimension.TabIndex = 80;
            this.ibAngularDimension.Text = "         Angular Dimension";
            this.ibAngularDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibQuickDimension
            // 
            this.ibQuickDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibQuickDimension.CheckState = false;
            this.ibQuickDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibQuickDimension.ImageEnabled")));
            this.ibQuickDimension.IsCheck = true;
            this.ibQuickDimension.Location = new System.Drawing.Point(4, 200);
            this.ibQuickDimension.Name = "ibQuickDimension";
            this.ibQuickDimension.Size = new System.Drawing.Size(161, 21);
            this.ibQuickDimension.TabIndex = 81;
            this.ibQuickDimension.Text = "         Quick Dimension";
            this.ibQuickDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibBaseLineDimension
            // 
            this.ibBaseLineDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibBaseLineDimension.CheckState = false;
            this.ibBaseLineDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibBaseLineDimension.ImageEnabled")));
            this.ibBaseLineDimension.IsCheck = true;
            this.ibBaseLineDimension.Location = new System.Drawing.Point(4, 200);
            this.ibBaseLineDimension.Name = "ibBaseLineDimension";
            this.ibBaseLineDimension.Size = new System.Drawing.Size(161, 21);
            this.ibBaseLineDimension.TabIndex = 82;
            this.ibBaseLineDimension.Text = "         Base Line Dimension";
            this.ibBaseLineDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibContinueDimension
            // 
            this.ibContinueDimension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibContinueDimension.CheckState = false;
            this.ibContinueDimension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibContinueDimension.ImageEnabled")));
            this.ibContinueDimension.IsCheck = true;
            this.ibContinueDimension.Location = new System.Drawing.Point(4, 200);
            this.ibContinueDimension.Name = "ibContinueDimension";
            this.ibContinueDimension.Size = new System.Drawing.Size(161, 21);
            this.ibContinueDimension.TabIndex = 83;
            this.ibContinueDimension.Text = "         Continue Dimension";
            this.ibContinueDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibQuickLeaderDim
            // 
            this.ibQuickLeaderDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibQuickLeaderDim.CheckState = false;
            this.ibQuickLeaderDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibQuickLeaderDim.ImageEnabled")));
            this.ibQuickLeaderDim.IsCheck = true;
            this.ibQuickLeaderDim.Location = new System.Drawing.Point(4, 200);
            this.ibQuickLeaderDim.Name = "ibQuickLeaderDim";
            this.ibQuickLeaderDim.Size = new System.Drawing.Size(161, 21);
            this.ibQuickLeaderDim.TabIndex = 84;
            this.ibQuickLeaderDim.Text = "         Quick Leader";
            this.ibQuickLeaderDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibToleranceDim
            // 
            this.ibToleranceDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibToleranceDim.CheckState = false;
            this.ibToleranceDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibToleranceDim.ImageEnabled")));
            this.ibToleranceDim.IsCheck = true;
            this.ibToleranceDim.Location = new System.Drawing.Point(4, 200);
            this.ibToleranceDim.Name = "ibToleranceDim";
            this.ibToleranceDim.Size = new System.Drawing.Size(161, 21);
            this.ibToleranceDim.TabIndex = 85;
            this.ibToleranceDim.Text = "         Tolerance";
            this.ibToleranceDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibCenterMark
            // 
            this.ibCenterMark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibCenterMark.CheckState = false;
            this.ibCenterMark.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibCenterMark.ImageEnabled")));
            this.ibCenterMark.IsCheck = true;
            this.ibCenterMark.Location = new System.Drawing.Point(4, 200);
            this.ibCenterMark.Name = "ibCenterMark";
            this.ibCenterMark.Size = new System.Drawing.Size(161, 21);
            this.ibCenterMark.TabIndex = 86;
            this.ibCenterMark.Text = "         Center Mark";
            this.ibCenterMark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibDimensionEditDim
            // 
            this.ibDimensionEditDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibDimensionEditDim.CheckState = false;
            this.ibDimensionEditDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibDimensionEditDim.ImageEnabled")));
            this.ibDimensionEditDim.IsCheck = true;
            this.ibDimensionEditDim.Location = new System.Drawing.Point(4, 200);
            this.ibDimensionEditDim.Name = "ibDimensionEditDim";
            this.ibDimensionEditDim.Size = new System.Drawing.Size(161, 21);
            this.ibDimensionEditDim.TabIndex = 87;
            this.ibDimensionEditDim.Text = "         Dimension Edit";
            this.ibDimensionEditDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibDimensionTextEditDim
            // 
            this.ibDimensionTextEditDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibDimensionTextEditDim.CheckState = false;
            this.ibDimensionTextEditDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibDimensionTextEditDim.ImageEnabled")));
            this.ibDimensionTextEditDim.IsCheck = true;
            this.ibDimensionTextEditDim.Location = new System.Drawing.Point(4, 200);
            this.ibDimensionTextEditDim.Name = "ibDimensionTextEditDim";
            this.ibDimensionTextEditDim.Size = new System.Drawing.Size(161, 21);
            this.ibDimensionTextEditDim.TabIndex = 88;
            this.ibDimensionTextEditDim.Text = "         Dimension Text Edit";
            this.ibDimensionTextEditDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibDimensionUpdateDim
            // 
            this.ibDimensionUpdateDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibDimensionUpdateDim.CheckState = false;
            this.ibDimensionUpdateDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibDimensionUpdateDim.ImageEnabled")));
            this.ibDimensionUpdateDim.IsCheck = true;
            this.ibDimensionUpdateDim.Location = new System.Drawing.Point(4, 200);
            this.ibDimensionUpdateDim.Name = "ibDimensionUpdateDim";
            this.ibDimensionUpdateDim.Size = new System.Drawing.Size(161, 21);
            this.ibDimensionUpdateDim.TabIndex = 89;
            this.ibDimensionUpdateDim.Text = "         Dimension Update";
            this.ibDimensionUpdateDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibDimensionStyleDim
            // 
            this.ibDimensionStyleDim.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibDimensionStyleDim.CheckState = false;
            this.ibDimensionStyleDim.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibDimensionStyleDim.ImageEnabled")));
            this.ibDimensionStyleDim.IsCheck = true;
            this.ibDimensionStyleDim.Location = new System.Drawing.Point(4, 200);
            this.ibDimensionStyleDim.Name = "ibDimensionStyleDim";
            this.ibDimensionStyleDim.Size = new System.Drawing.Size(161, 21);
            this.ibDimensionStyleDim.TabIndex = 90;
            this.ibDimensionStyleDim.Text = "         Dimension Style";
            this.ibDimensionStyleDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibTempTrackPoint
            // 
            this.ibTempTrackPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibTempTrackPoint.CheckState = false;
            this.ibTempTrackPoint.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibTempTrackPoint.ImageEnabled")));
            this.ibTempTrackPoint.IsCheck = true;
            this.ibTempTrackPoint.Location = new System.Drawing.Point(4, 224);
            this.ibTempTrackPoint.Name = "ibTempTrackPoint";
            this.ibTempTrackPoint.Size = new System.Drawing.Size(161, 21);
            this.ibTempTrackPoint.TabIndex = 91;
            this.ibTempTrackPoint.Text = "         Temp. Tracking Point";
            this.ibTempTrackPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ibTempTrackPoint.ToolTipText = "Temperay Tracking Point";
            // 
            // ibSnapFrom
            // 
            this.ibSnapFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapFrom.CheckState = false;
            this.ibSnapFrom.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapFrom.ImageEnabled")));
            this.ibSnapFrom.IsCheck = true;
            this.ibSnapFrom.Location = new System.Drawing.Point(4, 248);
            this.ibSnapFrom.Name = "ibSnapFrom";
            this.ibSnapFrom.Size = new System.Drawing.Size(161, 21);
            this.ibSnapFrom.TabIndex = 92;
            this.ibSnapFrom.Text = "         Snap From";
            this.ibSnapFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToEndPoint
            // 
            this.ibSnapToEndPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToEndPoint.CheckState = false;
            this.ibSnapToEndPoint.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToEndPoint.ImageEnabled")));
            this.ibSnapToEndPoint.IsCheck = true;
            this.ibSnapToEndPoint.Location = new System.Drawing.Point(4, 272);
            this.ibSnapToEndPoint.Name = "ibSnapToEndPoint";
            this.ibSnapToEndPoint.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToEndPoint.TabIndex = 93;
            this.ibSnapToEndPoint.Text = "         Snap To End Point";
            this.ibSnapToEndPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToMidoint
            // 
            this.ibSnapToMidoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToMidoint.CheckState = false;
            this.ibSnapToMidoint.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToMidoint.ImageEnabled")));
            this.ibSnapToMidoint.IsCheck = true;
            this.ibSnapToMidoint.Location = new System.Drawing.Point(4, 296);
            this.ibSnapToMidoint.Name = "ibSnapToMidoint";
            this.ibSnapToMidoint.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToMidoint.TabIndex = 94;
            this.ibSnapToMidoint.Text = "         Snap To Midoint";
            this.ibSnapToMidoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToIntersection
            // 
            this.ibSnapToIntersection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToIntersection.CheckState = false;
            this.ibSnapToIntersection.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToIntersection.ImageEnabled")));
            this.ibSnapToIntersection.IsCheck = true;
            this.ibSnapToIntersection.Location = new System.Drawing.Point(4, 320);
            this.ibSnapToIntersection.Name = "ibSnapToIntersection";
            this.ibSnapToIntersection.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToIntersection.TabIndex = 95;
            this.ibSnapToIntersection.Text = "         Snap To Intersection";
            this.ibSnapToIntersection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToApparentIntersect
            // 
            this.ibSnapToApparentIntersect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToApparentIntersect.CheckState = false;
            this.ibSnapToApparentIntersect.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToApparentIntersect.ImageEnabled")));
            this.ibSnapToApparentIntersect.IsCheck = true;
            this.ibSnapToApparentIntersect.Location = new System.Drawing.Point(4, 344);
            this.ibSnapToApparentIntersect.Name = "ibSnapToApparentIntersect";
            this.ibSnapToApparentIntersect.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToApparentIntersect.TabIndex = 96;
            this.ibSnapToApparentIntersect.Text = "         Snap To App. Intersect";
            this.ibSnapToApparentIntersect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ibSnapToApparentIntersect.ToolTipText = "Snap To Apparent Intersect";
            // 
            // ibSnapToExtension
            // 
            this.ibSnapToExtension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToExtension.CheckState = false;
            this.ibSnapToExtension.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToExtension.ImageEnabled")));
            this.ibSnapToExtension.IsCheck = true;
            this.ibSnapToExtension.Location = new System.Drawing.Point(4, 368);
            this.ibSnapToExtension.Name = "ibSnapToExtension";
            this.ibSnapToExtension.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToExtension.TabIndex = 97;
            this.ibSnapToExtension.Text = "         Snap To Extension";
            this.ibSnapToExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToCenter
            // 
            this.ibSnapToCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToCenter.CheckState = false;
            this.ibSnapToCenter.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToCenter.ImageEnabled")));
            this.ibSnapToCenter.IsCheck = true;
            this.ibSnapToCenter.Location = new System.Drawing.Point(4, 392);
            this.ibSnapToCenter.Name = "ibSnapToCenter";
            this.ibSnapToCenter.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToCenter.TabIndex = 98;
            this.ibSnapToCenter.Text = "         Snap To Center";
            this.ibSnapToCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToQuadrant
            // 
            this.ibSnapToQuadrant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToQuadrant.CheckState = false;
            this.ibSnapToQuadrant.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToQuadrant.ImageEnabled")));
            this.ibSnapToQuadrant.IsCheck = true;
            this.ibSnapToQuadrant.Location = new System.Drawing.Point(4, 416);
            this.ibSnapToQuadrant.Name = "ibSnapToQuadrant";
            this.ibSnapToQuadrant.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToQuadrant.TabIndex = 99;
            this.ibSnapToQuadrant.Text = "         Snap To Quadrant";
            this.ibSnapToQuadrant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToTangent
            // 
            this.ibSnapToTangent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToTangent.CheckState = false;
            this.ibSnapToTangent.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToTangent.ImageEnabled")));
            this.ibSnapToTangent.IsCheck = true;
            this.ibSnapToTangent.Location = new System.Drawing.Point(4, 440);
            this.ibSnapToTangent.Name = "ibSnapToTangent";
            this.ibSnapToTangent.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToTangent.TabIndex = 100;
            this.ibSnapToTangent.Text = "         Snap To Tangent";
            this.ibSnapToTangent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToPerpendicular
            // 
            this.ibSnapToPerpendicular.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToPerpendicular.CheckState = false;
            this.ibSnapToPerpendicular.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToPerpendicular.ImageEnabled")));
            this.ibSnapToPerpendicular.IsCheck = true;
            this.ibSnapToPerpendicular.Location = new System.Drawing.Point(4, 464);
            this.ibSnapToPerpendicular.Name = "ibSnapToPerpendicular";
            this.ibSnapToPerpendicular.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToPerpendicular.TabIndex = 101;
            this.ibSnapToPerpendicular.Text = "         Snap To Perpendicular";
            this.ibSnapToPerpendicular.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToParallel
            // 
            this.ibSnapToParallel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToParallel.CheckState = false;
            this.ibSnapToParallel.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToParallel.ImageEnabled")));
            this.ibSnapToParallel.IsCheck = true;
            this.ibSnapToParallel.Location = new System.Drawing.Point(4, 488);
            this.ibSnapToParallel.Name = "ibSnapToParallel";
            this.ibSnapToParallel.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToParallel.TabIndex = 102;
            this.ibSnapToParallel.Text = "         Snap To Parallel";
            this.ibSnapToParallel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToInsert
            // 
            this.ibSnapToInsert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToInsert.CheckState = false;
            this.ibSnapToInsert.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToInsert.ImageEnabled")));
            this.ibSnapToInsert.IsCheck = true;
            this.ibSnapToInsert.Location = new System.Drawing.Point(4, 512);
            this.ibSnapToInsert.Name = "ibSnapToInsert";
            this.ibSnapToInsert.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToInsert.TabIndex = 103;
            this.ibSnapToInsert.Text = "         Snap To Insert";
            this.ibSnapToInsert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToNode
            // 
            this.ibSnapToNode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToNode.CheckState = false;
            this.ibSnapToNode.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToNode.ImageEnabled")));
            this.ibSnapToNode.IsCheck = true;
            this.ibSnapToNode.Location = new System.Drawing.Point(4, 536);
            this.ibSnapToNode.Name = "ibSnapToNode";
            this.ibSnapToNode.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToNode.TabIndex = 104;
            this.ibSnapToNode.Text = "         Snap To Node";
            this.ibSnapToNode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToNearest
            // 
            this.ibSnapToNearest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToNearest.CheckState = false;
            this.ibSnapToNearest.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToNearest.ImageEnabled")));
            this.ibSnapToNearest.IsCheck = true;
            this.ibSnapToNearest.Location = new System.Drawing.Point(4, 560);
            this.ibSnapToNearest.Name = "ibSnapToNearest";
            this.ibSnapToNearest.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToNearest.TabIndex = 105;
            this.ibSnapToNearest.Text = "         Snap To Nearest";
            this.ibSnapToNearest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapToNone
            // 
            this.ibSnapToNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapToNone.CheckState = false;
            this.ibSnapToNone.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapToNone.ImageEnabled")));
            this.ibSnapToNone.IsCheck = true;
            this.ibSnapToNone.Location = new System.Drawing.Point(4, 584);
            this.ibSnapToNone.Name = "ibSnapToNone";
            this.ibSnapToNone.Size = new System.Drawing.Size(161, 21);
            this.ibSnapToNone.TabIndex = 106;
            this.ibSnapToNone.Text = "         Snap To None";
            this.ibSnapToNone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibSnapSettings
            // 
            this.ibSnapSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibSnapSettings.CheckState = false;
            this.ibSnapSettings.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibSnapSettings.ImageEnabled")));
            this.ibSnapSettings.IsCheck = true;
            this.ibSnapSettings.Location = new System.Drawing.Point(4, 608);
            this.ibSnapSettings.Name = "ibSnapSettings";
            this.ibSnapSettings.Size = new System.Drawing.Size(161, 21);
            this.ibSnapSettings.TabIndex = 107;
            this.ibSnapSettings.Text = "         Object Snap Settings";
            this.ibSnapSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibGeneral
            // 
            this.ibGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibGeneral.CheckState = false;
            this.ibGeneral.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibGeneral.ImageEnabled")));
            this.ibGeneral.IsCheck = true;
            this.ibGeneral.Location = new System.Drawing.Point(4, 632);
            this.ibGeneral.Name = "ibGeneral";
            this.ibGeneral.Size = new System.Drawing.Size(161, 21);
            this.ibGeneral.TabIndex = 108;
            this.ibGeneral.Text = "         General";
            this.ibGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibFreeHandDraw
            // 
            this.ibFreeHandDraw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibFreeHandDraw.CheckState = false;
            this.ibFreeHandDraw.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibFreeHandDraw.ImageEnabled")));
            this.ibFreeHandDraw.IsCheck = true;
            this.ibFreeHandDraw.Location = new System.Drawing.Point(4, 152);
            this.ibFreeHandDraw.Name = "ibFreeHandDraw";
            this.ibFreeHandDraw.Size = new System.Drawing.Size(161, 21);
            this.ibFreeHandDraw.TabIndex = 109;
            this.ibFreeHandDraw.Text = "         Free Hand Draw";
            this.ibFreeHandDraw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ibRefreshScreen
            // 
            this.ibRefreshScreen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.ibRefreshScreen.CheckState = false;
            this.ibRefreshScreen.ImageEnabled = ((System.Drawing.Image)(resources.GetObject("ibRefreshScreen.ImageEnabled")));
            this.ibRefreshScreen.IsCheck = true;
            this.ibRefreshScreen.Location = new System.Drawing.Point(4, 656);
            this.ibRefreshScreen.Name = "ibRefreshScreen";
            this.ibRefreshScreen.Size = new System.Drawing.Size(161, 21);
            this.ibRefreshScreen.TabIndex = 110;
            this.ibRefreshScreen.Text = "         Refresh Screen";
            this.ibRefreshScreen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DummyToolbox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(168, 746);
            this.Controls.Add(this.ibRefreshScreen);
            this.Controls.Add(this.ibFreeHandDraw);
            this.Controls.Add(this.ibGeneral);
            this.Controls.Add(this.inertButtonDown);
            this.Controls.Add(this.ibSnapSettings);
            this.Controls.Add(this.ibSnapToNone);
            this.Controls.Add(this.ibSnapToNearest);
            this.Controls.Add(this.ibSnapToNode);
            this.Controls.Add(this.ibSnapToInsert);
            this.Controls.Add(this.ibSnapToParallel);
            this.Controls.Add(this.ibSnapToPerpendicular);
            this.Controls.Add(this.ibSnapToTangent);
            this.Controls.Add(this.ibSnapToQuadrant);
            this.Controls.Add(this.ibSnapToCenter);
            this.Controls.Add(this.ibSnapToExtension);
            this.Controls.Add(this.ibSnapToApparentIntersect);
            this.Controls.Add(this.ibSnapToIntersection);
            this.Controls.Add(this.ibSnapToMidoint);
            this.Controls.Add(this.ibSnapToEndPoint);
            this.Controls.Add(this.ibSnapFrom);
            this.Controls.Add(this.ibTempTrackPoint);
            this.Controls.Add(this.ibDimensionStyleDim);
            this.Controls.Add(this.ibDimensionUpdateDim);
            this.Controls.Add(this.ibDimensionTextEditDim);
            this.Controls.Add(this.ibDimensionEditDim);
            this.Controls.Add(this.ibCenterMark);
            this.Controls.Add(this.ibToleranceDim);
            this.Controls.Add(this.ibQuickLeaderDim);
            this.Controls.Add(this.ibContinueDimension);
            this.Controls.Add(this.ibBaseLineDimension);
            this.Controls.Add(this.ibQuickDimension);
            this.Controls.Add(this.ibAngularDimension);
            this.Controls.Add(this.ibDiameterDimension);
            this.Controls.Add(this.ibRadiusDimension);
            this.Controls.Add(this.ibOrdinateDimension);
            this.Controls.Add(this.ibAlignedDimension);
            this.Controls.Add(this.ibLinearDimension);
            this.Controls.Add(this.ibZoomExtents);
            this.Controls.Add(this.ibZoomAll);
            this.Controls.Add(this.ibZoomOut);
            this.Controls.Add(this.ibZoomIn);
            this.Controls.Add(this.ibZoomCenter);
            this.Controls.Add(this.ibZoomScale);
            this.Controls.Add(this.ibZoomDynimic);
            this.Controls.Add(this.ibZoomWindow);
            this.Controls.Add(this.ibZoomRealPrevious);
            this.Controls.Add(this.ibZoomRealTime);
            this.Controls.Add(this.ibMultilineText);
            this.Controls.Add(this.ibRegion);
            this.Controls.Add(this.ibHatch);
            this.Controls.Add(this.ibPoint);
            this.Controls.Add(this.ibMakeBlock);
            this.Controls.Add(this.ibInsertBlock);
            this.Controls.Add(this.ibEllipse);
            this.Controls.Add(this.ibSpline);
            this.Controls.Add(this.ibCircle);
            this.Controls.Add(this.ibArc);
            this.Controls.Add(this.ibRectangle);
            this.Controls.Add(this.ibPolygon);
            this.Controls.Add(this.ibPolyline);
            this.Controls.Add(this.ibMultiline);
            this.Controls.Add(this.ibConstractionLine);
            this.Controls.Add(this.ibLine);
            this.Controls.Add(this.ibExplode);
            this.Controls.Add(this.ibFillet);
            this.Controls.Add(this.ibChamfer);
            this.Controls.Add(this.ibBreak);
            this.Controls.Add(this.ibExtend);
            this.Controls.Add(this.ibTrim);
            this.Controls.Add(this.ibLengthen);
            this.Controls.Add(this.ibStretch);
            this.Controls.Add(this.ibScale);
            this.Controls.Add(this.ibRotate);
            this.Controls.Add(this.ibMove);
            this.Controls.Add(this.ibArray);
            this.Controls.Add(this.ibOffset);
            this.Controls.Add(this.ibMirror);
            this.Controls.Add(this.ibCopy);
            this.Controls.Add(this.ibEreaser);
            this.Controls.Add(this.inertButtonUp);
            this.Controls.Add(this.inertButtonGeneral);
            this.Controls.Add(this.inertButtonObjectSnap);
            this.Controls.Add(this.inertButtonDim);
            this.Controls.Add(this.inertButtonEdit);
            this.Controls.Add(this.inertButtonZoom);
            this.Controls.Add(this.inertButtonDraw);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyToolbox";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ShowHint = WeifenLuo.WinFormsUI.DockState.DockLeftAutoHide;
            this.Text = "Toolbox";
            this.SizeChanged += new System.EventHandler(this.DummyToolbox_SizeChanged);
            this.ResumeLayout(false);

		}
		#endregion

		#region Click Event 함수들
		#region 카테고리 버튼
		/// <summary>
		/// Each header handler passes that header's position in cArray, so these numbers must
		/// follow the Add order in CreateCategoryArray.
		/// </summary>
		private void inertButtonDraw_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(0);	
		}

		private void inertButtonZoom_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(1);	
		}

		private void inertButtonEdit_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(2);	
		}

		/// <summary>
		/// Wired to the Dimension header, index 3.
		/// </summary>
		private void inertButton4_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(3);	
		
		}

		/// <summary>
		/// Wired to the Object Snap header, index 4.
		/// </summary>
		private void inertButtonOption_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(4);	
		
		}

		/// <summary>
		/// Also called from CreateCategoryArray with null arguments; the arguments are not read.
		/// </summary>
		private void inertButtonGeneral_Click(object sender, System.EventArgs e)
		{
			EventCatagoryButtons(5);	
		}
		#endregion

		/// <summary>
		/// Lays out the accordion for category nIdx. Categories above and including nIdx stack down
		/// from Y1, and categories below it stack up from Y2. Only nIdx's tool buttons are shown.
		/// </summary>
		private void EventCatagoryButtons(int nIdx)
		{
			// Stored first, because setDownBtnState, called inside the upper loop, reads the open
			// category from this field.
			nCurrentCategoryInd = nIdx;
			InertButton ib = null;

			// Width Setting
			S1 = (inertButtonDraw.Size.Width > inertButtonGeneral.Size.Width)? inertButtonDraw.Size : inertButtonGeneral.Size;
			// S2 leaves room for the 21-pixel arrow button plus a 1-pixel gap.
			S2 = new Size(S1.Width-inertButtonUp.Size.Width-1, S1.Height);
			
			// For example, opening Draw (nIdx 0) with Y2 = 722 places General at 722, Object Snap
			// at 701, Dimension at 680, Edit at 659 and Zoom at 638. Zoom is shortened, and the
			// Down button moves to 638.
			int tempY = Y2;
			// Walks the categories below nIdx from the bottom up; j counts rows from the bottom.
			// With Y2 = 722 and H = 21, header 5 goes to 722, header 4 to 701, and so on.
			for(int i = cArray.Count-1, j=0; i > nIdx; i--, j++)
			{
				// 카테고리 버튼들 제 위치 Setting
				Point Loc = new Point(X, tempY-j*H);
				
				// 카테고리 버튼 배열 얻기
				ArrayList aBtnArr = (ArrayList)cArray[i];
				// 카테고리 버튼 얻기
				InertButton aBtn = (InertButton)aBtnArr[0];
				// Only the header moves here; the tool buttons of these categories are hidden, not
				// repositioned.
				aBtn.Location = Loc;
				// The header directly under the open category is shortened to S2 so the Down
				// button can sit to its right on the same row. For example, 161 - 21 - 1 = 139.
				if(i > nIdx+1)
					aBtn.Size = S1;
				else
				{
					aBtn.Size = S2;
					// Only Y changes; the Down button keeps its X, set in the designer.
					inertButtonDown.Location = new Point(inertButtonDown.Location.X, aBtn.Location.Y);
				}
				// Headers below the open one are bottom-anchored so a resize keeps them pinned to
				// the panel's lower edge.
				aBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

				// 카테고리 버튼별 세부 버튼 배열 얻기
				ArrayList sBtnArr = (ArrayList)aBtnArr[1];

				// 카테고리 버튼별 세부 버튼 감추기
				for(int k = 0; k<sBtnArr.Count; k++)
				{
					ib = (InertButton)sBtnArr[k];
					ib.Hide();
				}

			}

			// 가장 밑에 있는 버튼에 따른 아랫버튼
			if(cArray.Count -1 == nIdx)
			{
				// When the last category is open, nothing is stacked below it, so the Down button
				// goes back to the bottom row.
				inertButtonDown.Location = new Point(inertButtonDown.Location.X, Y2);
				// Down is anchored to the bottom here, so a resize keeps it on the last row.
				inertButtonDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			}


			// The upper loop includes nIdx itself, so the open header is placed directly below the
			// headers above it.
			tempY = Y1;
			// At construction nIdx is 5 with Y1 = 0 and H = 21, so the headers land at 0, 21, 42,
			// 63, 84 and 105, and General's two tools land at 126 and 147.
			for(int i = 0; i <= nIdx; i++)
			{
				// 카테고리 버튼들 제 위치 Setting
				Point Loc = new Point(X, tempY+i*H);
				
				// 카테고리 버튼 배열 얻기
				ArrayList aBtnArr = (ArrayList)cArray[i];
				// 카테고리 버튼 얻기
				InertButton aBtn = (InertButton)aBtnArr[0];
				aBtn.Location = Loc;
				if(i < nIdx)
				{
					// Headers above the open one get full width, because no arrow shares their
					// row.
					aBtn.Size = S1;
					// 카테고리 버튼별 세부 버튼 배열 얻기
					ArrayList sBtnArr = (ArrayList)aBtnArr[1];
					
					// 카테고리 버튼별 세부 버튼 감추기
					for(int k = 0; k<sBtnArr.Count; k++)
					{
						ib = (InertButton)sBtnArr[k];
						ib.Hide();
					}
				}
				else
				{
					// The open header is also shortened, so the Up button can share its row.
					aBtn.Size = S2;
					// Up moves to the open header's row; its enabled state is not recomputed here.
					inertButtonUp.Location = new Point(inertButtonUp.Location.X, aBtn.Location.Y);
					// 카테고리 버튼별 세부 버튼 배열 얻기
					ArrayList sBtnArr = (ArrayList)aBtnArr[1];
					
					// 카테고리 버튼별 세부 버튼 보이기
					for(int k = 0; k<sBtnArr.Count; k++)
					{
						// Tool buttons start one row under their header and follow at H-pixel
						// steps. With a header at Y1 = 0 and H = 21, they sit at 21, 42, 63, and
						// so on.
						Loc.Y += H;
						ib = (InertButton)sBtnArr[k];
						ib.Location = Loc;
						// Show is needed because an earlier call may have hidden these tools when
						// another category was open.
						ib.Show();
					}

				}

				// Headers at or above the open one are top-anchored so they stay put when the
				// panel is resized.
				aBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

				// This runs on every pass, but only the last pass counts, because the open
				// category's tools are positioned in that pass.
				setDownBtnState();

			}



		}

		/// <summary>
		/// cArray is rebuilt from scratch. The tool order inside each list is the top-to-bottom
		/// display order, and the scroll checks use its first and last entries.
		/// </summary>
		private void CreateCategoryArray()
		{
			cArray = new ArrayList();

			// Draw
			ArrayList secondList = new ArrayList();
			secondList.Add(ibLine);
			secondList.Add(ibConstractionLine);
			secondList.Add(ibMultiline);
			secondList.Add(ibPolyline);
			secondList.Add(ibPolygon);
			secondList.Add(ibRectangle);
			secondList.Add(ibArc);
			secondList.Add(ibCircle);
			secondList.Add(ibSpline);
			secondList.Add(ibEllipse);
			secondList.Add(ibInsertBlock);
			secondList.Add(ibMakeBlock);
			secondList.Add(ibPoint);
			secondList.Add(ibHatch);
			secondList.Add(ibRegion);
			secondList.Add(ibMultilineText);
			// Free Hand Draw is added last, so it is the bottom entry of the Draw list.
			secondList.Add(ibFreeHandDraw);

			// Each category entry is a two-item list, header first and tool list second; every
			// method here casts by that shape.
			ArrayList firstList = new ArrayList();
			firstList.Add(inertButtonDraw);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// Zoom
			secondList = new ArrayList();
			secondList.Add(ibZoomRealTime);
			secondList.Add(ibZoomRealPrevious);
			secondList.Add(ibZoomWindow);
			secondList.Add(ibZoomDynimic);
			secondList.Add(ibZoomScale);
			secondList.Add(ibZoomCenter);
			secondList.Add(ibZoomIn);
			secondList.Add(ibZoomOut);
			secondList.Add(ibZoomAll);
			secondList.Add(ibZoomExtents);

			firstList = new ArrayList();
			firstList.Add(inertButtonZoom);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// Modify
			secondList = new ArrayList();
			// The Modify tools are attached to the Edit header, index 2.
			secondList.Add(ibEreaser);
			secondList.Add(ibCopy);
			secondList.Add(ibMirror);
			secondList.Add(ibOffset);
			secondList.Add(ibArray);
			secondList.Add(ibMove);
			secondList.Add(ibRotate);
			secondList.Add(ibScale);
			secondList.Add(ibStretch);
			secondList.Add(ibLengthen);
			secondList.Add(ibTrim);
			secondList.Add(ibExtend);
			secondList.Add(ibBreak);
			secondList.Add(ibChamfer);
			secondList.Add(ibFillet);
			secondList.Add(ibExplode);

			firstList = new ArrayList();
			// The Edit header goes into cArray third, which is why inertButtonEdit_Click passes 2.
			firstList.Add(inertButtonEdit);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// Dimension
			secondList = new ArrayList();
			secondList.Add(ibLinearDimension);
			secondList.Add(ibAlignedDimension);
			secondList.Add(ibOrdinateDimension);
			secondList.Add(ibRadiusDimension);
			secondList.Add(ibDiameterDimension);
			secondList.Add(ibAngularDimension);
			secondList.Add(ibQuickDimension);
			secondList.Add(ibBaseLineDimension);
			secondList.Add(ibContinueDimension);
			secondList.Add(ibQuickLeaderDim);
			secondList.Add(ibToleranceDim);
			secondList.Add(ibCenterMark);
			secondList.Add(ibDimensionEditDim);
			secondList.Add(ibDimensionTextEditDim);
			secondList.Add(ibDimensionUpdateDim);
			secondList.Add(ibDimensionStyleDim);

			firstList = new ArrayList();
			firstList.Add(inertButtonDim);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// ObjectSnap
			secondList = new ArrayList();
			// Object Snap has 17 tools, the longest list, so it most needs the arrows on a short
			// panel.
			secondList.Add(ibTempTrackPoint);
			secondList.Add(ibSnapFrom);
			secondList.Add(ibSnapToEndPoint);
			secondList.Add(ibSnapToMidoint);
			secondList.Add(ibSnapToIntersection);
			secondList.Add(ibSnapToApparentIntersect);
			secondList.Add(ibSnapToExtension);
			secondList.Add(ibSnapToCenter);
			secondList.Add(ibSnapToQuadrant);
			secondList.Add(ibSnapToTangent);
			secondList.Add(ibSnapToPerpendicular);
			secondList.Add(ibSnapToParallel);
			secondList.Add(ibSnapToInsert);
			secondList.Add(ibSnapToNode);
			secondList.Add(ibSnapToNearest);
			secondList.Add(ibSnapToNone);
			secondList.Add(ibSnapSettings);

			firstList = new ArrayList();
			firstList.Add(inertButtonObjectSnap);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// General
			secondList = new ArrayList();
			// General has only two tools, so with the panel at its designer height Down starts
			// disabled.
			secondList.Add(ibGeneral);
			secondList.Add(ibRefreshScreen);

			firstList = new ArrayList();
			firstList.Add(inertButtonGeneral);
			firstList.Add(secondList);
			cArray.Add(firstList);

			// The layout fields must be captured before the first EventCatagoryButtons call,
			// because that method reads X, Y1, Y2 and H.
			setOutletData();

			// General Button Click event 에서 setDownBtnState함수를 호출함.
			inertButtonGeneral_Click(null, null);
		}

		/// <summary>
		/// Anchoring moves the Down button and the bottom headers on resize. The cached positions
		/// and the Down state therefore have to be recomputed.
		/// </summary>
		private void DummyToolbox_SizeChanged(object sender, System.EventArgs e)
		{
			// Anchoring has already moved the bottom-anchored controls, so the cached X, Y1, Y2
			// and H are taken again before the arrow state is checked.
			setOutletData();
			// Forces a repaint of the panel after the controls have moved.
			Refresh();	
			// Only Down is rechecked, because a height change moves the Down row relative to the
			// last tool.
			setDownBtnState();
		}

		private void setOutletData()
		{
			// All headers share this X, so the General header's Left stands for them all.
			X = inertButtonGeneral.Left;
			// The Draw header is always the top of the stack, so its Top is the first row.
			Y1 = inertButtonDraw.Top;
			// When General is open, its header can lie below the Down button's row. The larger
			// value is the lowest row used for stacking.
			Y2 = Math.Max(inertButtonDown.Top, inertButtonGeneral.Top);
			// Every header and tool button is assumed to be this same height. All stacking and
			// scrolling steps use it.
			H = inertButtonDown.Height;
			// W1 and W2 are captured together with the other layout values.
			W1 = inertButtonDraw.Width;
			W2 = inertButtonGeneral.Width;
		}

		/// <summary>
		/// Enables Up only once the first tool button has been scrolled to or above the Up button's
		/// row. Initially it sits one row below the header, so Up starts disabled.
		/// </summary>
		private void setUpBtnState()
		{
			//Up버튼을 위한 메소드.
			//최상위 ib의 Position이 ibUp보다 크면 Up버튼의 Enabled을 false;
			
			// 현재 카테고리 인덱스로 카테고리 버튼 배열 열기
			ArrayList btnArr = (ArrayList)cArray[nCurrentCategoryInd];
			// 카테고리 버튼별 세부 버튼 배열 열기
			ArrayList secArr = (ArrayList)btnArr[1];
			// Assumes the open category has at least one tool button. An empty list would throw
			// here.
			InertButton ib1 = (InertButton)secArr[0];
			// The first tool starts one row below its header, so scrolling is needed before this
			// value reaches the Up row.
			int ib1Y = ib1.Location.Y;
			// The Up button sits on the open header's row, as set by EventCatagoryButtons.
			int ibUpY = inertButtonUp.Location.Y;

			// For example, with General open at 105, its first tool sits at 126 and Up is
			// disabled. After one Down click the tool is at 105, so 105 >= 105 enables Up.
			inertButtonUp.Enabled = (ibUpY >= ib1Y)? true:false;
		}

		/// <summary>
		/// Disables Down once the bottom edge of the last tool button (its Y + H) is at or above
		/// the Down button's row, meaning everything already fits.
		/// </summary>
		private void setDownBtnState()
		{
			//Down버튼을 위한 메소드.
			//최하단 ib의 아래끝이 ibDown보다 아래에 있을 때만 Down버튼의 Enabled을 true;

			// 현재 카테고리 인덱스로 카테고리 버튼 배열 열기
			ArrayList btnArr = (ArrayList)cArray[nCurrentCategoryInd];
			// 카테고리 버튼별 세부 버튼 배열 열기
			ArrayList secArr = (ArrayList)btnArr[1];
			// Reads the last tool in the list, which is the bottom one after layout.
			InertButton ib1 = (InertButton)secArr[secArr.Count-1];
			int ib1Y = ib1.Location.Y;
			int ibDnY = inertButtonDown.Location.Y;


			// For example, with General open, the last tool is at 147 and Down is at 722. Since
			// 722 >= 147 + 21, Down is disabled.
			inertButtonDown.Enabled = (ibDnY >= ib1Y + H) ? false:true;
		}

		#region Up/Down ButtonClickEvent
		/// <summary>
		/// Up shifts the open category's tools down by one row to reveal earlier items. Only the
		/// open category moves, because the others are hidden.
		/// </summary>
		private void inertButtonUp_Click(object sender, System.EventArgs e)
		{
			// Only the open category's list is read, as recorded in nCurrentCategoryInd.
			ArrayList btnArr = (ArrayList)cArray[nCurrentCategoryInd];
			ArrayList sBtnArr = (ArrayList)btnArr[1];

			for(int i = 0; i < sBtnArr.Count; i++)
			{
				InertButton ib =(InertButton)sBtnArr[i];
				// There is no bound here; the Enabled state set by setUpBtnState is what stops
				// further scrolling.
				ib.Location = new Point(ib.Location.X, ib.Location.Y + H);
			}

			// Both states are recomputed, because moving the list changes both comparisons.
			setDownBtnState();
			setUpBtnState();
		}

		/// <summary>
		/// Down shifts the tools up by one row to reveal later items. Both arrow states are then
		/// recomputed, since one step can change either.
		/// </summary>
		private void inertButtonDown_Click(object sender, System.EventArgs e)
		{
			// Only the open category's list is read, as recorded in nCurrentCategoryInd.
			ArrayList btnArr = (ArrayList)cArray[nCurrentCategoryInd];
			ArrayList sBtnArr = (ArrayList)btnArr[1];

			for(int i = 0; i < sBtnArr.Count; i++)
			{
				InertButton ib =(InertButton)sBtnArr[i];
				// Each tool moves up by H; the Enabled state from setDownBtnState decides when
				// this stops.
				ib.Location = new Point(ib.Location.X, ib.Location.Y - H);
			}

			setDownBtnState();
			setUpBtnState();
		}
		#endregion

		#region CreateEventAllActionButton
		/// <summary>
		/// 모든 카테고리의 세부 버튼에 클릭 이벤트 연결
		/// </summary>
		private void CreateEventAllActionButton()
		{
			// Every tool button listed in cArray gets this shared handler. A button that exists
			// only in the designer, and not in cArray, stays inert.
			for(int i = 0; i < cArray.Count; i++)
			{
				// Same two-item shape as in CreateCategoryArray: index 1 is the tool list.
				ArrayList btnArr = (ArrayList)cArray[i];
				ArrayList sBtnArr = (ArrayList)btnArr[1];

				for(int j = 0; j < sBtnArr.Count; j++)
				{
					InertButton ib =(InertButton)sBtnArr[j];
					// Headers are not in the tool lists, so they keep only their designer-assigned
					// category handlers.
					ib.Click += new EventHandler(EventAllActionButton_Click);
				}
			}

		}

		/// <summary>
		/// Makes the clicked tool the only checked button across all categories. It then routes the
		/// click to the active view's menu item with the same purpose, matched by button Name.
		/// </summary>
		private void EventAllActionButton_Click(object sender, System.EventArgs e)
		{
			//1. 자신만 체크값. 나머지는 반대로
			for(int i = 0; i < cArray.Count; i++)
			{
				// Scans every category, not only the open one, so a checked tool in a hidden
				// category is cleared too.
				ArrayList btnArr = (ArrayList)cArray[i];
				ArrayList sBtnArr = (ArrayList)btnArr[1];

				for(int j = 0; j < sBtnArr.Count; j++)
				{
					// Compared by reference with sender, so only the clicked instance is skipped.
					InertButton ib =(InertButton)sBtnArr[j];
					// 자신제외 다른 버튼들은 체크 상태Init
					if(ib == sender)
						continue;
					else
					{
						// Only buttons that change are invalidated, which avoids repainting the
						// whole list on every click.
						if(ib.CheckState)
						{
							// The clicked button's own CheckState is not changed here.
							ib.CheckState = false;
							ib.Invalidate();
						}
					}
				}
			}

			//2. Event Functuin 연결
			string strName = ((WeifenLuo.WinFormsUI.InertButton)sender).Name;
			// Requires the main status bar to have at least ten panels.
			MainForm.m_MainFoorm.StatusBar.Panels[9].Text = "Button \"" + strName + "\" clicked";

			// The active view is fetched before the switch; every case that calls PerformClick
			// uses it, so those cases need an active view.
			CGarveLinView hView = MainForm.m_MainFoorm.GetActiveView();
			// Case labels must equal the designer Name strings exactly; renaming a button silently
			// sends it to default. Names with an empty case keep the "clicked" text. Only unlisted
			// names get the "no action" text.
			switch(strName)
			{
				// The General tool triggers the view's select-objects menu item.
				case "ibGeneral":
					hView.menuItemEditSelectObjects.PerformClick();
					break;
				case "ibRefreshScreen":
					hView.menuItemRefreshScreen.PerformClick();
					break;
				case "ibLine":
					hView.menuItemDrawDrawTypeLine.PerformClick();
					break;
				case "ibConstractionLine":
					hView.menuItemDrawTypeConstructionLine.PerformClick();
					break;
				case "ibMultiline":
					hView.menuItemDrawDrawTypeMultiLine.PerformClick();
					break;
				case "ibPolyline":
					hView.menuItemDrawDrawTypePolyLine.PerformClick();
					break;
				case "ibPolygon":
					hView.menuItemDrawPolygon.PerformClick();
					break;
				case "ibRectangle":
					hView.menuItemDrawDrawTypeRectangle.PerformClick();
					break;
				case "ibArc":
					hView.menuItemDrawDrawTypeArch.PerformClick();
					break;
				case "ibCircle":
					// Circle and Ellipse map to the free-hand variants of their menu items.
					hView.menuItemDrawDrawTypeCircleByFreeHand.PerformClick();
					break;
				case "ibSpline":
					hView.menuItemDrawDrawTypeCurve.PerformClick();
					break;
				case "ibEllipse":
					hView.menuItemDrawDrawTypeEllipseByFreeHand.PerformClick();
					break;
				case "ibInsertBlock":
					hView.menuItemEditInsertBlock.PerformClick();
					break;
				case "ibMakeBlock":
					hView.menuItemEditMakeBlock.PerformClick();
					break;
				case "ibPoint":
					hView.menuItemDrawPoint.PerformClick();
					break;
				case "ibHatch":
					hView.menuItemDrawHatch.PerformClick();
					break;
				// Region has a case but no call, so it falls through to nothing and the status
				// text stays "clicked".
				case "ibRegion":
					break;
				case "ibMultilineText":
					hView.menuItemDrawDrawTypeText.PerformClick();
					break;
				case "ibFreeHandDraw":
					hView.menuItemDrawDrawTypeFreeHandLine.PerformClick();
					break;

				case "ibZoomRealTime":
					hView.menuItemZoomRealTime.PerformClick();
					break;
				case "ibZoomRealPrevious":
					hView.menuItemZoomPrevious.PerformClick();
					break;
				case "ibZoomWindow":
					hView.menuItemZoomWindow.PerformClick();
					break;
				case "ibZoomDynimic":
					hView.menuItemZoomDynamic.PerformClick();
					break;
				case "ibZoomScale":
					hView.menuItemZoomScale.PerformClick();
					break;
				case "ibZoomCenter":
					hView.menuItemZoomCenter.PerformClick();
					break;
				case "ibZoomIn":
					hView.menuItemZoomIn.PerformClick();
					break;
				case "ibZoomOut":
					hView.menuItemZoomOut.PerformClick();
					break;
				case "ibZoomAll":
					hView.menuItemZoomAll.PerformClick();
					break;
				case "ibZoomExtents":
					// Zoom Extents maps to a menu item named ZoomExtend.
					hView.menuItemZoomExtend.PerformClick();
					break;

				// The erase tool triggers the view's delete command.
				case "ibEreaser":
					hView.menuItemEditDelete.PerformClick();
					break;
				case "ibMove":
					hView.menuItemEditMove.PerformClick();
					break;
				case "ibExtend":
					hView.menuItemEditExtend.PerformClick();
					break;
				case "ibTrim":
					hView.menuItemEditTrim.PerformClick();
					break;
				case "ibBreak":
					hView.menuItemEditBreak.PerformClick();
					break;
				case "ibChamfer":
					hView.menuItemEditChamfer.PerformClick();
					break;
				case "ibFillet":
					hView.menuItemEditFillet.PerformClick();
					break;
				case "ibLengthen":
					hView.menuItemEditLengthen.PerformClick();
					break;
				case "ibStretch":
					hView.menuItemEditStretch.PerformClick();
					break;
				case "ibMirror":
					hView.menuItemEditMirror.PerformClick();
					break;
				// Offset maps to the line-offset menu item.
				case "ibOffset":
					hView.menuItemEditLineOffset.PerformClick();
					break;
				case "ibScale":
					hView.menuItemEditScale.PerformClick();
					break;

				// Only Linear and Aligned have cases; the other 14 dimension tools go to default.
				case "ibLinearDimension":
					hView.menuItemDimensionLinear.PerformClick();
					break;
				case "ibAlignedDimension":	
					hView.menuItemDimensionAligned.PerformClick();
					break;

				// Reached by Copy, Array, Rotate, Explode, 14 dimension tools and all 17 object
				// snap tools. This overwrites the status text set above, and hView is not used.
				default:
					MainForm.m_MainFoorm.StatusBar.Panels[9].Text = "Button \"" + strName + "\" has no action jet";		
					break;
			}
		}
		#endregion
		#endregion
	}
}
