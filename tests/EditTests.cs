/*
 * Drives the running program the way a user would: it draws lines through Draw > Line, selects
 * them, runs an Edit menu job and answers whatever dialog or message box opens. It then checks the
 * drawing's objects, their world points and the undo list. Edit chooses the item through Modal and
 * hands each window that opens to an answer callback, then clicks the page points given, each in
 * its own Modal run; the captions returned show what came up. Dialog fields are reached by name
 * through Drive.Field. Near compares world points within a tolerance, since page clicks are
 * converted to world coordinates.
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
	/// <summary>The Edit menu's jobs, run on lines drawn through the Draw tools (the geometry
	/// jobs Trim to Mirror Copy have theirs in EditGeometryTests).</summary>
	public class EditTests
	{
		static void Run(Action<CGarveLinView> body) { App.Run(main => body(main.GetActiveView())); }

		static ArrayList Graphs(CGarveLinView view) { return view.GetDocument().GraphsAL; }

		static CGraph Last(CGarveLinView view) { return (CGraph)Graphs(view)[Graphs(view).Count - 1]; }

		/// <summary>Draws a line through Draw > Line between two clicks (page points).</summary>
		static CGraph Line(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			// Clearing after each line means the selections a test makes start from none, whatever
			// drawing leaves selected.
			Drive.Choose(view.Menu, "Edit", "Clear Selection");
			return Last(view);
		}

		/// <summary>Edit > Select Objects, then a click on each point given.</summary>
		static void Select(CGarveLinView view, params Point[] on)
		{
			Drive.Choose(view.Menu, "Edit", "Select Objects");
			foreach (Point p in on)
				Drive.Click(view, p.X, p.Y);
		}

		/// <summary>Chooses the Edit menu's item, answering what it opens with answer (or its
		/// accept button), then clicks the points given; returns the captions of what opened.</summary>
		static List<string> Edit(CGarveLinView view, string item, Action<Form> answer, params Point[] clicks)
		{
			// A null answer falls back to Ok. Windows opened by the clicks are always confirmed
			// with Ok, and their captions join the list after those of the item's own.
			List<string> seen = Modal.Run(() => Drive.Choose(view.Menu, "Edit", item), answer ?? Ok);
			foreach (Point p in clicks)
				seen.AddRange(Modal.Run(() => Drive.Click(view, p.X, p.Y), Ok));
			return seen;
		}

		static void Type(Form form, string field, string text) { Drive.Field<Control>(form, field).Text = text; }
		static void Check(Form form, string field, bool on)
		{
			ButtonBase box = Drive.Field<ButtonBase>(form, field);
			// Any other ButtonBase is cast to RadioButton, so a field that is neither throws
			// InvalidCastException.
			if (box is CheckBox) ((CheckBox)box).Checked = on;
			else ((RadioButton)box).Checked = on;
		}
		static void Press(Form form, string field) { Drive.Field<Button>(form, field).PerformClick(); }

		/// <summary>Confirms a message box or dialog through its accept button.</summary>
		static void Ok(Form form) { form.AcceptButton.PerformClick(); }

		/// <summary>Fills the move/copy dialog with the distance (10, 5) and confirms it.</summary>
		static void ByTenAndFive(Form f)
		{
			// Unchecking From and checking ToPoint and the distance radio makes the typed 10 and 5
			// an offset from where the selection is.
			Check(f, "checkBoxFrom", false);
			Check(f, "checkBoxToPoint", true);
			Check(f, "radioButtonDis", true);
			Type(f, "numBoxToX", "10");
			Type(f, "numBoxToY", "5");
			Press(f, "BtnOK");
		}

		static PointF P(CGraph g, int i) { return (PointF)g.PointsAL[i]; }

		/// <summary>World point of a page point.</summary>
		static PointF W(CGarveLinView view, int x, int y) { return view.Page2WorldPointF(new PointF(x, y)); }

		/// <summary>
		/// This passes when both coordinates are within the given distance, 0.5 by default. On
		/// failure the message shows both points.
		/// </summary>
		static void Near(PointF expected, PointF actual, float within = 0.5f)
		{
			Assert.True(Math.Abs(expected.X - actual.X) <= within && Math.Abs(expected.Y - actual.Y) <= within,
				"expected " + expected + ", got " + actual);
		}

		[Fact]
		public void UnDoTakesBackTheLastLineAndReDoBringsItBack()
		{
			Run(view =>
			{
				CGraph first = Line(view, 100, 100, 300, 100);
				CGraph second = Line(view, 100, 200, 300, 200);

				Drive.Choose(view.Menu, "Edit", "UnDo");
				Assert.Equal(new[] { first }, Graphs(view).ToArray());

				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Equal(new[] { first, second }, Graphs(view).ToArray());
			});
		}

		[Fact]
		public void DeleteAllEmptiesTheDrawingOnceConfirmed()
		{
			Run(view =>
			{
				CGraph first = Line(view, 100, 100, 300, 100);
				CGraph second = Line(view, 100, 200, 300, 200);

				// One confirmation box, captioned SelvaTix, comes up and is answered with Ok.
				Assert.Equal(new[] { "SelvaTix" }, Edit(view, "Delete All", Ok));
				Assert.Empty(Graphs(view));

				// UnDo brings the objects back one at a time, ReDo deletes them again.
				Drive.Choose(view.Menu, "Edit", "UnDo");
				Assert.Equal(new[] { first }, Graphs(view).ToArray());
				Drive.Choose(view.Menu, "Edit", "UnDo");
				Assert.Equal(new[] { first, second }, Graphs(view).ToArray());
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Empty(Graphs(view));
			});
		}

		[Fact]
		public void SelectObjectsByClickAndByWindowThenClearSelection()
		{
			Run(view =>
			{
				CGraph a = Line(view, 100, 100, 300, 100);
				CGraph b = Line(view, 100, 200, 300, 200);
				CGraph c = Line(view, 350, 50, 450, 250);

				Select(view, new Point(200, 100));
				Assert.True(a.IsSelected && !b.IsSelected && !c.IsSelected);

				// Right to left: the window takes what it touches.
				Drive.Drag(view, 330, 230, 50, 150);
				// The window, x 50 to 330 and y 150 to 230, touches only b. a stays selected from
				// the earlier click, and c, at x 350 and beyond, lies outside.
				Assert.True(a.IsSelected && b.IsSelected && !c.IsSelected);

				Drive.Choose(view.Menu, "Edit", "Clear Selection");
				Assert.True(!a.IsSelected && !b.IsSelected && !c.IsSelected);
			});
		}

		[Fact]
		public void DeleteRemovesTheSelectionOnceConfirmedAndAsksNothingWithoutOne()
		{
			Run(view =>
			{
				CGraph kept = Line(view, 100, 100, 300, 100);
				Line(view, 100, 200, 300, 200);

				// With nothing selected no window opens and both lines remain.
				Assert.Empty(Edit(view, "Delete", Ok));
				Assert.Equal(2, Graphs(view).Count);

				Select(view, new Point(200, 200));
				Assert.Equal(new[] { "SelvaTix" }, Edit(view, "Delete", Ok));
				Assert.Equal(new[] { kept }, Graphs(view).ToArray());
			});
		}

		[Fact]
		public void MoveShiftsTheSelectionByTheDistanceTyped()
		{
			Run(view =>
			{
				CGraph line = Line(view, 100, 100, 300, 100);
				PointF begin = P(line, 0), end = P(line, 1);
				float unit = view.GetUnit();

				Select(view, new Point(200, 100));
				Edit(view, "Move", ByTenAndFive);

				CGraph moved = Assert.Single(Graphs(view).ToArray()) as CGraph;
				// The typed 10 and 5 become 10 and -5 times the view's unit in world coordinates:
				// a positive typed Y lowers the world Y.
				Near(new PointF(begin.X + 10 * unit, begin.Y - 5 * unit), P(moved, 0));
				Near(new PointF(end.X + 10 * unit, end.Y - 5 * unit), P(moved, 1));
			});
		}

		[Fact]
		public void CopyDraggedInTheViewLeavesTheOriginal()
		{
			Run(view =>
			{
				CGraph line = Line(view, 100, 100, 300, 100);
				PointF begin = P(line, 0);

				Select(view, new Point(200, 100));
				// Cancelling the dialog leaves the copy to be placed by dragging in the view. The
				// drag runs through Modal so that any window it opens is answered.
				Edit(view, "Copy", f => Press(f, "BtnCancel"));
				Modal.Run(() => Drive.Drag(view, 150, 100, 170, 140));

				Assert.Equal(2, Graphs(view).Count);
				CGraph copy = Last(view);
				Assert.IsType<CLine>(copy);
				Assert.NotEqual(line.ObjID, copy.ObjID);
				Assert.Equal(begin, P(line, 0));
				// The drag of (20, 40) page points shows up as (20, 40) in world points within
				// 0.5.
				Near(new PointF(begin.X + 20, begin.Y + 40), P(copy, 0));
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}

		[Fact]
		public void ArrayCopyFillsRowsAndColumns()
		{
			Run(view =>
			{
				CGraph line = Line(view, 100, 100, 200, 100);
				Select(view, new Point(150, 100));
				Edit(view, "Array Copy", f =>
				{
					Type(f, "numBoxRows", "2");
					Type(f, "numBoxColumns", "3");
					Type(f, "numBoxRowDistance", "10");
					Type(f, "numBoxColumnDistance", "10");
					Press(f, "BtnOK");
				});

				Assert.Equal(6, Graphs(view).Count);
				// The typed distance of 10 is converted to world units and truncated to a whole
				// number, because the offsets below must match exactly.
				int step = (int)(10 * view.GetUnit());
				var begins = new List<PointF>();
				foreach (CGraph g in Graphs(view))
					begins.Add(new PointF(P(g, 0).X - P(line, 0).X, P(g, 0).Y - P(line, 0).Y));
				foreach (int row in new[] { 0, 1 })
					foreach (int column in new[] { 0, 1, 2 })
						Assert.Contains(new PointF(column * step, row * step), begins);
			});
		}

		[Fact]
		public void PolarCopyTurnsCopiesRoundTheCentrePicked()
		{
			Run(view =>
			{
				// Copies of the line clicked at, turned and spread over 360 degrees round the centre
				// clicked (page points).
				Action<Point, string, Point> polarCopy = (on, copies, centrePicked) =>
				{
					Select(view, on);
					Edit(view, "Polar Copy", f =>
					{
						Type(f, "ComboNoH", copies);
						Type(f, "ComboDisH", "360");
						Check(f, "RadioTotalAngle", true);
						Check(f, "CheckRoteteObject", true);
						Check(f, "CheckBoxDeleteOrigenal", false);
						Press(f, "BtnPickCenter");
					});
					// BtnPickCenter leaves the dialog so the centre can be clicked. The form that
					// comes up with that click is confirmed with BtnOK.
					Modal.Run(() => Drive.Click(view, centrePicked.X, centrePicked.Y), f => Press(f, "BtnOK"));
				};
				Line(view, 100, 100, 200, 100);
				polarCopy(new Point(150, 100), "4", new Point(100, 100));

				// Four copies, a quarter turn apart round the line's begin point; the last lies on
				// the original.
				Assert.Equal(5, Graphs(view).Count);
				PointF centre = W(view, 100, 100);
				var ends = new List<PointF>();
				foreach (CGraph g in Graphs(view))
				{
					PointF p0 = P(g, 0), p1 = P(g, 1);
					// Whichever end is nearer the centre by the sum of its x and y distances is
					// the end turned about, and it must lie within 5 of the centre.
					bool firstAtCentre = Math.Abs(p0.X - centre.X) + Math.Abs(p0.Y - centre.Y) < Math.Abs(p1.X - centre.X) + Math.Abs(p1.Y - centre.Y);
					Near(centre, firstAtCentre ? p0 : p1, 5);
					ends.Add(firstAtCentre ? p1 : p0);
				}
				// Each of the four directions a quarter turn apart must hold one far end, 100 from
				// the centre, within 5.
				foreach (PointF expected in new[] { new PointF(100, 0), new PointF(0, -100), new PointF(-100, 0), new PointF(0, 100) })
					Assert.Contains(ends, p => Math.Abs(p.X - centre.X - expected.X) <= 5 && Math.Abs(p.Y - centre.Y - expected.Y) <= 5);

				// Seven copies over 360 degrees: 360 / 7 apart, the seventh on the line again.
				CGraph line = Line(view, 300, 300, 400, 300);
				polarCopy(new Point(350, 300), "7", new Point(300, 300));
				// The 5 objects from before, plus the new line and its seven copies, make 13.
				Assert.Equal(13, Graphs(view).Count);
				CGraph seventh = Last(view);
				// Seven steps of 360 / 7 degrees add up to a full turn, so the last copy lands on
				// the line within 2.
				Near(P(line, 0), P(seventh, 0), 2);
				Near(P(line, 1), P(seventh, 1), 2);
			});
		}

		[Fact]
		public void RotateTurnsTheSelectionAboutItsOwnCentre()
		{
			Run(view =>
			{
				CGraph line = Line(view, 100, 100, 200, 100);
				PointF mid = W(view, 150, 100);
				Select(view, new Point(150, 100));
				Edit(view, "Rotate", f =>
				{
					Check(f, "RadioCenterItself", true);
					Check(f, "CheckCounterClockwise", true);
					Type(f, "ComboDisH", "90");
					Press(f, "BtnOK");
				});

				// A quarter turn counter-clockwise takes the left end down the screen.
				Assert.Single(Graphs(view));
				// The line is 100 long about mid, so after the turn its ends sit 50 either side of
				// mid, as before.
				Near(new PointF(mid.X, mid.Y + 50), P(line, 0), 1);
				Near(new PointF(mid.X, mid.Y - 50), P(line, 1), 1);
			});
		}

		[Fact]
		public void RotateAboutAPickedCentreTurnsEachSelectedObject()
		{
			Run(view =>
			{
				CGraph a = Line(view, 200, 100, 300, 100);
				CGraph b = Line(view, 200, 200, 300, 200);
				PointF a0 = P(a, 0), b1 = P(b, 1), centre = W(view, 100, 100);
				Select(view, new Point(250, 100), new Point(250, 200));
				Edit(view, "Rotate", f =>
				{
					Check(f, "RadioPickedCenter", true);
					Check(f, "CheckRoteteObject", true);
					Check(f, "CheckCounterClockwise", true);
					Type(f, "ComboDisH", "90");
					Press(f, "BtnPickCenter");
				});
				Modal.Run(() => Drive.Click(view, 100, 100), f => Press(f, "BtnOK"));

				// Both turn a quarter about the centre picked, as in the test above: (x, y) from the
				// centre goes to (y, -x).
				Func<PointF, PointF> turned = p => new PointF(centre.X + p.Y - centre.Y, centre.Y - p.X + centre.X);
				Assert.Equal(new[] { a, b }, Graphs(view).ToArray());
				Near(turned(a0), P(a, 0), 2);
				Near(turned(b1), P(b, 1), 2);

				// UnDo turns back one object at a time; ReDo turns them again.
				Drive.Choose(view.Menu, "Edit", "UnDo");
				Drive.Choose(view.Menu, "Edit", "UnDo");
				Assert.Equal(2, Graphs(view).Count);
				// Points are compared exactly, so UnDo puts back the stored values rather than
				// recomputing a turn.
				Assert.Contains(Graphs(view).Cast<CGraph>(), g => P(g, 0) == a0);
				Assert.Contains(Graphs(view).Cast<CGraph>(), g => P(g, 1) == b1);
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Equal(new[] { a, b }, Graphs(view).ToArray());

				// A line whose centre is the centre typed turns where it is.
				Point typed = view.Page2DisplayPoint(new Point(250, 300));
				PointF mid = view.Display2WorldPoint(typed);
				// The centre is typed in display coordinates, so mid is found through the display
				// point. half is the world length of 50 page points along x.
				float half = view.Page2WorldPointF(new PointF(300, 300)).X - view.Page2WorldPointF(new PointF(250, 300)).X;
				// The line is built directly through NewGraph, with begin and end either side of
				// mid, so that its centre matches the typed point.
				CGraph c = view.GetDocument().NewGraph(new Hashtable { { "TYPE", typeof(CLine) },
					{ "BEGIN_POINT", new PointF(mid.X - half, mid.Y) }, { "END_POINT", new PointF(mid.X + half, mid.Y) } });
				// Its border is set before it joins the list, ahead of the click that selects it
				// at (250, 300).
				c.UpdateBorder();
				Graphs(view).Add(c);
				Drive.Choose(view.Menu, "Edit", "Clear Selection");
				Select(view, new Point(250, 300));
				Edit(view, "Rotate", f =>
				{
					Check(f, "RadioPickedCenter", true);
					Check(f, "CheckRoteteObject", true);
					Check(f, "CheckCounterClockwise", true);
					Type(f, "ComboDisH", "90");
					Type(f, "textBoxX", "" + typed.X);
					Type(f, "textBoxY", "" + typed.Y);
					Press(f, "BtnOK");
				});
				// Turned a quarter about its own centre, the line becomes upright, with its begin
				// at mid.Y + half and its end at mid.Y - half.
				Near(new PointF(mid.X, mid.Y + half), P(c, 0), 2);
				Near(new PointF(mid.X, mid.Y - half), P(c, 1), 2);
			});
		}

		[Fact]
		public void MakeBlockSavesTheSelectionAsABlockAndInsertBlockPlacesIt()
		{
			string dir = Path.Combine(Path.GetTempPath(), "selvatix-edit-blocks");
			// Starting from a fresh folder means no block left from an earlier run shows in the
			// list.
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			Directory.CreateDirectory(dir);
			string cwd = Environment.CurrentDirectory;
			// Blocks are kept as .hwc files in the working folder.
			Environment.CurrentDirectory = dir;
			try
			{
				Run(view =>
				{
					// Opened while the folder holds no block, it keeps an empty path for the next.
					Edit(view, "Insert Block", f => f.CancelButton.PerformClick());
					Line(view, 100, 100, 200, 100);
					Line(view, 100, 150, 200, 150);
					Select(view, new Point(150, 100), new Point(150, 150));
					Edit(view, "Make Block", f =>
					{
						Type(f, "ComboBlockName", "Pair");
						Check(f, "radioButtonConvertToBlock", true);
						Press(f, "BtnOK");
					});

					CBlock block = Assert.IsType<CBlock>(Assert.Single(Graphs(view).ToArray()));
					Assert.Equal(2, block.BlockObjects.Count);
					// The block file is written under its name in the current folder.
					Assert.True(File.Exists(Path.Combine(dir, "Pair.hwc")));

					Edit(view, "Insert Block", f =>
					{
						Assert.Contains("Pair", Drive.Field<ComboBox>(f, "ComboBlockName").Items.Cast<object>().Select(o => o.ToString()));
						// The first point is taken on screen from the click at (300, 200). The
						// second, typed as (2, 2), is not.
						Check(f, "checkBox1SpecifyOnScreen", true);
						Check(f, "checkBox2SpecifyOnScreen", false);
						Type(f, "textBox2X", "2");
						Type(f, "textBox2Y", "2");
						Press(f, "BtnOK");
					}, new Point(300, 200));
					Assert.Equal(2, Graphs(view).Count);
					CBlock inserted = Assert.IsType<CBlock>(Last(view));
					// Scaled twice as large about the point clicked.
					Near(W(view, 300, 200), Utilities.CenterOfRectangle(inserted.BoundingRect), 3);
					// The width must be twice the block's within 3, to allow for the integer
					// borders.
					Assert.InRange(inserted.BoundingRect.Width, 2 * block.BoundingRect.Width - 3, 2 * block.BoundingRect.Width + 3);

					// UnDo takes the inserted block back and leaves the first; ReDo puts it back.
					Drive.Choose(view.Menu, "Edit", "UnDo");
					Assert.Equal(new[] { block }, Graphs(view).ToArray());
					Drive.Choose(view.Menu, "Edit", "ReDo");
					Assert.Equal(new CGraph[] { block, inserted }, Graphs(view).ToArray());

					// Opened again in a folder with no block, it shows the path kept from before, and
					// its preview draws nothing.
					Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(dir, "empty")).FullName;
					Exception fault = null;
					Edit(view, "Insert Block", f =>
					{
						Assert.EndsWith("Pair.hwc", Drive.Field<TextBox>(f, "textBoxPath").Text);
						// DrawPreview is private and called by reflection. Any exception from it
						// arrives wrapped by Invoke and is kept in fault, so the dialog is still
						// cancelled and the check comes after it closes.
						try { typeof(DlgInsertBlock).GetMethod("DrawPreview", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null); }
						catch (Exception e) { fault = e; }
						f.CancelButton.PerformClick();
					});
					Assert.Null(fault);
				});
			}
			finally
			{
				// The working folder is put back before the delete, because until this line the
				// current directory lies inside dir.
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ScaleDoublesTheSelectionAboutItsCentre()
		{
			Run(view =>
			{
				CGraph line = Line(view, 100, 100, 200, 100);
				Select(view, new Point(150, 100));
				Edit(view, "Scale", f =>
				{
					Check(f, "radioButtonUniform", true);
					Type(f, "textBoxScaleX", "2");
					Check(f, "checkBoxKeepOrigin", false);
					Check(f, "radioButtonBaseGroupCenter", true);
					Press(f, "BtnOK");
				});

				Assert.Single(Graphs(view));
				// Doubled about the centre at page x 150, ends that were 50 away become 100 away,
				// at x 50 and 250.
				Near(W(view, 50, 100), P(line, 0), 2);
				Near(W(view, 250, 100), P(line, 1), 2);

				Drive.Choose(view.Menu, "Edit", "UnDo");
				// UnDo puts back a line at the old ends, which may be another object. ReDo
				// restores line itself.
				CGraph back = Assert.IsType<CLine>(Assert.Single(Graphs(view).ToArray()));
				Near(W(view, 100, 100), P(back, 0), 2);
				Near(W(view, 200, 100), P(back, 1), 2);
				Drive.Choose(view.Menu, "Edit", "ReDo");
				Assert.Equal(new[] { line }, Graphs(view).ToArray());
			});
		}

		[Fact]
		public void StretchMovesTheSelectedNodesAndTheNodesJoinedToThem()
		{
			Run(view =>
			{
				CGraph picked = Line(view, 100, 100, 200, 100);
				CGraph joined = Line(view, 200, 100, 200, 200);
				PointF a = P(picked, 0), b = P(picked, 1), c = P(joined, 1);
				float unit = view.GetUnit();

				Select(view, new Point(150, 100));
				Edit(view, "Stretch", ByTenAndFive);

				SizeF by = new SizeF(10 * unit, -5 * unit);
				Near(a + by, P(picked, 0));
				Near(b + by, P(picked, 1));
				// joined shares the node at (200, 100) with picked, so its begin follows the move.
				// Its far end c is not selected and stays exactly where it was.
				Near(b + by, P(joined, 0));
				Assert.Equal(c, P(joined, 1));
			});
		}

		[Fact]
		public void FilletArcRunsTheShortWayRoundWhenTheUprightLineIsPickedSecond()
		{
			Run(view =>
			{
				CGraph across = Line(view, 100, 100, 300, 100);
				CGraph down = Line(view, 200, 50, 200, 250);
				// A null answer confirms with Ok. The first click picks the across line left of
				// the corner, and the second picks the upright line below it.
				Edit(view, "Fillet", null, new Point(120, 100), new Point(200, 200));

				Assert.Equal(3, Graphs(view).Count);
				CGraph arc = Assert.IsType<CArch>(Last(view));
				float r = view.GetDocument().FILLET_RADIUS;
				PointF corner = W(view, 200, 100);
				// Each line is cut back by the document's FILLET_RADIUS r from the corner at page
				// (200, 100).
				Near(new PointF(corner.X - r, corner.Y), P(across, 1));
				Near(new PointF(corner.X, corner.Y + r), P(down, 0));
				// A quarter circle from one line's end to the other's, bent towards the corner.
				Near(P(across, 1), P(arc, 0));
				Near(P(down, 0), P(arc, arc.PointsAL.Count - 1));
				// The arc's box is the r by r square between the two new ends and the corner, with
				// x from corner.X - r and y from corner.Y. The arc fits this box only by running
				// the short way round.
				Assert.Equal(new Rectangle((int)(corner.X - r), (int)corner.Y, (int)r, (int)r), arc.BoundingRect);
			});
		}
	}
}
