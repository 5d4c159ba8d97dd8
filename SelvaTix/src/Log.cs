using System;

namespace SelvaTix
{
	/// <summary>
	/// Reports an exception in the main window's log (the output window) and in its status bar.
	/// </summary>
	public class Log
	{
		public void DoException(object sender, Exception e)
		{
			string strText = DateTime.Now.ToString() + " " + (sender == null ? "" : sender.GetType().Name + ": ") + e.Message;
			MainForm mainForm = MainForm.m_MainFoorm;
			if (mainForm == null)
				return;
			DummyOutputWindow ow = mainForm.GetOutputWindow();
			if (ow != null)
				ow.TxtBox.AppendText(strText + Environment.NewLine + e.StackTrace + Environment.NewLine);
			mainForm.SetStatusInfo(e.Message);
		}
	}
}
