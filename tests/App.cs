using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace SelvaTix.Tests
{
	/// <summary>Starts SelvaTix as its Main does (behind the trial check), runs a test body once the
	/// main window shows, then closes the window.</summary>
	static class App
	{
		public static void Run(Action<MainForm> body)
		{
			CopyBesideExe(Path.Combine("Cursors", "ObjSelect.cur"));
			MainForm before = MainForm.m_MainFoorm;
			Exception failure = null;
			bool ran = false, inBody = false;
			var timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				if (inBody) return;
				MainForm main = MainForm.m_MainFoorm;
				if (ran || main == null || main == before || !main.Visible)
				{
					CloseModals();
					return;
				}
				ran = inBody = true;
				try { body(main); }
				catch (Exception e) { failure = e; }
				inBody = false;
				// A drawing left changed asks whether to save it: the answer is No.
				Modal.Run(main.Close, f =>
				{
					foreach (Control c in f.Controls)
						if (c is Button && c.Text.Replace("&", "") == "No") ((Button)c).PerformClick();
				});
			};
			timer.Start();
			try
			{
				typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			finally { timer.Dispose(); }
			// libgdiplus can free a font twice when the finalizer thread deletes fonts while this
			// thread draws: the last test's finalizers run here, with this thread waiting.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
			if (!ran) throw new InvalidOperationException("The main window never showed");
		}

		/// <summary>The program reads some files beside its exe (Application.StartupPath), which is the
		/// test runner's folder here: the copy in the test output is put there.</summary>
		static void CopyBesideExe(string file)
		{
			string target = Path.Combine(Application.StartupPath, file);
			if (File.Exists(target)) return;
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(App).Assembly.CodeBase).LocalPath), file), target);
		}

		static void CloseModals()
		{
			var open = new System.Collections.Generic.List<Form>();
			foreach (Form f in Application.OpenForms) open.Add(f);
			foreach (Form f in open)
				if (f.Modal && f.Visible) f.Close();
		}
	}
}
