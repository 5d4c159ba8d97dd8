/*
 * Tests that start the whole program through App.Run and work its docked windows as a user would:
 * the toolbox, layer manager, material list, global settings, output and properties windows. Menus
 * are chosen with Drive.Choose and buttons pressed with PerformClick. Protected handlers such as
 * OnClick, OnMouseClick, OnLostFocus and the drag events are called through reflection, and
 * private controls are reached by field name with Drive.Field. Modal windows are answered from the
 * callbacks handed to Modal.Run. Each test body runs inside App.Run's callback once the main
 * window shows. TempFolder, WithKeptMaterialsRestored and WithSettingsRestored put files and
 * settings records back, so one run's changes do not reach the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	/// <summary>
	/// Some tests change state that outlives a single App.Run: files beside the program, settings
	/// records and the static LayerManager.CurrentLayer. Each of those tests restores it on the way
	/// out, even when it fails.
	/// </summary>
	public class DockedWindowTests
	{
		/// <summary>Clicks a control as a click on it does (its OnClick).</summary>
		static void Press(Control c)
		{
			// Calls OnClick rather than PerformClick so it works on any Control, not only buttons,
			// and the control's own click handling runs as on a real click (a check box or radio
			// button changing its Checked, for example).
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
			// Lets messages the handler posted, such as repaints or deferred work, run before the
			// caller asserts.
			Application.DoEvents();
		}

		/// <summary>An answer to a modal window: clicks its button with the caption given (ampersands ignored).</summary>
		static Action<Form> Answer(string button)
		{
			// Meant as a Modal.Run callback, which can be handed every modal window. A window
			// without a button of that caption is left alone, because Find returns null.
			return f =>
			{
				// Ampersands are stripped, so a caption "&Yes" matches "Yes".
				Button b = Find<Button>(f, c => c.Text.Replace("&", "") == button);
				if (b != null) b.PerformClick();
			};
		}

		/// <summary>The first control under the parent that is a T and matches.</summary>
		static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			// Depth-first and pre-order: a control is tested before its children, so the first
			// match in tree order wins.
			foreach (Control c in parent.Controls)
			{
				T t = c as T;
				if (t != null && match(t)) return t;
				T inner = Find<T>(c, match);
				if (inner != null) return inner;
			}
			// Null when nothing under the parent matches. Callers that dereference the result
			// directly then throw a NullReferenceException.
			return null;
		}

		/// <summary>Fills a file dialog (open or save) with the path and presses its Open/Save button.</summary>
		static void ChooseFile(Form dialog, string path)
		{
			// The file-name box of the dialog is taken to be its first editable (DropDown style)
			// combo box.
			Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			// Accepting either caption lets one helper serve both open and save dialogs.
			Find<Button>(dialog, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
		}

		/// <summary>Records "Parent/Item" of every menu item clicked under the menu.</summary>
		static void Record(Menu menu, List<string> clicked)
		{
			// Only the immediate parent's text is used, so a grandchild records "Draw Type/Line"
			// rather than "Draw/Draw Type/Line", and a top-level item records just its own text.
			// The handlers stay attached for the rest of the run.
			foreach (MenuItem item in menu.MenuItems)
			{
				string path = (menu is MenuItem ? ((MenuItem)menu).Text.Replace("&", "") + "/" : "") + item.Text.Replace("&", "");
				item.Click += delegate { clicked.Add(path); };
				Record(item, clicked);
			}
		}

		/// <summary>
		/// The dictionary maps each toolbox control name to the one menu path its click must
		/// trigger. A tool not listed must trigger no menu item, and every listed name must be
		/// reached, so a tool renamed or dropped from the toolbox fails the test.
		/// </summary>
		[Fact]
		public void ToolboxCategoryButtonsOpenTheirGroupsAndToolButtonsRunTheirMenuItems()
		{
			var expected = new Dictionary<string, string>
			{
				{ "ibGeneral", "Edit/Select Objects" }, { "ibRefreshScreen", "Screen/Refresh Screen" },
				{ "ibLine", "Draw Type/Line" }, { "ibMultiline", "Draw Type/Multi Line" },
				{ "ibPolyline", "Draw Type/Poly Line" }, { "ibPolygon", "Draw Type/Polygon" },
				{ "ibRectangle", "Draw Type/Rectangle" }, { "ibArc", "Draw Type/Draw Arch" },
				{ "ibCircle", "Draw Type/Circle By Free Hand" }, { "ibEllipse", "Draw Type/Ellipse By Free Hand" },
				{ "ibInsertBlock", "Edit/Insert Block" }, { "ibMakeBlock", "Edit/Make Block" },
				{ "ibHatch", "Draw/Create Hatch" }, { "ibMultilineText", "Draw Type/Text" },
				{ "ibFreeHandDraw", "Draw Type/Free Hand Line" }, { "ibConstractionLine", "Draw Type/Construction Line" },
				{ "ibSpline", "Draw Type/Draw Curve" }, { "ibPoint", "Draw Type/Point" },
				{ "ibLinearDimension", "Dimension/Linear" }, { "ibAlignedDimension", "Dimension/Aligned" },
				{ "ibZoomRealTime", "Zoom/Real Time" }, { "ibZoomRealPrevious", "Zoom/Previous" },
				{ "ibZoomWindow", "Zoom/Window" }, { "ibZoomDynimic", "Zoom/Dynamic" }, { "ibZoomScale", "Zoom/Scale" },
				{ "ibZoomCenter", "Zoom/Center" }, { "ibZoomIn", "Zoom/In" }, { "ibZoomOut", "Zoom/Out" },
				{ "ibZoomAll", "Zoom/All" }, { "ibZoomExtents", "Zoom/Extend" },
				{ "ibEreaser", "Edit/Delete" }, { "ibMove", "Edit/Move" }, { "ibExtend", "Edit/Extend" },
				{ "ibTrim", "Edit/Trim" }, { "ibBreak", "Edit/Break" }, { "ibChamfer", "Edit/Chamfer" },
				{ "ibFillet", "Edit/Fillet" }, { "ibLengthen", "Edit/Lengthen" }, { "ibStretch", "Edit/Stretch" },
				{ "ibMirror", "Edit/Mirror" }, { "ibOffset", "Edit/Line Offset" }, { "ibScale", "Edit/Scale" },
			};
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				var clicked = new List<string>();
				// The tools' menu items sit on the active view's menu, not the main window's, so
				// that is the menu recorded.
				Record(view.Menu, clicked);
				Drive.Choose(main.Menu, "Window", "Toolbox");
				// Going by the casts below, each entry of cArray is an ArrayList whose [0] is a
				// category button and whose [1] is an ArrayList of that category's tool controls.
				DummyToolbox toolbox = Drive.Field<DummyToolbox>(main, "m_Toolbox");
				Assert.True(toolbox.Visible);
				ArrayList categories = Drive.Field<ArrayList>(toolbox, "cArray");
				var reached = new List<string>();
				for (int i = 0; i < categories.Count; i++)
				{
					// Opening category i must show its own tools and hide those of every other
					// category.
					Press((Control)((ArrayList)categories[i])[0]);
					for (int j = 0; j < categories.Count; j++)
						foreach (Control tool in (ArrayList)((ArrayList)categories[j])[1])
							Assert.True(tool.Visible == (i == j), tool.Name + " visible with category " + i + " open");
					foreach (Control tool in (ArrayList)((ArrayList)categories[i])[1])
					{
						clicked.Clear();
						// The list is cleared first so the assertion sees only this tool's clicks.
						// Modal.Run keeps a window the tool may open from stopping the test.
						Modal.Run(() => Press(tool));
						if (expected.ContainsKey(tool.Name))
						{
							Assert.Equal(new[] { expected[tool.Name] }, clicked.ToArray());
							reached.Add(tool.Name);
						}
						else
							Assert.Empty(clicked);
					}
				}
				// Each reached name is a key of expected and is added once per tool. So, as long
				// as no tool name repeats, equal counts mean every key was reached.
				Assert.Equal(expected.Count, reached.Count);
			});
		}

		/// <summary>
		/// The first row whose text equals the name, or null. SelectRow and ClickCell then throw on
		/// a missing layer.
		/// </summary>
		static ListViewItem Row(LayerManager lm, string name)
		{
			foreach (ListViewItem it in lm.m_TreeListView.Items)
				if (it.Text == name) return it;
			return null;
		}

		/// <summary>Selects the row (as a click on it does).</summary>
		static void SelectRow(LayerManager lm, string name)
		{
			// Clearing first leaves only this row selected, as a plain click does. DoEvents lets
			// the selection handlers, which enable or disable the manager's buttons, run before
			// the caller checks them.
			lm.m_TreeListView.SelectedItems.Clear();
			Row(lm, name).Selected = true;
			Application.DoEvents();
		}

		static void DrawLine(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			// Two left clicks give the line's end points, and the right click at the second point
			// ends the command.
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			Drive.Click(view, x1, y1, MouseButtons.Right);
		}

		/// <summary>
		/// LayerManager.CurrentLayer is static and lasts the whole process, so the finally block
		/// makes layer 0 current again even when an assertion fails. Otherwise later tests would
		/// draw on New Layer.
		/// </summary>
		[Fact]
		public void LayerManagerNewLayerSetCurrentAndDeleteLayer()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(main.Menu, "Window", "Layer Manager");
				LayerManager lm = main.GetLayerManager();
				Button setCurrent = Drive.Field<Button>(lm, "btnSetCurrent"), delete = Drive.Field<Button>(lm, "btnDeleteLayer");
				Drive.Field<Button>(lm, "btnNewLayer").PerformClick();
				Assert.NotNull(Row(lm, "New Layer"));
				try
				{
					SelectRow(lm, "New Layer");
					setCurrent.PerformClick();
					Assert.Equal("New Layer", LayerManager.CurrentLayer);
					Assert.False(delete.Enabled, "the current layer can be deleted");
					DrawLine(view, 100, 100, 200, 150);
					// Assert.Single also checks that the document holds exactly the one line just
					// drawn.
					Assert.Equal("New Layer", ((CGraph)Assert.Single(view.GetDocument().GraphsAL)).Layer);
				}
				finally
				{
					SelectRow(lm, "0");
					setCurrent.PerformClick();
				}
				Assert.Equal("0", LayerManager.CurrentLayer);
				Assert.False(delete.Enabled, "layer 0 can be deleted");
				SelectRow(lm, "New Layer");
				// Deleting asks in a window captioned Confirm, answered Yes, and that must be the
				// only modal window shown.
				Assert.Equal(new[] { "Confirm" }, Modal.Run(() => delete.PerformClick(), Answer("Yes")));
				Assert.Null(Row(lm, "New Layer"));
				Assert.NotNull(Row(lm, "0"));
			});
		}

		/// <summary>Clicks the flag image of a layer row's cell (or the point x into it); a click on a row not yet selected only selects it, as there.</summary>
		static List<string> ClickCell(LayerManager lm, string layer, int column, int x = 3)
		{
			// Default x of 3 lands on the cell's flag image. With a cell starting at X 120 the
			// click falls at (123, middle of the row). Column 1 is On, 2 Freeze and 3 Lock, as the
			// tests below show.
			ListViewItem row = Row(lm, layer);
			Rectangle cell = row.SubItems[column].Bounds;
			// SubItems[column].Bounds follows the column's index, not its display position, so a
			// click still hits the intended cell after columns are reordered.
			MethodInfo onClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
			var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + x, cell.Y + cell.Height / 2, 0) };
			// A first click on an unselected row only selects it, so that click happens outside
			// Modal.Run. Only the second click's windows are returned, which lets callers assert
			// that none showed.
			if (!row.Selected)
			{
				SelectRow(lm, layer);
				onClick.Invoke(lm.m_TreeListView, args);
			}
			return Modal.Run(() => onClick.Invoke(lm.m_TreeListView, args));
		}

		/// <summary>Edit, Select Objects and a click at the point: whether an object got selected there.</summary>
		static bool Picks(CGarveLinView view, int x, int y)
		{
			// Clearing every selection first stops an object left selected by an earlier step from
			// counting as picked.
			foreach (CGraph g in view.GetDocument().GraphsAL) g.IsSelected = false;
			Modal.Run(() => Drive.Choose(view.Menu, "Edit", "Select Objects"));
			Drive.Click(view, x, y);
			foreach (CGraph g in view.GetDocument().GraphsAL)
				if (g.IsSelected) return true;
			// True when any object is selected, not necessarily one lying under the point.
			return false;
		}

		[Fact]
		public void LayerOnOffLockAndFreezeHideTheLayersObjects()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				LayerManager lm = main.GetLayerManager();
				DrawLine(view, 100, 100, 200, 100);
				Assert.True(Picks(view, 150, 100), "line not picked");
				// the user has dragged the Lock column in front of On
				lm.m_TreeListView.Columns[3].DisplayIndex = 1;
				// ticked: the row's settings go to its sub-layers too
				Row(lm, "0").Checked = true;
				// The first click turns layer 0 off, and its On cell then reads "false".
				ClickCell(lm, "0", 1);
				Assert.Equal("false", Row(lm, "0").SubItems[1].Text);
				Assert.False(Picks(view, 150, 100), "a line of a layer turned off is picked");
				ClickCell(lm, "0", 1);
				Assert.True(Picks(view, 150, 100), "line not picked once the layer is on");
				ClickCell(lm, "0", 3);
				Assert.False(Picks(view, 150, 100), "a line of a locked layer is picked");
				ClickCell(lm, "0", 3);
				// Freezing takes the layer's objects out of GraphsAL altogether. Thawing puts the
				// one line back as a CLine.
				ClickCell(lm, "0", 2);
				Assert.Empty(view.GetDocument().GraphsAL);
				ClickCell(lm, "0", 2);
				Assert.IsType<CLine>(Assert.Single(view.GetDocument().GraphsAL));
				Assert.True(Picks(view, 150, 100), "line not picked once the layer is thawed");
			});
		}

		[Fact]
		public void FrozenLayersComeBackOneByOneAndStayInTheSavedFile()
		{
			using (var temp = new TempFolder())
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				LayerManager lm = main.GetLayerManager();
				Drive.Field<Button>(lm, "btnNewLayer").PerformClick();
				SelectRow(lm, "New Layer");
				Drive.Field<Button>(lm, "btnSetCurrent").PerformClick();
				DrawLine(view, 100, 200, 200, 200);
				SelectRow(lm, "0");
				Drive.Field<Button>(lm, "btnSetCurrent").PerformClick();
				DrawLine(view, 100, 100, 200, 100);
				var graphs = view.GetDocument().GraphsAL;

				// With another layer locked, 0 freezes; then New Layer (unlocked) too
				ClickCell(lm, "New Layer", 3);
				// Freezing layer 0 while another layer is locked must show no window at all.
				Assert.Empty(ClickCell(lm, "0", 2));
				ClickCell(lm, "New Layer", 3);
				Assert.Empty(ClickCell(lm, "New Layer", 2));
				// With both layers frozen, the document holds no objects.
				Assert.Empty(graphs);
				// Thawing layer 0 brings back only its own line, while New Layer's stays out.
				Assert.Empty(ClickCell(lm, "0", 2));
				Assert.Equal("0", ((CGraph)Assert.Single(graphs)).Layer);

				// Saved with New Layer frozen, the file keeps its line
				string file = temp.File("frozen.hwc");
				// Only the window captioned Save... is filled in; any other modal window is left
				// to Modal.Run.
				Modal.Run(() => Drive.Choose(main.Menu, "File", "Save As..."), f => { if (f.Text.StartsWith("Save")) ChooseFile(f, file); });
				using (FileStream fs = File.OpenRead(file))
				{
					// The saved .hwc file is read back as a single ArrayList. Three entries mean
					// the frozen layer's line is written even though GraphsAL does not hold it.
					ArrayList saved = (ArrayList)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs);
					Assert.Equal(3, saved.Count);	// the layer list and both lines
				}
				// Thawing New Layer appends its line after layer 0's, at index 1, and adds no rows
				// to the list.
				Assert.Empty(ClickCell(lm, "New Layer", 2));
				Assert.Equal(2, graphs.Count);
				Assert.Equal("New Layer", ((CGraph)graphs[1]).Layer);
				Assert.Equal(2, lm.m_TreeListView.Items.Count);
			});
		}

		/// <summary>Edits a layer row's cell in its drop-down: a click on the cell starts the edit, the
		/// value is chosen or typed, and leaving the drop-down keeps it.</summary>
		static void EditCell(LayerManager lm, string layer, int column, string value)
		{
			// ClickCell selects the row and clicks the cell. BeginEdit then starts the edit, and
			// the manager answers it by showing its combo box over the cell.
			ClickCell(lm, layer, column);
			Row(lm, layer).BeginEdit();
			Application.DoEvents();
			ComboBox combo = Drive.Field<ComboBox>(lm, "comboBoxGopher");
			Assert.True(combo.Visible, "no drop-down for column " + column);
			int index = -1;
			// The loop does not stop at a match, so the last equal entry wins. With no match,
			// index stays -1, and in a DropDownList that clears the selection, so the assertion
			// below fails.
			for (int i = 0; i < combo.Items.Count; i++)
				if (combo.Items[i].ToString() == value) index = i;
			if (combo.DropDownStyle == ComboBoxStyle.DropDownList)
				combo.SelectedIndex = index;
			else
				combo.Text = value;
			// Calling OnLostFocus directly commits the value as leaving the drop-down does, with
			// no real change of focus needed.
			typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
			Assert.Equal(value, Row(lm, layer).SubItems[column].Text);
		}

		static void ContextMenu(LayerManager lm, string item)
		{
			// Only top-level items are searched, and text is compared exactly with ampersands
			// kept. A missing item throws, so a renamed entry fails with its name.
			foreach (ToolStripItem i in lm.ContextMenuStrip.Items)
				if (i.Text == item) { i.PerformClick(); Application.DoEvents(); return; }
			throw new ArgumentException("No context menu item " + item);
		}

		[Fact]
		public void LayerColourLineTypeAndWeightCellsGoToTheSelectedObjects()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				LayerManager lm = main.GetLayerManager();
				DrawLine(view, 100, 100, 200, 100);
				EditCell(lm, "0", 4, "Red");
				EditCell(lm, "0", 5, "Dash");
				EditCell(lm, "0", 6, "0.50 mm");
				Assert.True(Picks(view, 150, 100));
				ContextMenu(lm, "Set to Selected Objects");
				CGraph line = (CGraph)view.GetDocument().GraphsAL[0];
				Assert.Equal(Color.Red.ToArgb(), line.GetPenColor().ToArgb());
				Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, line.GetDashStyle());
				// Compared to three decimal places, since the width is a float product of 0.5 and
				// the unit the global settings give.
				Assert.Equal(0.5f * main.GetGlobalSettings().GetUnit(), line.GetPenWidth(), 3);
			});
		}

		/// <summary>A folder for the test's files, removed when the test ends.</summary>
		sealed class TempFolder : IDisposable
		{
			/// <summary>
			/// The GUID in the name keeps repeated or parallel runs from sharing a folder. The
			/// folder lasts until Dispose, which deletes it with everything in it.
			/// </summary>
			public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selvatix-docked-" + Guid.NewGuid().ToString("N"));
			public TempFolder() { Directory.CreateDirectory(Path); }
			public string File(string name) { return System.IO.Path.Combine(Path, name); }
			public void Dispose() { Directory.Delete(Path, true); }
		}

		/// <summary>The report files ship beside SelvaTix.exe; the tests' program folder is the runner's.</summary>
		static void ReportFilesBesideTheProgram()
		{
			// Every file of the test output's CrystalReport folder is copied over, overwriting
			// older copies. Directory.GetFiles throws if that source folder is missing.
			string to = Path.Combine(Application.StartupPath, "CrystalReport");
			Directory.CreateDirectory(to);
			foreach (string rpt in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrystalReport")))
				File.Copy(rpt, Path.Combine(to, Path.GetFileName(rpt)), true);
		}

		/// <summary>The cells of a column of the report viewer's table.</summary>
		static List<string> ReportColumn(Form report, string column)
		{
			// Columns are matched by header text for each row. A header that appears twice gives
			// two cells per row, and an unknown header gives an empty list.
			ListView table = Drive.Field<ListView>(report, "table");
			var cells = new List<string>();
			foreach (ListViewItem row in table.Items)
				for (int i = 0; i < table.Columns.Count; i++)
					if (table.Columns[i].Text == column) cells.Add(row.SubItems[i].Text);
			return cells;
		}

		[Fact]
		public void LayersAreExportedAndImportedAsXmlAndReported()
		{
			ReportFilesBesideTheProgram();
			using (var temp = new TempFolder())
			App.Run(main =>
			{
				LayerManager lm = main.GetLayerManager();
				// Export Layer or Import Layer with the file chosen in its file dialog: the other dialogs shown.
				Func<string, string, List<string>> exportOrImport = (button, chosen) =>
					Modal.Run(() => Drive.Field<Button>(lm, button).PerformClick(), f => { if (f.Text.StartsWith("Save") || f.Text.StartsWith("Open")) ChooseFile(f, chosen); });
				Drive.Field<Button>(lm, "btnNewLayer").PerformClick();
				// No row is selected, so the export is not tied to one; as the assertion below
				// shows, it writes both layers. Later steps show that a selected row decides where
				// an import goes.
				lm.m_TreeListView.SelectedItems.Clear();
				string file = temp.File("layers.xml");
				exportOrImport("btnExportLayer", file);
				var names = new List<string>();
				foreach (System.Xml.XmlElement layer in LoadXml(file).GetElementsByTagName("Layer")) names.Add(layer.GetAttribute("Name"));
				Assert.Equal(new[] { "0", "New Layer" }, names);

				// The steps that follow import the file again after deleting New Layer. New Layer
				// comes back, layer 0 is skipped as a duplicate, and status panel 9 says so.
				SelectRow(lm, "New Layer");
				Modal.Run(() => Drive.Field<Button>(lm, "btnDeleteLayer").PerformClick(), Answer("Yes"));
				lm.m_TreeListView.SelectedItems.Clear();
				exportOrImport("btnImportLayer", file);
				Assert.NotNull(Row(lm, "New Layer"));
				Assert.Equal(2, lm.m_TreeListView.Items.Count);
				Assert.Equal("One duplicated layer skiped out", main.StatusBar.Panels[9].Text);

				List<string> reported = null;
				// The report window's table must list, in its Name column, the same layers as the
				// manager.
				Modal.Run(() => Drive.Field<Button>(lm, "btnReport").PerformClick(), f => { if (f is CrystalReport.DlgReport) reported = ReportColumn(f, "Name"); });
				Assert.Equal(new[] { "0", "New Layer" }, reported);

				// A broken layer file is reported and adds nothing.
				string broken = temp.File("broken.xml");
				// The file is cut off inside an attribute, so it is not well-formed XML.
				File.WriteAllText(broken, "<SelvaTix><Layer Name=");
				lm.m_TreeListView.SelectedItems.Clear();
				// The broken file must bring up a window whose caption is SelvaTix, and leave the
				// layer list as it was.
				Assert.Contains("SelvaTix", exportOrImport("btnImportLayer", broken));
				Assert.Equal(new[] { "0", "New Layer" }, Names(lm));

				// A collapsed group of three layers comes in collapsed and opens with all three.
				string group = temp.File("collapsed.xml");
				// Walls has image 1, a collapsed group, at level 0, and its three children are
				// level-1 layers under it. Only Walls shows until Expand All opens it in file
				// order.
				File.WriteAllText(group, "<SelvaTix>" + LayerXml("Walls", 1, 0, "") + LayerXml("Inner", 3, 1, "Walls")
					+ LayerXml("Outer", 3, 1, "Walls") + LayerXml("Doors", 3, 1, "Walls") + "</SelvaTix>");
				exportOrImport("btnImportLayer", group);
				Assert.Equal(new[] { "0", "New Layer", "Walls" }, Names(lm));
				SelectRow(lm, "Walls");
				ContextMenu(lm, "Expand All");
				Assert.Equal(new[] { "0", "New Layer", "Walls", "Inner", "Outer", "Doors" }, Names(lm));

				// Imported under a sub-layer, a layer goes one level under it.
				SelectRow(lm, "Inner");
				// Inner sits at indent 1, so Stairs imported while Inner is selected must come in
				// at indent 2.
				string stairs = temp.File("stairs.xml");
				WriteLayers(stairs, "Stairs");
				exportOrImport("btnImportLayer", stairs);
				Assert.Equal(2, Row(lm, "Stairs").IndentCount);
				// Exported collapsed, the group writes each layer once, under its own parent.
				SelectRow(lm, "Walls");
				// A click 19 pixels into the name cell of Walls collapses the group, as the next
				// assertion shows.
				ClickCell(lm, "Walls", 0, 19);
				Assert.Equal(new[] { "0", "New Layer", "Walls" }, Names(lm));
				lm.m_TreeListView.SelectedItems.Clear();
				string all = temp.File("all.xml");
				exportOrImport("btnExportLayer", all);
				System.Xml.XmlDocument exported = LoadXml(all);
				// Seven layers: 0, New Layer, Walls, Inner, Outer, Doors and Stairs. Each is
				// written once even though the collapsed group hides four of them.
				Assert.Equal(7, exported.GetElementsByTagName("Layer").Count);
				// Stairs must be nested as a child element of Inner's element, and exporting must
				// leave the list collapsed.
				Assert.Equal("Inner", ((System.Xml.XmlElement)exported.SelectSingleNode("//Layer[@Name='Stairs']").ParentNode).GetAttribute("Name"));
				Assert.Equal(new[] { "0", "New Layer", "Walls" }, Names(lm));
			});
		}

		static System.Xml.XmlDocument LoadXml(string file)
		{
			var doc = new System.Xml.XmlDocument();
			doc.Load(file);
			return doc;
		}

		[Fact]
		public void LayerManagersContextMenu()
		{
			using (var temp = new TempFolder())
			App.Run(main =>
			{
				LayerManager lm = main.GetLayerManager();
				ListView list = lm.m_TreeListView;
				string file = temp.File("group.xml");
				WriteLayers(file, "Group");
				// Load Layers Into shows an open dialog, which is filled with the group file.
				Modal.Run(() => ContextMenu(lm, "Load Layers Into"), f => { if (f.Text.StartsWith("Open")) ChooseFile(f, file); });
				Assert.Equal(new[] { "0", "Group" }, Names(lm));

				SelectRow(lm, "Group");
				// A layer made with a row selected goes under that row, at indent 1.
				ContextMenu(lm, "New Layer");
				Assert.Equal(new[] { "0", "Group", "New Layer" }, Names(lm));
				Assert.Equal(1, Row(lm, "New Layer").IndentCount);
				ContextMenu(lm, "Collepse All");
				Assert.Equal(new[] { "0", "Group" }, Names(lm));
				ContextMenu(lm, "Expand All");
				Assert.Equal(new[] { "0", "Group", "New Layer" }, Names(lm));

				list.SelectedItems.Clear();
				((ToolStripTextBox)Drive.Field<object>(lm, "toolStripTextBoxFindLayer")).Text = "New";
				// The find box holds only "New", and Find Layer must select the one row whose name
				// starts with it.
				ContextMenu(lm, "Find Layer");
				Assert.Equal("New Layer", Assert.Single(list.SelectedItems.Cast<ListViewItem>()).Text);

				ContextMenu(lm, "Copy");
				// Copy puts text on the clipboard that starts with the layer's marker, its name
				// and its On state.
				Assert.StartsWith("SelvaTix Layer,New Layer,true", (string)Clipboard.GetDataObject().GetData(DataFormats.Text));
				ContextMenu(lm, "Cut");
				Assert.Equal(new[] { "0", "Group" }, Names(lm));
				SelectRow(lm, "Group");
				// Pasting with Group selected puts the cut layer back under Group, at indent 1.
				ContextMenu(lm, "Paste");
				Assert.Equal(new[] { "0", "Group", "New Layer" }, Names(lm));
				Assert.Equal(1, Row(lm, "New Layer").IndentCount);

				SelectRow(lm, "New Layer");
				Assert.Equal(new[] { "Confirm" }, Modal.Run(() => ContextMenu(lm, "Delete"), Answer("Yes")));
				Assert.Equal(new[] { "0", "Group" }, Names(lm));
				SelectRow(lm, "0");
				// Cutting layer 0 is refused: status panel 9 reports it and the list stays the
				// same.
				Modal.Run(() => ContextMenu(lm, "Cut"));
				Assert.Equal("Layer \"0\" can not been deleted", main.StatusBar.Panels[9].Text);
				Assert.Equal(new[] { "0", "Group" }, Names(lm));
			});
		}

		/// <summary>
		/// Row texts in list order. Children of a collapsed group have no rows, so they are absent.
		/// </summary>
		static string[] Names(LayerManager lm)
		{
			var names = new List<string>();
			foreach (ListViewItem row in lm.m_TreeListView.Items) names.Add(row.Text);
			return names.ToArray();
		}

		/// <summary>A layer file as Export Layer writes it: plain top-level layers.</summary>
		static void WriteLayers(string file, params string[] names)
		{
			// Every layer is written with image 3, level 0 and no parent. Names go in unescaped,
			// so they must not hold quotes, ampersands or angle brackets.
			var xml = new System.Text.StringBuilder("<SelvaTix>");
			foreach (string name in names)
				xml.Append(LayerXml(name, 3, 0, ""));
			File.WriteAllText(file, xml.Append("</SelvaTix>").ToString());
		}

		/// <summary>One Layer element as Export Layer writes it, with the image (1 a collapsed group,
		/// 3 a layer), level and parent given.</summary>
		static string LayerXml(string name, int imageIndex, int level, string parent)
		{
			// Only name, image, level and parent vary; every other attribute is fixed, for example
			// colour Blue and weight 0.30 mm.
			return "<Layer Name=\"" + name + "\" Index=\"1\" ImageIndex=\"" + imageIndex + "\" Level=\"" + level + "\" Parent=\"" + parent + "\" Checked=\"False\" On=\"true\" Freeze=\"false\" "
				+ "Lock=\"false\" Color=\"Blue\" LineType=\"Solid\" LineWeight=\"0.30 mm\" Material=\"\" Printing=\"true\" Remarks=\"\" />";
		}

		static void Raise(Control c, string method, EventArgs e)
		{
			// The method is looked up on the control's runtime type by name and by the exact type
			// of e, so a DragEventArgs finds OnDragEnter(DragEventArgs). Protected members
			// inherited from Control are found too.
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		/// <summary>
		/// Drags the row onto the other with the left button: the list's ItemDrag starts the drag, and
		/// while it runs the pointer enters the list, moves over the target row and drops there (the
		/// events the drag raises); then the drag loop ends, as Escape ends it.
		/// </summary>
		static void DragRow(LayerManager lm, string layer, string onto)
		{
			ListView list = lm.m_TreeListView;
			Rectangle target = Row(lm, onto).Bounds;
			// The drop point is 20 pixels into the target row at half its height, turned into
			// screen coordinates because drag events carry screen points.
			Point at = list.PointToScreen(new Point(target.X + 20, target.Y + target.Height / 2));
			var timer = new Timer { Interval = 50 };
			// The list's ItemDrag handler starts a drag that blocks until the drag ends. So the
			// drag's events are raised from this timer tick, which runs inside that blocking loop;
			// the timer stops itself first so it fires only once.
			timer.Tick += delegate
			{
				timer.Stop();
				var data = new DataObject(layer);
				Raise(list, "OnDragEnter", new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Link, DragDropEffects.None));
				var over = new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Link, DragDropEffects.None);
				Raise(list, "OnDragOver", over);
				// The drop carries the effect the DragOver handler chose. A drag the list refuses
				// therefore drops with the effect it set.
				Raise(list, "OnDragDrop", new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Link, over.Effect));
				// These internal types are looked up by name in the Windows Forms assembly. Where
				// they do not exist, GetType returns null and the tick throws.
				Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
				Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
				// Posting Escape to the list ends the drag loop, so the OnItemDrag call below
				// returns.
				xplat.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
					.Invoke(null, new object[] { list.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)Keys.Escape, IntPtr.Zero });
			};
			timer.Start();
			try { Raise(list, "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, Row(lm, layer))); }
			finally { timer.Dispose(); }
			Application.DoEvents();
		}

		[Fact]
		public void DraggingALayerOntoAnotherPutsItUnderIt()
		{
			using (var temp = new TempFolder())
			App.Run(main =>
			{
				LayerManager lm = main.GetLayerManager();
				string file = temp.File("layers.xml");
				WriteLayers(file, "A", "B", "C");
				Modal.Run(() => Drive.Field<Button>(lm, "btnImportLayer").PerformClick(), f => { if (f.Text.StartsWith("Open")) ChooseFile(f, file); });
				// Dropping C on A moves C right after A as its child, at indent 1, and gives A
				// image 2.
				DragRow(lm, "C", "A");
				Assert.Equal(new[] { "0", "A", "C", "B" }, Names(lm));
				Assert.Equal(1, Row(lm, "C").IndentCount);
				Assert.Equal(2, Row(lm, "A").ImageIndex);
				// Dragging layer 0 must bring up one window captioned SelvaTix and leave the order
				// unchanged.
				Assert.Equal(new[] { "SelvaTix" }, Modal.Run(() => DragRow(lm, "0", "B")));
				Assert.Equal(new[] { "0", "A", "C", "B" }, Names(lm));
			});
		}

		/// <summary>The material list the program keeps beside itself; shared with the other runs here, so a
		/// test that changes it puts it back.</summary>
		static readonly string KeptMaterials = Path.Combine(Application.StartupPath, "MaterialListForCR.xml");

		static void WithKeptMaterialsRestored(Action body)
		{
			// The file's bytes are kept before the body runs. Afterwards they are written back,
			// or, if there was no file, any file the body made is deleted; this happens even when
			// the body throws.
			byte[] kept = File.Exists(KeptMaterials) ? File.ReadAllBytes(KeptMaterials) : null;
			try { body(); }
			finally
			{
				if (kept != null) File.WriteAllBytes(KeptMaterials, kept);
				else if (File.Exists(KeptMaterials)) File.Delete(KeptMaterials);
			}
		}

		/// <summary>
		/// Every material gets the same category, weight, price and currency, so only the names
		/// differ. Like the layer files, names go in unescaped.
		/// </summary>
		static void WriteMaterials(string file, params string[] names)
		{
			var xml = new System.Text.StringBuilder("<MaterialList>");
			foreach (string name in names)
				xml.Append("<Material Category=\"Metal\" Name=\"" + name + "\" Weight=\"7.85\" WeightUnit=\"kg/m.m.m\" UnitPrice=\"2.0\" "
					+ "Currency=\"US-Dollar\" ExchangeReate=\"1.0\" Remarks=\"\" />");
			File.WriteAllText(file, xml.Append("</MaterialList>").ToString());
		}

		static string[] Materials(DockMaterial dock)
		{
			var names = new List<string>();
			// A material's name is in column 1 of the list, not column 0.
			foreach (ListViewItem row in Drive.Field<ListView>(dock, "listViewEx").Items) names.Add(row.SubItems[1].Text);
			return names.ToArray();
		}

		[Fact]
		public void MaterialListAddDeleteImportExportLoadAndReport()
		{
			ReportFilesBesideTheProgram();
			using (var temp = new TempFolder())
			WithKeptMaterialsRestored(() => App.Run(main =>
			{
				Drive.Choose(main.Menu, "Window", "Material List");
				DockMaterial dock = Drive.Field<DockMaterial>(main, "m_Material");
				ListView list = Drive.Field<ListView>(dock, "listViewEx");
				string steel = temp.File("steel.xml"), exported = temp.File("exported.xml");
				WriteMaterials(steel, "Steel");
				// Load shows an open dialog and a window asking for confirmation. The callback
				// fills the first and answers Yes to any other, and afterwards the list holds only
				// the loaded file's Steel.
				Assert.Contains("Please confirm", Modal.Run(() => Drive.Field<Button>(dock, "btnLoad").PerformClick(),
					f => { if (f.Text.StartsWith("Open")) ChooseFile(f, steel); else Answer("Yes")(f); }));
				Assert.Equal(new[] { "Steel" }, Materials(dock));

				Drive.Field<Button>(dock, "btnAddMaterial").PerformClick();
				Assert.Equal(new[] { "Steel", "New Material" }, Materials(dock));
				Modal.Run(() => Drive.Field<Button>(dock, "btnExportMaterial").PerformClick(), f => { if (f.Text.StartsWith("Save")) ChooseFile(f, exported); });
				var names = new List<string>();
				foreach (System.Xml.XmlElement m in LoadXml(exported).GetElementsByTagName("Material")) names.Add(m.GetAttribute("Name"));
				Assert.Equal(new[] { "Steel", "New Material" }, names);

				list.Items[1].Selected = true;
				Assert.Equal(new[] { "Confirm" }, Modal.Run(() => Drive.Field<Button>(dock, "btnDeleteMaterial").PerformClick(), Answer("Yes")));
				Assert.Equal(new[] { "Steel" }, Materials(dock));
				// Importing appends, keeping duplicates, so Steel appears twice. Layers do
				// otherwise: a duplicate layer is skipped.
				Modal.Run(() => Drive.Field<Button>(dock, "btnImportMaterial").PerformClick(), f => { if (f.Text.StartsWith("Open")) ChooseFile(f, exported); });
				Assert.Equal(new[] { "Steel", "Steel", "New Material" }, Materials(dock));

				List<string> reported = null;
				Modal.Run(() => Drive.Field<Button>(dock, "btnReport").PerformClick(), f => { if (f is CrystalReport.DlgReport) reported = ReportColumn(f, "Name"); });
				Assert.Equal(new[] { "Steel", "Steel", "New Material" }, reported);
			}));
		}

		[Fact]
		public void MaterialListIsKeptBetweenRuns()
		{
			using (var temp = new TempFolder())
			WithKeptMaterialsRestored(() =>
			{
				string steel = temp.File("steel.xml");
				WriteMaterials(steel, "Steel");
				// The first start loads Steel and adds New Material. The second start must show
				// both, read from the list kept beside the program, which
				// WithKeptMaterialsRestored then puts back.
				App.Run(main =>
				{
					Drive.Choose(main.Menu, "Window", "Material List");
					DockMaterial dock = Drive.Field<DockMaterial>(main, "m_Material");
					Modal.Run(() => Drive.Field<Button>(dock, "btnLoad").PerformClick(),
						f => { if (f.Text.StartsWith("Open")) ChooseFile(f, steel); else Answer("Yes")(f); });
					Drive.Field<Button>(dock, "btnAddMaterial").PerformClick();
				});
				App.Run(main => Assert.Equal(new[] { "Steel", "New Material" }, Materials(Drive.Field<DockMaterial>(main, "m_Material"))));
			});
		}

		/// <summary>Answers a colour dialog with the colour (its chosen-colour panel, then OK).</summary>
		static Action<Form> PickColour(Color colour)
		{
			return f =>
			{
				Panel chosen = null;
				// Only controls of exactly type Panel count, not subclasses, and the last one
				// wins. With none, the next line throws a NullReferenceException.
				foreach (Control c in f.Controls) if (c.GetType() == typeof(Panel)) chosen = (Panel)c;
				chosen.BackColor = colour;
				Answer("OK")(f);
			};
		}

		[Fact]
		public void GlobalSettingsBackgroundColourImageAndClear()
		{
			using (var temp = new TempFolder())
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(main.Menu, "Window", "Global Settings");
				DockGlobalSettings gs = main.GetGlobalSettings();
				string image = temp.File("paper.png");
				// A blank 24 by 16 PNG, so the background's size can be checked.
				using (var bmp = new Bitmap(24, 16)) bmp.Save(image, System.Drawing.Imaging.ImageFormat.Png);

				Modal.Run(() => Drive.Field<Button>(gs, "btnColor").PerformClick(), PickColour(Color.LightYellow));
				Assert.Equal(Color.LightYellow.ToArgb(), view.BackColor.ToArgb());
				Modal.Run(() => Drive.Field<Button>(gs, "btnImage").PerformClick(), f => ChooseFile(f, image));
				Assert.Equal(new Size(24, 16), view.BackgroundImage.Size);
				// Picking a colour removes the background image as well as changing the colour.
				Modal.Run(() => Drive.Field<Button>(gs, "btnColor").PerformClick(), PickColour(Color.LightBlue));
				Assert.Null(view.BackgroundImage);
				Assert.Equal(Color.LightBlue.ToArgb(), view.BackColor.ToArgb());
				Modal.Run(() => Drive.Field<Button>(gs, "btnImage").PerformClick(), f => ChooseFile(f, image));
				Drive.Field<Button>(gs, "btnClearBackground").PerformClick();
				Assert.Null(view.BackgroundImage);
				// clearing goes back to the first colour chosen
				Assert.Equal(Color.LightYellow.ToArgb(), view.BackColor.ToArgb());

				// A file that is no image is reported, and the background stays as it is.
				string text = temp.File("notes.txt");
				File.WriteAllText(text, "no image");
				// A text file chosen as the image is rejected with a message in status panel 9,
				// and no image is set.
				Modal.Run(() => Drive.Field<Button>(gs, "btnImage").PerformClick(), f => { if (f.Text.StartsWith("Open")) ChooseFile(f, text); });
				Assert.Equal("\"notes.txt\" is not an image", main.StatusBar.Panels[9].Text);
				Assert.Null(view.BackgroundImage);
			});
		}

		[Fact]
		public void GlobalSettingsStartWithTheSavedNumberFormatAndVoiceCommand()
		{
			WithSettingsRestored(new[] { "NUMBER_FORMAT", "VOICE_COMMAND" }, () =>
			{
				var security = new Security.CSecurity();
				// Both records are written before the program starts, so the global settings must
				// take them up at start-up: the stored 1 shows as the combo's first entry, and the
				// string "False" switches voice commands off.
				security.SetRecord("NUMBER_FORMAT", 1);
				security.SetRecord("VOICE_COMMAND", "False");
				App.Run(main =>
				{
					Assert.Equal(0, Drive.Field<ComboBox>(main.GetGlobalSettings(), "cmbNumberFormat").SelectedIndex);
					Assert.False(DockGlobalSettings.VoiceCommand);
				});
			});
		}

		[Fact]
		public void GlobalSettingsClosedAndShownAgainShowsOnlyItsOwnPage()
		{
			App.Run(main =>
			{
				DockGlobalSettings gs = main.GetGlobalSettings();
				DummyToolbox toolbox = Drive.Field<DummyToolbox>(main, "m_Toolbox");
				// the Toolbox's tab shows (it was shown last) while the Global Settings close
				gs.Close();
				// The page holding the toolbox stays visible while the Global Settings window is
				// closed. Showing the Global Settings again must hide that page.
				Assert.True(toolbox.Parent.Visible);
				Drive.Choose(main.Menu, "Window", "Global Settings");
				Assert.True(gs.Parent.Visible);
				Assert.False(toolbox.Parent.Visible, "the Toolbox's page shows under the Global Settings");
			});
		}

		/// <summary>Info, Distance and two clicks: the distance the status bar shows.</summary>
		static double Distance(MainForm main, CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			Drive.Choose(view.Menu, "Info", "Distance");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			// Status panel 9 reads "Distance: " and a number after the second click. It is parsed
			// with the current culture, so a comma decimal separator reads too.
			string status = main.StatusBar.Panels[9].Text;
			Assert.StartsWith("Distance: ", status);
			return double.Parse(status.Substring("Distance: ".Length), System.Globalization.CultureInfo.CurrentCulture);
		}

		[Fact]
		public void GlobalSettingsMetricOrInchIsTheDistancesUnit()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(main.Menu, "Window", "Global Settings");
				DockGlobalSettings gs = main.GetGlobalSettings();
				RadioButton metric = Drive.Field<RadioButton>(gs, "rbtMetric"), inch = Drive.Field<RadioButton>(gs, "rbtInch");
				Assert.True(metric.Checked);
				// The same 300-pixel span is measured in millimetres and in inches. The ratio must
				// be 25.4 to one decimal; 76.2 mm against 3.0 inches, for example. Switching back
				// must give the first value exactly.
				double mm = Distance(main, view, 100, 100, 400, 100);
				Press(inch);
				Assert.True(inch.Checked && !metric.Checked);
				double inches = Distance(main, view, 100, 100, 400, 100);
				Press(metric);
				Assert.Equal(25.4, mm / inches, 1);
				Assert.Equal(mm, Distance(main, view, 100, 100, 400, 100));
			});
		}

		/// <summary>Runs the body and puts the settings records back as they were.</summary>
		static void WithSettingsRestored(string[] records, Action body)
		{
			var security = new Security.CSecurity();
			var kept = new Dictionary<string, object>();
			// Values are kept from GetRecord and written back with SetRecord in the finally block,
			// so a failing body still leaves the records as they were.
			foreach (string record in records) kept[record] = security.GetRecord(record);
			try { body(); }
			finally { foreach (var record in kept) security.SetRecord(record.Key, record.Value); }
		}

		[Fact]
		public void VoicePromptSpeaksThroughEspeak()
		{
			using (var temp = new TempFolder())
			WithSettingsRestored(new[] { "VOICE_PROMPT" }, () =>
			{
				// The espeak-ng found first on the path speaks into a file, the text it was handed kept beside it
				string speaker = temp.File("espeak-ng"), text = temp.File("spoken.txt"), wave = temp.File("spoken.wav");
				// A shell script named espeak-ng: tee copies the text it is fed into the text
				// file, then the real /usr/bin/espeak-ng speaks it with the same arguments,
				// writing the sound to the wave file.
				File.WriteAllText(speaker, "#!/bin/sh\ntee '" + text + "' | /usr/bin/espeak-ng \"$@\" -w '" + wave + "'\n");
				// The script needs the execute bit before the shell will run it from the path.
				System.Diagnostics.Process.Start("chmod", "+x " + speaker).WaitForExit();
				string path = Environment.GetEnvironmentVariable("PATH");
				// The temporary folder goes in front of PATH, with the ':' separator, so the
				// script is found before the real program. The finally block puts PATH back.
				Environment.SetEnvironmentVariable("PATH", temp.Path + ":" + path);
				try
				{
					App.Run(main =>
					{
						CGarveLinView view = main.GetActiveView();
						Drive.Choose(main.Menu, "Window", "Global Settings");
						CheckBox voice = Drive.Field<CheckBox>(main.GetGlobalSettings(), "chbVoicePrompt");
						if (!voice.Checked) Press(voice);
						// Delete with nothing selected brings the prompt "No selected object",
						// which is what must be spoken.
						Drive.Choose(view.Menu, "Edit", "Delete");
						// Speech runs apart from the test, so the loop waits at most 100 times 100
						// ms, 10 seconds, for a wave file of over 1000 bytes.
						for (int i = 0; i < 100 && !(File.Exists(wave) && new FileInfo(wave).Length > 1000); i++) System.Threading.Thread.Sleep(100);
						Assert.Equal("No selected object", File.ReadAllText(text));
						Assert.True(new FileInfo(wave).Length > 1000, "nothing spoken");

						// With the text file deleted, its reappearance later would mean something
						// was spoken.
						File.Delete(text);
						Press(voice);
						Assert.False(DockGlobalSettings.VoicePrompt);
						Drive.Choose(view.Menu, "Edit", "Delete");
						// A fixed half-second wait gives speech that should not happen a chance to
						// show before the check.
						System.Threading.Thread.Sleep(500);
						Assert.False(File.Exists(text), "spoken with the voice prompt off");
						Press(voice);
					});
					// the next start reads the voice prompt off from its record
					new Security.CSecurity().SetRecord("VOICE_PROMPT", "False");
					// This start has the record set to off before it begins, so the prompt must
					// stay silent without touching the check box.
					App.Run(main =>
					{
						Drive.Choose(main.GetActiveView().Menu, "Edit", "Delete");
						System.Threading.Thread.Sleep(500);
						Assert.False(File.Exists(text), "spoken with the stored voice prompt off");
					});
				}
				finally { Environment.SetEnvironmentVariable("PATH", path); }
			});
		}

		[Fact]
		public void FlashObjectBlinksANewObjectAsManyTimesAsSet()
		{
			WithSettingsRestored(new[] { "FLASH_ON", "FLASH_TIMES" }, () => App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(main.Menu, "Window", "Global Settings");
				DockGlobalSettings gs = main.GetGlobalSettings();
				CheckBox flash = Drive.Field<CheckBox>(gs, "chbFlashObject");
				ComboBox times = Drive.Field<ComboBox>(gs, "cmbFlashTime");
				int repaints = 0;
				// Every Invalidated event of the view is counted, and drawLine resets the count
				// before each line.
				view.Invalidated += delegate { repaints++; };
				Func<int, int> drawLine = y => { repaints = 0; DrawLine(view, 100, y, 300, y); return repaints; };

				if (flash.Checked) Press(flash);
				Assert.False(DockGlobalSettings.FlashObject);
				int plain = drawLine(100);
				Press(flash);
				// FindStringExact selects the entry reading "5", so the choice does not depend on
				// where it sits in the list.
				times.SelectedIndex = times.FindStringExact("5");
				Assert.True(DockGlobalSettings.FlashObject);
				int five = drawLine(150);
				times.SelectedIndex = times.FindStringExact("2");
				int two = drawLine(200);
				// each blink repaints the object once
				Assert.Equal(3, five - two);
				Assert.True(two > plain, "no blink");
			}));
		}

		/// <summary>Starts the program (the body runs once it shows) and tells whether a splash window
		/// showed while it started.</summary>
		static bool StartShowsSplash(Action<MainForm> body)
		{
			bool seen = false, done = false;
			var watch = new System.Threading.Thread(() =>
			{
				// The watch thread checks OpenForms every millisecond until it sees a SplashWindow
				// or the run ends.
				while (!done && !seen)
				{
					try
					{
						foreach (Form f in Application.OpenForms)
							if (f is SplashWindow) seen = true;
					}
					catch (InvalidOperationException) { }
					System.Threading.Thread.Sleep(1);
				}
			});
			watch.Start();
			try { App.Run(body); }
			finally { done = true; watch.Join(); }
			return seen;
		}

		[Fact]
		public void ShowSplashDecidesWhetherTheNextStartShowsIt()
		{
			WithSettingsRestored(new[] { "SPLASH_WINDOW" }, () =>
			{
				Action<MainForm, bool> setSplash = (main, on) =>
				{
					Drive.Choose(main.Menu, "Window", "Global Settings");
					CheckBox splash = main.GetGlobalSettings().chbShowSplash;
					if (splash.Checked != on) Press(splash);
				};
				// The first start only switches the splash off; whether it showed a splash is not
				// checked, since the stored setting before the test is unknown.
				StartShowsSplash(main => setSplash(main, false));
				// The second start must show no splash, and it switches the splash back on for the
				// third start, which must show it.
				Assert.False(StartShowsSplash(main => setSplash(main, true)), "splash shown after it was switched off");
				Assert.True(StartShowsSplash(main => { }), "no splash after it was switched on");
			});
		}

		[Fact]
		public void OutputWindowShowsTheLog()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(main.Menu, "Window", "Output");
				DummyOutputWindow output = main.GetOutputWindow();
				Assert.True(output.Visible);
				// Opening a file that does not exist throws a FileNotFoundException. That
				// exception is handed to Log.DoException with the view as its source.
				try { File.OpenRead(Path.Combine(Path.GetTempPath(), "no-such-drawing.hwc")).Dispose(); }
				catch (Exception e) { new Log().DoException(view, e); }
				// The output window's text carries the source's type name before the message, and
				// status panel 9 starts with the message.
				Assert.Contains("CGarveLinView: Could not find file", output.TxtBox.Text);
				Assert.StartsWith("Could not find file", main.StatusBar.Panels[9].Text);
			});
		}

		[Fact]
		public void PropertiesWindowShowsThePickedObjectAndListsTheDrawingsObjects()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				DrawLine(view, 100, 100, 300, 100);
				DrawLine(view, 100, 200, 300, 200);
				ArrayList graphs = view.GetDocument().GraphsAL;
				Drive.Choose(main.Menu, "Window", "Properties");
				DummyPropertyWindow properties = main.GetPropertyWindow();
				Drive.Choose(view.Menu, "Info", "Property");
				// The click on the second line, at y 200, must put that object into the property
				// grid.
				Drive.Click(view, 200, 200);
				PropertyGrid grid = properties.GetPropertyGrid();
				Assert.Same(graphs[1], grid.SelectedObject);
				ComboBox list = Drive.Field<ComboBox>(properties, "comboBox");
				// The combo lists "CLine" and the object's ObjID for every object, in document
				// order, and selects the picked one. Choosing another entry moves the grid to that
				// object.
				Assert.Equal(new[] { "CLine " + ((CGraph)graphs[0]).ObjID, "CLine " + ((CGraph)graphs[1]).ObjID }, list.Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal(1, list.SelectedIndex);
				list.SelectedIndex = 0;
				Assert.Same(graphs[0], grid.SelectedObject);
			});
		}

		[Fact]
		public void AppSettingsSaveAndLoadGiveTheSameSettingsBack()
		{
			using (var temp = new TempFolder())
			{
				var settings = new AppSettings(true);
				settings.ClockSettings[1] = new ClockSettings("Seoul", 9, 30);
				string file = temp.File("settings.xml");
				// The first save writes a 200-character skin name, so the file is longer than the
				// second save's. Load must then see only the second save's contents.
				settings.SkinFile = new string('x', 200);
				settings.Save(file);
				// saved again over a longer file
				settings.SkinFile = "panther.bmp";
				settings.Save(file);
				AppSettings loaded;
				using (Stream s = File.OpenRead(file)) loaded = AppSettings.Load(s);
				Assert.Equal("panther.bmp", loaded.SkinFile);
				// Only ClockSettings[1] was changed. Entries 0 and 2 must come back with their
				// defaults, Local with offsets of 0 and 0.
				Assert.Equal(new[] { "Local/0/0", "Seoul/9/30", "Local/0/0" },
					loaded.ClockSettings.Select(c => c.Name + "/" + c.OffsetHours + "/" + c.OffsetMinutes));
			}
		}
	}
}
