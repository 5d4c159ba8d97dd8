/*
 * Reads a DXF text file as a run of two-line group pairs, a code line followed by a value line,
 * and turns the entities it recognises into Hashtables for drawing. ReadFromFile drives the scan:
 * when a pair has code 0, it passes the reader to the handler named by the value, and that handler
 * reads the entity's own pairs. LINE, LWPOLYLINE, CIRCLE and ARC stop at a fixed code or point
 * count and leave the main loop to read on. The table readers, IMAGE, MLINE and MTEXT instead read
 * up to the next code 0 and pass back the entity name that follows it. Table records go into the
 * private lists and drawn entities into the returned list, with m_nObjID numbering the line,
 * polyline, circle, arc and image entities as they are made; GetDXF wraps all of this in a file
 * dialog.
 */
using System;
using System.IO; 
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace DXF
{
	public class DXF
	{
		/// <summary>
		/// This list and the four after it hold the table records that LAYER, BLOCK, LTYPE, STYLE
		/// and DIMSTYLE read, one Hashtable per record, in file order. They are created once per
		/// instance and never cleared, so calling ReadFromFile twice on the same object adds to the
		/// records already held.
		/// </summary>
		private ArrayList		m_alLayer = null; 
		private ArrayList		m_alBlock = null; 
		private ArrayList		m_alLineType = null; 
		private ArrayList		m_alStyle = null; 
		private ArrayList		m_alDimStyle = null; 
		/// <summary>
		/// The next id to hand out. With the parameterless constructor it starts at 0, so the first
		/// numbered entity gets id 0. The counter keeps running across later ReadFromFile calls on
		/// the same instance.
		/// </summary>
		private UInt32			m_nObjID = 0; 

		//------------------------------------------------
		public DXF()
		{
			m_alLayer = new ArrayList(); 
			m_alBlock = new ArrayList(); 
			m_alLineType = new ArrayList(); 
			m_alStyle = new ArrayList(); 
			m_alDimStyle = new ArrayList(); 
		}

		//------------------------------------------------
		public DXF(UInt32 nObjID)
		{
			m_alLayer = new ArrayList(); 
			m_alBlock = new ArrayList(); 
			m_alLineType = new ArrayList();  
			m_alStyle = new ArrayList(); 
			m_alDimStyle = new ArrayList(); 

			// Ids for LINE, LWPOLYLINE, CIRCLE, ARC and IMAGE entities start from this value and
			// count up.
			m_nObjID = nObjID; 
		}

		//Get dxf datas from dxf file
		//if the datas are loaded successfully
		//one arraylist object is returned
		//else null is returned
		//================================================================ 
		public Object GetDXF()
		{
			// This stays null unless a .dxf file is chosen and read, so the caller gets null if
			// the dialog is cancelled, another extension is picked or the file fails to open.
			ArrayList	alDXFData = null; 
			OpenFileDialog	fileDialog = new OpenFileDialog()			; 
			fileDialog.Filter = "dxf files (*.dxf)|*.dxf|All files (*.*)|*.*" ; 
			fileDialog.FilterIndex = 1		; 
			
			if(fileDialog.ShowDialog() == DialogResult.OK)
			{
				// The name is lowercased before the test, so "PLAN.DXF" is accepted. Under the All
				// files filter, a name such as "plan.txt" can be picked but is then ignored.
				if (fileDialog.FileName.Length>0 && fileDialog.FileName.ToLower().EndsWith(".dxf"))
				{
					alDXFData = ReadFromFile(fileDialog.FileName);
				}
			}
			
			// The dialog is disposed on every path, whether or not a file was read.
			fileDialog.Dispose();
			return alDXFData ; 
		}
		//read graphics datas from txt file
		
		#region ReadFile方法
		//========================================================
		public ArrayList ReadFromFile( string textFile )
		{
			// Both lines start as "0", so the first pass matches no entity name and only reads the
			// first real pair from the file.
			string	line1 = "0"; 
			string	line2 = "0"; 

			//图元实体数组
			ArrayList		alEntities = new ArrayList(); 

			//图元实体
			Hashtable		htEntity = null; 

			FileInfo f = new FileInfo(textFile);
			StreamReader reader=null; 

			// A missing file and any other open failure are reported in a message box and give
			// null. Exceptions raised later while parsing are not caught here, such as a
			// FormatException from a number that does not parse.
			try
			{
				// OpenText reads the file as UTF-8 text.
				reader = f.OpenText();
			}
			catch (FileNotFoundException ef)
			{
				MessageBox.Show(ef.FileName+" cannot be found","SelvaTix");
				return null; 
			}
			catch
			{
				MessageBox.Show("An error occured while opening the DXF file","SelvaTix"); 
				return null; 
			}
			
			//读取图元实体
			do
			{
				// Dispatch happens only on a pair whose code is 0. Any other pair is passed over
				// by reading the next one, and that includes every pair of an entity whose handler
				// reads nothing.
				if (line1 == "0")
				{
					if (line2 == "LAYER")
					{
						// Handlers that take line2 as out read up to the next code 0 and leave the
						// entity name after it in line2. The continue then jumps to the loop test,
						// and the next pass dispatches on that name without reading another pair.
						// line1 is still "0" here, because only this loop assigns it.
						LAYER(reader, out line2);
						continue;
					}
					else if (line2 == "BLOCK")
					{
						BLOCK(reader, out line2);
						continue;
					}
					else if (line2 ==  "LTYPE")
					{
						LTYPE(reader, out line2);
						continue;
					}
					else if (line2 ==  "STYLE")
					{
						STYLE(reader, out line2);
						continue;
					}
					else if (line2 ==  "DIMSTYLE")
					{
						DIMSTYLE(reader, out line2);
						continue;
					}
					else if (line2 ==  "LINE")
					{
						// LINE stops after code 21 and returns no name, so there is no continue.
						// The loop reads the next pair and skips any codes left in the entity
						// until a code 0 appears.
						htEntity = LINE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "LWPOLYLINE")
					{
						htEntity = LWPOLYLINE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "CIRCLE")
					{
						htEntity = CIRCLE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "ARC")
					{
						htEntity = ARC(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "IMAGE")
					{
						htEntity = IMAGE(reader, out line2);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
						continue;
					}
					else if (line2 == "INSERT")
					{
						// INSERT returns null without touching the reader, so this entity's pairs
						// are skipped by the loop. The same holds for the other handlers whose
						// result is not kept.
						INSERT(reader);
					}
					else if (line2 == "MLINE")
					{
						htEntity = MLINE(reader, out line2);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
						// MLINE and MTEXT, like the table records and IMAGE, read on to the next code "0"
						// and give back the name after it.
						continue;
					}
					else if (line2 == "MTEXT")
					{
						htEntity = MTEXT(reader, out line2);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
						continue;
					}
					else if (line2 == "OLEFRAME")
					{
						htEntity = OLEFRAME(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "OLE2FRAME")
					{
						htEntity = OLE2FRAME(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "POINT")
					{
						htEntity = POINT(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "POLYLINE")
					{
						htEntity = POLYLINE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "RAY")
					{
						htEntity = RAY(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "REGION")
					{
						htEntity = REGION(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "RTEXT")
					{
						htEntity = RTEXT(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "SHAPE")
					{
						htEntity = SHAPE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "SOLID")
					{
					}
					else if (line2 == "SPLINE")
					{
						htEntity = SPLINE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "TEXT")
					{
						htEntity = TEXT(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "TOLERANCE")
					{
						TOLERANCE(reader);
					}
					else if (line2 == "TRACE")
					{
						TRACE(reader);
					}
					else if (line2 == "VERTEX")
					{
						VERTEX(reader);
					}
					else if (line2 == "VIEWPORT")
					{
						VIEWPORT(reader);
					}
					else if (line2 == "WIPEOUT")
					{
						WIPEOUT(reader);
					}
					else if (line2 == "XLINE")
					{
						htEntity = XLINE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "HATCH")
					{
						htEntity = HATCH(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "ELLIPSE")
					{
						htEntity = ELLIPSE(reader);
						if (htEntity != null)
						{
							alEntities.Add(htEntity);
						}
					}
					else if (line2 == "BODY")
					{
						BODY(reader);
					}
					else if (line2 == "ATTRIB")
					{
						ATTRIB(reader);
					}
					else if (line2 == "ATTDEF")
					{
						ATTDEF(reader);
					}
					else if (line2 == "ARCALIGNEDTEXT")
					{
						ARCALIGNEDTEXT(reader);
					}
					else if (line2 == "ACAD_PROXY_ENTITY")
					{
						ACAD_PROXY_ENTITY(reader);
					}
					else if (line2 == "3DSOLID")
					{
						_3DSOLID(reader);
					}
					else if (line2 == "3DFACE")
					{
						_3DFACE(reader);
					}
					else if (line2 == "ENDBLK")
					{
						ENDBLK(reader);
					}
				}
				
				// At end of file both values come back null, and the line2 test below then ends
				// the loop. A value of "EOF" ends it too.
				GetLineCouple(reader,out line1,out line2);
			} while (line2 != null && line2 != "EOF");
			
			// This is reached only when the scan ends normally. The reader is closed before the
			// list is returned.
			reader.DiscardBufferedData();
			f=null;
			reader.Close();
			// The list may be empty, but on this path it is never null.
			return alEntities; 
		}

		//=========================================================================
		//读取组码
		private void GetLineCouple(StreamReader theReader,out  string line1, out string line2)
		{
			// Both outputs start as empty strings, and a null reader leaves them that way. Past
			// end of file, each ReadLine returns null and that null is passed out.
			line1 = line2 = "" ; 

			if (theReader == null)
				return ; 

			//根据字符串得到Decimal符号
			string sData1 = "1.500"; 
			string sData2 = "1,500"; 
			decimal utn1 = System.Convert.ToDecimal(sData1);
			decimal utn2 = System.Convert.ToDecimal(sData2);

			line1 = theReader.ReadLine();
			if (line1 != null)
			{
				// Trimming lets a padded code such as "  10" match "10" in the handlers.
				line1 = line1.Trim(); 

				//判断DecimalPoint是否为','
				if (utn1>utn2)
				{
					line1 = line1.Replace('.',',');
				}
			}

			// The value line is read even when the code line was null, and it gets the same trim
			// and decimal-point swap.
			line2 = theReader.ReadLine();
			if (line2 != null)
			{
				line2 = line2.Trim(); 
				if (utn1>utn2)
				{
					line2 = line2.Replace('.', ',');
				}

			}
		}
		//=========================================================================
		//读取图层
		private void LAYER(StreamReader reader, out string line2)
		{
			// This reads pairs until the next code 0 and leaves that pair's value, the next entity
			// name, in line2 for ReadFromFile. The record is appended after that, even if no name
			// was read.
			Hashtable htLayer = new Hashtable()			; 

			string	line1 = "0"; 
			
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "2")	//图层名称
				{
					htLayer["LAYER_NAME"] = line2; 
				}
				else if (line1 == "70")	//标志字段
				{
					// Flags are compared as whole strings, so only a value that is exactly one of
					// these bits sets a key. A combined value such as "5" sets none.
					if (line2 == "1")	//图层冻结
					{
						htLayer["LAYER_FROZEN"] = true; 
					}
					else if (line2 == "2")	//图层冻结是默认的
					{
						htLayer["LAYER_FROZEN_DEFAULT"] = true; 
					}
					else if (line2 == "4")	//图层锁定
					{
						htLayer["LAYER_LOCKED"] = true; 
					}
					else if (line2 == "16")	//如果这个xrefs被插入标志位就是16
					{
						htLayer["LAYER_XREF"] = true; 
					}
					else if (line2 == "32")	
					{
						// Bit 32 is recorded only if an earlier 70 pair in this record already set
						// the xref key.
						if (htLayer.Contains("LAYER_XREF"))
						{
							htLayer["LAYER_XREF_EX"] = true; 
						}
					}
					else if (line2 == "64")	//图层被引用
					{
						htLayer["LAYER_REFERENCED"] = true; 
					}
				}
				else if (line1 == "62")	//图层颜色
				{
					// A negative colour number marks the layer off, and its absolute value is
					// kept, so -7 gives LAYER_OFF and 7.
					int	nColor = System.Convert.ToInt32(line2); 
					if (nColor<0)
					{
						htLayer["LAYER_OFF"] = true;
						nColor = System.Math.Abs(nColor); 
					}
					// Color.FromArgb(int) reads the number as packed ARGB, so 7 becomes alpha 0,
					// red 0, green 0, blue 7.
					Color	colLayer = Color.FromArgb(nColor); 
					htLayer["LAYER_COLOR"] = colLayer; 
				}
				else if (line1 == "6")	//线形
				{
					htLayer["LAYER_LINE_TYPE"] = line2; 
				}
				else if (line1 == "290")	//是否打印标准
				{
					// Any value above 0 counts as plotted, and 0 or less as not.
					htLayer["LAYER_PLOT"] = ( System.Convert.ToInt32(line2)>0 ); 
				}
				else if (line1 == "370")	//线宽
				{
					htLayer["LAYER_LINE_WEIGHT"] = line2; 
				}
				else if (line1 == "390")	//打印风格
				{
					htLayer["LAYER_PLOT_STYLE"] = line2; 
				}
				
			}while (line1 != "0");
			m_alLayer.Add(htLayer); 
		}
		
		//========================================================================
		//读取块
		private void BLOCK(StreamReader reader, out string line2)
		{
			// This uses the same read-to-code-0 pattern as LAYER. Apart from the flags, every
			// value is stored as its raw string.
			Hashtable htBlock = new Hashtable()			; 

			string	line1 = "0"; 
			
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if(line1 == "102")
				{
					htBlock["BLOCK_START_GROUP"] = line2; 
				}
				else if(line1 == "330")
				{
					htBlock["BLOCK_SOFT_POINTER"] = line2; 
				}
				else if (line1 == "8")	//图层名称
				{
					htBlock["BLOCK_LAYER"] = line2; 
				}
				else if (line1 == "2")	//块的名称
				{
					htBlock["BLOCK_NAME"] = line2; 
				}
				else if (line1 == "70")	//标志字段
				{
					// As in LAYER, only an exact single-bit value sets a flag key.
					if (line2 == "1")
					{
						htBlock["BLOCK_ANONYMOUS"] = true; 
					}
					else if (line2 == "2")
					{
						htBlock["BLOCK_NON_CONSTANT"] = true; 
					}
					else if (line2 == "4")
					{
						htBlock["BLOCK_XREF"] = true; 
					}
					else if (line2 == "8")
					{
						htBlock["BLOCK_XREF_OVERLAY"] = true; 
					}
					else if (line2 == "16")
					{
						htBlock["BLOCK_EXTERNAL_DEPENDENT"] = true; 
					}
					else if (line2 == "32")
					{
						htBlock["BLOCK_EX_REFERENCE"] = true; 
					}
					else if (line2 == "64")
					{
						htBlock["BLOCK_REF_EX_REFERENCE"] = true; 
					}
				}
				else if (line1 == "10")	//插入点
				{
					htBlock["BLOCK_BASE_POINT_X"] = line2; 
				}
				else if (line1 == "20")	//插入点
				{
					htBlock["BLOCK_BASE_POINT_Y"] = line2; 
				}
				else if (line1 == "3")
				{
					// Code 3 writes the same key as code 2, so the name kept is whichever of the
					// two comes later in the record.
					htBlock["BLOCK_NAME"] = line2; 
				}
				else if (line1 == "1")	//如果是xrefs的化就是路径名字
				{
					htBlock["BLOCK_XREF_NAME"] = line2; 
				}
				else if (line1 == "4")	//块的描述
				{
					htBlock["BLOCK_DESCRIPTION"] = line2; 
				}
				
			}while (line1 != "0");

			m_alBlock.Add(htBlock); 
		}
		
		//========================================================================
		//读取线形
		private void LTYPE(StreamReader reader, out string line2)
		{
			// This reads to the next code 0 like the other table records. A code that repeats
			// within the record overwrites its key, so only its last value is kept.
			Hashtable htLType = new Hashtable()			; 

			string	line1 = "0"; 
			
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if(line1 == "2")	//线形的名字
				{
					htLType["LTYPE_NAME"] = line2; 
				}
				else if(line1 == "70")
				{
					if (line2 == "16")
					{
						htLType["LTYPE_XREF"] = true; 
					}
					else if (line2 == "32")
					{
						if (htLType.Contains("LTYPE_XREF"))
						{
							htLType["LTYPE_EX_XREF"] = true; 
						}
					}
					else if (line2 == "64")
					{
					}
				}
				else if (line1 == "3")	//线形的描述
				{
					htLType["LTYPE_DESCRIPTION"] = line2; 
				}
				else if (line1 == "72")
				{
					htLType["LTYPE_ALIGNMENT"] = line2; 
				}
				else if (line1 == "73")
				{
					htLType["LTYPE_NO_ELEMENT"] = line2; 
				}
				else if (line1 == "40")
				{
					htLType["LTYPE_PATTERN_LENGTH"] = line2; 
				}
				else if (line1 == "74")
				{
					if (line2 == "1")
					{
						htLType["LTYPE_ABS_ROTATION"] = true; 
					}
					else if (line2 == "2")
					{
						htLType["LTYPE_EMBEDDED_TEXT"] = true; 
					}
					else if (line2 == "4")
					{
						htLType["LTYPE_EMBEDDED_SHAPE"] = true; 
					}
				}
				else if (line1 == "75")
				{
					// Code 75 sets the key to the number 0, not to the value read. It does so only
					// after code 74 has marked embedded text.
					if (htLType.Contains("LTYPE_EMBEDDED_TEXT"))
					{
						htLType["LTYPE_SHAPE_NO"] = 0; 
					}
				}
				else if (line1 == "340")
				{
					htLType["LTYPE_POINTER"] = line2; 
				}
				else if (line1 == "46")
				{
					htLType["LTYPE_SCALE"] = line2; 
				}
				else if (line1 == "50")
				{
					htLType["LTYPE_ROTATION_TAG"] = line2; 
				}
				else if (line1 == "44")
				{
					htLType["LTYPE_OFFSET_X"] = line2; 
				}
				else if (line1 == "45")
				{
					htLType["LTYPE_OFFSET_Y"] = line2; 
				}
				else if (line1 == "9")
				{
					htLType["LTYPE_TEXT_STRING"] = line2; 
				}
				
			}while (line1 != "0");
			m_alLineType.Add(htLType); 
		}
		
		//========================================================================
		//读取文字类型
		private void STYLE(StreamReader reader, out string line2)
		{
			// Codes 41, 50, 71, 42, 3 and 4 are stored under keys with the BLOCK_ prefix, even
			// though the record goes into m_alStyle. Code reading these records must use those
			// exact key names.
			Hashtable htStyle = new Hashtable()			; 

			string	line1 = "0"; 
			
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if(line1 == "2")	//风格的名字
				{
					htStyle["STYLE_NAME"] = line2; 
				}
				else if(line1 == "70")
				{
					htStyle["STYLE_STANDARD_FLAG"] = line2; 
				}
				else if (line1 == "40")
				{
					htStyle["STYLE_TEXT_HEIGHT"] = line2; 
				}
				else if (line1 == "41")
				{
					htStyle["BLOCK_WIDTH_FACTOR"] = line2; 
				}
				else if (line1 == "50")
				{
					htStyle["BLOCK_OBLIQUE_ANGLE"] = line2; 
				}
				else if (line1 == "71")
				{
					htStyle["BLOCK_TEXT_GEN_FLAG"] = line2; 
				}
				else if (line1 == "42")
				{
					htStyle["BLOCK_LAST_HEIGHT_USED"] = line2; 
				}
				else if (line1 == "3")
				{
					htStyle["BLOCK_FONT_FILE"] = line2; 
				}
				else if (line1 == "4")
				{
					htStyle["BLOCK_BIGFONT_FILE"] = line2; 
				}
				
			}while (line1 != "0");
			m_alStyle.Add(htStyle); 
		}
		
		//========================================================================
		//读取标注样式
		private void DIMSTYLE(StreamReader reader, out string line2)
		{
			// Every value is kept as its raw string. Codes 5 and 342 share DIMSTYLE_DIMBLK, 6 and
			// 343 share DIMBLK1, and 7 and 344 share DIMBLK2, so the later code in the record
			// wins.
			Hashtable htDimStyle = new Hashtable()			; 

			string	line1 = "0"; 
			
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if(line1 == "2")	//风格的名字
				{
					htDimStyle["DIMSTYLE_NAME"] = line2; 
				}
				else if(line1 == "70")
				{
					htDimStyle["DIMSTYLE_STANDARD_FLAG"] = line2; 
				}
				else if(line1 == "3")
				{
					htDimStyle["DIMSTYLE_DIMPOST"] = line2; 
				}
				else if(line1 == "3")
				{
					htDimStyle["DIMSTYLE_DIMAPOST"] = line2; 
				}
				else if(line1 == "5")
				{
					htDimStyle["DIMSTYLE_DIMBLK"] = line2; 
				}
				else if(line1 == "6")
				{
					htDimStyle["DIMSTYLE_DIMBLK1"] = line2; 
				}
				else if(line1 == "7")
				{
					htDimStyle["DIMSTYLE_DIMBLK2"] = line2; 
				}
				else if(line1 == "40")
				{
					htDimStyle["DIMSTYLE_DIMSCALE"] = line2; 
				}
				else if(line1 == "41")
				{
					htDimStyle["DIMSTYLE_DIMASZ"] = line2; 
				}
				else if(line1 == "42")
				{
					htDimStyle["DIMSTYLE_DIMEXO"] = line2; 
				}
				else if(line1 == "43")
				{
					htDimStyle["DIMSTYLE_DIMDLI"] = line2; 
				}
				else if(line1 == "44")
				{
					htDimStyle["DIMSTYLE_DIMEXE"] = line2; 
				}
				else if(line1 == "45")
				{
					htDimStyle["DIMSTYLE_DIMRND"] = line2; 
				}
				else if(line1 == "46")
				{
					htDimStyle["DIMSTYLE_DIMDLE"] = line2; 
				}
				else if(line1 == "47")
				{
					htDimStyle["DIMSTYLE_DIMTP"] = line2; 
				}
				else if(line1 == "48")
				{
					htDimStyle["DIMSTYLE_DIMTM"] = line2; 
				}
				else if(line1 == "140")
				{
					htDimStyle["DIMSTYLE_DIMTXT"] = line2; 
				}
				else if(line1 == "141")
				{
					htDimStyle["DIMSTYLE_DIMCEN"] = line2; 
				}
				else if(line1 == "142")
				{
					htDimStyle["DIMSTYLE_DIMTSZ"] = line2; 
				}
				else if(line1 == "143")
				{
					htDimStyle["DIMSTYLE_DIMALTF"] = line2; 
				}
				else if(line1 == "144")
				{
					htDimStyle["DIMSTYLE_DIMLFAC"] = line2; 
				}
				else if(line1 == "145")
				{
					htDimStyle["DIMSTYLE_DIMTVP"] = line2; 
				}
				else if(line1 == "146")
				{
					htDimStyle["DIMSTYLE_DIMTFAC"] = line2; 
				}
				else if(line1 == "147")
				{
					htDimStyle["DIMSTYLE_DIMGAP"] = line2; 
				}
				else if(line1 == "148")
				{
					htDimStyle["DIMSTYLE_DIMALTRND"] = line2; 
				}
				else if(line1 == "71")
				{
					htDimStyle["DIMSTYLE_DIMTOL"] = line2; 
				}
				else if(line1 == "72")
				{
					htDimStyle["DIMSTYLE_DIMLIM"] = line2; 
				}
				else if(line1 == "73")
				{
					htDimStyle["DIMSTYLE_DIMTIH"] = line2; 
				}
				else if(line1 == "74")
				{
					htDimStyle["DIMSTYLE_DIMTOH"] = line2; 
				}
				else if(line1 == "75")
				{
					htDimStyle["DIMSTYLE_DIMSE1"] = line2; 
				}
				else if(line1 == "76")
				{
					htDimStyle["DIMSTYLE_DIMSE2"] = line2; 
				}
				else if(line1 == "77")
				{
					htDimStyle["DIMSTYLE_DIMTAD"] = line2; 
				}
				else if(line1 == "78")
				{
					htDimStyle["DIMSTYLE_DIMZIN"] = line2; 
				}
				else if(line1 == "79")
				{
					htDimStyle["DIMSTYLE_DIMAZIN"] = line2; 
				}
				else if(line1 == "170")
				{
					htDimStyle["DIMSTYLE_DIMALT"] = line2; 
				}
				else if(line1 == "171")
				{
					htDimStyle["DIMSTYLE_DIMALTD"] = line2; 
				}
				else if(line1 == "172")
				{
					htDimStyle["DIMSTYLE_DIMTOFL"] = line2; 
				}
				else if(line1 == "173")
				{
					htDimStyle["DIMSTYLE_DIMSAH"] = line2; 
				}
				else if(line1 == "174")
				{
					htDimStyle["DIMSTYLE_DIMTIX"] = line2; 
				}
				else if(line1 == "175")
				{
					htDimStyle["DIMSTYLE_DIMSOXD"] = line2; 
				}
				else if(line1 == "176")
				{
					htDimStyle["DIMSTYLE_DIMDLRD"] = line2; 
				}
				else if(line1 == "177")
				{
					htDimStyle["DIMSTYLE_DIMCLRE"] = line2; 
				}
				else if(line1 == "178")
				{
					htDimStyle["DIMSTYLE_DIMCLRT"] = line2; 
				}
				else if(line1 == "179")
				{
					htDimStyle["DIMSTYLE_DIMADEC"] = line2; 
				}
				else if(line1 == "270")
				{
					htDimStyle["DIMSTYLE_DIMUNIT"] = line2; 
				}
				else if(line1 == "271")
				{
					htDimStyle["DIMSTYLE_DIMDEC"] = line2; 
				}
				else if(line1 == "272")
				{
					htDimStyle["DIMSTYLE_DIMTDEC"] = line2; 
				}
				else if(line1 == "273")
				{
					htDimStyle["DIMSTYLE_DIMALTU"] = line2; 
				}
				else if(line1 == "274")
				{
					htDimStyle["DIMSTYLE_DIMALTTD"] = line2; 
				}
				else if(line1 == "275")
				{
					htDimStyle["DIMSTYLE_DIMAUNIT"] = line2; 
				}
				else if(line1 == "276")
				{
					htDimStyle["DIMSTYLE_DIMKFRAC"] = line2; 
				}
				else if(line1 == "277")
				{
					htDimStyle["DIMSTYLE_DIMLUNIT"] = line2; 
				}
				else if(line1 == "278")
				{
					htDimStyle["DIMSTYLE_DIMDSEP"] = line2; 
				}
				else if(line1 == "279")
				{
					htDimStyle["DIMSTYLE_DIMTMOVE"] = line2; 
				}
				else if(line1 == "280")
				{
					htDimStyle["DIMSTYLE_DIMJUST"] = line2; 
				}
				else if(line1 == "281")
				{
					htDimStyle["DIMSTYLE_DIMSD1"] = line2; 
				}
				else if(line1 == "282")
				{
					htDimStyle["DIMSTYLE_DIMSD2"] = line2; 
				}
				else if(line1 == "283")
				{
					htDimStyle["DIMSTYLE_DIMTOLJ"] = line2; 
				}
				else if(line1 == "284")
				{
					htDimStyle["DIMSTYLE_DIMTZIN"] = line2; 
				}
				else if(line1 == "285")
				{
					htDimStyle["DIMSTYLE_DIMALTZ"] = line2; 
				}
				else if(line1 == "286")
				{
					htDimStyle["DIMSTYLE_DIMALTTZ"] = line2; 
				}
				else if(line1 == "287")
				{
					htDimStyle["DIMSTYLE_DIMFIT"] = line2; 
				}
				else if(line1 == "288")
				{
					htDimStyle["DIMSTYLE_DIMUPT"] = line2; 
				}
				else if(line1 == "340")
				{
					htDimStyle["DIMSTYLE_DIMTXSTY"] = line2; 
				}
				else if(line1 == "341")
				{
					htDimStyle["DIMSTYLE_DIMLDRBLK"] = line2; 
				}
				else if(line1 == "342")
				{
					htDimStyle["DIMSTYLE_DIMBLK"] = line2; 
				}
				else if(line1 == "343")
				{
					htDimStyle["DIMSTYLE_DIMBLK1"] = line2; 
				}
				else if(line1 == "344")
				{
					htDimStyle["DIMSTYLE_DIMBLK2"] = line2; 
				}
				else if(line1 == "371")
				{
					htDimStyle["DIMSTYLE_DIMLWD"] = line2; 
				}
				else if(line1 == "372")
				{
					htDimStyle["DIMSTYLE_DIMLWE"] = line2; 
				}
				
			}while (line1 != "0");
			m_alDimStyle.Add(htDimStyle); 
		}
		
		//********************************************************************
		//这个函数很重要 
		//读取直线
		private Hashtable LINE(StreamReader reader)
		{
			//初始化变量 
			string		line1 = "0"; 
			// These defaults hold when a code is missing: both points at (0,0), width 1 and layer
			// "0".
			string		line2 = "0"; 
			float		nStartX = 0; 
			float		nStartY = 0; 
			float		nEndX = 0; 
			float		nEndY = 0; 
			float		nWidth = 1; 
			string		sDim = "Solid"; 
			string		sLayer = "0"; 
			Color		colPen = Color.Transparent; 

			//一直循环直至读取到一个完整的LINE
			do
			{
				// The loop ends right after code 21, the end point's Y. Any pairs after it in the
				// entity are left for ReadFromFile to skip, and only codes read before it count.
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "39")
				{
					// The code 39 value becomes PEN_WIDTH; without code 39 the width stays 1.
					nWidth = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "62")
				{
					colPen = Color.FromArgb(System.Convert.ToInt32(line2)); 
				}
				else if (line1 == "6")
				{
					sDim = line2; 
				}
				else if (line1 == "8")
				{
					sLayer = line2; 
				}
				else if (line1 == "10")
				{
					nStartX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nStartY = (float)System.Convert.ToDouble(line2);
				}
				else if (line1 == "11")
				{
					nEndX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "21")
				{
					nEndY = (float)System.Convert.ToDouble(line2);
				}
			}while (line1 != "21");
			//处理完毕打包成ht返回
			Hashtable htAttributes = new Hashtable() ; 
			htAttributes["TYPE"] = "CLine"; 
			// Each line, polyline, circle, arc or image takes the current counter value and then
			// advances it. With a start of 5, the first entity gets 5 and the next gets 6.
			htAttributes["OBJ_ID"] = m_nObjID++; 
			htAttributes["OBJ_NAME"] = ""; 
			htAttributes["DRAW_TYPE"] = Tools.DRAW_TYPE.LINE; 
			htAttributes["LAYER"] = sLayer; 
			htAttributes["IS_SELECTED"] = false; 
			htAttributes["COMMENT"] = ""; 
			htAttributes["PEN_COLOR"] = System.Drawing.Color.Black ; 
			htAttributes["PEN_WIDTH"] = nWidth; 
			htAttributes["PEN_DASH"] = System.Drawing.Drawing2D.DashStyle.Solid ; 
			// The Y values are stored as read, with no flip, as in the other entities.
			htAttributes["BEGIN_POINT"] = new System.Drawing.PointF(nStartX, nStartY); 
			htAttributes["END_POINT"] = new System.Drawing.PointF(nEndX, nEndY); 

			return htAttributes; 
		}
		
		//========================================================================
		//读取多段线
		private Hashtable LWPOLYLINE(StreamReader reader)
		{
			string	line1 = "0"; 
			string	line2 = "0"; 
            double nPointX = 0; // 点横坐标 
            double nPointY = 0; // 点纵坐标
			Hashtable htAttributes = null ; 

			// The loop runs until as many points have been read as code 90 gave. nCurPoints starts
			// at 1, so until code 90 arrives the loop waits for at least one point. With 90 = 3,
			// it ends right after the third code 20, and ReadFromFile skips any pairs left.
			int		nObjPoints = 0; 	//已读取的点数量
			int		nCurPoints = 1; 	//要取得的点数量
            int     nFlag = 0;			//多段线标记
            ArrayList alPoints = new ArrayList(); //点数组
			string	sLayer = "0"; 

			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "8")
				{
					sLayer = line2; 
				}
				else if (line1 == "90")
				{
                    // A count of 0 ends the loop straight after this pair and leaves PATH_POINTS
                    // empty.
                    nCurPoints = System.Convert.ToInt32(line2); // 点数
				}
                else if (line1 == "70")
                {
                    nFlag = System.Convert.ToInt32(line2);// 读取一些标记信息 
                }
                else if (line1 == "10")
                {
                    nPointX = System.Convert.ToDouble(line2);
                }
                else if (line1 == "20")
                {
                    nPointY = System.Convert.ToDouble(line2);
                    // Each point is added only when its Y (code 20) arrives, so a 10 with no 20
                    // after it adds nothing. The points are kept as read, as LINE keeps its own.
                    alPoints.Add(new PointF((float)nPointX, (float)nPointY));
                    nObjPoints++;
                }
				
			}while (nObjPoints<nCurPoints);
			// Flag bit 1 marks a closed polyline.
			htAttributes = NewVector("CPolyLine", Tools.DRAW_TYPE.POLY_LINE, sLayer); 
			htAttributes["PATH_POINTS"] = alPoints; 
			// A flag of 129 gives 129 & 1 = 1, so the polyline is closed; 128 gives 0, so it is
			// open.
			htAttributes["IS_CLOSED"] = (nFlag & 1) == 1; 
			return htAttributes; 
		}

		//========================================================================
		// The keys every drawn entity shares, set as LINE sets them.
		private Hashtable NewVector(string sType, Tools.DRAW_TYPE drawType, string sLayer)
		{
			// Each call takes the next id from the shared counter and advances m_nObjID by one.
			// The caller then adds the shape's own keys, such as its points.
			Hashtable htAttributes = new Hashtable() ; 
			htAttributes["TYPE"] = sType; 
			htAttributes["OBJ_ID"] = m_nObjID++; 
			htAttributes["OBJ_NAME"] = ""; 
			htAttributes["DRAW_TYPE"] = drawType; 
			htAttributes["LAYER"] = sLayer; 
			htAttributes["IS_SELECTED"] = false; 
			htAttributes["COMMENT"] = ""; 
			htAttributes["PEN_COLOR"] = System.Drawing.Color.Black ; 
			// The width here is always 1; only LINE takes a width from the file.
			htAttributes["PEN_WIDTH"] = 1f; 
			htAttributes["PEN_DASH"] = System.Drawing.Drawing2D.DashStyle.Solid ; 
			return htAttributes; 
		}
		
		//========================================================================
		//读取圆
		private Hashtable CIRCLE(StreamReader reader)
		{
			string	line1 = "0"; 
			string	line2 = "0"; 
			Hashtable htAttributes = null ; 
			double		nCenterX = 0; 
			double		nCenterY = 0; 
			double		nRadius = 0; 
			string		sLayer = "0"; 
			
			// The loop stops after code 40, the radius, so centre codes 10 and 20 are used only if
			// they come before it. Any pairs after it are skipped by ReadFromFile.
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "8")
				{
					sLayer = line2; 
				}
				else if (line1 == "10")
				{
					nCenterX = System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nCenterY = System.Convert.ToDouble(line2); 

				}
				else if (line1 == "40")
				{
					nRadius = System.Convert.ToDouble(line2); 
				}
			}while (line1 != "40");
			// A circle is given by the corners of its bounding square.
			htAttributes = NewVector("CCircle", Tools.DRAW_TYPE.CIRCLE, sLayer); 
			// A centre of (10, 20) with radius 5 gives the corners (5, 15) and (15, 25).
			htAttributes["BEGIN_POINT"] = new PointF((float)(nCenterX - nRadius), (float)(nCenterY - nRadius)); 
			htAttributes["END_POINT"] = new PointF((float)(nCenterX + nRadius), (float)(nCenterY + nRadius)); 
			return htAttributes; 
		}
		
		//========================================================================
		//读取圆弧
		//DXF圆弧扫描方向是逆时针方向
		private Hashtable ARC(StreamReader reader)
		{
			string	line1 = "0"; 
			string	line2 = "0"; 
			Hashtable htAttributes = null ; 
			double		nCenterX = 0; 
			double		nCenterY = 0; 
			double		nRadius = 0; 
			double		nBeginAngle = 0; 
			double		nEndAngle = 0; 
			string		sLayer = "0"; 
			
			// The loop stops after code 51, so centre, radius and start angle are used only if
			// they come before it.
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "8")
				{
					sLayer = line2; 
				}
				else if (line1 == "10")
				{
					nCenterX = System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nCenterY = System.Convert.ToDouble(line2); 
				}
				else if (line1 == "40")
				{
					nRadius = System.Convert.ToDouble(line2); 
				}
				else if (line1 == "50")
				{
					nBeginAngle = System.Convert.ToDouble(line2); 
				}
				else if (line1 == "51")
				{
					nEndAngle = System.Convert.ToDouble(line2); 
				}
			}while (line1 != "51");
			// By centre and radius; the arc sweeps from the begin angle towards rising angles to the
			// end angle, as DXF's counter-clockwise arcs do with Y kept as read.
			htAttributes = NewVector("CArch", Tools.DRAW_TYPE.DRAW_ARCH, sLayer); 
			htAttributes["CENTER_RADIUS"] = true; 
			htAttributes["CENTER_POINT"] = new PointF((float)nCenterX, (float)nCenterY); 
			htAttributes["RADIUS_LENGTH"] = (float)nRadius; 
			// Both angles are stored as read, with no unit conversion.
			htAttributes["BEGIN_ANGLE"] = (float)nBeginAngle; 
			htAttributes["END_ANGLE"] = (float)nEndAngle; 
			htAttributes["CLOCKWISE"] = true; 
			return htAttributes; 
		}
		
		//========================================================================
		//读取图像实体
		private Hashtable IMAGE(StreamReader reader, out string line2)
		{
			// An id is taken from the counter before reading, as NewVector does, but this method
			// sets its own keys and adds no pen keys.
			Hashtable htAttributes = new Hashtable() ; 
			htAttributes["TYPE"] = "CImage"; 
			htAttributes["OBJ_ID"] = m_nObjID++; 
			htAttributes["OBJ_NAME"] = ""; 
			htAttributes["DRAW_TYPE"] = Tools.DRAW_TYPE.IMAGE; 
			htAttributes["IS_SELECTED"] = false; 
			htAttributes["COMMENT"] = ""; 

			string	line1 = "0"; 
			float		nLeftTopX = 0; 
			float		nLeftTopY = 0; 
			float		nBottomRightX = 0; 
			float		nBottomRightY = 0; 
			float		nVertextX = 0; 
			float		nVertextY = 0; 
			ArrayList	alVertexes = new ArrayList(); 

			// This reads to the next code 0 and leaves the entity name after it in line2 for
			// ReadFromFile.
			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "90")
				{
					htAttributes["CLASS_VERSION"] = line2; 
				}
				else if (line1 == "10")
				{
					nLeftTopX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nLeftTopY = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "11")
				{
					nBottomRightX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "21")
				{
					nBottomRightY = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "13")
				{
					// The pixel size is read as a double and truncated, so "640.0" gives 640 and
					// "99.9" gives 99.
					htAttributes["IMAGE_WIDTH"] = (int)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "23")
				{
					htAttributes["IMAGE_HEIGHT"] = (int)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "340")
				{
					htAttributes["HARD_REFERENCE"] = line2; 
				}
				else if (line1 == "70")
				{
					htAttributes["DISPLAY_PROPERTIES"] = line2; 
				}
				else if (line1 == "280")
				{
					// Only 0 gives "OFF"; any other number gives "ON".
					htAttributes["CLIPPING_STATE"] = (System.Convert.ToInt32(line2)==0?"OFF":"ON"); 
				}
				else if (line1 == "283")
				{
					htAttributes["FADE_VALUE"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "360")
				{
					htAttributes["IMAGEDEF_REACTOR"] = line2;
				}
				else if (line1 == "71")
				{
					// Only 1 gives "RECTANGULAR"; any other number gives "POLYGONAL".
					htAttributes["CLIPPING_BOUNDARY_TYPE"] = (System.Convert.ToInt32(line2)==1?"RECTANGULAR":"POLYGONAL"); 
				}
				else if (line1 == "91")
				{
					htAttributes["VERTICES_NUMBER"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "14")
				{
					nVertextX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "24")
				{
					nVertextY = (float)System.Convert.ToDouble(line2); 
					// A boundary vertex is added when its Y (code 24) arrives, paired with the
					// last X read from code 14.
					alVertexes.Add(new PointF(nVertextX,nVertextY)); 
				}
			}while (line1 != "0");

			// The layer is stored as the number 0, not as a name string like the other entities
			// use, and code 8 is not read for images.
			htAttributes["LAYER"] = (uint)0; 
			htAttributes["LEFT_TOP"] = new System.Drawing.PointF(nLeftTopX,nLeftTopY); 
			htAttributes["BOTTOM_RIGHT"] = new System.Drawing.PointF(nBottomRightX,nBottomRightY); 
			htAttributes["BOUNDARY_VERTICES"] = alVertexes; 

			return htAttributes; 
		}
		
		//========================================================================
		//读取插入点
		private Hashtable INSERT(StreamReader reader)
		{
			// This returns null without touching the reader, and ReadFromFile then skips the
			// entity's pairs until the next code 0.
			return null; 
		}
		
		//========================================================================
		//读取引导线实体
		private Hashtable LEADER(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取mline实体
		private Hashtable MLINE(StreamReader reader, out string line2)
		{
			//define graphics objects
			Hashtable htAttributes = new Hashtable() ;
			// The id is fixed at 0 and the counter is not advanced, so MLINE entities take no ids.
			htAttributes["TYPE"] = "CMultiLine"; 
			htAttributes["OBJ_ID"] = (uint)0; 
			htAttributes["OBJ_NAME"] = ""; 
			htAttributes["DRAW_TYPE"] = Tools.DRAW_TYPE.MULTI_LINE; 
			htAttributes["IS_SELECTED"] = false; 
			htAttributes["COMMENT"] = ""; 

			//read the dxf file
			string	line1 = "0"; 
			float		nLeftTopX = 0; 
			float		nLeftTopY = 0; 
			float		nBottomRightX = 0; 
			float		nBottomRightY = 0; 
			ArrayList	alVertexes = new ArrayList(); 

			do
			{
				GetLineCouple(reader,out line1, out line2);
				if (line1 == "2")
				{
					htAttributes["MLINE_STYLE_NAME"] = line2; 
				}
				else if (line1 == "340")
				{
					htAttributes["POINTER_HANDLE"] = line2; 
				}
				else if (line1 == "40")
				{
					htAttributes["SCALE_FACTOR"] = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "70")
				{
					// Only the exact values listed set a key; any other value leaves JUSTIFICATION
					// unset.
					if (line2 == "0")
					{
						htAttributes["JUSTIFICATION"] = "TOP"; 
					}
					else if (line2 == "1")
					{
						htAttributes["JUSTIFICATION"] = "ZERO"; 
					}
					else if (line2 == "2")
					{
						htAttributes["JUSTIFICATION"] = "BOTTOM"; 
					}
				}
				else if (line1 == "71")
				{
					// FLAGS gets a name only for an exact single-bit value, so a combined value
					// such as "3" stores nothing.
					if (line2 == "1")
					{
						htAttributes["FLAGS"] = "UNLOCKED"; 
					}
					else if (line2 == "2")
					{
						htAttributes["FLAGS"] = "CLOSED"; 
					}
					else if (line2 == "4")
					{
						htAttributes["FLAGS"] = "SUPPRESS_START_CAPS"; 
					}
					else if (line2 == "8")
					{
						htAttributes["FLAGS"] = "SUPPRESS_END_CAPS"; 
					}
				}
				else if (line1 == "72")
				{
					htAttributes["VERTICES_NUMBER"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "73")
				{
					htAttributes["ELEMENTS_NUMBER"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "10")
				{
					// Codes 10/20 and 11/21 fill LEFT_TOP and BOTTOM_RIGHT. When a code repeats,
					// each value overwrites the one before, so the last one read is kept.
					nLeftTopX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nLeftTopY = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "210")
				{
					// In a do-while, continue jumps to the loop test, so these codes are simply
					// passed over.
					continue; 
				}
				else if (line1 == "220")
				{
					continue; 
				}
				else if (line1 == "11")
				{
					nBottomRightX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "21")
				{
					nBottomRightY = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "12")
				{
					htAttributes["DIRECTION_VECTOR_START_X"] = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "22")
				{
					htAttributes["DIRECTION_VECTOR_START_Y"] = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "13")
				{
					htAttributes["DIRECTION_VECTOR_MITER_X"] = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "23")
				{
					htAttributes["DIRECTION_VECTOR_MITER_Y"] = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "74")
				{
					htAttributes["PARAMETERS_NUMBER"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "41")
				{
					// Repeated 41 and 42 values overwrite each other, so only the last is kept.
					htAttributes["ELEMENT_PARAMETER"] = line2; 
				}
				else if (line1 == "75")
				{
					htAttributes["AREA_PARAMETER_NUMBER"] = System.Convert.ToInt32(line2); 
				}
				else if (line1 == "42")
				{
					htAttributes["AREA_PARAMETER"] = System.Convert.ToDouble(line2); 
				}
			}while (line1 != "0");

			htAttributes["LAYER"] = (uint)0; 
			htAttributes["LEFT_TOP"] = new System.Drawing.PointF(nLeftTopX,nLeftTopY); 
			htAttributes["BOTTOM_RIGHT"] = new System.Drawing.PointF(nBottomRightX,nBottomRightY); 
			htAttributes["BOUNDARY_VERTICES"] = alVertexes; 

			return htAttributes; 

		}
		
		//========================================================================
		//读取mtext实体
		private Hashtable MTEXT(StreamReader reader, out string line2)
		{
			Hashtable htAttributes = new Hashtable() ; 
			// MTEXT gives its text, insertion point, height and layer under the keys CText reads.
			htAttributes["TYPE"] = "CText"; 
			// The id is fixed at 0, as in MLINE, and the counter is not advanced.
			htAttributes["OBJ_ID"] = (uint)0; 
			htAttributes["OBJ_NAME"] = ""; 
			htAttributes["DRAW_TYPE"] = Tools.DRAW_TYPE.TEXT; 
			htAttributes["IS_SELECTED"] = false; 
			htAttributes["COMMENT"] = ""; 

			string	line1 = "0"; 
			string	sText = ""; 
			string	sLayer = "0"; 
			float		nPointX = 0; 
			float		nPointY = 0; 
			// nHeight stays 0 if there is no code 40. The Font made from it below needs a size
			// above 0, or its constructor throws ArgumentException out of ReadFromFile.
			float		nHeight = 0; 

			do
			{
				GetLineCouple(reader,out line1, out line2);
				// Only the code 1 string is kept, and a later code 1 replaces it.
				if (line1 == "1")
				{
					sText = line2; 
				}
				else if (line1 == "8")
				{
					sLayer = line2; 
				}
				else if (line1 == "10")
				{
					nPointX = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "20")
				{
					nPointY = (float)System.Convert.ToDouble(line2); 
				}
				else if (line1 == "40")
				{
					nHeight = (float)System.Convert.ToDouble(line2); 
				}
			}while (line1 != "0");

			htAttributes["TEXT"] = sText; 
			htAttributes["LAYER"] = sLayer; 
			htAttributes["TEXT_POINT"] = new System.Drawing.PointF(nPointX,nPointY); 
			// The height is the font's size, and the text is measured in it as a typed text is.
			Font	fText = new Font(Control.DefaultFont.FontFamily, nHeight); 
			htAttributes["TEXT_FONT"] = fText; 
			// MeasureText returns a whole-pixel Size, which is converted here to SizeF.
			htAttributes["TEXT_SIZE"] = (SizeF)TextRenderer.MeasureText(sText, fText); 

			return htAttributes; 
		}
		
		//========================================================================
		//读取OLEFRAME实体
		private Hashtable OLEFRAME(StreamReader reader)
		{
			// As with INSERT, nothing is read and null is returned, so no OLEFRAME entity is
			// added.
			return null; 
		}
		
		//========================================================================
		//读取OLE2FRAME实体
		private Hashtable OLE2FRAME(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取POINT实体
		private Hashtable POINT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取POLYLINE实体
		private Hashtable POLYLINE(StreamReader reader)
		{
			// This returns null, so a POLYLINE and the VERTEX entities after it add nothing, and
			// ReadFromFile skips their pairs.
			return null; 
		}
		
		//========================================================================
		//读取RAY实体
		private Hashtable RAY(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取REGION实体
		private Hashtable REGION(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取RTEXT实体
		private Hashtable RTEXT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取SHAPE实体
		private Hashtable SHAPE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取SOLID实体
		private Hashtable SOLID(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取SPLINE实体
		private Hashtable SPLINE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取TEXT实体
		private Hashtable TEXT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取TOLERANCE实体
		private Hashtable TOLERANCE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取TRACE实体
		private Hashtable TRACE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取VERTEX实体
		private Hashtable VERTEX(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取VIEWPORT实体
		private Hashtable VIEWPORT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取WIPEOUT实体
		private Hashtable WIPEOUT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取XLINE实体
		private Hashtable XLINE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取HATCH实体
		private Hashtable HATCH(StreamReader reader)
		{
			// This returns null without reading, so a HATCH adds nothing and its pairs, however
			// many boundary paths it holds, are skipped by ReadFromFile.
			return null; 
		}
		
		//========================================================================
		//读取BoundaryPathData实体
		private Hashtable BoundaryPathData(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取PatternData实体
		private Hashtable PatternData(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ELLIPSE实体
		private Hashtable ELLIPSE(StreamReader reader)
		{
			// This returns null, so ELLIPSE entities are skipped in the same way.
			return null; 
		}
		
		//========================================================================
		//读取CommonDimensionGroupCodes实体
		private Hashtable CommonDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取AlignedDimensionGroupCodes实体
		private Hashtable AlignedDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取LinearAndRotatedDimensionGroupCodes实体
		private Hashtable LinearAndRotatedDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取RadialAndDiameterDimensionGroupCodes实体
		private Hashtable RadialAndDiameterDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取AngularDimensionGroupCodes实体
		private Hashtable AngularDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取OrdinateDimensionGroupCodes实体
		private Hashtable OrdinateDimensionGroupCodes(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取BODY实体
		private Hashtable BODY(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ATTRIB实体
		private Hashtable ATTRIB(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ATTDEF实体
		private Hashtable ATTDEF(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ARCALIGNEDTEXT实体
		private Hashtable ARCALIGNEDTEXT(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ACAD_PROXY_ENTITY实体
		private Hashtable ACAD_PROXY_ENTITY(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取3DSOLID实体
		private Hashtable _3DSOLID(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取3DFACE实体
		private Hashtable _3DFACE(StreamReader reader)
		{
			return null; 
		}
		
		//========================================================================
		//读取ENDBLK实体
		private Hashtable ENDBLK(StreamReader reader)
		{
			// This returns null without reading, and ReadFromFile reads on to the next code 0 as
			// it does for other skipped entities.
			return null; 
		}
		#endregion
	}
}
