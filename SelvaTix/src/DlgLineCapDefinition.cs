/*
 * A dialog for choosing the cap drawn at each end of a line, with a live preview. On load, both
 * drop-down lists are filled with every LineCap name, and the last confirmed choice is
 * preselected. Without a stored choice, the defaults are ArrowAnchor at the start and Flat at the
 * end. Each change of selection redraws a thick sample line whose pen has its caps set by
 * Dimension.GetStandardLineCap. OK and Drawing both store the two choices in a static table, which
 * other code reads through GetData. Drawing closes the dialog with DialogResult.Yes instead of OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SelvaTix
{
    /// <summary>
    /// DlgLineCapDefinition 的摘要说明。
    /// </summary>
    public class DlgLineCapDefinition : System.Windows.Forms.Form
    {

        /// <summary>
        /// Static, so the last confirmed caps survive from one dialog instance to the next. The
        /// keys are "BEGIN_CAP" and "END_CAP", and each value is a boxed LineCap.
        /// </summary>
        private static Hashtable HT = new Hashtable();

        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnHelp;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ComboBox cbxBeginCap;
        private System.Windows.Forms.Label lblBeginCap;
        private System.Windows.Forms.Label lblEndCap;
        private System.Windows.Forms.ComboBox cbxEndCap;
        private System.Windows.Forms.Button BtnDrawCapLine;


        public DlgLineCapDefinition()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Both lists are still empty at this point, so the sample line is drawn without caps.
            DrawPreview();
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.BtnDrawCapLine = new System.Windows.Forms.Button();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cbxBeginCap = new System.Windows.Forms.ComboBox();
            this.lblBeginCap = new System.Windows.Forms.Label();
            this.lblEndCap = new System.Windows.Forms.Label();
            this.cbxEndCap = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOK.Location = new System.Drawing.Point(328, 64);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 3;
            this.BtnOK.Text = "&OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(408, 64);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 4;
            this.BtnCancel.Text = "&Cancel";
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(488, 64);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(75, 23);
            this.BtnHelp.TabIndex = 5;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // BtnDrawCapLine
            // 
            this.BtnDrawCapLine.AccessibleDescription = "Select object to make hatch";
            this.BtnDrawCapLine.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnDrawCapLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnDrawCapLine.Location = new System.Drawing.Point(8, 64);
            this.BtnDrawCapLine.Name = "BtnDrawCapLine";
            this.BtnDrawCapLine.Size = new System.Drawing.Size(88, 23);
            this.BtnDrawCapLine.TabIndex = 2;
            this.BtnDrawCapLine.Text = "Drawing";
            this.BtnDrawCapLine.Click += new System.EventHandler(this.BtnDrawCapLine_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Location = new System.Drawing.Point(8, 5);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(296, 51);
            this.panelPreview.TabIndex = 10;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            // 
            // cbxBeginCap
            // 
            this.cbxBeginCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBeginCap.Location = new System.Drawing.Point(312, 32);
            this.cbxBeginCap.Name = "cbxBeginCap";
            this.cbxBeginCap.Size = new System.Drawing.Size(121, 21);
            this.cbxBeginCap.TabIndex = 0;
            this.cbxBeginCap.SelectedIndexChanged += new System.EventHandler(this.cbxBeginCap_SelectedIndexChanged);
            // 
            // lblBeginCap
            // 
            this.lblBeginCap.Location = new System.Drawing.Point(312, 8);
            this.lblBeginCap.Name = "lblBeginCap";
            this.lblBeginCap.Size = new System.Drawing.Size(100, 16);
            this.lblBeginCap.TabIndex = 12;
            this.lblBeginCap.Text = "Begin Cap:";
            // 
            // lblEndCap
            // 
            this.lblEndCap.Location = new System.Drawing.Point(440, 8);
            this.lblEndCap.Name = "lblEndCap";
            this.lblEndCap.Size = new System.Drawing.Size(100, 16);
            this.lblEndCap.TabIndex = 14;
            this.lblEndCap.Text = "End Cap:";
            // 
            // cbxEndCap
            // 
            this.cbxEndCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEndCap.Location = new System.Drawing.Point(440, 32);
            this.cbxEndCap.Name = "cbxEndCap";
            this.cbxEndCap.Size = new System.Drawing.Size(121, 21);
            this.cbxEndCap.TabIndex = 1;
            this.cbxEndCap.SelectedIndexChanged += new System.EventHandler(this.cbxEndCap_SelectedIndexChanged);
            // 
            // DlgLineCapDefinition
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(570, 96);
            this.Controls.Add(this.lblEndCap);
            this.Controls.Add(this.cbxEndCap);
            this.Controls.Add(this.lblBeginCap);
            this.Controls.Add(this.cbxBeginCap);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.BtnDrawCapLine);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.Name = "DlgLineCapDefinition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Line Cap Definition";
            this.Load += new System.EventHandler(this.DlgHatchTypeSelection_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private void DlgHatchTypeSelection_Load(object sender, System.EventArgs e)
        {
            string[] lineCaps = Enum.GetNames(typeof(LineCap));
            string cap1,capB="ArrowAnchor",capE="Flat";
            // Stored values override the defaults, and each key is checked on its own.
            if (HT.Count > 0)
            {
                if (HT.Contains("BEGIN_CAP"))
                    capB = Enum.GetName(typeof(LineCap), (LineCap)HT["BEGIN_CAP"]);
                if (HT.Contains("END_CAP"))
                    capE = Enum.GetName(typeof(LineCap), (LineCap)HT["END_CAP"]);
            }
            for (int i = 0; i < lineCaps.Length; i++)
            {
                cap1 = lineCaps[i];
                cbxBeginCap.Items.Add(cap1);
                cbxEndCap.Items.Add(cap1);
                // Selects the matching entry as soon as it is added; setting SelectedIndex fires
                // the change handler, which redraws the preview.
                if (cap1.Equals(capB))
                    cbxBeginCap.SelectedIndex = cbxBeginCap.Items.Count - 1;
                if (cap1.Equals(capE))
                    cbxEndCap.SelectedIndex = cbxEndCap.Items.Count - 1;
            }

        }

        private void DrawPreview()
        {
            Rectangle rect = panelPreview.ClientRectangle;
            rect.Inflate(-40, -10);
            using (Graphics g = panelPreview.CreateGraphics())
            {
                Pen pen = new Pen(Color.Black, 9f);
                // Caps are applied only when both lists have a selection; otherwise a plain
                // 9-pixel black line is drawn.
                if (cbxBeginCap.Text.Length > 0 && cbxEndCap.Text.Length > 0)
                {
                    Dimension dm = new Dimension();
                    LineCap lCap1 = (LineCap)System.Enum.Parse(typeof(LineCap), cbxBeginCap.Text);
                    LineCap lCap2 = (LineCap)System.Enum.Parse(typeof(LineCap), cbxEndCap.Text);
                    // The pen is passed by reference, and the pen it leaves behind is the one
                    // drawn and then disposed.
                    dm.GetStandardLineCap(ref pen, lCap1, lCap2, Point.Empty, Point.Empty, true, true, false, false);
                }
                Point sP = new Point(rect.X, (rect.Bottom + rect.Top) / 2);
                Point eP = new Point(rect.Right, (rect.Bottom + rect.Top) / 2);
                g.DrawLine(pen, sP, eP);
                pen.Dispose();
            }
        }

        private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawPreview();
        }

        private void cbxBeginCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Invalidate followed by Update repaints the panel at once, which clears the old line;
            // the direct call then draws the new caps.
            panelPreview.Invalidate();
            panelPreview.Update();
            DrawPreview();
        }

        private void cbxEndCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            panelPreview.Invalidate();
            panelPreview.Update();
            DrawPreview();
        }

        private void BtnOK_Click(object sender, System.EventArgs e)
        {
            SetData();
        }

        private void BtnDrawCapLine_Click(object sender, System.EventArgs e)
        {
            SetData();
        }

        private void SetData()
        {
            // Clearing first ensures the table holds exactly the two current keys.
            HT.Clear();
            HT["BEGIN_CAP"] = (LineCap)System.Enum.Parse(typeof(LineCap), cbxBeginCap.Text);
            HT["END_CAP"] = (LineCap)System.Enum.Parse(typeof(LineCap), cbxEndCap.Text);
        }


        /// <summary>
        /// Returns the live shared table rather than a copy, so its contents change with every
        /// later confirmation. It stays empty until OK or Drawing has been clicked in some
        /// instance.
        /// </summary>
        public static Hashtable GetData()
        {
            return HT;
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help file's keyword index at this dialog's entry.
            Help.ShowHelp(this, "Help\\SelvaTix.chm", HelpNavigator.KeywordIndex, "Dialogbox Line Cap Definition");
        }

    }
}
