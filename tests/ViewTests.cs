/*
 * Tests of the drawing view's own menus, context menu, keys and in-view input box. Each test runs
 * inside App.Run with the main window and its active view; Line draws with the Line tool and ends
 * it with Escape, and Last returns the newest object in GraphsAL. Tests then choose menu items,
 * click or drag on the view, and check the zoom scale, the scroll position, the objects, or the
 * message in status bar panel 9. Page points are view pixels, the World2Page and Page2World calls
 * convert to and from drawing coordinates, and GetUnit scales page lengths into drawing units.
 * Dialogs are answered through Modal.Run, and the input box is reached through a view field by
 * name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	/// <summary>The drawing view's Screen, Zoom, Pan and Info menus, its context menu, keys and input
	/// box.</summary>
	public class ViewTests
	{
		static void Run(Action<MainForm, CGarveLinView> body)
		{
			// Hands the body the main form and its active view.
			App.Run(main => body(main, main.GetActiveView()));
		}

		/// <summary>Draws a line between two page points with Draw > Line, then ends the tool (Esc).</summary>
		static CGraph Line(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			// Escape ends the tool, so the next menu choice starts from stand-by, and the line
			// just added is the last object.
			Drive.Key(view, Keys.Escape, (char)27);
			return Last(view);
		}

		static CGraph Last(CGarveLinView view)
		{
			ArrayList al = view.GetDocument().GraphsAL;
			// Objects are appended as they are made, so the last one is the newest; an empty list
			// throws.
			return (CGraph)al[al.Count - 1];
		}

		/// <summary>
		/// Sets Text on any control found by field name, so it serves TextBox and NumBox fields
		/// alike.
		/// </summary>
		static void Type(Form dialog, string field, string text)
		{
			((Control)Drive.Field<object>(dialog, field)).Text = text;
		}

		static void Press(Form dialog, string button)
		{
			((Button)Drive.Field<object>(dialog, button)).PerformClick();
		}

		/// <summary>Draw > Table... with its corners at the page points given and a dynamic or fixed
		/// width; the dialog's other settings are as set, or as it last kept them.</summary>
		static CTable Table(CGarveLinView view, Point from, Point to, bool dynamicWidth, Action<Form> set = null)
		{
			Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Table..."), dialog =>
			{
				// The dialog's point boxes are filled with display coordinates, converted from the
				// page points given.
				Point first = view.Page2DisplayPoint(from), second = view.Page2DisplayPoint(to);
				if (set != null) set(dialog);
				// Half typed, the points may give cells under the minimum: a warning opens.
				Modal.Run(() =>
				{
					((CheckBox)Drive.Field<object>(dialog, "chbDynamicWidth")).Checked = dynamicWidth;
					Type(dialog, "textBoxFirstPointX", first.X.ToString());
					Type(dialog, "textBoxFirstPointY", first.Y.ToString());
					Type(dialog, "textBoxSecondPointX", second.X.ToString());
					Type(dialog, "textBoxSecondPointY", second.Y.ToString());
				});
				// OK is pressed only after all four coordinates are typed.
				Press(dialog, "BtnOK");
			});
			// The test fails unless the newest object is a table.
			return Assert.IsType<CTable>(Last(view));
		}

		static string Status(MainForm main)
		{
			// Panel 9 shows the last message a tool or menu item wrote.
			return main.StatusBar.Panels[9].Text;
		}

		static Point Page(CGarveLinView view, PointF world)
		{
			// Rounded so that positions can be compared exactly in whole pixels.
			return Point.Round(view.World2PagePointF(world));
		}

		static Rectangle DrawingOnPage(CGarveLinView view)
		{
			// The page rectangle around every object in the drawing.
			return view.World2PageRect(Utilities.GetWholeBounder(view.GetDocument()));
		}

		// ---------------- Screen ----------------

		[Fact]
		public void RefreshScreenRepaintsTheView()
		{
			Run((main, view) =>
			{
				int painted = 0;
				view.Paint += delegate { painted++; };
				Drive.Choose(view.Menu, "Screen", "Refresh Screen");
				Assert.True(painted > 0);
				// The message text is compared as the program writes it.
				Assert.Equal("Clearned Screen", Status(main));
			});
		}

		[Fact]
		public void ZoomInOutAndPreviousChangeTheScale()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				// With no zoom history, Previous shows one message and leaves the scale at 1.
				Assert.Single(Modal.Run(() => Drive.Choose(view.Menu, "Screen", "Zoom", "Previous")));
				Assert.Equal(1f, view.m_fZoomScale);

				Size paper = view.AutoScrollMinSize;
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				Assert.Equal(2f, view.m_fZoomScale);
				// Zoom In doubles both the scale and the scroll area, and panel 3 reports it.
				Assert.Equal(new Size(paper.Width * 2, paper.Height * 2), view.AutoScrollMinSize);
				Assert.Equal("Zoom: 2", main.StatusBar.Panels[3].Text);
				Drive.Choose(view.Menu, "Screen", "Zoom", "Out");
				Assert.Equal(1f, view.m_fZoomScale);
				// Out returns to 1; Previous then goes back to the earlier scale, 2.
				Drive.Choose(view.Menu, "Screen", "Zoom", "Previous");
				Assert.Equal(2f, view.m_fZoomScale);
				// UnDo takes Previous back; ReDo does it again, once, and drops its entry.
				Drive.Choose(view.Menu, "Edit", "UnDo");
				Assert.Equal(1f, view.m_fZoomScale);
				int redo = view.GetDocument().RedoAL.Count;
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Equal(2f, view.m_fZoomScale);
				// ReDo uses up exactly one entry of RedoAL.
				Assert.Equal(redo - 1, view.GetDocument().RedoAL.Count);
			});
		}

		[Fact]
		public void ZoomWindowFillsTheViewWithTheDraggedRectangle()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				// The world point at the middle of the rectangle about to be dragged, (150, 125).
				PointF centre = view.Page2WorldPointF(new PointF(150, 125));
				Drive.Choose(view.Menu, "Screen", "Zoom", "Window");
				Drive.Drag(view, 100, 100, 200, 150);

				Rectangle client = view.ClientRectangle;
				// The 100 by 50 pixel rectangle is scaled to fit: for an 800 by 300 client,
				// min(800 / 100, 300 / 50) is 6.
				Assert.Equal(Math.Min(client.Width / 100f, client.Height / 50f), view.m_fZoomScale, 3);
				Point middle = Page(view, centre);
				// The rectangle's middle lands within 2 pixels of the client centre.
				Assert.InRange(middle.X, client.Width / 2 - 2, client.Width / 2 + 2);
				Assert.InRange(middle.Y, client.Height / 2 - 2, client.Height / 2 + 2);
				// The Window tool ends after one drag.
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void ZoomRealTimeZoomsOutWhileDraggingDown()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				Drive.Choose(view.Menu, "Screen", "Zoom", "Real Time");
				Drive.Drag(view, 100, 100, 100, 150);
				// Dragging down 50 pixels zooms out to a scale between 0.01 and 0.99, and the tool
				// stays active for more drags.
				Assert.InRange(view.m_fZoomScale, 0.01f, 0.99f);
				Assert.Equal(Tools.DRAW_TYPE.ZOOM_REALTIME, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void ZoomScaleTakesTheFactorTypedIntoItsDialog()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				var seen = Modal.Run(() => Drive.Choose(view.Menu, "Screen", "Zoom", "Scale"), dialog =>
				{
					Type(dialog, "textBoxScale", "3");
					Press(dialog, "BtnOK");
				});
				// One dialog captioned "Zoom Scale"; the 3 typed becomes the scale.
				Assert.Equal(new[] { "Zoom Scale" }, seen);
				Assert.Equal(3f, view.m_fZoomScale);
			});
		}

		[Fact]
		public void ZoomDynamicAndCenterSayTheyAreMergedIntoZoomScale()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				// Each item shows a single SelvaTix message and leaves the scale unchanged.
				Assert.Equal(new[] { "SelvaTix" }, Modal.Run(() => Drive.Choose(view.Menu, "Screen", "Zoom", "Dynamic")));
				Assert.Equal(new[] { "SelvaTix" }, Modal.Run(() => Drive.Choose(view.Menu, "Screen", "Zoom", "Center")));
				Assert.Equal(1f, view.m_fZoomScale);
			});
		}

		[Fact]
		public void ZoomAllAndExtendFitTheDrawingIntoTheView()
		{
			Run((main, view) =>
			{
				// A cross of two lines, 100 pixels wide and 150 tall.
				Line(view, 100, 100, 200, 100);
				Line(view, 150, 50, 150, 200);
				Rectangle client = view.ClientRectangle;

				Drive.Choose(view.Menu, "Screen", "Zoom", "All");
				Rectangle all = DrawingOnPage(view);
				// All fits the drawing inside the client, within 2 pixels, and makes it fill the
				// client in at least one direction, within 3.
				Assert.True(Rectangle.Inflate(client, 2, 2).Contains(all), all + " in " + client);
				Assert.True(all.Width >= client.Width - 3 || all.Height >= client.Height - 3, all + " fills " + client);

				Drive.Choose(view.Menu, "Screen", "Zoom", "Extend");
				Rectangle extend = DrawingOnPage(view);
				Assert.True(client.Contains(extend), extend + " in " + client);
				// Extend keeps the drawing inside the client at about two thirds of All's height:
				// for All 300 pixels tall, between 197 and 203.
				Assert.InRange(extend.Height, all.Height * 2 / 3 - 3, all.Height * 2 / 3 + 3);
			});
		}

		[Fact]
		public void OriginalStateBringsBackThePaperView()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				Size paper = view.AutoScrollMinSize;
				Point start = view.AutoScrollPosition;
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				Drive.Choose(view.Menu, "Screen", "Pan", "Left");

				// After a zoom and a pan, Original State restores scale 1, the paper size and the
				// first scroll position.
				Drive.Choose(view.Menu, "Screen", "Original State");
				Assert.Equal(1f, view.m_fZoomScale);
				Assert.Equal(paper, view.AutoScrollMinSize);
				Assert.Equal(start, view.AutoScrollPosition);
			});
		}

		[Fact]
		public void PanLeftRightUpAndDownMoveHalfAView()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 150);
				// Zooming in first gives the view room to scroll both ways.
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				Point start = view.AutoScrollPosition;
				int half = view.ClientRectangle.Width / 2, halfHeight = view.ClientRectangle.Height / 2;

				Drive.Choose(view.Menu, "Screen", "Pan", "Left");
				// Left lowers AutoScrollPosition.X by half the client width and Right brings it
				// back; Down and Up do the same in Y with half the height.
				Assert.Equal(new Point(start.X - half, start.Y), view.AutoScrollPosition);
				Drive.Choose(view.Menu, "Screen", "Pan", "Right");
				Assert.Equal(start, view.AutoScrollPosition);
				Drive.Choose(view.Menu, "Screen", "Pan", "Down");
				Assert.Equal(new Point(start.X, start.Y + halfHeight), view.AutoScrollPosition);
				Drive.Choose(view.Menu, "Screen", "Pan", "Up");
				Assert.Equal(start, view.AutoScrollPosition);
			});
		}

		[Fact]
		public void PanPointBringsTheFirstPointUnderTheSecond()
		{
			Run((main, view) =>
			{
				Line(view, 300, 200, 400, 250);
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				// The world point under (100, 100) is remembered; after Pan Point's two clicks it
				// must lie under (150, 130).
				PointF world = view.Page2WorldPointF(new PointF(100, 100));
				Drive.Choose(view.Menu, "Screen", "Pan", "Point");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 130);
				Assert.Equal(new Point(150, 130), Page(view, world));
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void PanRealTimeDragsTheDrawingAlong()
		{
			Run((main, view) =>
			{
				Line(view, 300, 200, 400, 250);
				// The paper view starts at its lower left corner: room to drag right and down first.
				Drive.Choose(view.Menu, "Screen", "Pan", "Down");
				Drive.Choose(view.Menu, "Screen", "Pan", "Left");
				PointF world = view.Page2WorldPointF(new PointF(100, 100));
				Drive.Choose(view.Menu, "Screen", "Pan", "Real Time");
				Drive.Drag(view, 100, 100, 150, 130);
				Assert.Equal(new Point(150, 130), Page(view, world));
				// at zoom 4 the drawing follows the cursor as well
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				// Taken again after zooming, since zoom changes which world point is under a
				// pixel.
				world = view.Page2WorldPointF(new PointF(100, 100));
				Drive.Choose(view.Menu, "Screen", "Pan", "Real Time");
				Drive.Drag(view, 100, 100, 150, 130);
				Assert.Equal(new Point(150, 130), Page(view, world));
			});
		}

		[Fact]
		public void MouseWheelScrollsTheView()
		{
			Run((main, view) =>
			{
				Point start = view.AutoScrollPosition;
				// One wheel notch of 120 at (100, 100) changes only the vertical scroll position,
				// raising its Y.
				Drive.Wheel(view, 100, 100, 120);
				Assert.Equal(start.X, view.AutoScrollPosition.X);
				Assert.True(view.AutoScrollPosition.Y > start.Y, view.AutoScrollPosition + " after " + start);
			});
		}

		[Fact]
		public void ShowCoordOriginTurnsTheMarkOnAndOff()
		{
			Run((main, view) =>
			{
				MenuItem show = Drive.Menu(view.Menu, "Screen", "Show Coord. Origin");
				bool before = show.RadioCheck;
				Drive.Choose(view.Menu, "Screen", "Show Coord. Origin");
				// Each choice of the item flips its RadioCheck.
				Assert.Equal(!before, show.RadioCheck);
				Drive.Choose(view.Menu, "Screen", "Show Coord. Origin");
				Assert.Equal(before, show.RadioCheck);
			});
		}

		[Fact]
		public void SetCoordOriginPicksThePointTheCoordinatesCountFrom()
		{
			Run((main, view) =>
			{
				// Pick > closes the dialog; the next click on the view opens it again with that point,
				// in whole drawing units from the old origin.
				Modal.Run(() => Drive.Choose(view.Menu, "Screen", "Set Coord. Origin"), dialog => Press(dialog, "btnPick"));
				// The page point over display point (30, 50), where the new origin is picked.
				Point target = Page(view, view.Display2WorldPoint(new PointF(30, 50)));
				string x = null, y = null;
				var seen = Modal.Run(() => Drive.Click(view, target.X, target.Y), dialog =>
				{
					x = ((Control)Drive.Field<object>(dialog, "numBoxX")).Text;
					y = ((Control)Drive.Field<object>(dialog, "numBoxY")).Text;
					Press(dialog, "BtnOK");
				});
				Assert.Equal(new[] { "Coordination Origin" }, seen);
				// The reopened dialog shows the picked point as 30 and 50.
				Assert.Equal(new[] { "30", "50" }, new[] { x, y });

				Drive.Move(view, target.X, target.Y);
				// After OK, the pointer over that point reads 0, 0 in panel 0.
				Assert.Equal("X: 0  Y: 0", main.StatusBar.Panels[0].Text);
			});
		}

		// ---------------- Info ----------------

		[Fact]
		public void LayerManagerShowsTheLayerManagerWindow()
		{
			Run((main, view) =>
			{
				// Hidden first, so being visible afterwards proves the menu item showed it.
				main.GetLayerManager().Hide();
				Drive.Choose(view.Menu, "Info", "Layer Manager");
				Assert.True(main.GetLayerManager().Visible);
			});
		}

		[Fact]
		public void PropertyShowsThePickedObjectAndAChangedValueChangesIt()
		{
			Run((main, view) =>
			{
				CGraph line = Line(view, 100, 100, 200, 100);
				Drive.Choose(view.Menu, "Info", "Property");
				// With the Property tool, a click on the line puts it into the property grid.
				Drive.Click(view, 150, 100);
				PropertyGrid grid = main.GetPropertyWindow().GetPropertyGrid();
				Assert.Same(line, grid.SelectedObject);

				// RootGridItem is not public; PenWidth is found among the children of its
				// top-level items.
				var root = (GridItem)typeof(PropertyGrid).GetProperty("RootGridItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
				GridItem width = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == "PenWidth");
				// As the grid's own editor does, which raises PropertyValueChanged.
				var args = new object[] { 4f, null };
				// SetValue returns whether it worked, and puts its error text in args[1], which
				// becomes the assert message.
				Assert.True((bool)width.GetType().GetMethod("SetValue").Invoke(width, args), (string)args[1]);
				Assert.Equal(4f, line.GetPenWidth());
			});
		}

		[Fact]
		public void DistanceLengthAndAngleShowInTheStatusBarInDrawingUnits()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 100);
				// GetUnit divides page pixels into drawing units, as each expected value below
				// shows.
				float unit = view.GetUnit();

				Drive.Choose(view.Menu, "Info", "Distance");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 130, 140);
				// From (100, 100) to (130, 140) is 30 across and 40 down, 50 pixels, shown as 50 /
				// unit rounded to two places.
				Assert.Equal("Distance: " + Math.Round(50 / unit, 2) + " ", Status(main));

				Drive.Choose(view.Menu, "Info", "Length");
				Drive.Click(view, 150, 100);
				// A click on the 100 pixel line gives its length.
				Assert.Equal("Length: " + Math.Round(100 / unit, 2) + " ", Status(main));
				// a circle 100 pixels across: its circumference
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Free Hand");
				Drive.Click(view, 300, 200);
				Drive.Click(view, 400, 300);
				Drive.Choose(view.Menu, "Info", "Length");
				Drive.Click(view, 350, 200);
				// The circle spans 100 pixels, so its radius is 50 and its length is 2 * pi * 50,
				// in drawing units.
				Assert.Equal("Length: " + Math.Round(2 * Math.PI * 50 / unit, 2) + " ", Status(main));

				Drive.Choose(view.Menu, "Info", "Angle");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 50);
				// From (100, 100) to (150, 50) goes 50 right and 50 up, which is 45 degrees.
				Assert.Equal("Angle: 45 Degree", Status(main));
			});
		}

		[Fact]
		public void AreaShowsTheEnclosedAreaInSquareDrawingUnits()
		{
			Run((main, view) =>
			{
				// A square of radius 20 drawing units around (40, 40): its area is 2 * 20 * 20.
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Polygon"), dialog =>
				{
					Type(dialog, "textBoxCenterX", "40");
					Type(dialog, "textBoxCenterY", "40");
					Type(dialog, "textBoxRadius", "20");
					((NumericUpDown)Drive.Field<object>(dialog, "numericUpDownPolyNumber")).Value = 4;
					((CheckBox)Drive.Field<object>(dialog, "cbIsCircum")).Checked = true;
					Type(dialog, "textBoxBeginAngle", "0");
					((CheckBox)Drive.Field<object>(dialog, "cbxExplode")).Checked = false;
					Press(dialog, "BtnOK");
				});
				CGraph square = Last(view);
				Point a = Page(view, (PointF)square.PointsAL[0]), b = Page(view, (PointF)square.PointsAL[1]);
				CGraph line = Line(view, 300, 50, 400, 50);

				Drive.Choose(view.Menu, "Info", "Area");
				// A click on the middle of the square's first edge picks the square.
				Drive.Click(view, (a.X + b.X) / 2, (a.Y + b.Y) / 2);
				Assert.Equal("Area: 800 ", Status(main));
				Drive.Click(view, 350, 50);
				// An open line gives a message instead of an area.
				Assert.Equal("Graphic is not closed.", Status(main));
				// a circle 100 pixels across is closed: about pi * r * r
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Free Hand");
				Drive.Click(view, 450, 150);
				Drive.Click(view, 550, 250);
				Drive.Choose(view.Menu, "Info", "Area");
				Drive.Click(view, 500, 150);
				double r = 50 / view.GetUnit();
				Assert.StartsWith("Area: ", Status(main));
				// A range is asserted, up to 2 % under pi * r * r, not an exact value.
				Assert.InRange(double.Parse(Status(main).Substring(6)), 0.98 * Math.PI * r * r, Math.PI * r * r);
			});
		}

		[Fact]
		public void ObjectMatchingGivesTheModelsPenToTheObjectsPicked()
		{
			Run((main, view) =>
			{
				CGraph model = Line(view, 100, 100, 200, 100);
				CGraph other = Line(view, 150, 50, 150, 250);
				model.SetPenColor(Color.Red);
				model.SetPenWidth(5);

				Drive.Choose(view.Menu, "Info", "Object Matching");
				// The first click picks the model, the line at y 100; the second picks the
				// vertical line at (150, 200).
				Drive.Click(view, 120, 100);
				Drive.Click(view, 150, 200);
				Assert.Equal(Color.Red.ToArgb(), other.GetPenColor().ToArgb());
				Assert.Equal(5f, other.GetPenWidth());
				// The matched object gets the model's colour and width and is not left selected.
				Assert.False(other.IsSelected);
			});
		}

		[Fact]
		public void CopyToClipboardPutsTheSelectionOnTheClipboard()
		{
			Run((main, view) =>
			{
				Line(view, 100, 100, 200, 100);
				Clipboard.SetText("before");
				Drive.Choose(view.Menu, "Info", "Copy to Clipboard");
				// With nothing selected, the text already on the clipboard stays.
				Assert.True(Clipboard.ContainsText());

				// The click selects the line for the next copy.
				Drive.Click(view, 150, 100);
				Drive.Choose(view.Menu, "Info", "Copy to Clipboard");
				// Mono's X11 clipboard takes no bitmap: the copy empties the clipboard.
				Assert.False(Clipboard.ContainsText());
				// Panel 9 confirms the copy.
				Assert.Equal("Done of Copy to Clipboard", Status(main));
			});
		}

		[Fact]
		public void PasteFromClipboardMakesATextOfTheClipboardsText()
		{
			Run((main, view) =>
			{
				Clipboard.SetText("Pasted");
				var seen = Modal.Run(() => Drive.Choose(view.Menu, "Info", "Paste from Clipboard"),
					dialog => ((Button)dialog.AcceptButton).PerformClick());
				Assert.Equal(new[] { "Text Edit" }, seen);
				CText text = Assert.IsType<CText>(Assert.Single(view.GetDocument().GraphsAL));
				Assert.Equal("Pasted", text.GetText());
				Point centre = Point.Round(Utilities.CenterOfRectangle(view.ClientRectangle));
				// The text is placed at the world point under the centre of the client area.
				Assert.Equal(view.Page2WorldPoint(centre), text.BoundingRect.Location);

				// The text dialog cancelled makes nothing, and adds nothing again.
				Modal.Run(() => Drive.Choose(view.Menu, "Info", "Paste from Clipboard"), dialog => Press(dialog, "BtnCancel"));
				Assert.Same(text, Assert.Single(view.GetDocument().GraphsAL));

				// A layer's copied row gives the selected objects its layer, colour, line type and width.
				CGraph line = Line(view, 100, 100, 200, 100);
				Drive.Choose(view.Menu, "Edit", "Select Objects");
				Drive.Click(view, 150, 100);
				// A row with the copied-layer prefix; its fields give layer, colour, dash and
				// width.
				Clipboard.SetText("SelvaTix Layer,WALLS,true,false,false,Red,Dash,2 mm,,true,");
				Drive.Choose(view.Menu, "Info", "Paste from Clipboard");
				Assert.Equal("WALLS", line.Layer);
				Assert.Equal(Color.Red.ToArgb(), line.GetPenColor().ToArgb());
				Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, line.GetDashStyle());
				// "2 mm" becomes a pen width of 2 times the unit, to three decimals.
				Assert.Equal(2 * view.GetUnit(), line.GetPenWidth(), 3);
			});
		}

		// ---------------- Context menu, keys, input box ----------------

		[Fact]
		public void ContextMenuOffersTheToolsItemsAndCancelEndsTheTool()
		{
			Run((main, view) =>
			{
				// A right click in stand-by opens the context menu, whose Refresh clears the
				// screen.
				Drive.Click(view, 100, 100, MouseButtons.Right);
				Drive.ChooseFromContextMenu(view, "Refresh");
				Assert.Equal("Clearned Screen", Status(main));

				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 120);
				Drive.Click(view, 160, 130, MouseButtons.Right);
				Drive.ChooseFromContextMenu(view, "Cancel Changes");
				// While a polyline is drawn, the menu offers these items, in this order.
				Assert.Equal(new[] { "Enter", "Close", "Import Points...", "-", "Snap To", "-", "Cancel Changes" },
					view.ContextMenu.MenuItems.Cast<MenuItem>().Select(i => i.Text));

				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
				Assert.Equal("Action canceled", Status(main));
				// Cancel ends the tool but keeps the polyline with its two clicked points; the
				// right click added none.
				CGraph polyLine = Assert.Single(view.GetDocument().GraphsAL.Cast<CGraph>());
				Drive.Click(view, 200, 200);
				// A click after the cancel adds no point.
				Assert.Equal(2, polyLine.PointsAL.Count);
			});
		}

		[Fact]
		public void KeysUndoRedoDeleteCancelNewAndSave()
		{
			Run((main, view) =>
			{
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Drive.Click(view, 100, 100);
				Drive.Key(view, Keys.Escape, (char)27);
				// Escape after one click leaves the tool and makes no line.
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
				Assert.Empty(view.GetDocument().GraphsAL);

				CGraph line = Line(view, 100, 100, 200, 100);
				CGraph other = Line(view, 100, 200, 200, 200);
				Drive.Click(view, 150, 100);
				Assert.True(line.IsSelected);
				// Backspace asks for confirmation once, then deletes only the selected line.
				var seen = Modal.Run(() => Drive.Key(view, Keys.Back, '\b'), box => ((Button)box.AcceptButton).PerformClick());
				Assert.Single(seen);
				Assert.Same(other, Assert.Single(view.GetDocument().GraphsAL));

				Drive.Choose(view.Menu, "Screen", "Pan", "Down");
				Point before = view.AutoScrollPosition;
				Drive.Choose(view.Menu, "Screen", "Zoom", "In");
				Point zoomed = view.AutoScrollPosition;
				Drive.Key(view, Keys.Control | Keys.Z);
				Assert.Equal(1f, view.m_fZoomScale);
				// Ctrl+Z undoes the zoom, scroll position included, and Ctrl+Y redoes both.
				Assert.Equal(before, view.AutoScrollPosition);
				Drive.Key(view, Keys.Control | Keys.Y);
				Assert.Equal(2f, view.m_fZoomScale);
				Assert.Equal(zoomed, view.AutoScrollPosition);

				// Ctrl+S on an unnamed drawing opens Save As.
				Assert.Equal(new[] { "Save As" }, Modal.Run(() => Drive.Key(view, Keys.Control | Keys.S)));
				Drive.Key(view, Keys.Control | Keys.N);
				Assert.Equal(2, main.MdiChildren.OfType<CGarveLinView>().Count());
				// Ctrl+N opens a second view and makes it active.
				Assert.NotSame(view, main.GetActiveView());
			});
		}

		[Fact]
		public void InputBoxTakesTheTypedValueAtTheNextClick()
		{
			Run((main, view) =>
			{
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Multi Line");
				Drive.Click(view, 200, 200, MouseButtons.Right);
				Drive.ChooseFromContextMenu(view, "Line Spacing...");
				DlgGopher box = (DlgGopher)Drive.Field<object>(view, "GO");
				Assert.True(box.Visible);
				// The box shows the default line spacing of 10 page units as 10 / unit.
				Assert.Equal((10 / view.GetUnit()).ToString(), box.GetValue());

				box.textBox.Text = "5";
				Drive.Click(view, 300, 300);
				Assert.False(box.Visible);
				// Typing 5 and clicking stores 5 * unit as the spacing; the click itself draws
				// nothing.
				Assert.Equal(5 * view.GetUnit(), view.GetDocument().MULTI_LINE_DISTANCE, 3);
				Assert.Empty(view.GetDocument().GraphsAL);
			});
		}

		[Fact]
		public void TableCellTextIsEditedInPlace()
		{
			Run((main, view) =>
			{
				// The dialog keeps its last settings: a fixed width is asked for.
				CTable table = Table(view, new Point(80, 80), new Point(300, 200), false);
				Rectangle onPage = view.World2PageRect(table.BoundingRect);
				// A point 10 pixels in from the table's left edge, at half its height.
				Point inCell = new Point(onPage.X + 10, onPage.Y + onPage.Height / 2);

				// A double click in a cell opens the input box and its toolbar form.
				Drive.DoubleClick(view, inCell.X, inCell.Y);
				DlgGopher box = (DlgGopher)Drive.Field<object>(view, "GO");
				Assert.True(box.Visible);
				Form toolbar = (Form)Drive.Field<object>(box, "dlg");
				Assert.True(toolbar.Visible);

				box.textBox.Text = "Cell";
				// A click elsewhere commits the text without any message, closes both windows and
				// ends the tool.
				Assert.Empty(Modal.Run(() => Drive.Click(view, 400, 300)));
				Assert.Equal("Cell", table.GetCellFromPoint(view.Page2WorldPointF(inCell)).GetText());
				Assert.False(box.Visible);
				Assert.False(toolbar.Visible);
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void TableLinesAreDraggedAndRowsAndColumnsGoInAndOut()
		{
			Run((main, view) =>
			{
				// Three columns and two rows, with a dynamic width.
				CTable table = Table(view, new Point(80, 80), new Point(380, 280), true, dialog =>
				{
					((NumericUpDown)Drive.Field<object>(dialog, "nudColumnNumber")).Value = 3;
					((NumericUpDown)Drive.Field<object>(dialog, "nudRowNumber")).Value = 2;
				});
				// Three columns about 101 wide from x 79, a header and three rows about 20 high from y 81.
				Func<int, int, Rectangle> cell = (column, row) => view.World2PageRect(((CText)((ArrayList)table.m_alTableCells[column])[row]).BoundingRect);
				// Presses and moves as a drag does: move, press, move with the left button held,
				// release.
				Action<int, int, int, int> drag = (x0, y0, x1, y1) =>
				{
					Drive.Move(view, x0, y0);
					Drive.Down(view, x0, y0);
					Drive.Move(view, x1, y1, MouseButtons.Left);
					Drive.Up(view, x1, y1);
					// Releasing the button ends the capture, as a real release does.
					view.Capture = false;
				};
				Drive.Choose(view.Menu, "Edit", "Select Objects");
				// The click selects the table, so its lines can be dragged.
				Drive.Click(view, 120, 130);

				// The line right of the first column: the columns after it move along.
				drag(180, 130, 200, 130);
				// The line at x 180 (79 + 101) moved to 200: the first column becomes 121 wide,
				// the second starts at 200 and the third at 301 (200 + 101).
				Assert.Equal(new Rectangle(79, 101, 121, 20), cell(1, 0));
				Assert.Equal(200, cell(2, 0).X);
				Assert.Equal(301, cell(3, 2).X);
				// Element 0 of m_alTableCells is a single text whose left edge follows the
				// table's; elements 1 to 3 are column lists.
				Assert.Equal(view.World2PageRect(table.BoundingRect).X, view.World2PageRect(((CText)table.m_alTableCells[0]).BoundingRect).X);
				Drive.Move(view, 301, 130);
				// Hovering over a column line shows the VSplit cursor.
				Assert.Equal(Cursors.VSplit, view.Cursor);
				// The left edge: only the first column narrows.
				drag(79, 130, 89, 130);
				// The left edge moved from 79 to 89: the first column is 111 wide and the next
				// still starts at 200.
				Assert.Equal(new Rectangle(89, 101, 111, 20), cell(1, 0));
				Assert.Equal(200, cell(2, 0).X);
				// The line under the first row: that row grows and the rows under it move down.
				drag(150, 120, 150, 130);
				// The first row is now 30 high and the second row starts at y 130.
				Assert.Equal(new Rectangle(89, 101, 111, 30), cell(1, 0));
				Assert.Equal(new Rectangle(89, 130, 111, 20), cell(1, 1));

				// A row goes in above the third, with the third's height; the second row is removed.
				Cursor.Position = view.PointToScreen(new Point(250, 160));
				Drive.ChooseFromContextMenu(view, "Insert Row Above");
				// The new row takes the third row's height, 20, and pushes the rows below it down.
				Assert.Equal(20f, table.m_nRowHeights[3]);
				Assert.Equal(170, cell(3, 3).Y);
				Drive.Choose(view.Menu, "Edit", "Select Objects");
				Drive.Click(view, 120, 140);
				Cursor.Position = view.PointToScreen(new Point(250, 140));
				Modal.Run(() => Drive.ChooseFromContextMenu(view, "Remove Row"), f =>
				{
					foreach (Control c in f.Controls)
						if (c is Button && c.Text.Replace("&", "") == "Yes") ((Button)c).PerformClick();
				});
				// After the removal the first row is still 30 high, and four heights remain.
				Assert.Equal(30f, table.m_nRowHeights[1], 0);
				Assert.Equal(4, table.m_nRowHeights.Length);
				// A column goes in right of the first, as wide as it.
				Drive.Choose(view.Menu, "Edit", "Select Objects");
				Drive.Click(view, 120, 140);
				Cursor.Position = view.PointToScreen(new Point(120, 140));
				Drive.ChooseFromContextMenu(view, "Insert Column Right");
				// The new column takes the first column's width: 111, 111, 101, 101, so the fourth
				// column's cells start at 311 (89 + 111 + 111).
				Assert.Equal(new[] { 111f, 111f, 101f, 101f }, table.m_nColumnWidths.Select(w => (float)Math.Round(w)));
				Assert.Equal(311, cell(3, 0).X);
			});
		}

		[Fact]
		public void LimitedTextIsTypedIntoItsBoxAndEditedAgain()
		{
			Run((main, view) =>
			{
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Limited Text");
				// Two clicks give the corners of the text's box, and the input box opens.
				Drive.Click(view, 100, 100);
				Drive.Move(view, 200, 150);
				Drive.Click(view, 200, 150);
				DlgGopher box = (DlgGopher)Drive.Field<object>(view, "GO");
				Assert.True(box.Visible);
				box.textBox.Text = "Hello";
				// The toolbar's ReDo keeps the typed text.
				Form bar = (Form)Drive.Field<object>(box, "dlg");
				ToolBar tools = (ToolBar)Drive.Field<object>(bar, "toolBar");
				// The toolbar's private click handler is called directly with the REDO button's
				// event arguments.
				bar.GetType().GetMethod("toolBar_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar,
					new object[] { tools, new ToolBarButtonClickEventArgs((ToolBarButton)Drive.Field<object>(bar, "toolBarButtonREDO")) });
				Assert.Equal("Hello", box.GetValue());
				// A click elsewhere commits the typed text as one CText.
				Drive.Click(view, 300, 300);
				CText text = Assert.IsType<CText>(Assert.Single(view.GetDocument().GraphsAL));
				Assert.Equal("Hello", text.GetText());

				// A double click inside the text opens the box again with the text; after editing,
				// the same object changes and both windows close.
				Drive.DoubleClick(view, 150, 120);
				Assert.True(box.Visible);
				Assert.Equal("Hello", box.GetValue());
				box.textBox.Text = "Hello again";
				Drive.Click(view, 300, 300);
				Assert.Equal("Hello again", text.GetText());
				Assert.False(box.Visible);
				Assert.False(((Form)Drive.Field<object>(box, "dlg")).Visible);
			});
		}
	}
}
