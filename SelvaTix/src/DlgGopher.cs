/*
 * A borderless form whose only content is a text box, used as a small editor that callers place
 * and show at a point or a rectangle and later hide again. SetValue loads a number or a string
 * into the box, and GetValue reads back whatever was typed. Showing a string also shows a
 * DlgTextToolbar just above the form. OnVisibleChanged hides that toolbar again whenever the form
 * itself is hidden.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelvaTix
{
    public class DlgGopher : System.Windows.Forms.Form
    {
        public TextBox textBox;

        public object obj;

        /// <summary>
        /// Toolbar bound to the text box. It is built in the constructor, rebuilt by
        /// SetValue(string) if it has been disposed, and disposed together with this form.
        /// </summary>
        private DlgTextToolbar dlg;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;


        // Size to use once we activate the control
        private Size size = new System.Drawing.Size(70, 20);



        public DlgGopher()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            dlg = new DlgTextToolbar(this,textBox);
        }



        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
            if (dlg != null)
                dlg.Dispose();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.AutoSize = false;
            this.textBox.BackColor = System.Drawing.Color.Gainsboro;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(115, 26);
            this.textBox.TabIndex = 0;
            this.textBox.TabStop = false;
            this.textBox.Text = "";
            this.textBox.WordWrap = false;
            // 
            // DlgGopher
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(115, 26);
            this.ControlBox = false;
            this.Controls.Add(this.textBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGopher";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }
        #endregion
        public void SetValue(float fValue)
        {
            // Numbers are edited single-line, and the float is turned into text with the current
            // culture's formatting.
            textBox.Text = "" + fValue;
            textBox.Multiline = false;
        }
        public void SetValue(string str)
        {
            textBox.Text = str;
            textBox.Multiline = true;
            Rectangle rectg = Bounds;
            // If the user closed the toolbar, a new one is built around the same text box so it
            // can be shown again.
            if (dlg.IsDisposed)
                dlg = new DlgTextToolbar(this, textBox);
            Point pt = rectg.Location;
            // Moves the toolbar up by its own height so its bottom edge meets the form's top edge.
            // For a form at (100, 200) and a toolbar 30 pixels high, the toolbar goes to (100,
            // 170).
            pt.Y = pt.Y - dlg.Bounds.Height;
            dlg.Location = pt;
            dlg.Show();
        }
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The text toolbar shown by SetValue(string) hides with the box.
            if (!Visible && dlg != null && !dlg.IsDisposed)
                dlg.Hide();
        }
        public string GetValue()
        {
            return textBox.Text;
        }

        /// <summary>
        /// Displays the control.
        /// </summary>
        public void Active()
        {
            // Restores the default 70 by 20 client size, so any size left over from an earlier
            // Active(Rectangle) call is undone.
            ClientSize = size;
            textBox.Multiline = false;
            Show();
        }
        public void Active(PointF pt)
        {
            // The shared empty-point value means there is no position, so the form stays hidden.
            if (pt == Utilities.EmptyPoint)
                return;
            Rectangle rect = Bounds;
            // Rounds the float point to the nearest pixel; only the position comes from the
            // caller, and the size is the default 70 by 20.
            rect.Location = Point.Round(pt);
            rect.Height = size.Height;
            rect.Width = size.Width;
            Bounds = rect;
            textBox.Multiline = true;
            Show();
        }
        public void Active(Rectangle rect)
        {
            // An empty rectangle keeps the current bounds and line mode, but the form is still
            // shown.
            if (rect != Rectangle.Empty)
            {
                Bounds = rect;
                textBox.Multiline = true;
            }
            Show();
        }
        /// <summary>
        /// Hides the control.
        /// </summary>
        public void Deactive()
        {
            this.Hide();
            // Switches back to single-line mode so the next SetValue(float) or Active() starts
            // from the same state.
            textBox.Multiline = false;
        }
    }
}
