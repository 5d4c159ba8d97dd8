/*
 * Exercises the Draw menu end to end. Each test runs the application through App.Run, takes the
 * active view, and drives menus, dialogs and mouse events through Drive. It then checks the graph
 * objects left in the document's GraphsAL. Dialogs are answered in Modal.Run callbacks, which
 * reach their controls by private field name through Drive.Field, and nested Modal.Run calls
 * capture the boxes a button raises so that their captions can be compared with expected lists.
 * Sizes are compared against view.GetUnit() and the view's point conversions, so the checks follow
 * whatever scale the view uses.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class DrawTests
	{
		/// <summary>
		/// Returns the document's live list on each call, so the tests call it again after every
		/// action instead of keeping an earlier count or reference.
		/// </summary>
		static ArrayList Graphs(CGarveLinView view)
		{
			return view.GetDocument().GraphsAL;
		}

		/// <summary>
		/// Assert.Single fails unless the list holds exactly one object, and Assert.IsType fails
		/// unless that object is exactly T, not a subclass of it; the typed object is returned for
		/// further checks.
		/// </summary>
		static T Only<T>(CGarveLinView view) where T : CGraph
		{
			return Assert.IsType<T>(Assert.Single(Graphs(view)));
		}

		/// <summary>
		/// Points are boxed structs, and a HashSet uses their value equality, so a repeated point
		/// counts once; a closed poly line whose last point repeats its first gives four entries
		/// but three distinct points.
		/// </summary>
		static int Distinct(ArrayList points)
		{
			return new System.Collections.Generic.HashSet<object>(points.ToArray()).Count;
		}

		/// <summary>
		/// Two left clicks give the end points, and the right click follows at the second point;
		/// the test then expects exactly one CLine, so that right click must not start another
		/// object.
		/// </summary>
		[Fact]
		public void LineIsDrawnBetweenTwoClicks()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// Choose matches captions with ampersands removed and throws ArgumentException
				// naming the missing caption, so a renamed menu item fails here rather than at an
				// assert.
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Drive.Click(view, 200, 150, MouseButtons.Right);
				CGraph line = (CGraph)Assert.Single(view.GetDocument().GraphsAL);
				Assert.IsType<CLine>(line);
				Assert.Equal(Tools.DRAW_TYPE.LINE, line.DrawType);
			});
		}

		/// <summary>
		/// Clicks from (100, y) to (200, y + 20) and returns the last graph, which is taken to be
		/// the new line; callers pass different y values so each line lies apart from the earlier
		/// ones.
		/// </summary>
		static CGraph DrawLine(CGarveLinView view, int y)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, 100, y);
			Drive.Click(view, 200, y + 20);
			return (CGraph)Graphs(view)[Graphs(view).Count - 1];
		}

		[Fact]
		public void PenColorGoesToTheNextLine()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Color chosen = Color.Empty;
				// The callback receives the form the menu opens; its private owner field holds the
				// dialog object whose fields name the swatch panel and the OK button.
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Pen Color ..."), f =>
				{
					// Mono's color dialog: a click on a basic colour that is neither black nor white, then OK.
					object dlg = Drive.Field<object>(f, "owner");
					foreach (Control swatch in ((Control)Drive.Field<object>(dlg, "baseColorControl")).Controls)
					{
						chosen = (Color)Drive.Field<object>(swatch, "internalcolor");
						// Black, white and greys have zero saturation, so the loop skips them and
						// clicks the first strongly coloured swatch, which leaves that swatch's
						// colour in chosen.
						if (chosen.GetSaturation() < 0.5f) continue;
						// A click: the swatch answers its Click event.
						typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(swatch, new object[] { EventArgs.Empty });
						break;
					}
					((Button)Drive.Field<object>(dlg, "okButton")).PerformClick();
				});
				// Compared by ToArgb because Color equality also compares names, and a named
				// colour is not Equal to the same value built from ARGB.
				Assert.Equal(chosen.ToArgb(), DrawLine(view, 100).GetPenColor().ToArgb());
			});
		}

		[Fact]
		public void PenThinknessGoesToTheNextLine()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// "Pen Think" is the caption as the menu spells it.
				Drive.Choose(view.Menu, "Draw", "Pen Think", "5");
				Assert.Equal(5f, DrawLine(view, 100).GetPenWidth());
				// Other...: a width that is not above 0 is refused (with a message) and the width stays.
				var captions = Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Pen Think", "Other..."), f =>
				{
					// The callback also runs for the box that refuses the width; returning early
					// leaves that box unanswered by this callback and fills only the width dialog.
					if (f.Text != "Pen Think") return;
					// Controls[0] is taken to be the input box, so this depends on the dialog's
					// control order.
					f.Controls[0].Text = "0";
					((Button)f.AcceptButton).PerformClick();
				});
				// The expected sequence is the width dialog followed by one refusal box captioned
				// SelvaTix.
				Assert.Equal(new[] { "Pen Think", "SelvaTix" }, captions);
				// The refused 0 must not change the width, so the next line still has the 5 set
				// earlier.
				Assert.Equal(5f, DrawLine(view, 150).GetPenWidth());
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Pen Think", "Other..."), f =>
				{
					f.Controls[0].Text = "7.5";
					((Button)f.AcceptButton).PerformClick();
				});
				// A width with decimals is accepted and reaches the next line unchanged.
				Assert.Equal(7.5f, DrawLine(view, 200).GetPenWidth());
			});
		}

		[Fact]
		public void LineTypeGoesToTheNextLine()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// "Doted" is the caption as the menu spells it.
				Drive.Choose(view.Menu, "Draw", "Line Type", "Doted");
				Assert.Equal(DashStyle.Dot, DrawLine(view, 100).GetDashStyle());
				Drive.Choose(view.Menu, "Draw", "Line Type", "Dashed");
				Assert.Equal(DashStyle.Dash, DrawLine(view, 150).GetDashStyle());
				Drive.Choose(view.Menu, "Draw", "Line Type", "Solid");
				Assert.Equal(DashStyle.Solid, DrawLine(view, 200).GetDashStyle());
			});
		}

		[Fact]
		public void PolyLineTakesEachClickAndEndsOnDoubleClick()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 100);
				// Drive.DoubleClick first performs a full Click and then a second press, so the
				// point at (200, 200) can be recorded twice; Distinct allows for that.
				Drive.DoubleClick(view, 200, 200);
				// This click after the double click starts a second object, which is why two
				// graphs are expected and the poly line is the first.
				Drive.Click(view, 300, 300);
				Assert.Equal(2, Graphs(view).Count);
				CPolyLine pl = Assert.IsType<CPolyLine>(Graphs(view)[0]);
				Assert.Equal(3, Distinct(pl.PointsAL));
				// An open poly line reports GetClose as false.
				Assert.False(pl.GetClose());
			});
		}

		[Fact]
		public void ClosedPolyLineIsClosed()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Closed Poly Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 100);
				Drive.DoubleClick(view, 200, 200);
				// The next one is ended by the context menu's Enter.
				Drive.Click(view, 100, 300);
				Drive.Click(view, 200, 300);
				Drive.Click(view, 200, 400);
				// ChooseFromContextMenu raises the context menu's Popup first so that the menu
				// fills its items, then chooses Enter.
				Drive.ChooseFromContextMenu(view, "Enter");
				Assert.Equal(2, Graphs(view).Count);
				// The foreach casts each graph to CPolyLine, so any other type in the list throws
				// InvalidCastException.
				foreach (CPolyLine pl in Graphs(view))
				{
					Assert.Equal(3, Distinct(pl.PointsAL));
					Assert.True(pl.GetClose());
					// Its line runs back to the first node.
					Assert.Equal(pl.PointsAL[0], pl.PointsAL[pl.PointsAL.Count - 1]);
				}
			});
		}

		[Fact]
		public void PolygonIsMadeFromTheDialogsValuesAndKeepsThreeSidesAtLeast()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Polygon"), f =>
				{
					((TextBox)Drive.Field<object>(f, "textBoxCenterX")).Text = "50";
					((TextBox)Drive.Field<object>(f, "textBoxCenterY")).Text = "50";
					((TextBox)Drive.Field<object>(f, "textBoxRadius")).Text = "30";
					// Two sides are too few: the box keeps its least, three.
					NumericUpDown sides = (NumericUpDown)Drive.Field<object>(f, "numericUpDownPolyNumber");
					// The test expects the typed 2 to end as three sides after validation, because
					// three is the box's least value.
					sides.Text = "2";
					sides.Validate();
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CPolygon pg = Only<CPolygon>(view);
				Assert.Equal(3, Distinct(pg.PointsAL));
				// After OK the document's draw type returns to STAND_BY, with no further click
				// needed.
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void PolygonIsDraggedBySquareOrByCenterAndVertex()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// Each pass picks a different way to drag the polygon, first by square and then by
				// center and vertex, and each must finish one six-sided polygon.
				foreach (string button in new[] { "btnRect", "btnPointRadius" })
				{
					Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Polygon"), f =>
					{
						((NumericUpDown)Drive.Field<object>(f, "numericUpDownPolyNumber")).Value = 6;
						((Button)Drive.Field<object>(f, button)).PerformClick();
					});
					// First click, a move in between, and a second click make one polygon in
					// either mode.
					Drive.Click(view, 100, 100);
					Drive.Move(view, 150, 130);
					Drive.Click(view, 160, 160);
				}
				Assert.Equal(2, Graphs(view).Count);
				foreach (CGraph g in Graphs(view))
					Assert.Equal(6, Distinct(Assert.IsType<CPolygon>(g).PointsAL));
			});
		}

		[Fact]
		public void PointsImportedForAPolyLineNeedTwoAtLeast()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Line");
				var inner = new System.Collections.Generic.List<string>();
				Modal.Run(() => Drive.ChooseFromContextMenu(view, "Import Points..."), f =>
				{
					// The dialog's DataGrid is bound to a DataSet whose first table holds the
					// points, one row per point with x and y; clearing it removes any rows the
					// dialog starts with.
					System.Data.DataTable points = ((System.Data.DataSet)((DataGrid)Drive.Field<object>(f, "dataGrid")).DataSource).Tables[0];
					points.Rows.Clear();
					points.Rows.Add(0, 0);
					// With a single point, OK is expected to raise one box and leave the dialog
					// open, because a poly line needs two points at least.
					inner.AddRange(Modal.Run(((Button)Drive.Field<object>(f, "BtnOK")).PerformClick));
					Assert.True(f.Visible);
					// Two more rows make three points, and OK then accepts them.
					points.Rows.Add(100, 0);
					points.Rows.Add(100, 50);
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				Assert.Equal(new[] { "SelvaTix" }, inner);
				CPolyLine pl = Only<CPolyLine>(view);
				Assert.Equal(3, pl.PointsAL.Count);
				// The cast makes both sides PointF so that they compare by value; each stored
				// point equals the view's Display2WorldPoint of the typed value.
				Assert.Equal((PointF)view.Display2WorldPoint(new Point(0, 0)), pl.PointsAL[0]);
				Assert.Equal((PointF)view.Display2WorldPoint(new Point(100, 50)), pl.PointsAL[2]);

				// For a polygon the dialog also takes a distance, which may have decimals.
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Polygon"), f => ((Button)Drive.Field<object>(f, "BtnPickCenter")).PerformClick());
				inner.Clear();
				Exception refused = null;
				Modal.Run(() => Drive.ChooseFromContextMenu(view, "Import Points..."), f =>
				{
					((Control)Drive.Field<object>(f, "numBoxDistance")).Text = "2.5";
					// Any exception from OK is caught and checked below instead of ending the test
					// inside the callback.
					try { inner.AddRange(Modal.Run(((Button)Drive.Field<object>(f, "BtnOK")).PerformClick)); }
					catch (Exception e) { refused = e; }
				});
				Assert.Null(refused);
				Assert.Empty(inner);
				// A distance with decimals raises no box and adds a second graph next to the poly
				// line.
				Assert.Equal(2, Graphs(view).Count);
			});
		}

		[Fact]
		public void PointsImportedForLinesMakeOneLinePerSegment()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Modal.Run(() => Drive.ChooseFromContextMenu(view, "Import Points..."), f =>
				{
					System.Data.DataTable points = ((System.Data.DataSet)((DataGrid)Drive.Field<object>(f, "dataGrid")).DataSource).Tables[0];
					points.Rows.Clear();
					// Three points taken in order give the segments (20,300)-(100,300) and
					// (100,300)-(100,350).
					points.Rows.Add(20, 300);
					points.Rows.Add(100, 300);
					points.Rows.Add(100, 350);
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				// Three points, not closed: two lines.
				Assert.Equal(2, Graphs(view).Count);
			});
		}

		[Fact]
		public void MultiLineTakesEachClick()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Multi Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 100);
				// The double click ends the multi line; the doubled last point counts once in
				// Distinct.
				Drive.DoubleClick(view, 200, 200);
				CMultiLine ml = Only<CMultiLine>(view);
				Assert.Equal(3, Distinct(ml.PointsAL));
			});
		}

		[Fact]
		public void FreeHandLineFollowsTheDrag()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Free Hand Line");
				// Drag sends a press, a move to the midpoint with the button held, a move to the
				// end, and a release, so the free hand line holds at least the start, middle and
				// end points.
				Drive.Drag(view, 100, 100, 200, 160);
				CFreeHandDraw fh = Only<CFreeHandDraw>(view);
				Assert.True(fh.PointsAL.Count >= 3);
				Assert.Equal(Tools.DRAW_TYPE.FREE_HAND_DRAW, fh.DrawType);
			});
		}

		[Fact]
		public void PolyCloudRunsFromFirstToSecondClick()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Cloud");
				Drive.Click(view, 100, 100);
				// Integer division gives y = 100 at x = 101 and y = 150 at x = 200, so the moves
				// reach the second click at (200, 150).
				for (int x = 101; x <= 200; x++)
					Drive.Move(view, x, 100 + (x - 100) / 2);
				Drive.Click(view, 200, 150);
				CPolyCloud pc = Only<CPolyCloud>(view);
				// At least four points are expected from the moves between the two clicks.
				Assert.True(pc.PointsAL.Count >= 4);
			});
		}

		[Fact]
		public void ArchIsDrawnBetweenTwoClicks()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Draw Arch");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Only<CArch>(view);
			});
		}

		[Fact]
		public void ConstructArchRefusesZeroRadiusThenMakesTheArch()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				var inner = new System.Collections.Generic.List<string>();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Construct Arch"), f =>
				{
					((RadioButton)Drive.Field<object>(f, "radioButtonCenterRadius")).PerformClick();
					((TextBox)Drive.Field<object>(f, "textBoxCenterX")).Text = "100";
					((TextBox)Drive.Field<object>(f, "textBoxCenterY")).Text = "80";
					((ComboBox)Drive.Field<object>(f, "ComboBeginAngle")).Text = "0";
					((ComboBox)Drive.Field<object>(f, "ComboBoxEndAngle")).Text = "90";
					((TextBox)Drive.Field<object>(f, "textBoxRadius")).Text = "0";
					// A radius of 0 is expected to raise one box and leave the dialog open; a
					// radius of 40 then creates the arch.
					inner.AddRange(Modal.Run(((Button)Drive.Field<object>(f, "BtnOK")).PerformClick));
					Assert.True(f.Visible);
					((TextBox)Drive.Field<object>(f, "textBoxRadius")).Text = "40";
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				Assert.Equal(new[] { "SelvaTix" }, inner);
				// Panel index 9 of the status bar is where the status message is shown.
				Assert.Equal("Arch created", main.StatusBar.Panels[9].Text);
				Only<CArch>(view);
			});
		}

		[Fact]
		public void CurveIsAddedWhenEntered()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Draw Curve");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 180);
				Drive.Click(view, 250, 120);
				// Clicks only collect points; the curve is added to the document when Enter is
				// chosen.
				Assert.Empty(Graphs(view));
				Drive.ChooseFromContextMenu(view, "Enter");
				CCurve c = Only<CCurve>(view);
				Assert.Equal(3, c.PointsAL.Count);
			});
		}

		[Fact]
		public void CircleByFreeHandFitsTheDraggedSquare()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Free Hand");
				Drive.Click(view, 400, 100);
				// The two clicks span a 100 by 60 box, yet the circle's bounding rectangle must be
				// square.
				Drive.Click(view, 500, 160);
				CCircle c = Only<CCircle>(view);
				Assert.Equal(c.BoundingRect.Width, c.BoundingRect.Height);
			});
		}

		/// <summary>
		/// Reads its arguments as pairs of field name and text; an odd count makes the final index
		/// run past the array and throw IndexOutOfRangeException.
		/// </summary>
		static void Fill(Form f, params string[] fieldsAndTexts)
		{
			for (int i = 0; i < fieldsAndTexts.Length; i += 2)
				((Control)Drive.Field<object>(f, fieldsAndTexts[i])).Text = fieldsAndTexts[i + 1];
		}

		[Fact]
		public void CircleByRectangleTakesTheLongerSideOutside()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Rectangle"), f =>
				{
					// The corners span 100 by 60, and the outer square takes the longer side, so
					// the diameter is 100 units.
					Fill(f, "textBox0Corner1X", "0", "textBox0Corner1Y", "0", "textBox0Corner2X", "100", "textBox0Corner2Y", "60");
					((RadioButton)Drive.Field<object>(f, "radioButtonOuterSquare")).Checked = true;
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CCircle c = Only<CCircle>(view);
				// Units are scaled by GetUnit and truncated by the int cast, the same way on both
				// sides.
				Assert.Equal((int)(100 * view.GetUnit()), c.BoundingRect.Width);
				Assert.Equal(c.BoundingRect.Width, c.BoundingRect.Height);
			});
		}

		[Fact]
		public void CircleByPointAndRadiusRefusesATooSmallRadiusOnce()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				var inner = new System.Collections.Generic.List<string>();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Point+R/D"), f =>
				{
					// A radius of 0.5 is expected to be refused with one box while the dialog
					// stays open; 30 is then accepted.
					Fill(f, "textBox1X", "50", "textBox1Y", "50", "textBox1RadiusDiameterX", "0.5");
					((RadioButton)Drive.Field<object>(f, "radioButton1Radius")).Checked = true;
					inner.AddRange(Modal.Run(((Button)Drive.Field<object>(f, "BtnOK")).PerformClick));
					Assert.True(f.Visible);
					Fill(f, "textBox1RadiusDiameterX", "30");
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				Assert.Equal(new[] { "SelvaTix" }, inner);
				CCircle c = Only<CCircle>(view);
				// A radius of 30 gives a width of 60 units.
				Assert.Equal((int)(60 * view.GetUnit()), c.BoundingRect.Width);
				Assert.Equal(c.BoundingRect.Width, c.BoundingRect.Height);
			});
		}

		[Fact]
		public void CircleBy3PointsGoesThroughThem()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By 3-Points"), f =>
				{
					// The points (0,0), (100,0) and (50,50) are each 50 from (50,0), so the
					// circle's center is (50,0) and its diameter is 100.
					Fill(f, "textBox21X", "0", "textBox21Y", "0", "textBox22X", "100", "textBox22Y", "0", "textBox23X", "50", "textBox23Y", "50");
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CCircle c = Only<CCircle>(view);
				Point center = view.Display2WorldPoint(new Point(50, 0));
				Rectangle r = c.BoundingRect;
				// The two-pixel tolerance allows for rounding when the center and size are
				// computed.
				Assert.InRange(r.X + r.Width / 2, center.X - 2, center.X + 2);
				Assert.InRange(r.Y + r.Height / 2, center.Y - 2, center.Y + 2);
				Assert.InRange(r.Width, (int)(100 * view.GetUnit()) - 2, (int)(100 * view.GetUnit()) + 2);
			});
		}

		[Fact]
		public void EllipseByRectangleFillsTheRectangle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Ellipse By Rectangle"), f =>
				{
					// The ellipse fills the 100 by 60 rectangle, so its width and height are those
					// sides in units.
					Fill(f, "textBox0Corner1X", "0", "textBox0Corner1Y", "0", "textBox0Corner2X", "100", "textBox0Corner2Y", "60");
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CEllipse el = Only<CEllipse>(view);
				Assert.Equal((int)(100 * view.GetUnit()), el.BoundingRect.Width);
				Assert.Equal((int)(60 * view.GetUnit()), el.BoundingRect.Height);
			});
		}

		[Fact]
		public void EllipseByPointAndHalfAxes()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Ellipse By Point+R/D"), f =>
				{
					// With the Radius option, half axes of 40 and 20 give a width of 80 and a
					// height of 40 units.
					Fill(f, "textBox1X", "50", "textBox1Y", "50", "textBox1RadiusDiameterX", "40", "textBox1RadiusDiameterY", "20");
					((RadioButton)Drive.Field<object>(f, "radioButton1Radius")).Checked = true;
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CEllipse el = Only<CEllipse>(view);
				Assert.Equal((int)(80 * view.GetUnit()), el.BoundingRect.Width);
				Assert.Equal((int)(40 * view.GetUnit()), el.BoundingRect.Height);
			});
		}

		[Fact]
		public void EllipseByFreeHandFillsTheDraggedBox()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Ellipse By Free Hand");
				Drive.Click(view, 100, 100);
				// The box is 100 by 50, so the width is twice the height.
				Drive.Click(view, 200, 150);
				CEllipse el = Only<CEllipse>(view);
				Assert.Equal(2 * el.BoundingRect.Height, el.BoundingRect.Width);
			});
		}

		[Fact]
		public void RectangleIsDrawnBetweenTwoCorners()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Rectangle");
				Drive.Click(view, 100, 100);
				// The corners span 100 by 50, so the width is twice the height.
				Drive.Click(view, 200, 150);
				CRectangle r = Only<CRectangle>(view);
				Assert.Equal(2 * r.BoundingRect.Height, r.BoundingRect.Width);
			});
		}

		[Fact]
		public void ConstructionLineRayAndCapLineTakeTwoClicks()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Construction Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Ray");
				Drive.Click(view, 100, 200);
				Drive.Click(view, 200, 250);
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Cap Line");
				Drive.Click(view, 100, 300);
				Drive.Click(view, 200, 350);
				// GraphsAL keeps drawing order, so the indexes match the three modes in the order
				// they were chosen.
				Assert.Equal(3, Graphs(view).Count);
				Assert.IsType<CConstructionLine>(Graphs(view)[0]);
				Assert.IsType<CRay>(Graphs(view)[1]);
				Assert.IsType<CCapLine>(Graphs(view)[2]);
			});
		}

		[Fact]
		public void CapLineDefinitionGivesTheNextCapLineItsCaps()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Cap Line Definition"), f =>
				{
					((ComboBox)Drive.Field<object>(f, "cbxBeginCap")).SelectedItem = "RoundAnchor";
					((ComboBox)Drive.Field<object>(f, "cbxEndCap")).SelectedItem = "ArrowAnchor";
					((Button)Drive.Field<object>(f, "BtnDrawCapLine")).PerformClick();
				});
				// BtnDrawCapLine closes the dialog and sets the draw type to CAP_LINE, so the next
				// two clicks draw with the chosen caps.
				Assert.Equal(Tools.DRAW_TYPE.CAP_LINE, view.GetDocument().DrawType);
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				CCapLine cl = Only<CCapLine>(view);
				Assert.Equal(LineCap.RoundAnchor, cl.m_lcBegin);
				Assert.Equal(LineCap.ArrowAnchor, cl.m_lcEnd);
			});
		}

		/// <summary>Draw > Hatch Definition, picking an inside point and keeping the border, then a
		/// click on that point (a page point).</summary>
		internal static void HatchInside(CGarveLinView view, Point inside)
		{
			// The inside-point option is set after the dialog's second tab is selected; btnHatch
			// closes the dialog, and the following click then picks the point.
			Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Hatch Definition"), f =>
			{
				((TabControl)Drive.Field<object>(f, "tabControl1")).SelectedIndex = 1;
				((RadioButton)Drive.Field<object>(f, "radioButtonPickInsidePoint")).Checked = true;
				((CheckBox)Drive.Field<object>(f, "checkBoxEreaseBounder")).Checked = false;
				((Button)Drive.Field<object>(f, "btnHatch")).PerformClick();
			});
			Drive.Click(view, inside.X, inside.Y);
		}

		/// <summary>
		/// Draws a rectangle from (100,100) to (300,250); the hatch point (200,180) and the image
		/// clicks lie inside it.
		/// </summary>
		static void DrawRectangle(CGarveLinView view)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Rectangle");
			Drive.Click(view, 100, 100);
			Drive.Click(view, 300, 250);
		}

		[Fact]
		public void HatchDefinitionThenHatchInsideARectangle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// With nothing drawn there is nothing to hatch.
				Assert.Equal(new[] { "SelvaTix" }, Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Create Hatch")));
				DrawRectangle(view);
				HatchInside(view, new Point(200, 180));
				Assert.Equal(2, Graphs(view).Count);
				CStandardHatch h = Assert.IsType<CStandardHatch>(Graphs(view)[1]);
				Rectangle border = ((CGraph)Graphs(view)[0]).BoundingRect;
				// Inflating by two pixels allows for rounding and the pen at the border.
				border.Inflate(2, 2);
				Assert.True(border.Contains(h.BoundingRect));
			});
		}

		[Fact]
		public void GradientHatchDefinitionThenHatchAPickedRectangle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				DrawRectangle(view);
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Gradient Hatch Definition"), f =>
				{
					((RadioButton)Drive.Field<object>(f, "radioButtonPickObject")).Checked = true;
					((CheckBox)Drive.Field<object>(f, "checkBoxEreaseBounder")).Checked = true;
					((Button)Drive.Field<object>(f, "btnHatch")).PerformClick();
				});
				// The point (100,180) lies on the rectangle's left edge, so this click picks the
				// rectangle.
				Drive.Click(view, 100, 180);
				// The border is erased: the hatch alone is left.
				Only<CGradientColorHatch>(view);
			});
		}

		/// <summary>Types the path into a file dialog (Mono's own form) and presses its Open or Save button.</summary>
		static void AnswerFileDialog(Form f, string path)
		{
			// Walks the whole control tree with a stack, so controls nested in panels are found as
			// well.
			var all = new System.Collections.Generic.List<Control>();
			var todo = new System.Collections.Generic.Stack<Control>();
			todo.Push(f);
			while (todo.Count > 0)
			{
				Control c = todo.Pop();
				all.Add(c);
				foreach (Control child in c.Controls) todo.Push(child);
			}
			// First the "Personal" place (the home folder): the folder the dialog remembers may be gone.
			Control personal = all.Find(c => c.Text == "Personal");
			// The click is raised through Control.OnClick by reflection, as for the colour
			// swatches.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(personal, new object[] { EventArgs.Empty });
			// The file name box is the one combo box that takes typing.
			all.Find(c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			// Ampersands are removed before the captions are compared, so one helper serves both
			// Open and Save dialogs.
			Button open = (Button)all.Find(c => c is Button && (c.Text.Replace("&", "") == "Open" || c.Text.Replace("&", "") == "Save"));
			string message = null;
			// A box raised by the button would have its text read from msgbox_text, and the test
			// fails if any box appears.
			Modal.Run(open.PerformClick, box => message = (string)Drive.Field<object>(box, "msgbox_text"));
			Assert.Null(message);
		}

		[Fact]
		public void InsertedImageIsPlacedByTheNextClick()
		{
			// A 40 by 20 red PNG is written to the temp folder as the image to insert.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selvatix-insert.png");
			using (Bitmap bmp = new Bitmap(40, 20))
			{
				using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
				bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			}
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Insert Image"), f => AnswerFileDialog(f, file));
				// Choosing the file adds nothing yet; the image waits for the click.
				Assert.Empty(Graphs(view));
				Drive.Click(view, 200, 200);
				CImage img = Only<CImage>(view);
				Assert.Equal(40, img.m_Image.Width);
				// Page point (180,190) is the click at (200,200) less half of the 40 by 20 image,
				// so the image is expected to be centered on the click.
				Assert.Equal(view.Page2WorldPoint(new Point(180, 190)), Point.Round(img.LeftTop));
			});
			System.IO.File.Delete(file);
		}

		[Fact]
		public void ExportImageWritesAPictureOfTheDrawing()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selvatix-export.png");
			string red = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selvatix-export-red.png");
			// File.Delete does not throw when the file is missing, and deleting first keeps an old
			// export from satisfying the checks.
			System.IO.File.Delete(file);
			using (Bitmap bmp = new Bitmap(40, 20))
			{
				using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
				bmp.Save(red, System.Drawing.Imaging.ImageFormat.Png);
			}
			Point redAt = Point.Empty;
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// With nothing drawn there is no image: no file dialog opens.
				Assert.Empty(Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Export Image")));
				DrawRectangle(view);
				// A red image inside the rectangle, away from its top-left corner.
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Insert Image"), f => AnswerFileDialog(f, red));
				Drive.Click(view, 250, 200);
				Rectangle all = Rectangle.Union(((CGraph)Graphs(view)[0]).BoundingRect, ((CGraph)Graphs(view)[1]).BoundingRect);
				Rectangle image = ((CGraph)Graphs(view)[1]).BoundingRect;
				// The exported picture is taken to start at the union's top-left; adding half the
				// image size gives the middle of the red image.
				redAt = new Point(image.X - all.X + 20, image.Y - all.Y + 10);
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Export Image"), f => AnswerFileDialog(f, file));
			});
			System.IO.File.Delete(red);
			using (Bitmap bmp = new Bitmap(file))
			{
				// The pixel at the middle of the inserted image must be red.
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(redAt.X, redAt.Y).ToArgb());
				int dark = 0;
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < bmp.Height; y++)
						if (bmp.GetPixel(x, y).GetBrightness() < 0.9f) dark++;
				Assert.True(bmp.Width > 10 && bmp.Height > 10);
				// Pixels with brightness below 0.9 count as dark; more of them than the width
				// means the outline was drawn, and fewer than half the area means the background
				// is light.
				Assert.True(dark > bmp.Width, "the rectangle's outline shows");
				Assert.True(dark < bmp.Width * bmp.Height / 2, "the paper is white");
			}
			System.IO.File.Delete(file);
		}

		[Fact]
		public void TableRefusesTooNarrowCellsThenIsMade()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				var inner = new System.Collections.Generic.List<string>();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Table..."), f =>
				{
					Button ok = (Button)Drive.Field<object>(f, "BtnOK");
					NumericUpDown columns = (NumericUpDown)Drive.Field<object>(f, "nudColumnNumber");
					// With the second point still at its empty value there is no table to make.
					Modal.Run(() => Fill(f, "textBoxSecondPointX", "-1234", "textBoxSecondPointY", "-1234", "textBoxFirstPointX", "10", "textBoxFirstPointY", "10"));
					Assert.False(ok.Enabled);
					Modal.Run(() =>
					{
						columns.Value = 3;
						((NumericUpDown)Drive.Field<object>(f, "nudRowNumber")).Value = 2;
						Fill(f, "textBoxSecondPointY", "110");
						((CheckBox)Drive.Field<object>(f, "chbDynamicWidth")).Checked = true;
					});
					// Three columns in 20 units are too narrow.
					inner.AddRange(Modal.Run(() => Fill(f, "textBoxSecondPointX", "30")));
					Assert.False(ok.Enabled);
					// So are a hundred in 2000, when the count goes up; back at three they fit again.
					Fill(f, "textBoxSecondPointX", "2010");
					Assert.True(ok.Enabled);
					// Raising the count to 100 leaves 20 units per column, which disables OK;
					// going back to three enables it again.
					Modal.Run(() => columns.Value = 100);
					Assert.False(ok.Enabled);
					columns.Value = 3;
					Assert.True(ok.Enabled);
					// X 3010 gives the 3000-unit width that is checked after the dialog closes.
					Fill(f, "textBoxSecondPointX", "3010");
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				Assert.Equal(new[] { "SelvaTix" }, inner);
				CTable t = Only<CTable>(view);
				Assert.Equal(3, t.m_nColumnNumber);
				// The columns fill the 3000 units between the corners.
				Assert.InRange(t.BoundingRect.Width, (int)(3000 * view.GetUnit()) - 2, (int)(3000 * view.GetUnit()) + 2);

				// Opened again, it shows what was typed; Create (a table placed by a click) keeps it too.
				decimal width = 0;
				// The dialog is opened twice, ended first by BtnCreate and then by BtnCancel, and
				// each time it must show the values typed before.
				foreach (string button in new[] { "BtnCreate", "BtnCancel" })
					Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Table..."), f =>
					{
						Assert.Equal("10", ((Control)Drive.Field<object>(f, "textBoxFirstPointX")).Text);
						NumericUpDown fixedWidth = (NumericUpDown)Drive.Field<object>(f, "nudColumnWidth");
						// Zero marks the width as not yet recorded; the first opening records it
						// and the second must match it.
						if (width == 0) width = fixedWidth.Value;
						Assert.Equal(width, fixedWidth.Value);
						((Button)Drive.Field<object>(f, button)).PerformClick();
					});
			});
		}

		[Fact]
		public void PointIsPutWhereClicked()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Point");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 120);
				// Each click in Point mode adds a point, so two clicks give two objects.
				Assert.Equal(2, Graphs(view).Count);
				Assert.IsType<CPoint>(Graphs(view)[0]);
			});
		}

		[Fact]
		public void TextIsPutWhereClickedWithTheDialogsText()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Text");
				// An empty text makes no object.
				Modal.Run(() => Drive.Click(view, 100, 100), f =>
				{
					((TextBox)Drive.Field<object>(f, "textBox")).Text = "";
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				// An empty text adds nothing to the document.
				Assert.Empty(Graphs(view));
				Modal.Run(() => Drive.Click(view, 100, 100), f =>
				{
					((TextBox)Drive.Field<object>(f, "textBox")).Text = "Hello";
					// The colour picker cancelled leaves the colour the text came with.
					Modal.Run(() => ((Button)Drive.Field<object>(f, "BtnColor")).PerformClick());
					((Button)Drive.Field<object>(f, "BtnOK")).PerformClick();
				});
				CText t = Only<CText>(view);
				Assert.Equal("Hello", t.GetText());
				// After the colour dialog is cancelled, the text keeps the dialog's colour, which
				// the test expects to be blue.
				Assert.Equal(Color.Blue.ToArgb(), t.GetTextColor().ToArgb());
			});
		}

		[Fact]
		public void GradientTextIsPlacedByTheNextClick()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Gradient Text"), f =>
				{
					((CheckBox)Drive.Field<object>(f, "checkBoxSpecificInsertPoint")).Checked = false;
					((TextBox)Drive.Field<object>(f, "textBox")).Text = "Gradient";
					((Button)Drive.Field<object>(f, "btnOK")).PerformClick();
				});
				// With the specific insert point unchecked, OK adds nothing until the next click.
				Assert.Empty(Graphs(view));
				Drive.Click(view, 200, 200);
				CGradientText t = Only<CGradientText>(view);
				Assert.Equal("Gradient", t.GetText());
				// Placing the text returns the draw type to STAND_BY.
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void LimitedTextTakesTheTypedText()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Limited Text");
				Drive.Click(view, 100, 100);
				Drive.Move(view, 250, 160);
				Drive.Click(view, 250, 160);
				// GO is a private field of the view; after the two clicks set the area it holds a
				// visible DlgGopher for typing.
				DlgGopher go = (DlgGopher)Drive.Field<object>(view, "GO");
				Assert.True(go.Visible);
				go.textBox.Text = "Hello";
				// A click elsewhere commits the typed text as a CText with the LIMITED_TEXT draw
				// type.
				Drive.Click(view, 400, 400);
				CText t = Only<CText>(view);
				Assert.Equal(Tools.DRAW_TYPE.LIMITED_TEXT, t.DrawType);
				Assert.Equal("Hello", t.GetText());
			});
		}
	}
}
