/*
 * Shows a modal scaling dialog where the user picks X and Y scale factors, uniform or separate
 * mode, whether to keep the originals, and the base point to scale around, then returns these
 * choices in a static Hashtable. The constructor restores the last confirmed settings from that
 * table, adjusts them for the selection count, and calls _setState so the enabled controls match
 * the radios. Radio events also run through _setState. OK fills the table via _setReturnData
 * before closing, and callers read it with getReturnData. Cancel, Select Objects and Pick Point
 * close with Cancel, Retry and Abort and leave the table untouched.
 */
namespace SelvaTix
{
	/// <summary>
	/// Summary description for DlgScale.
	/// </summary>
	public class DlgScale : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnHelp;

		private System.Windows.Forms.RadioButton radioButtonUniform;
		private System.Windows.Forms.RadioButton radioButtonSeparate;

		private System.Windows.Forms.Label labelTimeX;
		private NumBoxLib.NumBox textBoxScaleX;
		private System.Windows.Forms.Label labelTimeY;
		private NumBoxLib.NumBox textBoxScaleY;
		private System.Windows.Forms.Label labelScaleX;
		private System.Windows.Forms.Label labelScaleY;
		private System.Windows.Forms.CheckBox checkBoxKeepOrigin;
		/// <summary>
		/// All five radios sit directly on the form, so with AutoCheck on they would form one group
		/// and picking a base would clear Uniform or Separate; the three base radios turn AutoCheck
		/// off to stay a separate group.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonBaseGroupCenter;
		private System.Windows.Forms.RadioButton radioButtonBaseIndivadualCenter;
		private System.Windows.Forms.RadioButton radioButtonPickBase;
		private System.Windows.Forms.Panel panelSeparater;
		/// <summary>
		/// Closes the dialog with DialogResult.Retry, and Pick Point closes it with Abort; neither
		/// runs _setReturnData.
		/// </summary>
		private System.Windows.Forms.Button buttonSelectObject;
		private System.Windows.Forms.Button BtnPickPoint;

		private System.Windows.Forms.Label lblPointX;
		private System.Windows.Forms.Label lblPointY;

		private NumBoxLib.NumBox textBoxPointX;
		private NumBoxLib.NumBox textBoxPointY;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip=new System.Windows.Forms.ToolTip();
		/// <summary>
		/// Every DlgScale instance shares this table, and getReturnData hands out this same object,
		/// so a caller holding it sees it cleared and refilled on the next OK.
		/// </summary>
		static System.Collections.Hashtable ht = new System.Collections.Hashtable();

