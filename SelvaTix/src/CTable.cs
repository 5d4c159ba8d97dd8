/*
 * Models a drawable table: one full-width header text cell, plus one list of text cells per
 * column, sized by per-column widths and per-row heights. MatchingObject builds the cells and
 * sizes from a settings hashtable. DrawGraph and GetGraphicsPath trace the same grid, and an
 * unselected DrawGraph also records each grid line it draws in m_alTableGridLines. IsPointIn
 * hit-tests those recorded lines on a selected table and leaves the hit index in m_nSplitInd,
 * which Split uses to resize a column or row, shift the stored lines and re-place the cells.
 * Editable records the cell under a point in the static m_spPointer, which InsertRow,
 * InsertColumn, RemoveRow and RemoveColumn read before LayoutTableCell repositions every cell.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;

namespace SelvaTix
{
	/// <summary>
	/// In m_alTableCells, entry 0 is the header CText, and entries 1..m_nColumnNumber are
	/// ArrayLists each holding one column's CText cells from top to bottom. So zero-based column c
	/// is entry c+1 and its width is m_nColumnWidths[c].
	/// </summary>
	[Serializable]
	public class CTable:CVector
	{
		#region
		//*********Member Variables******
		public ArrayList 	m_alTableCells	= null;
		public int		    m_nColumnNumber	= 0;
		/// <summary>
		/// Counts the header row plus the body rows; MatchingObject sets it to ROW_NUMBER + 2, and
		/// each column list then holds m_nRowNumber - 1 cells.
		/// </summary>
		public int		    m_nRowNumber	= 0;

		/// <summary>
		/// One width per column, so its length tracks m_nColumnNumber through InsertColumn and
		/// RemoveColumn.
		/// </summary>
		public float[]		m_nColumnWidths = null;
		/// <summary>
		/// Index 0 is the header row's height, and index r+1 is the height of cell r in every
		/// column list, so the length equals m_nRowNumber.
		/// </summary>
		public float[]		m_nRowHeights	= null;

		/// <summary>
		/// Each entry is a PointF[2]. Vertical lines come first, left to right, at indices
		/// 0..m_nColumnNumber; the top edge follows at m_nColumnNumber+1, then the bottom of each
		/// row, ending with the table's bottom edge. With 3 columns and m_nRowNumber 4 there are 9
		/// entries: 0 to 3 vertical, 4 the top, 5 under the header, 8 the bottom. Split, IsPointIn
		/// and UpdateTableRow all rely on this order.
		/// </summary>
		ArrayList			m_alTableGridLines = null;
		#endregion

		/// <summary>
		/// CGraph.Clone makes the copy through this constructor, then copies the public fields.
		/// </summary>
		public CTable()
		{
			// m_alTableGridLines starts empty here and is filled by the first unselected
			// DrawGraph.
			m_alSelectionSign		= PointsAL;
			pts						= new PointF[2];
			m_alTableGridLines		= new ArrayList();
		}

		public CTable(Hashtable ht):base(ht)
		{
			m_alSelectionSign		= PointsAL;
			pts						= new PointF[2];
			m_alTableGridLines		= new ArrayList();			
		}

		#region Properties
		[System.ComponentModel.Category("Geometry")]
		[System.ComponentModel.Description("Block objects collection")]
		public ArrayList TableCells
		{
			// Returns and replaces the live list itself, so changes made through it are seen by
			// every drawing and layout method.
			get{return m_alTableCells;}
			set{m_alTableCells = value;}
		}
		#endregion

		#region Abstract Function Implementation
		public override Tools.DRAW_TYPE GetSystemDrawType()
		{
			return Tools.DRAW_TYPE.TABLE;
		}


		/// <summary>
		/// Builds the grid in page coordinates from the table's world top-left and the view's zoom,
		/// one figure per line, in the same order DrawGraph stores its grid lines.
		/// </summary>
		public override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath(IWinForm theView,bool  bPage, uint nWiden)
		{
			System.Drawing.Drawing2D.GraphicsPath  gPath = new System.Drawing.Drawing2D.GraphicsPath();
			
			float fLeftTopX = 	BoundingRect.X;
			float fLeftTopY = 	BoundingRect.Y;

			PointF[] pts = new PointF[1]{new PointF(fLeftTopX,fLeftTopY)};
			theView.World2PagePointF(ref pts);

			fLeftTopX = 	pts[0].X;
			fLeftTopY = 	pts[0].Y;

			PointF	point1	= Utilities.EmptyPointF;
			PointF	point2	= Utilities.EmptyPointF;

			point1.X = point2.X = 	fLeftTopX;
			point1.Y				= fLeftTopY;

			// The left edge runs the full table height, scaled by the zoom.
			point2.Y				= point1.Y + BoundingRect.Height*((CGarveLinView)theView).m_fZoomScale;
			
			for(int i=0;i<m_nColumnNumber;i++)
			{
				if( i == 0)
				{
					gPath.StartFigure();
					gPath.AddLine(point1,point2);
				}
				point1.X	+= 	m_nColumnWidths[i]*((CGarveLinView)theView).m_fZoomScale;
                point2.X	= point1.X;

				if(i<m_nColumnNumber-1)
				{
					// Inner vertical lines start below the header row so the header reads as one
					// undivided strip; the last column's line is the right edge and starts at the
					// top.
					point1.Y	= fLeftTopY + m_nRowHeights[0]*((CGarveLinView)theView).m_fZoomScale;
				}
				else
				{
					point1.Y	= fLeftTopY;
				}

				gPath.StartFigure();
				gPath.AddLine(point1,point2);
			}

			point1.X				= fLeftTopX;;
			point1.Y				= fLeftTopY;
			
			point2.X				= fLeftTopX + BoundingRect.Width*((CGarveLinView)theView).m_fZoomScale;
			point2.Y				= point1.Y;

			for(int i=0;i<m_nRowNumber;i++)
			{
				if( i == 0)
				{
					gPath.StartFigure();
					gPath.AddLine(point1,point2);
				}

				// Each row adds one horizontal line at its bottom, so the loop yields the top edge
				// plus m_nRowNumber lines.
				point1.Y	+= 	m_nRowHeights[i]*((CGarveLinView)theView).m_fZoomScale;
				point2.Y	= 	point1.Y;

				gPath.StartFigure();
				gPath.AddLine(point1,point2);
			}

			// A non-zero nWiden turns the thin lines into bands of that pen width, which DrawGraph
			// fills to show the selection shadow.
			if( nWiden != 0)
			{
				System.Drawing.Pen	pen = new Pen(Color.Black,nWiden);
				Utilities.Widen(gPath, pen);
				pen.Dispose();
			}	
			
			return gPath;
		}
		#endregion

		/// <summary>
		/// Reads the table settings from the hashtable. The counts and fixed sizes are unboxed as
		/// decimals, and the dynamic sizes and corner points are parsed from strings, so a value of
		/// another type or text that is not a number throws.
		/// </summary>
		public override void MatchingObject(Hashtable ht)
		{
			float fColumnWidth		= 0.0f;
			float fRowHeight		= 0.0f;

			string strFPX			= (string)ht["FIRST_POINT_X"];
			string strFPY			= (string)ht["FIRST_POINT_Y"];
			string strSPX			= (string)ht["SECOND_POINT_X"];
			string strSPY			= (string)ht["SECOND_POINT_Y"];

			m_nColumnNumber			= (int)(decimal)ht["COLUMN_NUMBER"];
			// Example: ROW_NUMBER 2 gives 4, meaning the header row plus three cells per column.
			m_nRowNumber			= (int)(decimal)ht["ROW_NUMBER"]+2;
			bool bDynamic			= (bool)ht["IS_DYNAMIC_WIDTH"];
			bool bDynamicHeight		= (bool)ht["IS_DYNAMIC_HEIGHT"];
			
			if(bDynamic)
			{
				fColumnWidth		= System.Single.Parse((string)ht["DYNAMIC_WIDTH"]);
			}
			else
			{
				fColumnWidth		= (float)(decimal)ht["COLUMN_WIDTH"];
			}

			if(bDynamicHeight)
			{
				fRowHeight			= System.Single.Parse((string)ht["DYNAMIC_HEIGHT"]);
			}
			else
			{
				fRowHeight			= (float)(decimal)ht["ROW_HEIGHT"];
			}

			float			fLeftTopX		= System.Single.Parse(strFPX);
			float			fLeftTopY		= System.Single.Parse(strFPY);
			float			fRightBottomX	= System.Single.Parse(strSPX);
			float			fRightBottomY	= System.Single.Parse(strSPY);
				
			// Taking the minimum makes either corner order work; only this top-left is used,
			// because the table's size comes from the counts times the cell sizes, not from the
			// second point.
			float			fTLeftTopX		= Math.Min(fLeftTopX, fRightBottomX);
			float			fTLeftTopY		= Math.Min(fLeftTopY, fRightBottomY);
					
			m_alTableCells					= new ArrayList();

			ArrayList		alPerColumn		= new ArrayList();

			CText	tempCell			= new CText(ht);
			// The header spans all columns and is one row high.
			tempCell.m_TextArea				= new RectangleF(fTLeftTopX,fTLeftTopY,m_nColumnNumber*fColumnWidth,fRowHeight);
			tempCell.BoundingRect			= System.Drawing.Rectangle.Round(tempCell.m_TextArea);
			tempCell.TextPoint				= tempCell.m_TextArea.Location;
			tempCell.TextColor				= System.Drawing.Color.Black;
			m_alTableCells.Add(tempCell);
            		
			for(int i=0;i<m_nColumnNumber;i++)
			{
                alPerColumn.Clear();
                				
				// j starts at 1 so the first body cell sits one row below the header; with
				// m_nRowNumber 4 the cells occupy rows 1 to 3.
				for(int j=1;j<m_nRowNumber;j++)
				{
					tempCell					= new CText(ht);
					tempCell.m_TextArea			= new RectangleF(fTLeftTopX+i*fColumnWidth,fTLeftTopY+j*fRowHeight,fColumnWidth,fRowHeight);
					tempCell.BoundingRect		= System.Drawing.Rectangle.Round(tempCell.m_TextArea);
					tempCell.TextPoint			= tempCell.m_TextArea.Location;
					tempCell.TextColor			= System.Drawing.Color.Black;
					alPerColumn.Add(tempCell);
				}

				// alPerColumn is reused and cleared for every column, so each column needs its own
				// copy of the list; without it every entry would be the same list.
				m_alTableCells.Add(((System.Collections.ArrayList)alPerColumn).Clone());
			}	

			System.Drawing.RectangleF	rFTLeft	= RectangleF.Empty;

			rFTLeft.X	= fTLeftTopX;
			rFTLeft.Y	= fTLeftTopY;
			rFTLeft.Width	= m_nColumnNumber*fColumnWidth;
			// Example: 3 columns of 80 and 4 rows of 20 give a 240 by 80 bounding rectangle.
			rFTLeft.Height	= m_nRowNumber*fRowHeight;

			BoundingRect = System.Drawing.Rectangle.Round(rFTLeft);

			PointF[] pts	= Utilities.GetRectangleFVertex(BoundingRect);
			PointsAL		= Utilities.ConvertArray2AL(pts);

			m_nColumnWidths	= new float[m_nColumnNumber];
			for(int i=0;i<m_nColumnNumber;i++)
				m_nColumnWidths[i]	= fColumnWidth;

			m_nRowHeights	= new float[m_nRowNumber];
			for(int i=0;i<m_nRowNumber;i++)
				m_nRowHeights[i]	= fRowHeight;

		}

		/// <summary>
		/// Moves every cell's text area by the distance between BoundingRect's top-left and the
		/// header's text area, so the cells follow the table after it is moved.
		/// </summary>
		public void UpdateTableCell()
		{
			if(m_alTableCells.Count == 0)
				return;

			CText			theText = null;
			float			fDeltaX	= 0.0f;
			float			fDeltaY	= 0.0f;

			for(int i=0;i<m_alTableCells.Count;i++)
			{
				if( i == 0)
				{
					theText		= (CText)m_alTableCells[i];

					PointF		newFirstPoint	= (System.Drawing.PointF)BoundingRect.Location;
					PointF		oldFirstPoint	= theText.m_TextArea.Location;

					fDeltaX							= newFirstPoint.X - oldFirstPoint.X;
					fDeltaY							= newFirstPoint.Y - oldFirstPoint.Y;

					// An unmoved table returns here, before m_alSelectionSign is reassigned.
					if(fDeltaX == 0.0f && fDeltaY == 0.0f)
						return;

					theText.m_TextArea.Offset(fDeltaX,fDeltaY);
				}//end of if
				else
				{
					ArrayList alPerRow		= (ArrayList)m_alTableCells[i];

					for(int j=0;j<alPerRow.Count;j++)
					{
						theText		= (CText)alPerRow[j];

						theText.m_TextArea.Offset(fDeltaX,fDeltaY); 
					}//end of for j
				}//end of else
			}//end of for i

			m_alSelectionSign		= PointsAL;
		}//end of member function UpdateTableCell

		private void UpdateTableColumn()
		{
			if(m_nSplitInd < 0)
				return;

			CText			theText		= null;
			float			fDeltaWidth	= 0.0f; 
			ArrayList		alPerColumn	= new ArrayList();

			theText					= (CText)m_alTableCells[0];
			// The header still has its old width here, so this is how much the table widened. For
			// example, a 300-wide table over a 280-wide header gives 20, the distance each column
			// right of the dragged line shifts.
			fDeltaWidth				= BoundingRect.Width - theText.BoundingRect.Width;
			theText.m_TextArea.X		= BoundingRect.X;
			theText.m_TextArea.Width	= 	BoundingRect.Width;
			theText.m_TextArea.Height	= m_nRowHeights[0];
			theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
			
			// Only the column left of the dragged line takes its new width; it keeps its X.
			if(m_nSplitInd > 0)
			{
				alPerColumn				= (ArrayList)m_alTableCells[m_nSplitInd];

				for(int i=0;i<alPerColumn.Count;i++)
				{
					theText					= (CText)alPerColumn[i];
					theText.m_TextArea.Width	= m_nColumnWidths[m_nSplitInd-1];
					theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
				}
			}
			
			// For the right edge the loop below has no columns to visit.
			if(m_nSplitInd < m_nColumnNumber)
			{
				for(int i=m_nSplitInd+1;i<m_alTableCells.Count;i++)
				{
					alPerColumn						= (ArrayList)m_alTableCells[i];

					for(int j=0;j<alPerColumn.Count;j++)
					{
						theText					= (CText)alPerColumn[j];
						// The left edge moves only the first column; any other line moves the
						// columns after it.
						if(m_nSplitInd > 0)
							theText.m_TextArea.Offset(fDeltaWidth,0);
						else if(i == 1)
							theText.m_TextArea.X	= BoundingRect.X;
						// Every later column also takes its stored width again, which covers the
						// left-edge case where only the first column changed size.
						theText.m_TextArea.Width	= m_nColumnWidths[i-1];
						theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
					}
				}
			
			}

		}//end of member funciton UpdateTableColumn
        
		/// <summary>
		/// Re-places cells after Split has changed m_nRowHeights and BoundingRect for a dragged
		/// horizontal line, moving them by fDeltaY.
		/// </summary>
		private void UpdateTableRow(float fDeltaY)
		{
			// Converts the grid-line index into a horizontal line number. 0 is the top edge, 1 the
			// line under the header, k the bottom of m_nRowHeights[k-1], and m_nRowHeights.Length
			// the bottom edge. With 3 columns, index 4 gives 0 and 6 gives 2; vertical lines give
			// negative numbers and return.
			int				nSplitOffset		= m_nSplitInd - (m_nColumnNumber+1);

			if(nSplitOffset < 0)
				return;

			CText			theText		= null;
			ArrayList		alPerColumn	= new ArrayList();
            
			// At the top edge, the header's top follows the drag and its height shrinks by the
			// same amount, so its bottom stays put; body cells do not move.
			if(nSplitOffset == 0)
			{
				theText					= (CText)m_alTableCells[0];
				theText.m_TextArea.Offset(0,fDeltaY);
				theText.m_TextArea.Height -= fDeltaY;
				theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
				
			}
			else if(nSplitOffset == 1)
			{
				//adjust the table header's height properties
				theText					= (CText)m_alTableCells[0];
				theText.m_TextArea.Height += fDeltaY;
				theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);

				//adjust the top cells
				for(int i=1;i<m_alTableCells.Count;i++)
				{
					alPerColumn					= (ArrayList)m_alTableCells[i];
						
					for(int j=0;j<alPerColumn.Count;j++)
					{
						theText						= (CText)alPerColumn[j];
						theText.m_TextArea.Y		+= fDeltaY;
						theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
					}
				}

			}
            else if(nSplitOffset == m_nRowHeights.Length)
			{
				// At the bottom edge, only the last cell of each column grows.
				for(int i=1;i<m_alTableCells.Count;i++)
				{
					alPerColumn					= (ArrayList)m_alTableCells[i];
					theText						= (CText)alPerColumn[alPerColumn.Count-1];
					theText.m_TextArea.Height	+= fDeltaY;
					theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
				}
			}
			else
			{
				for(int i=1;i<m_alTableCells.Count;i++)
				{
					alPerColumn						= (ArrayList)m_alTableCells[i];
					
					// A line between rows grows the cell just above it (j == nSplitOffset-2) and
					// moves the cells below it.
					for(int j=nSplitOffset-2;j<alPerColumn.Count;j++)
					{
						theText						= (CText)alPerColumn[j];
						if(j==nSplitOffset-2)
						{
							theText.m_TextArea.Height	+= fDeltaY;
						}
						else
						{
							theText.m_TextArea.Y		+= fDeltaY;
						}
						theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
					}

				}//end of for i 
			}//end of else
          
		}

		/// <summary>
		/// Returns the first cell whose text area contains the point, testing the header first and
		/// then each column top to bottom, or null when none does.
		/// </summary>
		public CText GetCellFromPoint(PointF  pt)
		{
			//special code for header
			CText			theText		= (CText)m_alTableCells[0];

			if(theText.m_TextArea.Contains(pt))
			{
				return theText;
			}

			for(int i=1;i<m_alTableCells.Count;i++)
			{
				for(int j=0;j<((ArrayList)m_alTableCells[i]).Count;j++)
				{
					theText		= (CText)((ArrayList)m_alTableCells[i])[j];

					if(theText.m_TextArea.Contains(pt))
					{
						return theText;
					}
				}
			}//end of for--find the text

			return null;
		}//end of Member function GetCellFromPoint

        /// <summary>
        /// Hit-tests the point against the view rectangle of BoundingRect, grown by 2 pixels on
        /// each side. On a selected table it also tests the stored grid lines; the first line hit
        /// sets a split cursor, makes this the view's current graph and leaves its index in
        /// m_nSplitInd for Split. A point outside the table, or a selected table with no line hit,
        /// resets m_nSplitInd to -1.
        /// </summary>
        public override bool IsPointIn(CGarveLinView theView,Point pt)
		{
			if(BoundingRect == Rectangle.Empty)
				return false;

			//Convert world CRectangle to view 
			Rectangle rectangle = theView.World2PageRect(BoundingRect);

			//determine if rectangle contains the point
			rectangle.Inflate(2, 2);
			bool bResult	= rectangle.Contains(pt);

			//if the table has been selected ,we also should care the splitter :-)
			if(bResult && IsSelected && m_alTableGridLines.Count > 0)
			{
				//for all gridlines
				//calculate the convert the world coords into the device coords
				Pen				pen		= new Pen(Color.Black,4);
				// The path is reset for each line and widened with the 4-wide pen, so a point
				// within about 2 pixels of a line counts as a hit.
				GraphicsPath	path	= new GraphicsPath();

				for(int i=0;i<m_alTableGridLines.Count;i++)
				{
					path.Reset();

					PointF[]	gridline= (PointF[])m_alTableGridLines[i];
					Point		pt1		= Point.Round(gridline[0]);
					Point		pt2		= Point.Round(gridline[1]);

					path.AddLines(gridline);
					Utilities.Widen(path, pen);

					if(path.IsVisible(pt))
					{
						// Equal X ends mean a vertical line, which gets the left-right split
						// cursor.
						if(pt1.X == pt2.X)
						{
							((Control)theView).Cursor		= System.Windows.Forms.Cursors.VSplit;
						}//end of if
						else
						{
							((Control)theView).Cursor		= System.Windows.Forms.Cursors.HSplit;
						}

						if(theView.m_CurrentGraph != this)
						{
							theView.m_CurrentGraph			= this;
						}

						m_nSplitInd							= i;
						return bResult;
					}//end of if
				}

				m_nSplitInd									= -1;
				pen.Dispose();
			}//end of if

			if(!bResult)
				m_nSplitInd									= -1;

			return bResult;
		}

		/// <summary>
		/// Applies a drag of sz to the grid line found by the last IsPointIn. A zero sz.Height is
		/// treated as a sideways drag of a vertical line, and any other value as an up-down drag of
		/// a horizontal line. Widths or heights and BoundingRect change first, then the stored
		/// lines shift, then the cells are re-placed, and the table is redrawn without refilling
		/// the grid-line list.
		/// </summary>
		public void Split(IWinForm theView, System.Drawing.SizeF sz)
		{
			if(m_nSplitInd < 0 || sz == System.Drawing.SizeF.Empty)
				return;

			//focus on refresh the old region
			RefreshObj((CGarveLinView)theView);

			RectangleF	newBoundingRect		= BoundingRect;
            
			//if the position changes in the height direction
			if(sz.Height == 0)
			{
				// Dragging the left edge right by 5 narrows the first column and the table by 5
				// and moves the table's X by 5, so the right edge stays where it was.
				if(m_nSplitInd == 0)
				{
					//decrease the first column's width
					m_nColumnWidths[0]		-= sz.Width;
					//decrease the table's width
					newBoundingRect.Width	-=	sz.Width;
					//move the table's X to the right sz.Width
					newBoundingRect.X		+=	sz.Width;
				}
				else if(m_nSplitInd == m_nColumnNumber)
				{
					// The right edge only widens the last column and the table.
					m_nColumnWidths[m_nColumnWidths.Length-1]	+=	sz.Width;
					newBoundingRect.Width						+=	sz.Width;
				}
				else
				{
					//increase the width of the left column from the splitter index
					m_nColumnWidths[m_nSplitInd-1]		+=	sz.Width;
					//increase the table width
					newBoundingRect.Width				+=	sz.Width;
				}
			}
			else
			{
				// Subtracting the column count plus one gives the horizontal line number used in
				// UpdateTableRow; 0 is the top edge. Other inner lines k grow m_nRowHeights[k-1],
				// computed below as m_nSplitInd - (columns + 2).
				if(m_nSplitInd - (m_nColumnWidths.Length + 1) == 0)
				{
					//decrease the first row's width
					m_nRowHeights[0]		-= sz.Height;
					//decrease the table's height
					newBoundingRect.Height	-=	sz.Height;
					//move the table's Y to the bottom sz.height
					newBoundingRect.Y		+=	sz.Height;
				}
				else if(m_nSplitInd == m_alTableGridLines.Count - 1)
				{
					// The last grid line is the bottom edge, which grows the last row.
					m_nRowHeights[m_nRowHeights.Length-1]	+=	sz.Height;
					newBoundingRect.Height					+=	sz.Height;
				}
				else
				{
					//increase the width of the top row from the splitter index
					m_nRowHeights[m_nSplitInd - (m_nColumnWidths.Length+2)]		+=	sz.Height;
					//increase the table width
					newBoundingRect.Height					+=	sz.Height;
				}
			}

			BoundingRect								= Rectangle.Round(newBoundingRect);

			//recalculate the gridlines
			int nLastLine								= (sz.Height == 0) ? m_nColumnNumber : m_alTableGridLines.Count - 1;
			if(m_nSplitInd == 0 || m_nSplitInd == m_nColumnNumber + 1)
				nLastLine								= m_nSplitInd;
			// The dragged line and the parallel lines after it move with the drag. DrawGraphEx does
			// not refill the list.
			for(int k=m_nSplitInd;k<=nLastLine;k++)
			{
				// The pts field now refers to the stored array, so these additions change the
				// stored line itself.
				pts										= (System.Drawing.PointF[])(m_alTableGridLines[k]);
				if(sz.Height == 0)
				{
					pts[0].X							+= sz.Width;
					pts[1].X							+= sz.Width;
				}
				else
				{
					pts[0].Y							+= sz.Height;
					pts[1].Y							+= sz.Height;
				}
				m_alTableGridLines[k]					= pts;
			}

			//recalculate the bounding rectangle and vertexs for CGraph
			PointF[] vertexs							= Utilities.ConvertRectangleF2Array(BoundingRect);
			PointsAL									= Utilities.ConvertArray2AL(vertexs);

			//update the cells
			//update the cell via different direction
			if(sz.Height == 0)
			{
				// The widths and BoundingRect must already hold their new values here, because
				// both cell updates read them.
				UpdateTableColumn();
			}
			else
			{
				UpdateTableRow(sz.Height);
			}

			//CHECK point
			m_alSelectionSign							= PointsAL;

			//draw the new region
			DrawGraphEx(theView);
		}
        
		/// <summary>
		/// Invalidates the table's view rectangle, grown by 20 on each side so the selection marks
		/// and shadow around it are repainted too.
		/// </summary>
		public override void RefreshObj(CGarveLinView theView)
		{
			System.Drawing.Rectangle  rect	= theView.World2PageRect(BoundingRect);
			rect.Inflate(20,20);
			System.Drawing.Region gRegion	= new System.Drawing.Region(rect);
			theView.Invalidate(gRegion);
			gRegion.Dispose();			
		}
		
		/// <summary>
		/// After StoreGridLine or Split, this refers to an array that is also held in
		/// m_alTableGridLines, so writing its elements changes that stored line.
		/// </summary>
		private	PointF[]			pts					= null;
		/// <summary>
		/// Index into m_alTableGridLines of the line under the pointer, or -1 for none; Split and
		/// the cell updates do nothing while it is negative.
		/// </summary>
		private int					m_nSplitInd			= -1;
		/// <summary>
		/// Static, so the cell position recorded by Editable is shared by every table. X is the
		/// m_alTableCells index and Y the index within that column; the starting -1 values make
		/// InsertRow and InsertColumn return until Editable has run.
		/// </summary>
		static Point				m_spPointer			= new Point(-1,-1);
		/// <summary>
		/// While false, DrawGraph neither clears nor adds grid lines, which keeps the lines shifted
		/// by Split.
		/// </summary>
		private bool				m_bFillTGL			= true;

        /// <summary>
        /// Each call stores a new two-point array, so stored lines never share storage with one
        /// another.
        /// </summary>
        private void StoreGridLine(PointF p0, PointF p1)
        {
			if(!m_bFillTGL)
				return;

			pts				= new PointF[2]{p0, p1};
			m_alTableGridLines.Add(pts);
        }
        
		/// <summary>
		/// Restores the flag after drawing so the next ordinary DrawGraph rebuilds the grid-line
		/// list.
		/// </summary>
		private void DrawGraphEx(IWinForm theView)
		{
			m_bFillTGL			= false;
			DrawGraph(theView);
			m_bFillTGL			= true;
		}

		/// <summary>
		/// Draws with the view's Graphics. An unselected, unhighlighted table draws its grid lines
		/// in page coordinates and, unless DrawGraphEx is running, rebuilds m_alTableGridLines from
		/// them. Otherwise it fills the widened grid with a gradient and adds selection marks when
		/// selected. The cell text is drawn last in both cases.
		/// </summary>
		public override void DrawGraph(IWinForm theView)
		{
			using (Graphics g = theView.GetGraphics())
			{
				// The selected branch does not touch the grid-line list, so IsPointIn on a
				// selected table tests the lines stored by the last unselected draw or shifted by
				// Split.
				if (!IsSelected && !IsHighlighted)
				{
					//clear table grid line if needed
					if(m_bFillTGL)
						m_alTableGridLines.Clear();

					Pen	gPen	= new Pen(m_cPenColor,m_fPenWidth);

					float			fLeftTopX = 	BoundingRect.X;
					float			fLeftTopY = 	BoundingRect.Y;

					PointF[] thePts	= new PointF[1]{new PointF(fLeftTopX,fLeftTopY)};
		        
					theView.World2PagePointF(ref thePts);
		        
					fLeftTopX = 	thePts[0].X;
					fLeftTopY = 	thePts[0].Y;
			        
					PointF	point1	= Utilities.EmptyPointF;
					PointF	point2	= Utilities.EmptyPointF;
		        
					// Widths and heights are in world units and are scaled here, matching the
					// converted top-left.
					float		fZoomScale		= theView.GetZoomFactor();
		        
					point1.X = point2.X = 	fLeftTopX;
					point1.Y				= fLeftTopY;
		        
					point2.Y				= point1.Y + BoundingRect.Height*fZoomScale;
					
					for(int i=0;i<m_nColumnNumber;i++)
					{
						//draw table header' left side
						if( i == 0)
						{
							g.DrawLine(gPen,point1,point2);

							//store the table grid line
							StoreGridLine(point1,point2);
						}
		                
						//move x offset to the end of current column with zoom scale
						point1.X	+= 	m_nColumnWidths[i]*fZoomScale;
						point2.X	= point1.X;
		                
						// As in GetGraphicsPath, inner column lines start below the header row.
						if(i<m_nColumnNumber-1)
						{
							point1.Y	= fLeftTopY + m_nRowHeights[0]*fZoomScale;
						}
						else
						{
							point1.Y	= fLeftTopY;
						}
						g.DrawLine(gPen,point1,point2);

						//store the table grid line
						StoreGridLine(point1,point2);
					}
		        
					point1.X				= fLeftTopX;;
					point1.Y				= fLeftTopY;
					
					point2.X				= fLeftTopX + BoundingRect.Width*fZoomScale;
					point2.Y				= point1.Y;
		        
					for(int i=0;i<m_nRowNumber;i++)
					{
						//draw table header' right side
						if( i == 0)
						{
							g.DrawLine(gPen,point1,point2);

							//store the table grid line
							StoreGridLine(point1,point2);
						}
		        
						point1.Y	+= 	m_nRowHeights[i]*fZoomScale;
						point2.Y	= 	point1.Y;
		                
						g.DrawLine(gPen,point1,point2);

						//store the table grid line
						StoreGridLine(point1,point2);
					}
			        
					gPen.Dispose();
				}else  //selected, draw the shadow
				{
					// The gradient runs along the table's diagonal in page coordinates, from the
					// top-left to the bottom-right corner.
					PointF[] pts				= new PointF[2]{BoundingRect.Location, new PointF(BoundingRect.Right,BoundingRect.Bottom)};
					if(theView != null)
					{
						theView.World2PagePointF(ref pts);
					}
					Point			gPt1				= Point.Round(pts[0]);
					Point			gPt2				= Point.Round(pts[1]);

					LinearGradientBrush lgb				= new LinearGradientBrush(gPt1,gPt2,Color.Brown,Color.YellowGreen);
					// Width 1 widens each grid line into a thin band, so the fill shades the lines
					// rather than the whole table area.
					System.Drawing.Drawing2D.GraphicsPath		gpathTemp	= GetGraphicsPath(theView, true, 1);	

					try 
					{
						g.FillPath(lgb,gpathTemp);
					}
					finally 
					{ 
						if(gpathTemp != null) ((IDisposable)gpathTemp).Dispose();
					}

					lgb.Dispose();

					if(IsSelected)
					{
						DrawSelectionSign(theView);
					}
				}

				// Cell text is highlighted whenever the table is selected or highlighted.
				DrawText(theView,IsSelected || IsHighlighted);
			}
        }

        /// <summary>
        /// Draws the grid on the given Graphics at zoom 1 from the world top-left, without a view
        /// conversion. When m_bFillTGL is set, this also replaces m_alTableGridLines with lines in
        /// these unscaled coordinates.
        /// </summary>
        public override void DrawGraph(System.Drawing.Graphics  g)
        {
            //clear table grid line if needed
            if (m_bFillTGL)
                m_alTableGridLines.Clear();

            Pen gPen = new Pen(m_cPenColor,m_fPenWidth);
        
            float   fLeftTopX = BoundingRect.X;
            float   fLeftTopY = BoundingRect.Y;
        
            PointF[] thePts = new PointF[1]{new PointF(fLeftTopX,fLeftTopY)};

            // thePts is never converted, so the top-left stays the BoundingRect location.
            fLeftTopX =	thePts[0].X;
            fLeftTopY =	thePts[0].Y;
            
            PointF	point1	= Utilities.EmptyPointF;
            PointF	point2	= Utilities.EmptyPointF;
            
            float	fZoomScale		= 1;
            
            point1.X = point2.X =   fLeftTopX;
            point1.Y				= fLeftTopY;
            
            point2.Y				= point1.Y + BoundingRect.Height*fZoomScale;
    		
        	for(int i=0;i<m_nColumnNumber;i++)
	        {
		        //draw table header' left side
		            if( i == 0)
			        {
					        g.DrawLine(gPen,point1,point2);
    					
					        //store the table grid line
					        StoreGridLine(point1,point2);
			        }
		          
		            point1.X    += 	m_nColumnWidths[i]*fZoomScale;
		            point2.X	= point1.X;
		          
		            if(i<m_nColumnNumber-1)
			        {
					        point1.Y	= fLeftTopY + m_nRowHeights[0]*fZoomScale;
			        }
		            else
			        {
					        point1.Y	= fLeftTopY;
			        }
		            g.DrawLine(gPen,point1,point2);

		            //store the table grid line
		            StoreGridLine(point1,point2);
	        }
        
            point1.X				= fLeftTopX;  
            point1.Y				= fLeftTopY;
	        
            point2.X				= fLeftTopX + BoundingRect.Width*fZoomScale;
            point2.Y				= point1.Y;
          
        	for(int i=0;i<m_nRowNumber;i++)
	        {
		            //draw table header' right side
		            if( i == 0)
			        {
					        g.DrawLine(gPen,point1,point2);
    					
					        //store the table grid line
					        StoreGridLine(point1,point2);
			        }
          
		            point1.Y	+= 	m_nRowHeights[i]*fZoomScale;
		            point2.Y	= 	point1.Y;
            
		            g.DrawLine(gPen,point1,point2);
    		    	
		            //store the table grid line
		            StoreGridLine(point1,point2);
	        }
	        
        	gPen.Dispose();
 
	        // Text is drawn through the main form's active view and never highlighted.
	        DrawText(MainForm.m_MainFoorm.GetActiveView(),false);
        }
        
        /// <summary>
        /// Draws every cell with non-empty text, setting each cell's highlight to b first; null
        /// cells and cells with null or empty text are skipped.
        /// </summary>
        private void DrawText(IWinForm theView,bool b)
		{
			CText		theText		= null;
			ArrayList	alPerRow	= null;
			//loop for all cell and draw text in it
			for(int i=0;i<m_alTableCells.Count;i++)
			{
				if(i == 0)
				{
					theText			= (CText)m_alTableCells[0];
					if(theText != null && theText.GetText() != null && theText.GetText().Length > 0)
					{
						theText.IsHighlighted	= b;
						theText.DrawGraphEx(theView);
					}
				}//end of if
				else
				{
					alPerRow	= (ArrayList)m_alTableCells[i];

					for(int j=0;j<alPerRow.Count;j++)
					{
						theText			= (CText)alPerRow[j];
						if(theText != null && theText.GetText() != null && theText.GetText().Length > 0)
						{
							theText.IsHighlighted	= b;
							theText.DrawGraphEx(theView);
						}
					}//end of for j
				}//end of else

			}//end of for i

		}//end of Member function DrawText

		/// <summary>
		/// Clears the selection flag, then erases the selection marks at their page positions,
		/// converted from m_alSelectionSign when a view is given.
		/// </summary>
		public override void ClearSelection(IWinForm theView)
		{
			IsSelected		= false;

			PointF[]		pts		= Utilities.ConvertAL2Array(m_alSelectionSign);

			if(theView != null)
			{
				theView.World2PagePointF(ref pts);
			}

			ClearSelectionSign(theView, pts);
		}//end of funciton ClearSelection
        
        /// <summary>
        /// Turns the table into separate shapes. Each stored grid line is converted from page to
        /// world coordinates and created as a line graph through the reused hashtable. Each cell is
        /// then cloned into the document's graph list with an undo entry. With an empty grid-line
        /// list, only the cells are copied.
        /// </summary>
        public override bool ExplodeObject(IWinForm theView)
        {
		    Hashtable	ht		= new Hashtable();
            ht["TYPE"]			= typeof(CLine);   //use the CLine to store the grid line in the table
            ht["PEN_WIDTH"]		= m_fPenWidth;
            ht["PEN_COLOR"]		= m_cPenColor;
            ht["PEN_DASH"]		= m_PenDash;

            for (int i = 0;i<m_alTableGridLines.Count ; i++)
            {
                pts = (PointF []) m_alTableGridLines[i];
                ((CGarveLinView)theView).Page2WorldPointF(ref pts);
                ht["BEGIN_POINT"] = pts[0];
                ht["END_POINT"] = pts[1];

                //add new object
                ((CGarveLinView)theView).CreateNewGraph(ht, null);
            }

            //convert the text obj into graph
            CText tempT;
            // The header is a single CText, while the other entries are column lists, so they are
            // read differently.
            for(int i=0;i<m_alTableCells.Count;i++)
            {
                if(i == 0)
                {//special process for table head
                    tempT = (CText)((CText)m_alTableCells[i]).Clone();
                    ((CGarveLinView)theView).GetDocument().GraphsAL.Add(tempT);
                    ((CGarveLinView)theView).AddUNDO(tempT);
                }
                else
                {
                    ArrayList arraTemp = (ArrayList)m_alTableCells[i];
                    for(int j=0;j<arraTemp.Count;j++)
                    {
                        tempT = (CText)((CText)arraTemp[j]).Clone();
                        ((CGarveLinView)theView).GetDocument().GraphsAL.Add(tempT);
                        ((CGarveLinView)theView).AddUNDO(tempT);
                    }

                }
            }

            ((CGarveLinView)theView).Cursor = System.Windows.Forms.Cursors.Cross;

            return true;
        }
        
        /// <summary>
        /// Finds the cell whose rounded BoundingRect contains the point and records its position in
        /// m_spPointer. The header and the first cell of each column return false; any other cell
        /// returns true. Because the pointer is written while scanning, a miss leaves it at the
        /// last cell scanned, and a header hit keeps the previous Y.
        /// </summary>
        public bool Editable(IWinForm theView,PointF pt)
        {
            //special process for table head
            CText		tempT;
            ArrayList	alPerRow	;
            Point		pt1			= Point.Round(pt);
			for(int i=0;i<m_alTableCells.Count;i++)
            {
				m_spPointer.X		= i;
				if(i == 0)
				{//special process for table head					
					tempT		= (CText)m_alTableCells[0];
	
					if(tempT.BoundingRect.Contains(pt1))
					{
						return false;  //table head is not editable
					}
				}//end of if
				else
				{
					alPerRow	= (ArrayList)m_alTableCells[i];

					for(int j=0;j<alPerRow.Count;j++)
					{
						m_spPointer.Y		= j;

						tempT		= (CText)alPerRow[j];
	
						if(tempT.BoundingRect.Contains(pt1))
						{
							//special proces for the first-level cell
							if(j == 0)
							{
								// The first cell under the header in each column is treated like
								// the header and is not editable.
								return false;
							}
					
							return true;
						}
					}//end of for j
				}//end of else

            }

            return false;
        }//end of member function Editable

		/// <summary>
		/// Inserts a blank row above or below the row at m_spPointer.Y in every column, copying the
		/// pointed cell's height. Example: Y = 2 with bBefore false puts the new cells at index 3
		/// of each column list and the new height at m_nRowHeights[4], one further on because index
		/// 0 is the header row.
		/// </summary>
		public void InsertRow(IWinForm theView, bool bBefore)
		{
			if(m_spPointer.X < 0 || m_spPointer.Y < 0)
			{
				return;
			}

			int		nY			= m_spPointer.Y;
			int		nInsertY	= nY + (bBefore? 0 : 1); ;

			//add cell for each column
			ArrayList	alPerColumn		= (ArrayList)m_alTableCells[m_spPointer.X];
            CText		theText			= (CText)alPerColumn[m_spPointer.Y];
							
			CText		tempT;
			// The rounded cell height becomes both the new row's height and the table's growth.
			int			nHeight			= theText.BoundingRect.Height;

			for(int j=1;j<m_alTableCells.Count;j++)
			{
				tempT					= (CText)theText.Clone();
				tempT.SetText("");

				alPerColumn				= (ArrayList)m_alTableCells[j];
				// Each column gets its own clone with empty text, copied from the pointed cell, so
				// its width comes from that cell until LayoutTableCell resets it.
				alPerColumn.Insert(nInsertY, tempT.Clone());
			}//end of for j

			//update the widget's bounding rectangle and row number
			m_nRowNumber++;
			//update the widget's row height

			//this part of code refer to the old vb.net code
			ArrayList	selRowHeights	= new ArrayList();
			for(int i=0;i<m_nRowHeights.Length;i++)
			{
				selRowHeights.Add(m_nRowHeights[i]);
			}
			// ArrayList.Insert accepts an index equal to Count, so this branch appends only when
			// the index would lie past the end.
			if(nInsertY + 1 > selRowHeights.Count){
				selRowHeights.Add((float)nHeight);
			}else{
				selRowHeights.Insert(nInsertY + 1,(float)nHeight);
			}

			m_nRowHeights				= new float[selRowHeights.Count];
			for(int i=0;i<selRowHeights.Count;i++)
			{
				m_nRowHeights[i]		= (float)selRowHeights[i];
			}

			Rectangle	rect			= BoundingRect;
			rect.Height					+= nHeight;
			BoundingRect				= rect;

			PointF[]	pts				= Utilities.GetRectangleFVertex(BoundingRect);
			PointsAL					= Utilities.ConvertArray2AL(pts);
			m_alSelectionSign			= PointsAL;

			IsSelected					= false;

			// The clones still carry the copied cell's position; LayoutTableCell restacks every
			// cell from the widths and heights.
			LayoutTableCell();

			rect		= theView.World2PageRect(BoundingRect);
			rect.Inflate(10,10);
			((Control)theView).Invalidate(rect);
		}//end of Member function InsertRow

		/// <summary>
		/// Inserts a blank column beside the column at m_alTableCells[m_spPointer.X], with one cell
		/// per cell of that column and the width of its first cell. List index nInsertCol maps to
		/// widths index nInsertCol-1: with X = 2 and bBefore false, the new list goes to index 3
		/// and its width to m_nColumnWidths[2].
		/// </summary>
		public void InsertColumn(IWinForm theView, bool bBefore)
		{
			int							nCol	=  m_spPointer.X;
			if(nCol < 0)
			{
				return;
			}

			//add one cell for each row
			ArrayList	alPerColumn		= (ArrayList)m_alTableCells[nCol];

            ArrayList	alInsert		= new ArrayList();
			CText		theText;
			CText		tempT;
			int			nWidth			= 0;

			for(int i=0;i<alPerColumn.Count;i++)
			{
				theText					= (CText)alPerColumn[i];
				if(i == 0)
				{
					// The rounded width of the column's first cell sets both the new column's
					// width and the table's growth.
					nWidth				= theText.BoundingRect.Width;
				}
				
				tempT					= (CText)theText.Clone();
				tempT.SetText("");
				alInsert.Add((CText)tempT.Clone());
			}//end of for i

			int		nInsertCol			= nCol + (bBefore ? 0 : 1);
			//update the widget's bounding rectangle and column number
			m_nColumnNumber++;
			
			//update the widget's column width

			//this part of code refers to the old vb.net code
			ArrayList	selColumnWidths	= new ArrayList();
			for(int i=0;i<m_nColumnWidths.Length;i++)
			{
				selColumnWidths.Add(m_nColumnWidths[i]);
			}

			// Insert accepts an index equal to Count, so this appends only past the end.
			if(nInsertCol - 1 > selColumnWidths.Count){
				selColumnWidths.Add((float)nWidth);
			}else{
				selColumnWidths.Insert(nInsertCol - 1,(float)nWidth);
			}
			m_nColumnWidths				= new float[selColumnWidths.Count];
			for(int i=0;i<selColumnWidths.Count;i++)
			{
				m_nColumnWidths[i]		= (float)selColumnWidths[i];
			}


			//insert data at current column
			m_alTableCells.Insert(nInsertCol, alInsert);

			Rectangle	rect				= BoundingRect;
			rect.Width						+= nWidth;
			BoundingRect					= rect;

			PointF[]	pts					= Utilities.GetRectangleFVertex(BoundingRect);
			PointsAL						= Utilities.ConvertArray2AL(pts);
			m_alSelectionSign				= PointsAL;
            
			IsSelected						= false;
            
			LayoutTableCell();
			rect		= theView.World2PageRect(BoundingRect);
			rect.Inflate(10,10);
			((Control)theView).Invalidate(rect);
		}//end of member function "InsertColumn"

		/// <summary>
		/// After a Yes in the confirmation box, removes row m_spPointer.Y from every column and its
		/// height at m_nRowHeights[Y+1]. The table height then becomes the sum of the remaining
		/// heights, header included. Example: heights {20,15,15,15} with Y = 1 leave {20,15,15} and
		/// a height of 50.
		/// </summary>
		public void RemoveRow(IWinForm theView)
		{
			string strCaption		= "Please confirm";
			string strInfo			= "Are you sure to remove currently mouse pointed row?";
            
			MessageBoxButtons	btns= MessageBoxButtons.YesNo;
            
			DialogResult		dr	= MessageBox.Show(strInfo,strCaption,btns,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1,MessageBoxOptions.RightAlign);
			if( dr != DialogResult.Yes)
			{
				return;
			}//end of if

			//Invalidate old Region
			Rectangle		oldRectangle	= theView.World2PageRect(BoundingRect);
			// The old rectangle is taken before the table shrinks, so the invalidation covers the
			// area the removed row used.
			oldRectangle.Inflate(10,10);

			ArrayList		perColumn	= null;

			//remove text from each column with same row
			for(int i=1;i<m_alTableCells.Count;i++)
			{
				perColumn	= (ArrayList)m_alTableCells[i];
				perColumn.RemoveAt(m_spPointer.Y);
			}
			
			//update the widget's row number and bounding rectangle
			m_nRowNumber--;
            
			//update the widget's row height
			float		fHeight					=	0.0f;

			//this part of code refers to the old vb.net code
			ArrayList	selRowHeights	= new ArrayList();
			for(int i=0;i<m_nRowHeights.Length;i++)
			{
				// Y+1 skips the header's entry at index 0.
				if(i != m_spPointer.Y + 1)
				{
					selRowHeights.Add(m_nRowHeights[i]);
					fHeight			+= m_nRowHeights[i];
				}
			}

			m_nRowHeights				= new float[selRowHeights.Count];
			for(int i=0;i<selRowHeights.Count;i++)
			{
				m_nRowHeights[i]		= (float)selRowHeights[i];
			}

			//update the widget bounding rect
			Rectangle	rect			= BoundingRect;
			// The height is rebuilt from the remaining heights, not reduced by the removed row's
			// height, and is rounded to whole units.
			rect.Height					= (int)System.Math.Round(fHeight);
			BoundingRect				= rect;

			//update the sign poinst
			PointF[]	pts				= Utilities.GetRectangleFVertex(BoundingRect);
			PointsAL					= Utilities.ConvertArray2AL(pts);
			m_alSelectionSign			= PointsAL;

			IsSelected					= false;

			LayoutTableCell();

			((Control)theView).Invalidate(oldRectangle);
		}

		/// <summary>
		/// After a Yes, removes the column list at m_spPointer.X and its width at
		/// m_nColumnWidths[X-1], then sets the table width to the sum of the remaining widths.
		/// Example: widths {80,60,60} with X = 2 leave {80,60} and a width of 140.
		/// </summary>
		public void RemoveColumn(IWinForm theView)
		{
			string strCaption		= "Please confirm";
			string strInfo			= "Are you sure to remove currently mouse pointed column?";
            
			MessageBoxButtons	btns= MessageBoxButtons.YesNo;
            
			DialogResult		dr	= MessageBox.Show(strInfo,strCaption,btns,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1,MessageBoxOptions.RightAlign);
			if( dr != DialogResult.Yes)
			{
				return;
			}

			//Invalidate old Region
			Rectangle		oldRectangle	= theView.World2PageRect(BoundingRect);
			// The area is captured before the table narrows, so the removed column's pixels are
			// repainted.
			oldRectangle.Inflate(10,10);

			//remove currently mouse pointed column
			m_alTableCells.RemoveAt(m_spPointer.X);

			//update the widget's column number and bounding rectangle
			m_nColumnNumber--;
            
			//update the widget's column width
			float		fWidth					=	0.0f;

			//this part of code refers to the old vb.net code
			ArrayList	selColumnWidths	= new ArrayList();
			for(int i=0;i<m_nColumnWidths.Length;i++)
			{
				if(i != m_spPointer.X - 1)
				{
					selColumnWidths.Add(m_nColumnWidths[i]);
					fWidth			+= m_nColumnWidths[i];
				}
			}
			
			m_nColumnWidths				= new float[selColumnWidths.Count];
			for(int i=0;i<selColumnWidths.Count;i++)
			{
				m_nColumnWidths[i]		= (float)selColumnWidths[i];
			}

			//update the widget bounding rect
			Rectangle	rect			= BoundingRect;
			rect.Width					= (int)System.Math.Round(fWidth);
			BoundingRect				= rect;

			//update the sign poinst
			PointF[]	pts				= Utilities.GetRectangleFVertex(BoundingRect);
			PointsAL					= Utilities.ConvertArray2AL(pts);
			m_alSelectionSign			= PointsAL;

			IsSelected					= false;

			LayoutTableCell();

			((Control)theView).Invalidate(oldRectangle);
		}

        
		/// <summary>
		/// Recomputes each cell's position from BoundingRect, m_nColumnWidths and m_nRowHeights.
		/// The header moves to the table's top-left and takes the table width, and column list i
		/// takes width m_nColumnWidths[i-1]. Cell heights are left as they are.
		/// </summary>
		private void LayoutTableCell()
		{
            if(m_alTableCells.Count == 0)
                return;

			CText			theText;
			float			fX				= BoundingRect.X;
			float			fY				= BoundingRect.Y;

            for(int i=0;i<m_alTableCells.Count;i++)
            {
                // List 1 starts at the table's left edge; each later list moves right by the
                // previous column's width, m_nColumnWidths[i-2].
                if( i > 1)
                {
                    fX		+= m_nColumnWidths[i-2];
                }

                if( i == 0)
                {
                    theText				= (CText)m_alTableCells[i];
                    PointF newFirstPoint	= (System.Drawing.PointF)BoundingRect.Location;
                    PointF oldFirstPoint	= theText.m_TextArea.Location;

                    theText.m_TextArea.Offset(newFirstPoint.X - oldFirstPoint.X, newFirstPoint.Y - oldFirstPoint.Y);
                    theText.m_TextArea.Width	= BoundingRect.Width;
                    theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
                }//end of if
                else
                {
                    fY					= BoundingRect.Y;
                    ArrayList alPerColumn	= (ArrayList)m_alTableCells[i];
					
                    for(int j=0;j<alPerColumn.Count;j++)
                    {
                        theText				= (CText)alPerColumn[j];

                        // Adding before placing puts cell j at the top plus m_nRowHeights[0..j],
                        // so cell 0 sits below the header row. Heights {20,15,15} put cells 0 and
                        // 1 at top+20 and top+35.
                        fY					+= m_nRowHeights[j];
                        theText.m_TextArea.X	= fX;
                        theText.m_TextArea.Y	= fY;

                        theText.m_TextArea.Width	= m_nColumnWidths[i-1];
                        theText.BoundingRect		= Rectangle.Round(theText.m_TextArea);
                    }
                }
            }
		}//end of member function "LayoutTableCell"

	}
}
