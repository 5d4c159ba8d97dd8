/*
 * Runs the view's click tools (angle, area, property and matching inquiry), its undo/redo history,
 * layer freezing, hit-testing and selection grips. Undo and redo are two in-memory lists on the
 * document. Each list spills its oldest entries to a temp file in blocks of ten and refills from
 * that file when it runs empty. Hit-testing builds an outline path for each object and tests the
 * click against it. Selecting an object draws small grip squares and stores their world positions
 * in m_alPointSelSignList; both clearing methods take squares off the screen and out of that list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using WeifenLuo.WinFormsUI;

namespace SelvaTix {
	using Tools;

	public partial class CGarveLinView : DockContent, IWinForm {

		/// <summary>
		/// Two-click angle measurement. The first click stores m_FirstPoint in world coordinates
		/// and prompts for the second. The second click reports the angle of the page-space segment
		/// from the first point to the click, then makes the click the new first point, so further
		/// clicks chain measurements from the last one.
		/// </summary>
		private void _ShowAngle( Point pt )  {
			// When a snap rectangle is active and holds the click, the click is moved to the
			// centre of that rectangle on the page.
			if( m_rSnapInvalidate != Rectangle.Empty ) {
				if( m_rSnapInvalidate.Contains( Page2WorldPoint( pt ) ) ) {
					Rectangle rTemp = World2PageRect( m_rSnapInvalidate );
					pt.X = rTemp.X + ( rTemp.Width/2 );
					pt.Y = rTemp.Y + ( rTemp.Height/2 );
				}
			}

			// m_FirstPoint equal to Utilities.EmptyPoint marks that no first point is pending.
			if( ( m_FirstPoint == Utilities.EmptyPoint ) ) {
				m_FirstPoint = Page2WorldPoint( pt );
				SetStatusInfo( "Please click second point." );
			}
			else {
				m_LastPoint = Page2WorldPoint( pt );
				Point fp = World2PagePoint( m_FirstPoint );
				Point lp = pt;
				// Repaints the area under the path between the two points before the result is
				// shown.
				System.Drawing.Drawing2D.GraphicsPath p = getGPathForLine( fp, m_LastPoint );
				Region r = new Region( p );
				this.Invalidate(r);
				this.Update();

				// Page Y grows downward, so the Y difference is negated to make angles count
				// counter-clockwise. For example, fp (0,0) and lp (10,-10) give Atan2(10,10),
				// which is 45 degrees.
				float fAngle = (float)( System.Math.Atan2( -( (double)( lp.Y - fp.Y ) ), (double)( lp.X - fp.X ) ) * 180.0 / Math.PI );
				// A point straight to the left gives Atan2(-0.0, negative x), which is -180. It is
				// folded to 180 so the reported range runs from above -180 up to 180.
				if( fAngle == -180f )
					fAngle = 180f;
				SetStatusInfo( "Angle: " + fAngle + " Degree" );

				// The next click measures from this point.
				m_FirstPoint = m_LastPoint;
			}
		}
		/// <summary>
		/// Switches the view into area-inquiry mode and prompts for a click on a closed object.
		/// </summary>
		void menuItemArea_Click( object sender, EventArgs e ) {
			m_TheDoc.DrawType = DRAW_TYPE.INFO_AREA;
			SetStatusInfo( "Click an enclosed graphic object to see its area." );
			setCursor( 0 );
		}

		/// <summary>
		/// Hit-tests the click and reports an area only when the hit-test marked the object closed
		/// or the object is a hatch.
		/// </summary>
		private void _ShowArea( Point pt ) {
			bool bIsClosed = false;
			// CGraphsAL contains graphic objects ever drawed 
			CGraph TheGraph = _ObjectOnClickedPoint( pt, ref bIsClosed );

			if( TheGraph == null ) {
				SetStatusInfo( "No graphic object found." );
			}
			else {
				if( bIsClosed
					|| TheGraph.DrawType == DRAW_TYPE.HATCH ) {
					SetStatusInfo( "Area: " + Utilities.ObjectArea( TheGraph ) );
				}
				else {
					SetStatusInfo( "Graphic is not closed." );
				}
			}
		}

		/// <summary>
		/// Puts the clicked object into the property window's grid and refills the window's combo
		/// box from the document.
		/// </summary>
		private void _ShowProperty( Point pt ) {

			bool bIsClosed = false;
			// CGraphsAL contains graphic objects ever drawed 
			CGraph TheGraph = _ObjectOnClickedPoint( pt, ref bIsClosed );

			if( TheGraph == null ) {
				SetStatusInfo( "No graphic object found on clicked point." );
			}
			else {
				// The handler is removed before SelectedObject changes and added again afterwards.
				// Removing a handler that is not attached does nothing, so it stays attached once
				// however often this runs.
				m_MainForm.GetPropertyWindow().GetPropertyGrid().PropertyValueChanged -= new PropertyValueChangedEventHandler( PropertyValueChanged );
				m_MainForm.GetPropertyWindow().GetPropertyGrid().SelectedObject = TheGraph;
				m_MainForm.GetPropertyWindow().GetPropertyGrid().PropertyValueChanged += new PropertyValueChangedEventHandler( PropertyValueChanged );
				m_MainForm.GetPropertyWindow().FillComboBox( ref m_TheDoc );
			}

		}

		/// <summary>
		/// With a real point, the first object hit becomes the matching model, and objects hit
		/// later are only marked selected. Then matching is applied to every selected object. With
		/// EmptyPoint the hit-test is skipped and the current selection is matched directly.
		/// Returns false only when a point was given and nothing was hit.
		/// </summary>
		private bool _ObjectMatching( Point pt ) {

			CGraph TheGraph;

			if( pt != Utilities.EmptyPoint ) {

				bool bIsClosedPloyline = false;
				TheGraph = _ObjectOnClickedPoint( pt, ref bIsClosedPloyline );
				if( TheGraph == null ) {
					return false; // don't do anything if no object specified
				}
				else {
					SetStatusInfo( "Matching model graphic object specified." );

					// It's the first clicked Object on Model Graph
					if( m_htMatching.Count == 0 ) {
						// An empty m_htMatching means no model exists yet. A clone of the object,
						// not the live object, is handed to SetMatchingData.
						m_htMatching = m_TheDoc.SetMatchingData( (CGraph)TheGraph.Clone() );
					}
					else {
						TheGraph.IsSelected = true;
					}
				}
			}

			// The selection is copied to a list first, because _ClearSelection inside the loop
			// changes IsSelected on the objects being walked.
			ArrayList erasalObj = GetSelectedObjects();

			for( int i = 0;i < erasalObj.Count;i++ ) {
				TheGraph = (CGraph)erasalObj[ i ];
				TheGraph.MatchingObject( m_htMatching );
				_ClearSelection( TheGraph );
				TheGraph.RefreshObj( this );
			}

			setCursor( 0 );
			return true;
		}

		/// <summary>
		/// Reacts to edits in the property grid. An IsSelected change draws or clears the grips.
		/// Any other change repaints the object's current bounding rectangle on the page.
		/// </summary>
		private void PropertyValueChanged( object s, System.Windows.Forms.PropertyValueChangedEventArgs e ) {
			CGraph graph = (CGraph)( (PropertyGrid)s ).SelectedObject;

			if( e.ChangedItem.Label == "IsSelected" ) {

				if( (bool)e.ChangedItem.Value == true ) {
					_DrawSelectObject( graph );
				}
				else {
					graph.IsSelected = true;
					_ClearSelection( graph );
				}
			}
			else {
				Rectangle updateRect = graph.BoundingRect;
				updateRect = World2PageRect( updateRect );
				this.Invalidate( updateRect );
				this.Update();
			}
		}

		/// <summary>
		/// Creates TempData under the startup folder and names the undo and redo files. It then
		/// recreates both files empty. With no name set yet, the name comes from the window text.
		/// Otherwise it comes from FileName, with .hwc or .HWC turned into _UNDO/_REDO and the
		/// startup-folder prefix swapped for TempData. For example, a.hwc directly in the startup
		/// folder gives TempData\a_UNDO.hwc.
		/// </summary>
		public void InitialUndoRedo() {
			string TempPath = Application.StartupPath + "\\TempData\\";
			if( !Directory.Exists( TempPath ) ) {
				Directory.CreateDirectory( TempPath );
			}

			string extension;

			bool result = false;
			if( m_strUNDO == string.Empty ) {
				m_strUNDO = TempPath + this.Text + "_UNDO.hwc";
			}
			else {
				extension = string.Empty;
				if( FileName.EndsWith( ".hwc" ) )
					extension = FileName.Replace( ".hwc", "_UNDO.hwc" );
				else if( FileName.EndsWith( ".HWC" ) )
					extension = FileName.Replace( ".HWC", "_UNDO.HWC" );

				m_strUNDO = extension.Replace( Application.StartupPath + "\\", TempPath );
			}

			// Any earlier history in the file is discarded; afterwards the file exists and is
			// empty.
			if( File.Exists( m_strUNDO ) ) {
				File.Delete( m_strUNDO );
			}
			File.Create( m_strUNDO ).Close();

			result = false;
			// Same naming as the undo file, with _REDO in place of _UNDO.
			if( m_strREDO == string.Empty ) {
				m_strREDO = TempPath + this.Text + "_REDO.hwc";
			}
			else {
				extension = string.Empty;
				if( FileName.EndsWith( ".hwc" ) )
					extension = FileName.Replace( ".hwc", "_REDO.hwc" );
				else if( FileName.EndsWith( ".HWC" ) )
					extension = FileName.Replace( ".HWC", "_REDO.HWC" );

				m_strREDO = extension.Replace( Application.StartupPath + "\\", TempPath );
			}

			if( File.Exists( m_strREDO ) ) {
				File.Delete( m_strREDO );
			}
			File.Create( m_strREDO ).Close();
		}

		/// <summary>
		/// This moves existing history files to names based on the current FileName, over any
		/// history files already there; under the same name they stay as they are.
		/// </summary>
		public void UpdateUndoRedo() {
			string TempPath = Application.StartupPath + "\\TempData\\";
			try {
				if( m_strUNDO != string.Empty ) {
					string oldPath = m_strUNDO;
					string extension = FileName.Replace( ".hwc", "_UNDO.hwc" );
					m_strUNDO = extension.Replace( ".HWC", "_UNDO.HWC" );
					m_strUNDO = m_strUNDO.Replace( Application.StartupPath + "\\", TempPath );
					// Copy-with-overwrite followed by delete moves the file. When the name is
					// unchanged nothing is moved.
					if( oldPath != m_strUNDO ) {
						File.Copy( oldPath, m_strUNDO, true );
						File.Delete( oldPath );
					}
				}
				if( m_strREDO != string.Empty ) {
					string oldPath = m_strREDO;
					string extension = FileName.Replace( ".hwc", "_REDO.hwc" );
					m_strREDO = extension.Replace( ".HWC", "_REDO.HWC" );
					m_strREDO = m_strREDO.Replace( Application.StartupPath + "\\", TempPath );
					if( oldPath != m_strREDO ) {
						File.Copy( oldPath, m_strREDO, true );
						File.Delete( oldPath );
					}
				}
			}
			catch {
				// By the time a copy fails, the field already holds the new name.
				string strError = "Error in updating UNDO/REDO files";
				SetStatusInfo( strError,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			}
		}

		//  Undo/Redo functions
		public void AddUNDO( object obj ) {
			// Every change of the drawing (a zoom or pan is none) is recorded here or in AddREDO.
			if( !(obj is CZoomPan) )
				m_TheDoc.isDirty = true;
			// Adding may push the list to 20 entries, in which case TrimAlUNDO moves the oldest
			// ten to the undo file.
			m_TheDoc.UndoAL.Add( obj );
			TrimAlUNDO();
		}
		/// <summary>
		/// Redo counterpart of AddUNDO. It marks the document dirty except for zoom/pan entries and
		/// trims the list after adding.
		/// </summary>
		public void AddREDO( object obj )
		{
			if( !(obj is CZoomPan) )
				m_TheDoc.isDirty = true;
			m_TheDoc.RedoAL.Add( obj );
			TrimAlREDO();
		}
		/// <summary>
		/// Records the current scroll size, scroll position and zoom as an undo entry; UNDO and
		/// REDO apply such entries back to the view.
		/// </summary>
		private void AddZoomPanUNDO()
		{
			CZoomPan TempZoomPan = new CZoomPan();
			TempZoomPan.m_sScrollSize = base.AutoScrollMinSize;
			// Kept as the positive offsets AutoScrollPosition is set with (it reads back negative).
			TempZoomPan.m_pScrollPos = new Point(-base.AutoScrollPosition.X, -base.AutoScrollPosition.Y);
			TempZoomPan.m_fZoomFactor = m_fZoomScale;

			AddUNDO(TempZoomPan);
		}

		/// <summary>
		/// Same snapshot as AddZoomPanUNDO, pushed onto the redo list.
		/// </summary>
		private void AddZoomPanREDO()
		{
			CZoomPan TempZoomPan = new CZoomPan();
			TempZoomPan.m_sScrollSize = base.AutoScrollMinSize;
			TempZoomPan.m_pScrollPos = new Point(-base.AutoScrollPosition.X, -base.AutoScrollPosition.Y);
			TempZoomPan.m_fZoomFactor = m_fZoomScale;

			AddREDO(TempZoomPan);
		}

		/// <summary>
		/// Keeps the in-memory undo list bounded. At 20 or more entries the oldest ten are appended
		/// to the file list and dropped from memory, so 20 becomes 10. When memory is empty, the
		/// last ten saved entries come back and leave the file. Counts from 1 to 19 change nothing.
		/// Entries move only in blocks of ten.
		/// </summary>
		protected void TrimAlUNDO()
		{
			int i = m_TheDoc.UndoAL.Count;
			object obj;
			ArrayList arTmp;
			if( i >= 20 ) {
				obj = m_TheDoc.OpenDocument( m_strUNDO );

				arTmp = new ArrayList();
				if( obj != null ) {
					arTmp = (ArrayList)obj;
				}
				// Index 0 is the oldest entry, since new entries are appended at the end.
				for( int j = 0;j < 10;j++ ) {
					arTmp.Add( m_TheDoc.UndoAL[ j ] );
				}
				// The file is saved before the entries leave memory.
				m_TheDoc.SaveDocument(m_strUNDO, arTmp);
				m_TheDoc.UndoAL.RemoveRange( 0, 10 );
			}
			else if( i == 0 ) {
				obj = m_TheDoc.OpenDocument( m_strUNDO );
				arTmp = new ArrayList();
				if( obj == null )
					return;
				arTmp = (ArrayList)obj;
				if( arTmp.Count == 0 )
					return;

				// The file's last ten are the most recently spilled entries. Appended in order,
				// they rebuild the list with the newest entry last.
				for( int j = arTmp.Count - 10;j < arTmp.Count;j++ ) {
					m_TheDoc.UndoAL.Add( arTmp[ j ] );
				}
				arTmp.RemoveRange( arTmp.Count - 10, 10 );
				m_TheDoc.SaveDocument(m_strUNDO, arTmp);
			}
		}
		/// <summary>
		/// Redo counterpart of TrimAlUNDO, with the same threshold of 20 and blocks of ten.
		/// </summary>
		protected void TrimAlREDO()
		{
			int i = m_TheDoc.RedoAL.Count;
			object obj;
			ArrayList arTmp;

			if( i >= 20 ) {
				obj = m_TheDoc.OpenDocument( m_strREDO );

				arTmp = new ArrayList();
				if( obj != null ) {
					arTmp = (ArrayList)obj;
				}
				for( int j = 0;j < 10;j++ ) {
					arTmp.Add( m_TheDoc.RedoAL[ j ] );
				}
				m_TheDoc.SaveDocument(m_strREDO, arTmp);
				m_TheDoc.RedoAL.RemoveRange( 0, 10 );
			}
			else if( i == 0 ) {
				obj = m_TheDoc.OpenDocument( m_strREDO );

				arTmp = new ArrayList();
				if( obj == null )
					return;
				arTmp = (ArrayList)obj;
				if( arTmp.Count == 0 )
					return;

				for( int j = arTmp.Count - 10;j < arTmp.Count;j++ ) {
					// The refill goes through AddREDO rather than RedoAL.Add. That also marks the
					// document dirty for non-zoom entries and calls TrimAlREDO, which does nothing
					// while the list holds 1 to 19 entries.
					AddREDO( arTmp[ j ] );
				}
				arTmp.RemoveRange( arTmp.Count - 10, 10 );
				m_TheDoc.SaveDocument(m_strREDO, arTmp);
			}
		}

		//
		// Implementation(operations) undo/redo
		//
		public void UNDO() {
			// Pops the newest undo entry and trims right away, so a list that became empty is
			// refilled from the undo file before the entry is applied.
			int undoCount = m_TheDoc.UndoAL.Count;

			if( undoCount == 0 )
				return;

			try
			{
				object obj = m_TheDoc.UndoAL[undoCount - 1];
				
				m_TheDoc.UndoAL.RemoveAt(undoCount-1);
				TrimAlUNDO();
				
				if (obj is CGraph)
				{
					CGraph TempGraph = (CGraph)obj;
					// Clears the selection of the document's last object along with any selection
					// on the restored entry.
					if( m_TheDoc.GraphsAL.Count > 0 )
						_ClearSelection( (CGraph)m_TheDoc.GraphsAL[m_TheDoc.GraphsAL.Count - 1] );
					if( TempGraph.IsSelected ) {
						_ClearSelection( TempGraph );
					}

					// A DELETED entry has no live object and goes to redo as it is. Otherwise the
					// live object with the same ID is pushed to redo and taken out of the
					// document, so redo can bring it back.
					if( TempGraph.ActionType == ACTION_TYPE.DELETED ) {
						AddREDO( TempGraph );
					}
					else {
						// For an edit, the live object and the stored one swap places. For a
						// creation, the live object is only removed.
						CGraph targetGraph = m_TheDoc.GetGraphByID( TempGraph.ObjID );
						AddREDO( targetGraph );
						targetGraph.RefreshObj( this );

						m_TheDoc.GraphsAL.Remove( targetGraph );
					}

					// Every entry except a creation puts the stored object back into the document.
					if( TempGraph.ActionType != ACTION_TYPE.CREATED ) {
						m_TheDoc.GraphsAL.Add( TempGraph );
					}
					TempGraph.RefreshObj( this );
				}
				else if (obj is CZoomPan)
				{
					// The current view is saved to redo before the stored view is applied, so REDO
					// can return to it.
					AddZoomPanREDO();

					CZoomPan TempZoomPan = (CZoomPan)obj;
					base.AutoScrollMinSize = 	TempZoomPan.m_sScrollSize;
					base.AutoScrollPosition =	TempZoomPan.m_pScrollPos;
					m_fZoomScale =	TempZoomPan.m_fZoomFactor;
				}
			}
			catch (Exception ex) {
				// Failures are logged. The entry has already left the undo list at this point.
				Log log = new Log();
				log.DoException(this, ex);
			}
		
		}


		/// <summary>
		/// Looks at the newest redo entry and removes it only after it has been applied, then trims
		/// so an emptied list refills from the redo file.
		/// </summary>
		public void REDO() {
			int redoCount = m_TheDoc.RedoAL.Count;

			if( redoCount == 0 )
				return;

			try
			{
				object obj = m_TheDoc.RedoAL[redoCount - 1];

				if (obj is CGraph)
				{

					CGraph TempGraph = (CGraph)obj;

					CGraph BeforeGraph = m_TheDoc.GetGraphByID( TempGraph.ObjID );

					if( TempGraph.ActionType == ACTION_TYPE.DELETED ) {
						// A DELETED entry is the same object UNDO put back into the document, so
						// removing it deletes it again.
						m_TheDoc.GraphsAL.Remove( TempGraph );
					}
					else {
						if( BeforeGraph != null ) {
							BeforeGraph.RefreshObj( this );

							m_TheDoc.GraphsAL.Remove( BeforeGraph );
							// The live object being replaced goes onto undo, so UNDO can swap it
							// back in.
							AddUNDO( BeforeGraph );
						}
	 					m_TheDoc.GraphsAL.Add( TempGraph );
					}

					// An object with no live counterpart, or a deletion done again, goes onto undo
					// itself; when a live counterpart was replaced, that object was pushed instead.
					if( BeforeGraph == null || TempGraph.ActionType == ACTION_TYPE.DELETED ) {
	 					AddUNDO( TempGraph );
					}

					// Removed only here, so an exception thrown earlier leaves the entry on the
					// redo list.
					m_TheDoc.RedoAL.RemoveAt( redoCount - 1 );

					this.Invalidate( World2PageRect( TempGraph.BoundingRect ) );
					this.Update();
				}
				else if (obj is CZoomPan)
				{
					// The current view goes onto undo before the stored view is applied.
					AddZoomPanUNDO();
					m_TheDoc.RedoAL.RemoveAt( redoCount - 1 );

					CZoomPan TempZoomPan = (CZoomPan)obj;
					base.AutoScrollMinSize = 	TempZoomPan.m_sScrollSize;
					base.AutoScrollPosition =	TempZoomPan.m_pScrollPos;
					m_fZoomScale =	TempZoomPan.m_fZoomFactor;
				}
				TrimAlREDO();
			}
			catch (Exception ex) {
				Log log = new Log();
				log.DoException(this, ex);
			}
		}

	// Freeze layer
		public void DoFreezeLayer( string strLayerName, bool bOn ) {
			CGraph Graph = null;
			int i;
			try {
				if( bOn == true ) {
					m_TheDoc.SaveDocument( FileName, null );

					for( i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
						Graph = (CGraph)m_TheDoc.GraphsAL[ i ];
						if( Graph.m_strLayer == strLayerName ) {
							Graph.RefreshObj( this );
							Graph.IsHighlighted = Graph.IsSelected = false;
							m_TheDoc.GraphsAL.RemoveAt( i );
							// Steps back so the element that shifted into slot i is also checked.
							i--;
						}
					}
				}
				else {
					object obj = m_TheDoc.OpenDocument(FileName, false);
				
					if (obj == null)
						return;

					ArrayList arTmp = (ArrayList)obj;

					if (arTmp.Count == 0)
						return;

					for (i = 0; i < arTmp.Count; i++)
					{
					   Graph = (CGraph)arTmp[i];
					   if (Graph.m_strLayer == strLayerName)
					   {
							m_TheDoc.GraphsAL.Add(Graph);
							Graph.RefreshObj(this);
					   }
					}
				}
			}
			catch( Exception ex ) {
				Log log = new Log();
				log.DoException( this, ex );
			}
		}

		/// <summary>
		/// Converts the click to world coordinates and walks the document in order. For each object
		/// it builds an outline path by kind and returns the first object whose outline passes near
		/// the click. Text, CText, hatch and mass-text objects are tested by bounding box or
		/// IsPointIn instead. Clicking an object that is already selected clears its selection and
		/// returns null, so clicks toggle. bIsClosed is set only when an object is returned.
		/// </summary>
		private CGraph _ObjectOnClickedPoint( Point pt, ref bool bIsClosed ) {
			if( m_TheDoc.GraphsAL == null || m_TheDoc.GraphsAL.Count == 0 ) {
				return null;
			}

			// Covert Page Point to World Point
			pt = _Page2WorldPoint( pt );

			// to find the graphic object clicked ,select everyone in CGraphsAL
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
			PointF p1 = new PointF();
			PointF p2 = new PointF();
			for( int i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				gp.Reset();
				CGraph TheGraph = (CGraph)m_TheDoc.GraphsAL[ i ];

				// The exact-type check means a subclass of CPolyCloud does not take this branch.
				if( TheGraph.GetType() == typeof( CPolyCloud ) ) {
					// candy's (a CCloud object's PointAL)
					PointF[] candyCloudPointArray =
						Utilities.ConvertAL2Array( TheGraph.PointsAL );
					gp = Utilities.GetCloudGraphicsPath( candyCloudPointArray,
						base.CreateGraphics(), 1 );
				}
				else if( TheGraph is CPolyLine || TheGraph.DrawType == DRAW_TYPE.LINE ) {
					// Each consecutive pair of points adds one segment, so a list of n points
					// gives n-1 segments.
					for( int j = 1;j < TheGraph.PointsAL.Count;j++ ) {
						p1 = (PointF)TheGraph.PointsAL[ j - 1 ];
						p2 = (PointF)TheGraph.PointsAL[ j ];
						gp.AddLine( p1, p2 );
					}
				}
				else if( TheGraph.DrawType == DRAW_TYPE.NS_2ARCS_1_LINE ) {
					gp = TheGraph.GetGraphicsPath( null, false );
				}
				else if( TheGraph.DrawType == DRAW_TYPE.NS_SPIRE_1_LINE ) {
					gp = TheGraph.GetGraphicsPath( null, false );
				}
				else if( TheGraph.DrawType == DRAW_TYPE.CURVE
				 || TheGraph.DrawType == DRAW_TYPE.CLOSED_CURVE
				 )
				{
					PointF[] tempPTs2 = new PointF[ TheGraph.PointsAL.Count ];
					for( int k = 0;k < TheGraph.PointsAL.Count;k++ ) {
						tempPTs2[ k ] = (PointF)TheGraph.PointsAL[ k ];
					}
					if( ( (CVector)TheGraph ).m_bIsClosed ) {
						gp.AddClosedCurve( tempPTs2 );
					}
					else {
						gp.AddCurve( tempPTs2 );
					}
					tempPTs2 = null;
				}
				else if( TheGraph.DrawType == DRAW_TYPE.CIRCLE
					|| TheGraph.DrawType == DRAW_TYPE.ELLIPSE
					)
				{
					gp.AddEllipse( TheGraph.BoundingRect );
				}
				else if( TheGraph.DrawType == DRAW_TYPE.RECTANGLE ) {
					gp.AddRectangle( TheGraph.BoundingRect );
				}
				else if( TheGraph is CText ) {
					if( TheGraph.BoundingRect.Contains( pt ) ) {
						if( TheGraph.IsSelected ) {
							_ClearSelection( TheGraph );
							return null;
						}
						else
							return TheGraph;
					}
					else
						continue;
				}
				else if( TheGraph.DrawType == DRAW_TYPE.HATCH ) {
					if( TheGraph.IsPointIn( this, pt ) ) {
						if( TheGraph.IsSelected ) {
							_ClearSelection( TheGraph );
							return null;
						}
						else
							return TheGraph;
					}
					else
						continue;
				}
				else if( TheGraph.DrawType == DRAW_TYPE.TEXT ) {
					// On a miss this branch falls through to the outline test with the path still
					// reset and empty.
					Rectangle trect = TheGraph.BoundingRect;

					if( trect.Contains( pt ) ) {
						bIsClosed = false;

						if( TheGraph.IsSelected ) {
							_ClearSelection( TheGraph );
							return null;
						}
						else
							return TheGraph;
					}
				}
				else if( TheGraph.DrawType == DRAW_TYPE.MASS_TEXT 
					|| TheGraph.DrawType == DRAW_TYPE.MASS_TEXT_CIRCLE
					|| TheGraph.DrawType == DRAW_TYPE.MASS_TEXT_RECT
					) {
					Rectangle br = TheGraph.BoundingRect;

					if( br.Contains( pt ) ) {
						bIsClosed = false;

						if( TheGraph.IsSelected ) {
							_ClearSelection( TheGraph );
							return null;
						}
						else
							return TheGraph;
					}
				}
				int tcnt;
				try {
					tcnt = gp.PointCount;
				}
				catch( Exception ex ) {
					Log log = new Log();
					log.DoException( this, ex );
					return null;
				}

				// The pen is at least 6 units wide, which sets the click tolerance. A 1-unit line
				// is hit up to 3 units off either side, while a 10-unit pen keeps its own width.
				Pen p = new Pen( Color.Black, ( TheGraph.GetPenWidth() < 6.0f ? 6.0f : TheGraph.GetPenWidth() ) );
				if( gp.IsOutlineVisible( pt, p ) ) {
					if( TheGraph.IsSelected ) {
						_ClearSelection( TheGraph );
						return null;
					}
					else {
						// For these kinds, closed means the vector's m_bIsClosed flag is set or
						// the first and last points are equal. For example, a polyline that ends
						// where it starts counts as closed.
						if( TheGraph.DrawType == DRAW_TYPE.CIRCLE
							|| TheGraph.DrawType == DRAW_TYPE.POLYGON
							|| TheGraph.DrawType == DRAW_TYPE.LINE
							|| TheGraph.DrawType == DRAW_TYPE.CURVE
							|| TheGraph.DrawType == DRAW_TYPE.CLOSED_CURVE
							) {
							if( ( (CVector)TheGraph ).m_bIsClosed ) {
								bIsClosed = true;
							}
							else {
								p1 = (PointF)TheGraph.PointsAL[ 0 ];
								p2 = (PointF)TheGraph.PointsAL[ TheGraph.PointsAL.Count - 1 ];
								bIsClosed = ( p1 == p2 ) ? true : false;
							}
						}
						else {
							bIsClosed = false;
						}

						p.Dispose();
						return TheGraph;
					}
				}
				p.Dispose();
			}
			gp.Dispose();
			return null;
		}

		/// <summary>
		/// On entry, i == -2 requests block selection; on return, i holds the index of the object
		/// hit, or the object count when nothing was hit. Objects are skipped when their layer row
		/// reads "false" in column 1 or "true" in column 3. A hit toggles selection. An unselected
		/// object is selected, drawn and returned. A selected object is cleared and null is
		/// returned, or the object itself in block mode.
		/// </summary>
		private CGraph ObjectOnClickedPoint( Point pt, ref int i ) {
			Debug.Assert( m_TheDoc.GraphsAL != null || m_TheDoc.GraphsAL.Count != 0 );
			bool bBlockSelect = ( i == -2 );

			ListViewItem lvi = null;
			string strHaveData, strOnOff;
			strHaveData = strOnOff = "";
			
			for( i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				CGraph Graph = (CGraph)m_TheDoc.GraphsAL[ i ];

				bool bContinue = false;
				lvi = MainForm.m_MainFoorm.GetLayerManager().GetLayerData(Graph.Layer);
				if (lvi != null)
				{
					strOnOff = lvi.SubItems[1].Text;
					strHaveData = lvi.SubItems[3].Text;

					if (strOnOff == "false" || strHaveData == "true") {
						bContinue = true;
					}
				}

				if (!bContinue) {
					if (Graph.IsPointIn(this, pt))
					{
						if( Graph.IsSelected ) {
							if (Graph is CTable)
								Graph.ClearSelection(this);
							_ClearSelection( Graph );

							if( bBlockSelect ) {
								return Graph;
							}
							return null;
						}
						else {
							Graph.IsSelected = true;
							Graph.DrawGraph((IWinForm)this);

							return Graph;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// not modify global(class member) variables
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		private CGraph ObjectOnClickedPoint( Point pt ) {
			Debug.Assert( m_TheDoc.GraphsAL != null || m_TheDoc.GraphsAL.Count != 0 );

			// Returns the first object in document order whose IsPointIn accepts the point. There
			// is no layer filter and no change to the selection.
			for( int i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				CGraph Graph = (CGraph)m_TheDoc.GraphsAL[ i ];

				if( Graph.IsPointIn( this, pt ) ) {
					return Graph;
				}
			}

			return null;
		}
		
		/// <summary>
		/// Counts the objects in the document whose IsSelected is set.
		/// </summary>
		private int _GetSelectedNumber() {
			int ir = 0;

			for( int i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				CGraph Graph = (CGraph)m_TheDoc.GraphsAL[ i ];

				if( Graph.IsSelected ) {
					ir++;
				}
			}

			return ir;
		}

		/// <summary>
		/// Returns the selected objects in document order, as a new list the caller may keep while
		/// selection changes.
		/// </summary>
		private ArrayList GetSelectedObjects() {
			ArrayList alGraph = new ArrayList();

			CGraph Graph;
			for( int i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				Graph = (CGraph)m_TheDoc.GraphsAL[ i ];
				if( Graph.IsSelected ) {
					alGraph.Add( Graph );
				}
			}
			return alGraph;
		}

		/// <summary>
		/// Redraws the object, marks it selected, and adds its grip points, rounded world
		/// positions, to m_alPointSelSignList. A grip is drawn only when it is not already listed,
		/// so a point shared by two objects is drawn once. Hatches and blocks reuse the other
		/// branches.
		/// </summary>
		private void _DrawSelectObject( CGraph st ) {

			st.RefreshObj( this );
			st.IsSelected = true;

			PointF[] tempPTs;
			Point tempPT = new Point();

			// ms_ShowPointGrip
			// to show/display the grip(points) of an object when it's selected
			if( st is CLine || st is CPolyLine || st.DrawType == DRAW_TYPE.CURVE || st.DrawType == DRAW_TYPE.CLOSED_CURVE
				|| st.DrawType == DRAW_TYPE.MULTI_POLYGON || st.DrawType == DRAW_TYPE.RECTANGLE ) {
				tempPTs = Utilities.ConvertAL2Array( st.PointsAL );
				for( int i = 0;i < tempPTs.Length;i++ ) {
					tempPT = Point.Round( tempPTs[ i ] );
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
				if( st.DrawType == DRAW_TYPE.LINE || st.DrawType == DRAW_TYPE.MULTI_LINE ) {
					Point spt1 = Point.Round( (PointF)st.PointsAL[ 0 ] );
					Point spt2 = Point.Round( (PointF)st.PointsAL[ 1 ] );
					// The midpoint uses integer division; for example, (0,0) and (10,5) give
					// (5,2).
					tempPT.X = ( spt1.X + spt2.X ) / 2;
					tempPT.Y = ( spt1.Y + spt2.Y ) / 2;
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
				else if( st.DrawType == DRAW_TYPE.MULTI_POLYGON || st.DrawType == DRAW_TYPE.RECTANGLE ) {
					// The bounding-box centre is added without the duplicate check used for the
					// other grips.
					tempPT = Point.Round( Utilities.CenterOfRectangle( st.BoundingRect ) );
					m_alPointSelSignList.Add( tempPT );
					_DrawSelectionSign( tempPT );
				}
			}
			else if( st.DrawType == DRAW_TYPE.NS_ARC_1_LINE
				|| st.DrawType == DRAW_TYPE.NS_SPIRE_1_LINE
				) {
				tempPTs = Utilities.ConvertAL2Array( st.PointsAL );
				// Just anothe shell of the CURVE
				for( int i = 0;i < 2;i++ ) {
					if( i == 0 )
						tempPT = Point.Round( tempPTs[ 0 ] );
					else
						tempPT = Point.Round( tempPTs[ tempPTs.Length - 1 ] );
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
			}
			else if( st.DrawType == DRAW_TYPE.CIRCLE ) {
				tempPTs = Utilities.ConvertAL2Array( Utilities.GetCircleSelectionSignPosition( st.BoundingRect ) );
				for( int i = 0;i < tempPTs.Length;i++ ) {
					tempPT = Point.Round( tempPTs[ i ] );
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
			}
			else if( st.DrawType == DRAW_TYPE.ELLIPSE ) {
				tempPTs = Utilities.ConvertAL2Array( Utilities.GetEllipseSelectionSignPosition( st.PointsAL ) );
				for( int i = 0;i < tempPTs.Length;i++ ) {
					tempPT = Point.Round( tempPTs[ i ] );
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
			}
			else if( st.DrawType == DRAW_TYPE.MASS_TEXT_CIRCLE || st.DrawType == DRAW_TYPE.MASS_TEXT_RECT ) {
				// Five grips: top-left, top-right, bottom-right, bottom-left and centre. For
				// example, a 10x6 box at (0,0) gives (0,0), (10,0), (10,6), (0,6) and (5,3).
				tempPTs = new PointF[ 5 ];
				tempPT.X = st.BoundingRect.Left;
				tempPT.Y = st.BoundingRect.Top;
				int width = st.BoundingRect.Width;
				int height = st.BoundingRect.Height;

				tempPTs[ 0 ].X = tempPTs[ 1 ].X = tempPTs[ 2 ].X = tempPTs[ 3 ].X = tempPTs[ 4 ].X = tempPT.X;
				tempPTs[ 0 ].Y = tempPTs[ 1 ].Y = tempPTs[ 2 ].Y = tempPTs[ 3 ].Y = tempPTs[ 4 ].Y = tempPT.Y;
				tempPTs[ 1 ].X += width;
				tempPTs[ 2 ].X += width;
				tempPTs[ 2 ].Y += height;
				tempPTs[ 3 ].Y += height;
				tempPTs[ 4 ].X += width / 2;
				tempPTs[ 4 ].Y += height / 2;
				for( int i = 0;i < tempPTs.Length;i++ ) {
					tempPT = Point.Round( tempPTs[ i ] );
					if( m_alPointSelSignList.Contains( tempPT ) == false ) {
						m_alPointSelSignList.Add( tempPT );
						_DrawSelectionSign( tempPT );
					}
				}
			}
			else if( st is CText || st is CImage ) {
				tempPT = st.BoundingRect.Location;
				if( m_alPointSelSignList.Contains( tempPT ) == false ) {
					m_alPointSelSignList.Add( tempPT );
					_DrawSelectionSign( tempPT );

				}
			}
			else if( st.DrawType == DRAW_TYPE.MASS_TEXT ) {
				tempPT = Point.Round( (PointF)st.PointsAL[ 0 ] );
				if( m_alPointSelSignList.Contains( tempPT ) == false ) {
					m_alPointSelSignList.Add( tempPT );
					_DrawSelectionSign( tempPT );
				}
			}
			else if( st.DrawType == DRAW_TYPE.HATCH ) {
				// The draw type is switched to the hatch border's shape so the recursive call
				// takes that shape's grip branch, then set back to HATCH. An unknown border type
				// returns before anything is switched.
				HATCH_TYPE t = ( (CHatch)st ).m_htBorderType;

				if( t == HATCH_TYPE.CIRCLE ) {
					st.DrawType = DRAW_TYPE.CIRCLE;
				}
				else if( t == HATCH_TYPE.ELLIPSE ) {
					st.DrawType = DRAW_TYPE.ELLIPSE;
				}
				else if( t == HATCH_TYPE.POLYGON 
					|| t == HATCH_TYPE.CLOSED_CURVE
					|| t == HATCH_TYPE.POLY_CLOUD
					) {
					st.DrawType = DRAW_TYPE.CURVE;
				}
				else if( t == HATCH_TYPE.RECTANGLE ) {
					st.DrawType = DRAW_TYPE.RECTANGLE;
				}
				else if( t == HATCH_TYPE.JOIN_END_CURVE ) {
					st.DrawType = DRAW_TYPE.MULTI_POLYGON;
				}
				else {
					SetStatusInfo( "CGarveLinView._DrawSelectObject(): Unknown hatch type \"" + t.ToString() + "\"",
						MessageBoxButtons.OK, MessageBoxIcon.Hand );
					return;
				}

					_DrawSelectObject( st );

					// Here is the convertion and change back
				st.DrawType = DRAW_TYPE.HATCH;
			}
			else if( st.DrawType == DRAW_TYPE.BLOCK ) {
				// The block itself is marked selected above, and each member gets its own grips.
				ArrayList al = ( (CBlock)st ).BlockObjects;
				for( int j = 0;j < al.Count;j++ ) {
					CGraph Graph = al[ j ] as CGraph;
					_DrawSelectObject( Graph );
				}
			}
		}

		/// <summary>
		/// Docs for this method
		/// </summary>
		/// <param name="point">The CGarveLinView.LastPoint when calling this method from MouseDown(), the Utilities.EmptyPoint form MouseUp()</param>
		private void _DrawSelectionSign( Point point ) {
			// Each grip is a square of 2*p = 4 units centred on the point, drawn after conversion
			// from world to page coordinates.
			int p = 2;
			int p2 = 2 * p;

			//create our rectangle
			Rectangle r = new Rectangle( 0, 0, p2, p2 );

			//reate our graphicsobject
			Graphics dc = base.CreateGraphics();

			// EmptyPoint redraws every stored grip instead of a single one.
			if( point == Utilities.EmptyPoint ) {
				for( int i = 0;i < m_alPointSelSignList.Count;i++ ) {
					Point temp = (Point)m_alPointSelSignList[ i ];
					temp = _World2PagePoint( temp );
					r.X = temp.X - p;
					r.Y = temp.Y - p;

					dc.DrawRectangle( m_SignPen, r );
				}
			}
			else {
				point = _World2PagePoint( point );
				r.X = point.X - p;
				r.Y = point.Y - p;

				dc.DrawRectangle( m_SignPen, r );
			}
		}

		// 1.) Why clear the selected points:
		//   - cos user use mouse to click, thus generate small rectange "selected sign" on the screen,
		//   - we must clear up these signs cos page's refreshed when mouse move
		// 2.) Why to clear the selected signs
		//   - The initialized values of (CGraphsAL->)IsSelected are all false, 
		//   - to erase selection signs when a object changes(new,delete,edit, and so on) ,
		//   - to erase selection signs cos a function returns
		private void _ClearSelection() {
			// Blocks are cleared through the one-object form so their members are cleared too.
			// Tables and multi-lines are redrawn to remove their own grips.
			for( int i = 0;i < m_TheDoc.GraphsAL.Count;i++ ) {
				CGraph Graph = (CGraph)m_TheDoc.GraphsAL[ i ];

				if( Graph.IsSelected ) {
					Graph.IsSelected = false;

					if( Graph is CBlock ) {
						_ClearSelection( Graph );
					}
					else if( Graph is CTable || Graph is CMultiLine ) {
						Graph.RefreshObj( this );
						// Graph.RefreshObj is better than invalidate, update, cos Graph.RefreshObj will delect line grip
					}
				}
			}


			//define width
			int p = 3;

			//define doubel width
			int p2 = 2 * p;

			//define a region(empty)
			Region r = new Region();
			// The squares used for clearing reach 3 units from each grip, beyond the 2 units of
			// the square that was drawn.
			Rectangle rt = new Rectangle( 0, 0, p2, p2 );

			//对于每个坐标
			for( int i = 0;i < m_alPointSelSignList.Count;i++ ) {
				Point temp = (Point)m_alPointSelSignList[ i ];
				temp = _World2PagePoint( temp );
				rt.X = temp.X - p;
				rt.Y = temp.Y - p;

				r.Union( rt );
			}

			Invalidate( r );

			// The list is emptied only after the squares are invalidated, because their positions
			// are read from it.
			m_alPointSelSignList.Clear();

			r.Dispose();

			// Reset the CGarveLinView status
			setCursor( 1 );
		}

		// The one-object form: clears the selection of st alone (of each member of a block) and
		// takes off the screen the grips that lie on st and on no other selected object.
		private void _ClearSelection( CGraph st ) {
			// st is cleared first so it no longer counts as a selected owner in the check below.
			st.IsSelected = false;

			if( st is CBlock ) {
				ArrayList al = ( (CBlock)st ).BlockObjects;
				for( int j = 0;j < al.Count;j++ ) {
					_ClearSelection( (CGraph)al[ j ] );
				}
			}
			else {
				st.RefreshObj( this );
			}

			// A grip is a candidate when it lies in st's bounding box grown by 3 units. It is kept
			// when some other selected object's grown box also contains it, so grips shared with
			// that object stay on screen.
			int p = 3;
			Rectangle rtObj = st.BoundingRect;
			rtObj.Inflate( p, p );
			// Walks backward so RemoveAt does not shift grips that are still to be checked.
			for( int i = m_alPointSelSignList.Count - 1;i >= 0;i-- ) {
				Point temp = (Point)m_alPointSelSignList[ i ];
				if( !rtObj.Contains( temp ) )
					continue;

				bool bOther = false;
				for( int j = 0;j < m_TheDoc.GraphsAL.Count && !bOther;j++ ) {
					CGraph Graph = (CGraph)m_TheDoc.GraphsAL[ j ];
					Rectangle rt = Graph.BoundingRect;
					rt.Inflate( p, p );
					bOther = Graph.IsSelected && rt.Contains( temp );
				}
				if( bOther )
					continue;

				// Grips are stored in world coordinates and converted to page coordinates only for
				// invalidating.
				temp = _World2PagePoint( temp );
				Invalidate( new Rectangle( temp.X - p, temp.Y - p, 2 * p, 2 * p ) );
				m_alPointSelSignList.RemoveAt( i );
			}
		}
	}
}
