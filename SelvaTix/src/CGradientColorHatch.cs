/*
 * Fills a shape's region with a gradient brush made from two colors and a gradient model, either
 * through a view (the bounding rectangle is converted from world to page coordinates) or straight
 * onto a Graphics. Settings arrive as a Hashtable through SetData, both when the object is built
 * from a table and when the edit dialog closes with OK. EditObject writes the current values into
 * the dialog's table, shows the dialog, reads the table back and repaints. Every model except
 * CENTER gets a LinearGradientBrush; CENTER gets a PathGradientBrush built from the shape's
 * outline, with its center placed by percentages. An optional blend array reshapes the color
 * falloff across nine evenly spaced positions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{

    [System.Serializable()]
    public class CGradientColorHatch : CColorHatch
    {
        /// <summary>
        /// Start color of linear gradients; for CENTER it is the surround (edge) color, while the
        /// end color becomes the center color.
        /// </summary>
        public Color m_cBeginHatchColor;
        public Color m_cEndHatchColor;
        /// <summary>
        /// Chooses the brush in both DrawGraph overloads; a value that matches no named case falls
        /// to a horizontal linear gradient.
        /// </summary>
        public GRADIENT_MODEL m_GradientModel;
        /// <summary>
        /// Centre of the centre-point fill as percentages of the bounding rectangle; 50,50 is the
        /// middle. Only read for CENTER.
        /// </summary>
        public SizeF m_sfCenterPercent = SizeF.Empty;
        /// <summary>
        /// Percentages, each divided by 100 to give a blend factor; entry i sets the factor at
        /// position i of the nine fixed positions, so 50 becomes 0.5. Null means no custom blend.
        /// </summary>
        public int[] m_nBlend = null;

        /// <summary>
        /// Starts with both colors transparent, the enum's default model and a zero angle; m_fAngle
        /// comes from the base class.
        /// </summary>
        public CGradientColorHatch()
            : base()
        {
            m_cBeginHatchColor = Color.Transparent;
            m_cEndHatchColor = Color.Transparent;
            m_GradientModel = default(GRADIENT_MODEL);
            m_fAngle = 0f;
        }

        /// <summary>
        /// Fields whose keys are missing from the table keep their type defaults, not the
        /// transparent colors set by the parameterless constructor.
        /// </summary>
        public CGradientColorHatch(Hashtable ht)
            : base(ht)
        {
            SetData(ht);
        }

        [Category("Hatch pattern"), DescriptionAttribute("Begin color of the hatch")]
        public Color BeginHatchColor
        {
            get
            {
                return m_cBeginHatchColor;
            }
            set
            {
                m_cBeginHatchColor = value;
            }
        }

        [Category("Hatch pattern"), DescriptionAttribute("End color of the hatch")]
        public Color EndHatchColor
        {
            get
            {
                return m_cEndHatchColor;
            }
            set
            {
                m_cEndHatchColor = value;
            }
        }

        /// <summary>
        /// Exposes the inherited m_fAngle. Only the ANGLE model reads it, and it is passed to
        /// LinearGradientBrush as an angle in degrees with angle scaling off.
        /// </summary>
        [Category("Hatch pattern"), DescriptionAttribute("Angle of the hatch")]
        public float AngleHatchColor
        {
            get
            {
                return m_fAngle;
            }
            set
            {
                m_fAngle = value;
            }
        }


        // Draw Graph function
        public override void DrawGraph(IWinForm theView)
        {
            // The Graphics comes from the view and is disposed when the using block ends. The
            // region is the widened one, and the bounding rectangle is converted to page
            // coordinates so that the brush lines up with the region it fills.
            using (Graphics g = theView.GetGraphics())
            {
                Region rgn = GetRegion(theView, true);
                Brush theBrush = null;
                Rectangle boundingRect = theView.World2PageRect(this.BoundingRect);
                GraphicsPath gp = null;

                // Each linear model runs from the begin color to the end color across the page
                // bounding rectangle, in the direction its LinearGradientMode names.
                switch (this.m_GradientModel)
                {
                    case GRADIENT_MODEL.HORIZONTAL:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            System.Drawing.Drawing2D.LinearGradientMode.Horizontal); 
                        break;
                    case GRADIENT_MODEL.VERTICAL:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        break;
                    case GRADIENT_MODEL.BACKWARD_DIAGONAL:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
                        break;
                    case GRADIENT_MODEL.FORWARD_DIAGONAL:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                        break;
                    case GRADIENT_MODEL.ANGLE:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            AngleHatchColor, false);
                        break;
                    case GRADIENT_MODEL.CENTER:
                        // The path for the center fill is requested in page coordinates with a
                        // widen of zero, so the brush follows the shape's outline.
                        gp = (System.Drawing.Drawing2D.GraphicsPath)GetGraphicsPath(theView, true, 0);
                        theBrush = new System.Drawing.Drawing2D.PathGradientBrush(gp);
                        ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).SurroundColors = new Color[] { m_cBeginHatchColor };
                        ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).CenterColor = m_cEndHatchColor;

                        // The center is offset from the rectangle's top-left corner by percentages
                        // of its size. For a rectangle at (10,20) sized 200x100 with percentages
                        // 25,50, the center is (10+200*25/100, 20+100*50/100) = (60,70).
                        float x = m_sfCenterPercent.Width, y = m_sfCenterPercent.Height;
                        PointF pt = (PointF)boundingRect.Location;
                        pt.X += boundingRect.Width * x / 100;
                        pt.Y += boundingRect.Height * y / 100;
                        ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).CenterPoint = pt;
                        break;
                    default:
                        theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                            System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                        break;
                }

                if (m_nBlend != null)
                {
                    // The positions are fixed eighths from 0 to 1; only the factors come from
                    // m_nBlend.
                    Blend blend = new Blend(9);

                    blend.Positions[0] = 0f;
                    blend.Positions[1] = 0.125f;
                    blend.Positions[2] = 0.25f;
                    blend.Positions[3] = 0.375f;
                    blend.Positions[4] = 0.5f;
                    blend.Positions[5] = 0.625f;
                    blend.Positions[6] = 0.75f;
                    blend.Positions[7] = 0.875f;
                    blend.Positions[8] = 1.0f;

                    for (int i = 0; i < m_nBlend.Length; i++)
                        blend.Factors[i] = m_nBlend[i] / 100f;

                    // The model decides which brush type was created, so it also decides which
                    // cast is used to assign the blend.
                    if (m_GradientModel != GRADIENT_MODEL.CENTER)
                        ((System.Drawing.Drawing2D.LinearGradientBrush)theBrush).Blend = blend;
                    else
                        ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).Blend = blend;
                }

                // When the object is selected or highlighted, a shape peaking at the midpoint
                // replaces the blend, including any custom blend assigned just above.
                if (this.IsSelected || this.IsHighlighted)
                {

                    if (theBrush is PathGradientBrush)
                        ((PathGradientBrush)theBrush).SetSigmaBellShape(0.5f, 1.0f);
                    else
                        ((LinearGradientBrush)theBrush).SetBlendTriangularShape(0.5f, 1.0f);

                }

                // The fill is limited to the region, so a brush rectangle that is larger than the
                // shape does not spill outside it.
                g.FillRegion(theBrush, rgn);
            }
        }

        /// <summary>
        /// Draws without a view: null is passed as the view, BoundingRect is used without
        /// world-to-page conversion, and the selection or highlight shaping is not applied.
        /// </summary>
        public override void DrawGraph(Graphics g)
        {
            Region rgn = GetRegion(null, true);
            Brush theBrush = null;
            Rectangle boundingRect = this.BoundingRect;
            GraphicsPath gp = null;

            switch (this.m_GradientModel)
            {
                case GRADIENT_MODEL.HORIZONTAL:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    break;
                case GRADIENT_MODEL.VERTICAL:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    break;
                case GRADIENT_MODEL.BACKWARD_DIAGONAL:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
                    break;
                case GRADIENT_MODEL.FORWARD_DIAGONAL:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                    break;
                case GRADIENT_MODEL.ANGLE:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        AngleHatchColor, false);
                    break;
                case GRADIENT_MODEL.CENTER:
                    gp = (System.Drawing.Drawing2D.GraphicsPath)GetGraphicsPath(null, true, 0);
                    theBrush = new System.Drawing.Drawing2D.PathGradientBrush(gp);
                    ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).SurroundColors = new Color[] { m_cBeginHatchColor };
                    ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).CenterColor = m_cEndHatchColor;

                    float x = m_sfCenterPercent.Width, y = m_sfCenterPercent.Height;
                    PointF pt = (PointF)boundingRect.Location;
                    pt.X += boundingRect.Width * x / 100;
                    pt.Y += boundingRect.Height * y / 100;
                    ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).CenterPoint = pt;
                    break;
                default:
                    theBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, m_cBeginHatchColor, m_cEndHatchColor,
                        System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    break;
            }

            if (m_nBlend != null)
            {
                Blend blend = new Blend(9);

                blend.Positions[0] = 0f;
                blend.Positions[1] = 0.125f;
                blend.Positions[2] = 0.25f;
                blend.Positions[3] = 0.375f;
                blend.Positions[4] = 0.5f;
                blend.Positions[5] = 0.625f;
                blend.Positions[6] = 0.75f;
                blend.Positions[7] = 0.875f;
                blend.Positions[8] = 1.0f;

                for (int i = 0; i < m_nBlend.Length; i++)
                    blend.Factors[i] = m_nBlend[i] / 100f;

                if (m_GradientModel != GRADIENT_MODEL.CENTER)
                    ((System.Drawing.Drawing2D.LinearGradientBrush)theBrush).Blend = blend;
                else
                    ((System.Drawing.Drawing2D.PathGradientBrush)theBrush).Blend = blend;
            }

            g.FillRegion(theBrush, rgn);
        }

        /// <summary>
        /// Each cast assumes the stored type: Color for the colors, GRADIENT_MODEL for the model,
        /// float for the angle, SizeF for the center and int[] for the blend. A value of any other
        /// type throws.
        /// </summary>
        private void SetData(Hashtable ht)
        {
            if (ht.Contains("GRADIENT_BEGIN_COLOR"))
            {
                m_cBeginHatchColor = (Color)ht["GRADIENT_BEGIN_COLOR"];
            }

            if (ht.Contains("GRADIENT_END_COLOR"))
            {
                m_cEndHatchColor = (Color)ht["GRADIENT_END_COLOR"];
            }

            // Angle and centre keys are read only for the model that uses them. Unlike the angle,
            // CENTER_PERCENT is not checked with Contains; for CENTER the table
            // has to hold that key.
            if (ht.Contains("GRADIENT_MODEL"))
            {
                m_GradientModel = (GRADIENT_MODEL)ht["GRADIENT_MODEL"];
                if (m_GradientModel == GRADIENT_MODEL.ANGLE)
                {
                    if (ht.Contains("HATCH_ANGLE"))
                    {
                        m_fAngle = (float)ht["HATCH_ANGLE"];
                    }
                }
                else if (m_GradientModel == GRADIENT_MODEL.CENTER)
                {
                    m_sfCenterPercent = (SizeF)ht["CENTER_PERCENT"];
                }
            }

            // A present key always replaces the array, and a null value clears it; EditObject
            // stores m_nBlend even when it is null.
            if (ht.Contains("BLEND"))
                m_nBlend = (int[])ht["BLEND"];
        }

        /// <summary>
        /// Writes the current settings into the table that the static GetData returns, shows the
        /// dialog, then fetches the table through GetData again and applies it. If the dialog is
        /// cancelled, no field changes.
        /// </summary>
        public override void EditObject(IWinForm theView)
        {
            Gradient.DlgGradientHatch theDlg = new Gradient.DlgGradientHatch();
            theDlg.SetData();
            Hashtable htData = Gradient.DlgGradientHatch.GetData();
            htData["GRADIENT_BEGIN_COLOR"] = m_cBeginHatchColor;
            htData["GRADIENT_END_COLOR"] = m_cEndHatchColor;
            htData["GRADIENT_MODEL"] = m_GradientModel;
            htData["HATCH_ANGLE"] = m_fAngle;
            htData["CENTER_PERCENT"] = m_sfCenterPercent;
            htData["BLEND"] = m_nBlend;

            // Edit state is turned off while the modal dialog is open and turned back on after it
            // closes, whatever the result.
            theDlg.SetEditState(false);
            DialogResult result = theDlg.ShowDialog();
            theDlg.SetEditState(true);

            if (result == DialogResult.OK)
            {
                // SetData changes only the fields whose keys are in the table. The object is
                // invalidated after the new values are applied, then painted at once through the
                // view.
                htData = Gradient.DlgGradientHatch.GetData();
                this.SetData(htData);
                // The view is cast to CGarveLinView, so editing only works from that view type.
                RefreshObj((CGarveLinView)theView);
                DrawGraph(theView);
            }
        }
    }

}