		public DlgScale(int nSelectedObj, System.Drawing.PointF pt)
		{
			InitializeComponent();

			// A default-constructed PointF means no picked point was passed, so the designer's
			// "0.0" values stay in the point boxes.
			if(pt != System.Drawing.PointF.Empty)
			{
				// MaxLength limits only typing, so a longer coordinate such as 123.456 still
				// appears in full here.
				textBoxPointX.Text = "" + pt.X;
				textBoxPointY.Text = "" + pt.Y;
			}

			// The table is static and filled only on OK, so settings persist across dialog
			// instances; it is empty until the first OK.
			if(ht.Count > 0)
			{
				// A non-empty table always holds every key, because _setReturnData clears it and
				// then adds all six together. Assigning Text raises TextChanged, so the restored
				// value passes through _inputCheck.
				textBoxScaleX.Text = (string)ht["SCALE_X"];
				textBoxScaleY.Text = (string)ht["SCALE_Y"];

				// Both radios are set explicitly because the saved flag decides Uniform versus
				// Separate, and each CheckedChanged calls _setState.
				radioButtonUniform.Checked = (bool)ht["IS_UNIFORM"];
				radioButtonSeparate.Checked = !((bool)ht["IS_UNIFORM"]);

				checkBoxKeepOrigin.Checked = (bool)ht["KEEP_ORIGIN"];

				// 1 = picked point, 2 = each object's center, 3 = group center, matching
				// _setReturnData. Any other value, including the 0 written when no base radio is
				// checked, leaves the designer default (picked point).
				switch((int)ht["BASE_CENTER"])
				{
					case 1:
						radioButtonPickBase.Checked = true;
						radioButtonBaseIndivadualCenter.Checked = false;
						radioButtonBaseGroupCenter.Checked = false;
						break;
					case 2:
						radioButtonPickBase.Checked = false;
						radioButtonBaseIndivadualCenter.Checked = true;
						radioButtonBaseGroupCenter.Checked = false;
						break;
					case 3:
						radioButtonPickBase.Checked = false;
						radioButtonBaseIndivadualCenter.Checked = false;
						radioButtonBaseGroupCenter.Checked = true;
						break;
					default:
						break;
				}
			}

			// Every branch of the if-else below assigns Text outright, so this suffix is replaced
			// in all cases.
			this.Text += ", Object Selected: " + nSelectedObj;

			// A group center needs at least two objects; with zero or one object a restored
			// group-center choice falls back to individual center and that option is disabled.
			if(nSelectedObj < 2)
			{
				if(radioButtonBaseGroupCenter.Checked)
				{
					// With AutoCheck off, checking this radio does not clear the others, so the
					// next line clears group center itself.
					radioButtonBaseIndivadualCenter.Checked = true;
				}
				radioButtonBaseGroupCenter.Checked = false;
				// Disabling the radio keeps the user from choosing group center by clicking it.
				radioButtonBaseGroupCenter.Enabled = false;
			}

			// Runs after the restored and adjusted checks so the Y box and the pick-point controls
			// match the final radio state.
			_setState();

			// With no selection only Cancel, Select Objects and Pick Point can close the dialog.
			BtnOK.Enabled = (nSelectedObj > 0);

			if(nSelectedObj > 0)
			{
				if(nSelectedObj == 1)
				{
					// This replaces the caption, so the text appended above never shows.
					this.Text = "Scaling: One object selected";
				}
				else
				{
					this.Text = "Scaling: " + nSelectedObj +" objects selected";
				}
			}
			else
			{
				this.Text = "Scaling: No object selected";
			}

			// setting for the tooltip
			tooltip.AutoPopDelay=5000;
			// Delays are in milliseconds: a tip appears after 1 s, hides after 5 s, and reappears
			// after 0.5 s when moving to another control.
			tooltip.InitialDelay=1000;
			tooltip.ReshowDelay=500;
			tooltip.ShowAlways=true;

			//다이얼로그내에서 툴팁을 자동으로 표시하도록 한다
			tooltip.SetToolTip(this.radioButtonUniform, "Scale factor, both X and Y direction take the same value");
			tooltip.SetToolTip(this.radioButtonSeparate, "Scale factor, X and Y direction take differant value");
			tooltip.SetToolTip(this.checkBoxKeepOrigin, "Keep original object or delete it");
			tooltip.SetToolTip(this.textBoxScaleX, "X - Scale fact");
			tooltip.SetToolTip(this.textBoxScaleY, "Y - Scale fact");
			tooltip.SetToolTip(this.BtnPickPoint, "Common scale factor taken from screen mouse moving");
			tooltip.SetToolTip(this.buttonSelectObject, "Close the dialogbox to change base point (right clicking)");
			tooltip.SetToolTip(this.radioButtonPickBase, "Base point is the last right-clicked point");
			tooltip.SetToolTip(this.radioButtonBaseIndivadualCenter, "Base point is the center point of selected object");
			tooltip.SetToolTip(this.radioButtonBaseGroupCenter, "Base point is the common center point of all selected objects. \r\t Enabled only when more object selected");
			tooltip.SetToolTip(this.BtnOK, "Done with options. Do the mirror action");
			tooltip.SetToolTip(this.BtnCancel, "Cancel the action and all selection set, return to screen selection mode");
			tooltip.SetToolTip(this.BtnHelp, "Online component explaination");

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so it stays null and only
			// base.Dispose does any work.
			if( disposing )
			{
				if (components != null)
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
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnHelp = new System.Windows.Forms.Button();
			this.radioButtonUniform = new System.Windows.Forms.RadioButton();
			this.radioButtonSeparate = new System.Windows.Forms.RadioButton();
			this.BtnPickPoint = new System.Windows.Forms.Button();
			this.labelTimeX = new System.Windows.Forms.Label();
			this.textBoxScaleX = new NumBoxLib.NumBox();
			this.labelTimeY = new System.Windows.Forms.Label();
			this.textBoxScaleY = new NumBoxLib.NumBox();
			this.labelScaleX = new System.Windows.Forms.Label();
			this.labelScaleY = new System.Windows.Forms.Label();
			this.checkBoxKeepOrigin = new System.Windows.Forms.CheckBox();
			this.radioButtonBaseGroupCenter = new System.Windows.Forms.RadioButton();
			this.radioButtonBaseIndivadualCenter = new System.Windows.Forms.RadioButton();
			this.radioButtonPickBase = new System.Windows.Forms.RadioButton();
			this.panelSeparater = new System.Windows.Forms.Panel();
			this.buttonSelectObject = new System.Windows.Forms.Button();
			this.lblPointX = new System.Windows.Forms.Label();
			this.lblPointY = new System.Windows.Forms.Label();
			this.textBoxPointX = new NumBoxLib.NumBox();
			this.textBoxPointY = new NumBoxLib.NumBox();
			this.SuspendLayout();
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnOK.Location = new System.Drawing.Point(182, 139);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 13;
			this.BtnOK.Text = "&OK";
			this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnCancel.Location = new System.Drawing.Point(263, 139);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 14;
			this.BtnCancel.Text = "&Cancel";
			// 
			// BtnHelp
			// 
			this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnHelp.Location = new System.Drawing.Point(344, 139);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new System.Drawing.Size(72, 23);
			this.BtnHelp.TabIndex = 15;
			this.BtnHelp.Text = "&Help";
			this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// radioButtonUniform
			// 
			this.radioButtonUniform.Checked = true;
			this.radioButtonUniform.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUniform.Location = new System.Drawing.Point(8, 8);
			this.radioButtonUniform.Name = "radioButtonUniform";
			this.radioButtonUniform.Size = new System.Drawing.Size(96, 24);
			this.radioButtonUniform.TabIndex = 1;
			this.radioButtonUniform.TabStop = true;
			this.radioButtonUniform.Text = "Uniform Value";
			this.radioButtonUniform.CheckedChanged += new System.EventHandler(this.radioButtonUniform_CheckedChanged);
			// 
			// radioButtonSeparate
			// 
			this.radioButtonSeparate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonSeparate.Location = new System.Drawing.Point(8, 38);
			this.radioButtonSeparate.Name = "radioButtonSeparate";
			this.radioButtonSeparate.Size = new System.Drawing.Size(104, 24);
			this.radioButtonSeparate.TabIndex = 4;
			this.radioButtonSeparate.Text = "Separate Value";
			this.radioButtonSeparate.CheckedChanged += new System.EventHandler(this.radioButtonSeparate_CheckedChanged);
			// 
			// BtnPickPoint
			// 
			this.BtnPickPoint.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.BtnPickPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnPickPoint.Location = new System.Drawing.Point(101, 139);
			this.BtnPickPoint.Name = "BtnPickPoint";
			this.BtnPickPoint.Size = new System.Drawing.Size(74, 23);
			this.BtnPickPoint.TabIndex = 12;
			this.BtnPickPoint.Text = "&Pick Point >";
			// 
			// labelTimeX
			// 
			this.labelTimeX.Location = new System.Drawing.Point(240, 10);
			this.labelTimeX.Name = "labelTimeX";
			this.labelTimeX.Size = new System.Drawing.Size(32, 16);
			this.labelTimeX.TabIndex = 21;
			this.labelTimeX.Text = "Time";
			// 
			// textBoxScaleX
			// 
			this.textBoxScaleX.Location = new System.Drawing.Point(160, 8);
			this.textBoxScaleX.MaxLength = 5;
			this.textBoxScaleX.Name = "textBoxScaleX";
			this.textBoxScaleX.Size = new System.Drawing.Size(80, 20);
			this.textBoxScaleX.TabIndex = 2;
			this.textBoxScaleX.Text = "2.0";
			this.textBoxScaleX.WordWrap = false;
			this.textBoxScaleX.TextChanged += new System.EventHandler(this.textBoxScaleX_TextChanged);
			// 
			// labelTimeY
			// 
			this.labelTimeY.Location = new System.Drawing.Point(240, 43);
			this.labelTimeY.Name = "labelTimeY";
			this.labelTimeY.Size = new System.Drawing.Size(32, 16);
			this.labelTimeY.TabIndex = 22;
			this.labelTimeY.Text = "Time";
			// 
			// textBoxScaleY
			// 
			this.textBoxScaleY.Enabled = false;
			this.textBoxScaleY.Location = new System.Drawing.Point(160, 40);
			this.textBoxScaleY.MaxLength = 5;
			this.textBoxScaleY.Name = "textBoxScaleY";
			this.textBoxScaleY.Size = new System.Drawing.Size(80, 20);
			this.textBoxScaleY.TabIndex = 5;
			this.textBoxScaleY.Text = "0.5";
			this.textBoxScaleY.WordWrap = false;
			this.textBoxScaleY.TextChanged += new System.EventHandler(this.textBoxScaleY_TextChanged);
			// 
			// labelScaleX
			// 
			this.labelScaleX.Location = new System.Drawing.Point(112, 12);
			this.labelScaleX.Name = "labelScaleX";
			this.labelScaleX.Size = new System.Drawing.Size(48, 16);
			this.labelScaleX.TabIndex = 21;
			this.labelScaleX.Text = "Scale X:";
			// 
			// labelScaleY
			// 
			this.labelScaleY.Location = new System.Drawing.Point(112, 44);
			this.labelScaleY.Name = "labelScaleY";
			this.labelScaleY.Size = new System.Drawing.Size(48, 16);
			this.labelScaleY.TabIndex = 22;
			this.labelScaleY.Text = "Scale Y:";
			// 
			// checkBoxKeepOrigin
			// 
			this.checkBoxKeepOrigin.Checked = true;
			this.checkBoxKeepOrigin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxKeepOrigin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxKeepOrigin.Location = new System.Drawing.Point(8, 72);
			this.checkBoxKeepOrigin.Name = "checkBoxKeepOrigin";
			this.checkBoxKeepOrigin.Size = new System.Drawing.Size(136, 24);
			this.checkBoxKeepOrigin.TabIndex = 7;
			this.checkBoxKeepOrigin.Text = "Keep Original Objects";
			// 
			// radioButtonBaseGroupCenter
			// 
			this.radioButtonBaseGroupCenter.AutoCheck = false;
			this.radioButtonBaseGroupCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBaseGroupCenter.Location = new System.Drawing.Point(304, 112);
			this.radioButtonBaseGroupCenter.Name = "radioButtonBaseGroupCenter";
			this.radioButtonBaseGroupCenter.Size = new System.Drawing.Size(120, 24);
			this.radioButtonBaseGroupCenter.TabIndex = 10;
			this.radioButtonBaseGroupCenter.TabStop = true;
			this.radioButtonBaseGroupCenter.Text = "Base Group Center";
			this.radioButtonBaseGroupCenter.Click += new System.EventHandler(this.radioButtonBaseGroupCenter_Click);
			// 
			// radioButtonBaseIndivadualCenter
			// 
			this.radioButtonBaseIndivadualCenter.AutoCheck = false;
			this.radioButtonBaseIndivadualCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBaseIndivadualCenter.Location = new System.Drawing.Point(160, 112);
			this.radioButtonBaseIndivadualCenter.Name = "radioButtonBaseIndivadualCenter";
			this.radioButtonBaseIndivadualCenter.Size = new System.Drawing.Size(144, 24);
			this.radioButtonBaseIndivadualCenter.TabIndex = 9;
			this.radioButtonBaseIndivadualCenter.Text = "Base Indivadual Center";
			this.radioButtonBaseIndivadualCenter.Click += new System.EventHandler(this.radioButtonBaseIndivadualCenter_Click);
			// 
			// radioButtonPickBase
			// 
			this.radioButtonPickBase.AutoCheck = false;
			this.radioButtonPickBase.Checked = true;
			this.radioButtonPickBase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonPickBase.Location = new System.Drawing.Point(8, 112);
			this.radioButtonPickBase.Name = "radioButtonPickBase";
			this.radioButtonPickBase.Size = new System.Drawing.Size(152, 24);
			this.radioButtonPickBase.TabIndex = 8;
			this.radioButtonPickBase.TabStop = true;
			this.radioButtonPickBase.Text = "Just Picked Screen Point";
			this.radioButtonPickBase.Click += new System.EventHandler(this.radioButtonPickBase_Click);
			// 
			// panelSeparater
			// 
			this.panelSeparater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSeparater.Location = new System.Drawing.Point(8, 104);
			this.panelSeparater.Name = "panelSeparater";
			this.panelSeparater.Size = new System.Drawing.Size(408, 4);
			this.panelSeparater.TabIndex = 23;
			// 
			// buttonSelectObject
			// 
			this.buttonSelectObject.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.buttonSelectObject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSelectObject.Location = new System.Drawing.Point(7, 139);
			this.buttonSelectObject.Name = "buttonSelectObject";
			this.buttonSelectObject.Size = new System.Drawing.Size(88, 23);
			this.buttonSelectObject.TabIndex = 11;
			this.buttonSelectObject.Text = "&Select Objects >";
			// 
			// lblPointX
			// 
			this.lblPointX.Location = new System.Drawing.Point(292, 12);
			this.lblPointX.Name = "lblPointX";
			this.lblPointX.Size = new System.Drawing.Size(48, 16);
			this.lblPointX.TabIndex = 24;
			this.lblPointX.Text = "Point X:";
			// 
			// lblPointY
			// 
			this.lblPointY.Location = new System.Drawing.Point(292, 44);
			this.lblPointY.Name = "lblPointY";
			this.lblPointY.Size = new System.Drawing.Size(48, 16);
			this.lblPointY.TabIndex = 25;
			this.lblPointY.Text = "Point Y:";
			// 
			// textBoxPointX
			// 
			this.textBoxPointX.Location = new System.Drawing.Point(336, 8);
			this.textBoxPointX.MaxLength = 5;
			this.textBoxPointX.Name = "textBoxPointX";
			this.textBoxPointX.Size = new System.Drawing.Size(80, 20);
			this.textBoxPointX.TabIndex = 3;
			this.textBoxPointX.Text = "0.0";
			this.textBoxPointX.WordWrap = false;
			// 
			// textBoxPointY
			// 
			this.textBoxPointY.Location = new System.Drawing.Point(336, 40);
			this.textBoxPointY.MaxLength = 5;
			this.textBoxPointY.Name = "textBoxPointY";
			this.textBoxPointY.Size = new System.Drawing.Size(80, 20);
			this.textBoxPointY.TabIndex = 6;
			this.textBoxPointY.Text = "0.0";
			this.textBoxPointY.WordWrap = false;
			// 
			// DlgScale
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(426, 171);
			this.Controls.Add(this.textBoxPointX);
			this.Controls.Add(this.textBoxPointY);
			this.Controls.Add(this.lblPointY);
			this.Controls.Add(this.lblPointX);
			this.Controls.Add(this.panelSeparater);
			this.Controls.Add(this.radioButtonBaseIndivadualCenter);
			this.Controls.Add(this.radioButtonBaseGroupCenter);
			this.Controls.Add(this.checkBoxKeepOrigin);
			this.Controls.Add(this.radioButtonSeparate);
			this.Controls.Add(this.radioButtonUniform);
			this.Controls.Add(this.BtnPickPoint);
			this.Controls.Add(this.BtnHelp);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.labelTimeX);
			this.Controls.Add(this.textBoxScaleX);
			this.Controls.Add(this.labelTimeY);
			this.Controls.Add(this.textBoxScaleY);
			this.Controls.Add(this.labelScaleX);
			this.Controls.Add(this.labelScaleY);
			this.Controls.Add(this.radioButtonPickBase);
			this.Controls.Add(this.buttonSelectObject);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.HelpButton = true;
			this.Name = "DlgScale";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scale Definition";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public System.Collections.Hashtable getReturnData()
		{
			// Returns the shared table itself. It is empty until the first OK and otherwise holds
			// the values from the most recent OK, even if this dialog was cancelled.
			return ht;
		}
	
		/// <summary>
		/// Keeps only digits, '-' and '.' in their original order; it does not check that the
		/// result parses, e.g. "1.2.3" or "-" pass through unchanged.
		/// </summary>
		private string _inputCheck(string _value)
		{
			// Returning early gives the same result as the loop would, an empty string.
			if(_value=="")return _value;
			string str=_value;
			string s="";
			for(int i=0;i<str.Length;i++)
			{
				// Only ASCII digits are kept. For example, "1a.5" becomes "1.5" and "2,0" becomes
				// "20".
				if(str[i]=='-'||str[i]=='.'||str[i]=='0'||str[i]=='1'||str[i]=='2'||str[i]=='3'||str[i]=='4'||str[i]=='5'||str[i]=='6'||str[i]=='7'||str[i]=='8'||str[i]=='9')
				{
					s+=str[i];
				}
			}
			return s;
		}

		/// <summary>
		/// Clears the static table first so every key is written fresh; the constructor reads all
		/// five settings back by these names.
		/// </summary>
		private void _setReturnData()
		{
			// Both point boxes are read before the table is touched; if either cannot be read the
			// dialog stays open and the saved settings are left as they were.
			float fPointX, fPointY;
			if(!float.TryParse(textBoxPointX.Text, out fPointX) || !float.TryParse(textBoxPointY.Text, out fPointY))
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			ht.Clear();

			// The scale factors are stored as the boxes' filtered text rather than numbers, so an
			// empty or malformed value such as "1.2.3" reaches the table as it is.
			ht.Add("SCALE_X", textBoxScaleX.Text);
			ht.Add("SCALE_Y", textBoxScaleY.Text);

			ht.Add("IS_UNIFORM", radioButtonUniform.Checked);
            
			ht.Add("KEEP_ORIGIN", checkBoxKeepOrigin.Checked);

			// Group center is tested first, so it would win if more than one base radio were
			// checked. The click handlers keep only one checked.
			if(radioButtonBaseGroupCenter.Checked)
			{
				ht.Add("BASE_CENTER", 3);
			}
			else if(radioButtonBaseIndivadualCenter.Checked)
			{
				ht.Add("BASE_CENTER", 2);
			}
			else if(radioButtonPickBase.Checked)
			{
				ht.Add("BASE_CENTER", 1);
			}
			else
			{
				ht.Add("BASE_CENTER", 0);
			}

			// The constructor does not read PICKED_POINT back; it refills the point boxes from its
			// pt argument instead.
			ht.Add("PICKED_POINT", new System.Drawing.PointF(fPointX, fPointY) );
		}

		private void radioButtonUniform_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching modes raises CheckedChanged on both radios, so _setState runs twice. That
			// is harmless because it only copies radio state onto Enabled flags.
			_setState();
		}

