/*
 * Draws a text string filled with a configurable gradient brush. The gradient settings (two
 * colors, a model, an angle, a center offset and blend percentages) sit in public fields.
 * MatchingObject fills them from a Hashtable, and EditObject sends them to an edit dialog and
 * reads them back. Both DrawGraph overloads build the brush the same way. The IWinForm overload
 * works in page coordinates, scales the font by the zoom and swaps in a highlight brush when the
 * object is selected. The Graphics overload draws in world coordinates, rotated about the bounding
 * rectangle's top-left, inside a graphics container.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using Tools;

namespace SelvaTix
{
    /// <summary>
    /// Marked serializable so the gradient settings in the public fields are carried along when the
    /// object is serialized.
    /// </summary>
    [Serializable()]
    public class CGradientText : SelvaTix.CText
    {
        /// <summary>
        /// Start color of every linear gradient; in CENTER mode it is the surround color at the
        /// rectangle's edges.
        /// </summary>
        public Color m_cBeginHatchColor;
        /// <summary>
        /// End color of linear gradients; in CENTER mode it is the color at the center point.
        /// </summary>
        public Color m_cEndHatchColor;
        /// <summary>
        /// Selects the brush in DrawGraph; any value not matched there, including NULL, falls back
        /// to a horizontal gradient.
        /// </summary>
        public GRADIENT_MODEL m_GradientModel;
        /// <summary>
        /// Gradient angle in degrees, used only when the model is ANGLE.
        /// </summary>
        public float m_fAngle;
        /// <summary>
        /// Center offset as percentages of the rectangle's width and height, used only in CENTER
        /// mode; (50, 50) puts the center in the middle.
        /// </summary>
        public SizeF m_sfCenterPercent;
        /// <summary>
        /// Blend strengths in percent, one per evenly spaced position; null means no Blend is set
        /// on the brush.
        /// </summary>
        public int[] m_nBlend;
        /// <summary>
        /// Carried to and from the edit dialog under the TEXT_RENDERING_HINT key.
        /// </summary>
        public TextRenderingHint m_TextRenderingHint;

        /// <summary>
        /// Defaults give a NULL model with two transparent colors, so the horizontal fallback brush
        /// is invisible until the colors are edited; m_nBlend stays null.
        /// </summary>
        public CGradientText()
        {
            m_cBeginHatchColor = Color.Transparent;
            m_cEndHatchColor = Color.Transparent;
            m_GradientModel = GRADIENT_MODEL.NULL;
            m_fAngle = 0.0f;
            m_sfCenterPercent = SizeF.Empty;
            m_TextRenderingHint = TextRenderingHint.SystemDefault;
        }

        /// <summary>
        /// Only the base constructor receives ht; the gradient fields keep their type defaults
        /// rather than the ones set by the parameterless constructor.
        /// </summary>
        public CGradientText(Hashtable ht)
            : base(ht)
        {
        }

        /// <summary>
        /// Reports this object to the drawing framework as gradient text.
        /// </summary>
        public override DRAW_TYPE GetSystemDrawType()
        {
            return DRAW_TYPE.GRADIENT_TEXT;
        }

        /// <summary>
        /// With a bounding rectangle, PointsAL becomes its four corners rotated by RotateAngle
        /// about its center. UpdateBorder() then recomputes the border, and the saved Location is
        /// written back afterwards so the top-left stays where it was.
        /// </summary>
        public override void UpdateBorder(IWinForm theView)
        {
            if (this.BoundingRect != Rectangle.Empty)
            {
                PointF[] pfRectRange = Utilities.GetRectangleFVertex(this.BoundingRect);
                ArrayList alPoint = Utilities.ConvertArray2AL(pfRectRange);
                PointF ptCenter = Utilities.CenterOfRectangle(this.BoundingRect);
                // The view's Graphics is needed only by RotatePoints, and the using block disposes
                // it right away.
                using (Graphics g = theView.GetGraphics())
                {
                    PointsAL = Utilities.RotatePoints(g, alPoint, ptCenter, this.RotateAngle);
                }
                Point location = this.BoundingRect.Location;
                UpdateBorder();
                this.m_rBoundingRect.Location = location;
            }
            else
            {
                // An empty bounding rectangle has no corners to rotate, so the base handles it.
                base.UpdateBorder(theView);
            }
        }

        public override void DrawGraph(IWinForm theView)
        {
            Brush brush;

            // The brush spans the whole bounding rectangle in page coordinates, even when the text
            // is later drawn into a smaller text area.
            Rectangle rect = theView.World2PageRect(this.BoundingRect);

            #region Create Brush

            if (m_GradientModel == GRADIENT_MODEL.HORIZONTAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Horizontal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.VERTICAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Vertical);
            }
            else if (m_GradientModel == GRADIENT_MODEL.BACKWARD_DIAGONAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.BackwardDiagonal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.FORWARD_DIAGONAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.ForwardDiagonal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.ANGLE)
            {
                // Passing false means the angle is applied as given, not scaled to the rectangle's
                // aspect ratio.
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, m_fAngle, false);
            }
            else if (m_GradientModel == GRADIENT_MODEL.CENTER)
            {
                // The path runs through the rectangle's corners; color fades from the begin color
                // at the edges to the end color at CenterPoint.
                PointF[] points = Utilities.ConvertRectangleF2Array(rect);
                brush = (Brush)new PathGradientBrush(points);
                ((PathGradientBrush)brush).SurroundColors = new Color[] { m_cBeginHatchColor };
                ((PathGradientBrush)brush).CenterColor = m_cEndHatchColor;
                // 中心 = 矩形起點 + 矩形長寬 * 比率
                float rate1 = m_sfCenterPercent.Width;
                float rate2 = m_sfCenterPercent.Height;
                // Example: rect at (100, 50), size 200×40, percent (25, 50) gives center (100 +
                // 50, 50 + 20) = (150, 70).
                PointF ptCenter = rect.Location;
                ptCenter.X += rect.Width * (rate1 / 100.0f);
                ptCenter.Y += rect.Height * (rate2 / 100.0f);
                ((PathGradientBrush)brush).CenterPoint = ptCenter;
            }
            else
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Horizontal);
            }

            // Setting the blend
            if (m_nBlend != null)
            {
                // Nine positions at steps of 1/8 from 0 to 1. Each m_nBlend entry i becomes factor
                // i, so 50 becomes 0.5, halfway between begin and end color at that position.
                Blend blend = new Blend(9);
                blend.Positions[0] = 0.0f;
                blend.Positions[1] = (1.0f / 8.0f) * 1;
                blend.Positions[2] = (1.0f / 8.0f) * 2;
                blend.Positions[3] = (1.0f / 8.0f) * 3;
                blend.Positions[4] = (1.0f / 8.0f) * 4;
                blend.Positions[5] = (1.0f / 8.0f) * 5;
                blend.Positions[6] = (1.0f / 8.0f) * 6;
                blend.Positions[7] = (1.0f / 8.0f) * 7;
                blend.Positions[8] = (1.0f / 8.0f) * 8;
                for (int i = 0; i < m_nBlend.Length; i++)
                {
                    blend.Factors[i] = (float)m_nBlend[i] / 100.0f;
                }
                // Only CENTER creates a PathGradientBrush and every other branch creates a
                // LinearGradientBrush, so each cast matches the brush built above.
                if (m_GradientModel != GRADIENT_MODEL.CENTER)
                {
                    ((LinearGradientBrush)brush).Blend = blend;
                }
                else
                {
                    ((PathGradientBrush)brush).Blend = blend;
                }
            }
            #endregion

            // The finally block disposes this Graphics even if drawing throws.
            Graphics g = theView.GetGraphics();

            try
            {
                #region Create Rotated Font String

                // 先决定要顯示的矩形區，並進行調整
                if (m_TextArea != RectangleF.Empty)
                {
                    // With a text area, the target rectangle becomes that area in page
                    // coordinates, widened by 4 pixels.
                    rect = Rectangle.Round(m_TextArea);
                    rect = theView.World2PageRect(rect);
                    rect.Width += 4;
                }

                // 設定選取或選中時的填滿顏色
                if (this.IsSelected || this.IsHighlighted)
                {
                    // Selected or highlighted objects are painted with a fixed Beige-to-DarkCyan
                    // brush over the bounding rectangle instead of their own gradient.
                    brush = new LinearGradientBrush(theView.World2PageRect(this.BoundingRect),
                        Color.Beige, Color.DarkCyan, LinearGradientMode.BackwardDiagonal);
                }

                // 旋轉軸心
                PointF rotateAxis = Utilities.CenterOfRectangle(rect);

                // 指定旋轉角度
                if (m_nRotateAngle != 0)
                {
                    // 3. 把 Origin 的位置調整到要求所在位置

                    rotateAxis.X = (float)(m_sTextSize.Height * Math.Sin((double)m_nRotateAngle * (Math.PI / 180.0)));
                    rotateAxis.Y = 0;
                    // X now holds text height × sin(angle); for example, height 20 at 30° gives
                    // 10. Adding rect.Left and rect.Top puts the axis on the rectangle's top edge,
                    // 10 units right of its left side.
                    rotateAxis.X += rect.Left;
                    rotateAxis.Y += rect.Top;

                    // 4. 指定使用 Matrix 進行 coordinate transformation
                    Matrix rotateMatrix = new Matrix();
                    // Rotate(int) :: 往右倒幾度 (如果 int 為負, 就會往左倒)
                    // int 的值並沒有限制
                    // Origin 就是用轉軸的坐標 (如果未給就會是 0, 0 的點做旋轉)
                    rotateMatrix.RotateAt(m_nRotateAngle, rotateAxis, MatrixOrder.Append);
                    // This transform applies to every later draw on g until ResetTransform below.
                    g.Transform = rotateMatrix;

                    // 5. Draw String 時, 就使用原始坐標做 DrawString 即可 (平常怎麼用, 現在就怎麼用)
                }
                else
                {
                    // Without rotation, the text is anchored at the target rectangle's top-left.
                    rotateAxis = rect.Location;
                }

                StringFormat sf = StringFormat.GenericDefault;

                float scale = theView.GetZoomFactor();
                // The size is scaled by the zoom, so 12 pt at zoom 1.5 draws at 18 pt. Only the
                // name and size are copied, so the new Font gets the regular style.
                Font f = new Font(m_fTextFont.Name, m_fTextFont.Size * scale);
                // 未指定矩形區域顯示文字
                if (m_TextArea == RectangleF.Empty)
                {
                    // Without a text area, text is drawn from a single point and is not wrapped;
                    // with one, DrawString wraps it inside rect.
                    g.DrawString(m_strTextString, f, brush, rotateAxis.X, rotateAxis.Y);
                }
                else if (m_TextArea != RectangleF.Empty)   // 指定矩形區域
                {
                    g.DrawString(m_strTextString, f, brush, rect);
                }
                else if (m_TextArea == RectangleF.Empty)  // 未指定矩形區域顯示文字
                {
                    g.DrawString(m_strTextString, f, brush, rotateAxis, sf);
                }
                else if (m_TextArea != RectangleF.Empty) // 指定矩形區域
                {
                    g.DrawString(m_strTextString,f, brush, rect, sf);
                }
                // The font is disposed and the transform reset before the finally block disposes
                // g.
                f.Dispose();

                g.ResetTransform();

                #endregion
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
        }

        /// <summary>
        /// Same brush construction, but in the caller's world coordinates with no zoom and no
        /// selection highlight. Rotation is always about the bounding rectangle's top-left; an
        /// angle of 0 yields an identity matrix, so text is drawn in place.
        /// </summary>
        public override void DrawGraph(System.Drawing.Graphics g)
        {
            Brush brush;

            Rectangle rect = this.BoundingRect;

            #region Create Brush

            if (m_GradientModel == GRADIENT_MODEL.HORIZONTAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Horizontal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.VERTICAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Vertical);
            }
            else if (m_GradientModel == GRADIENT_MODEL.BACKWARD_DIAGONAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.BackwardDiagonal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.FORWARD_DIAGONAL)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.ForwardDiagonal);
            }
            else if (m_GradientModel == GRADIENT_MODEL.ANGLE)
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, m_fAngle, false);
            }
            else if (m_GradientModel == GRADIENT_MODEL.CENTER)
            {
                PointF[] points = Utilities.ConvertRectangleF2Array(rect);
                brush = (Brush)new PathGradientBrush(points);
                ((PathGradientBrush)brush).SurroundColors = new Color[] { m_cBeginHatchColor };
                ((PathGradientBrush)brush).CenterColor = m_cEndHatchColor;
                // 中心 = 矩形起點 + 矩形長寬 * 比率
                float rate1 = m_sfCenterPercent.Width;
                float rate2 = m_sfCenterPercent.Height;
                PointF ptCenter = rect.Location;
                ptCenter.X += rect.Width * (rate1 / 100.0f);
                ptCenter.Y += rect.Height * (rate2 / 100.0f);
                ((PathGradientBrush)brush).CenterPoint = ptCenter;
            }
            else
            {
                brush = (Brush)new LinearGradientBrush(rect, m_cBeginHatchColor, m_cEndHatchColor, LinearGradientMode.Horizontal);
            }

            // Setting the blend
            if (m_nBlend != null)
            {
                Blend blend = new Blend(9);
                blend.Positions[0] = 0.0f;
                blend.Positions[1] = (1.0f / 8.0f) * 1;
                blend.Positions[2] = (1.0f / 8.0f) * 2;
                blend.Positions[3] = (1.0f / 8.0f) * 3;
                blend.Positions[4] = (1.0f / 8.0f) * 4;
                blend.Positions[5] = (1.0f / 8.0f) * 5;
                blend.Positions[6] = (1.0f / 8.0f) * 6;
                blend.Positions[7] = (1.0f / 8.0f) * 7;
                blend.Positions[8] = (1.0f / 8.0f) * 8;
                for (int i = 0; i < m_nBlend.Length; i++)
                {
                    blend.Factors[i] = (float)m_nBlend[i] / 100.0f;
                }
                if (m_GradientModel != GRADIENT_MODEL.CENTER)
                {
                    ((LinearGradientBrush)brush).Blend = blend;
                }
                else
                {
                    ((PathGradientBrush)brush).Blend = blend;
                }
            }
            #endregion

            // One point serves as both the rotation origin and the text anchor.
            PointF[] pts = new PointF[] { this.BoundingRect.Location };

            #region Create Rotated Font String

            // 先决定要顯示的矩形區，並進行調整
            if (m_TextArea != RectangleF.Empty)
            {
                // The text area is used in world coordinates as is, without the 4-pixel widening
                // used in the view overload.
                rect = Rectangle.Round(m_TextArea);
            }

            // 3. 開啟容器
            GraphicsContainer gC = g.BeginContainer();

            // 5. 指定使用 Matrix 進行 coordinate transformation
            Matrix rotateMatrix = new Matrix();
            // Rotate(int) :: 往右倒幾度 (如果 int 為負, 就會往左倒)
            // int 的值並沒有限制
            // Origin 就是用轉軸的坐標 (如果未給就會是 0, 0 的點做旋轉)
            rotateMatrix.RotateAt(m_nRotateAngle, pts[0], MatrixOrder.Append);
            g.Transform = rotateMatrix;

            // 6. Draw String 時, 就使用原始坐標做 DrawString 即可 (平常怎麼用, 現在就怎麼用)

            StringFormat sf = StringFormat.GenericDefault;

            // Fixed at 1 because this Graphics is drawn on in world units, without the view's
            // zoom.
            float scale = 1.0f;
            Font f = new Font(m_fTextFont.Name, m_fTextFont.Size * scale);
            // 未指定矩形區域顯示文字
            if (m_TextArea == RectangleF.Empty)
            {
                g.DrawString(m_strTextString, f, brush, pts[0].X, pts[0].Y);
            }
            else if (m_TextArea != RectangleF.Empty)   // 指定矩形區域
            {
                g.DrawString(m_strTextString, f, brush, rect);
            }
            else if (m_TextArea == RectangleF.Empty)  // 未指定矩形區域顯示文字
            {
                g.DrawString(m_strTextString, f, brush, pts[0], sf);
            }
            else if (m_TextArea != RectangleF.Empty) // 指定矩形區域
            {
                g.DrawString(m_strTextString, f, brush, rect, sf);
            }
            f.Dispose();
            // 7. 回到原始 graphics 狀態
            g.ResetTransform();

            g.EndContainer(gC);

            #endregion
        }

        /// <summary>
        /// Applies only the keys present, after the base class has taken its own. Stored values
        /// must be boxed as exactly the cast types; HATCH_ANGLE, for example, must be a float.
        /// </summary>
        public override void MatchingObject(Hashtable ht)
        {
            // 比對兩個 Hashtable 裏的 Object, 把不同的更新成測試組 ObjectData 裏新的規則
            base.MatchingObject(ht);

            if (ht.Contains("GRADIENT_BEGIN_COLOR"))
            {
                this.m_cBeginHatchColor = (Color)ht["GRADIENT_BEGIN_COLOR"];
            }
            if (ht.Contains("GRADIENT_END_COLOR"))
            {
                this.m_cEndHatchColor = (Color)ht["GRADIENT_END_COLOR"];
            }
            if (ht.Contains("GRADIENT_MODEL"))
            {
                this.m_GradientModel = (GRADIENT_MODEL)ht["GRADIENT_MODEL"];
                // HATCH_ANGLE is read only when GRADIENT_MODEL is present in the same table and
                // equals ANGLE.
                if (m_GradientModel == GRADIENT_MODEL.ANGLE)
                {
                    if (ht.Contains("HATCH_ANGLE"))
                    {
                        m_fAngle = (float)ht["HATCH_ANGLE"];
                    }
                }
                else if (m_GradientModel == GRADIENT_MODEL.CENTER)
                {
                    // CENTER_PERCENT is read whenever the model is CENTER, without a Contains
                    // check.
                    this.m_sfCenterPercent = (SizeF)ht["CENTER_PERCENT"];
                }
            }
            if (ht.Contains("BLEND"))
            {
                m_nBlend = (int[])ht["BLEND"];
            }
            if (ht.Contains("TEXT_RENDERING_HINT"))
            {
                this.m_TextRenderingHint = (TextRenderingHint)ht["TEXT_RENDERING_HINT"];
            }
            // EditObject relies on this key to pass in the rectangle it recomputed from the
            // TEXT_POINT position.
            if (ht.Contains("BOUNDING_RECT"))
            {
                this.BoundingRect = (Rectangle)ht["BOUNDING_RECT"];
            }
        }

        /// <summary>
        /// Packs the current settings into a Hashtable for the gradient text dialog. On OK it
        /// measures the edited text, rebuilds the bounding rectangle, applies everything through
        /// MatchingObject, then refreshes and redraws. On any other result nothing changes.
        /// </summary>
        public override void EditObject(IWinForm theView)
        {
            // 先建立 ObjectData
            Hashtable htParameter = new Hashtable();
            htParameter["TEXT"] = this.m_strTextString;
            htParameter["TEXT_FONT"] = this.m_fTextFont;
            htParameter["TEXT_COLOR"] = this.m_cTextColor;
            htParameter["GRADIENT_BEGIN_COLOR"] = this.m_cBeginHatchColor;
            htParameter["GRADIENT_END_COLOR"] = this.m_cEndHatchColor;
            htParameter["GRADIENT_MODEL"] = this.m_GradientModel;
            htParameter["HATCH_ANGLE"] = this.m_fAngle;
            htParameter["CENTER_PERCENT"] = this.m_sfCenterPercent;
            if (m_nBlend != null)
                htParameter["BLEND"] = this.m_nBlend;
            htParameter["TEXT_RENDERING_HINT"] = this.m_TextRenderingHint;

            // 呼叫設定物件視窗
            Gradient.DlgGradientText.GetData = htParameter;
            // The dialog exchanges data through the static GetData property, which is set before
            // the dialog is built and read back after it closes.
            Gradient.DlgGradientText dlg = new Gradient.DlgGradientText(m_ptInsertPoint);
            DialogResult dlgResult = dlg.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                // 取回物件編輯視窗內的異動, 並進行設定重建
                htParameter = Gradient.DlgGradientText.GetData;

                #region 測試
                // 測試取出的字串長度 
                string text = (string)htParameter["TEXT"];
                Font font = (Font)htParameter["TEXT_FONT"];
                Graphics g = theView.GetGraphics();
                // Measured with the view's Graphics at the font's own size, not scaled by zoom.
                SizeF textSize = g.MeasureString(text, font);
                htParameter["TEXT_SIZE"] = textSize;
                g.Dispose();
                
                // With TEXT_POINT, the page position and measured size become a world rectangle
                // passed on through BOUNDING_RECT.
                if (htParameter.Contains("TEXT_POINT")) // for DB
                    {
                        // 將錨點等的文本位置設定轉換成邊框等所用的 Rectangle
                        PointF location = (PointF)htParameter["TEXT_POINT"];
                        htParameter["BOUNDING_RECT"] = ((CGarveLinView)theView).Page2WorldRect(new Rectangle(Point.Round(location), Size.Round(textSize)));
                    }
                    else // for UI
                    {
                        // 重新計算邊框等所需的 Rectangle
                        Rectangle rect = this.BoundingRect;
                        // Otherwise the location is kept and the size is rounded from the
                        // measurement, so 83.6×18.4 becomes 84×18.
                        rect.Width = (int)Math.Round(textSize.Width);
                        rect.Height = (int)Math.Round(textSize.Height);
                        this.BoundingRect = rect;
                    }

                // These casts need theView to be a CGarveLinView.
                this.MatchingObject(htParameter);
                RefreshObj((CGarveLinView)theView);
                DrawGraph((IWinForm)theView);
                #endregion
            }
        }
    }
}
