using System;
using System.Collections.Generic;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaTix.Tests
{
	/// <summary>Closes every modal window (message boxes, dialogs) that opens while an action runs.</summary>
	static class Modal
	{
		/// <summary>Runs the action; each modal form is handed to answer (then closed if still open).
		/// Returns the captions of the modal windows seen.</summary>
		public static List<string> Run(Action action, Action<Form> answer = null)
		{
			// Modal forms already open belong to an outer Run (a dialog whose button opens a message box).
			var handled = new HashSet<Form>();
			foreach (Form f in Application.OpenForms)
				if (f.Modal && f.Visible) handled.Add(f);
			var outer = new HashSet<Form>(handled);
			var captions = new List<string>();
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				var open = new List<Form>();
				foreach (Form f in Application.OpenForms) open.Add(f);
				foreach (Form f in open)
				{
					if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
					handled.Add(f);
					captions.Add(f.Text);
					if (answer != null) answer(f);
					if (f.Visible) f.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally
			{
				timer.Stop();
				timer.Dispose();
				// The dialogs are disposed here, as their callers leave them to the finalizer, which
				// fails under Mono for a form that had an owner.
				foreach (Form f in handled)
					if (!outer.Contains(f) && !f.Visible) f.Dispose();
			}
			return captions;
		}
	}
}
