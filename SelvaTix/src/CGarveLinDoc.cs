/*
 * Keeps a drawing's graphic objects together with the drawing attributes currently in force, and
 * moves them to and from disk. New objects are either appended as blank strokes or built by
 * NewGraph from a Hashtable of attributes; when that table has no OBJ_ID, the current layer,
 * action, draw type, pen and a fresh time-based ID are stamped onto the object. SaveDocument
 * writes either a binary .hwc list or an attribute-per-property .xml file, and OpenDocument reads
 * both back. Graphs on frozen layers may be absent from memory, so saving first reloads them from
 * the file on disk. DrawingBinder limits which classes a binary drawing file may instantiate.
 */
using System;
using System.Collections;

using System.Drawing;
using System.Drawing.Printing ;
using System.Drawing.Drawing2D;

using System.IO ;
using System.Text;
using System.Windows.Forms ;

using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.ComponentModel ;

using Tools;


namespace SelvaTix
{
	// ------------------------------------------------------CGarvelinDoc----------------------------------------------
	public class CGarveLinDoc
	{	
		/// <summary>
		/// XmlArrayItem tells XmlSerializer to write each entry of these untyped lists as a CGraph
		/// element.
		/// </summary>
		[XmlArrayItem(typeof(CGraph))]
		public ArrayList GraphsAL = new ArrayList();
		[XmlArrayItem(typeof(CGraph))]
		public ArrayList UndoAL = new ArrayList();
		[XmlArrayItem( typeof(CGraph) )]	
		public ArrayList RedoAL = new ArrayList();
		
		/// <summary>
		/// Layer data: OpenDocument fills it from the first element of a .hwc file, and a
		/// whole-document save writes it back at index 0.
		/// </summary>
		public ArrayList LayerAL = new ArrayList();

		/// <summary>
		/// Views that UpdateAllViews repaints.
		/// </summary>
		[XmlArrayItem( typeof(CGraph) )]
		public ArrayList ViewAL = new ArrayList();

        //type filed
		public uint ObjID = 0;
		public DRAW_TYPE drawType = DRAW_TYPE.STAND_BY;
		public string comment = "";
		//attrs
		
		public ACTION_TYPE actionType;
		public Color penColor = Color.Black;
		/// <summary>
		/// Starts at 0, and ReplacePen turns a 0 width into 1 before it builds the pen.
		/// </summary>
		public float penWidth ;
		public bool thickPen ;
		public DashStyle penDash = DashStyle.Solid;
		/// <summary>
		/// The constructor sets thinWidth to 1 and thickWidth to 5.
		/// </summary>
		public uint thinWidth ;
		public uint thickWidth ;
		public string sLayer = "0";
		
		//text
		public string textString;
		public Font textFont;
		public Color textColor;
		public Rectangle textRect;

		//-----未用属性
		public int docID;
		public uint nObjectName = 0;
		public string sOrigenalName = null;
		public bool bIsGroup = false;
		
		//-----尺寸标注用
		public DIALOG_REPEAT dlgRepeat = DIALOG_REPEAT.NULL;
		/// <summary>
		/// Set by NewStroke and cleared by the constructor and by a whole-document .hwc save; other
		/// saves leave it as it is.
		/// </summary>
		public bool isDirty;
        
        //---以下属性用于编辑时传递参数-BEGIN-----
		public float OFFSET_DISTANCE = 10.0f; //编辑命令-偏移
		public float MULTI_LINE_DISTANCE = 10.0f;//编辑命令-复多段线
		public float CHAMFER_DISTANCE = 10.0f;//编辑命令-倒棱角
		public float FILLET_RADIUS = 10.0f;//编辑命令-倒圆角
		public uint  BREAK_LENGTH = 10;//编辑命令-打断
		public uint  BREAK_ANGLE = 10;//编辑命令-打断角
		//---以下属性用于编辑时传递参数-END-----
		protected Pen currentPen ;
    
		// constructor
		public CGarveLinDoc()	{}//XML serialization用
		
		/// <summary>
		/// Only these defaults are set here, and _mainWin is not stored. ReplacePen then turns the
		/// default width 0 into 1, so currentPen starts black with width 1.
		/// </summary>
		public CGarveLinDoc( MainForm _mainWin )
		{
			isDirty = false;
			thickPen = false;
			thinWidth = 1;
			thickWidth = 5;
			ReplacePen() ;
		}
        
		// public methods
		// Add a new stroke , newly created graphic
		public CGraph NewStroke() //add a graph from proper draw type
		{
            // Layer reads LayerManager.CurrentLayer, so sLayer records the layer active when the
            // stroke was made.
            sLayer = Layer;//将Layer名称传递给sLayer
			// The new graph is appended to GraphsAL with no attributes stamped on it, and the
			// document is marked changed.
			CGraph st = new CGraph();
			GraphsAL.Add( st );
			isDirty = true;
			return st;
		}

		/// <summary>
		/// Stores the text attributes on the document itself rather than on the returned graph,
		/// then adds a blank stroke exactly as the plain overload does.
		/// </summary>
		public CGraph NewStroke( string textString , Font textFont , Color textColor , Rectangle textRect)
		{
			this.textString = textString;
			this.textFont = textFont;
			this.textColor = textColor;
			this.textRect = textRect;
			return this.NewStroke();
		}
        
