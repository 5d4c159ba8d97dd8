/*
 * Drives the running program through its menus and mouse clicks to check the Edit menu's geometry
 * jobs. Each test draws lines, arches or circles with the Draw tools, runs one job, then reads
 * back the points the job leaves. Run hands each test the active view. Line, Select, Edit and
 * Repeat choose menu items and click page points through Drive, and Edit gathers through Modal the
 * captions of any window that opens, so an empty result means the job asked nothing. Pg turns a
 * stored world point back into page points, so assertions compare directly with the coordinates
 * clicked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class EditGeometryTests
	{
		/// <summary>Runs the body on the drawing view of a started SelvaTix; the drawing is left
		/// unchanged-marked so that closing asks nothing.</summary>
		static void Run(Action<CGarveLinView> body)
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// The finally runs even when an assertion in the body throws, so a failing test
				// also leaves the document unmarked.
				try { body(view); }
				finally { view.GetDocument().isDirty = false; }
			});
		}

		static ArrayList Graphs(CGarveLinView view) { return view.GetDocument().GraphsAL; }

		/// <summary>Draws a line through Draw > Line between two clicks (page points).</summary>
		static CGraph Line(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			// The new line is read as the last entry of the drawing's list, so this expects the
			// two clicks to append exactly one object.
			return (CGraph)Graphs(view)[Graphs(view).Count - 1];
		}

		/// <summary>Edit > Select Objects, then a click on each point given.</summary>
		static void Select(CGarveLinView view, params Point[] on)
		{
			Drive.Choose(view.Menu, "Edit", "Select Objects");
			foreach (Point p in on)
				Drive.Click(view, p.X, p.Y);
		}

		/// <summary>Chooses the Edit menu's item and clicks the page points given, answering
		/// whatever message box comes up; returns the captions seen.</summary>
		static string[] Edit(CGarveLinView view, string job, params Point[] clicks)
		{
			// Every window that comes up while the item is chosen or the points are clicked is
			// closed with Close rather than confirmed. The captions come back as an array so a
			// test can count them, and an empty array means the job opened nothing.
			return Modal.Run(() =>
			{
				Drive.Choose(view.Menu, "Edit", job);
				foreach (Point p in clicks)
					Drive.Click(view, p.X, p.Y);
			}, f => f.Close()).ToArray();
		}

		/// <summary>
		/// Points are held as world PointF values. Rounding to a whole Point before World2PagePoint
		/// gives page coordinates that compare exactly with the clicks, as h drawn from (100, 150)
		/// reads back as (100, 150).
		/// </summary>
		static Point Pg(CGarveLinView view, CGraph g, int i) { return view.World2PagePoint(Point.Round((PointF)g.PointsAL[i])); }

		/// <summary>Chooses Edit > UnDo or Edit > ReDo the number of times given.</summary>
		static void Repeat(CGarveLinView view, string job, int times)
		{
			// Each choice is a single step, so tests pass the number of undo entries a job is
			// expected to have left.
			for (int i = 0; i < times; i++)
				Drive.Choose(view.Menu, "Edit", job);
		}

		[Fact]
		public void TrimCutsTheClickedPartOffAtTheCuttingLineAndWantsTwoLines()
		{
			Run(view =>
			{
				Line(view, 150, 50, 150, 250);
				// One line is too few: the job refuses with a message and stays idle.
				Assert.Single(Edit(view, "Trim"));
				Assert.NotEqual(Tools.DRAW_TYPE.TRIM, view.GetDocument().DrawType);
				CGraph h = Line(view, 100, 150, 300, 150);
				// The first click picks the vertical line at x 150 as the cutting edge and the
				// second picks h right of it at x 250. That part is cut away, so h now runs from
				// 100 to the cut at 150, no window opens and the count stays 2.
				Assert.Empty(Edit(view, "Trim", new Point(150, 100), new Point(250, 150)));
				Assert.Equal(2, Graphs(view).Count);
				Assert.Equal(new Point(100, 150), Pg(view, h, 0));
				Assert.Equal(new Point(150, 150), Pg(view, h, 1));
			});
		}

		[Fact]
		public void ExtendTakesTheNearerEndToTheBoundary()
		{
			Run(view =>
			{
				Line(view, 250, 50, 250, 250);
				CGraph h = Line(view, 100, 150, 200, 150);
				// The vertical line at x 250 is the boundary. The click at x 150 lies midway
				// between h's ends at 100 and 200, and the end at 200, nearer the boundary, is the
				// one carried to 250 while the begin stays at 100.
				Assert.Empty(Edit(view, "Extend", new Point(250, 100), new Point(150, 150)));
				Assert.Equal(new Point(100, 150), Pg(view, h, 0));
				Assert.Equal(new Point(250, 150), Pg(view, h, 1));
			});
		}

		[Fact]
		public void ChamferCutsTheCornerWithALine()
		{
			Run(view =>
			{
				CGraph v = Line(view, 200, 100, 200, 250);
				CGraph h = Line(view, 100, 150, 250, 150);
				// v is clicked below the corner at (200, 150) and h left of it, so those are the
				// sides kept. The parts past the corner, h beyond x 200 and v above y 150, are
				// dropped.
				Assert.Empty(Edit(view, "Chamfer", new Point(200, 200), new Point(130, 150)));
				Assert.Equal(3, Graphs(view).Count);
				CLine c = Assert.IsType<CLine>(Graphs(view)[2]);
				Assert.Equal(Tools.DRAW_TYPE.CHAMFER, c.DrawType);
				// The clicked sides stay, each cut back 10 along the 45 degree chamfer.
				Assert.Equal(new Point(100, 150), Pg(view, h, 0));
				// The cut is 7 page points on each side. A 45 degree cut 10 long has legs of 10
				// divided by the square root of two, about 7.07, so 200 - 7 = 193 and 150 + 7 =
				// 157.
				Assert.Equal(new Point(193, 150), Pg(view, h, 1));
				Assert.Equal(new Point(200, 157), Pg(view, v, 0));
				Assert.Equal(new Point(200, 250), Pg(view, v, 1));
				// The chamfer line joins the exact world points of the two new ends, from h's end
				// to v's begin.
				Assert.Equal(h.PointsAL[1], c.PointsAL[0]);
				Assert.Equal(v.PointsAL[0], c.PointsAL[1]);
			});
		}

		[Fact]
		public void BreakTakesThePartBetweenTwoClicksOut()
		{
			Run(view =>
			{
				Line(view, 100, 150, 300, 150);
				Assert.Empty(Edit(view, "Break", new Point(150, 150), new Point(250, 150)));
				Assert.Equal(2, Graphs(view).Count);
				CLine a = Assert.IsType<CLine>(Graphs(view)[0]), b = Assert.IsType<CLine>(Graphs(view)[1]);
				Assert.Equal(new Point(100, 150), Pg(view, a, 0));
				Assert.Equal(new Point(150, 150), Pg(view, a, 1));
				Assert.Equal(new Point(250, 150), Pg(view, b, 0));
				Assert.Equal(new Point(300, 150), Pg(view, b, 1));
				Assert.NotEqual(a.ObjID, b.ObjID);

				// An arch from 180 to 90 degrees about (200,300), broken at 150 and 120 degrees: the
				// part left runs from the second click to the arch's end.
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Draw Arch");
				// The clicks (100, 300) and (200, 400) are the arch's points at 180 and 90
				// degrees, each 100 from the centre.
				Drive.Click(view, 100, 300);
				Drive.Click(view, 200, 400);
				CArch arch = Assert.IsType<CArch>(Graphs(view)[2]);
				// The arch's last point is taken before the break so the remaining piece can be
				// checked to end where the arch did.
				Point end = Pg(view, arch, arch.PointsAL.Count - 1);
				// On a radius of 100 about (200, 300), 150 degrees lies at (200 - 86.6, 300 + 50),
				// about (113, 350), and 120 degrees lies at (200 - 50, 300 + 86.6), about (150,
				// 387).
				Assert.Empty(Edit(view, "Break", new Point(113, 350), new Point(150, 387)));
				CArch rest = Assert.IsType<CArch>(Graphs(view)[3]);
				// Two page points of slack on each side of (150, 387) allow for rounding, since
				// 386.6 is not whole.
				Assert.InRange(Pg(view, rest, 0).X, 148, 152);
				Assert.InRange(Pg(view, rest, 0).Y, 385, 389);
				Assert.Equal(end, Pg(view, rest, rest.PointsAL.Count - 1));
			});
		}

		[Fact]
		public void BreakByNLengthMakesTheLineAPolyLineOfTenEqualParts()
		{
			Run(view =>
			{
				Line(view, 100, 150, 300, 150);
				// One click picks the line. Its 200 page points are split into ten parts of 20, so
				// the eleven points run 100, 120, … 300, all on y 150.
				Assert.Empty(Edit(view, "Break By N Length", new Point(150, 150)));
				CPolyLine pl = Assert.IsType<CPolyLine>(Assert.Single(Graphs(view)));
				Assert.Equal(11, pl.PointsAL.Count);
				for (int i = 0; i <= 10; i++)
					Assert.Equal(new Point(100 + 20 * i, 150), Pg(view, pl, i));
			});
		}

		[Fact]
		public void BreakByNAngleSplitsAnArchAndACircleIntoTenArches()
		{
			Run(view =>
			{
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Draw Arch");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				CGraph arch = Assert.IsType<CArch>(Assert.Single(Graphs(view)));
				// One click at the arch's begin picks it, and the single arch is replaced by ten
				// arches.
				Assert.Empty(Edit(view, "Break By N Angle", new Point(100, 100)));
				Assert.Equal(10, Graphs(view).Count);
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CArch>(g));
				// The pieces run along the arch, from its begin to its end.
				Assert.Equal(Pg(view, arch, 0), Pg(view, (CGraph)Graphs(view)[0], 0));
				CGraph last = (CGraph)Graphs(view)[9];
				Assert.Equal(Pg(view, arch, arch.PointsAL.Count - 1), Pg(view, last, last.PointsAL.Count - 1));
				// The first and last pieces carry different IDs.
				Assert.NotEqual(((CGraph)Graphs(view)[0]).ObjID, last.ObjID);

				Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Free Hand");
				Drive.Click(view, 400, 100);
				Drive.Click(view, 500, 200);
				Assert.IsType<CCircle>(Graphs(view)[10]);
				// The circle sits at index 10, after the ten pieces. Picked at (500, 150), it
				// becomes ten arches, making 10 + 10 = 20 objects.
				Assert.Empty(Edit(view, "Break By N Angle", new Point(500, 150)));
				Assert.Equal(20, Graphs(view).Count);
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CArch>(g));

				// Ten UnDos take the nine new arches back and put the circle in place of the first.
				Repeat(view, "UnDo", 10);
				Assert.Equal(11, Graphs(view).Count);
				Assert.IsType<CCircle>(Graphs(view)[10]);
				// Ten ReDos walk the same steps forward, back to twenty arches.
				Repeat(view, "ReDo", 10);
				Assert.Equal(20, Graphs(view).Count);
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CArch>(g));
			});
		}

		[Fact]
		public void AddingNodeMakesTheLineAPolyLineThroughTheClick()
		{
			Run(view =>
			{
				Line(view, 100, 150, 300, 150);
				Assert.Empty(Edit(view, "Adding Node", new Point(150, 150)));
				CPolyLine pl = Assert.IsType<CPolyLine>(Assert.Single(Graphs(view)));
				Assert.Equal(new[] { new Point(100, 150), new Point(150, 150), new Point(300, 150) },
					new[] { Pg(view, pl, 0), Pg(view, pl, 1), Pg(view, pl, 2) });
			});
		}

		[Fact]
		public void LinesJoinMakesOnePolyLineOfTwoLines()
		{
			Run(view =>
			{
				Line(view, 100, 150, 200, 150);
				Line(view, 200, 150, 300, 200);
				// Each click lands on one line a little off the shared point (200, 150), picking
				// both. The result holds that shared point once, so it has three points, not four.
				Assert.Empty(Edit(view, "Lines Join", new Point(190, 150), new Point(240, 170)));
				CPolyLine pl = Assert.IsType<CPolyLine>(Assert.Single(Graphs(view)));
				Assert.Equal(new[] { new Point(100, 150), new Point(200, 150), new Point(300, 200) },
					Array.ConvertAll(pl.PointsAL.ToArray(), p => view.World2PagePoint(Point.Round((PointF)p))));

				// Two UnDos bring both lines back, two ReDos the poly line.
				Repeat(view, "UnDo", 2);
				Assert.Equal(2, Graphs(view).Count);
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CLine>(g));
				// The first line comes back with its own ends at 100 and 200, as it was before the
				// join.
				Assert.Contains(Graphs(view).ToArray(), g => Pg(view, (CGraph)g, 0) == new Point(100, 150) && Pg(view, (CGraph)g, 1) == new Point(200, 150));
				Repeat(view, "ReDo", 2);
				// Assert.Same shows that ReDo brings back the poly line object itself, so pl still
				// refers to what the drawing holds.
				Assert.Same(pl, Assert.Single(Graphs(view)));

				// A line joined on to the poly line's end: the poly line's border takes its new end in.
				Line(view, 300, 200, 400, 260);
				// The clicks sit on pl's last segment near (300, 200) and on the new line just
				// past it.
				Assert.Empty(Edit(view, "Lines Join", new Point(290, 195), new Point(310, 206)));
				Assert.Same(pl, Assert.Single(Graphs(view)));
				Rectangle border = pl.BoundingRect;
				// Inflating by 2 on each side gives slack for rounding between page and world
				// points.
				border.Inflate(2, 2);
				Assert.True(border.Contains(view.Page2WorldPoint(new Point(400, 260))), border.ToString());

				// A line and a poly line with the same two ends are not joined, and the undo list has
				// nothing of it: one UnDo takes the poly line drawn last away.
				Line(view, 100, 300, 200, 300);
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Line");
				Drive.Click(view, 100, 300);
				Drive.Click(view, 150, 350);
				Drive.DoubleClick(view, 200, 300);
				// The clicks pick the line at (130, 300) and the poly line's first segment at
				// (125, 325). Both objects run between (100, 300) and (200, 300).
				Assert.Empty(Edit(view, "Lines Join", new Point(130, 300), new Point(125, 325)));
				Assert.Equal(3, Graphs(view).Count);
				Repeat(view, "UnDo", 1);
				Assert.Equal(2, Graphs(view).Count);
				Assert.IsType<CLine>(Graphs(view)[1]);
			});
		}

		[Fact]
		public void LineOffsetAddsAParallelLineTowardsTheClickedSide()
		{
			Run(view =>
			{
				CGraph l = Line(view, 100, 150, 300, 150);
				// The first click picks the line and the second gives the side. At y 100 the click
				// is above the line, so the new line lies 10 page points above, from (100, 140) to
				// (300, 140), and the original stays.
				Assert.Empty(Edit(view, "Line Offset", new Point(150, 150), new Point(150, 100)));
				Assert.Equal(2, Graphs(view).Count);
				CLine o = Assert.IsType<CLine>(Graphs(view)[1]);
				Assert.Equal(new Point(100, 140), Pg(view, o, 0));
				Assert.Equal(new Point(300, 140), Pg(view, o, 1));
				Assert.NotEqual(l.ObjID, o.ObjID);
			});
		}

		[Fact]
		public void LengthenTakesThePickedEndToTheClick()
		{
			Run(view =>
			{
				CGraph l = Line(view, 100, 150, 300, 150);
				// The click at x 290 is nearer the end at 300 than the begin at 100, so that end
				// is the one carried to the second click at 350.
				Assert.Empty(Edit(view, "Lengthen", new Point(290, 150), new Point(350, 150)));
				Assert.Same(l, Assert.Single(Graphs(view)));
				Assert.Equal(new Point(100, 150), Pg(view, l, 0));
				Assert.Equal(new Point(350, 150), Pg(view, l, 1));

				Drive.Choose(view.Menu, "Edit", "UnDo");
				// After UnDo only the type and the end are checked, so the restored line may be a
				// different object. The ReDo below gives back l itself.
				Assert.Equal(new Point(300, 150), Pg(view, Assert.IsType<CLine>(Assert.Single(Graphs(view))), 1));
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Same(l, Assert.Single(Graphs(view)));
			});
		}

		[Fact]
		public void LengthenByDeltaMovesThePickedEndWhicheverWayTheLineRuns()
		{
			Run(view =>
			{
				CGraph right = Line(view, 100, 150, 300, 150), left = Line(view, 300, 250, 100, 250);
				Drive.Choose(view.Menu, "Edit", "Lengthen");
				Drive.ChooseFromContextMenu(view, "Delta...");
				((DlgGopher)Drive.Field<object>(view, "GO")).textBox.Text = (50 / view.GetUnit()).ToString();
				Drive.Click(view, 400, 400);
				// The begin of the first line and the end of the second are picked.
				Assert.Empty(Modal.Run(() => { Drive.Click(view, 110, 150); Drive.Click(view, 110, 250); }));
				// Each picked end moves 50 past 100, to 50, and both lines read back as running
				// from 300 to 50. So right's points come back in the opposite order to how it was
				// drawn.
				Assert.Equal(new[] { new Point(300, 150), new Point(50, 150) }, new[] { Pg(view, right, 0), Pg(view, right, 1) });
				Assert.Equal(new[] { new Point(300, 250), new Point(50, 250) }, new[] { Pg(view, left, 0), Pg(view, left, 1) });
			});
		}

		[Fact]
		public void ConvertToLinesTurnsEachSelectedPolygonIntoLines()
		{
			Run(view =>
			{
				foreach (int x in new[] { 100, 300 })
				{
					// The Polygon item opens a dialog. It is answered with four sides and the
					// btnRect button before the two clicks that place the polygon from (x, 100) to
					// (x + 100, 200).
					Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Polygon"), f =>
					{
						((NumericUpDown)Drive.Field<object>(f, "numericUpDownPolyNumber")).Value = 4;
						((Button)Drive.Field<object>(f, "btnRect")).PerformClick();
					});
					Drive.Click(view, x, 100);
					Drive.Click(view, x + 100, 200);
				}
				Drive.Choose(view.Menu, "Edit", "Select Objects");
				// The window from (50, 50) to (450, 250) covers both polygons, at x 100 to 200 and
				// x 300 to 400.
				Drive.Drag(view, 50, 50, 450, 250);
				Drive.ChooseFromContextMenu(view, "Convert to Lines");
				// Two polygons of four sides each give eight lines, with no polygon left.
				Assert.Equal(8, Graphs(view).Count);
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CLine>(g));
			});
		}

		[Fact]
		public void ExplodeMakesLinesOfASelectedPolyLine()
		{
			Run(view =>
			{
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Poly Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 100);
				// The double click adds the third point and ends the poly line.
				Drive.DoubleClick(view, 200, 200);
				// Clearing first makes the click at (150, 100), on the first segment, the only
				// selection.
				Drive.Choose(view.Menu, "Edit", "Clear Selection");
				Select(view, new Point(150, 100));
				Assert.Empty(Edit(view, "Explode"));
				Assert.All(Graphs(view).ToArray(), g => Assert.IsType<CLine>(g));
				CGraph a = (CGraph)Graphs(view)[0], b = (CGraph)Graphs(view)[1];
				// The result is two lines meeting at (200, 100), in the poly line's order.
				Assert.Equal(new[] { new Point(100, 100), new Point(200, 100), new Point(200, 100), new Point(200, 200) },
					new[] { Pg(view, a, 0), Pg(view, a, 1), Pg(view, b, 0), Pg(view, b, 1) });

				// UnDo and ReDo find the lines by their IDs.
				object[] lines = Graphs(view).ToArray();
				// Three steps, one more than the number of lines, are needed before the single
				// poly line returns.
				Repeat(view, "UnDo", lines.Length + 1);
				Assert.IsType<CPolyLine>(Assert.Single(Graphs(view)));
				Repeat(view, "ReDo", lines.Length + 1);
				// ReDo restores the same lines in the same order.
				Assert.Equal(lines, Graphs(view).ToArray());
			});
		}

		[Fact]
		public void NewObjIDGivesNoIDTheDrawingHolds()
		{
			Run(view =>
			{
				CGraph l = Line(view, 100, 150, 300, 150);
				// Asked twice in the same millisecond, as Explode does for its lines.
				for (int i = 0; i < 10; i++)
				{
					// Giving l the new ID makes it one the drawing holds, so the next call must
					// choose another even at the same instant.
					l.ObjID = view.GetDocument().NewObjID("");
					Assert.NotEqual(l.ObjID, view.GetDocument().NewObjID(""));
				}
			});
		}

		[Fact]
		public void MirrorTurnsTheClickedObjectOverTheAxis()
		{
			Run(view =>
			{
				Line(view, 200, 50, 200, 250);
				CGraph l = Line(view, 100, 100, 150, 150);
				// The first click picks the vertical line at x 200 as the axis and the second
				// picks the line to turn. Each x becomes 2 * 200 - x with y kept, so 100 goes to
				// 300 and 150 to 250.
				Assert.Empty(Edit(view, "Mirror", new Point(200, 200), new Point(125, 125)));
				// The object is turned where it stands, and no copy is added.
				Assert.Equal(2, Graphs(view).Count);
				Assert.Equal(new Point(300, 100), Pg(view, l, 0));
				Assert.Equal(new Point(250, 150), Pg(view, l, 1));
			});
		}

		[Fact]
		public void MirrorCopyAddsTheTurnedCopyAndKeepsTheObject()
		{
			Run(view =>
			{
				Line(view, 200, 50, 200, 250);
				CGraph l = Line(view, 100, 100, 150, 150);
				Assert.Empty(Edit(view, "Mirror Copy", new Point(200, 200), new Point(125, 125)));
				// The copy is appended third while l keeps (100, 100). The copy holds the mirrored
				// ends and its own ID.
				Assert.Equal(3, Graphs(view).Count);
				CLine m = Assert.IsType<CLine>(Graphs(view)[2]);
				Assert.Equal(new Point(100, 100), Pg(view, l, 0));
				Assert.Equal(new Point(300, 100), Pg(view, m, 0));
				Assert.Equal(new Point(250, 150), Pg(view, m, 1));
				Assert.NotEqual(l.ObjID, m.ObjID);
			});
		}
	}
}
