/*
 * Defines the base graphic object. Each object keeps its nodes as boxed PointF values in
 * m_alPoints, and UpdateBorder derives an integer bounding rectangle in world coordinates from
 * them. Paths, regions and hit tests convert world points to page points through the IWinForm
 * view. Moves, scaling, rotation and mirroring rewrite the node list and then recompute the
 * bounding rectangle. Many virtual members are empty or return neutral values here, and
 * unsupported edits post a warning to the active view's status bar. IDs come from the clock, Clone
 * copies public fields by reflection, and a Hashtable constructor fills fields from named keys.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Tools;

namespace SelvaTix
{
	/// <summary>
	/// CGraph The Base Class for Graphical Object 
	/// Properties:
	///		m_uObjID - Unique ID of the Graphic Object
	///		m_strObjectName - Name of the Object, usually it is the same as name of the Block
	///		m_ActionType
	///		m_DrawType
	///		m_strLayer
	///		m_alPoints - Nodes of object
	///		m_bIsSelected
	///		m_rBoundingRect
	///		m_alSelectionSign
	///		m_strComment
	///	Methods:
	///		Constructors
	///		SetStatusInfo - Set status info on status bar
	///		Clone
	///		IsLayerOn
	///		UpdateBorder
	///		DrawGraph
	///		ClearSelection
	///		RefreshObj
	///		setPairLine
	/// </summary>
	/// 
	[Serializable()]
	public class CGraph : ICloneable
	{

		/// <summary>
		/// Set by the parameterless constructor from the clock or by MatchingObject from OBJ_ID.
		/// Clone copies this value unchanged, so a clone shares its source's ID even though
		/// CreateInstance ran the constructor.
		/// </summary>
		public	long						m_uObjID = 0;									// Unique ID of the Graphic Object
		public  string						m_strObjectName = "";
		public	string						m_strMaterial = "";								// Material for CNC & report
		public  float						m_fMaterialThinkness = 1;						// Material thinkness for volume calculating
		public	string						m_strLayer = "0";								// Layer name
		public	bool						m_bIsSelected = false;
		public	bool						m_bIsHighlighted = false;						// For System Use Only
		/// <summary>
		/// Integer rectangle in world coordinates, rebuilt from the nodes by UpdateBorder.
		/// GetCenter, IsPointIn, Move(PointF) and Rotate read it, and Rectangle.Empty means it has
		/// not been computed.
		/// </summary>
		public	Rectangle					m_rBoundingRect = Rectangle.Empty;				// Enclosing Rectangle
		/// <summary>
		/// Snapshot of the nodes that get small square marks. DrawSelectionSign fills it only when
		/// it is empty, and ClearSelectionSign(IWinForm) empties it after invalidating the marks.
		/// </summary>
		public	ArrayList					m_alSelectionSign = new ArrayList();			// Array of Points for Selection Sign
		public  string						m_strComment = "";
		public	float						m_fRotate = 0;									// For System Use Only, used in cmdRotateCurrent Only
		public	long						m_nNode = 0;
		/// <summary>
		/// Holds boxed PointF values. Every cast here unboxes to PointF, so an element of any other
		/// type throws InvalidCastException.
		/// </summary>
		public	ArrayList					m_alPoints = new ArrayList();					// Array of Points - Path Points

		public  ACTION_TYPE					m_ActionType;
		public  DRAW_TYPE					m_DrawType;										// For System Use Only
		public  APPEARANCE_TYPE				m_ColorType;
		public  APPEARANCE_TYPE				m_LineTypeType;
		public  APPEARANCE_TYPE				m_LineWeightType;

		
		//*******************************************************
		//************ Constructors & Destructors ***************
		//*******************************************************
		public CGraph()
		{
			// Builds a number from month, day, hour, minute and second at two digits each, plus
			// three millisecond digits. NextObjID then makes sure objects created within the same
			// millisecond still get distinct IDs.
			System.DateTime t = System.DateTime.Now;
			string obj_id = "";
			obj_id = obj_id + "" + t.Month.ToString("00");
			obj_id = obj_id + "" + t.Day.ToString("00");
			obj_id = obj_id + "" + t.Hour.ToString("00");
			obj_id = obj_id + "" + t.Minute.ToString("00");
			obj_id = obj_id + "" + t.Second.ToString("00");
			obj_id = obj_id + "" + t.Millisecond.ToString("000");
			this.ObjID = NextObjID(Int64.Parse(obj_id));
		}

		/// <summary>
		/// Last ID handed out by NextObjID, shared by all instances in the process.
		/// </summary>
		private static long s_lLastObjID = 0;
		private static readonly object s_objIDLock = new object();

		/// <summary>
		/// Returns id unless it is not greater than the last ID issued, in which case it returns
		/// last+1. For example, if two objects both parse to N in the same millisecond, the first
		/// gets N and the second N+1. The lock keeps the check and the update atomic across
		/// threads.
		/// </summary>
		private static long NextObjID(long id)
		{
			lock(s_objIDLock)
			{
				if(id <= s_lLastObjID)
					id = s_lLastObjID + 1;
				s_lLastObjID = id;
				return id;
			}
		}

		/// <summary>
		/// Field initializers run here, but the parameterless constructor does not, so the ID comes
		/// only from MatchingObject.
		/// </summary>
		public CGraph(Hashtable ht)
		{
			MatchingObject(ht);
		}

		//*******************************************************
		//******************* PROPERTIES ************************
		//*******************************************************
		[
		Category("Attribute"),
		ReadOnly(true),
		Description("Unique ID number of graphic object")
		]
		public long ObjID
		{
			get { return m_uObjID;}
			set { m_uObjID = value;}
		}

		/// <summary>
		/// A PropertyGrid reads Category, ReadOnly, DefaultValue and Description to group and label
		/// these properties. ReadOnly only blocks editing in the grid; the setter still works from
		/// code.
		/// </summary>
		[
		Category("Attribute"),
		ReadOnly(true),
		DefaultValue(""),
		Description("Block ID of graphic object")
		]
		public string ObjectName
		{
			get { return m_strObjectName;}
			set { m_strObjectName = value;}
		}

		[
		Category("Attribute"),
		DefaultValue(""),
		Description("Material of graphic object used for report")
		]
		public string Material
		{
			get { return m_strMaterial;}
			set { m_strMaterial = value;}
		}

		[
		Category("Attribute"),
		Description("Material thinkness of graphic object used to calculate volume")
		]
		public float MaterialThinkness
		{
			get { return m_fMaterialThinkness;}
			set { m_fMaterialThinkness = value;}
		}
				
		[
		Category("Edit"),
		Description("Layer name object blong to")
		]
		public string Layer
		{
			get { return m_strLayer;}
			set { m_strLayer = value;}
		}

		[
		Category("Attribute"),
		ReadOnly(true),
		Description("Current modification type of graphic object")
		]
		public ACTION_TYPE ActionType
		{
			get { return m_ActionType;}
			set { m_ActionType = value;}
		}

		[
		Category("Edit"),
		Description("Type of graphic object")
		]
		public DRAW_TYPE DrawType
		{
			get { return m_DrawType;}
			set { m_DrawType = value;}
		}

		[
		Category("Edit"),
		Description("Selected or not")
		]
		public bool IsSelected
		{
			get { return m_bIsSelected;}
			set { m_bIsSelected = value;}
		}

		[
		Category("Edit"),
		Description("Highlighted or not")
		]
		public bool IsHighlighted
		{
			get { return m_bIsHighlighted;}
			set { m_bIsHighlighted = value;}
		}

		/// <summary>
		/// Browsable(false) keeps the rectangle out of the property grid.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle BoundingRect
		{
			get { return m_rBoundingRect;}
			set { m_rBoundingRect = value;}
		}

		[
		Category("Comment"),
		Description("Remarks...")
		]
		public string Comment
		{
			get { return m_strComment;}
			set { m_strComment = value;}
		}

		/// <summary>
		/// XmlArrayItem tells XmlSerializer that the untyped ArrayList holds PointF elements, so
		/// they can be written and read back.
		/// </summary>
		[
		XmlArrayItem(typeof(PointF))
		]
		public ArrayList PointsAL
		{
			get { return m_alPoints;}
			set { m_alPoints = value;}
		}

		//*******************************************************
		//******************* METHODS ***************************
		//*******************************************************
		public void AddPointsAL(CGarveLinView theView, object obj)
		{
			// Appends without any check, then lets subclasses rebuild derived data through
			// setPairLine, which does nothing in the base.
			this.PointsAL.Add(obj);
			this.setPairLine(theView);
		}

		public int GetNodeIndex(PointF pt)
		{
			int iRet = -1;
			// Compares with exact float equality and returns the first matching index, or -1 if
			// none matches.
			for(int i=0; i<this.PointsAL.Count; i++)
			{
				PointF ptPath = (PointF)this.PointsAL[i];
				if(ptPath == pt)
				{
					iRet = i;
					break;
				}
			}
			return iRet;
		}

		public virtual object Clone()
		{
			// Create an instance of the current object by getting its type at runtime
			// while the actual type is not decided at compile time.
			object p = System.Activator.CreateInstance(this.GetType());
			// The target fields come from the same runtime type as the source loop below, so index
			// i names the same field in both arrays.
			System.Reflection.FieldInfo[] TargetObjFields = p.GetType().GetFields();

			// Iterrate through all fields of this object by using Reflection object.
			int i=0;
			foreach(System.Reflection.FieldInfo field in this.GetType().GetFields())
			{
				// If it is a cloneable object ,then we should clone it 
				Type clonableObj = field.FieldType.GetInterface("ICloneable",true);
				// Fields such as ArrayList or Hashtable are replaced by their own Clone, a shallow
				// copy, so the copy gets a separate collection. Value-type fields such as the ID
				// and the rectangle take the plain copy in the else branch.
				if(clonableObj!=null)
				{					
					// Get the original object
					ICloneable ObjValue = (ICloneable)field.GetValue(this); 
					
					// A field left null (a table cell's text or font) stays null in the copy.
					// Set the cloned object	
					TargetObjFields[i].SetValue(p,ObjValue == null ? null : ObjValue.Clone());
				}
				// It is not a cloneable object, then we can just set its value.
				else
				{
					TargetObjFields[i].SetValue(p,field.GetValue(this));
				}

				// The second pass deepens collections: in the copy, each element that is
				// ICloneable is replaced by its own clone. Boxed PointF nodes are not ICloneable
				// and stay as copied values. Strings are enumerable but are neither IList nor
				// IDictionary, so they skip both branches.
				Type EnumerableObj = field.FieldType.GetInterface("IEnumerable",true);
				if(EnumerableObj!=null)
				{					
					// Get the original object
					System.Collections.IEnumerable enumerable = (System.Collections.IEnumerable)field.GetValue(this);
				
					Type IListObj = TargetObjFields[i].FieldType.GetInterface("IList",true);
					Type IDictionaryObj = TargetObjFields[i].FieldType.GetInterface("IDictionary",true);
					int j=0;

					if(IListObj!=null)
					{
						// This is the copy made above, so writing by index j changes only the
						// clone. It relies on the shallow copy keeping the source's element order.
						System.Collections.IList thisList = (System.Collections.IList)(TargetObjFields[i].GetValue(p));
						foreach(object item in enumerable)
						{
							clonableObj = item.GetType().GetInterface("ICloneable",true);
							if(clonableObj!=null)
							{
								ICloneable cloneItem = (ICloneable)item;
								thisList[j] = cloneItem.Clone();									
							}
							j++;
						}
					}
					else if(IDictionaryObj!=null)
					{
						// The loop enumerates the source dictionary while values are replaced by
						// key in the copy, so the source is not modified during enumeration.
						System.Collections.IDictionary thisDic = (System.Collections.IDictionary)(TargetObjFields[i].GetValue(p));
						j=0;
						foreach(System.Collections.DictionaryEntry item in enumerable)
						{
							clonableObj = item.Value.GetType().GetInterface("ICloneable",true);
							if(clonableObj!=null)
							{
								ICloneable cloneItem = (ICloneable)item.Value;
								thisDic[item.Key] = cloneItem.Clone();
							}
							j++;
						}
					}
				}	// End if

				i++;
			}	// Next field
 		
			return p;
		}	// End Clone 

		public virtual Tools.DRAW_TYPE GetSystemDrawType()
		{
			// The base reports BASE whatever m_DrawType holds; subclasses may override.
			return DRAW_TYPE.BASE;
		}

		public void SetRotate(float f)
		{
			m_fRotate = f;
		}

		public float GetRotate()
		{
			return m_fRotate;
		}

		//*******************************************************/
		//***************** GET AND SET METHODS *****************/
		//*******************************************************/
		public virtual bool GetClose()
		{
			// The base reports itself as not closed and ignores both SetClose overloads.
			return false;
		}

		public virtual void SetClose(bool bClose)
		{
		}

		public virtual void SetClose(CGarveLinView theView, bool bClose)
		{
		}


		public virtual GraphicsPath GetGraphicsPath(IWinForm theView)
		{
			// Delegates with bWiden false, giving the plain outline.
			return this.GetGraphicsPath(theView, false);
		}

		public virtual GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			GraphicsPath gp = new GraphicsPath();
			// With fewer than two nodes, an empty path is returned rather than null, so callers
			// can test PointCount, as ClearSelection does. This overload does not use bWiden;
			// widening happens in GetRegion.
			if(this.PointsAL.Count < 2)
				return gp;

			PointF[] pts = Utilities.ConvertAL2Array(this.PointsAL);
			// With a null view the points stay in world coordinates; otherwise they are converted
			// to page coordinates in place.
			if(theView != null)
				theView.World2PagePointF(ref pts);
			gp.AddLines(pts);
	
			return gp;
		}

		public virtual GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			GraphicsPath gp = new GraphicsPath();
			if(this.PointsAL.Count < 2)
				return gp;

			PointF[] pts = Utilities.ConvertAL2Array(this.PointsAL);
			// Here conversion also requires bPage. This overload ignores nWiden; only the matching
			// GetRegion checks it.
			if(bPage && theView != null)
				theView.World2PagePointF(ref pts);
			gp.AddLines(pts);
	
			return gp;
		}

		public virtual Region GetRegion()
		{
			return null;
		}

		public virtual Region GetRegion(IWinForm theView)
		{
			// The base path is never null, but an override may return null, which yields an empty
			// Region.
			GraphicsPath gp = this.GetGraphicsPath(theView);
			if(gp == null)
				return new Region();
			else
				return new Region(gp);
		}

		public virtual Region GetRegion(IWinForm theView, bool bWiden)
		{
			GraphicsPath gp = this.GetGraphicsPath(theView, bWiden);
			if(gp != null)
			{
				// Widens with a 2-unit pen so the region includes area around thin lines. If
				// Utilities.Widen throws, the exception is swallowed and the unwidened path is
				// used.
				if(bWiden)
				{
					try
					{
						using (Pen p = new Pen(Color.Black,2))
						{
							Utilities.Widen(gp, p);
						}
					}
					catch (System.Exception ex)
					{
						ex.ToString();
					}
				}
				return new Region(gp);
			}
			else
				return null;
		}

		public virtual Region GetRegion(IWinForm theView, bool bPage, uint nWiden)
		{
			GraphicsPath gp = this.GetGraphicsPath(theView, bPage, nWiden);
			if(gp != null)
			{
				// Any nonzero nWiden gives the same fixed 2-unit widening; its value is never used
				// as a width.
				if(nWiden != 0)
				{
					try
					{
						using (Pen p = new Pen(Color.Black,2))
						{
							Utilities.Widen(gp, p);
						}
					}
					catch (System.Exception ex)
					{
						ex.ToString();
					}
				}
				return new Region(gp);
			}
			else
				return null;
		}

		public virtual PointF GetCenter()
		{
			PointF ptCenter = Utilities.EmptyPoint;
			
			// A stored bounding rectangle takes priority. Math.Round rounds halves to even, so
			// X=10 and Width=5 give 12.5, which rounds to 12.
			if(this.BoundingRect != Rectangle.Empty)
			{
				ptCenter.X = (float)Math.Round(this.BoundingRect.X + this.BoundingRect.Width/2.0f);
				ptCenter.Y = (float)Math.Round(this.BoundingRect.Y + this.BoundingRect.Height/2.0f);
			}
			else
			{
				float minX = 0;
				float minY = 0;
				float maxX = 0;
				float maxY = 0;
				float nMinX = 0;
				float nMinY = 0;
				// Without a bounding rectangle, the center of the nodes' extents is used. It is
				// recomputed after each node, so the last pass holds the final value. With no
				// nodes, the result stays Utilities.EmptyPoint.
				for(int i=0; i<this.PointsAL.Count; i++)
				{
					if(i==0)
					{
						minX = ((PointF)this.PointsAL[i]).X;
						minY = ((PointF)this.PointsAL[i]).Y;
						maxX = ((PointF)this.PointsAL[i]).X;
						maxY = ((PointF)this.PointsAL[i]).Y;
					}
					else
					{
						nMinX = ((PointF)this.PointsAL[i]).X;
						nMinY = ((PointF)this.PointsAL[i]).Y;
						minX = Math.Min(minX,nMinX);
						minY = Math.Min(minY,nMinY);
						maxX = Math.Max(maxX,nMinX);
						maxY = Math.Max(maxY,nMinY);
					}

					ptCenter.X = (minX+maxX)/2;
					ptCenter.Y = (minY+maxY)/2;
				}
			}

			return ptCenter;
		}

		public virtual bool IsPointIn(CGarveLinView theView, Point pt)
		{
			// Without a computed bounding rectangle, nothing can be hit.
			if(this.BoundingRect == Rectangle.Empty)
				return false;

			// pt is a page point, so the world rectangle is converted first and then grown 4 units
			// on each side: page (100,100,10,10) becomes (96,96,18,18).
			Rectangle r = theView.World2PageRect(this.BoundingRect);

			r.Inflate(4, 4);
			
			return r.Contains(pt);
		}

		/// <summary>
		/// From here on, the appearance, text, image, hatch and point members are empty setters and
		/// neutral getters in the base. Callers must accept Color.Empty, null or default values
		/// from a base object.
		/// </summary>
		public virtual void SetPenColor(Color c)
		{
		}

		public virtual Color GetPenColor()
		{
			return Color.Empty;
		}

		public virtual void SetPenWidth(float fPenWidth)
		{
		}

		public virtual float GetPenWidth()
		{
			return 1.0f;
		}

		public virtual float GetPenWidth(IWinForm theView)
		{
			float nRet = 0;

			if(theView != null)
			{
				try
				{
					// Divides by the zoom factor clamped to at least 1, so zooming in thins the
					// pen and zooming out never widens it. Width 1 gives 0.25 at zoom 4 and 1 at
					// zoom 0.5. A null view returns 0; a failed zoom lookup also returns 0, after
					// a status warning.
					float f = Math.Max(1,theView.GetZoomFactor());
					nRet = (float)this.GetPenWidth()/f;
				}
				catch
				{
					string s1 = "Error in getting zoom factor";
					SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			return nRet;
		}

		public virtual void SetDashStyle(DashStyle dsDashStyle)
		{
		}

		public virtual DashStyle GetDashStyle()
		{
			return DashStyle.Solid;
		}

		public virtual void SetText(string s)
		{
		}

		public virtual string GetText()
		{
			return String.Empty;
		}

		public virtual void SetTextColor(Color c)
		{
		}

		public virtual Color GetTextColor()
		{
			return Color.White;
		}

		public virtual void SetTextFont(Font f)
		{
		}

		public virtual Font GetTextFont()
		{
			return null; 
		}

		public virtual void SetTextSize(SizeF s)
		{
		}

		public virtual SizeF GetTextSize()
		{
			return SizeF.Empty;
		}

		public virtual void SetImage(Image img)
		{
		}

		public virtual Image GetImage()
		{
			return null;
		}

		public virtual void SetHatchScale(float fScale)
		{
		}

		public virtual float GetHatchScale()
		{
			return 1;
		}

		public virtual void SetHatchAngle(float fScale)
		{
		}

		public virtual float GetHatchAngle()
		{
			return 0;
		}

		public virtual void AddHatchInnerBorderType(Tools.HATCH_TYPE ht, PointF[] pts)
		{
		}

		public virtual Tools.HATCH_TYPE GetHatchInnerBorderType(int nIdx)
		{
			return Tools.HATCH_TYPE.NULL;
		}

		public virtual PointF[] GetHatchInnerBorderNodes(int nIdx)
		{
			return null;
		}

		public virtual ArrayList GetHatchInnerIslands()
		{
			return null;
		}

		public virtual void SetColorHatchColor(Color c)
		{
		}

		public virtual Color GetColorHatchColor()
		{
			return Color.Empty;
		}

		public virtual void SetImageHatchImage(Image img)
		{
		}

		public virtual Image GetImageHatchImage()
		{
			return null;
		}

		public virtual void SetStandardHatchPattern(string sPat)
		{
		}

		public virtual string GetStandardHatchPattern()
		{
			return null;
		}

		public virtual void SetStandardHatchForeColor(Color c)
		{
		}
		
		public virtual Color GetStandardHatchForeColor()
		{
			return Color.Empty;
		}
		
		public virtual void SetStandardHatchBackColor(Color c)
		{
		}
		
		public virtual Color GetStandardHatchBackColor()
		{
			return Color.Empty;
		}

		public virtual void SetPointPosition(PointF p)
		{
		}

		public virtual PointF GetPointPosition()
		{
			return Utilities.EmptyPointF;
		}

		public virtual void SetPointColor(Color c)
		{
		}

		public virtual Color GetPointColor()
		{
			return Color.Black;
		}

		/// <summary>
		/// AddPointsAL calls this after each append; it is empty in the base.
		/// </summary>
		public virtual void setPairLine(CGarveLinView theView)
		{
		}

		public virtual PointF PointOnAngle(float angle)
		{
			return Utilities.EmptyPointF;
		}

		//*******************************************************/
		//***************** VIRTUAL FUNCTIONS ***************/
		//*******************************************************/
		public virtual void UpdateBorder()
		{
			// With fewer than two nodes, the existing BoundingRect is kept, not cleared.
			if(this.PointsAL == null || this.PointsAL.Count < 2)
				return;

			// The first node in the loop overwrites all of these starting values.
			float fMinX = -1000000;
			float fMinY = -1000000;
			float fMaxX = 1000000;
			float fMaxY = 0;
			for(int i=0; i<m_alPoints.Count; i++)
			{
				if(i == 0)
				{
					fMinX = fMaxX = ((PointF)m_alPoints[i]).X;
					fMinY = fMaxY = ((PointF)m_alPoints[i]).Y;
				}
				else
				{
					float fValX = ((PointF)m_alPoints[i]).X;
					float fValY = ((PointF)m_alPoints[i]).Y;
					fMinX = Math.Min(fMinX,fValX);
					fMinY = Math.Min(fMinY,fValY);
					fMaxX = Math.Max(fMaxX,fValX);
					fMaxY = Math.Max(fMaxY,fValY);
				}
			}

			// Width and height are clamped to at least 1, so a flat line still has area.
			float fWidth = Math.Max(1,fMaxX-fMinX);
			float fHeight = Math.Max(1,fMaxY-fMinY);
			RectangleF rectNew = new RectangleF(fMinX,fMinY,fWidth,fHeight);
			
			// Thin shapes grow by half the pen width on every side. Nodes (0,5) and (10,5) give
			// (0,5,10,1), which becomes (-0.5,4.5,11,2) with the base pen width 1, before
			// Rectangle.Round turns it into integers.
			if(fWidth <= 1 || fHeight <= 1)
			{
				// Vertical/horizontal line
				rectNew.Inflate(this.GetPenWidth()/2, this.GetPenWidth()/2);
			}
			
			this.BoundingRect = Rectangle.Round(rectNew);
		}

		public virtual void UpdateBorder(IWinForm theView)
		{
			// The base calculation does not need the view.
			this.UpdateBorder();
		}

		public virtual void RefreshObj(CGarveLinView theView)
		{
			// Invalidates the widened page-space region so the old image and a margin around it
			// repaint. Update then paints at once, but only for unselected objects.
			Region r = GetRegion(theView, true);
			theView.Invalidate(r);
			if(this.IsSelected == false)
				theView.Update();
		}
       
		public virtual void RefreshObj2(CGarveLinView theView)
		{
			// Same invalidation without the forced Update, so the repaint waits for the next paint
			// cycle.
			Region r = GetRegion(theView, true);
			theView.Invalidate(r);
		}
       
		public virtual void DrawGraph(IWinForm theView)
		{
		}

		public virtual void DrawGraph(Graphics g)
		{
		}
        
		//*******************************************************/
		//******************* UTILITIES FUNCTIONS ***************/
		//*******************************************************/
		public virtual void EditObject(IWinForm theView)
		{
		}

		public bool IsLayerOn()
		{
			// Always reports the layer as visible; m_strLayer is not consulted.
			return true;
		}
        
		public long GetNewObjID()
		{
			// Returns 0; IDs are assigned in the constructor, not here.
			return 0;
		}

		//*******************************************************/
		//***************** CONVERT GRAPHIC OBJECT TO OTHER OBJECT**/
		//*******************************************************/
		public virtual Hashtable Convert(Type t)
		{
			// Warns and returns null, so callers must check for null before using the table.
			string s1 = "Object converting not suported";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		//*******************************************************/
		//***************** VIRATU FUNCTIONS ***************/
		//*******************************************************/
		public virtual void Move(SizeF xy)
		{
			// A zero offset returns before UpdateBorder, leaving the rectangle unchanged.
			if(xy == SizeF.Empty)
				return;

			PointF pt;
			for(int i=0; i<m_alPoints.Count;i++)
			{
				// PointF is a struct and unboxes as a copy, so the changed value must be stored
				// back into the list.
				pt = (PointF)m_alPoints[i]; 
				pt.X += xy.Width;
				pt.Y += xy.Height;
				m_alPoints[i] = pt;
			}
			
			UpdateBorder();
		}

		public virtual void Move(PointF p0, PointF p1)
		{
			// Equal points mean no movement; otherwise the offset is p1 minus p0.
			if(p0.Equals(p1))
				return;

			SizeF s = new SizeF(p1.X-p0.X, p1.Y-p0.Y);
			this.Move(s);
		}

		public virtual void Move(PointF p)
		{
			// The asserts fire only in debug builds. In release, an empty rectangle puts the
			// center at its origin (0,0).
			Debug.Assert(p != Utilities.EmptyPointF);
			Debug.Assert(m_rBoundingRect != Rectangle.Empty);

			// Moves the bounding rectangle's center onto p. For example, rectangle (0,0,10,20) has
			// center (5,10), so p=(15,15) shifts every node by (10,5).
			PointF p0 = new PointF(m_rBoundingRect.X + m_rBoundingRect.Width/2.0f, 
				m_rBoundingRect.Y + m_rBoundingRect.Height/2.0f);

			this.Move(p0, p);
		}

		public virtual void DragSpot(CGarveLinView theView, PointF pt, int x , int y)
		{
			// A grab within 3 units of the center moves the whole object by (x,y) and returns.
			PointF pt0 = this.GetCenter();
			double dDistance = 0;
			if(pt != Utilities.EmptyPointF)
			{
				dDistance = Utilities.DistanceOfTwoPoints(pt0,pt,false);
				if(dDistance < 3.0)
				{
					Move(new SizeF(x,y));				
					return;
				}
			}

			// Otherwise every node within 3 units of pt moves by (x,y), so coincident nodes move
			// together. If no node is that close, nothing changes.
			for(int i=0; i<PointsAL.Count; i++)
			{
				pt0 = (PointF)PointsAL[i];
				dDistance = Utilities.DistanceOfTwoPoints(pt0,pt,false);
				if(dDistance < 3.0)
				{
					pt0.X += x;
					pt0.Y += y;
					PointsAL[i] = pt0;
				}
			}
		}

		public virtual void Rotate(IWinForm theView, float angle)
		{
			// Rotates about the bounding rectangle's center.
			PointF p = new PointF(this.BoundingRect.X+this.BoundingRect.Width/2.0f, 
				this.BoundingRect.Y+this.BoundingRect.Height/2.0f);
			this.Rotate(theView, p, angle);
		}

		/// <summary>
		/// Invalidates the old area before the nodes change so the previous image repaints. theView
		/// must be a CGarveLinView or the cast throws InvalidCastException. PointsAL is replaced by
		/// the list that Utilities.RotatePoints returns.
		/// </summary>
		public virtual void Rotate(IWinForm theView, PointF p, float angle)
		{
			// Clear current area
			this.RefreshObj((CGarveLinView)theView);

			// Get DC
			Graphics g = theView.GetGraphics();
			
			// Do Rotate
			ArrayList r = Utilities.RotatePoints(g, PointsAL, p, angle);
			
			// Must reset points
			this.PointsAL = r;

			// Reset Region
			this.UpdateBorder();
		}

		//*******************************************************/
		//***************SELECTION SIGN FUNCTIONS ***************/
		//*******************************************************/
		protected void DrawSelectionSign(IWinForm theView)
		{
			// The first draw takes a snapshot of the nodes; later edits do not move the marks
			// until the snapshot is cleared.
			if(m_alSelectionSign == null || m_alSelectionSign.Count == 0)
			{
				m_alSelectionSign = (PointsAL == null) ? null : new ArrayList(PointsAL);
			}

			// Page conversion works on an array copy, so the stored snapshot stays in world
			// coordinates.
			PointF[] pts = Utilities.ConvertAL2Array(m_alSelectionSign);
			if(pts != null && theView != null)
			{
				theView.World2PagePointF(ref pts);
				DrawSelectionSign(theView, pts);
			}	
		}

		protected void DrawSelectionSign(IWinForm theView, PointF[] pts)
		{
			// Each mark is a 4x4 square whose top-left corner sits 2 units up and left of the
			// node, so a node at (50,50) gets (48,48,4,4).
			int border = 2;
			int border2 = 2 * border;
			Rectangle br = new Rectangle(0,0,border2,border2);

			for(int i=0; i<pts.Length; i++)
			{
				Point p = Point.Round(pts[i]);
				br.X = p.X - border;
				br.Y = p.Y - border;
				theView.GetGraphics().DrawRectangle(Utilities.SignPen, br);
			}
		}

		public virtual ArrayList GetSelectionSignPoint()
		{
			return PointsAL;
		}

		public virtual void ClearSelection(IWinForm theView)
		{
			// The flag is cleared even if the early return below erases nothing.
			this.IsSelected = false;

			using (GraphicsPath gp = this.GetGraphicsPath(theView, true))
			{
				if(gp.PointCount == 0)
					return;
				// Widens the outline with a 1-unit pen and invalidates a small square around each
				// point of the widened path; m_alSelectionSign is left unchanged.
				Utilities.Widen(gp, new Pen(Color.Black,1));
			
				PointF[] pts = gp.PathPoints;
				ClearSelectionSign(theView, pts);
			}
		}

		protected void ClearSelectionSign(IWinForm theView)
		{
			if(m_alSelectionSign == null || m_alSelectionSign.Count == 0)
			{
				return;
			}

			PointF[] pts = Utilities.ConvertAL2Array(m_alSelectionSign);

			if(pts != null && theView != null)
			{
				theView.World2PagePointF(ref pts);
				ClearSelectionSign(theView, pts);
				// The snapshot is emptied only after a view has erased its marks, so the next
				// DrawSelectionSign takes a fresh one.
				m_alSelectionSign.Clear();
			}
		}

		protected void ClearSelectionSign(IWinForm theView, PointF[] pts)
		{
			int border = 2;
			int border2 = 2 * border;
			Rectangle br = new Rectangle(0,0,border2,border2);

			for(int i=0; i<pts.Length; i++)
			{
				Point p = Point.Round(pts[i]);
				br.X = p.X - border;
				br.Y = p.Y - border;
				// Each invalidated square is grown by 2 on every side to cover the mark and its
				// pen: node (50,50) gives (46,46,8,8).
				br.Inflate(border,border);
				((CGarveLinView)theView).Invalidate(br);
			}
		}

		public virtual void ScaleObject(IWinForm theView, PointF pt, float dScaleX, float dScaleY)
		{
			// Scales an array copy, then refills the same ArrayList instance, so anything else
			// holding PointsAL sees the new nodes.
			PointF[] pts = Utilities.ConvertAL2Array(PointsAL);
			if(pts == null || pts.Length == 0)
				return;

			Utilities.ScalePoints(theView, ref pts, pt, dScaleX, dScaleY);

			this.PointsAL.Clear();
			for(int i=0; i<pts.Length; i++)
			{
				this.PointsAL.Add(pts[i]);
			}

			this.UpdateBorder();
		}

		public virtual void OffsetObject(IWinForm theView, PointF pt, float fDistance)
		{
			// Only posts a warning; the nodes do not change.
			string s1 = "Offset is not supported for this graphic object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public virtual Hashtable BreakObject(IWinForm theView, PointF pt0, PointF pt1)
		{
			// None of the break operations below is supported here: each warns and returns null,
			// and callers must handle the null.
			string s1 = "Break is not suported with this object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		public virtual Hashtable BreakOnSpotNode(int i)
		{
			string s1 = "Break on spot node is not suported with this object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		public virtual PointF[] ChangeNodeNumber(uint nNode)
		{
			string s1 = "Break N is not suported with this object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		public virtual Hashtable BreakObjectN(IWinForm theView, uint nNode)
		{
			string s1 = "Break N is not suported with this object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		public virtual Hashtable BreakObjectNAngle(IWinForm theView, uint nNode)
		{
			string s1 = "Break N is not suported with this object";
			SetStatusInfo(s1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return null;
		}

		public virtual void MirrorObject(IWinForm theView, PointF pt0, PointF pt1) 
		{
			// If Utilities.MirrorPoints returns null, the nodes are kept, but UpdateBorder still
			// runs.
			ArrayList r = Utilities.MirrorPoints(theView.GetGraphics(), PointsAL, pt0, pt1);
			if(r != null)
			{
				PointsAL = r;
			}

			this.UpdateBorder();
		}

		public virtual void MatchingObject(Hashtable ht)
		{
			// Every key is optional. Values are cast straight to the field type, so an OBJ_ID
			// stored as int rather than long throws InvalidCastException on unboxing.
			if(ht.Contains("OBJ_ID"))
				m_uObjID = (long)ht["OBJ_ID"];
			else
			{
				// Without OBJ_ID, the ID is rebuilt from the clock. Here the parts are not
				// zero-padded and the value skips NextObjID, so it does not advance s_lLastObjID.
				System.DateTime t = System.DateTime.Now;
				string obj_id = "";
				obj_id = obj_id + "" + t.Month;
				obj_id = obj_id + "" + t.Day;
				obj_id = obj_id + "" + t.Hour;
				obj_id = obj_id + "" + t.Minute;
				obj_id = obj_id + "" + t.Second;
				obj_id = obj_id + "" + t.Millisecond;
				this.ObjID = Int64.Parse(obj_id);
			}

			if(ht.Contains("OBJ_NAME"))
				m_strObjectName = (string)ht["OBJ_NAME"];

			if(ht.Contains("ACTION_TYPE"))
				m_ActionType = (ACTION_TYPE)ht["ACTION_TYPE"];

			if(ht.Contains("DRAW_TYPE"))
				m_DrawType = (DRAW_TYPE)ht["DRAW_TYPE"];


			if(ht.Contains("LAYER"))
				m_strLayer = (string)ht["LAYER"];

			// The table's ArrayList is used directly, not copied, so later node edits also show in
			// the caller's list.
			if(ht.Contains("PATH_POINTS"))
				this.PointsAL = (ArrayList)ht["PATH_POINTS"];

			if(ht.Contains("IS_SELECTED"))
				m_bIsSelected = (bool)ht["IS_SELECTED"];

			// A supplied rectangle is kept as given and is not recomputed from the points.
			if(ht.Contains("BOUNDING_RECT"))
				m_rBoundingRect = (Rectangle)ht["BOUNDING_RECT"];

			if(ht.Contains("COMMENT"))
				m_strComment = (string)ht["COMMENT"];


		}

		public virtual bool ExplodeObject(IWinForm theView)
		{
			return false;
		}


		protected void SetStatusInfo(string strInfo)
		{
			// Messages go to whichever view MainForm reports as active; with no active view they
			// are dropped silently.
			CGarveLinView pActView = MainForm.m_MainFoorm.GetActiveView();
			if(pActView == null)
				return;

			pActView.SetStatusInfo(strInfo);
		}

		protected void SetStatusInfo(string strMessage, MessageBoxButtons btn, MessageBoxIcon icon)
		{
			CGarveLinView pActView = MainForm.m_MainFoorm.GetActiveView();
			if(pActView == null)
				return;

			pActView.SetStatusInfo(strMessage, btn, icon);
		}

	}	// End CGraph
}	// End namespace
