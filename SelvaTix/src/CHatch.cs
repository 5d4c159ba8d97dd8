using System;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelvaTix
{
	[Serializable]	
	public class CHatch : CVector
	{
		[Serializable]
		internal struct CHatchborder
		{
            public Tools.HATCH_TYPE m_HatchType;
			public PointF[] m_pfHatchNodes;

            [Category("Hatch Data"), Description("Type of the hatch")]
            public Tools.HATCH_TYPE HatchType
			{
				get { return this.m_HatchType; }
				set { this.m_HatchType = value; }
			}

            [Category("Hatch Data"), Description("Node coordination of the hatch")]
			public PointF[] HatchNodes
			{
				get { return this.m_pfHatchNodes; }
				set { this.m_pfHatchNodes = value; }
			}
		}
		public int m_nTabIndex = 0;
		public float m_fScale = 1.0f;
		public float m_fAngle = 0.0f;
        public Tools.HATCH_TYPE m_htBorderType = Tools.HATCH_TYPE.NULL;
		public ArrayList m_alIslands = new ArrayList();

		public CHatch()
		{
		}

		public CHatch(Hashtable ht) : base(ht)
		{
			m_bIsClosed = true;
			SetData(ht);
		}

		[Category("Hatch"), Description("Scale factor of the hatch")]
		public float HatchScale
		{
			get{ return m_fScale; }
			set{ m_fScale = value; }
		}
		[Category("Hatch"), Description("Rotation of the hatch")]
		public float HatchAngle
		{
			get{ return m_fAngle;}
			set{ m_fAngle = value;}
		}
		[Category("Hatch"), Description("Outer border type of the hatch")]
        public Tools.HATCH_TYPE OuterBorderType
		{
			get{ return m_htBorderType;}
			set{ m_htBorderType = value;}
		}
		[Category("Hatch"), Description("Outer border node coordination of the hatch")]
		public ArrayList OuterBorderNodes
		{
			get{return PointsAL;}
			set{ PointsAL = value;}
		}
		[Category("Islands"), Description("Inner wholes of the hatch")]
		public ArrayList InnerIslands
		{
			get{ return m_alIslands; }
			set{ m_alIslands = value; }

		}

        //virtual member methods
        //gets the graph type that windows system use to
        public override Tools.DRAW_TYPE GetSystemDrawType()
        {
            return Tools.DRAW_TYPE.HATCH;
        }
		
		//sets hatch scale value
		public override void SetHatchScale(float fScale)
		{
			m_fScale = fScale;
		}
		public override float GetHatchScale()
		{
			return m_fScale;
		}
		//sets hatch angle value
		public override void SetHatchAngle(float fAngle)
		{
			m_fAngle = fAngle;
		}
		public override float GetHatchAngle()
		{
			return m_fAngle;
		}

		//set the islands with type and data
        public override void AddHatchInnerBorderType(Tools.HATCH_TYPE ht, System.Drawing.PointF[] pts)
		{
			CHatchborder c = new CHatchborder();
			c.HatchType = ht;
			c.HatchNodes = pts;

			InnerIslands.Add(c);
		}

        //gets the specified border(by index) type			
        public override Tools.HATCH_TYPE GetHatchInnerBorderType(int nIdx)
		{
			if(nIdx < 0 || nIdx >= InnerIslands.Count)
			{
                return Tools.HATCH_TYPE.NULL;
			}
			return ((CHatchborder)InnerIslands[nIdx]).HatchType;
		}
		
		//gets the specified border(by index) nodes			
		public override PointF[] GetHatchInnerBorderNodes(int nIdx)
		{
			if(nIdx < 0 || nIdx >= InnerIslands.Count)
			{
				return null;
			}

			return ((CHatchborder)InnerIslands[nIdx]).HatchNodes;
		}

		//gets the islands array list
		public override ArrayList GetHatchInnerIslands()
		{
			return InnerIslands;
		}

		//determines wheter a point in side of this hatch
		public override bool IsPointIn(CGarveLinView theView, Point pt)
		{
			// The cheaper base test runs first; the region with its holes is built only when that
			// test passes, so a point inside an island reports false.
			bool bp = base.IsPointIn(theView, pt);
			if(bp)
			{
				using(Region rg = GetRegion(theView, false))
				{
					bp = rg != null && rg.IsVisible(pt);
				}
			}
			return bp;
		}

		//gets object's path for drawing. only special shapes have this function available
		public override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath(IWinForm theView, bool bWiden)
		{
			PointF[] pfs = (PointF[])Utilities.ConvertAL2Array(OuterBorderNodes).Clone();
			GraphicsPath gpath = GetBorderGraphicsPath(theView, OuterBorderType, pfs);

			return gpath;
		}

		//gets object's path for drawing. only special shapes have this function available
        public override GraphicsPath GetGraphicsPath(IWinForm theView, bool bPage, uint nWiden)
		{
			PointF[] pfs = (PointF[])Utilities.ConvertAL2Array(OuterBorderNodes).Clone();
			GraphicsPath gpath = GetBorderGraphicsPath(theView, OuterBorderType, pfs);

			return gpath;
		}
		//Gets a border's drawing path
		private GraphicsPath GetBorderGraphicsPath(IWinForm theView, Tools.HATCH_TYPE ht, PointF[] _pts)
		{
			// The copy keeps World2PagePointF from changing the stored nodes. A null array throws
			// here, before the null check below is reached.
			PointF[] pts = (PointF[])_pts.Clone();
			GraphicsPath gpath = new GraphicsPath();
            // No path is returned for a NONE type or for fewer than two nodes.
            // GetOuterRegion and GetInnerRegion then build no region for that border.
            if (ht == Tools.HATCH_TYPE.NULL || pts == null || pts.Length < 2)
			{
				return null;
			}

			if(theView != null)
			{
                theView.World2PagePointF(ref pts);
			}

            if (ht == Tools.HATCH_TYPE.POLYGON) //Polygen
			{
				gpath.AddPolygon(pts);
			}
            else if (ht == Tools.HATCH_TYPE.JOIN_END_CURVE) //Curve
			{
				gpath.AddCurve(pts);
			}
            else if (ht == Tools.HATCH_TYPE.CLOSED_CURVE) //Closed curve(can't append to CVector class)
			{
				gpath.AddClosedCurve(pts);
			}
            else if ((ht == Tools.HATCH_TYPE.ELLIPSE) || (ht == Tools.HATCH_TYPE.CIRCLE))
			{
				gpath.AddBeziers(pts);
			}
            else if (ht == Tools.HATCH_TYPE.RECTANGLE)
			{
				// A rectangle outline uses node 0 as its corner and node 2 as the opposite corner,
				// so it needs at least three nodes. For example, (0,0) and (12.7,5.2) give a 12 by
				// 5 rectangle, because the width and height are truncated while the corner is
				// rounded.
				Rectangle rt = new Rectangle();
                rt.Location = Point.Round(pts[0]);
                rt.Width = (int)Math.Abs(pts[2].X - pts[0].X);
                rt.Height = (int)Math.Abs(pts[2].Y - pts[0].Y);
				gpath.AddRectangle(rt);

			}
            else if (ht == Tools.HATCH_TYPE.POLY_CLOUD)
            {
                if (theView != null)
                {
                    // Cloud outlines are built from view graphics, so without a view the path
                    // stays empty and only a status message is raised.
                    gpath = Utilities.GetCloudGraphicsPath(pts, theView.GetGraphics(), 0);
                }
                else
                {
                    SetStatusInfo("IWinForm is not set", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
			return gpath;
		}

		//gets the drawing window of this object
        public override Region GetRegion(IWinForm theView, bool bWiden)
		{
			Region rg = GetOuterRegion(theView);
			if(rg == null)
			{
				return null;
			}
			Region rgInner = GetInnerRegion(theView);
			if(rgInner != null)
				rg.Exclude(rgInner);

			return rg;
		}

		//helper function . retrieve the region of the outer border
		protected Region GetOuterRegion(IWinForm theView)
		{
			PointF[] pfs = (PointF[])Utilities.ConvertAL2Array(OuterBorderNodes).Clone();
			GraphicsPath gpath = GetBorderGraphicsPath(theView, OuterBorderType, pfs);
			if(gpath == null)
			{
				return null;
			}
			Region rg = new Region(gpath);

			return rg;
		}

		//helper function . retrieve the region of the islands areas
		protected Region GetInnerRegion(IWinForm theView)
		{
			// Returns null when there are no islands. The first drawable island's region becomes the
			// running union, and each later island is merged into it.
			Region rg = null;

			CHatchborder ch = new CHatchborder();
			for(int i=0; i < InnerIslands.Count; i++)
			{
				ch = (CHatchborder)InnerIslands[i];
				GraphicsPath gp = GetBorderGraphicsPath(theView, ch.HatchType, ch.HatchNodes);
				if(gp == null)
				{
					continue;
				}
				Region rg0 = new Region(gp);

				if(rg == null)
				{
					rg = rg0;
				}
				else
				{
					rg.Union(rg0);
				}

			}
			return rg;
		}
		public override void RefreshObj(CGarveLinView theView)
		{
			Region rg = GetRegion(theView, true);//updates the region
			theView.Invalidate(rg);
			theView.Update();
		}

        public override void UpdateBorder(IWinForm theView)
        {
            // Cloud outlines take their bounds from the generated cloud path, not from the raw
            // nodes, so the drawn scallops fall inside the bounding rectangle.
            if (this.m_htBorderType == Tools.HATCH_TYPE.POLY_CLOUD)
            {
                if (theView != null)
                {
                    PointF[] pfs;

                    pfs = Utilities.ConvertAL2Array(this.PointsAL);

                    GraphicsPath gara = Utilities.GetCloudGraphicsPath(pfs, theView.GetGraphics(), 0);
                    RectangleF rf = gara.GetBounds();

                    this.BoundingRect = Rectangle.Round(rf);
                }
            }
            else
            {
                base.UpdateBorder(theView);
            }
        }

		/// <summary>
		/// Set data which has been got from CHatchSelectionDialog.
		/// </summary>
		/// <param name="ht">Hatch data</param>
		private void SetData(Hashtable ht)
		{
			if(ht.Contains("TAB_INDEX"))
			{
				this.m_nTabIndex = (int)ht["TAB_INDEX"];
			}
	
			if(ht.Contains("OUTER_HATCH_TYPE") && ht.Contains("OUTER_HATCH_NODES"))
			{
                this.m_htBorderType = (Tools.HATCH_TYPE)ht["OUTER_HATCH_TYPE"];
				PointF[] pfs = (PointF[])ht["OUTER_HATCH_NODES"];
				// The bounding rectangle is taken from the nodes as passed in, before an ellipse
				// outline replaces them.
				this.BoundingRect = Rectangle.Round(Utilities.GetBounder(pfs));
				//get the real outer border's points (opacity now)
                if (this.m_htBorderType == Tools.HATCH_TYPE.ELLIPSE)
				{
					GraphicsPath gpath = new GraphicsPath();
					try
					{
						gpath.AddEllipse( this.BoundingRect ); 	
						pfs = gpath.PathPoints;	
					}
					finally
					{
						if(gpath != null)
						{
							((IDisposable)gpath).Dispose();
						}
					}

				}
                else if (this.m_htBorderType == Tools.HATCH_TYPE.CIRCLE)
				{
					GraphicsPath gpath = new GraphicsPath();
					try
					{
						gpath.AddBeziers(pfs); 	
					}
					finally
					{
						if(gpath != null)
						{
							((IDisposable)gpath).Dispose();
						}
					}
				}
				this.PointsAL = Utilities.ConvertArray2AL(pfs);
                this.UpdateBorder();
	
			}
	
			// INNER_ISLANDES is spelled this way here, in ConvertObject and in the dialog data, so
			// all three have to match.
			if(ht.Contains("INNER_ISLANDES"))
			{
				this.InnerIslands = (ArrayList)ht["INNER_ISLANDES"];
			}
	
		}

		/// <summary>
		/// Opens the hatch propertydialog of this object
		/// </summary>
		/// <param name="theView">Window that contains this object as a graph</param>
        public override void EditObject(IWinForm theView)
		{
 			Hashtable ht = new Hashtable();
			ht["TAB_INDEX"] = this.m_nTabIndex;
			if(this is CStandardHatch)
			{
				ht["HATCH_STYLE_IND"] = ((CStandardHatch)this).HatchStyleInd;
				ht["HATCH_STYLE"] = ((CStandardHatch)this).HatchPattern;
				ht["FORE_COLOR"] = ((CStandardHatch)this).HatchForeColor;
				ht["BACK_COLOR"] = ((CStandardHatch)this).HatchBackColor;
			}
			else if(this is CColorHatch)
			{
				ht["HATCH_COLOR"] = ((CColorHatch)this).HatchColor;
			}
			else if(this is CImageHatch)
			{
				ht["HATCH_IMAGE"] = ((CImageHatch)this).HatchImage;
				ht["SYS_HATCH_MODIFIED"] = ((CImageHatch)this).m_bHatchModified;
				ht["SYS_HATCH_INDEX"] = ((CImageHatch)this).m_nHatchIndex;
				ht["SYS_HATCH_SCALE"] = ((CImageHatch)this).m_nHatchScale;
				ht["SYS_HATCH_COLOR"]= ((CImageHatch)this).m_cHatchColor;
			}
			else return;

			DlgHatchTypeSelection hst = new DlgHatchTypeSelection(ht);
			hst.SetEditState(false);
			DialogResult dr = hst.ShowDialog();
			hst.SetEditState(true);
			if(dr == DialogResult.OK)
			{
				Hashtable htResult = DlgHatchTypeSelection.GetData();
				bool bResultEqua = true; //if the hatch's type is unchanged
				bResultEqua = ((int)htResult["TAB_INDEX"] == (int)ht["TAB_INDEX"]) ? true : false;
                //if hatch type is dynamic system hatch type and hatch type is changed
				if(bResultEqua && (int)htResult["TAB_INDEX"] == 0)
				{
					// This cast expects SYS_HATCH_MODIFIED in both tables; ht only gets that key
					// when this object is a CImageHatch.
					bResultEqua = ((bool)htResult["SYS_HATCH_MODIFIED"] == (bool)ht["SYS_HATCH_MODIFIED"]) ? true : false;
				}
 
				if(bResultEqua)
				{//is the same hatch type
					//retrieve data
					if(this is CStandardHatch)
					{
						((CStandardHatch)this).HatchStyleInd = (int)htResult["HATCH_STYLE_IND"];
						((CStandardHatch)this).HatchPattern = (HatchStyle)htResult["HATCH_STYLE"];
						((CStandardHatch)this).HatchForeColor = (Color)htResult["FORE_COLOR"];
						((CStandardHatch)this).HatchBackColor = (Color)htResult["BACK_COLOR"];
					}
					else if(this is CColorHatch)
					{
						((CColorHatch)this).HatchColor = (Color)htResult["HATCH_COLOR"];
					}
					else if(this is CImageHatch)
					{
						int nIdx = (int)htResult["TAB_INDEX"];
						bool bModified = (bool)htResult["SYS_HATCH_MODIFIED"];
						if((nIdx == 0) && bModified )
						{
							Utilities.GetDynamicHatch(theView, ref htResult);
						}

						((CImageHatch)this).m_bHatchModified = (bool)htResult["SYS_HATCH_MODIFIED"];
						((CImageHatch)this).m_nHatchIndex = (int)htResult["SYS_HATCH_INDEX"];
						((CImageHatch)this).m_nHatchScale = (int)htResult["SYS_HATCH_SCALE"];
						((CImageHatch)this).m_cHatchColor = (System.Drawing.Color)htResult["SYS_HATCH_COLOR"];
						((CImageHatch)this).HatchImage = (Image)htResult["HATCH_IMAGE"];
					}

					// SetData runs again with the dialog result, so any outline or island keys it
					// returns replace the current geometry and bounding rectangle before the
					// object is refreshed and redrawn.
					this.SetData(htResult);
					this.RefreshObj((CGarveLinView)theView);
						
					DrawGraph(theView);
				}
				else//is another hatch type
				{
					Type type = null;
					int nIdx = (int)htResult["TAB_INDEX"];
					// This cast runs for every tab, so the dialog result must always carry
					// SYS_HATCH_MODIFIED.
					bool bModified = (bool)htResult["SYS_HATCH_MODIFIED"];
					// Tabs 0 and 3 both map to CImageHatch; only tab 0 regenerates the image
					// through GetDynamicHatch, and only when SYS_HATCH_MODIFIED is set. Any other
					// index leaves the document untouched.
					if(nIdx == 0)
					{
						type = typeof(CImageHatch);
						if((nIdx == 0) && bModified )
						{
							Utilities.GetDynamicHatch(theView, ref htResult);
						}
					}
					else if(nIdx == 1)
					{
						type = typeof(CStandardHatch);
					}
					else if(nIdx == 2)	
					{
						type = typeof(CColorHatch);
					}
					else if(nIdx == 3)
					{
						type = typeof(CImageHatch);
					}
					else
					{
						return;
					}
                    
					// The replacement is built from this object's own outline and islands via
					// ConvertObject, then the dialog result is merged over it, so the new fill
					// keeps the same shape while taking the new fill settings.
					ht = this.ConvertObject(type);
					Utilities.MergeHashtable(ref ht, htResult);

					CGarveLinDoc doc = ((CGarveLinView)theView).GetDocument();
                        
					((CGarveLinView)theView).AddREDO(this);//push the original graph to the stack of REDO
					doc.GraphsAL.Remove(this);
					// The object kept in graph is the one stored in the document; the second
					// NewGraph call builds a separate object that is only drawn.
					CGraph graph = doc.NewGraph(ht);//create a new graph
					doc.NewGraph(ht).DrawGraph(theView);//draw it
					graph.DrawGraph(theView);//make it selected

					doc.GraphsAL.Add(graph);
					((CGarveLinView)theView).AddUNDO(graph);
				}

			}

		}

		//converts the data into  a hashtable
		protected override Hashtable ConvertObject(Type t)
		{
			Hashtable ht = base.ConvertObject(t);

			GraphicsPath gpath = GetGraphicsPath(null, false, 0);//gets the border region
			ht["OUTER_HATCH_TYPE"] = m_htBorderType;//outer border type
			ht["OUTER_HATCH_NODES"] = Utilities.ConvertAL2Array(PointsAL);//outer border points
			
			// The islands list goes into the table as a copy with its own node arrays, so a graph
			// built from this table does not share geometry with this object.
			ArrayList alIslands = new ArrayList();
			foreach(CHatchborder cb in InnerIslands)
			{
				CHatchborder c = cb;
				if(c.m_pfHatchNodes != null)
				{
					c.m_pfHatchNodes = (PointF[])c.m_pfHatchNodes.Clone();
				}
				alIslands.Add(c);
			}
			ht["INNER_ISLANDES"] = alIslands;

			return ht;
		}

		//moves the position 
		public override void Move(System.Drawing.SizeF xy)
		{
			base.Move(xy);
			// CHatchborder is a struct, so ch is a copy, but it shares the node array with the
			// list entry; the shift is written into that shared array. Assigning to ch afterwards
			// does not change the stored entry.
			for(int j=0 ; j < InnerIslands.Count; j++)
			{
				CHatchborder ch = (CHatchborder)(InnerIslands[j]);

				PointF[] pfs = ch.m_pfHatchNodes;
				for(int i=0; i < pfs.Length; i++)
				{
					pfs[i].X += xy.Width;
					pfs[i].Y += xy.Height;
				}
				ch.m_pfHatchNodes = pfs;
			}
		}

		public override void Move(System.Drawing.PointF p0, System.Drawing.PointF p1)
		{
			base.Move(p0, p1);
		}

		public override void Move(System.Drawing.PointF p)
		{
			base.Move(p);
		}

		//mirrors this object
        public override void MirrorObject(IWinForm theView, System.Drawing.PointF pt0, System.Drawing.PointF pt1)
		{
			// Because each island is a struct copy, the mirrored copy has to be written back into
			// the list, which is done by removing and inserting at the same index.
			base.MirrorObject(theView, pt0, pt1);
			if(InnerIslands.Count > 0)
			{
                ArrayList al = null;
                for (int i = 0; i < InnerIslands.Count; i++)
                {					
                    CHatch.CHatchborder ch = (CHatch.CHatchborder)InnerIslands[i];
                    al = Utilities.ConvertArray2AL(ch.HatchNodes);
                    al = Utilities.MirrorPoints(theView.GetGraphics(), al, pt0, pt1);

                    if (al != null)
                    {
                        PointF[] pfs = Utilities.ConvertAL2Array((ArrayList)(al.Clone()));
                        ch.HatchNodes = pfs;

                        InnerIslands.RemoveAt(i);

                        InnerIslands.Insert(i, ch);
                    }
                }
				// Bounds are recomputed only when islands exist; an object without islands relies
				// on the base mirror for its bounds.
				UpdateBorder();
			}
		}
  

	}

	[Serializable]	
	public class CImageHatch : CHatch
	{
		public Image m_iHatchImage = null;
		public bool m_bHatchModified = true;
		public int m_nHatchIndex = 0;
		public int m_nHatchScale = 9;
		public Color m_cHatchColor = Color.Black;
 		public CImageHatch()
		{
		}

		public CImageHatch(Hashtable ht) : base(ht)
		{
			if(ht.Contains("HATCH_IMAGE"))
			{
				this.m_iHatchImage = (Image)ht["HATCH_IMAGE"];
			}
			if(ht.Contains("SYS_HATCH_MODIFIED"))
			{
				this.m_bHatchModified = (bool)ht["SYS_HATCH_MODIFIED"];
			}
			if(ht.Contains("SYS_HATCH_INDEX"))
			{
				this.m_nHatchIndex = (int)ht["SYS_HATCH_INDEX"];
			}
			if(ht.Contains("SYS_HATCH_SCALE"))
			{
				this.m_nHatchScale = (int)ht["SYS_HATCH_SCALE"];
			}
			if(ht.Contains("SYS_HATCH_COLOR"))
			{
				this.m_cHatchColor = (Color)ht["SYS_HATCH_COLOR"];
			}

		}

		[Category("Hatch image"), Description("Image of the hatch")]
		public Image HatchImage
		{
			get{ return m_iHatchImage;}
			set{ m_iHatchImage = value;}
		}

		//virtual member methods

		//sets the hatch image
		public override void SetImageHatchImage(Image img)
		{
			HatchImage = img;
		}

		//gets the hatch image
		public override Image GetImageHatchImage()
		{
			return HatchImage;
		}

		//sets hatch scale value
		public override void SetHatchScale(float fScale)
		{
			base.SetHatchScale(fScale);
		}
		public override float GetHatchScale()
		{
			return base.GetHatchScale();
		}
		//sets hatch angle value
		public override void SetHatchAngle(float fAngle)
		{
			base.SetHatchAngle(fAngle);
		}
		public override float GetHatchAngle()
		{
			return base.GetHatchAngle();
		}
		
		//set the islands with type and data
        public override void AddHatchInnerBorderType(Tools.HATCH_TYPE ht, System.Drawing.PointF[] pts)
		{
            base.AddHatchInnerBorderType(ht, pts);
		}

		//gets the specified border(by index) type			
        public override Tools.HATCH_TYPE GetHatchInnerBorderType(int nIdx)
		{
			return base.GetHatchInnerBorderType(nIdx);
		}
		
		//gets the specified border(by index) nodes			
		public override System.Drawing.PointF[] GetHatchInnerBorderNodes(int nIdx)
		{
			return base.GetHatchInnerBorderNodes(nIdx);
		}

		//gets the islands array list
		public override ArrayList GetHatchInnerIslands()
		{
			return base.GetHatchInnerIslands();
		}

		//draws the hatch
		public override void DrawGraph(IWinForm theView)
		{
			// An image fill without an image draws nothing.
			if(HatchImage == null) return;
			using(Graphics g = theView.GetGraphics())
			{

				TextureBrush tb = new TextureBrush(HatchImage);
				Region rg = GetRegion(theView, true);
				if(tb != null && rg != null && rg.IsEmpty(g)== false)
				{
					g.FillRegion(tb, rg);
				}
			}
		}

		//draws to a graphics
		public override void DrawGraph(Graphics g)
		{
			if(HatchImage == null) return;

			TextureBrush tb = new TextureBrush(HatchImage);
			Region rg = GetRegion(null, true);
			if(tb != null && rg != null && rg.IsEmpty(g)== false)
			{
				g.FillRegion(tb, rg);
			}

		}
	}

	[Serializable]	
	public class CColorHatch : CHatch
	{
		public Color m_cHatchColor = new Color();
		public CColorHatch()
		{
		}

		public CColorHatch(Hashtable ht) : base(ht)
		{
			if(ht.Contains("HATCH_COLOR"))
			{
				this.m_cHatchColor = (Color)ht["HATCH_COLOR"];
			}

		}

		[Category("Hatch pattern"), Description("Color of the hatch")]
		public Color HatchColor
		{
			get{ return m_cHatchColor;}
			set{ m_cHatchColor = value;}
		}
		//virtual member methods
		//sets the hatch color
		public override void SetColorHatchColor(Color c)
		{
			HatchColor = c;
		}

		//gets the hatch color
		public override Color GetColorHatchColor()
		{
			return HatchColor;
		}

		//sets hatch scale value
		public override void SetHatchScale(float fScale)
		{
			base.SetHatchScale(fScale);
		}
		public override float GetHatchScale()
		{
			return base.GetHatchScale();
		}
		//sets hatch angle value
		public override void SetHatchAngle(float fAngle)
		{
			base.SetHatchAngle(fAngle);
		}
		public override float GetHatchAngle()
		{
			return base.GetHatchAngle();
		}
		
		//set the islands with type and data
        public override void AddHatchInnerBorderType(Tools.HATCH_TYPE ht, System.Drawing.PointF[] pts)
		{
            base.AddHatchInnerBorderType(ht, pts);
		}

		//gets the specified border(by index) type			
        public override Tools.HATCH_TYPE GetHatchInnerBorderType(int nIdx)
		{
			return base.GetHatchInnerBorderType(nIdx);
		}
		
		//gets the specified border(by index) nodes			
        public override PointF[] GetHatchInnerBorderNodes(int nIdx)
		{
			return base.GetHatchInnerBorderNodes(nIdx);
		}

		//gets the islands array list
		public override ArrayList GetHatchInnerIslands()
		{
			return base.GetHatchInnerIslands();
		}

		//draws the hatch
		public override void DrawGraph(IWinForm theView)
		{
			using(Graphics g = theView.GetGraphics())
			{
				Brush b = new SolidBrush(HatchColor);
				Region rg = GetRegion(theView, true);
				// The area is filled only with a set colour and a non-empty region; Color.Empty
				// means no fill.
				if(HatchColor != Color.Empty && rg != null && rg.IsEmpty(g) == false)
				{
					g.FillRegion(b, rg);
				}
			}
		}

		//draws to a graphics
		public override void DrawGraph(Graphics g)
		{
			Brush b = new SolidBrush(HatchColor);
			Region rg = GetRegion(null, true);
			if(HatchColor != Color.Empty && rg != null && rg.IsEmpty(g) == false)
			{
				g.FillRegion(b, rg);
			}

		}

		//convert the data defined in this class into Hashtable with special key
		public override Hashtable Convert(Type t)
		{
			Hashtable ht = base.ConvertObject(t);
			ht["HATCH_COLOR"] = HatchColor;

			return ht;
		}

	}
}
