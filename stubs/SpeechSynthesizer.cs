// Stand-in for System.Speech.Synthesis.SpeechSynthesizer, which Mono does not have. It holds only
// what SelvaTix calls (SpeakAsync): the text goes to espeak-ng (Debian's espeak-ng package); where
// that program is missing, nothing is spoken and nothing fails.
using System;
using System.Diagnostics;

namespace System.Speech.Synthesis
{
	public class SpeechSynthesizer : IDisposable
	{
		/// <summary>Starts speaking the text and returns at once, without waiting for the speech.</summary>
		public void SpeakAsync(string textToSpeak)
		{
			if (string.IsNullOrEmpty(textToSpeak))
				return;
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo("espeak-ng", "--stdin");
				psi.UseShellExecute = false;
				psi.CreateNoWindow = true;
				psi.RedirectStandardInput = true;
				psi.RedirectStandardOutput = true;
				psi.RedirectStandardError = true;
				Process p = Process.Start(psi);
				if (p == null)
					return;
				// The output (such as a missing sound device's complaint) is read and dropped.
				p.OutputDataReceived += delegate { };
				p.ErrorDataReceived += delegate { };
				p.BeginOutputReadLine();
				p.BeginErrorReadLine();
				p.StandardInput.Write(textToSpeak);
				p.StandardInput.Close();
			}
			catch (Exception)
			{
				// No speech program here: say nothing.
			}
		}

		public void Dispose()
		{
		}
	}
}
