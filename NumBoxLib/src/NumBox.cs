/*
 * Restricts a Windows Forms text box to text that parses as the numeric type chosen through
 * InputType. Typed characters, Ctrl+V or Shift+Insert pastes, and assignments to Text are each
 * checked. The check builds the text the edit would produce and passes it to IsValid. When the
 * control loses focus, text that fails the stricter check is cleared and a zero value is rewritten
 * as "0".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NumBoxLib 
{
	/// <summary>
	/// A text box that only accepts numeric input of the selected type.
	/// </summary>
	public class NumBox: System.Windows.Forms.TextBox
	{
		public enum NUM_TYPE{CURRENCY,DECIMAL,FLOAT,DOUBLE,SHORT_INTEGER,INTEGER,LONG_INTEGER}
		
		private NUM_TYPE m_inpType = NUM_TYPE.FLOAT;

		public NumBox()
		{
			// An empty context menu replaces the default one, so right-click paste is unavailable
			// and pastes arrive only through the keys ProcessCmdKey checks.
			this.ContextMenu = new ContextMenu();
		}
		[Description("Sets the numeric type allowed"),
			Category("Behavior"),
			DefaultValue(NumBox.NUM_TYPE.FLOAT)]
		public NUM_TYPE InputType
		{
			get{return this.m_inpType;}
			set{this.m_inpType = value;}
		}

		public override string Text
		{
			get{return base.Text;}
			set
			{
				// An invalid value is dropped silently, keeping the previous text.
				bool bIsValid = this.IsValid(value,true);
				if(bIsValid) base.Text = value;
			}
		}
		/// <summary>
		/// Null or empty text is always valid. The user flag also accepts a lone "-" as an entry in
		/// progress; OnLeave passes false, so a bare dash is cleared there.
		/// </summary>
		private bool IsValid(string val, bool user)
		{
			bool rtn = true;
			bool bIsEmpty = (val == null || val.Equals(String.Empty) || val.Equals(""));
			if(bIsEmpty) 
				return rtn;

			if(user)
			{
				bool bIsDash = val.Equals("-");

				if(bIsDash) 
					return rtn;
			}

			try
			{
				switch(this.m_inpType)
				{
					case NUM_TYPE.CURRENCY:
					{
						decimal num = decimal.Parse(val);
						// For "12.345" the substring from the dot is ".345", length 4, so it
						// fails; "12.34" gives 3 and passes.
						int pos = val.IndexOf(".");
						if(pos != -1)
							rtn = val.Substring(pos).Length <= 3;
						break;
					}
					case NUM_TYPE.FLOAT:
					{
						float num = float.Parse(val);
						break;
					}
					case NUM_TYPE.DOUBLE:
					{
						double num = double.Parse(val);
						break;
					}
					case NUM_TYPE.DECIMAL:
					{
						decimal num = decimal.Parse(val);
						break;
					}
					case NUM_TYPE.SHORT_INTEGER:
					{
						short num = short.Parse(val);
						break;
					}
					case NUM_TYPE.INTEGER:
					{
						int num = int.Parse(val);
						break;
					}
					case NUM_TYPE.LONG_INTEGER:
					{
						long num = long.Parse(val);
						break;
					}
					default:
						throw(new ApplicationException());
				}//end switch(m_inpType)
			}
			catch
			{
				// Any parse failure, including overflow such as 40000 for SHORT_INTEGER, marks the
				// text invalid.
				rtn = false;
			}
			return rtn;
		}//end IsValid()

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert))
			{
				IDataObject dataObj = Clipboard.GetDataObject();
				// The clipboard text replaces the current selection, so the result matches what
				// the box would hold after the paste.
				string val = base.Text.Substring(0,this.SelectionStart)
					+  (string)dataObj.GetData(DataFormats.Text)
					+ base.Text.Substring(this.SelectionStart+this.SelectionLength);

				//validate the string to paste
				bool bIsValid = this.IsValid(val,true);
				// Returning true marks the key as handled, so the base paste never runs.
				if(!bIsValid) return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		protected override void OnLeave(EventArgs e)
		{
			if(base.Text != "")
			{
				bool bIsValid = this.IsValid(base.Text,false);
				if(!bIsValid) 
				{
					base.Text = "";
				}
				else 
				{
					// Values such as "-0" or "0.00" equal zero and are rewritten as "0".
					if(double.Parse(base.Text)==0)
					{
						base.Text = "0";
					}
				}
			}
			base.OnLeave (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			bool bIsControl = Char.IsControl(key);
			if(!bIsControl)
			{
				//don't allow the user to use the space key.
				bool bIsSpaceKey = (key.ToString() == " ");
				if(bIsSpaceKey) 
				{
					e.Handled = true;
					return;
				}
				string val = base.Text.Substring(0,this.SelectionStart)
					+key.ToString()
					+ base.Text.Substring(this.SelectionStart+this.SelectionLength);

				bool bIsValid = this.IsValid(val,true);
				// Setting Handled discards the character before the base control inserts it;
				// control characters such as backspace skip this check.
				if(!bIsValid) e.Handled = true;
			}

			base.OnKeyPress (e);
		}
	}
}