		/// <summary>
		/// Picks the concrete graph class from the Type stored under TYPE and passes the whole
		/// table to its constructor. Any type not listed returns null, and a missing or null TYPE
		/// throws at the first Equals call. Hatch-like, image, text, dimension and block types get
		/// only the common attributes from getCHatch. The others also receive the pen from
		/// getCVector, which requires them to derive from CVector.
		/// </summary>
		public CGraph NewGraph(Hashtable ht)
		{
			// Tables read from XML hold Type.GetType of the ClassName attribute, so an
			// unresolvable class name arrives here as null.
			Type drawingType = (Type)ht["TYPE"];
			if (drawingType.Equals(typeof(CArch)))
			{
				CArch cl = new CArch(ht);
				if (!ht.Contains("OBJ_ID"))
				{
					cl = ( CArch ) getCHatch( cl );
					cl = ( CArch ) getCVector( cl );
				} //XML文件中流数据中取出的类没有OBJ_ID属性，所以需要添加
								
				return cl;
			}
			else if (drawingType.Equals(typeof(CCircle)))
			{				
				CCircle cl = new CCircle(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CCircle ) getCHatch( cl );
					cl = ( CCircle ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CCurve)))
			{
				CCurve cl = new CCurve(ht);
				if (!ht.Contains("OBJ_ID")) 
				{
					cl = (CCurve)getCHatch( cl );
					cl = (CCurve)getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CEllipse)))
			{
				CEllipse cl = new CEllipse(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CEllipse ) getCHatch( cl );
					cl = ( CEllipse ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CFreeHandDraw)))
			{
				CFreeHandDraw cl = new CFreeHandDraw(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CFreeHandDraw ) getCHatch( cl );
					cl = ( CFreeHandDraw ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CPolyCloud)))
			{
				CPolyCloud cl = new CPolyCloud(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CPolyCloud ) getCHatch( cl );
					cl = ( CPolyCloud ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CColorHatch)))
			{
				// Fill types take no pen, so getCVector is not called here.
				CColorHatch cl = new CColorHatch(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CColorHatch ) getCHatch( cl );
				}
				return cl;
			}
            else if (drawingType.Equals(typeof(CGradientColorHatch)))
            {
                CGradientColorHatch cl = new CGradientColorHatch(ht);
                if (!ht.Contains("OBJ_ID"))
                {
                    cl = (CGradientColorHatch)getCHatch(cl);
                }
                return cl;
            }
			else if (drawingType.Equals(typeof(CImageHatch)))
			{
				CImageHatch cl = new CImageHatch(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CImageHatch ) getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CStandardHatch)))
			{
				CStandardHatch cl = new CStandardHatch(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CStandardHatch ) getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CImage)))
			{
				CImage cl = new CImage(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CImage ) getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CLine)))
			{
				CLine cl = new CLine(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CLine ) getCHatch( cl );
					cl = ( CLine ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CConstructionLine)))
			{
				CConstructionLine cl = new CConstructionLine(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CConstructionLine ) getCHatch( cl );
					cl = ( CConstructionLine ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CRay)))
			{
				CRay cl = new CRay(ht);
				if ( ! ht.Contains("OBJ_ID") )
				{
					cl = ( CRay ) getCHatch( cl );
					cl = ( CRay ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CCapLine)))
			{
				CCapLine cl = new CCapLine(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CCapLine ) getCHatch( cl );
					cl = ( CCapLine ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CPolyLine)))
			{
				CPolyLine cl = new CPolyLine(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CPolyLine ) getCHatch( cl );
					cl = ( CPolyLine ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CPolygon)))
			{
				CPolygon cl = new CPolygon(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CPolygon ) getCHatch( cl );
					cl = ( CPolygon ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CMultiLine)))
			{
				CMultiLine cl = new CMultiLine(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CMultiLine ) getCHatch( cl );
					cl = ( CMultiLine ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CRectangle)))
			{
				CRectangle cl = new CRectangle(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CRectangle ) getCHatch( cl );
					cl = ( CRectangle ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CText)))
			{
				CText cl = new CText(ht);
				if (!ht.Contains("OBJ_ID"))
				{
					cl = (CText)getCHatch( cl );
				}
				return cl;
			}
            else if (drawingType.Equals(typeof(CGradientText)))
			{
				CGradientText cl = new CGradientText(ht);
				if (!ht.Contains("OBJ_ID"))
				{
					cl = (CGradientText)getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CPoint)))
			{
				CPoint cl = new CPoint(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CPoint ) getCHatch( cl );
					cl = ( CPoint ) getCVector( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CDimLinears)))
			{
				CDimLinears cl = new CDimLinears(ht);
				if ( ! ht.Contains("OBJ_ID") )
				{
					cl = ( CDimLinears ) getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CDimPolar)))
			{
				CDimPolar cl = new CDimPolar(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CDimPolar ) getCHatch( cl );
				}
				return cl;
			}
			else if (drawingType.Equals(typeof(CDimAngular)))
			{
				CDimAngular cl = new CDimAngular(ht);
				if ( ! ht.Contains("OBJ_ID") ) 
				{
					cl = ( CDimAngular ) getCHatch( cl );
				}
				return cl;
			}
            else if (drawingType.Equals(typeof(CBlock)))
            {
                CBlock cl = new CBlock(ht);
                if (!ht.Contains("OBJ_ID"))
                {
                    cl = (CBlock)getCHatch(cl);
                }
                return cl;
            }
            else if (drawingType.Equals(typeof(CTable)))
            {
                CTable cl = new CTable(ht);
                if (!ht.Contains("OBJ_ID"))
                {
                    cl = (CTable)getCHatch(cl);
                    cl = (CTable)getCVector(cl);
                }
                return cl;
            }
            else return null;
		}

		/// <summary>
		/// Stamps the document's current action type, draw type and layer onto the graph, clears
		/// its comment and selection, and gives it a new ID. The graph is changed in place and
		/// returned, so the caller's cast yields the same object.
		/// </summary>
		private CGraph getCHatch( CGraph cl )
		{
			cl.ActionType = ActionType;
			cl.Comment = "";
			cl.DrawType = DrawType;
			cl.IsSelected = false;
			cl.Layer = Layer;
			cl.ObjID = NewObjID("") ;
			return cl;
		}
		/// <summary>
		/// Copies the document's current pen color, width and dash onto the graph; currentPen is
		/// not consulted.
		/// </summary>
		private CVector getCVector( CVector cl )
		{
			cl.PenColor = PenColor;
			cl.PenWidth = PenWidth;
			cl.PenDash = PenDash;
			return cl;
		}
        
		// 生成ID：月日小时分秒毫秒ex
		public long NewObjID( string ex )
		{
			// The ID is the decimal digits of month, day, hour, minute, second and millisecond
			// followed by ex. For example, 5 March at 14:07:09.123 with ex "" gives
			// "3"+"5"+"14"+"7"+"9"+"123" = 351479123.
			DateTime dt = DateTime.Now;
			string id="";
			// Parts are not zero-padded, so one part can have one to three digits. The time part
			// is at most 13 digits, so an ex of up to five digits still fits a long; a non-digit
			// ex makes Int64.Parse throw.
			id = id +dt.Month;
			id = id +dt.Day;
			id = id +dt.Hour;
			id = id +dt.Minute;
			id = id +dt.Second;
			id = id +dt.Millisecond ;
			id = id + ex;
			// Objects made in the same millisecond would share it: the next free number is taken.
			long lID = Int64.Parse( id );
			// Collisions are checked only against graphs already in GraphsAL, so two graphs built
			// before either is added can receive the same number.
			while( GetGraphByID( lID ) != null )
				lID++;
			return lID;
		}

		/// <summary>
		/// Linear scan that returns the first graph with this ID, or null when there is none.
		/// </summary>
		public CGraph GetGraphByID( long objID )
		{
			for( int i = 0 ; i < this.GraphsAL.Count ; i++ )
			{
				CGraph s = (CGraph)GraphsAL[i];
				if (s.ObjID==objID)
				{
					return s;
				}
			}
            return null;
        }
        
		/// <summary>
		/// Must be called after PenColor or PenWidth changes, because GetCurrentPen returns the pen
		/// built here and the setters do not rebuild it.
		/// </summary>
		public void ReplacePen()
		{
			if( penWidth == 0f)
			{
				penWidth = 1f ; 
			}
			currentPen = new Pen( penColor , penWidth );
		}
        
		/// <summary>
		/// The extension test is case-insensitive. For .hwc, a null obj saves the whole document, a
		/// CBlock saves a deselected clone of that block, and an ArrayList is serialized as given.
		/// For .xml, only GraphsAL is written and obj is ignored; any other extension writes
		/// nothing.
		/// </summary>
		public void SaveDocument(string fileName,object obj)
		{
			if (fileName.ToUpper().EndsWith(".HWC"))
			{
				Stream stream = null ;
				CGarveLinView activeView= null;
				Cursor currentCursor= null;
				try
				{						
					// A shallow clone, so reloaded frozen-layer graphs can be added to the list
					// without growing GraphsAL itself.
					ArrayList beRemoveLayers = GraphsAL.Clone() as ArrayList;
					//如果图形数据里有关闭的图层，则全部读入（在写文件之前读取）。
					if (obj == null) LoadFreezeLayers(ref beRemoveLayers);
					// FileMode.Create truncates an existing file, so the file on disk is replaced.
					stream = System.IO.File.Open(fileName,System.IO.FileMode.Create);
					BinaryFormatter bf = new BinaryFormatter();
					// The progress display is started for the document and block cases only, but
					// it is ended on every path.
					if (!(obj is ArrayList))
					{
						MainForm.m_MainFoorm.StartStatusProgress();
					}
					activeView = MainForm.m_MainFoorm.GetActiveView() ;
					// Returning here still runs the finally block, which ends the progress display
					// and closes the stream.
					if( activeView == null )
					{
						return;
					}
					currentCursor = activeView.Cursor ;
					activeView.Cursor = Cursors.WaitCursor ;
					if (obj == null)
					{										
						MainForm.m_MainFoorm.GetLayers();
						// With layer data present, the layer list goes in at index 0 ahead of the
						// graphs. OpenDocument detects it because that first element is an
						// ArrayList.
						if(LayerAL.Count>0)
						{
							beRemoveLayers.Insert(0,LayerAL);
							bf.Serialize(stream,beRemoveLayers);
						}
						else
						{
							ArrayList graphs = this.GraphsAL.Clone() as ArrayList;
							CGraph newStroke = null;
							for( int i = 0 ; i < graphs.Count ; i ++ ) 
							{
								newStroke = beRemoveLayers[i] as CGraph;
								newStroke.IsSelected = newStroke.IsHighlighted = false;
							}
							bf.Serialize( stream , beRemoveLayers );
						}
						this.isDirty = false;
					}
					else
					{
						// The block is cloned before its members are deselected, and the
						// single-element list keeps the file format a list of graphs.
						if (obj is CBlock)
						{
							CBlock cBlock = (CBlock)obj;
							ArrayList gAL = new ArrayList();
							CBlock rBlock = (CBlock)cBlock.Clone();
							CGraph ss1 = null;
							for( int i = 0 ; i < rBlock.BlockObjects.Count ; i ++ ) 
							{
								ss1 = rBlock.BlockObjects[i] as CGraph;
								ss1.IsSelected = ss1.IsHighlighted = false;
							}
							gAL.Add(rBlock);
							bf.Serialize(stream,gAL);
						}
						else if (obj is ArrayList)
						{
							// A list passed in is written unchanged, with no layer header and no
							// deselection.
							bf.Serialize(stream,obj);
						}
					}
					MainForm.m_MainFoorm.EndStatusProgress();
					activeView.Cursor = currentCursor ;
					stream.Close();
				}
				catch(Exception newException)
				{
                    // Failures are reported through the active view's status display and are not
                    // rethrown to the caller.
                    if (activeView != null)
                    {
                        activeView.SetStatusInfo(newException.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
				}
				finally
				{
					// Runs after the try block too, so ending the progress and closing the stream
					// happen twice on success.
					MainForm.m_MainFoorm.EndStatusProgress();
					if (activeView != null) activeView.Cursor = currentCursor ;
					if (stream != null) stream.Close();
				}
			}
			else if (fileName.ToUpper().EndsWith(".XML"))
			{
				// File.OpenWrite does not truncate, so deleting first keeps a shorter export from
				// leaving old bytes at the end of the file.
				if (System.IO.File.Exists(fileName)) System.IO.File.Delete(fileName);
				try
				{	
					using (FileStream fs = System.IO.File.OpenWrite(fileName)) 
					{
						XmlTextWriter w = new XmlTextWriter(fs, Encoding.UTF8);
						w.Formatting = Formatting.Indented;
						w.WriteStartDocument();
						w.WriteComment("SelvaTix application xml format export. Author: GarveLin Sample Works, all rights reserved.");
						w.WriteStartElement("SelvaTix");
						for (int i = 0; i < GraphsAL.Count; i++)
						{
							CGraph cGraph = (CGraph)GraphsAL[i];
							w.WriteStartElement("GraphicElement");
							// Every graph becomes one GraphicElement with everything stored as
							// attributes. ClassName holds the full type name, which OpenDocument
							// passes to Type.GetType.
							w.WriteAttributeString("ClassName", cGraph.GetType().ToString());
							w.WriteAttributeString("ActionType", cGraph.ActionType.ToString());
							w.WriteAttributeString("Comment", cGraph.Comment);
							w.WriteAttributeString("DrawType", cGraph.DrawType.ToString());
							w.WriteAttributeString("IsSelected", cGraph.IsSelected.ToString());
							w.WriteAttributeString("Layer", cGraph.Layer);
							w.WriteAttributeString("ObjectName", cGraph.ObjectName);
							w.WriteAttributeString("Material", cGraph.Material);
							w.WriteAttributeString("ObjID", cGraph.ObjID.ToString());
							w.WriteAttributeString("BoundingRect", cGraph.BoundingRect.ToString());
							w.WriteAttributeString("IsClose", cGraph.GetClose().ToString());
							w.WriteAttributeString("IsLayerOn", cGraph.IsLayerOn().ToString());
							w.WriteAttributeString("DashStyle", cGraph.GetDashStyle().ToString());
							// Colors go through the Color TypeConverter so the same converter can
							// parse them back when the file is opened.
							w.WriteAttributeString("PenColor", TypeDescriptor.GetConverter(cGraph.GetPenColor()).ConvertToString(cGraph.GetPenColor()));
							w.WriteAttributeString("PenWidth", cGraph.GetPenWidth().ToString());
							w.WriteAttributeString("Rotate", cGraph.GetRotate().ToString());
							if (cGraph is CText)
							{
								w.WriteAttributeString("Text", cGraph.GetText().ToString());
								w.WriteAttributeString("TextColor", TypeDescriptor.GetConverter(cGraph.GetTextColor()).ConvertToString(cGraph.GetTextColor()));
								w.WriteAttributeString("TextFont", cGraph.GetTextFont().ToString());
								w.WriteAttributeString("TextSize", cGraph.GetTextSize().ToString());
							}
							if (cGraph is CImage)
							{
								// The image is converted to bytes by its TypeConverter and stored
								// as Base64; OpenDocument reverses both steps.
								w.WriteAttributeString("Image", Convert.ToBase64String((byte[])TypeDescriptor.GetConverter(cGraph.GetImage()).ConvertTo(cGraph.GetImage(), typeof(byte[]))));
							}
							// Points are joined with "; " using PointF.ToString. For example, two
							// points give "{X=1, Y=2}; {X=3, Y=4}".
							string pps="";
							for (int n = 0; n < cGraph.PointsAL.Count; n++)
							{
								if (n > 0)
								{
									pps += "; ";
								}
								pps += ((PointF)cGraph.PointsAL[n]).ToString();
							}
							w.WriteAttributeString("PointsAL", pps);
							// The type must match exactly, so subclasses of these four types are
							// written without hatch attributes.
							if (cGraph.GetType() == typeof(CHatch)
								|| cGraph.GetType() == typeof(CStandardHatch)
								|| cGraph.GetType() == typeof(CColorHatch)
								|| cGraph.GetType() == typeof(CImageHatch))
							{
								// HatchAngle 0, HatchScale 1.0 and an empty ColorHatchColor are
								// left out, so a missing attribute means that default.
								if (cGraph.GetHatchAngle() != 0)
								{
									w.WriteAttributeString("HatchAngle", cGraph.GetHatchAngle().ToString());
								}
								w.WriteAttributeString("StandardHatchBackColor", TypeDescriptor.GetConverter(cGraph.GetStandardHatchBackColor()).ConvertToString(cGraph.GetStandardHatchBackColor()));
								w.WriteAttributeString("StandardHatchForeColor", TypeDescriptor.GetConverter(cGraph.GetStandardHatchForeColor()).ConvertToString(cGraph.GetStandardHatchForeColor()));
								w.WriteAttributeString("StandardHatchPattern", cGraph.GetStandardHatchPattern().ToString());
								if (cGraph.GetColorHatchColor() != Color.Empty)
								{
									w.WriteAttributeString("ColorHatchColor", TypeDescriptor.GetConverter(cGraph.GetColorHatchColor()).ConvertToString(cGraph.GetColorHatchColor()));
								}
								if (cGraph.GetHatchScale() != 1.0f)
								{
									w.WriteAttributeString("HatchScale", cGraph.GetHatchScale().ToString());
								}
								if (cGraph.GetImageHatchImage() != null)
								{
									w.WriteAttributeString("ImageHatchImage", cGraph.GetImageHatchImage().ToString());
								}
								// One attribute each holds all the islands: types parted by "; ", islands' points by " | ".
								string types = "", nodes = "";
								for (int n = 0; n < cGraph.GetHatchInnerIslands().Count; n++)
								{
									// For example, two islands with nodes a, b and c, d give
									// HatchNodes "a; b | c; d".
									types += (n > 0 ? "; " : "") + cGraph.GetHatchInnerBorderType(n).ToString();
									nodes += (n > 0 ? " | " : "") + string.Join("; ", cGraph.GetHatchInnerBorderNodes(n));
								}
								if (types.Length > 0)
								{
									w.WriteAttributeString("HatchType", types);
									w.WriteAttributeString("HatchNodes", nodes);
								}
							}
							// The cast fails for graphs that are not CVector. The exception is
							// swallowed, so those elements simply carry no measurement attributes.
							try
							{
						        w.WriteAttributeString("Price", ""+((CVector)cGraph).Price);
						        w.WriteAttributeString("Weight", ""+((CVector)cGraph).Weight);
						        w.WriteAttributeString("Length", ""+((CVector)cGraph).Length);
						        w.WriteAttributeString("Width", ""+((CVector)cGraph).Width);
						        w.WriteAttributeString("Height", ""+((CVector)cGraph).Height);
						        w.WriteAttributeString("Area", ""+((CVector)cGraph).Area);
						        w.WriteAttributeString("Volume", ""+((CVector)cGraph).Volume);
							}
							catch(Exception ee)
							{
								ee.ToString();
							}
							w.WriteEndElement();
						}
						w.WriteEndElement();
						w.Close();
					}
				}
				catch(Exception m)
				{
					throw m;
				}
			}
		}
        
		/// <summary>
        /// 获取图层列表中不可见（被冻结）的图层
		/// </summary>
		/// <returns>冻结图层列表</returns>
        private ArrayList GetFreezeLayers()
        {
			//获取所有不可见图层。
			ArrayList list = new ArrayList();
            
			//取出图层管理窗口。
			ListView layerWindow = MainForm.m_MainFoorm.GetLayerManager().m_TreeListView;
			// Column 2 holding exactly "true" marks a frozen layer, and column 0 gives its name;
			// the match is case-sensitive.
			for(int i=0;i<layerWindow.Items.Count;i++)
			{
                //判断是否冻结，注意：子项目索引当前版本暂时隐藏（硬编码）。						
				if(layerWindow.Items[i].SubItems[2].Text == "true") 
				{
					//若是冻结图层，则保存该图层。
					list.Add(layerWindow.Items[i].SubItems[0].Text);
				}
			}
            return list;
        }
        
		/// <summary>
        /// 获取不可见图层图形元素列表
		/// </summary>
		/// <param name="al">冻结图层图形元素列表</param>
		public void LoadFreezeLayers( ref ArrayList al )
		{
			// 获取要加载的图层。
			ArrayList layerArray = GetFreezeLayers();
			// A layer frozen just now still has its objects in al: those are kept as they are.
			foreach (CGraph g in al) layerArray.Remove(g.Layer);
            
            //从文件中读取所有图层，并分层读取出属于冻结图层的部分图形数据
			CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
            // Nothing is read from disk when no frozen layer is missing from al.
            if( layerArray.Count > 0 )
            {
                // 获取图层数据。
				ArrayList graphs = OpenDocument( activeView.FileName, false );			
                if( graphs != null && graphs.Count > 0 )
                {
                    // 获取指定图层数据。
					string layer = "";
					CGraph sTroke = null;
					// Each missing frozen layer adds every graph on it from the file. For example,
					// frozen layer "B" with file graphs on layers A, B, B appends both B graphs to
					// al.
					for(int i=0;i<layerArray.Count;i++)
					{
						layer = layerArray[i] as string;
						for(int j=0;j<graphs.Count;j++)
						{
							sTroke = graphs[j] as CGraph;
							if(sTroke.Layer == layer)
							{
								al.Add(sTroke);
							}
						}
					}
                }
            }
        }
        
		/// <summary>
        /// 获取冻结图层，从图形数据中去除这些数据
		/// </summary>
        public void RemoveFreezeLayers()
        {
			// 获取要删除的图层。
   			ArrayList layerArray = GetFreezeLayers();
			
            //从当前图形数据中去除属于冻结图层的部分	
            if( layerArray.Count > 0 )
            {   					
 				// Works on the active view's document rather than necessarily on this instance;
 				// LoadFreezeLayers reads these graphs back from the file when saving.
 				CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
 				// 获取图元集。
				ArrayList graphs = activeView.GetDocument().GraphsAL;
				// 获取冻结图层图元。
				if( graphs.Count > 0 )
				{
					string layer = "";
					CGraph sTroke = null;
					for(int i=0;i<layerArray.Count;i++)
					{
						layer = layerArray[i] as string;
						for(int j=0;j<graphs.Count;j++)
						{
							sTroke = graphs[j] as CGraph;
							if(sTroke.Layer == layer)
							{
								// 从图层中去除图元。
								graphs.RemoveAt(j);
								// After RemoveAt the next graph moves into slot j, so j is stepped
								// back to test it. For example, for [A, A, B] with layer A, both A
								// graphs are removed.
								j--;
							}
						}
					}
				}
            }
        }
        
        
		/// <summary>
		/// Returns the graphs read from a .hwc file, or, for .xml, a list of Hashtables keyed as
		/// NewGraph expects. A missing .xml file, an empty .hwc file, a .hwc read error or any
		/// other extension returns null.
		/// </summary>
		public ArrayList OpenDocument( string fileName, bool bOpenLayers = true )//你可以把它当作转换工具
		{
			ArrayList GraphsArrayList=new ArrayList();
			if (fileName.ToLower().EndsWith(".hwc"))
			{
				Stream s = null;
				try
				{
					//文件双击响应
					s = System.IO.File.Open(fileName, FileMode.Open);
					// An empty file returns null rather than an empty list.
					if(s.Length == 0) 
					{
						s.Close();
						return null;
					}
					BinaryFormatter bf = new BinaryFormatter();
					// The binder refuses any class outside the allowed set, so such a file fails
					// here and ends up in the catch block.
					bf.Binder = new DrawingBinder();
					GraphsArrayList = (ArrayList)bf.Deserialize(s);
					s.Close();
                    if (GraphsArrayList.Count > 0)
                    {
                        // A leading ArrayList is the layer header written by SaveDocument. It is
                        // always removed from the result, but it is applied to the layer windows
                        // and LayerAL only when bOpenLayers is set.
                        if (GraphsArrayList[0] is ArrayList)
                        {
							ArrayList layer = (ArrayList)GraphsArrayList[0];
							if (bOpenLayers)
							{
								MainForm.m_MainFoorm.OpenLayers(layer);
								SetLayerArray(layer);
							}
                            GraphsArrayList.RemoveAt(0);
                        }
                        else if (bOpenLayers)
                        {
                            //文件中没有图层数据时，从图形数据中收集图层名，
                            //并把这些图层添加入图层窗口
                            string layer = "";
                            // Collects distinct layer names in first-seen order. For example,
                            // graphs on "0", "A", "0", "B" give ["0", "A", "B"].
                            ArrayList newLayer = new ArrayList();
                            for (int i = 0; i < GraphsArrayList.Count; i++)
                            {
                                layer = ((CGraph)GraphsArrayList[i]).Layer;
                                if (!newLayer.Contains(layer))
                                {
                                    newLayer.Add(layer);
                                }
                            }
                            //先添加图层
                            MainForm.m_MainFoorm.AddLayers(newLayer);
                        }
                    }
                    return GraphsArrayList;
				}
				catch(Exception ee)
				{
                    // Errors close the file, are shown on the active view if there is one, and
                    // turn into a null result.
                    if (s != null) s.Close();
                    CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
                    if (activeView != null) activeView.SetStatusInfo(ee.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}
			}
			else if (fileName.ToLower().EndsWith(".xml"))
			{//读取并还原xml格式文件
				if (System.IO.File.Exists(fileName))
				{					
					using (FileStream fs = new FileStream(fileName, FileMode.Open))
					{
						XmlTextReader reader = new XmlTextReader(fs);
						// With no resolver, the reader fetches no external DTDs or entities.
						reader.XmlResolver = null;
						reader.WhitespaceHandling = WhitespaceHandling.None;
						// MoveToContent stops on the root element, so the first Read moves past it
						// and the loop starts at the first GraphicElement.
						reader.MoveToContent();
						string rString = reader.Name;
						while (reader.Read())
						{
							// Any start element without a ClassName stops reading. The graphs
							// gathered so far are still returned.
							if (reader.IsStartElement())
							{
								rString = reader.LocalName;
								Hashtable ht = new Hashtable();
								rString = reader.GetAttribute("ClassName");
								if (rString != null)
								{
									ht["TYPE"] = Type.GetType(rString);
								}
								else
								{
									break;
								}
								rString = reader.GetAttribute("ActionType");
								if (rString != null)
								{
									ht["ACTION_TYPE"] = rString;
								}
								rString = reader.GetAttribute("Comment");
								if (rString != null)
								{
									ht["COMMENT"] = rString;
								}
								rString = reader.GetAttribute("DrawType");
								if (rString != null)
								{
									ht["DRAW_TYPE"] = rString;
								}
								rString = reader.GetAttribute("IsSelected");
								if (rString != null)
								{
									ht["IS_SELECTED"] = rString;
								}
								rString = reader.GetAttribute("Layer");
								if (rString != null)
								{
									ht["LAYER"] = rString;
								}
								rString = reader.GetAttribute("ObjectName");
								if (rString != null)
								{
									ht["OBJECT_NAME"] = rString;
								}
								rString = reader.GetAttribute("Material");
								if (rString != null)
								{
									ht["MATERIAL"] = rString;
								}
								// Files written by SaveDocument always carry ObjID, so their
								// graphs keep the saved ID, and NewGraph does not stamp the
								// current attributes over them.
								rString = reader.GetAttribute("ObjID");
								if (rString != null)
								{
									ht["OBJ_ID"] = rString;
								}
								rString = reader.GetAttribute("BoundingRect");
								if (rString != null)
								{
									ht["BOUNDING_RECT"] = rString;
								}
								rString = reader.GetAttribute("IsClose");
								if (rString != null)
								{
									ht["IS_CLOSE"] = rString;
								}
								rString = reader.GetAttribute("IsLayerOn");
								if (rString != null)
								{
									ht["IS_LAYER_ON"] = rString;
								}
								rString = reader.GetAttribute("DashStyle");
								if (rString != null)
								{
									ht["DASH_STYLE"] = rString;
								}
								rString = reader.GetAttribute("PenColor");
								if (rString != null)
								{
									// Colors and images are converted to objects here; every other
									// value stays a string for the graph constructors to parse.
									ht["PEN_COLOR"] = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(rString);
								}
								rString = reader.GetAttribute("PenWidth");
								if (rString != null)
								{
									ht["PEN_WIDTH"] = rString;
								}
								rString = reader.GetAttribute("Rotate");
								if (rString != null)
								{
									ht["ROTATE"] = rString;
								}
								rString = reader.GetAttribute("PointsAL");
								if (rString != null)
								{
									ht["POINTS_AL"] = rString;
								}
								rString = reader.GetAttribute("Text");
								if (rString != null)
								{
									ht["TEXT"] = rString;
								}
								rString = reader.GetAttribute("TextColor");
								if (rString != null)
								{
									ht["TEXT_COLOR"] = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(rString);
								}
								rString = reader.GetAttribute("TextFont");
								if (rString != null)
								{
									ht["TEXT_FONT"] = rString;
								}
								rString = reader.GetAttribute("TextSize");
								if (rString != null)
								{
									ht["TEXT_SIZE"] = rString;
								}
								rString = reader.GetAttribute("Image");
								if (rString != null)
								{
									ht["IMAGE"] = (Image)TypeDescriptor.GetConverter(typeof(Image)).ConvertFrom(Convert.FromBase64String(rString));
								}
								rString = reader.GetAttribute("StandardHatchBackColor");
								if (rString != null)
								{
									ht["STANDARD_HATCH_BACK_COLOR"] = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(rString);
								}
								rString = reader.GetAttribute("StandardHatchForeColor");
								if (rString != null)
								{
									ht["STANDARD_HATCH_FORE_COLOR"] = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(rString);
								}
								rString = reader.GetAttribute("StandardHatchPattern");
								if (rString != null)
								{
									ht["STANDARD_HATCH_PATTERN"] = rString;
								}
								rString = reader.GetAttribute("ColorHatchColor");
								if (rString != null)
								{
									ht["COLOR_HATCH_COLOR"] = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(rString);
								}
								rString = reader.GetAttribute("HatchScale");
								if (rString != null)
								{
									ht["HATCH_SCALE"] = rString;
								}
								rString = reader.GetAttribute("ImageHatchImage");
								if (rString != null)
								{
									ht["IMAGE_HATCH_IMAGE"] = rString;
								}
								rString = reader.GetAttribute("HatchType");
								if (rString != null)
								{
									ht["HATCH_TYPE"] = rString;
								}
								rString = reader.GetAttribute("HatchNodes");
								if (rString != null)
								{
									ht["HATCH_NODES"] = rString;
								}
								// One Hashtable per element, holding only the keys whose
								// attributes were present.
								GraphsArrayList.Add(ht);
							}
						}
					}
					return GraphsArrayList;
				}
			}
			return null;
		}
        
		public void CreateLogFile(string strLogFile, string strLogContent)
		{
			// A null or empty path does nothing.
			if (strLogFile == null || strLogFile.Length == 0)
				return;

			try
			{
				if (System.IO.File.Exists(strLogFile))
				{
					System.IO.File.Delete(strLogFile);
				}
				
                // Any existing file was just deleted, so the append flag still yields a fresh
                // file. ASCII encoding writes characters outside ASCII as "?".
                StreamWriter sw=new StreamWriter(strLogFile, true, System.Text.Encoding.ASCII);
				sw.Write(strLogContent);	
				sw.Close();
			}
			catch(Exception e)
			{
				throw e;
			}

		}
        
		public Pen GetCurrentPen()
		{
			return currentPen;
		}
		
		/// <summary>
		/// Repaints every view except sender, at once through Update. With a stroke only its
		/// bounding rectangle is invalidated, and with null the whole view is. A null sender
		/// matches no view, so every view is repainted.
		/// </summary>
		public void UpdateAllViews( CGarveLinView sender , CGraph newStroke )
		{
			for( int i = 0 ; i < this.ViewAL.Count ; i ++ )
			{
				CGarveLinView loopView = (CGarveLinView)ViewAL[i] ;
				if( loopView.Equals( sender ) ) continue ;
				if( newStroke != null )
				{
					loopView.Invalidate( newStroke.BoundingRect ) ;
				}
				else
				{
					loopView.Invalidate();
				}
				loopView.Update();
			}
		}
        		
		/// <summary>
		/// Undo and redo are cleared along with the graphs, while LayerAL and ViewAL are kept.
		/// </summary>
		public void DeleteContents()
		{
			this.GraphsAL.Clear() ;
			this.UndoAL.Clear() ;
			this.RedoAL.Clear() ;
			this.UpdateAllViews( null , null );
		}
        
		/// <summary>
		/// Captures a graph's style as typed values. Its PEN_DASH and HATCH_COLOR keys differ from
		/// the DASH_STYLE and COLOR_HATCH_COLOR keys that OpenDocument produces.
		/// </summary>
		public Hashtable SetMatchingData(CGraph st)
		{
			Hashtable ht=new Hashtable();
			ht["LAYER"]=st.Layer;
			ht["PEN_COLOR"]=st.GetPenColor();
			ht["PEN_WIDTH"]=st.GetPenWidth();
			ht["PEN_DASH"]=st.GetDashStyle();
			ht["TEXT_COLOR"]=st.GetTextColor();
			ht["TEXT_FONT"]=st.GetTextFont();
			ht["TEXT_SIZE"]=st.GetTextSize();
			ht["HATCH_COLOR"]=st.GetColorHatchColor();

			return ht;
		}
        
		/// <summary>
		/// Stores the given list itself, so later changes to it are visible through LayerAL.
		/// </summary>
		public void SetLayerArray(ArrayList al)
		{
			this.LayerAL=al;
		}

		// properties
		//
		// 属性
		[Category("Attribute")]
		public uint ID
		{
			get
			{
				return ObjID;
			}
			set
			{
				ObjID = value;
			}
		}
		/// <summary>
		/// Read-only, and it always reflects LayerManager.CurrentLayer rather than sLayer.
		/// </summary>
		[Category("Attribute")]
		public string Layer
		{
			get
			{
				return LayerManager.CurrentLayer;
			}
		}
		[Category("Attribute")]
		public ACTION_TYPE ActionType
		{
			get
			{
				return actionType;
			}
			set
			{
				actionType = value;
			}
		}
		[Category("Attribute")]
		public DRAW_TYPE DrawType
		{
			get
			{
				return drawType;
			}
			set
			{
				drawType = value;
			}
		}
		[Category("Attribute")]
		public string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}
		//
		// 图形
		[Category("Graphic")]
		public float PenWidth
		{
			get
			{
				return penWidth;
			}
			// Does not rebuild currentPen; ReplacePen has to be called for drawing with
			// GetCurrentPen to see the new width.
			set
			{
				penWidth = value;
			}
		}
		[Category("Graphic")]
		public DashStyle PenDash
		{
			get
			{
				return penDash;
			}
			set
			{
				penDash = value;
			}
		}
		[Category("Graphic")]
		public Color PenColor
		{
			get
			{
				return penColor;
			}
			// As with PenWidth, currentPen keeps the old color until ReplacePen runs.
			set
			{
				penColor = value ;
			}
		}
		//
		// 文字
		[Category("Text")]
		public string TextString
		{
			get
			{
				return textString;
			}
			set
			{
				textString = value ;
			}
		}
		[Category("Text")]
		public Font TextFont
		{
			get
			{
				return textFont;
			}
			set
			{
				textFont = value;
			}
		}
		[Category("Text")]
		public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
			}
		}
		//
		// 群组
		[Category("Group")]
		public bool IsGroup
		{
			get
			{
				return bIsGroup;
			}
			set
			{
				bIsGroup = value;
			}
		}
		[Category("Group")]
		public uint ObjectName
		{
			get
			{
				return nObjectName;
			}
			set
			{
				nObjectName = value;
			}
		}
		[Category("Group")]
		public string OrigenalName
		{
			get
			{
				return sOrigenalName;
			}
			set
			{
				sOrigenalName = value;
			}
		}
	}

	/// <summary>
	/// Lets a drawing file build only what a drawing holds: the program's own classes, the
	/// drawing types and plain values, lists and tables of them; any other class is refused.
	/// </summary>
	sealed class DrawingBinder : System.Runtime.Serialization.SerializationBinder
	{
		/// <summary>
		/// Resolves the full type name inside its assembly. A type that cannot be found, or one
		/// that IsDrawingType rejects, throws SerializationException, which stops deserialization.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type t = Type.GetType(typeName + ", " + assemblyName);
			if (t == null || !IsDrawingType(t))
				throw new System.Runtime.Serialization.SerializationException("\"" + typeName + "\" can not be read from a drawing");
			return t;
		}

		static bool IsDrawingType(Type t)
		{
			// Arrays and other element-bearing types are judged by their element type, so a
			// CGraph[] passes when CGraph does.
			if (t.HasElementType)
				return IsDrawingType(t.GetElementType());
			// Every generic argument must pass as well. For example, List<CGraph> passes because
			// CGraph does and List lives in System.Collections.Generic.
			if (t.IsGenericType)
			{
				foreach (Type a in t.GetGenericArguments())
					if (!IsDrawingType(a))
						return false;
			}
			System.Reflection.Assembly asm = t.Assembly;
			// Delegate types are refused even from the allowed assemblies. Otherwise a type passes
			// if it comes from the graph, DRAW_TYPE or Color assembly, or is a primitive, an enum
			// or a string, or is a System.Collections or System.Collections.Generic type from the
			// core library.
			return !typeof(Delegate).IsAssignableFrom(t) && (asm == typeof(CGraph).Assembly || asm == typeof(DRAW_TYPE).Assembly
				|| asm == typeof(Color).Assembly || t.IsPrimitive || t.IsEnum || t == typeof(string)
				|| (asm == typeof(ArrayList).Assembly && (t.Namespace == "System.Collections" || t.Namespace == "System.Collections.Generic")));
		}
	}
}
