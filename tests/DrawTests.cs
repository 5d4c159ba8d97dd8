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
		static ArrayList Graphs(CGarveLinView view)
		{
			return view.GetDocument().GraphsAL;
		}

		static T Only<T>(CGarveLinView view) where T : CGraph
		{
			return Assert.IsType<T>(Assert.Single(Graphs(view)));
		}

		static int Distinct(ArrayList points)
		{
			return new System.Collections.Generic.HashSet<object>(points.ToArray()).Count;
		}

		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		[Fact]
		public void LineIsDrawnBetweenTwoClicks()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Drive.Click(view, 200, 150, MouseButtons.Right);
				CGraph line = (CGraph)Assert.Single(view.GetDocument().GraphsAL);
				Assert.IsType<CLine>(line);
				Assert.Equal(Tools.DRAW_TYPE.LINE, line.DrawType);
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
				Drive.DoubleClick(view, 200, 200);
				Drive.Click(view, 300, 300);
				Assert.Equal(2, Graphs(view).Count);
				CPolyLine pl = Assert.IsType<CPolyLine>(Graphs(view)[0]);
				Assert.Equal(3, Distinct(pl.PointsAL));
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
				CPolyLine pl = Only<CPolyLine>(view);
				Assert.Equal(3, Distinct(pl.PointsAL));
				Assert.True(pl.GetClose());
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
				for (int x = 101; x <= 200; x++)
					Drive.Move(view, x, 100 + (x - 100) / 2);
				Drive.Click(view, 200, 150);
				CPolyCloud pc = Only<CPolyCloud>(view);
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
		public void CurveIsAddedWhenEntered()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Draw Curve");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 150, 180);
				Drive.Click(view, 250, 120);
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
				Drive.Click(view, 100, 100);
				Drive.Click(view, 160, 130);
				CCircle c = Only<CCircle>(view);
				Assert.Equal(c.BoundingRect.Width, c.BoundingRect.Height);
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
				Assert.Equal(3, Graphs(view).Count);
				Assert.IsType<CConstructionLine>(Graphs(view)[0]);
				Assert.IsType<CRay>(Graphs(view)[1]);
				Assert.IsType<CCapLine>(Graphs(view)[2]);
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
				Assert.Equal(2, Graphs(view).Count);
				Assert.IsType<CPoint>(Graphs(view)[0]);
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
				DlgGopher go = (DlgGopher)Field(view, "GO");
				Assert.True(go.Visible);
				go.textBox.Text = "Hello";
				Drive.Click(view, 400, 400);
				CText t = Only<CText>(view);
				Assert.Equal(Tools.DRAW_TYPE.LIMITED_TEXT, t.DrawType);
				Assert.Equal("Hello", t.GetText());
			});
		}
	}
}
