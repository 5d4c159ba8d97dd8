/*
 * Shows a print-settings dialog (scale mode, selected-only flag, print message, base point) and
 * draws a thumbnail of the active document's graphs in a preview panel. Settings outlive each
 * instance in a static Hashtable: closing the form writes the control values, and the next
 * constructor reads them back through SetData. The preview passes the dialog itself to each
 * graph's DrawGraph, and the IWinForm members give that drawing a panel Graphics and a mapping
 * that fits the active view's bounds into the panel. Each action button closes the dialog with its
 * own DialogResult (OK, Yes, Retry, Abort, Ignore, Cancel), so the caller can tell which action
 * the user chose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace SelvaTix
{
    public class DlgPrint : System.Windows.Forms.Form,IWinForm
    {
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnPrintPreview;
        private System.Windows.Forms.Button BtnPickObject;
        private System.Windows.Forms.Button BtnPickPoint;
        private System.Windows.Forms.Label      labelX;
        private System.Windows.Forms.Label      labelY;
        private System.Windows.Forms.GroupBox groupBoxBasePoint;
        private System.Windows.Forms.GroupBox groupBoxObjects;
        private System.Windows.Forms.Button BtnQuickSelect;
        private NumBoxLib.NumBox textBoxX;
        private NumBoxLib.NumBox textBoxY;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbDefinedScale;
        private System.Windows.Forms.CheckBox chbSelectedOnly;
        private System.Windows.Forms.RadioButton rbFitPaper;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPrintMessage;
        private System.Windows.Forms.Label label2;
          private const int TOLERANT = 4;
          /// <summary>
          /// Source of the graphs drawn in the preview panel.
          /// </summary>
          private CGarveLinDoc m_ActiveDoc;

        #region Help
        private System.Windows.Forms.Button BtnHelp;
        #endregion
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Dialog State
        /// <summary>
        /// Shared by every instance of the dialog; holds the keys IS_FIT_PAPER, IS_SELECTED_ONLY,
        /// PRINT_MESSAGE, BASE_POINT_X and BASE_POINT_Y.
        /// </summary>
        private static Hashtable htData = new Hashtable();
        #endregion

        public DlgPrint(CGarveLinDoc activeDoc , PointF pt)
        {
            InitializeComponent();
            
            m_ActiveDoc = activeDoc;
            // Runs after InitializeComponent so restored values replace the designer defaults; the
            // CheckedChanged handlers are already attached, so restored check states also update
            // which controls are enabled.
            SetData();
              // A caller point other than Utilities.EmptyPointF overrides the restored base point.
              if (pt !=Utilities.EmptyPointF)
              {
                  this.textBoxX.Text =pt.X.ToString();
                  this.textBoxY.Text =pt.Y.ToString();
              }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnPickObject = new System.Windows.Forms.Button();
            this.BtnPickPoint = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnPrintPreview = new System.Windows.Forms.Button();
            this.labelX = new System.Windows.Forms.Label();
            this.textBoxX = new NumBoxLib.NumBox();
            this.textBoxY = new NumBoxLib.NumBox();
            this.labelY = new System.Windows.Forms.Label();
            this.groupBoxBasePoint = new System.Windows.Forms.GroupBox();
            this.rbDefinedScale = new System.Windows.Forms.RadioButton();
            this.rbFitPaper = new System.Windows.Forms.RadioButton();
            this.groupBoxObjects = new System.Windows.Forms.GroupBox();
            this.chbSelectedOnly = new System.Windows.Forms.CheckBox();
            this.BtnQuickSelect = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPrintMessage = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.groupBoxBasePoint.SuspendLayout();
            this.groupBoxObjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnPickObject
            // 
            this.BtnPickObject.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.BtnPickObject.Enabled = false;
            this.BtnPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnPickObject.Location = new System.Drawing.Point(8, 27);
            this.BtnPickObject.Name = "BtnPickObject";
            this.BtnPickObject.Size = new System.Drawing.Size(88, 23);
            this.BtnPickObject.TabIndex = 6;
            this.BtnPickObject.Text = "&Pick Object >";
            // 
            // BtnPickPoint
            // 
            this.BtnPickPoint.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BtnPickPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnPickPoint.Location = new System.Drawing.Point(56, 54);
            this.BtnPickPoint.Name = "BtnPickPoint";
            this.BtnPickPoint.Size = new System.Drawing.Size(88, 23);
            this.BtnPickPoint.TabIndex = 4;
            this.BtnPickPoint.Text = "&Pick Point >";
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(237, 212);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(80, 23);
            this.BtnCancel.TabIndex = 11;
            this.BtnCancel.Text = "&Cancel";
            // 
            // BtnPrintPreview
            // 
            this.BtnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnPrintPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnPrintPreview.Location = new System.Drawing.Point(8, 212);
            this.BtnPrintPreview.Name = "BtnPrintPreview";
            this.BtnPrintPreview.Size = new System.Drawing.Size(98, 23);
            this.BtnPrintPreview.TabIndex = 9;
            this.BtnPrintPreview.Text = "Print Previe&w...";
            // 
            // labelX
            // 
            this.labelX.Location = new System.Drawing.Point(16, 41);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(16, 16);
            this.labelX.TabIndex = 4;
            this.labelX.Text = "X:";
            // 
            // textBoxX
            // 
            this.textBoxX.Location = new System.Drawing.Point(32, 39);
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Size = new System.Drawing.Size(72, 20);
            this.textBoxX.TabIndex = 2;
            this.textBoxX.Text = "0";
            // 
            // textBoxY
            // 
            this.textBoxY.Location = new System.Drawing.Point(136, 39);
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Size = new System.Drawing.Size(72, 20);
            this.textBoxY.TabIndex = 3;
            this.textBoxY.Text = "0";
            // 
            // labelY
            // 
            this.labelY.Location = new System.Drawing.Point(120, 41);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(16, 16);
            this.labelY.TabIndex = 6;
            this.labelY.Text = "Y:";
            // 
            // groupBoxBasePoint
            // 
            this.groupBoxBasePoint.Controls.Add(this.rbDefinedScale);
            this.groupBoxBasePoint.Controls.Add(this.BtnPickPoint);
            this.groupBoxBasePoint.Controls.Add(this.rbFitPaper);
            this.groupBoxBasePoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxBasePoint.Location = new System.Drawing.Point(8, 12);
            this.groupBoxBasePoint.Name = "groupBoxBasePoint";
            this.groupBoxBasePoint.Size = new System.Drawing.Size(208, 86);
            this.groupBoxBasePoint.TabIndex = 3;
            this.groupBoxBasePoint.TabStop = false;
            // 
            // rbDefinedScale
            // 
            this.rbDefinedScale.AutoSize = true;
            this.rbDefinedScale.Checked = true;
            this.rbDefinedScale.Location = new System.Drawing.Point(10, -2);
            this.rbDefinedScale.Name = "rbDefinedScale";
            this.rbDefinedScale.Size = new System.Drawing.Size(92, 17);
            this.rbDefinedScale.TabIndex = 0;
            this.rbDefinedScale.TabStop = true;
            this.rbDefinedScale.Text = "Defined Scale";
            this.rbDefinedScale.UseVisualStyleBackColor = true;
            this.rbDefinedScale.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbFitPaper
            // 
            this.rbFitPaper.AutoSize = true;
            this.rbFitPaper.Location = new System.Drawing.Point(104, -2);
            this.rbFitPaper.Name = "rbFitPaper";
            this.rbFitPaper.Size = new System.Drawing.Size(67, 17);
            this.rbFitPaper.TabIndex = 1;
            this.rbFitPaper.Text = "Fit Paper";
            this.rbFitPaper.UseVisualStyleBackColor = true;
            this.rbFitPaper.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // groupBoxObjects
            // 
            this.groupBoxObjects.Controls.Add(this.chbSelectedOnly);
            this.groupBoxObjects.Controls.Add(this.BtnQuickSelect);
            this.groupBoxObjects.Controls.Add(this.BtnPickObject);
            this.groupBoxObjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxObjects.Location = new System.Drawing.Point(8, 108);
            this.groupBoxObjects.Name = "groupBoxObjects";
            this.groupBoxObjects.Size = new System.Drawing.Size(208, 62);
            this.groupBoxObjects.TabIndex = 9;
            this.groupBoxObjects.TabStop = false;
            // 
            // chbSelectedOnly
            // 
            this.chbSelectedOnly.AutoSize = true;
            this.chbSelectedOnly.Location = new System.Drawing.Point(11, -1);
            this.chbSelectedOnly.Name = "chbSelectedOnly";
            this.chbSelectedOnly.Size = new System.Drawing.Size(155, 17);
            this.chbSelectedOnly.TabIndex = 5;
            this.chbSelectedOnly.Text = "Print Selected Objects Only";
            this.chbSelectedOnly.UseVisualStyleBackColor = true;
            this.chbSelectedOnly.CheckedChanged += new System.EventHandler(this.chbSelectedOnly_CheckedChanged);
            // 
            // BtnQuickSelect
            // 
            this.BtnQuickSelect.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.BtnQuickSelect.Enabled = false;
            this.BtnQuickSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnQuickSelect.Location = new System.Drawing.Point(112, 27);
            this.BtnQuickSelect.Name = "BtnQuickSelect";
            this.BtnQuickSelect.Size = new System.Drawing.Size(88, 23);
            this.BtnQuickSelect.TabIndex = 7;
            this.BtnQuickSelect.Text = "&Quick Select >";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(151, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "&Print";
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Location = new System.Drawing.Point(228, 26);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(176, 176);
            this.panelPreview.TabIndex = 22;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 16);
            this.label1.TabIndex = 23;
            this.label1.Text = "Print Message:";
            // 
            // tbPrintMessage
            // 
            this.tbPrintMessage.Location = new System.Drawing.Point(84, 182);
            this.tbPrintMessage.Name = "tbPrintMessage";
            this.tbPrintMessage.Size = new System.Drawing.Size(132, 20);
            this.tbPrintMessage.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(225, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
            this.label2.TabIndex = 25;
            this.label2.Text = "Selections:";
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(324, 212);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(80, 23);
            this.BtnHelp.TabIndex = 12;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // DlgPrint
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(416, 244);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbPrintMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.groupBoxObjects);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnPrintPreview);
            this.Controls.Add(this.groupBoxBasePoint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Definition";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgPrint_FormClosed);
            this.groupBoxBasePoint.ResumeLayout(false);
            this.groupBoxBasePoint.PerformLayout();
            this.groupBoxObjects.ResumeLayout(false);
            this.groupBoxObjects.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawPreview();
        }

        /// <summary>
        /// Runs on every Paint of the panel and draws the graphs in GraphsAL order, each one
        /// drawing against this dialog as its target.
        /// </summary>
        private void DrawPreview() 
        {
            int nGraphs = m_ActiveDoc.GraphsAL.Count;
            int i;
            
            CGraph graph;
            for (i=0; i< nGraphs; i++)
                        {
                    graph = (CGraph)m_ActiveDoc.GraphsAL[i];
                    graph.DrawGraph(this);
            }
        }
        private void DlgPrint_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Cleared first because Hashtable.Add throws on a key that is already present.
            htData.Clear();
            try
            {
                htData.Add("IS_FIT_PAPER", this.rbFitPaper.Checked);
                htData.Add("IS_SELECTED_ONLY", this.chbSelectedOnly.Checked);
                htData.Add("PRINT_MESSAGE", this.tbPrintMessage.Text);
                htData.Add("BASE_POINT_X", this.textBoxX.Text);
                htData.Add("BASE_POINT_Y", this.textBoxY.Text);
            }
            catch(Exception er)
            {
                htData.Add("BASE_POINT_X", "0.0");
                htData.Add("BASE_POINT_Y", "0.0");
                er.ToString();
            }
        }

        #region Private Method

        /// <summary>
        /// Applies only keys that are present, so the first dialog shown keeps the designer
        /// defaults; the casts expect the types written in DlgPrint_FormClosed.
        /// </summary>
        private void SetData()
        {
            if (htData.Contains("IS_FIT_PAPER"))
                this.rbFitPaper.Checked = (bool)htData["IS_FIT_PAPER"];

            if (htData.Contains("IS_SELECTED_ONLY"))
                this.chbSelectedOnly.Checked = (bool)htData["IS_SELECTED_ONLY"];

            if (htData.Contains("PRINT_MESSAGE"))
                this.tbPrintMessage.Text = (string)htData["PRINT_MESSAGE"];

            if (htData.Contains("BASE_POINT_X"))
                this.textBoxX.Text = (string)htData["BASE_POINT_X"];

            if (htData.Contains("BASE_POINT_Y"))
                this.textBoxY.Text = (string)htData["BASE_POINT_Y"];

        }
        /// <summary>
        /// The object-picking buttons are usable only while printing is limited to selected
        /// objects.
        /// </summary>
        private void chbSelectedOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            bool isSelected = this.chbSelectedOnly.Checked;
            this.BtnPickObject.Enabled = isSelected;
            this.BtnQuickSelect.Enabled = isSelected;
        }
        

        /// <summary>
        /// Both radio buttons share this handler; the base point fields and Pick Point are enabled
        /// only for Defined Scale.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            bool isFlag = this.rbDefinedScale.Checked;
            this.textBoxX.Enabled = isFlag;
            this.textBoxY.Enabled = isFlag;
            this.BtnPickPoint.Enabled = isFlag;
        }

        # endregion

        #region IWinForm Member
        /// <summary>
        /// Returns the shared table itself, so the caller sees the values stored when the last
        /// dialog closed.
        /// </summary>
        public static Hashtable GetData()
        {
            return htData;
        }

        /// <summary>
        /// Each call creates a new Graphics for the panel, which the caller then owns.
        /// </summary>
        public Graphics GetGraphics()
        {
            return this.panelPreview.CreateGraphics();
        }
        public Point World2PagePoint(Point point)
        {
            return new Point();
        }

        void IWinForm.World2PagePoint(ref Point[] points)
        {
        }

        /// <summary>
        /// Scales the active view's bounds so that the larger side of the view's bounds matches the
        /// larger side of the inset panel, and centres the result. Example: an inset of
        /// (5,5,160,160) and bounds (0,0,400,200) give s = 0.4, deltaW = -5 and deltaH = -45, so
        /// (400,200) maps to (165,125).
        /// </summary>
        public void World2PagePointF(ref PointF[] points)
        {
            CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
            RectangleF rtDoc = (RectangleF)activeView.Bounds;
            Rectangle rtView = this.panelPreview.ClientRectangle;
            // Leaves a margin inside the panel; GetZoomFactor repeats the same inset and must stay
            // in step with it.
            rtView.Height -= 12;
            rtView.Width -= 12;
            rtView.X += 5;
            rtView.Y += 5;

            float s = Math.Max(rtView.Width, rtView.Height) / (float)Math.Max(rtDoc.Width, rtDoc.Height);
            RectangleF rt = rtDoc;
            rt.X = rtView.X;
            rt.Y = rtView.Y;
            rt.Width *= s;
            rt.Height *= s;
            float deltaW = (rt.Width - rtView.Width) / 2.0F;
            float deltaH = (rt.Height - rtView.Height) / 2.0F;
            deltaW -= rtView.X;
            deltaH -= rtView.Y;

            for (int i = 0; i < points.Length; i++)
            {
                // Points are changed in place through the array.
                points[i].X = (float)((points[i].X - rtDoc.X) * s) - deltaW;
                points[i].Y = (float)((points[i].Y - rtDoc.Y) * s) - deltaH;
            }
        }

        /// <summary>
        /// Maps all four corners, then builds the result from corner 0 plus the absolute spans to
        /// corners 1 and 3, truncating each value to int.
        /// </summary>
        public Rectangle World2PageRect(Rectangle rect)
        {
            PointF pt1 = (PointF)rect.Location;
            PointF pt2 = (PointF)rect.Location;
            PointF pt3 = (PointF)rect.Location;
            PointF pt4 = (PointF)rect.Location;
            pt2.X += rect.Width;
            pt3.X += rect.Width;
            pt3.Y += rect.Height;
            pt4.Y += rect.Height;

            PointF[] points = new PointF[4] { pt1, pt2, pt3, pt4 };
            this.World2PagePointF(ref points);

            return new Rectangle((int)points[0].X, (int)points[0].Y, (int)Math.Abs(points[1].X - points[0].X), (int)Math.Abs(points[3].Y - points[0].Y));
        }

        /// <summary>
        /// Returns world units per panel pixel, the inverse of the scale used in World2PagePointF;
        /// in that example it is 1 / 0.4 = 2.5.
        /// </summary>
        public float GetZoomFactor()
        {
            CGarveLinView activeView = MainForm.m_MainFoorm.GetActiveView();
            RectangleF rtDoc = (RectangleF)activeView.Bounds;
            Rectangle rtView = this.panelPreview.ClientRectangle;
            rtView.Height -= 12;
            rtView.Width -= 12;
            rtView.X += 5;
            rtView.Y += 5;
            float s = Math.Max(rtView.Width, rtView.Height) / (float)Math.Max(rtDoc.Width, rtDoc.Height);

            return 1.0F / s;
        }
        #endregion
        #region Help
        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the compiled help file at this path relative to the working directory and
            // looks up the keyword in its index.
            Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Print");
        }

        #endregion

    }
}
