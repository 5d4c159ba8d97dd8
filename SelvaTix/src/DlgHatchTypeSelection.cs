/*
 * Lets the user pick a fill pattern from four tabs. The tabs offer named line patterns (shown as
 * stock icons or redrawn in code at a chosen scale and colour), standard GDI+ hatch styles with
 * fore and back colours, one plain colour, and image files copied into a shared folder. Every
 * control change calls _DrawPreview, which sets the preview panel's background image or colour; on
 * the hatch-style tab it leaves the panel to its Paint handler, which fills it with a HatchBrush.
 * The static CreateModifiedImage does the pattern drawing: it sizes a bitmap from a rectangle and
 * a scale, then draws lines, dashes and shapes chosen by the pattern name. Settings live in a
 * static Hashtable shared across instances: a constructor may merge caller values into it, Load
 * applies it through DoPersistance, OK and Create Hatch rewrite it through SetData, and callers
 * read it with GetData. Add-on images are kept in parallel lists that share one index with the
 * add-on list view items.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Wildgrape.Aqua.Controls;

namespace SelvaTix
{
    /// <summary>
    /// Summary description for DlgHatchTypeSelection.
    /// </summary>
	public class DlgHatchTypeSelection : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tabSystemHatch;
		private System.Windows.Forms.TabPage tabAddOnHatch;
		private System.Windows.Forms.Button BtnAddHatch;
		private System.Windows.Forms.Button BtnDeleteHatch;
		/// <summary>
		/// Each item's ImageIndex points into imageListAddOn. After a deletion an item's position
		/// and its ImageIndex no longer match, so code reads an add-on image through ImageIndex.
		/// </summary>
		private System.Windows.Forms.ListView listViewAddonHatch;
		private System.Windows.Forms.Button BtnPureColor;
		/// <summary>
		/// One ColorDialog serves all four colour pickers, so each one opens showing the colour
		/// last chosen in any of them.
		/// </summary>
		private System.Windows.Forms.ColorDialog colorDialog;
		/// <summary>
		/// Holds one stock icon per system pattern, in list order, loaded from the form's
		/// resources. Adding a pattern to the list needs a matching icon at the same index.
		/// </summary>
		private System.Windows.Forms.ImageList imageListLarge;
		/// <summary>
		/// The 66 item texts are the names that CreateModifiedImage switches on, so renaming an
		/// item changes how it is drawn.
		/// </summary>
		private System.Windows.Forms.ListView listViewSystemHatch;
		/// <summary>
		/// Entries are only ever appended. Deleting an add-on removes its list item but not its
		/// image here, so the ImageIndex of every remaining item stays valid.
		/// </summary>
		private System.Windows.Forms.ImageList imageListAddOn;
		/// <summary>
		/// Shared by every dialog instance and set by each _CreateModifiedImage call. SetData
		/// compares it with HATCH_RECT to tell whether the last generated image was the small tile
		/// or the full preview panel.
		/// </summary>
		private static Rectangle _HATCH_RECT;
		/// <summary>
		/// Base tile size. CreateModifiedImage resizes and scales a rectangle only when it is
		/// exactly 10 by 10, so changing this value turns off the per-pattern sizing.
		/// </summary>
		private Rectangle HATCH_RECT = new Rectangle(0, 0, 10, 10);
        /// <summary>
        /// Holds the full file path of each add-on pattern. It shares its index with
        /// m_sAddOnHatchImageArray and with the items of listViewAddonHatch, so all three must be
        /// added to and removed from in step.
        /// </summary>
        private ArrayList m_sAddOnHatchNameArray = new ArrayList();
        /// <summary>
        /// Holds images opened with Image.FromFile, which keeps each file open until the image is
        /// disposed. Dispose and BtnDeleteHatch_Click release them.
        /// </summary>
        private ArrayList m_sAddOnHatchImageArray = new ArrayList();
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its BackColor is the stroke colour passed to CreateModifiedImage. The box shows no
        /// picture of its own.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxColor;
        /// <summary>
        /// A fixed list from 0.1 to 10.0 whose selected text is parsed as the scale factor, so from
        /// this dialog only these 28 values reach the drawing code.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxScale;
        /// <summary>
        /// Only this button's state is stored, as PICK_OBJ. On restore, the inside-point button is
        /// derived from it.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonPickObject;
        private System.Windows.Forms.RadioButton radioButtonPickInsidePoint;
        private System.Windows.Forms.Button btnHatch;
        /// <summary>
        /// On tabs 0, 2 and 3 the preview comes from BackgroundImage or BackColor. On tab 1 it is
        /// painted in panelPreview_Paint.
        /// </summary>
        private System.Windows.Forms.Panel panelPreview;
        /// <summary>
        /// Checked means the preview is generated by CreateModifiedImage. Unchecked means the stock
        /// icon is shown and the scale and colour controls are disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxModifiedImage;
        private System.Windows.Forms.TabPage tabCommonHatch;
        private System.Windows.Forms.TabPage tabColorHatch;
        /// <summary>
        /// Item texts must be HatchStyle member names, because both the Paint handler and SetData
        /// parse them with Enum.Parse.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCommonHatch;
        /// <summary>
        /// The BackColor of this box is the HatchBrush foreground colour, and that of
        /// pictureBoxBackgroundColor is the background colour. The background box starts
        /// Transparent.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxForegroundColor;
        private System.Windows.Forms.Label labelForegroundColor;
        private System.Windows.Forms.Label labelBackgroundColor;
        private System.Windows.Forms.PictureBox pictureBoxBackgroundColor;
        /// <summary>
        /// Stored as EREASE_BOUNDER. This dialog only records the choice.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxEreaseBounder;
        private GroupBox groupBox1;
		/// <summary>
		/// Static, so the settings live for the whole process. A new dialog opens with the last
		/// settings written by SetData, and GetData hands out this same table rather than a copy.
		/// </summary>
		private static Hashtable HT   = new Hashtable();
        /// <summary>
        /// Loads the add-on images right after InitializeComponent, because _LoadAddOnHatchImages
        /// adds to imageListAddOn and listViewAddonHatch, which exist only from then on. Control
        /// values are not set here; that waits for Load.
        /// </summary>
        public DlgHatchTypeSelection()
		{
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Files are loaded in the order Directory.GetFiles returns them. That order fixes each
            // add-on's index, which is what ADD_ON_HATCH records.
            string[] strNameArray = _GetAddOnHatch();
            foreach (string strName in strNameArray)
            {
                // A file that cannot be loaded as an image is skipped, so one bad file does not
                // stop the rest of the folder from loading.
                try
                {
                    _LoadAddOnHatchImages(strName);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
		}
        /// <summary>
        /// Same as the default constructor, but it also merges caller-supplied settings into the
        /// shared table.
        /// </summary>
        public DlgHatchTypeSelection(Hashtable ht)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This loading step is the same as in the default constructor, so any change to how
            // add-ons load must be made in both.
            string[] strNameArray = _GetAddOnHatch();
            foreach (string strName in strNameArray)
            {
                try
                {
                    _LoadAddOnHatchImages(strName);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

			// This runs after the add-on list is filled. DoPersistance applies the table during
			// Load, so any ADD_ON_HATCH index must fit the list loaded above, and each value must
			// have the type DoPersistance casts it to.
			Utilities.MergeHashtable(ref HT, ht);
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The add-on images are owned by this form and are disposed here on both dispose
            // paths.
            for (int i = 0; i < m_sAddOnHatchImageArray.Count; i++)
            {
                ((Image)m_sAddOnHatchImageArray[i]).Dispose();
            }
			// The designer container owns both ImageLists, so they are released here only on the
			// managed dispose path.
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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem194 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANGLE"}, 0, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem195 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI31"}, 1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem196 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI32"}, 2, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem197 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI33"}, 3, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem198 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI34"}, 4, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem199 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI35"}, 5, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem200 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI36"}, 6, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem201 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI37"}, 7, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem202 = new System.Windows.Forms.ListViewItem(new string[] {
            "ANSI38"}, 8, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem203 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-B88"}, 9, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem204 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-B816"}, 10, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem205 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-B816C"}, 11, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem206 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-BOX"}, 12, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem207 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-BRELM"}, 13, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem208 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-BRSTD"}, 14, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem209 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-CONC"}, 15, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem210 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-HBONE"}, 16, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem211 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-PARQ1"}, 17, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem212 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-RROOF"}, 18, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem213 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-RSHKE"}, 19, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem214 = new System.Windows.Forms.ListViewItem(new string[] {
            "AR-SAND"}, 20, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem215 = new System.Windows.Forms.ListViewItem(new string[] {
            "BRASS"}, 21, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem216 = new System.Windows.Forms.ListViewItem(new string[] {
            "BRICK"}, 22, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem217 = new System.Windows.Forms.ListViewItem(new string[] {
            "BRSTONE"}, 23, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem218 = new System.Windows.Forms.ListViewItem(new string[] {
            "CLAY"}, 24, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem219 = new System.Windows.Forms.ListViewItem(new string[] {
            "CORK"}, 25, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem220 = new System.Windows.Forms.ListViewItem(new string[] {
            "CROSS"}, 26, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem221 = new System.Windows.Forms.ListViewItem(new string[] {
            "DASH"}, 27, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem222 = new System.Windows.Forms.ListViewItem(new string[] {
            "DOLMIT"}, 28, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem223 = new System.Windows.Forms.ListViewItem(new string[] {
            "DOTS"}, 29, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem224 = new System.Windows.Forms.ListViewItem(new string[] {
            "EARTH"}, 30, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem225 = new System.Windows.Forms.ListViewItem(new string[] {
            "FLEX"}, 31, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem226 = new System.Windows.Forms.ListViewItem(new string[] {
            "GRASS"}, 32, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem227 = new System.Windows.Forms.ListViewItem(new string[] {
            "GRATE"}, 33, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem228 = new System.Windows.Forms.ListViewItem(new string[] {
            "HEX"}, 34, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem229 = new System.Windows.Forms.ListViewItem(new string[] {
            "HONEY"}, 35, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem230 = new System.Windows.Forms.ListViewItem(new string[] {
            "HOUND"}, 36, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem231 = new System.Windows.Forms.ListViewItem(new string[] {
            "INSUL"}, 37, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem232 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO02W100"}, 38, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem233 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO03W100"}, 39, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem234 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO04W100"}, 40, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem235 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO05W100"}, 41, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem236 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO06W100"}, 42, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem237 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO07W100"}, 43, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem238 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO08W100"}, 44, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem239 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO09W100"}, 45, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem240 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO10W100"}, 46, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem241 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO11W100"}, 47, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem242 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO12W100"}, 48, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem243 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO13W100"}, 49, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem244 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO14W100"}, 50, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem245 = new System.Windows.Forms.ListViewItem(new string[] {
            "ISO15W100"}, 51, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem246 = new System.Windows.Forms.ListViewItem(new string[] {
            "LINE"}, 52, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem247 = new System.Windows.Forms.ListViewItem(new string[] {
            "MUDST"}, 53, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem248 = new System.Windows.Forms.ListViewItem(new string[] {
            "NET"}, 54, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem249 = new System.Windows.Forms.ListViewItem(new string[] {
            "NET3"}, 55, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem250 = new System.Windows.Forms.ListViewItem(new string[] {
            "PLAST"}, 56, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem251 = new System.Windows.Forms.ListViewItem(new string[] {
            "PLAST1"}, 57, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem252 = new System.Windows.Forms.ListViewItem(new string[] {
            "SACNCR"}, 58, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem253 = new System.Windows.Forms.ListViewItem(new string[] {
            "SQUARE"}, 59, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem254 = new System.Windows.Forms.ListViewItem(new string[] {
            "STARS"}, 60, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem255 = new System.Windows.Forms.ListViewItem(new string[] {
            "STEEL"}, 61, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem256 = new System.Windows.Forms.ListViewItem(new string[] {
            "SWAMP"}, 62, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem257 = new System.Windows.Forms.ListViewItem(new string[] {
            "TRANS"}, 63, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem258 = new System.Windows.Forms.ListViewItem(new string[] {
            "TRIANG"}, 64, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem259 = new System.Windows.Forms.ListViewItem(new string[] {
            "ZIGZAG"}, 65, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgHatchTypeSelection));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSystemHatch = new System.Windows.Forms.TabPage();
            this.checkBoxModifiedImage = new System.Windows.Forms.CheckBox();
            this.pictureBoxColor = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxScale = new System.Windows.Forms.ComboBox();
            this.listViewSystemHatch = new System.Windows.Forms.ListView();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabCommonHatch = new System.Windows.Forms.TabPage();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.pictureBoxBackgroundColor = new System.Windows.Forms.PictureBox();
            this.labelForegroundColor = new System.Windows.Forms.Label();
            this.pictureBoxForegroundColor = new System.Windows.Forms.PictureBox();
            this.comboBoxCommonHatch = new System.Windows.Forms.ComboBox();
            this.tabColorHatch = new System.Windows.Forms.TabPage();
            this.BtnPureColor = new System.Windows.Forms.Button();
            this.tabAddOnHatch = new System.Windows.Forms.TabPage();
            this.BtnDeleteHatch = new System.Windows.Forms.Button();
            this.BtnAddHatch = new System.Windows.Forms.Button();
            this.listViewAddonHatch = new System.Windows.Forms.ListView();
            this.imageListAddOn = new System.Windows.Forms.ImageList(this.components);
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.radioButtonPickObject = new System.Windows.Forms.RadioButton();
            this.radioButtonPickInsidePoint = new System.Windows.Forms.RadioButton();
            this.btnHatch = new System.Windows.Forms.Button();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.checkBoxEreaseBounder = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabSystemHatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).BeginInit();
            this.tabCommonHatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackgroundColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForegroundColor)).BeginInit();
            this.tabColorHatch.SuspendLayout();
            this.tabAddOnHatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSystemHatch);
            this.tabControl1.Controls.Add(this.tabCommonHatch);
            this.tabControl1.Controls.Add(this.tabColorHatch);
            this.tabControl1.Controls.Add(this.tabAddOnHatch);
            this.tabControl1.Location = new System.Drawing.Point(8, 80);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(448, 224);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabSystemHatch
            // 
            this.tabSystemHatch.Controls.Add(this.checkBoxModifiedImage);
            this.tabSystemHatch.Controls.Add(this.pictureBoxColor);
            this.tabSystemHatch.Controls.Add(this.label2);
            this.tabSystemHatch.Controls.Add(this.label1);
            this.tabSystemHatch.Controls.Add(this.comboBoxScale);
            this.tabSystemHatch.Controls.Add(this.listViewSystemHatch);
            this.tabSystemHatch.Controls.Add(this.groupBox1);
            this.tabSystemHatch.Location = new System.Drawing.Point(4, 22);
            this.tabSystemHatch.Name = "tabSystemHatch";
            this.tabSystemHatch.Size = new System.Drawing.Size(440, 198);
            this.tabSystemHatch.TabIndex = 2;
            this.tabSystemHatch.Text = "System Hatch";
            // 
            // checkBoxModifiedImage
            // 
            this.checkBoxModifiedImage.Checked = true;
            this.checkBoxModifiedImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxModifiedImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxModifiedImage.Location = new System.Drawing.Point(352, 10);
            this.checkBoxModifiedImage.Name = "checkBoxModifiedImage";
            this.checkBoxModifiedImage.Size = new System.Drawing.Size(64, 24);
            this.checkBoxModifiedImage.TabIndex = 3;
            this.checkBoxModifiedImage.Text = "Modified";
            this.checkBoxModifiedImage.CheckedChanged += new System.EventHandler(this.checkBoxModifiedImage_CheckedChanged);
            // 
            // pictureBoxColor
            // 
            this.pictureBoxColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.pictureBoxColor.Location = new System.Drawing.Point(352, 96);
            this.pictureBoxColor.Name = "pictureBoxColor";
            this.pictureBoxColor.Size = new System.Drawing.Size(72, 24);
            this.pictureBoxColor.TabIndex = 6;
            this.pictureBoxColor.TabStop = false;
            this.pictureBoxColor.Click += new System.EventHandler(this.pictureBoxColor_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(352, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Color:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(352, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Scale:";
            // 
            // comboBoxScale
            // 
            this.comboBoxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxScale.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "0.3",
            "0.4",
            "0.5",
            "0.6",
            "0.7",
            "0.8",
            "0.9",
            "1.0",
            "1.5",
            "2.0",
            "2.5",
            "3.0",
            "3.5",
            "4.0",
            "4.5",
            "5.0",
            "5.5",
            "6.0",
            "6.5",
            "7.0",
            "7.5",
            "8.0",
            "8.5",
            "9.0",
            "9.5",
            "10.0"});
            this.comboBoxScale.Location = new System.Drawing.Point(352, 52);
            this.comboBoxScale.MaxLength = 3;
            this.comboBoxScale.Name = "comboBoxScale";
            this.comboBoxScale.Size = new System.Drawing.Size(72, 21);
            this.comboBoxScale.TabIndex = 4;
            this.comboBoxScale.SelectedIndexChanged += new System.EventHandler(this.comboBoxScale_SelectedIndexChanged);
            // 
            // listViewSystemHatch
            // 
            this.listViewSystemHatch.HideSelection = false;
            this.listViewSystemHatch.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem194,
            listViewItem195,
            listViewItem196,
            listViewItem197,
            listViewItem198,
            listViewItem199,
            listViewItem200,
            listViewItem201,
            listViewItem202,
            listViewItem203,
            listViewItem204,
            listViewItem205,
            listViewItem206,
            listViewItem207,
            listViewItem208,
            listViewItem209,
            listViewItem210,
            listViewItem211,
            listViewItem212,
            listViewItem213,
            listViewItem214,
            listViewItem215,
            listViewItem216,
            listViewItem217,
            listViewItem218,
            listViewItem219,
            listViewItem220,
            listViewItem221,
            listViewItem222,
            listViewItem223,
            listViewItem224,
            listViewItem225,
            listViewItem226,
            listViewItem227,
            listViewItem228,
            listViewItem229,
            listViewItem230,
            listViewItem231,
            listViewItem232,
            listViewItem233,
            listViewItem234,
            listViewItem235,
            listViewItem236,
            listViewItem237,
            listViewItem238,
            listViewItem239,
            listViewItem240,
            listViewItem241,
            listViewItem242,
            listViewItem243,
            listViewItem244,
            listViewItem245,
            listViewItem246,
            listViewItem247,
            listViewItem248,
            listViewItem249,
            listViewItem250,
            listViewItem251,
            listViewItem252,
            listViewItem253,
            listViewItem254,
            listViewItem255,
            listViewItem256,
            listViewItem257,
            listViewItem258,
            listViewItem259});
            this.listViewSystemHatch.LargeImageList = this.imageListLarge;
            this.listViewSystemHatch.Location = new System.Drawing.Point(8, 7);
            this.listViewSystemHatch.Name = "listViewSystemHatch";
            this.listViewSystemHatch.Size = new System.Drawing.Size(328, 184);
            this.listViewSystemHatch.TabIndex = 2;
            this.listViewSystemHatch.UseCompatibleStateImageBehavior = false;
            this.listViewSystemHatch.SelectedIndexChanged += new System.EventHandler(this.listViewSystemHatch_SelectedIndexChanged);
            this.listViewSystemHatch.Click += new System.EventHandler(this.listViewSystemHatch_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "");
            this.imageListLarge.Images.SetKeyName(1, "");
            this.imageListLarge.Images.SetKeyName(2, "");
            this.imageListLarge.Images.SetKeyName(3, "");
            this.imageListLarge.Images.SetKeyName(4, "");
            this.imageListLarge.Images.SetKeyName(5, "");
            this.imageListLarge.Images.SetKeyName(6, "");
            this.imageListLarge.Images.SetKeyName(7, "");
            this.imageListLarge.Images.SetKeyName(8, "");
            this.imageListLarge.Images.SetKeyName(9, "");
            this.imageListLarge.Images.SetKeyName(10, "");
            this.imageListLarge.Images.SetKeyName(11, "");
            this.imageListLarge.Images.SetKeyName(12, "");
            this.imageListLarge.Images.SetKeyName(13, "");
            this.imageListLarge.Images.SetKeyName(14, "");
            this.imageListLarge.Images.SetKeyName(15, "");
            this.imageListLarge.Images.SetKeyName(16, "");
            this.imageListLarge.Images.SetKeyName(17, "");
            this.imageListLarge.Images.SetKeyName(18, "");
            this.imageListLarge.Images.SetKeyName(19, "");
            this.imageListLarge.Images.SetKeyName(20, "");
            this.imageListLarge.Images.SetKeyName(21, "");
            this.imageListLarge.Images.SetKeyName(22, "");
            this.imageListLarge.Images.SetKeyName(23, "");
            this.imageListLarge.Images.SetKeyName(24, "");
            this.imageListLarge.Images.SetKeyName(25, "");
            this.imageListLarge.Images.SetKeyName(26, "");
            this.imageListLarge.Images.SetKeyName(27, "");
            this.imageListLarge.Images.SetKeyName(28, "");
            this.imageListLarge.Images.SetKeyName(29, "");
            this.imageListLarge.Images.SetKeyName(30, "");
            this.imageListLarge.Images.SetKeyName(31, "");
            this.imageListLarge.Images.SetKeyName(32, "");
            this.imageListLarge.Images.SetKeyName(33, "");
            this.imageListLarge.Images.SetKeyName(34, "");
            this.imageListLarge.Images.SetKeyName(35, "");
            this.imageListLarge.Images.SetKeyName(36, "");
            this.imageListLarge.Images.SetKeyName(37, "");
            this.imageListLarge.Images.SetKeyName(38, "");
            this.imageListLarge.Images.SetKeyName(39, "");
            this.imageListLarge.Images.SetKeyName(40, "");
            this.imageListLarge.Images.SetKeyName(41, "");
            this.imageListLarge.Images.SetKeyName(42, "");
            this.imageListLarge.Images.SetKeyName(43, "");
            this.imageListLarge.Images.SetKeyName(44, "");
            this.imageListLarge.Images.SetKeyName(45, "");
            this.imageListLarge.Images.SetKeyName(46, "");
            this.imageListLarge.Images.SetKeyName(47, "");
            this.imageListLarge.Images.SetKeyName(48, "");
            this.imageListLarge.Images.SetKeyName(49, "");
            this.imageListLarge.Images.SetKeyName(50, "");
            this.imageListLarge.Images.SetKeyName(51, "");
            this.imageListLarge.Images.SetKeyName(52, "");
            this.imageListLarge.Images.SetKeyName(53, "");
            this.imageListLarge.Images.SetKeyName(54, "");
            this.imageListLarge.Images.SetKeyName(55, "");
            this.imageListLarge.Images.SetKeyName(56, "");
            this.imageListLarge.Images.SetKeyName(57, "");
            this.imageListLarge.Images.SetKeyName(58, "");
            this.imageListLarge.Images.SetKeyName(59, "");
            this.imageListLarge.Images.SetKeyName(60, "");
            this.imageListLarge.Images.SetKeyName(61, "");
            this.imageListLarge.Images.SetKeyName(62, "");
            this.imageListLarge.Images.SetKeyName(63, "");
            this.imageListLarge.Images.SetKeyName(64, "");
            this.imageListLarge.Images.SetKeyName(65, "");
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(344, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(88, 112);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // tabCommonHatch
            // 
            this.tabCommonHatch.Controls.Add(this.labelBackgroundColor);
            this.tabCommonHatch.Controls.Add(this.pictureBoxBackgroundColor);
            this.tabCommonHatch.Controls.Add(this.labelForegroundColor);
            this.tabCommonHatch.Controls.Add(this.pictureBoxForegroundColor);
            this.tabCommonHatch.Controls.Add(this.comboBoxCommonHatch);
            this.tabCommonHatch.Location = new System.Drawing.Point(4, 22);
            this.tabCommonHatch.Name = "tabCommonHatch";
            this.tabCommonHatch.Size = new System.Drawing.Size(440, 198);
            this.tabCommonHatch.TabIndex = 3;
            this.tabCommonHatch.Text = "Common Hatch";
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.Location = new System.Drawing.Point(272, 45);
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            this.labelBackgroundColor.Size = new System.Drawing.Size(96, 16);
            this.labelBackgroundColor.TabIndex = 4;
            this.labelBackgroundColor.Text = "Background Color";
            // 
            // pictureBoxBackgroundColor
            // 
            this.pictureBoxBackgroundColor.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxBackgroundColor.Location = new System.Drawing.Point(376, 40);
            this.pictureBoxBackgroundColor.Name = "pictureBoxBackgroundColor";
            this.pictureBoxBackgroundColor.Size = new System.Drawing.Size(56, 24);
            this.pictureBoxBackgroundColor.TabIndex = 3;
            this.pictureBoxBackgroundColor.TabStop = false;
            this.pictureBoxBackgroundColor.Click += new System.EventHandler(this.pictureBoxBackgroundColor_Click);
            // 
            // labelForegroundColor
            // 
            this.labelForegroundColor.Location = new System.Drawing.Point(272, 13);
            this.labelForegroundColor.Name = "labelForegroundColor";
            this.labelForegroundColor.Size = new System.Drawing.Size(96, 16);
            this.labelForegroundColor.TabIndex = 2;
            this.labelForegroundColor.Text = "Foreground Color";
            // 
            // pictureBoxForegroundColor
            // 
            this.pictureBoxForegroundColor.BackColor = System.Drawing.Color.Black;
            this.pictureBoxForegroundColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxForegroundColor.Location = new System.Drawing.Point(376, 8);
            this.pictureBoxForegroundColor.Name = "pictureBoxForegroundColor";
            this.pictureBoxForegroundColor.Size = new System.Drawing.Size(56, 24);
            this.pictureBoxForegroundColor.TabIndex = 1;
            this.pictureBoxForegroundColor.TabStop = false;
            this.pictureBoxForegroundColor.Click += new System.EventHandler(this.pictureBoxForegroundColor_Click);
            // 
            // comboBoxCommonHatch
            // 
            this.comboBoxCommonHatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommonHatch.ItemHeight = 13;
            this.comboBoxCommonHatch.Items.AddRange(new object[] {
            "BackwardDiagonal",
            "Cross",
            "DarkDownwardDiagonal",
            "DarkHorizontal",
            "DarkUpwardDiagonal",
            "DarkVertical",
            "DashedDownwardDiagonal",
            "DashedHorizontal",
            "DashedUpwardDiagonal",
            "DashedVertical",
            "DiagonalBrick",
            "DiagonalCross",
            "Divot",
            "DottedDiamond",
            "DottedGrid",
            "ForwardDiagonal",
            "Horizontal",
            "HorizontalBrick",
            "LargeCheckerBoard",
            "LargeConfetti",
            "LargeGrid",
            "LightDownwardDiagonal",
            "LightHorizontal",
            "LightUpwardDiagonal",
            "LightVertical",
            "Max",
            "Min",
            "NarrowHorizontal",
            "NarrowVertical",
            "OutlinedDiamond",
            "Percent05",
            "Percent10",
            "Percent20",
            "Percent25",
            "Percent30",
            "Percent40",
            "Percent50",
            "Percent60",
            "Percent70",
            "Percent75",
            "Percent80",
            "Percent90",
            "Plaid",
            "Shingle",
            "SmallCheckerBoard",
            "SmallConfetti",
            "SmallGrid",
            "SolidDiamond",
            "Sphere",
            "Trellis",
            "Vertical",
            "Wave",
            "Weave",
            "WideDownwardDiagonal",
            "WideUpwardDiagonal",
            "ZigZag"});
            this.comboBoxCommonHatch.Location = new System.Drawing.Point(8, 9);
            this.comboBoxCommonHatch.Name = "comboBoxCommonHatch";
            this.comboBoxCommonHatch.Size = new System.Drawing.Size(240, 21);
            this.comboBoxCommonHatch.TabIndex = 0;
            this.comboBoxCommonHatch.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommonHatch_SelectedIndexChanged);
            // 
            // tabColorHatch
            // 
            this.tabColorHatch.Controls.Add(this.BtnPureColor);
            this.tabColorHatch.Location = new System.Drawing.Point(4, 22);
            this.tabColorHatch.Name = "tabColorHatch";
            this.tabColorHatch.Size = new System.Drawing.Size(440, 198);
            this.tabColorHatch.TabIndex = 4;
            this.tabColorHatch.Text = "Color Hatch";
            // 
            // BtnPureColor
            // 
            this.BtnPureColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnPureColor.Location = new System.Drawing.Point(176, 80);
            this.BtnPureColor.Name = "BtnPureColor";
            this.BtnPureColor.Size = new System.Drawing.Size(72, 25);
            this.BtnPureColor.TabIndex = 0;
            this.BtnPureColor.Text = "Color...";
            this.BtnPureColor.Click += new System.EventHandler(this.BtnPureColor_Click);
            // 
            // tabAddOnHatch
            // 
            this.tabAddOnHatch.Controls.Add(this.BtnDeleteHatch);
            this.tabAddOnHatch.Controls.Add(this.BtnAddHatch);
            this.tabAddOnHatch.Controls.Add(this.listViewAddonHatch);
            this.tabAddOnHatch.Location = new System.Drawing.Point(4, 22);
            this.tabAddOnHatch.Name = "tabAddOnHatch";
            this.tabAddOnHatch.Size = new System.Drawing.Size(440, 198);
            this.tabAddOnHatch.TabIndex = 0;
            this.tabAddOnHatch.Text = "Add-On Hatch";
            // 
            // BtnDeleteHatch
            // 
            this.BtnDeleteHatch.Enabled = false;
            this.BtnDeleteHatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnDeleteHatch.Location = new System.Drawing.Point(344, 40);
            this.BtnDeleteHatch.Name = "BtnDeleteHatch";
            this.BtnDeleteHatch.Size = new System.Drawing.Size(88, 23);
            this.BtnDeleteHatch.TabIndex = 2;
            this.BtnDeleteHatch.Text = "Delete Hatch";
            this.BtnDeleteHatch.Click += new System.EventHandler(this.BtnDeleteHatch_Click);
            // 
            // BtnAddHatch
            // 
            this.BtnAddHatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnAddHatch.Location = new System.Drawing.Point(344, 8);
            this.BtnAddHatch.Name = "BtnAddHatch";
            this.BtnAddHatch.Size = new System.Drawing.Size(88, 23);
            this.BtnAddHatch.TabIndex = 1;
            this.BtnAddHatch.Text = "Add Hatch...";
            this.BtnAddHatch.Click += new System.EventHandler(this.BtnAddHatch_Click);
            // 
            // listViewAddonHatch
            // 
            this.listViewAddonHatch.HideSelection = false;
            this.listViewAddonHatch.LargeImageList = this.imageListAddOn;
            this.listViewAddonHatch.Location = new System.Drawing.Point(8, 8);
            this.listViewAddonHatch.Name = "listViewAddonHatch";
            this.listViewAddonHatch.Size = new System.Drawing.Size(328, 184);
            this.listViewAddonHatch.TabIndex = 0;
            this.listViewAddonHatch.UseCompatibleStateImageBehavior = false;
            this.listViewAddonHatch.Click += new System.EventHandler(this.listViewAddonHatch_Click);
            // 
            // imageListAddOn
            // 
            this.imageListAddOn.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListAddOn.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListAddOn.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOK.Location = new System.Drawing.Point(221, 312);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 6;
            this.BtnOK.Text = "&OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnCancel.Location = new System.Drawing.Point(301, 312);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "&Cancel";
            // 
            // BtnHelp
            // 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHelp.Location = new System.Drawing.Point(381, 312);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(75, 23);
            this.BtnHelp.TabIndex = 8;
            this.BtnHelp.Text = "&Help";
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // radioButtonPickObject
            // 
            this.radioButtonPickObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPickObject.Location = new System.Drawing.Point(208, 3);
            this.radioButtonPickObject.Name = "radioButtonPickObject";
            this.radioButtonPickObject.Size = new System.Drawing.Size(80, 24);
            this.radioButtonPickObject.TabIndex = 0;
            this.radioButtonPickObject.Text = "Pick Object";
            // 
            // radioButtonPickInsidePoint
            // 
            this.radioButtonPickInsidePoint.Checked = true;
            this.radioButtonPickInsidePoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPickInsidePoint.Location = new System.Drawing.Point(208, 26);
            this.radioButtonPickInsidePoint.Name = "radioButtonPickInsidePoint";
            this.radioButtonPickInsidePoint.Size = new System.Drawing.Size(112, 24);
            this.radioButtonPickInsidePoint.TabIndex = 1;
            this.radioButtonPickInsidePoint.TabStop = true;
            this.radioButtonPickInsidePoint.Text = "Pick Inside Point";
            // 
            // btnHatch
            // 
            this.btnHatch.AccessibleDescription = "Select object to make hatch";
            this.btnHatch.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnHatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHatch.Location = new System.Drawing.Point(8, 312);
            this.btnHatch.Name = "btnHatch";
            this.btnHatch.Size = new System.Drawing.Size(110, 23);
            this.btnHatch.TabIndex = 5;
            this.btnHatch.Text = "Create Hatch";
            this.btnHatch.Click += new System.EventHandler(this.btnHatch_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Location = new System.Drawing.Point(8, 5);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(184, 67);
            this.panelPreview.TabIndex = 10;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            // 
            // checkBoxEreaseBounder
            // 
            this.checkBoxEreaseBounder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEreaseBounder.Location = new System.Drawing.Point(208, 51);
            this.checkBoxEreaseBounder.Name = "checkBoxEreaseBounder";
            this.checkBoxEreaseBounder.Size = new System.Drawing.Size(104, 24);
            this.checkBoxEreaseBounder.TabIndex = 2;
            this.checkBoxEreaseBounder.Tag = "Automaticly erease bounder after hatch created";
            this.checkBoxEreaseBounder.Text = "Erease Bounder";
            // 
            // DlgHatchTypeSelection
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(466, 344);
            this.Controls.Add(this.checkBoxEreaseBounder);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.btnHatch);
            this.Controls.Add(this.radioButtonPickInsidePoint);
            this.Controls.Add(this.radioButtonPickObject);
            this.Controls.Add(this.BtnHelp);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.Name = "DlgHatchTypeSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hatch Type Selection";
            this.Load += new System.EventHandler(this.DlgHatchTypeSelection_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabSystemHatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColor)).EndInit();
            this.tabCommonHatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackgroundColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxForegroundColor)).EndInit();
            this.tabColorHatch.ResumeLayout(false);
            this.tabAddOnHatch.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void DlgHatchTypeSelection_Load(object sender, System.EventArgs e)
		{
			// Settings are restored before the first preview so it shows the remembered choice.
			// Restoring the tab and the selections fires control events, which may draw previews
			// along the way; this call draws the final one.
			DoPersistance();
            _DrawPreview();
		}

		/// <summary>
		/// On tabs 0 and 3, an empty selection makes _DrawPreview return early, so the panel keeps
		/// whatever the previous tab showed.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            _DrawPreview();
		}
		/// <summary>
		/// Sets up the preview for the active tab. Tab 0 shows system patterns, tab 1 standard
		/// brush styles, tab 2 a plain colour and tab 3 add-on images. An empty selection leaves
		/// the previous preview as it was.
		/// </summary>
		private void _DrawPreview()
		{
			int index;
            // Tab numbers follow the order in which the pages were added in InitializeComponent
            // (system, common, colour, add-on). They do not follow the pages' TabIndex properties,
            // which are 2, 3, 4 and 0.
            if (tabControl1.SelectedIndex == 0)
            {
                // When Modified is unchecked, the preview uses the stock icon. Its index matches
                // the item's position because each system item was created with image index equal
                // to its place in the list.
                if (!checkBoxModifiedImage.Checked)
                {
                    if (listViewSystemHatch.SelectedIndices.Count<=0)
                    {
                        return;
                    }
                    index = listViewSystemHatch.SelectedIndices[0];
                    panelPreview.BackgroundImage = listViewSystemHatch.LargeImageList.Images[index];
                }
                else
                {
                    // Returns null when nothing is selected or the pattern cannot be built; the
                    // old preview then stays.
                    Bitmap bitMap = _CreateModifiedImage(listViewSystemHatch);
                    if (bitMap == null)
                    {
                        return;
                    }
                    panelPreview.BackgroundImage = bitMap;
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                // The paint handler reads SelectedItem, so a selection must exist before the
                // repaint below.
                if (comboBoxCommonHatch.SelectedIndex < 0)
                {
                    // Setting SelectedIndex here fires comboBoxCommonHatch_SelectedIndexChanged,
                    // which calls _DrawPreview again. That nested call finds index 0 and repaints,
                    // and then this outer call repaints once more.
                    comboBoxCommonHatch.SelectedIndex = 0;
                }
                // The background image is cleared so that only the HatchBrush fill drawn by
                // panelPreview_Paint shows.
                panelPreview.BackgroundImage = null;
                // BackColor is reset because tab 2 sets it to the plain colour.
                panelPreview.BackColor = this.BackColor;
                try
                {
                    // Update makes the paint handler run now instead of waiting for the next paint
                    // pass.
                    panelPreview.Invalidate();
                    panelPreview.Update();
                }
                catch
                {
                }
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                // Clearing the image lets BackColor show. The colour is read from the button's
                // BackColor, which BtnPureColor_Click and DoPersistance set, so the button also
                // serves as the store for the plain colour.
                panelPreview.BackgroundImage = null;
                panelPreview.BackColor = BtnPureColor.BackColor;
            }
            else if (tabControl1.SelectedIndex == 3)
            {
                if (listViewAddonHatch.SelectedIndices.Count <= 0)
                {
                    return;
                }
                index = listViewAddonHatch.SelectedIndices[0];
                // The item's ImageIndex is used instead of its position because positions shift
                // down after a delete while ImageList entries stay in place. For example, after
                // item 0 is deleted, the new item 0 still has ImageIndex 1.
                panelPreview.BackgroundImage = listViewAddonHatch.LargeImageList.Images[listViewAddonHatch.Items[index].ImageIndex];
            }
		}

		private void BtnPureColor_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = colorDialog.ShowDialog();
			// Cancel leaves both the colour and the Modified box unchanged.
			if (dr == DialogResult.OK)
            {
                // Unchecking Modified also fires checkBoxModifiedImage_CheckedChanged, which
                // disables the scale and colour controls and redraws the preview.
                checkBoxModifiedImage.Checked = false;
				BtnPureColor.BackColor = colorDialog.Color;
				// This redraw uses the new colour. If the box was checked, the redraw fired by
				// unchecking Modified ran before BackColor changed.
				_DrawPreview();
			}
		}

		/// <summary>
		/// OK and Create Hatch both store the settings. The caller tells them apart by
		/// DialogResult: OK for this button, Yes for btnHatch. Cancel skips SetData, so the shared
		/// table keeps its earlier values.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is OK, so the form closes after this handler returns, by
			// which time SetData has filled the table.
			SetData();
		}

        private void BtnAddHatch_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            // Each filter entry matches one extension and there is no combined entry. The dialog
            // starts on the first one, GIF, so other image types need a filter change.
            OpenFileDlg.Filter = 
                "GIF files (*.GIF)|*.GIF|" +
                "memoryBMP Files (*.memoryBMP)|*.memoryBMP|" +
                "Bitmap Files (*.BMP)|*.BMP|" +
                "EMF Files (*.EMF)|*.EMF|" +
                "WMF Files (*.WMF)|*.WMF|" +
                "DIB files (*.DIB)|*.DIB|" +
                "JPEG files (*.JPEG)|*.JPEG|" +
                "PNG files (*.PNG)|*.PNG|" +
                "TIFF files (*.TIFF)|*.TIFF|" +
                "EXIF files (*.EXIF)|*.EXIF|" +
                "photoCD files (*.photoCD)|*.photoCD|" +
                "flashPIX files (*.flashPIX)|*.flashPIX|" +
                "ICON files (*.ICON)|*.ICON|" +
                "GUID files (*.GUID)|*.GUID";
            OpenFileDlg.FileName = "";
            OpenFileDlg.DefaultExt = ".GIF";
            OpenFileDlg.CheckFileExists = true;
            OpenFileDlg.CheckPathExists = true;

            DialogResult dr = OpenFileDlg.ShowDialog();
            if (dr != DialogResult.OK)
            {
                return;
            }
            // Duplicates are checked by the full source path the user picked.
            if (m_sAddOnHatchNameArray.Contains(OpenFileDlg.FileName))
            {
                // The duplicate notice goes to the view returned by the main form's GetActiveView
                // rather than to a message box.
                CGarveLinView pView = MainForm.m_MainFoorm.GetActiveView();
                pView.SetStatusInfo("There is already an item exited", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Returns null when a file of the same name already sits in the target folder, so an
            // existing add-on file is never overwritten.
            string fullName = _SaveAddOnHatch(OpenFileDlg.FileName);
            if (fullName == null)
            {
                return;
            }
            // The copied path is what gets stored, so the Contains test above matches only when
            // the user picks a file that already lies in the add-on folder. Re-adding the same
            // outside file is stopped by the File.Exists test in _SaveAddOnHatch. If the copy is
            // not a readable image, Image.FromFile throws, this handler does not catch it, and the
            // copied file stays in the folder.
            _LoadAddOnHatchImages(fullName);
        }
        private void BtnDeleteHatch_Click(object sender, System.EventArgs e)
        {
            // Only the first selected item is removed, even when several are selected.
            int nLen = listViewAddonHatch.SelectedIndices.Count;
            if (nLen < 1)
            {
                return;
            }
 
            try
            {
                int index = listViewAddonHatch.SelectedIndices[0];
                if (index < 0)
                {
                    return;
                }
                // BeginUpdate and EndUpdate stop the list from redrawing during the removal.
                listViewAddonHatch.BeginUpdate();
                listViewAddonHatch.Items.RemoveAt(index);
                listViewAddonHatch.EndUpdate();

                // The redraw runs after the item is gone. With nothing selected, it returns early
                // and the preview stays as it was. The image below is disposed before its file is
                // deleted, since Image.FromFile keeps the file open until then.
                _DrawPreview();
                ((Image)m_sAddOnHatchImageArray[index]).Dispose();
                // The same index is removed from the image and name arrays so they stay aligned
                // with the list items.
                m_sAddOnHatchImageArray.RemoveAt(index);
                // A failed file delete is ignored inside _DeleteAddOnHatch. The entry still leaves
                // the dialog, but the file may come back the next time the folder is read.
                _DeleteAddOnHatch((string)m_sAddOnHatchNameArray[index]);
                m_sAddOnHatchNameArray.RemoveAt(index);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

        }
		/// <summary>
		/// A click also fires SelectedIndexChanged, which calls this handler too. One click can
		/// therefore redraw more than once, each time with the same result.
		/// </summary>
		private void listViewSystemHatch_Click(object sender, System.EventArgs e)
		{
			_DrawPreview();
		}

		/// <summary>
		/// This event also fires when an item is deselected. The preview then takes the
		/// empty-selection path.
		/// </summary>
		private void listViewSystemHatch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listViewSystemHatch_Click(sender, e);
		}

		/// <summary>
		/// Deletion is enabled only after the user has clicked in the add-on list.
		/// </summary>
		private void listViewAddonHatch_Click(object sender, System.EventArgs e)
		{
			_DrawPreview();
			// The button is not disabled again here, even if the click left nothing selected.
			// BtnDeleteHatch_Click then stops at its empty-selection test.
			BtnDeleteHatch.Enabled = true;
		}

		private string[]    _GetAddOnHatch()
		{
			// This relative path resolves against the process's current directory, not the
			// executable's folder. Where the folder is absent there are no add-on hatches.
			string   strFolderPath = "..\\..\\..\\Hatch\\AddOnHatch";
			// GetFiles returns every file regardless of extension. Files that are not images throw
			// in Image.FromFile and are skipped by the constructors.
			string[] strNameArray  = Directory.Exists(strFolderPath) ? Directory.GetFiles(strFolderPath) : new string[0];

			return strNameArray;
		}

        /// <summary>
        /// Appends one add-on: the path, the loaded image, an ImageList entry and a list item named
        /// after the file without its extension. The new item's image index is the last ImageList
        /// slot.
        /// </summary>
        private void _LoadAddOnHatchImages(string fullName)
        {
            // The path is recorded after Image.FromFile succeeds.
            Image newImage = Image.FromFile(fullName);
            m_sAddOnHatchNameArray.Add(fullName);
            m_sAddOnHatchImageArray.Add(newImage);
            string name = Path.GetFileNameWithoutExtension(fullName);
            // After deletions the ImageList holds more entries than the list has items. The new
            // item therefore takes Images.Count - 1 as its image index, not Items.Count.
            imageListAddOn.Images.Add((Image)m_sAddOnHatchImageArray[m_sAddOnHatchImageArray.Count-1]);
            listViewAddonHatch.BeginUpdate();
            listViewAddonHatch.Items.Add(name, imageListAddOn.Images.Count - 1);
            listViewAddonHatch.EndUpdate();
        }
		private string _SaveAddOnHatch(string fullName)
		{
			// Must name the same folder as _GetAddOnHatch, so that a copied file is found again on
			// the next start.
			string newName = "..\\..\\..\\Hatch\\AddOnHatch";
			// Only the file name and its extension are kept. A picked file named wood.png becomes
			// wood.png inside the add-on folder.
			newName = Path.Combine(newName, Path.GetFileName(fullName));
			// A copy is never made over an existing file. The caller treats null as "nothing
			// added".
			if (File.Exists(newName))
			{
				return null;
			}
            // If the add-on folder does not exist, File.Copy throws. The exception is not caught
            // here or in BtnAddHatch_Click.
            File.Copy(fullName, newName);
			return newName;
		}
        private void _DeleteAddOnHatch(string fullName)
        {
            try
            {
                if (File.Exists(fullName))
                {
                    // A delete that fails, for example because the file is still open, is
                    // swallowed below.
                    File.Delete(fullName);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// This box is disabled while Modified is unchecked, so the stroke colour can change only
        /// while the generated preview is shown.
        /// </summary>
        private void pictureBoxColor_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = colorDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                pictureBoxColor.BackColor = colorDialog.Color;
                _DrawPreview();
            }
        }

        /// <summary>
        /// Also fires when code sets SelectedIndex. When _CreateModifiedImage sets index 9, this
        /// handler re-enters _DrawPreview from inside it. The nested call builds and shows the
        /// image, and then the outer call builds it again.
        /// </summary>
        private void comboBoxScale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _DrawPreview();
        }

        private void btnHatch_Click(object sender, System.EventArgs e)
        {
            SetData();
        }

        private void checkBoxModifiedImage_CheckedChanged(object sender, System.EventArgs e)
        {
            // Scale and colour affect only the generated image, so they are disabled while the
            // stock icon is shown.
            comboBoxScale.Enabled = checkBoxModifiedImage.Checked;
            pictureBoxColor.Enabled = checkBoxModifiedImage.Checked;
            _DrawPreview();
        }
        /// <summary>
        /// Builds the preview image for the selected system pattern using the chosen scale and
        /// colour. It returns null when nothing is selected.
        /// </summary>
        private Bitmap _CreateModifiedImage(ListView theListView)
        {
            string stHatchName = null;
            // SelectedItems[0] throws when the selection is empty. That case is handled here as
            // "no image".
            try
            {
                stHatchName = theListView.SelectedItems[0].Text;
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
            // These names are drawn over the whole preview panel. Every one of them goes through a
            // branch that resets X and Y to 0 and rebuilds the bitmap, so the panel's own position
            // inside Bounds does not shift the drawing.
            if (stHatchName == "ANSI31" ||
                stHatchName == "ANSI32" ||
                stHatchName == "ANSI33" ||
                stHatchName == "ANSI34" ||
                stHatchName == "ANSI35" ||
                stHatchName == "ANSI36" ||
                stHatchName == "ANSI37" ||
                stHatchName == "ANSI38" ||
                stHatchName == "STEEL" ||
                stHatchName == "LINE" ||
                stHatchName == "PLAST" ||
                stHatchName == "PLAST1" ||
                stHatchName == "NET" ||
                stHatchName == "BRASS" ||
                stHatchName == "TRANS" ||
                stHatchName == "CLAY" ||
                stHatchName == "GRATE" ||
                stHatchName == "INSUL" ||
                stHatchName == "MUDST" ||
                stHatchName == "CORK" ||
                stHatchName == "SACNCR" ||
                stHatchName == "DOLMIT" ||
                stHatchName == "AR-HBONE" ||
                stHatchName == "AR-RROOF")
            {
                // The panel is 184 by 67, so these patterns get a 184 by 67 bitmap. Since the
                // rectangle is not 10 by 10, it is not scaled.
                _HATCH_RECT = panelPreview.Bounds;
            }
            else
            {
                // All other patterns are drawn on a small tile. BackgroundImage tiles by default,
                // so the tile repeats across the preview.
                _HATCH_RECT = HATCH_RECT;
            }
            if (comboBoxScale.SelectedIndex < 0)
            {
                // Index 9 is "1.0". Items 0 to 8 are 0.1 to 0.9.
                comboBoxScale.SelectedIndex = 9;
            }

            // If parsing fails, scale 1 is used.
            float fScale = 1.0f;
            try
            {
                // InvariantCulture reads the fixed items with a dot as the decimal separator on
                // any locale. For example, "2.5" gives 2.5f.
                fScale = float.Parse(comboBoxScale.Text, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            // Transparency is off here, so the preview bitmap is filled with the Control colour
            // before drawing.
            return CreateModifiedImage(stHatchName, _HATCH_RECT, fScale, pictureBoxColor.BackColor, false);
        }

        /// <summary>
        /// Public and static, so other code can render a pattern without the dialog. The bitmap is
        /// sized from the rectangle, and only a 10 by 10 rectangle is resized per pattern and
        /// scaled. Unknown names report through the main form's active view, so one must exist.
        /// </summary>
        public static Bitmap CreateModifiedImage(string strHatchName, Rectangle _HATCH_RECT, float fScale, Color cHatchColor, bool bIsTransparent)
        {
            // An empty rectangle cannot back a bitmap, so null is returned.
            if (_HATCH_RECT.Height == 0 && _HATCH_RECT.Width == 0)
            {
                return null;
            }
            // Per-pattern tile sizes at scale 1: NET3 10x20, HONEY 30x17, ISO names 40x10,
            // AR-PARQ1 and EARTH 24x24, AR-BOX 20x20, AR-RSHKE 20x10. The ISO test takes
            // Substring(0, 3), so names reaching it need at least three characters.
            if (_HATCH_RECT.Height == 10 && _HATCH_RECT.Width == 10)
            {
                // Panel-sized patterns never enter this block. Their scale reaches the drawing
                // through the spacing nEle inside their branches instead.
                if (strHatchName == "NET3")
                {
                    _HATCH_RECT.Height *= 2;
                }
                else if (strHatchName == "HONEY")
                {
                    _HATCH_RECT.Width = 30;
                    _HATCH_RECT.Height = 17;
                }
                else if (strHatchName.Substring(0, 3).Equals("ISO"))
                {
                    _HATCH_RECT.Width *= 4;
                }
                else if (strHatchName == "AR-PARQ1" ||
                    strHatchName == "EARTH")
                {
                    _HATCH_RECT.Width = (int)(_HATCH_RECT.Width * 2.4);
                    _HATCH_RECT.Height = _HATCH_RECT.Width;
                }
                else if (strHatchName == "AR-BOX")
                {
                    _HATCH_RECT.Width = _HATCH_RECT.Width * 2;
                    _HATCH_RECT.Height = _HATCH_RECT.Width;
                }
                else if (strHatchName == "AR-RSHKE")
                {
                    _HATCH_RECT.Width = _HATCH_RECT.Width * 2;
                }

                // Scaling comes after the per-pattern size and uses Math.Round, which rounds
                // halves to even. For example, HONEY at scale 0.5 gives 15 by 8, since 17 × 0.5 =
                // 8.5 rounds to 8.
                _HATCH_RECT.Height = (int)Math.Round(_HATCH_RECT.Height * fScale);
                // A plain 10 by 10 tile at scale 2.5 becomes 25 by 25.
                _HATCH_RECT.Width = (int)Math.Round(_HATCH_RECT.Width * fScale);
            }

            // Bitmap throws if either side is 0 here, for example a tiny scale on a narrow tile.
            Bitmap bitMap = new Bitmap(_HATCH_RECT.Width, _HATCH_RECT.Height);
            // Branches that draw over the panel build their own bitmap and Graphics later, with
            // origin 0,0. The ones made here serve the tile patterns.
            Graphics g = Graphics.FromImage(bitMap);
            // With transparency requested, the bitmap keeps its initial transparent pixels and
            // only the strokes are drawn.
            if (!bIsTransparent)
            {
                // With a tile rectangle, X and Y are 0 and this fill covers the bitmap. With the
                // panel rectangle the fill starts at the panel's offset, and the branches for
                // those patterns refill a fresh bitmap.
                g.FillRectangle(new SolidBrush(Color.FromName("Control")), _HATCH_RECT);
            }
            // This is a 1-pixel pen. Dash lengths set on it or on its clones are multiples of the
            // pen width.
            Pen pen = new Pen(cHatchColor);
            int nSize;
            int nU;
            int nEle;
            int nMax;
            Point[] points;
            Point[] m_Point;
            Point[] m1_Point;
            GraphicsPath myPath;
            Pen theRedPen;
            CGarveLinView pView;
            switch (strHatchName)
            {
            case "ANGLE":
                // With a 10 by 10 tile, nSize is 2 and the corner runs through (2,2), (2,6) and
                // (6,6).
                nSize = _HATCH_RECT.Width / 5;
                nU = nSize * 3;
                points = new Point[3];
                points[0] = new Point(nSize, nSize);
                points[1] = new Point(nSize, nU);
                points[2] = new Point(nU, nU);

                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);
                break;
            case "ANSI31":
            case "ANSI32":
            case "ANSI33":
            case "ANSI34":
            case "ANSI35":
            case "ANSI36":
            case "ANSI37":
            case "ANSI38":
            case "STEEL":
            case "CORK":
            case "SACNCR":
                // X and Y are reset because the rectangle may be the panel's Bounds, which carries
                // the panel's location. Without this, the fill would start at that offset inside
                // the new bitmap.
                _HATCH_RECT.Y = _HATCH_RECT.X = 0;
                bitMap = new Bitmap(_HATCH_RECT.Width, _HATCH_RECT.Height);
                g = Graphics.FromImage(bitMap);
                if (!bIsTransparent)
                {
                    g.FillRectangle(new SolidBrush(Color.FromName("Control")), _HATCH_RECT);
                }

                // This is the line spacing. At scale 1 it is 5.
                nEle = (int)Math.Round(5 * fScale);
                // The loop below steps by nEle, so a zero step could not advance. Null is returned
                // instead.
                if (nEle == 0)
                {
                    return null;
                }
                // Diagonals are drawn up to the longer side so they still cover the area when the
                // bitmap is wider than it is tall.
                nMax = Math.Max(_HATCH_RECT.Width, _HATCH_RECT.Height);
                // aPen stays null for patterns that use only the solid pen. Every use of aPen
                // below is limited to the names that get a dashed clone here.
                Pen aPen = null;
                // Only these patterns draw with a second, dashed pen. Dash lengths scale with
                // nEle.
                if (strHatchName.Equals("ANSI33") ||
                    strHatchName.Equals("ANSI35") ||
                    strHatchName.Equals("ANSI36") ||
                    strHatchName.Equals("ANSI38") ||
                    strHatchName.Equals("CORK") ||
                    strHatchName.Equals("SACNCR"))
                {
                    aPen = (Pen)pen.Clone();
                    if (strHatchName.Equals("ANSI33"))
                    {
                        // At nEle 5 this gives 10-pixel dashes and 5-pixel gaps.
                        float[] aps = { 2 * nEle, nEle };
                        aPen.DashPattern = aps;
                    }
                    else if (strHatchName.Equals("ANSI35"))
                    {
                        // At nEle 5 this gives a 30-pixel dash, a 5-pixel gap, a fixed 3-pixel
                        // dash and another 5-pixel gap. The short dash does not scale.
                        float[] aps = { 6 * nEle, nEle, 3, nEle };
                        aPen.DashPattern = aps;
                    }
                    else if (strHatchName.Equals("ANSI36") ||
                        strHatchName.Equals("ANSI38"))
                    {
                        // At nEle 5 this gives 20-pixel dashes with 5-pixel gaps.
                        float[] aps = { 4 * nEle, nEle };
                        aPen.DashPattern = aps;
                    }
                    else if (strHatchName.Equals("CORK"))
                    {
                        // Dashes and gaps are equal, 5 pixels each at nEle 5.
                        float[] aps = { nEle, nEle };
                        aPen.DashPattern = aps;
                    }
                    else if (strHatchName.Equals("SACNCR"))
                    {
                        // SACNCR uses 1-pixel dots spaced two steps apart, drawn 2 pixels wide.
                        float[] aps = { 1, 2 * nEle };
                        // Dash lengths scale with pen width, so with width 2 each dot is 2 pixels
                        // long and each gap 20 pixels at nEle 5.
                        aPen.DashPattern = aps;
                        aPen.Width = 2;
                    }
                    else
                    {
                        aPen.DashStyle = DashStyle.DashDot;
                    }
                }

                // j grows by nEle and each line sits at nEle * j. With nEle 5, j runs 0, 5, 10, so
                // the lines fall at 0, 25, 50 and so on.
                for (int j = 0; j < nMax; j += nEle)
                {
                    if (!strHatchName.Equals("ANSI36") &&
                        !strHatchName.Equals("CORK"))
                    {
                        // A 45-degree line from (0, d) to (d, 0). Every pattern here except ANSI36
                        // and CORK has one per step.
                        g.DrawLine(pen, new Point(0, nEle * j), new Point(nEle * j, 0));
                    }
                    if (strHatchName.Equals("ANSI37"))
                    {
                        // ANSI37 adds the opposite diagonal, from (0, nMax - d) down to (d, nMax),
                        // so the two families cross at right angles. Parts below the bitmap are
                        // clipped, for example when nMax is 184 on a 67-high panel.
                        g.DrawLine(pen, new Point(0, nMax - nEle * j), new Point(nEle * j, nMax));
                    }
                    if (strHatchName.Equals("CORK"))
                    {
                        // CORK draws horizontal lines at d / 2 and at d. At nEle 5 and j 5 these
                        // are y 12 and y 25.
                        g.DrawLine(pen, new Point(0, (int)(nEle * j * 0.5)), new Point(nMax, (int)(nEle * j * 0.5)));
                        g.DrawLine(pen, new Point(0, nEle * j), new Point(nMax, nEle * j));
                    }
                    int nTemp = 0;
                    if (strHatchName.Equals("ANSI32") ||
                        strHatchName.Equals("STEEL") ||
                        strHatchName.Equals("ANSI34") ||
                        strHatchName.Equals("ANSI38"))
                    {
                        if (strHatchName.Equals("ANSI32") ||
                            strHatchName.Equals("STEEL") ||
                            strHatchName.Equals("ANSI38"))
                        {
                            // This places a second line 1.5 steps past the main one, e.g. nEle 5
                            // and j 0 give 7.
                            nTemp = (int)(nEle * (j + 1.5));
                        }
                        else
                        {
                            // ANSI34 puts its second line one whole step past the main one: nEle 5
                            // and j 0 give 5.
                            nTemp = nEle * (j + 1);
                        }
                        g.DrawLine(pen, new Point(0, nTemp), new Point(nTemp, 0));
                    }
                    else if (strHatchName.Equals("ANSI33") ||
                        strHatchName.Equals("ANSI35") ||
                        strHatchName.Equals("ANSI36") ||
                        strHatchName.Equals("SACNCR"))
                    {
                        if (strHatchName.Equals("ANSI36"))
                        {
                            // ANSI36 skipped the solid diagonal above, so its main line is drawn
                            // here with the dashed pen.
                            g.DrawLine(aPen, new Point(0, nEle * j), new Point(nEle * j, 0));
                        }
                        // Midway between main lines: nEle * j / 2.
                        nTemp = (int)(nEle * (j * 0.5));
                        // j / nEle is the step count, so SACNCR draws its dotted line only on odd
                        // steps.
                        if (!strHatchName.Equals("SACNCR") ||
                            (strHatchName.Equals("SACNCR") && (j / nEle % 2 != 0)))
                        {
                            g.DrawLine(aPen, new Point(0, nTemp), new Point(nTemp, 0));
                        }
                    }
                    if (strHatchName.Equals("ANSI38") ||
                        strHatchName.Equals("CORK"))
                    {
                        // The crossing diagonal for ANSI38 and CORK uses the dashed pen, unlike
                        // the solid one for ANSI37.
                        g.DrawLine(aPen, new Point(0, nMax - nEle * j), new Point(nEle * j, nMax));
                    }
                }
                break;
            case "AR-B88":
            case "AR-B816":
            case "AR-B816C":
            case "AR-BRSTD":
            case "BRICK":
            case "BRSTONE":
                // Brick rows are as high as the tile is wide. AR-BRSTD stretches the brick to 1.5
                // widths minus 1 and AR-B816 to 2 widths minus 1. With width 10, AR-B816 gives 19,
                // an upper joint at 9 and lower joints at 4 and 14.
                int nWidth = _HATCH_RECT.Width;
                // On a 10 by 10 tile at scale 1 the rows are 5 high. BRICK keeps width 10, with
                // upper joints at 5 and 9 and lower joints at 2 and 7. AR-BRSTD gets width 14,
                // upper joints at 7 and 13, and lower joints at 4 and 9.
                int nHeight = nWidth;
                if (strHatchName.Equals("AR-BRSTD"))
                {
                    nWidth = (int)(nWidth * 1.5);
                    nWidth--;
                }
                else if (strHatchName.Equals("AR-B816") ||
                    strHatchName.Equals("AR-B816C"))
                {
                    nWidth *= 2;
                    nWidth--;
                }
                // The upper course has one joint in the middle. The lower course has joints at the
                // quarters (thirds for AR-BRSTD), so the courses are staggered.
                g.DrawLine(pen, new Point(0, 0), new Point(nWidth, 0));
                g.DrawLine(pen, new Point(0, nHeight / 2), new Point(nWidth, nHeight / 2));
                g.DrawLine(pen, new Point(nWidth / 2, 0), new Point(nWidth / 2, nHeight / 2));
                // The vertical at nWidth - 1 stays inside the row, so the right-edge joint is
                // drawn on this tile rather than left to the next one.
                g.DrawLine(pen, new Point((nWidth - 1), 0), new Point((nWidth - 1), nHeight / 2));
                if (strHatchName.Equals("AR-BRSTD"))
                {
                    g.DrawLine(pen, new Point(nWidth / 3, nHeight / 2), new Point(nWidth / 3, nHeight));
                    g.DrawLine(pen, new Point((nWidth * 2) / 3, nHeight / 2), new Point((nWidth * 2) / 3, nHeight - 1));
                }
                else
                {
                    g.DrawLine(pen, new Point(nWidth / 4, nHeight / 2), new Point(nWidth / 4, nHeight));
                    g.DrawLine(pen, new Point((nWidth * 3) / 4, nHeight / 2), new Point((nWidth * 3) / 4, nHeight - 1));
                }
                break;
            case "AR-PARQ1":
                // With a 24-pixel tile, nEle is 2 and 12 * nEle fills the tile. The four quadrants
                // each hold five strips, turned alternately so that neighbouring quadrants run
                // crosswise.
                nEle = _HATCH_RECT.Width / 12;
                m_Point = new Point[5];
                m1_Point = new Point[5];
                // Quadrant one, top left: five vertical strips at x = nEle to 5 nEle, running from
                // the top down to 6 nEle. At nEle 2 that is x 2 to 10 and y 0 to 12.
                m_Point[0] = new Point(nEle, 0);
                m_Point[1] = new Point(2 * nEle, 0);
                m_Point[2] = new Point(3 * nEle, 0);
                m_Point[3] = new Point(4 * nEle, 0);
                m_Point[4] = new Point(5 * nEle, 0);
                m1_Point[0] = new Point(nEle, 6 * nEle);
                m1_Point[1] = new Point(2 * nEle, 6 * nEle);
                m1_Point[2] = new Point(3 * nEle, 6 * nEle);
                m1_Point[3] = new Point(4 * nEle, 6 * nEle);
                m1_Point[4] = new Point(5 * nEle, 6 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);
                g.DrawLine(pen, m_Point[3], m1_Point[3]);
                g.DrawLine(pen, m_Point[4], m1_Point[4]);

                // Quadrant two, top right: five horizontal strips from x 6 nEle to 12 nEle.
                m_Point[0] = new Point(6 * nEle, nEle);
                m_Point[1] = new Point(6 * nEle, 2 * nEle);
                m_Point[2] = new Point(6 * nEle, 3 * nEle);
                m_Point[3] = new Point(6 * nEle, 4 * nEle);
                m_Point[4] = new Point(6 * nEle, 5 * nEle);
                m1_Point[0] = new Point(12 * nEle, nEle);
                m1_Point[1] = new Point(12 * nEle, 2 * nEle);
                m1_Point[2] = new Point(12 * nEle, 3 * nEle);
                m1_Point[3] = new Point(12 * nEle, 4 * nEle);
                m1_Point[4] = new Point(12 * nEle, 5 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);
                g.DrawLine(pen, m_Point[3], m1_Point[3]);
                g.DrawLine(pen, m_Point[4], m1_Point[4]);

                // Quadrant three, bottom left: horizontal strips at y 7 nEle to 11 nEle.
                m_Point[0] = new Point(0, 7 * nEle);
                m_Point[1] = new Point(0, 8 * nEle);
                m_Point[2] = new Point(0, 9 * nEle);
                m_Point[3] = new Point(0, 10 * nEle);
                m_Point[4] = new Point(0, 11 * nEle);
                m1_Point[0] = new Point(6 * nEle, 7 * nEle);
                m1_Point[1] = new Point(6 * nEle, 8 * nEle);
                m1_Point[2] = new Point(6 * nEle, 9 * nEle);
                m1_Point[3] = new Point(6 * nEle, 10 * nEle);
                m1_Point[4] = new Point(6 * nEle, 11 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);
                g.DrawLine(pen, m_Point[3], m1_Point[3]);
                g.DrawLine(pen, m_Point[4], m1_Point[4]);

                // Quadrant four, bottom right: vertical strips at x 7 nEle to 11 nEle.
                m_Point[0] = new Point(7 * nEle, 6 * nEle);
                m_Point[1] = new Point(8 * nEle, 6 * nEle);
                m_Point[2] = new Point(9 * nEle, 6 * nEle);
                m_Point[3] = new Point(10 * nEle, 6 * nEle);
                m_Point[4] = new Point(11 * nEle, 6 * nEle);
                m1_Point[0] = new Point(7 * nEle, 12 * nEle);
                m1_Point[1] = new Point(8 * nEle, 12 * nEle);
                m1_Point[2] = new Point(9 * nEle, 12 * nEle);
                m1_Point[3] = new Point(10 * nEle, 12 * nEle);
                m1_Point[4] = new Point(11 * nEle, 12 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);
                g.DrawLine(pen, m_Point[3], m1_Point[3]);
                g.DrawLine(pen, m_Point[4], m1_Point[4]);
                // The outline and the two mid lines separate the parquet squares.
                g.DrawRectangle(pen, _HATCH_RECT);
                // The outline drawn just above has its right and bottom edges at 24, one past the
                // last pixel of a 24-pixel tile, so they are clipped. The top and left edges of
                // the next tile close each square.
                g.DrawLine(pen, _HATCH_RECT.Width / 2, 0, _HATCH_RECT.Width / 2, _HATCH_RECT.Height);
                g.DrawLine(pen, 0, _HATCH_RECT.Height / 2, _HATCH_RECT.Width, _HATCH_RECT.Height / 2);
                break;
            case "EARTH":
                // Same quadrant grid as AR-PARQ1, but with three strips per quadrant at odd steps.
                nEle = _HATCH_RECT.Width / 12;
                m_Point = new Point[3];
                m1_Point = new Point[3];
                // At scale 1 the tile is 24 and nEle is 2, so the strips sit at 2, 6 and 10 within
                // each quadrant, shifted by 12 in the right or lower half.
                m_Point[0] = new Point(nEle, 0);
                m_Point[1] = new Point(3 * nEle, 0);
                m_Point[2] = new Point(5 * nEle, 0);
                m1_Point[0] = new Point(nEle, 6 * nEle);
                m1_Point[1] = new Point(3 * nEle, 6 * nEle);
                m1_Point[2] = new Point(5 * nEle, 6 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);

                m_Point[0] = new Point(6 * nEle, nEle);
                m_Point[1] = new Point(6 * nEle, 3 * nEle);
                m_Point[2] = new Point(6 * nEle, 5 * nEle);
                m1_Point[0] = new Point(12 * nEle, nEle);
                m1_Point[1] = new Point(12 * nEle, 3 * nEle);
                m1_Point[2] = new Point(12 * nEle, 5 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);

                m_Point[0] = new Point(0, 7 * nEle);
                m_Point[1] = new Point(0, 9 * nEle);
                m_Point[2] = new Point(0, 11 * nEle);
                m1_Point[0] = new Point(6 * nEle, 7 * nEle);
                m1_Point[1] = new Point(6 * nEle, 9 * nEle);
                m1_Point[2] = new Point(6 * nEle, 11 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);

                m_Point[0] = new Point(7 * nEle, 6 * nEle);
                m_Point[1] = new Point(9 * nEle, 6 * nEle);
                m_Point[2] = new Point(11 * nEle, 6 * nEle);
                m1_Point[0] = new Point(7 * nEle, 12 * nEle);
                m1_Point[1] = new Point(9 * nEle, 12 * nEle);
                m1_Point[2] = new Point(11 * nEle, 12 * nEle);
                g.DrawLine(pen, m_Point[0], m1_Point[0]);
                g.DrawLine(pen, m_Point[1], m1_Point[1]);
                g.DrawLine(pen, m_Point[2], m1_Point[2]);
                break;
            case "AR-BOX":
                // With a 20-pixel tile, nEle is 5. The rectangles form the box motif on a 4 by 4
                // grid.
                nEle = _HATCH_RECT.Width / 4;
                // At nEle 5 this draws a tall box at x 5, y 0, 5 wide and 15 high. Small boxes sit
                // to its left and right at y 5.
                g.DrawRectangle(pen, nEle, 0, nEle, 3 * nEle);
                g.DrawRectangle(pen, 0, nEle, nEle, nEle);
                g.DrawRectangle(pen, 2 * nEle, nEle, nEle, nEle);
                // The height fills whatever remains below 3 nEle: 20 - 15 = 5 at scale 1.
                g.DrawRectangle(pen, nEle, 3 * nEle, nEle, (_HATCH_RECT.Height - 3 * nEle));
                // Sides of nEle - 1 keep the right and bottom edges inside the tile: 15 + 4 = 19
                // on a 20-pixel tile.
                g.DrawRectangle(pen, 3 * nEle, 3 * nEle, nEle - 1, nEle - 1);
                break;
            case "AR-BRELM":
                MessageBox.Show("Under construction");
                break;
            case "AR-RROOF":
                theRedPen = (Pen)pen.Clone();
                Pen theGreenPen = (Pen)pen.Clone();
                // nSize sets the dash lengths. nU and nEle set the row spacing: at scale 1, rows
                // fall at 2, 4 and 6, then 14, 16 and 18, a 12-pixel period.
                nSize = (int)Math.Round(10 * fScale);
                nU = (int)Math.Round(2 * fScale);
                nEle = nU;
                // The loop below ends only when nU passes the height, so a zero step would never
                // end it.
                if (nEle == 0)
                {
                    return null;
                }
                // At nSize 10 the first row uses {20, 10, 20, 10, 60, 10}. The second and third
                // rows use their own patterns, so the joints differ from row to row.
                pen.DashPattern = new float[] { 2 * nSize, nSize, 2 * nSize, nSize, 6 * nSize, nSize };
                theRedPen.DashPattern = new float[] { 13 * nSize, 2 * nSize };
                theGreenPen.DashPattern = new float[] { 6 * nSize, nSize, 3 * nSize, nSize };
                _HATCH_RECT.Y = _HATCH_RECT.X = 0;
                bitMap = new Bitmap(_HATCH_RECT.Width, _HATCH_RECT.Height);
                g = Graphics.FromImage(bitMap);
                if (!bIsTransparent)
                {
                    g.FillRectangle(new SolidBrush(Color.FromName("Control")), _HATCH_RECT);
                }
                // Each pass draws three rows with different dash pens, then skips four steps.
                for (int j = 0; ; j++)
                {
                    g.DrawLine(pen, 0, nU, _HATCH_RECT.Width, nU);

                    nU += nEle;
                    g.DrawLine(theRedPen, 0, nU, _HATCH_RECT.Width, nU);

                    nU += nEle;
                    g.DrawLine(theGreenPen, 0, nU, _HATCH_RECT.Width, nU);

                    nU += 4 * nEle;
                    // Rows are drawn before this test, so the last pass can reach past the bottom
                    // and be clipped. On a 67-high panel at scale 1, passes start at 2, 14, 26,
                    // 38, 50 and 62. The last pass draws rows at 62, 64 and 66, then nU becomes 74
                    // and the loop ends.
                    if (nU > _HATCH_RECT.Height)
                    {
                        break;
                    }
                }
                break;
            case "AR-RSHKE":
                // With a 20-pixel tile, nSize is 1. The shakes are vertical strips of varying
                // width, with bottoms staggered 2 to 4 pixels above the tile edge.
                nSize = (int)Math.Round(_HATCH_RECT.Width / 20.0);
                points = new Point[18];
                // At scale 1 the tile is 20 by 10, so the strips end at y 8, 7 and 6 and split the
                // width at 2, 7, 10, 13 and 15.
                points[0] = new Point(0, 0);
                points[1] = new Point(0, _HATCH_RECT.Height - 2);
                points[2] = new Point((2 * nSize), _HATCH_RECT.Height - 2);
                points[3] = new Point((2 * nSize), 0);
                g.DrawLine(pen, points[0], points[1]);
                g.DrawLine(pen, points[1], points[2]);
                g.DrawLine(pen, points[2], points[3]);

                points[4] = new Point((2 * nSize), _HATCH_RECT.Height - 3);
                points[5] = new Point((7 * nSize), _HATCH_RECT.Height - 3);
                points[6] = new Point((7 * nSize), 0);
                g.DrawLine(pen, points[4], points[5]);
                g.DrawLine(pen, points[5], points[6]);
                points[7] = new Point((7 * nSize), _HATCH_RECT.Height - 4);
                points[8] = new Point((10 * nSize), _HATCH_RECT.Height - 4);
                g.DrawLine(pen, points[7], points[8]);
                points[9] = new Point((10 * nSize), 0);
                points[10] = new Point((10 * nSize), _HATCH_RECT.Height - 3);
                points[11] = new Point((13 * nSize), _HATCH_RECT.Height - 3);
                points[12] = new Point((13 * nSize), 0);
                g.DrawLine(pen, points[9], points[10]);
                g.DrawLine(pen, points[10], points[11]);
                g.DrawLine(pen, points[11], points[12]);
                points[13] = new Point((13 * nSize), _HATCH_RECT.Height - 4);
                points[14] = new Point((15 * nSize), _HATCH_RECT.Height - 4);
                g.DrawLine(pen, points[13], points[14]);
                points[15] = new Point((15 * nSize), 0);
                points[16] = new Point((15 * nSize), _HATCH_RECT.Height - 3);
                points[17] = new Point(_HATCH_RECT.Width, _HATCH_RECT.Height - 3);
                g.DrawLine(pen, points[15], points[16]);
                g.DrawLine(pen, points[16], points[17]);
                break;
            case "AR-CONC":
            case "AR-SAND":
                // Dots are 1-pixel ellipses on a 6 by 6 grid of nEle cells. AR-CONC adds three
                // small closed triangles.
                nEle = _HATCH_RECT.Width / 6;
                points = new Point[9];
                points[0] = new Point(0, 0);
                points[1] = new Point(2 * nEle, 0);
                points[2] = new Point(6 * nEle, 0);
                points[3] = new Point(nEle, nEle);
                points[4] = new Point(4 * nEle, nEle);
                points[5] = new Point(5 * nEle, 2 * nEle);
                points[6] = new Point(3 * nEle, 3 * nEle);
                points[7] = new Point(nEle, 4 * nEle);
                points[8] = new Point(4 * nEle, 5 * nEle);

                Rectangle ellipseRect = Rectangle.Empty;
                Size newSize = new Size(1, 1);
                for (int i = 0; i < points.Length; i++)
                {
                    // A 1 by 1 bounding box makes each ellipse a dot.
                    ellipseRect = new Rectangle(points[i], newSize);
                    g.DrawEllipse(pen, ellipseRect);
                }
                if (strHatchName.Equals("AR-CONC"))
                {
                    points = new Point[4];
                    points[0] = new Point(2 * nEle, nEle);
                    points[1] = new Point(nEle, 2 * nEle);
                    points[2] = new Point(3 * nEle, 3 * nEle);
                    // Repeating the first point closes the triangle, because GraphicsPath.AddLines
                    // joins the points in order without closing the figure.
                    points[3] = points[0];
                    myPath = new GraphicsPath();
                    myPath.AddLines(points);
                    g.DrawPath(pen, myPath);

                    points[0] = new Point(4 * nEle, nEle);
                    points[1] = new Point(5 * nEle, nEle);
                    points[2] = new Point(5 * nEle, 2 * nEle);
                    points[3] = points[0];
                    myPath = new GraphicsPath();
                    myPath.AddLines(points);
                    g.DrawPath(pen, myPath);

                    points[0] = new Point(3 * nEle, 4 * nEle);
                    points[1] = new Point(5 * nEle, 4 * nEle);
                    points[2] = new Point(4 * nEle, 5 * nEle);
                    points[3] = points[0];
                    myPath = new GraphicsPath();
                    myPath.AddLines(points);
                    g.DrawPath(pen, myPath);
                }
                break;
            case "CROSS":
            case "DASH":
            case "FLEX":
            case "ISO02W100":
            case "ISO03W100":
            case "ISO04W100":
            case "ISO05W100":
            case "ISO06W100":
            case "ISO07W100":
            case "ISO08W100":
            case "ISO09W100":
                // nMax is the half-length of each dash. The ISO names override it below.
                nMax = _HATCH_RECT.Width / 4;
                points = new Point[2];
                if (strHatchName.Equals("FLEX") ||
                    strHatchName.Equals("ISO02W100") ||
                    strHatchName.Equals("ISO03W100") ||
                    strHatchName.Equals("ISO04W100") ||
                    strHatchName.Equals("ISO05W100") ||
                    strHatchName.Equals("ISO06W100") ||
                    strHatchName.Equals("ISO07W100") ||
                    strHatchName.Equals("ISO08W100") ||
                    strHatchName.Equals("ISO09W100"))
                {
                    if (strHatchName.Equals("ISO02W100"))
                    {
                        // ISO02W100 uses a half-width dash, so one dash spans the full 40-pixel
                        // tile length.
                        nMax = _HATCH_RECT.Width / 2;
                    }
                    else if (strHatchName.Equals("ISO03W100"))
                    {
                        // ISO03W100 keeps the quarter-width value, 10 on a 40-pixel tile, which
                        // gives a 20-pixel dash.
                        nMax = _HATCH_RECT.Width / 4;
                    }
                    else if (strHatchName.Equals("ISO04W100") ||
                        strHatchName.Equals("ISO05W100") ||
                        strHatchName.Equals("ISO06W100") ||
                        strHatchName.Equals("ISO07W100") ||
                        strHatchName.Equals("ISO08W100") ||
                        strHatchName.Equals("ISO09W100"))
                    {
                        // ISO04 to ISO09 draw a long dash centred at one sixth of the width, then
                        // short dashes and dots after it. Pixels left of 0 are clipped.
                        nMax = _HATCH_RECT.Width * 2 / 5;
                        Point pc = new Point(_HATCH_RECT.Width / 6, _HATCH_RECT.Height * 5 / 6);

                        if (!strHatchName.Equals("ISO07W100"))
                        {
                            g.DrawLine(pen, pc.X - nMax, pc.Y, pc.X + nMax, pc.Y);
                        }
                        else
                        {
                            // ISO07W100 draws no long dash. It only widens nMax to a third of the
                            // width so the dots that follow are placed further along.
                            nMax = _HATCH_RECT.Width / 3;
                        }

                        if (strHatchName.Equals("ISO04W100"))
                        {
                            // ISO04W100 on a 40 by 10 tile has nMax 16 and centre (6, 8). The long
                            // dash spans -10 to 22, and this short dash spans 27 to 32.
                            int nMax1 = nMax + nMax / 3;
                            int nMax2 = nMax1 + nMax / 3;
                            g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                        }
                        else if (strHatchName.Equals("ISO05W100") ||
                            strHatchName.Equals("ISO06W100") ||
                            strHatchName.Equals("ISO07W100") ||
                            strHatchName.Equals("ISO08W100") ||
                            strHatchName.Equals("ISO09W100"))
                        {
                            // nMax1 starts a third of nMax past the long dash, and nMax2 is one
                            // pixel further on, which makes a dot. For ISO05W100 at width 40 the
                            // dot is at x 27 to 28.
                            int nMax1 = nMax + nMax / 3;
                            int nMax2 = nMax1 + 1;
                            if (strHatchName.Equals("ISO08W100") ||
                                strHatchName.Equals("ISO09W100"))
                            {
                                // ISO08W100 and ISO09W100 first draw a fifth-length dash, at x 27
                                // to 30 for width 40. The next mark starts at 33: a dot for
                                // ISO08W100 and a 3-pixel dash for ISO09W100.
                                nMax2 = nMax1 + nMax / 5;
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                                nMax1 = nMax2 + nMax / 5;
                                if (strHatchName.Equals("ISO09W100"))
                                {
                                    nMax2 = nMax1 + nMax / 5;
                                }
                                else
                                {
                                    nMax2 = nMax1 + 1;
                                }
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                                // This break leaves the switch, so ISO08W100 and ISO09W100 draw
                                // nothing further.
                                break;
                            }
                            else
                            {
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                            }
                            if (strHatchName.Equals("ISO05W100"))
                            {
                                // ISO05W100 ends with a short dash, at x 33 to 36 for width 40.
                                nMax1 = nMax2 + nMax / 3;
                                nMax2 = nMax1 + nMax / 5;
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                            }
                            else if (strHatchName.Equals("ISO06W100"))
                            {
                                // ISO06W100 adds two more dots spaced by a sixth of nMax, at x 30
                                // to 31 and 33 to 34 for width 40.
                                nMax1 = nMax2 + nMax / 6;
                                nMax2 = nMax1 + 1;
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                                nMax1 = nMax2 + nMax / 6;
                                nMax2 = nMax1 + 1;
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                            }
                            else if (strHatchName.Equals("ISO07W100"))
                            {
                                // ISO07W100 at width 40 has nMax 13. Its first dot is at x 23 to
                                // 24 and this second one at 27 to 28.
                                nMax1 = nMax2 + nMax / 4;
                                nMax2 = nMax1 + 1;
                                g.DrawLine(pen, pc.X + nMax1, pc.Y, pc.X + nMax2, pc.Y);
                            }
                        }
                        // This break leaves the switch, so ISO04 to ISO09 skip the single-dash
                        // code below.
                        break;
                    }
                    // FLEX, ISO02W100 and ISO03W100 draw one dash. For example, ISO02W100 on a 40
                    // by 10 tile spans x -14 to 26 at y 8, and the left part is clipped.
                    Point p = new Point(_HATCH_RECT.Width / 6, _HATCH_RECT.Height * 5 / 6);
                    g.DrawLine(pen, p.X - nMax, p.Y, p.X + nMax, p.Y);
                    break;
                }
                else
                {
                    // CROSS and DASH use two offset centres, at (3/4 width, 1/4 height) and (1/4
                    // width, 3/4 height), so the marks stagger when tiled.
                    points[0] = new Point((_HATCH_RECT.Width * 3) / 4, _HATCH_RECT.Height / 4);
                    points[1] = new Point(_HATCH_RECT.Width / 4, (_HATCH_RECT.Height * 3) / 4);
                }

                // CROSS and DASH on a 10 by 10 tile have nMax 2 and centres (7, 2) and (2, 7),
                // which give dashes from x 5 to 9 and from x 0 to 4.
                for (int i = 0; i < points.Length; i++)
                {
                    g.DrawLine(
                        pen, points[i].X - nMax, points[i].Y,
                        points[i].X + nMax, points[i].Y);
                }
                if ((strHatchName.Equals("ISO04W100") ||
                    strHatchName.Equals("ISO05W100") ||
                    strHatchName.Equals("ISO06W100")))
                {
                    for (int i = 0; i < points.Length; i++)
                    {
                        g.DrawLine(
                            pen, points[i].X + nMax, points[i].Y,
                            points[i].X + nMax + nMax / 2, points[i].Y);
                    }
                }
                if (strHatchName.Equals("CROSS"))
                {
                    // CROSS adds a vertical arm of the same half-length through each centre,
                    // making two plus signs.
                    for (int i = 0; i < points.Length; i++)
                    {
                        g.DrawLine(
                            pen, points[i].X, points[i].Y - nMax,
                            points[i].X, points[i].Y + nMax);
                    }
                }
                break;
            case "ISO10W100":
            case "ISO11W100":
            case "ISO12W100":
            case "ISO13W100":
            case "ISO14W100":
            case "ISO15W100":
                // These patterns draw dash runs along y = height / 4. They differ only in the gap
                // and dash lengths, taken as fractions of the width.
                if (strHatchName.Equals("ISO10W100") ||
                    strHatchName.Equals("ISO13W100"))
                {
                    // On a 40 by 10 tile, nMax is 10, nMin is 5 and y is 2. The first two dashes
                    // span 0 to 10 and 15 to 25.
                    nMax = _HATCH_RECT.Width / 4;
                    int nMin = _HATCH_RECT.Width / 8;
                    int nX = 0;
                    int nY;
                    nY = nX + nMax;
                    int nZ = _HATCH_RECT.Height / 4;
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                    nX = nY + nMin;
                    nY = nX + nMax;
                    g.DrawLine(pen, nX, nZ, nY, nZ);

                    if (strHatchName.Equals("ISO10W100"))
                    {
                        // ISO10W100 ends with a 2-pixel dash at 32 to 34 on a 40-pixel tile.
                        nX = nY + (int)(nMin * 1.5);
                        nY = nX + nMax / 4;
                    }
                    else
                    {
                        // ISO13W100 ends with a 5-pixel dash at 30 to 35.
                        nX = nY + nMin;
                        nY = nX + nMax / 2;
                    }
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                }
                else if (strHatchName.Equals("ISO11W100"))
                {
                    // At width 40, ISO11W100 draws dashes at 0 to 10, 15 to 25 and 30 to 35.
                    nMax = _HATCH_RECT.Width / 4;
                    int nMin = _HATCH_RECT.Width / 8;
                    int nX = 0;
                    int nY;
                    nY = nX + nMax;
                    int nZ = _HATCH_RECT.Height / 4;
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                    nX = nY + nMin;
                    nY = nX + nMax;
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                    nX = nY + nMin;
                    nY = nX + nMax / 2;
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                }
                else if (strHatchName.Equals("ISO12W100") ||
                        strHatchName.Equals("ISO14W100") ||
                        strHatchName.Equals("ISO15W100"))
                {
                    nMax = _HATCH_RECT.Width / 4;
                    // nMin is a fifth of the width here, 8 at width 40, so the second dash starts
                    // at 18.
                    int nMin = _HATCH_RECT.Width / 5;
                    int nX = 0;
                    int nY;
                    nY = nX + nMax;
                    int nZ = _HATCH_RECT.Height / 4;
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                    nX = nY + nMin;
                    if (strHatchName.Equals("ISO14W100"))
                    {
                        // The second dash of ISO14W100 is 1.2 times as long, spanning 18 to 30 at
                        // width 40.
                        nY = nX + (int)(nMax * 1.2);
                    }
                    else if (strHatchName.Equals("ISO15W100"))
                    {
                        // ISO15W100 uses half the gap instead, so its second dash spans 14 to 24
                        // at width 40.
                        nX = nY + nMin / 2;
                        nY = nX + nMax;
                    }
                    else
                    {
                        nY = nX + nMax;
                    }
                    g.DrawLine(pen, nX, nZ, nY, nZ);
                }
                break;
            case "HONEY":
                // The hexagon has side nSize. The factors 0.866 and 1.732 are √3/2 and √3, so with
                // nSize 10 the height is 17, matching the 30 by 17 tile.
                nSize = _HATCH_RECT.Width / 3;
                // At nSize 10 the vertices are (5,0), (15,0), (20,8), (15,17), (5,17) and (0,8).
                points = new Point[7];
                points[0] = new Point((int)(0.5 * nSize), 0);
                points[1] = new Point((int)(1.5 * nSize), 0);
                points[2] = new Point(2 * nSize, (int)(0.866 * nSize));
                points[3] = new Point((int)(1.5 * nSize), (int)(1.732 * nSize));

                points[4] = new Point((int)(0.5 * nSize), (int)(1.732 * nSize));
                points[5] = new Point(0, (int)(0.866 * nSize));
                points[6] = points[0];

                // The bottom edge from points[3] to points[4] is not drawn. At y 17 it would fall
                // just outside the 17-high tile, and the tile below supplies it with its top edge.
                g.DrawLine(pen, points[0], points[1]);
                g.DrawLine(pen, points[1], points[2]);
                g.DrawLine(pen, points[2], points[3]);

                g.DrawLine(pen, points[4], points[5]);
                g.DrawLine(pen, points[5], points[6]);
                g.DrawLine(pen, points[6], points[0]);

                // A joining stroke reaches the right edge so that tiled hexagons connect.
                Point p3 = new Point(3 * nSize + 1, (int)(0.866 * nSize));
                // p3 lies at x 31, past the edge of the 30-pixel tile, so the stroke is clipped
                // where the next tile's left vertex at (0, 8) begins.
                g.DrawLine(pen, points[2], p3);
                break;
            case "DOLMIT":
            case "ESCHER":
            case "HOUND":
            case "LINE":
            case "PLAST":
            case "PLAST1":
            case "NET":
            case "BRASS":
            case "TRANS":
            case "CLAY":
            case "GRATE":
            case "INSUL":
            case "MUDST":
            case "AR-HBONE":
                // This is the line spacing. At scale 1 it is 3.
                nEle = (int)Math.Round(3 * fScale);
                // Every loop below steps by nEle or a multiple of it, and AR-HBONE's inner loop
                // also advances by nEle, so zero must be refused here.
                if (nEle == 0)
                {
                    return null;
                }
                // m_Pen is the secondary, styled pen. Cloning keeps the colour and the width of 1.
                Pen m_Pen = (Pen)pen.Clone();
                if (strHatchName.Equals("BRASS") || strHatchName.Equals("INSUL"))
                {
                    m_Pen.DashStyle = DashStyle.Dash;
                }
                else if (strHatchName.Equals("MUDST"))
                {
                    // At nEle 3 this is {9, 3, 3, 3, 3, 3}: a long dash followed by two short
                    // ones.
                    m_Pen.DashPattern = new float[] { 3 * nEle, nEle, nEle, nEle, nEle, nEle };
                }
                else if (strHatchName.Equals("DOLMIT"))
                {
                    if (nEle == 0)
                    {
                        return null;
                    }
                    // At nEle 3 this gives 12-pixel dashes and 12-pixel gaps.
                    m_Pen.DashPattern = new float[] { 4 * nEle, 4 * nEle };
                }
                else
                {
                    // Every other name in this group, including LINE, PLAST, NET and GRATE, gets a
                    // dotted secondary pen.
                    m_Pen.DashStyle = DashStyle.Dot;
                }
                // The wider pen replaces only the main pen. m_Pen was cloned earlier and keeps
                // width 1.
                if (strHatchName.Equals("PLAST"))
                {
                    // PLAST draws its main lines 3 pixels wide.
                    pen = new Pen(cHatchColor, (float)3.0);
                }
                // Same reason as in the ANSI branch: the rectangle may carry the panel's location.
                _HATCH_RECT.Y = _HATCH_RECT.X = 0;
                bitMap = new Bitmap(_HATCH_RECT.Width, _HATCH_RECT.Height);
                g = Graphics.FromImage(bitMap);
                if (!bIsTransparent)
                {
                    g.FillRectangle(new SolidBrush(Color.FromName("Control")), _HATCH_RECT);
                }

                // Every third line is solid. The others use the dashed pen.
                if (strHatchName.Equals("INSUL"))
                {
                    uint num = 0;
                    // j counts in steps of nEle and lines fall at nEle * j, so at nEle 3 the lines
                    // are at y 0, 9, 18 and so on. Every third line, starting with y 18, is solid.
                    // j runs up to the height, so lines past the bottom are clipped, and a 67-high
                    // panel shows eight lines.
                    for (int j = 0; j < _HATCH_RECT.Height; j += nEle)
                    {
                        num++;
                        if (num % 3 == 0)
                        {
                            g.DrawLine(pen, new Point(0, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                        }
                        else
                        {
                            g.DrawLine(m_Pen, new Point(0, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                        }
                    }
                    break;
                }
                else if (strHatchName.Equals("AR-HBONE"))
                {
                    // The herringbone grid is drawn rotated 45 degrees. The loops run to twice the
                    // width so the rotated pattern still covers the bitmap.
                    Matrix matrix = new Matrix();
                    matrix.RotateAt(45,
                        new PointF(0, -5 * nEle),
                        MatrixOrder.Append);
                    // RotateAt turns every drawing call that follows about (0, -5 nEle), which is
                    // (0, -15) at scale 1, until the transform is reset below.
                    g.Transform = matrix;

                    // At scale 1 each step is 9 long and the offset nU is 3.
                    nSize = nEle * 3;
                    nU = nEle;
                    int nX = 0;
                    int nY = nX;

                    for (int j = 0; ; j++)
                    {
                        nX = j * nSize;
                        nY = (-1) * j * nSize;
                        // On the 184-wide panel, the outer loop stops once j * 9 exceeds 368,
                        // which happens at j 41.
                        if (Math.Abs(nY) > _HATCH_RECT.Width * 2)
                        {
                            break;
                        }
                        for (int k = 0; ; k++)
                        {
                            // Each inner pass draws a 9-pixel horizontal, a 12-pixel vertical and
                            // a 3-pixel cross stroke, then moves 3 right and 3 down.
                            g.DrawLine(pen, nX, nY, nX + nSize, nY);
                            g.DrawLine(pen, nX, nY, nX, nY + nU + nSize);
                            g.DrawLine(pen, nX, nY + nU, nX + nU, nY + nU);

                            nY += nU;
                            nX += nU;

                            // The inner loop advances diagonally by nU each pass and stops only
                            // through this test.
                            if (nX > _HATCH_RECT.Width * 2)
                            {
                                break;
                            }
                        }
                        nX = nY = 0;
                    }
                    g.ResetTransform();
                }
                else if (strHatchName.Equals("MUDST"))
                {
                    // Every other line starts 5 pixels in, which staggers the dash pattern.
                    int nSign = 0;
                    int nCount = 0;
                    for (int j = 0; j < _HATCH_RECT.Height; j += nEle)
                    {
                        nCount++;
                        // Odd-numbered lines (the first, third and so on) start at x 5, and
                        // even-numbered ones start at x 0.
                        nSign = (nCount % 2 == 0) ? 0 : 5;
                        g.DrawLine(m_Pen, new Point(nSign, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                    }
                }
                else
                {
                    for (int j = 0; j < _HATCH_RECT.Height; j += nEle)
                    {
                        // With nEle 3, j takes the values 0, 3, 6, 9 and so on. j 0, 6 and 12 give
                        // dotted lines at y 0, 18 and 36. j 9 and 27 give 2-pixel solid lines at y
                        // 27 and 81. All other steps use the main pen.
                        if (strHatchName.Equals("CLAY"))
                        {
                            // Multiples of 18 satisfy both tests and take this first branch, so
                            // they get the dotted line.
                            if (j % 6 == 0)
                            {
                                g.DrawLine(m_Pen, new Point(0, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                                continue;
                            }
                            else if (j % 9 == 0)
                            {
                                theRedPen = (Pen)pen.Clone();
                                theRedPen.Width = 2;
                                g.DrawLine(theRedPen, new Point(0, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                                continue;
                            }
                        }

                        g.DrawLine(pen, new Point(0, nEle * j), new Point(_HATCH_RECT.Width, nEle * j));
                        if (strHatchName.Equals("PLAST1") && j % 2 == 0)
                        {
                            // PLAST1 triples the line on even j. At nEle 3, j 0, 6 and 12 give
                            // groups at y -2/0/2, 16/18/20 and 34/36/38.
                            g.DrawLine(pen, new Point(0, nEle * j - 2), new Point(_HATCH_RECT.Width, nEle * j - 2));
                            g.DrawLine(pen, new Point(0, nEle * j + 2), new Point(_HATCH_RECT.Width, nEle * j + 2));
                        }
                        if (strHatchName.Equals("BRASS") || strHatchName.Equals("TRANS"))
                        {
                            // BRASS adds a dashed line and TRANS a dotted line midway. At nEle 3
                            // and j 3, this line is at y 4.
                            nSize = (int)(nEle * (j * 0.5));
                            g.DrawLine(m_Pen, new Point(0, nSize), new Point(_HATCH_RECT.Width, nSize));
                        }
                    }

                    // DOLMIT adds dashed diagonals every two steps.
                    if (strHatchName.Equals("DOLMIT"))
                    {
                        // At nEle 3, j steps by 6, so the diagonals cut the axes at 0, 18, 36 and
                        // so on.
                        for (int j = 0; j < _HATCH_RECT.Width; j += 2 * nEle)
                        {
                            g.DrawLine(m_Pen, new Point(0, nEle * j), new Point(nEle * j, 0));
                        }
                    }
                    if (strHatchName.Equals("NET") ||
                        strHatchName.Equals("GRATE"))
                    {
                        if (strHatchName.Equals("GRATE"))
                        {
                            // GRATE doubles the spacing of its vertical lines compared with NET.
                            nEle *= 2;
                        }

                        // Vertical lines fall at nEle * j, with j stepping by nEle. NET at nEle 3
                        // gives x 0, 9, 18, matching its horizontal spacing. GRATE at nEle 6 gives
                        // x 0, 36, 72.
                        for (int j = 0; j < _HATCH_RECT.Width; j += nEle)
                        {
                            g.DrawLine(pen, new Point(nEle * j, 0), new Point(nEle * j, _HATCH_RECT.Height));
                        }
                    }
                }
                break;
            case "NET3":
                // The top edge, both diagonals and the mid line. At scale 1 the tile is 10 by 20.
                g.DrawLine(pen, 0, 0, _HATCH_RECT.Width, 0);
                g.DrawLine(pen, 0, 0, _HATCH_RECT.Width, _HATCH_RECT.Height);

                g.DrawLine(pen, 0, _HATCH_RECT.Height, _HATCH_RECT.Width, 0);
                g.DrawLine(pen, 0, _HATCH_RECT.Height / 2, _HATCH_RECT.Width, _HATCH_RECT.Height / 2);
                break;
            case "SQUARE":
                // With a 10-pixel tile, the square starts at 2 with side 6. Division comes before
                // the multiply, so 10 / 5 * 3 is 6.
                int nX1 = _HATCH_RECT.Width / 5;
                int nY1 = nX1;
                int nWidth1 = _HATCH_RECT.Width / 5 * 3;
                int nHeight1 = nWidth1;
                g.DrawRectangle(pen, nX1, nY1, nWidth1, nHeight1);
                break;
            case "DOTS":
            case "GRASS":
            case "SWAMP":
                points = null;
                if (strHatchName.Equals("GRASS"))
                {
                    points = new Point[2];
                    points[0] = new Point((_HATCH_RECT.Width * 3) / 4, _HATCH_RECT.Height / 4);
                    points[1] = new Point(_HATCH_RECT.Width / 4, (_HATCH_RECT.Height * 3) / 4);
                }
                else
                {
                    // DOTS and SWAMP share these three dots, which fall at (2, 2), (5, 7) and (7,
                    // 2) on a 10 by 10 tile. GRASS uses (7, 2) and (2, 7).
                    nSize = _HATCH_RECT.Width / 4;
                    nU = _HATCH_RECT.Height / 4;
                    points = new Point[3];
                    points[0] = new Point(nSize, nSize);
                    points[1] = new Point(_HATCH_RECT.Width / 2, (_HATCH_RECT.Height * 3) / 4);
                    points[2] = new Point((_HATCH_RECT.Width * 3) / 4, nSize);
                }
                for (int j = 0; j < points.Length; j++)
                {
                    g.DrawEllipse(pen, points[j].X, points[j].Y, 1, 1);
                }
                break;
            case "TRIANG":
            case "HEX":
            case "STARS":
                // Closed outlines repeat the first point at the end so that AddLines closes the
                // shape.
                nSize = _HATCH_RECT.Width / 6;
                nU = _HATCH_RECT.Height / 6;
                points = null;
                if (strHatchName.Equals("TRIANG"))
                {
                    points = new Point[4];
                    // TRIANG on a 10 by 10 tile runs through (1, 1), (5, 8) and (8, 1), then back
                    // to the start.
                    points[0] = new Point(nSize, nSize);
                    points[1] = new Point(_HATCH_RECT.Width / 2, (_HATCH_RECT.Height * 5) / 6);
                    points[2] = new Point((_HATCH_RECT.Width * 5) / 6, nSize);
                    points[3] = new Point(nSize, nSize);
                }
                else if (strHatchName.Equals("HEX"))
                {
                    nEle = _HATCH_RECT.Width / 6;
                    points = new Point[7];
                    // HEX on a 10-pixel tile has nEle 1, which gives vertices (2,1), (1,3), (2,5),
                    // (4,5), (5,3) and (4,1).
                    points[0] = new Point(2 * nEle, nEle);
                    points[1] = new Point(nEle, 3 * nEle);
                    points[2] = new Point(2 * nEle, 5 * nEle);

                    points[3] = new Point(4 * nEle, 5 * nEle);
                    points[4] = new Point(5 * nEle, 3 * nEle);
                    points[5] = new Point(4 * nEle, nEle);
                    points[6] = points[0];
                }
                else if (strHatchName.Equals("STARS"))
                {
                    nEle = _HATCH_RECT.Width / 6;
                    points = new Point[13];
                    // STARS traces twelve points around the centre (3 nEle, 3 nEle), plus a
                    // closing repeat of the first.
                    points[0] = new Point(3 * nEle, nEle);
                    points[1] = new Point(2 * nEle, 2 * nEle);
                    points[2] = new Point(nEle, 2 * nEle);

                    points[3] = new Point(2 * nEle, 3 * nEle);
                    points[4] = new Point(nEle, 4 * nEle);
                    points[5] = new Point(2 * nEle, 4 * nEle);

                    points[6] = new Point(3 * nEle, 5 * nEle);
                    points[7] = new Point(4 * nEle, 4 * nEle);
                    points[8] = new Point(5 * nEle, 4 * nEle);

                    points[9] = new Point(4 * nEle, 3 * nEle);
                    points[10] = new Point(5 * nEle, 2 * nEle);
                    points[11] = new Point(4 * nEle, 2 * nEle);
                    points[12] = points[0];
                }
                if (points == null || points.Length == 0)
                {
                    pView = MainForm.m_MainFoorm.GetActiveView();
                    pView.SetStatusInfo("Point array is empty", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                }
                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);
                break;
            case "ZIGZAG":
                myPath = null;
                points = null;
                // The zigzag is stepped on a 4 by 4 grid of nEle cells. The four paths line up
                // with neighbouring tiles.
                nEle = _HATCH_RECT.Width / 4;
                points = new Point[3];
                // On a 10-pixel tile nEle is 2, so the paths use coordinates from 0 to 8. This
                // first path is the corner piece at the top left.
                points[0] = new Point(nEle, 0);
                points[1] = new Point(nEle, nEle);
                points[2] = new Point(0, nEle);
                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);

                points = new Point[7];
                points[0] = new Point(3 * nEle, 0);
                points[1] = new Point(3 * nEle, nEle);
                points[2] = new Point(2 * nEle, nEle);
                points[3] = new Point(2 * nEle, 2 * nEle);
                points[4] = new Point(nEle, 2 * nEle);
                points[5] = new Point(nEle, 3 * nEle);
                points[6] = new Point(0, 3 * nEle);
                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);

                points = new Point[7];
                points[0] = new Point(4 * nEle, nEle);
                points[1] = new Point(4 * nEle, 2 * nEle);
                points[2] = new Point(3 * nEle, 2 * nEle);
                points[3] = new Point(3 * nEle, 3 * nEle);
                points[4] = new Point(2 * nEle, 3 * nEle);
                points[5] = new Point(2 * nEle, 4 * nEle);
                points[6] = new Point(nEle, 4 * nEle);
                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);

                points = new Point[3];
                points[0] = new Point(4 * nEle, 3 * nEle);
                points[1] = new Point(4 * nEle, 4 * nEle);
                points[2] = new Point(3 * nEle, 4 * nEle);
                myPath = new GraphicsPath();
                myPath.AddLines(points);
                g.DrawPath(pen, myPath);
                break;
            // The name has no drawing branch. The bitmap keeps only its background fill and is
            // still returned.
            default:
                // Reporting needs the main form's active view. The method returns the filled
                // bitmap either way.
                pView = MainForm.m_MainFoorm.GetActiveView();
                pView.SetStatusInfo("Unknow hatch", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                break;
            }

            // Only the last Graphics is disposed here. The caller owns the returned bitmap.
            g.Dispose();
            return bitMap;
        }

        private void pictureBoxForegroundColor_Click(object sender, System.EventArgs e)
        {
            // These two pickers redraw only through Invalidate and Update. The Paint handler draws
            // only on tab 1, so the new colour shows once that tab is active.
            DialogResult dr = colorDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                pictureBoxForegroundColor.BackColor = colorDialog.Color;

                panelPreview.Invalidate();
                panelPreview.Update();
            }
        }

        private void pictureBoxBackgroundColor_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = colorDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                pictureBoxBackgroundColor.BackColor = colorDialog.Color;

                panelPreview.Invalidate();
                panelPreview.Update();
            }
        }

        private void comboBoxCommonHatch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also fired when _DrawPreview, DoPersistance or SetData set the index in code.
            _DrawPreview();
        }

        /// <summary>
        /// The caller owns the returned brush.
        /// </summary>
        public static System.Drawing.Drawing2D.HatchBrush getHatchBrush(HatchStyle hs,
            Color ForeColor,Color BackColor)
        {
            // The HatchStyle picks the pattern, ForeColor draws the lines and BackColor fills the
            // gaps.
            HatchBrush hb = new HatchBrush(hs, ForeColor,BackColor);
            return hb;
        }

        /// <summary>
        /// Only tab 1 is drawn here. The other tabs rely on BackgroundImage or BackColor.
        /// </summary>
        private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                // The combo items must match HatchStyle member names, since Enum.Parse throws on
                // any other text.
                string str = this.comboBoxCommonHatch.SelectedItem.ToString();
                // For example, "DiagonalCross" parses to HatchStyle.DiagonalCross. "Min" and "Max"
                // parse to enum aliases equal to Horizontal and LargeGrid.
                HatchStyle hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), str);
                HatchBrush brush = getHatchBrush(hatchStyle,
                    pictureBoxForegroundColor.BackColor,
                    pictureBoxBackgroundColor.BackColor);

                // The fill covers the whole client area, so the reset BackColor is hidden once
                // this runs.
                this.panelPreview.CreateGraphics().FillRectangle(brush,
                    this.panelPreview.ClientRectangle);
            }
        }

        /// <summary>
        /// Applies the shared table to the controls. An empty table means first use, so defaults
        /// are set instead.
        /// </summary>
        private void DoPersistance()
		{
			if (HT.Count == 0)
			{
				// Selecting item 0 fires listViewSystemHatch_SelectedIndexChanged, so the preview
				// redraws during the restore.
				listViewSystemHatch.Items[0].Selected = true;
				// Index 9 is scale "1.0".
				comboBoxScale.SelectedIndex = 9;
				comboBoxCommonHatch.SelectedIndex = 0;
				return;
			}
			if (HT.Contains("PICK_OBJ"))
            {
                // Each stored value is cast straight to its type. A value of another type, for
                // example one from a merged caller table, throws InvalidCastException during Load.
                radioButtonPickObject.Checked    = (bool)HT["PICK_OBJ"];
                // Both buttons are set so that a stored false selects the inside-point option.
                radioButtonPickInsidePoint.Checked = !radioButtonPickObject.Checked;
            }
            if (HT.Contains("EREASE_BOUNDER"))
            {
                checkBoxEreaseBounder.Checked = (bool)HT["EREASE_BOUNDER"];
            }
			// The tab is restored before the selections, so its redraw sees the older selection
			// state. Load redraws at the end.
			if (HT.Contains("TAB_INDEX"))
			{
				// Must be 0 to 3. The tab change fires tabControl1_SelectedIndexChanged, which
				// draws a preview with the selections as they stand at that point.
				tabControl1.SelectedIndex = (int)HT["TAB_INDEX"];
			}
	        int n;
			// The stored index must still be within the 66 system items.
			if (HT.Contains("SYS_HATCH_INDEX"))
			{
				n = (int)HT["SYS_HATCH_INDEX"];
				listViewSystemHatch.Items[n].Selected = true;
			}
			if (HT.Contains("SYS_HATCH_MODIFIED"))
			{
				checkBoxModifiedImage.Checked = (bool)HT["SYS_HATCH_MODIFIED"];
			}
			if (HT.Contains("SYS_HATCH_SCALE"))
			{
				// Must be 0 to 27, the positions of the scale items.
				comboBoxScale.SelectedIndex = (int)HT["SYS_HATCH_SCALE"];
			}
			if (HT.Contains("SYS_HATCH_COLOR"))
			{
				pictureBoxColor.BackColor = (Color)HT["SYS_HATCH_COLOR"];
			}
			if (HT.Contains("HATCH_STYLE_IND"))
			{
				// Must be 0 to 55, the positions of the hatch style items.
				comboBoxCommonHatch.SelectedIndex = (int)HT["HATCH_STYLE_IND"];
			}
			if (HT.Contains("FORE_COLOR"))
			{
				pictureBoxForegroundColor.BackColor = (Color)HT["FORE_COLOR"];
			}
			if (HT.Contains("BACK_COLOR"))
			{
				pictureBoxBackgroundColor.BackColor = (Color)HT["BACK_COLOR"];
			}
			if (HT.Contains("HATCH_COLOR"))
			{
				BtnPureColor.BackColor = (Color)HT["HATCH_COLOR"];
			}
			// The index refers to the add-on list at save time. It is applied only while it is
			// still in range after files are added or removed.
			if (HT.Contains("ADD_ON_HATCH"))	
			{
                n = (int)HT["ADD_ON_HATCH"];
                if (n < listViewAddonHatch.Items.Count)
                {
                    listViewAddonHatch.Items[n].Selected = true;
                }
			}
		}

		/// <summary>
		/// Writes every setting into the shared table, whichever tab is active.
		/// </summary>
		private void SetData()
		{
            // Clearing first means keys not written this time, such as ADD_ON_HATCH or
            // SYS_HATCH_RECT, do not survive from an earlier call.
            HT.Clear();

			HT["PICK_OBJ"] = radioButtonPickObject.Checked;
            HT["EREASE_BOUNDER"] = checkBoxEreaseBounder.Checked;
			// TAB_INDEX is what tells a caller which of the source values written below applies.
			HT["TAB_INDEX"] = tabControl1.SelectedIndex;
			// A system selection is forced because SYS_HATCH_INDEX, HATCH_IMAGE and IMAGE_NAME are
			// always written.
			if (listViewSystemHatch.SelectedIndices.Count == 0)
			{
				// Selecting here also updates the visible list and fires its redraw before the
				// dialog closes.
				listViewSystemHatch.Items[0].Selected = true;
			}
			int index = listViewSystemHatch.SelectedIndices[0];
            HT["SYS_HATCH_INDEX"] = index;
            // This is the stock icon, not the modified image.
            HT["HATCH_IMAGE"] = listViewSystemHatch.LargeImageList.Images[index];
			// IMAGE_NAME holds the item text, which is the name CreateModifiedImage expects.
			HT["IMAGE_NAME"] = listViewSystemHatch.SelectedItems[0].Text;
            HT["SYS_HATCH_MODIFIED"] = checkBoxModifiedImage.Checked;
            if (comboBoxScale.SelectedIndex < 0)
            {
                comboBoxScale.SelectedIndex = 9;
            }
            // Both the index and the parsed value are stored. DoPersistance reads back the index;
            // the float is not read back in this dialog.
            HT["SYS_HATCH_SCALE"] = comboBoxScale.SelectedIndex;
            // The text is one of the fixed items, e.g. index 9 is "1.0".
            HT["SYS_SCALE_VALUE"] = float.Parse(comboBoxScale.Text, CultureInfo.InvariantCulture);
            // Colours are stored as Color values, and DoPersistance casts them back with (Color).
            HT["SYS_HATCH_COLOR"] = pictureBoxColor.BackColor;
            // SYS_HATCH_RECT is stored only when the last generated image used the 10 by 10 tile.
            // Rectangle equality compares position and size.
            if (_HATCH_RECT == HATCH_RECT)
            {
                HT["SYS_HATCH_RECT"] = _HATCH_RECT;
            }

			if (comboBoxCommonHatch.SelectedIndex < 0)
			{
				comboBoxCommonHatch.SelectedIndex = 0;
			}
			HT["HATCH_STYLE_IND"] = comboBoxCommonHatch.SelectedIndex;

			string str = comboBoxCommonHatch.SelectedItem.ToString();
			HatchStyle hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), str);
			// The style is parsed here as well as in the Paint handler, so a combo item that is
			// not a HatchStyle name makes OK throw.
			HT["HATCH_STYLE"] = hatchStyle;
			HT["FORE_COLOR"] = pictureBoxForegroundColor.BackColor;
			HT["BACK_COLOR"] = pictureBoxBackgroundColor.BackColor;
			// The plain colour is read from the button's BackColor.
			HT["HATCH_COLOR"] = BtnPureColor.BackColor;
			// A non-empty add-on list always ends up with a selection.
			if (listViewAddonHatch.SelectedIndices.Count == 0 && listViewAddonHatch.Items.Count > 0)
			{
				listViewAddonHatch.Items[0].Selected = true;
			}
			if (listViewAddonHatch.SelectedIndices.Count > 0)
			{
				index = listViewAddonHatch.SelectedIndices[0];

                // ADD_ON_HATCH is a position in the list. It stays valid only while the add-on
                // folder keeps the same files in the same order.
                HT["ADD_ON_HATCH"] = index;
				// This overwrites the system image written above. HATCH_IMAGE holds the add-on
				// image whenever the add-on list has items, and TAB_INDEX tells which tab was
				// active.
				HT["HATCH_IMAGE"] = listViewAddonHatch.LargeImageList.Images[listViewAddonHatch.Items[index].ImageIndex];
			}
		}

		/// <summary>
		/// Returns the shared table itself, so later SetData calls change what callers hold.
		/// </summary>
		public static Hashtable GetData()
		{
			return HT;
		}

		/// <summary>
		/// Turns on or off the pick mode, boundary erase and Create Hatch controls together.
		/// </summary>
		public void SetEditState(bool b)
		{
            // OK, Cancel and the tabs stay enabled whatever the value of b.
            radioButtonPickInsidePoint.Enabled = b;
            radioButtonPickObject.Enabled = b;
            checkBoxEreaseBounder.Enabled = b;
            btnHatch.Enabled = b;
		}

		/// <summary>
		/// The help file path is relative to the current directory.
		/// </summary>
		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// KeywordIndex opens the help file's index at the given keyword.
			Help.ShowHelp(this,
				"Help\\SelvaTix.chm",
				HelpNavigator.KeywordIndex,
				"Dialogbox Hatch Type Selection");
		}
	}
}
