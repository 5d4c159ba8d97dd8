using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelvaTix
{
	[Serializable]
	public class CStandardHatch : CHatch
	{
		// The defaults are the first pattern of DlgHatchTypeSelection's list and its colours.
		public int m_nHatchStyleInd = 0;
		public HatchStyle m_HatchPattern = HatchStyle.BackwardDiagonal;
		public Color m_cHatchForeColor = Color.Black;
		public Color m_cHatchBackColor = Color.Transparent;
		public CStandardHatch()
		{
		}

		public CStandardHatch(Hashtable ht) : base(ht)
		{
			if(ht.Contains("HATCH_STYLE_IND"))
			{
				this.m_nHatchStyleInd = (int)ht["HATCH_STYLE_IND"];
			}
			if(ht.Contains("HATCH_STYLE"))
			{
				this.m_HatchPattern = (HatchStyle)ht["HATCH_STYLE"];
			}
			if(ht.Contains("FORE_COLOR"))
			{
				this.m_cHatchForeColor = (Color)ht["FORE_COLOR"];
			}
			if(ht.Contains("BACK_COLOR"))
			{
				this.m_cHatchBackColor = (Color)ht["BACK_COLOR"];
			}

		}

		[Category("Hatch pattern"), Description("Index of the pattern in the hatch dialog's list")]
		public int HatchStyleInd
		{
			get{ return m_nHatchStyleInd;}
			set{ m_nHatchStyleInd = value;}
		}

		[Category("Hatch pattern"), Description("Pattern of the hatch")]
		public HatchStyle HatchPattern
		{
			get{ return m_HatchPattern;}
			set{ m_HatchPattern = value;}
		}

		[Category("Hatch pattern"), Description("Foreground color of the hatch")]
		public Color HatchForeColor
		{
			get{ return m_cHatchForeColor;}
			set{ m_cHatchForeColor = value;}
		}

		[Category("Hatch pattern"), Description("Background color of the hatch")]
		public Color HatchBackColor
		{
			get{ return m_cHatchBackColor;}
			set{ m_cHatchBackColor = value;}
		}

		//virtual member methods
		//sets the hatch pattern by its name
		public override void SetStandardHatchPattern(string sPat)
		{
			HatchPattern = (HatchStyle)Enum.Parse(typeof(HatchStyle), sPat);
		}

		//gets the name of the hatch pattern
		public override string GetStandardHatchPattern()
		{
			return HatchPattern.ToString();
		}

		//sets the hatch foreground color
		public override void SetStandardHatchForeColor(Color c)
		{
			HatchForeColor = c;
		}

		//gets the hatch foreground color
		public override Color GetStandardHatchForeColor()
		{
			return HatchForeColor;
		}

		//sets the hatch background color
		public override void SetStandardHatchBackColor(Color c)
		{
			HatchBackColor = c;
		}

		//gets the hatch background color
		public override Color GetStandardHatchBackColor()
		{
			return HatchBackColor;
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
			using(HatchBrush hb = DlgHatchTypeSelection.getHatchBrush(HatchPattern, HatchForeColor, HatchBackColor))
			{
				Region rg = GetRegion(theView, true);
				if(rg.IsEmpty(g) == false)
				{
					g.FillRegion(hb, rg);
				}
			}
		}

		//draws to a graphics
		public override void DrawGraph(Graphics g)
		{
			using(HatchBrush hb = DlgHatchTypeSelection.getHatchBrush(HatchPattern, HatchForeColor, HatchBackColor))
			{
				Region rg = GetRegion(null, true);
				if(rg.IsEmpty(g) == false)
				{
					g.FillRegion(hb, rg);
				}
			}

		}

		//convert the data defined in this class into Hashtable with special key
		public override Hashtable Convert(Type t)
		{
			Hashtable ht = base.ConvertObject(t);
			ht["HATCH_STYLE_IND"] = HatchStyleInd;
			ht["HATCH_STYLE"] = HatchPattern;
			ht["FORE_COLOR"] = HatchForeColor;
			ht["BACK_COLOR"] = HatchBackColor;

			return ht;
		}

	}
}
