/*
 * Holds the drawing view's per-instance state, such as pens, snap settings, zoom history, grid,
 * curve and selection lists, and undo/redo text, and manages the view's lifetime. The constructor
 * binds the document and main form, starts a ten-minute autosave timer and hooks the mouse wheel,
 * and Dispose releases the timer, pens and regions. MoveFront2Back and DeleteObject both change
 * the order or content of the document's GraphsAL list. MoveFront2Back moves each selected graph
 * to just before the first earlier graph it overlaps. DeleteObject removes graphs, records each
 * one for undo and repaints only the area they covered.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Tools;


namespace SelvaTix
{
    public partial class CGarveLinView : WeifenLuo.WinFormsUI.DockContent, IWinForm
	{
		#region Variables Declaration
		private CGarveLinDoc m_TheDoc = null;
        public float m_fGraphicsUnit = 3.937008f;
		private Size m_sSchroll = Size.Empty;
		
        //Pen
		private Pen m_TracePen = new Pen(Color.Red, 0);			
		/// <summary>
		/// A width of 0 makes GDI+ draw a one-pixel line at any zoom transform, for this pen and
		/// the trace pen above it.
		/// </summary>
		private Pen m_SignPen  = new Pen(Color.Blue, 0);		
        private Pen m_SnapPen = new Pen(Color.Red, 2);			

		//Snap
        private Rectangle m_rSnapInvalidate = Rectangle.Empty;
		private System.String SNAP_TYPE="ENDPOINT";
        private System.String SHORT_SNAP_TYPE = "";

        //Curve points
        private System.Collections.ArrayList m_alCurvePoints = new ArrayList();

        //selected point sign
        private System.Collections.ArrayList m_alPointSelSignList = new ArrayList();	
        
        //Point grid points
        private ArrayList m_pGridPoints = new System.Collections.ArrayList();

        //Grid flag
        private bool m_bGrid = false;

        //Whether show grid by point
        private bool m_bPointGrid = true;

        //Whether paint the popmenu
        private bool m_bNoContextMenu = false;

        //Whether the popmenu is showing
        private bool m_bContextMenuShowing = false;

        //Doc Zoom Scale
        public float m_fZoomScale = 1.0f;

        //Last zoom scale
        private ArrayList m_aPreZommScale = new System.Collections.ArrayList();

        //Save the whole worlder window
        public System.Drawing.Rectangle m_rWholeGraphWindowWorld = Rectangle.Empty;

        //Save the bak zoom window
        public System.Drawing.Rectangle m_rZoomWindowWorld = Rectangle.Empty;

        //The base point for ray command
        private Point m_pHotspot = Utilities.EmptyPoint;

        //**********Select**********//
        //Select special object
        private bool m_bIsWinSelect = false;

        //*********Matching Property*********//
        //Matching keep the orignal graphs flag
        private bool m_bKeepOrigianal = true;

        //Matching properties
        private Hashtable m_htMatching = new System.Collections.Hashtable();
        public bool m_bOrthogonal = false;
        public bool m_bLineWeight = true;

        //Save the hotspot for donut draw points
        private ArrayList m_alHotspot = new ArrayList();

        //The points need to join
        private ArrayList m_alJoin = new ArrayList();

        //For MOVE/COPY command to repeat its operation 
        private Object m_objLastCommand = null; 

        //For Find And Replace command to highlight the found object
        private bool m_bHighlight = true;

        private System.UInt32 sCloudTickCount = 0;    
	
        //For reset the inputed text when the pattern is dwg
        private bool m_resetText = true;

        private string m_fileName = string.Empty;

        private string m_strUNDO = string.Empty;
        private string m_strREDO = string.Empty;

        private Point m_CoordOrigin = Utilities.EmptyPoint;
        private float m_fDistance = 0;

        /// <summary>
        /// Each of the four corners starts as Utilities.EmptyPoint rather than the default (0,0),
        /// so an unset corner is not confused with the origin.
        /// </summary>
        private Point[] m_pCuttingLine = new Point[4]
        {
            Utilities.EmptyPoint,
            Utilities.EmptyPoint,
            Utilities.EmptyPoint,
            Utilities.EmptyPoint
        };
		#endregion Variables Declaration

		#region Constructor/Destructor		
		public CGarveLinView(CGarveLinDoc doc,MainForm parent)
		{
			// This must run first because it creates the components container that Dispose later
			// releases.
			InitializeComponent();

            m_TheDoc = doc;
			m_MainForm = parent;

            //Change the cursor
            this.Cursor = getSelectionCursor();

            int nAutoSaveInterval = 10;

            m_tAutoSave = new System.Windows.Forms.Timer();
            // 10 * 60 * 1000 gives 600000 ms, so AutoSaveFile fires every ten minutes. A Windows
            // Forms timer raises Tick on the UI thread, so the save runs between UI messages.
            m_tAutoSave.Interval = nAutoSaveInterval * 60 * 1000; //10 minutes
            m_tAutoSave.Tick += new EventHandler(AutoSaveFile);  
            m_tAutoSave.Enabled = true;
            
            SetStatusInfo("");
            // The designer does not expose MouseWheel, so it is wired here by hand. It routes
            // wheel input to the view's zoom/scroll handler.
            this.MouseWheel +=new MouseEventHandler(CGarveLinView_MouseWheel);

        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }								
			}

			base.Dispose(disposing);            

            // This runs outside the disposing check, so the autosave timer stops on every Dispose
            // call, not only on explicit disposal.
            m_tAutoSave.Dispose();
            // GO is closed only if it was created, so a view that never opened it can still be
            // disposed.
            if (GO != null)
            {
                GO.Close();
            }

            m_htMatching.Clear();
            if (m_regClear != null)
            {
                m_regClear.Dispose();
            }
            
            m_TracePen.Dispose();
            m_SignPen.Dispose();
            m_SnapPen.Dispose();            

            m_alCurvePoints.Clear();
            m_alPointSelSignList.Clear();
            m_pGridPoints.Clear();
            m_aPreZommScale.Clear();
            m_alHotspot.Clear();
            m_alJoin.Clear();

            m_htMatching.Clear();
            if (m_regClear != null)
            {
                m_regClear.Dispose();
            }
        }
		#endregion Constructor/Destructor

        #region MOW
        //Move to front order or to back order
        private void MoveFront2Back()
        {
            // Nothing is selected, so there is nothing to reorder.
            ArrayList alGraphs = GetSelectedObjects();
            if (alGraphs.Count == 0)
            {
                return;
            }

            CGraph tmpGraph, tmpToAllGraph;
            Region reg1 = new Region(), reg2 = new Region();
            Graphics g = this.CreateGraphics();

            for (int i = 0; i < alGraphs.Count; ++i)
            {
                tmpGraph = (CGraph)alGraphs[i];
                reg1 = tmpGraph.GetRegion(this, true, 0);
                // A graph with no region, or with an empty or infinite one, cannot be tested for
                // overlap and keeps its place.
                if ((reg1 == null) || (reg1.IsEmpty(g) || reg1.IsInfinite(g)))
                {
                    continue;
                }
                // The scan stops once it reaches the selected graph's own entry, so only graphs
                // earlier in GraphsAL are compared.
                for (int j = 0; j < m_TheDoc.GraphsAL.Count; ++j)
                {
                    tmpToAllGraph = (CGraph)m_TheDoc.GraphsAL[j];
                    if (tmpGraph.ObjID == tmpToAllGraph.ObjID)
                    {
                        break;
                    }
                    reg2 = tmpToAllGraph.GetRegion(this, true, 0);
                    if ((reg2 == null) || (reg2.IsEmpty(g) || reg2.IsInfinite(g)))
                    {
                        continue;
                    }
                    
                    CData cData = new CData();
                    // On the first overlap, the graph is removed and reinserted at j. Index j lies
                    // before the graph's old position, so the removal does not shift it. For
                    // example, with [A,B,C], if C overlaps B but not A, then at j=1 the list
                    // becomes [A,B] and then [A,C,B].
                    bool bFlag = cData.IsRegionsIntersected(reg1, reg2);
                    if (bFlag)
                    {
                        _ClearSelection(tmpGraph);
                        m_TheDoc.GraphsAL.Remove(tmpGraph);
                        m_TheDoc.GraphsAL.Insert(j, tmpGraph);
                        // The moved graph is redrawn at once so the screen reflects its new order
                        // without a full repaint.
                        tmpGraph.DrawGraph(this);
                        break;
                    }
                }
            }
            g.Dispose();
            if (reg1 != null)
            {
                reg1.Dispose();
            }
            if (reg2 != null)
            {
                reg2.Dispose();
            }
        }

        #endregion MOW

        #region Delete Objects
        /// <summary>
        /// A null layer deletes the selected graphs. Any other value deletes every graph on that
        /// layer, whether or not it is selected.
        /// </summary>
        public void DeleteObject(string layer)
		{
            Region reg = new Region();
			for(int i = 0; i < m_TheDoc.GraphsAL.Count; ++i)	
			{
                CGraph tmpGraph = (CGraph)m_TheDoc.GraphsAL[i];
                if ((layer == null && !tmpGraph.IsSelected) || (layer != null && layer != tmpGraph.Layer))
                {
                    continue;
                }
                // The regions are collected before anything is removed, so the later invalidation
                // covers every area the deleted graphs occupied.
                reg.Union(tmpGraph.GetRegion(this, true));
            }

            // The loop walks backward so that RemoveAt(i) shifts only entries it has already
            // visited.
            for (int i = m_TheDoc.GraphsAL.Count - 1; i >= 0; --i)
            {
                CGraph tmpGraph = (CGraph)m_TheDoc.GraphsAL[i];
                if ((layer == null && !tmpGraph.IsSelected) || (layer != null && layer != tmpGraph.Layer))
                {
                    continue;
                }
                // The graph is marked DELETED before it is pushed to undo, so the undo entry
                // records which action to reverse.
                tmpGraph.ActionType = ACTION_TYPE.DELETED;
                AddUNDO(tmpGraph);
                m_TheDoc.GraphsAL.RemoveAt(i);
            }
            _ClearSelection();            
            Invalidate(reg);
            // Update paints the invalidated region immediately instead of waiting for the next
            // WM_PAINT.
            Update();
        }
        #endregion Delete Objects
    }
}
