/*
 * End-to-end tests that drive the main window through its menus, mouse clicks and dialogs. App.Run
 * hosts a MainForm for each test body; Drive.Choose, Drive.Click and Drive.Field are used to pick
 * menu items, click the view and reach named fields. Modal.Run answers each dialog or message box
 * a step opens and returns their captions. The helpers answer file dialogs through the dialog's
 * own name box and button, press message box buttons by caption, and add drawing objects to a
 * document straight from property tables. Temp deletes any old file first, so a save asks no
 * overwrite question and a file found afterwards was written by this run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Flags for the non-public instance members reached by reflection, such as Timer.OnTick.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		static string Temp(string name)
		{
			// The folder is created if missing, and any file of that name is deleted so
			// File.Exists afterwards proves this run wrote it.
			string dir = Path.Combine(Path.GetTempPath(), "selvatix-mainwin");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, name);
			if (File.Exists(file)) File.Delete(file);
			return file;
		}

		/// <summary>Answers a file dialog (Mono's: its form's owner is the FileDialog) with the file
		/// name, as typed into its name box and confirmed.</summary>
		static Action<Form> FileName(string file)
		{
			return form =>
			{
				// Forms without a FileDialog owner, such as message boxes, are skipped, so the
				// answer is safe to pass where other windows may also open.
				FileDialog dlg = Drive.Field<object>(form, "owner") as FileDialog;
				if (dlg == null) return;
				Drive.Field<ComboBox>(dlg, "fileNameComboBox").Text = file;
				Drive.Field<Button>(dlg, "openSaveButton").PerformClick();
			};
		}

		/// <summary>Answers a message box or dialog with the button of that caption.</summary>
		static Action<Form> Press(string caption)
		{
			return form =>
			{
				// Ampersands are removed so "&No" matches "No"; only the first matching button is
				// clicked.
				foreach (Control c in form.Controls)
					if (c is Button && c.Text.Replace("&", "") == caption) { ((Button)c).PerformClick(); return; }
			};
		}

		/// <summary>File, Exit, not saving the changes.</summary>
		static System.Collections.Generic.List<string> Exit(MainForm main)
		{
			// No DoEvents after it: that would take the message that ends the program's loop.
			return Modal.Run(() => Drive.Menu(main.Menu, "File", "Exit").PerformClick(), Press("No"));
		}

		/// <summary>
		/// NewGraph builds the object from the table and it is appended straight to GraphsAL,
		/// without going through any drawing tool.
		/// </summary>
		static CGraph Add(CGarveLinDoc doc, Hashtable ht)
		{
			CGraph graph = doc.NewGraph(ht);
			doc.GraphsAL.Add(graph);
			return graph;
		}

		[Fact]
		public void NewSaveAndOpenGiveTheDrawingBack()
		{
			App.Run(main =>
			{
				Drive.Choose(main.Menu, "File", "New");
				CGarveLinView view = main.GetActiveView();
				// File, New after the startup view gives a view whose caption ends in 2.
				Assert.Equal("Temperary2", view.Text);
				CGarveLinDoc doc = view.GetDocument();
				Assert.Empty(doc.GraphsAL);
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				// Two left clicks draw the line, and the right click ends the Line tool.
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Drive.Click(view, 200, 150, MouseButtons.Right);
				// The layer is added so the saved layer table lists it after layer 0, and the
				// polyline below can be put on it.
				main.AddLayers(new ArrayList { "WALLS" });
				Add(doc, new Hashtable { { "TYPE", typeof(CCircle) }, { "BEGIN_POINT", new PointF(10, 10) }, { "END_POINT", new PointF(50, 50) } });
				Add(doc, new Hashtable { { "TYPE", typeof(CPolyLine) }, { "PATH_POINTS", new ArrayList { new PointF(0, 0), new PointF(30, 5), new PointF(60, 40) } } }).Layer = "WALLS";

				string file = Temp("drawing.hwc");
				// Save on a drawing with no file name asks for one; the captions seen become the
				// assert message if no file appears.
				var seen = Modal.Run(() => Drive.Choose(main.Menu, "File", "Save"), FileName(file));
				Assert.True(File.Exists(file), string.Join("|", seen));
				Assert.Equal(file, view.FileName);

				// Opening makes a new view instead of reusing the saved one; the objects come back
				// in order, with the polyline's layer and its third point (60, 40).
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Open..."), FileName(file));
				CGarveLinView opened = main.GetActiveView();
				Assert.NotSame(view, opened);
				ArrayList graphs = opened.GetDocument().GraphsAL;
				Assert.Equal(3, graphs.Count);
				Assert.IsType<CLine>(graphs[0]);
				Assert.IsType<CCircle>(graphs[1]);
				Assert.Equal("WALLS", ((CGraph)graphs[2]).Layer);
				Assert.Equal(new PointF(60, 40), ((CGraph)graphs[2]).PointsAL[2]);
				var layers = new ArrayList();
				foreach (Hashtable layer in opened.GetDocument().LayerAL) layers.Add(layer["Name"]);
				Assert.Equal(new ArrayList { "0", "WALLS" }, layers);

				// A file holding a class that no drawing holds is refused before that class is built,
				// and no window opens for it.
				string foreign = Temp("foreign.hwc");
				// The stream has the outer list-in-list shape of a drawing file, but it holds a
				// type that no drawing uses.
				using (var stream = File.Create(foreign))
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new ArrayList { new ArrayList { new Foreign() } });
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Open..."), FileName(foreign));
				// The OnDeserialized hook never ran, so the type was refused before it was built,
				// and the earlier view stays active.
				Assert.False(Foreign.Built);
				Assert.Same(opened, main.GetActiveView());
			});
		}

		/// <summary>
		/// Built flips to true once an instance is deserialized, which lets the test see whether a
		/// load built it.
		/// </summary>
		[Serializable]
		class Foreign
		{
			public static bool Built;
			[System.Runtime.Serialization.OnDeserialized]
			void Deserialized(System.Runtime.Serialization.StreamingContext context) { Built = true; }
		}

		[Fact]
		public void SaveAsXmlListsEachObject()
		{
			App.Run(main =>
			{
				CGarveLinDoc doc = main.GetActiveView().GetDocument();
				Add(doc, new Hashtable { { "TYPE", typeof(CLine) }, { "BEGIN_POINT", new PointF(1, 2) }, { "END_POINT", new PointF(30, 40) } });
				Add(doc, new Hashtable { { "TYPE", typeof(CCircle) }, { "BEGIN_POINT", new PointF(10, 10) }, { "END_POINT", new PointF(50, 50) } });
				// a hatch in a rectangle round two others: its two islands
				CGarveLinView view = main.GetActiveView();
				// An outer 300 by 200 rectangle with two 40 by 40 rectangles inside it.
				foreach (Rectangle r in new[] { new Rectangle(100, 100, 300, 200), new Rectangle(120, 120, 40, 40), new Rectangle(200, 200, 40, 40) })
				{
					Drive.Choose(view.Menu, "Draw", "Draw Type", "Rectangle");
					Drive.Click(view, r.Left, r.Top);
					Drive.Click(view, r.Right, r.Bottom);
				}
				// (300, 150) is inside the outer rectangle but outside both inner ones, so the
				// hatch has the two inner rectangles as islands.
				DrawTests.HatchInside(view, new Point(300, 150));
				// Index 5 is the hatch: the line, the circle and the three rectangles come before
				// it.
				Assert.Equal(2, ((CGraph)doc.GraphsAL[5]).GetHatchInnerIslands().Count);
				Add(doc, new Hashtable { { "TYPE", typeof(CImage) }, { "IMAGE", new Bitmap(4, 3) }, { "IMAGE_WIDTH", 4f }, { "IMAGE_HEIGHT", 3f } });
				string file = Temp("drawing.xml");
				// A file name ending in .xml makes Save As write XML with one GraphicElement per
				// object.
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Save As..."), FileName(file));
				var xml = new System.Xml.XmlDocument();
				xml.Load(file);
				var elements = xml.DocumentElement.SelectNodes("GraphicElement");
				// Seven elements: line, circle, three rectangles, hatch and image.
				Assert.Equal(7, elements.Count);
				Assert.Equal("SelvaTix.CLine", elements[0].Attributes["ClassName"].Value);
				// PointsAL begins with the first point in PointF's string form, {X=1, Y=2}.
				Assert.StartsWith("{X=1, Y=2}", elements[0].Attributes["PointsAL"].Value);
				Assert.Equal("SelvaTix.CCircle", elements[1].Attributes["ClassName"].Value);
				// both islands of the hatch, in one attribute each
				Assert.Equal("POLYGON; POLYGON", elements[5].Attributes["HatchType"].Value);
				// The island nodes are joined by '|', so two islands give two parts.
				Assert.Equal(2, elements[5].Attributes["HatchNodes"].Value.Split('|').Length);
				// read back, each element gives its own table, typed by its class
				ArrayList read = doc.OpenDocument(file);
				Assert.Equal(new[] { typeof(CLine), typeof(CCircle), typeof(CRectangle), typeof(CRectangle), typeof(CRectangle), typeof(CStandardHatch), typeof(CImage) },
					read.ToArray().Select(h => ((Hashtable)h)["TYPE"]));
				Assert.Equal("POLYGON; POLYGON", ((Hashtable)read[5])["HATCH_TYPE"]);
				Assert.Equal(new Size(4, 3), ((Image)((Hashtable)read[6])["IMAGE"]).Size);
				// Reading the XML back this way leaves the active view and its caption as they
				// were.
				Assert.StartsWith("Temperary", main.GetActiveView().Text);
			});
		}

		[Fact]
		public void ImportDxfTurnsItsEntitiesIntoDrawingObjects()
		{
			// A DXF with only an ENTITIES section; the polyline's 70 value of 1 marks it closed.
			string file = Temp("import.dxf");
			File.WriteAllText(file, string.Join("\n", new[] {
				"0", "SECTION", "2", "ENTITIES",
				"0", "LINE", "8", "WALLS", "10", "0", "20", "0", "11", "100", "21", "50",
				"0", "LWPOLYLINE", "8", "WALLS", "90", "3", "70", "1", "10", "0", "20", "0", "10", "40", "20", "0", "10", "40", "20", "30",
				"0", "CIRCLE", "10", "50", "20", "50", "40", "20",
				"0", "ARC", "10", "0", "20", "0", "40", "30", "50", "0", "51", "90",
				"0", "MTEXT", "10", "4", "20", "5", "40", "12", "1", "Hello",
				"0", "ENDSEC", "0", "EOF" }));
			App.Run(main =>
			{
				// Each entity becomes a drawing object in the active document, in file order.
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Import DXF..."), FileName(file));
				ArrayList graphs = main.GetActiveView().GetDocument().GraphsAL;
				Assert.Equal(5, graphs.Count);
				CLine line = Assert.IsType<CLine>(graphs[0]);
				Assert.Equal(new PointF(100, 50), line.PointEnd);
				Assert.Equal("WALLS", line.Layer);
				CPolyLine polyline = Assert.IsType<CPolyLine>(graphs[1]);
				Assert.True(polyline.IsClosed);
				Assert.Equal(new PointF(40, 30), polyline.PointsAL[2]);
				CCircle circle = Assert.IsType<CCircle>(graphs[2]);
				// CIRCLE code 40, 20, is the radius; 10/20 give the centre (50, 50).
				Assert.Equal(20f, circle.Radius);
				Assert.Equal(new PointF(50, 50), circle.PointCenter);
				CArch arc = Assert.IsType<CArch>(graphs[3]);
				// An arc from 0 to 90 degrees has a sweep of 90.
				Assert.Equal(90f, arc.SweepAngle);
				Assert.IsType<CText>(graphs[4]);
				// Importing an entity on WALLS also creates that layer in the layer manager.
				Assert.NotNull(main.GetLayerManager().GetLayerData("WALLS"));
			});
		}

		[Fact]
		public void ExitAsksAboutUnsavedChangesAndWritesTheLogFile()
		{
			// The log sits next to the program; it is deleted first so the marker found at the end
			// was written by this run.
			string log = Path.Combine(Application.StartupPath, "SelvaTix.log");
			if (File.Exists(log)) File.Delete(log);
			App.Run(main =>
			{
				// The log is read only after App.Run returns, so this checks that the exception
				// reached the file by the time the program closed.
				new Log().DoException(main, new InvalidOperationException("marker for the log"));
				// A line drawn with the mouse is a change.
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				// The one window, captioned SelvaTix, is the unsaved-changes question, answered
				// No; after it the main window is hidden.
				var seen = Exit(main);
				Assert.Equal(new[] { "SelvaTix" }, seen);
				Assert.False(main.Visible);
			});
			Assert.Contains("marker for the log", File.ReadAllText(log));
		}

		[Fact]
		public void AutoSaveEveryTenMinutesSavesTheDrawingToItsFile()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				string file = Temp("autosave.hwc");
				// a name with history files of its own: they are replaced without an error
				File.WriteAllText(file.Replace(".hwc", "_UNDO.hwc"), "");
				File.WriteAllText(file.Replace(".hwc", "_REDO.hwc"), "");
				// Exactly one window, the file dialog, opens, so existing _UNDO and _REDO files
				// raise no error.
				Assert.Single(Modal.Run(() => Drive.Choose(main.Menu, "File", "Save As..."), FileName(file)));
				// and its own name again (the drawing's file gone, so no overwrite question): its history files stay
				File.Delete(file);
				// Saving under the same name again must keep the history files beside it.
				Assert.Single(Modal.Run(() => Drive.Choose(main.Menu, "File", "Save As..."), FileName(file)));
				Assert.True(File.Exists(file.Replace(".hwc", "_UNDO.hwc")));
				Add(view.GetDocument(), new Hashtable { { "TYPE", typeof(CLine) }, { "BEGIN_POINT", new PointF(1, 2) }, { "END_POINT", new PointF(30, 40) } });

				// The private auto-save timer is already enabled with 600000 ms, that is 10 * 60 *
				// 1000.
				Timer timer = Drive.Field<Timer>(view, "m_tAutoSave");
				Assert.True(timer.Enabled);
				Assert.Equal(10 * 60 * 1000, timer.Interval);
				// OnTick is raised directly instead of waiting ten minutes.
				typeof(Timer).GetMethod("OnTick", Private).Invoke(timer, new object[] { EventArgs.Empty });

				ArrayList saved;
				using (var stream = File.OpenRead(file))
					saved = (ArrayList)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
				// The line added after the last save is now the last object in the file, so the
				// tick saved the drawing to its own file.
				Assert.IsType<CLine>(saved[saved.Count - 1]);
			});
		}

		[Fact]
		public void RegisterRefusesAWrongKeyAndStaysEnabled()
		{
			App.Run(main =>
			{
				var refusal = new System.Collections.Generic.List<string>();
				bool stayedOpen = false;
				Modal.Run(() => Drive.Choose(main.Menu, "Help", "Register..."), form =>
				{
					// Only the registration dialog is answered; any other form is closed by
					// Modal.Run.
					if (!(form is DlgRegister)) return;
					Drive.Field<TextBox>(form, "textBoxKey").Text = "1234-5678";
					refusal = Modal.Run(() => Drive.Field<Button>(form, "btnOK").PerformClick());
					// A wrong key shows one SelvaTix message and leaves the dialog open with no
					// DialogResult.
					stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
				});
				Assert.Equal(new[] { "SelvaTix" }, refusal);
				Assert.True(stayedOpen);
				// Because the key was refused, the Register menu item is not turned off.
				Assert.True(main.menuItemRegister.Enabled);
			});
		}

		[Fact]
		public void DraftingSettingsChooseWhatTheViewSnapsTo()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// A circle of radius 50 world units centred on the world point under page point
				// (300, 200).
				PointF center = view.Page2WorldPointF(new PointF(300, 200));
				Add(view.GetDocument(), new Hashtable { { "TYPE", typeof(CCircle) },
					{ "BEGIN_POINT", new PointF(center.X - 50, center.Y - 50) }, { "END_POINT", new PointF(center.X + 50, center.Y + 50) } });
				Modal.Run(() => Drive.Choose(main.Menu, "Help", "Drafting Settings..."), form =>
				{
					// Clear All followed by Object Snap and Center leaves center snapping as the
					// only snap choice.
					Drive.Field<Button>(form, "BtnClearAll").PerformClick();
					Drive.Field<CheckBox>(form, "checkBoxObjectSnapOn").Checked = true;
					Drive.Field<CheckBox>(form, "checkBoxSnapCenter").Checked = true;
					Drive.Field<Button>(form, "BtnOK").PerformClick();
				});

				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				// Moving to (303, 198), a few pixels off the centre, sets SNAP_TYPE to CENTER, so
				// the next click starts the line exactly at the circle's centre.
				Drive.Move(view, 303, 198);
				Assert.Equal("CENTER", Drive.Field<string>(view, "SNAP_TYPE"));
				Drive.Click(view, 303, 198);
				Drive.Click(view, 400, 300);
				Drive.Click(view, 400, 300, MouseButtons.Right);
				// Index 1, because the circle is index 0.
				CLine line = Assert.IsType<CLine>(view.GetDocument().GraphsAL[1]);
				Assert.Equal(center, line.PointBegin);
			});
			// The choices outlast the window; the next tests start from the first-run ones.
			using (var dlg = new DlgDraftingSettings())
			{
				// A fresh dialog is used only to reach the shared list and reset it to object
				// snap, endpoint and midpoint.
				dlg.ObjectSnapSettings.Clear();
				dlg.ObjectSnapSettings.AddRange(new[] { "OBJECT_SNAP_ON", "ENDPOINT", "MIDPOINT" });
			}
		}

		static CLine AddLine(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			// Page points are turned into world points so each line lies under the given view
			// pixels.
			return (CLine)Add(view.GetDocument(), new Hashtable { { "TYPE", typeof(CLine) },
				{ "BEGIN_POINT", view.Page2WorldPointF(new PointF(x0, y0)) }, { "END_POINT", view.Page2WorldPointF(new PointF(x1, y1)) } });
		}

		[Fact]
		public void PrintPicksAPointObjectsAndAWindowThenPrintsThroughThePreview()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// One line picked by a click, one inside the window dragged later, and one left
				// outside both.
				CLine picked = AddLine(view, 100, 100, 200, 100);
				CLine windowed = AddLine(view, 300, 250, 350, 300);
				CLine left = AddLine(view, 100, 300, 150, 350);
				int pages = 0;
				// Counts the pages the print document renders.
				Drive.Field<PrintDocument>(main, "printDocument").PrintPage += (o, e) => pages++;
				string baseX = null;

				Modal.Run(() => Drive.Choose(main.Menu, "File", "Print..."), form =>
				{
					// Defined scale is chosen, then Pick Point hides the dialog until the next
					// click on the view.
					Drive.Field<RadioButton>(form, "rbDefinedScale").Checked = true;
					Drive.Field<Button>(form, "BtnPickPoint").PerformClick();
				});
				// The click at (150, 120) brings the dialog back with that base point in textBoxX;
				// Pick Object then waits for picks on the view.
				Modal.Run(() => Drive.Click(view, 150, 120), form =>
				{
					baseX = Drive.Field<NumBoxLib.NumBox>(form, "textBoxX").Text;
					Drive.Field<CheckBox>(form, "chbSelectedOnly").Checked = true;
					Drive.Field<Button>(form, "BtnPickObject").PerformClick();
				});
				// The click at (150, 100) picks the first line, and Quick Select asks for a window
				// on the view.
				Modal.Run(() => Drive.Click(view, 150, 100), form => Drive.Field<Button>(form, "BtnQuickSelect").PerformClick());
				// The drag from (290, 240) to (360, 310) encloses the second line; the dialog then
				// opens a preview, and rendering the preview prints one page.
				var seen = Modal.Run(() => Drive.Drag(view, 290, 240, 360, 310), form =>
				{
					if (form is DlgPrint) Drive.Field<Button>(form, "BtnPrintPreview").PerformClick();
					else ((PrintPreviewDialog)form).PrintPreviewControl.Refresh();
				});

				// The base X is shown in drawing units, which is the world X divided by the global
				// unit, within 0.5.
				Assert.Equal(view.Page2WorldPointF(new PointF(150, 120)).X / main.GetGlobalSettings().GetUnit(), double.Parse(baseX), 0.5);
				Assert.True(picked.IsSelected && windowed.IsSelected && !left.IsSelected);
				Assert.Equal(true, DlgPrint.GetData()["IS_SELECTED_ONLY"]);
				Assert.Equal(2, seen.Count);
				Assert.Equal(1, pages);
			});
		}

		[Fact]
		public void PageSetupTurnsThePaperOfTheDrawing()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// The drawing starts on portrait paper, narrower than it is tall.
				Assert.True(view.AutoScrollMinSize.Width < view.AutoScrollMinSize.Height);
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Page Setup..."), form =>
				{
					// The form shown is the page setup dialog's inner form; its owner holds the
					// radio button and the OK button.
					Drive.Field<RadioButton>(Drive.Field<object>(form, "owner"), "radio_landscape").Checked = true;
					Drive.Field<Button>(Drive.Field<object>(form, "owner"), "button_ok").PerformClick();
				});
				Assert.True(main.pageSetupDLG.PageSettings.Landscape);
				// Choosing landscape swaps the scroll area, so it becomes wider than tall.
				Assert.True(view.AutoScrollMinSize.Width > view.AutoScrollMinSize.Height);
			});
		}

		[Fact]
		public void BugReportRefusesAnEmptyServerAndMailsTheLog()
		{
			// An SMTP server on this machine's port 25, at "localhost" as the settings name it; it
			// prints each message it receives.
			var received = new System.Text.StringBuilder();
			// Starts a local SMTP server with Python's aiosmtpd module, whose standard output is
			// read so received mail can be checked.
			var server = new System.Diagnostics.Process { StartInfo = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l localhost:25")
				{ UseShellExecute = false, RedirectStandardOutput = true } };
			server.OutputDataReceived += (o, e) => { lock (received) received.AppendLine(e.Data); };
			server.Start();
			server.BeginOutputReadLine();
			try
			{
				// Polls every 100 ms, for up to 10 seconds, until the port accepts a connection.
				for (int i = 0; i < 100 && !Listening(25); i++) System.Threading.Thread.Sleep(100);
				App.Run(main =>
				{
					new Log().DoException(main, new InvalidOperationException("marker for the report"));
					var refusal = new System.Collections.Generic.List<string>();
					bool stayedOpen = false;
					var seen = Modal.Run(() => Drive.Choose(main.Menu, "Help", "Bug Report..."), form =>
					{
						TextBox smtp = Drive.Field<TextBox>(form, "textBoxSmtpServer");
						string typed = smtp.Text;
						// An empty server name is tried first; it must give one SelvaTix message
						// and leave the dialog open.
						smtp.Text = "";
						refusal = Modal.Run(() => Drive.Field<Button>(form, "BtnOK").PerformClick());
						stayedOpen = form.Visible;
						smtp.Text = typed;
						// The second OK's windows are added to refusal, so the assert of one
						// caption also proves that the real send showed no message.
						refusal.AddRange(Modal.Run(() => Drive.Field<Button>(form, "BtnOK").PerformClick()));
					});
					Assert.Equal(new[] { "SelvaTix" }, refusal);
					Assert.True(stayedOpen);
					Assert.Single(seen);
					// Panel 9 holds the status message after the send.
					Assert.StartsWith("Bug report sent", main.StatusBar.Panels[9].Text);
				});
				// Output lines arrive on another thread, so reads and writes of the builder share
				// one lock.
				Func<string> mail = () => { lock (received) return received.ToString(); };
				// Waits up to 5 seconds for the mail to reach the server.
				for (int i = 0; i < 50 && !mail().Contains("marker for the report"); i++) System.Threading.Thread.Sleep(100);
				Assert.Contains("Subject: SelvaTix bug report", mail());
				Assert.Contains("marker for the report", mail());
			}
			finally
			{
				// The server is stopped even when an assert fails, which frees port 25 for later
				// runs.
				server.Kill();
				server.WaitForExit();
			}
		}

		static bool Listening(int port)
		{
			// A connection that opens means something is listening; a SocketException means not
			// yet.
			try { using (new System.Net.Sockets.TcpClient("localhost", port)) return true; }
			catch (System.Net.Sockets.SocketException) { return false; }
		}
	}
}
