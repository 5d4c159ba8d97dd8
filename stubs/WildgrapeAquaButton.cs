// Stand-in for Wildgrape.Aqua.Controls.Button (an Aqua-style button), which no package registry
// serves here. It holds only the members SelvaTix calls: a plain Button with Pulse and
// SizeToLabel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wildgrape.Aqua.Controls
{
	/// <summary>A Button that can size itself to its text.</summary>
	public class Button : System.Windows.Forms.Button
	{
		private bool pulse;
		private bool sizeToLabel = true;

		/// <summary>Kept; the stand-in does not animate (the Aqua button pulses while it is the default).</summary>
		[DefaultValue(false)]
		public bool Pulse
		{
			get { return pulse; }
			set { pulse = value; }
		}

		/// <summary>True: the button grows to fit its text.</summary>
		[DefaultValue(true)]
		public bool SizeToLabel
		{
			get { return sizeToLabel; }
			set
			{
				sizeToLabel = value;
				FitToText();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitToText();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitToText();
		}

		private void FitToText()
		{
			if (!sizeToLabel)
				return;
			Size text = TextRenderer.MeasureText(Text ?? "", Font);
			int width = Math.Max(MinimumSize.Width, text.Width + 24);
			int height = Math.Max(MinimumSize.Height, text.Height + 10);
			Size = new Size(Math.Max(Width, width), Math.Max(Height, height));
		}
	}
}