		private void radioButtonSeparate_CheckedChanged(object sender, System.EventArgs e)
		{
			_setState();
		}

		/// <summary>
		/// Scale Y is editable only in separate mode, and the point boxes and Pick Point only when
		/// the base is the picked point.
		/// </summary>
		private void _setState()
		{
			// In uniform mode the Y box is only disabled; its text is kept and is still saved as
			// SCALE_Y.
			textBoxScaleY.Enabled = !radioButtonUniform.Checked;

			bool isPickState = radioButtonPickBase.Checked;
			BtnPickPoint.Enabled = isPickState;
			textBoxPointX.Enabled = isPickState;
			textBoxPointY.Enabled = isPickState;
		}

		private void textBoxScaleX_TextChanged(object sender, System.EventArgs e)
		{
			// Setting Text inside TextChanged raises the event again; the second pass returns the
			// same string, so the repeat stops there.
			textBoxScaleX.Text = _inputCheck(textBoxScaleX.Text);
		}

		private void textBoxScaleY_TextChanged(object sender, System.EventArgs e)
		{
			// Filters the Y box the same way as X, and the repeat stops the same way.
			textBoxScaleY.Text = _inputCheck(textBoxScaleY.Text);
		}

		/// <summary>
		/// The base radios have AutoCheck off, so these Click handlers keep the three options
		/// mutually exclusive by hand.
		/// </summary>
		private void radioButtonPickBase_Click(object sender, System.EventArgs e) 
		{
			// _setState runs after the checks change, so Pick Point and the point boxes follow the
			// new base choice.
			radioButtonBaseGroupCenter.Checked = false;
			radioButtonBaseIndivadualCenter.Checked = false;
			radioButtonPickBase.Checked = true;

			_setState();
		}

		private void radioButtonBaseIndivadualCenter_Click(object sender, System.EventArgs e)
		{
			radioButtonBaseGroupCenter.Checked = false;
			radioButtonBaseIndivadualCenter.Checked = true;
			radioButtonPickBase.Checked = false;
			
			_setState();
		}


		private void radioButtonBaseGroupCenter_Click(object sender, System.EventArgs e)
		{
			radioButtonBaseGroupCenter.Checked = true;
			radioButtonBaseIndivadualCenter.Checked = false;
			radioButtonPickBase.Checked = false;

			_setState();
		}

		/// <summary>
		/// BtnOK's DialogResult closes the dialog after this handler runs, so the table is filled
		/// only when the user confirms with OK.
		/// </summary>
		private void BtnOK_Click(object sender, System.EventArgs e)
		{
			_setReturnData();
		}

		private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file at its keyword index entry "Dialogbox Scale". BtnHelp has no
			// DialogResult, so the dialog stays open.
			System.Windows.Forms.Help.ShowHelp (this, "Help\\SelvaTix.chm", System.Windows.Forms.HelpNavigator.KeywordIndex,  "Dialogbox Scale");
		}
	}
}
