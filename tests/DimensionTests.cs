/*
 * Tests the dimension tools by starting the whole program through App.Run and driving its active
 * view as a user would. Shapes are drawn and tools chosen through the view's menu, with mouse
 * clicks from Drive. The checks read the newest graph in the document, which must be a dimension.
 * Dialogs that open along the way are answered by callbacks given to Modal.Run, which set the
 * dialog's private controls found by Drive.Field.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class DimensionTests
	{
		static void Line(CGarveLinView view, int x0, int y0, int x1, int y1)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
			Drive.Click(view, x0, y0);
			Drive.Click(view, x1, y1);
			Drive.Click(view, x1, y1, MouseButtons.Right);
		}

		/// <summary>Picks the points with Linear or Aligned and chooses the item again, which makes
		/// the dimension; dialogs are answered by answer.</summary>
		static void PickAndDimension(CGarveLinView view, string item, System.Action<Form> answer, params Point[] points)
		{
			// The whole pick sits inside Modal.Run, so a dialog raised by choosing the item the
			// second time, such as the Aligned angle dialog, reaches answer.
			Modal.Run(() =>
			{
				Drive.Choose(view.Menu, "Dimension", item);
				foreach (Point p in points)
					Drive.Click(view, p.X, p.Y);
				Drive.Choose(view.Menu, "Dimension", item);
			}, answer);
		}

		static void Circle(CGarveLinView view)
		{
			Drive.Choose(view.Menu, "Draw", "Draw Type", "Circle By Free Hand");
			Drive.Click(view, 150, 150);
			Drive.Click(view, 250, 250);
		}

		static CDimension LastDimension(CGarveLinView view)
		{
			// The dimension under test is the newest entry in the graph list, added after the
			// shapes it measures.
			var all = view.GetDocument().GraphsAL;
			return Assert.IsAssignableFrom<CDimension>(all[all.Count - 1]);
		}

		[Fact]
		public void LinearDimensionMeasuresAlongTheLongerExtent()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// The line spans 200 pixels across and 40 down, so the horizontal extent is the
				// longer: DimAngle 0, with the two points 200 apart in X and level in Y.
				Line(view, 100, 100, 300, 140);
				// Clicks near the ends snap onto them.
				PickAndDimension(view, "Linear", null, new Point(102, 101), new Point(298, 139));
				CDimLinears dim = Assert.IsType<CDimLinears>(LastDimension(view));
				// Two graphs, the line and its dimension, so the snapped clicks added nothing
				// else.
				Assert.Equal(2, view.GetDocument().GraphsAL.Count);
				Assert.Equal(0f, dim.DimAngle);
				PointF p0 = (PointF)dim.PointsAL[0], p1 = (PointF)dim.PointsAL[1];
				Assert.Equal(200f, p1.X - p0.X);
				Assert.Equal(p0.Y, p1.Y);
			});
		}

		[Fact]
		public void AlignedDimensionTakesTheAngleTypedIntoItsDialog()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// A 45 degree line with 100 pixels in each direction; the angle 90 typed into the
				// dialog makes the dimension vertical, with its points sharing X and 100 apart in
				// Y.
				Line(view, 100, 100, 200, 200);
				PickAndDimension(view, "Aligned", f =>
				{
					Assert.IsType<DlgRandomDimAngle>(f);
					Drive.Field<RadioButton>(f, "radioButtonSpecifyAngle").Checked = true;
					Drive.Field<Control>(f, "textBoxSpecifyAngle").Text = "90";
					Drive.Field<Button>(f, "BtnOK").PerformClick();
				}, new Point(100, 100), new Point(200, 200));
				CDimLinears dim = Assert.IsType<CDimLinears>(LastDimension(view));
				Assert.Equal(90f, dim.DimAngle);
				PointF p0 = (PointF)dim.PointsAL[0], p1 = (PointF)dim.PointsAL[1];
				Assert.Equal(p0.X, p1.X, 3);
				Assert.Equal(100f, System.Math.Abs(p1.Y - p0.Y), 3);
			});
		}

		[Fact]
		public void RadiusDimensionOfACircle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Circle(view);
				Drive.Choose(view.Menu, "Dimension", "Radius");
				Drive.Click(view, 250, 200);
				CDimPolar dim = Assert.IsType<CDimPolar>(LastDimension(view));
				Assert.True(dim.IsRadius);
				Assert.Equal(12.7f, dim.DimValue, 3);	// 50 pixels in millimetres
				// The dimension takes the bounding rectangle of the circle, the first graph.
				Assert.Equal(((CGraph)view.GetDocument().GraphsAL[0]).BoundingRect, dim.BoundingRect);
			});
		}

		[Fact]
		public void DiameterDimensionOfAnArchSpansItsWholeCircle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Modal.Run(() => Drive.Choose(view.Menu, "Draw", "Draw Type", "Construct Arch"), f =>
				{
					Drive.Field<Control>(f, "textBoxCenterX").Text = "76.2";
					Drive.Field<Control>(f, "textBoxCenterY").Text = "38.1";
					Drive.Field<Control>(f, "textBoxRadius").Text = "20";	// a quarter arch, 0 to 90 degrees
					Drive.Field<Button>(f, "BtnOK").PerformClick();
				});
				CArch arch = Assert.IsType<CArch>(Assert.Single(view.GetDocument().GraphsAL));
				PointF c = view.World2PagePointF(arch.PointCenter);
				// 0.7071 is cos 45 degrees, so adding d to both page coordinates of the centre
				// gives a point 45 degrees round the arch, inside its 0 to 90 degree span.
				float d = arch.Radius * 0.7071f;
				Drive.Choose(view.Menu, "Dimension", "Diameter");
				Drive.Click(view, (int)(c.X + d), (int)(c.Y + d));
				CDimPolar dim = Assert.IsType<CDimPolar>(LastDimension(view));
				Assert.False(dim.IsRadius);
				Assert.InRange(dim.DimValue, 19.9f, 20.1f);	// the radius in millimetres, doubled when drawn
				// The bounds match the arch's rounded bounding rectangle.
				Assert.Equal(Rectangle.Round(arch.m_rectBoundRectangle), dim.BoundingRect);
			});
		}

		[Fact]
		public void AngularDimensionBetweenTwoLines()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// The second line starts where the first does and rises 150 pixels over 150, so
				// the two meet at (100, 250) at 45 degrees; the clicks fall on each line.
				Line(view, 100, 250, 300, 250);
				Line(view, 100, 250, 250, 100);
				Drive.Choose(view.Menu, "Dimension", "Angular");
				Drive.Click(view, 200, 250);
				Drive.Click(view, 175, 175);
				CDimAngular dim = Assert.IsType<CDimAngular>(LastDimension(view));
				Assert.Equal(45f, dim.SweepAngle, 3);
				Assert.Equal(45f, dim.DimValue, 3);
				// Three graphs, the two lines and the angular dimension.
				Assert.Equal(3, view.GetDocument().GraphsAL.Count);
			});
		}

		[Fact]
		public void DimensionToolsRefuseWhatTheyCannotMeasure()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				// With nothing drawn, choosing Radius shows exactly one modal form, titled
				// SelvaTix, and the draw type goes back to STAND_BY.
				var seen = Modal.Run(() => Drive.Choose(view.Menu, "Dimension", "Radius"));
				Assert.Equal(new[] { "SelvaTix" }, seen);
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);

				Line(view, 100, 100, 300, 100);
				Line(view, 100, 200, 300, 200);
				// Two horizontal lines have no meeting point: one message, and the graph count
				// stays at the two lines.
				seen = Modal.Run(() =>
				{
					Drive.Choose(view.Menu, "Dimension", "Angular");
					Drive.Click(view, 200, 100);
					Drive.Click(view, 200, 200);
				});
				Assert.Equal(new[] { "SelvaTix" }, seen);	// "The two line segments are parallel"
				Assert.Equal(2, view.GetDocument().GraphsAL.Count);
			});
		}

		[Fact]
		public void NextDimensionFollowsTheDimensionStyle()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				var seen = Modal.Run(() => Drive.Choose(view.Menu, "Dimension", "Dimension Style"), f =>
				{
					Assert.IsType<DlgDimensionDefinition>(f);
					Drive.Field<ComboBox>(f, "cbxDimensionAnchor").Text = "ArrowAnchor";
					Drive.Field<TextBox>(f, "tbPrefix").Text = "L=";
					// Each page draws its preview.
					foreach (int page in new[] { 1, 2, 0 })
					{
						// Selecting each tab and pumping events lets each page paint its preview
						// before OK.
						Drive.Field<TabControl>(f, "tabControl").SelectedIndex = page;
						Application.DoEvents();
					}
					Drive.Field<Button>(f, "BtnOK").PerformClick();
				});
				// Exactly one modal form, the style dialog itself, appears.
				Assert.Single(seen);
				Line(view, 100, 100, 300, 100);
				// The next dimension made after OK carries the chosen anchor and prefix.
				PickAndDimension(view, "Linear", null, new Point(100, 100), new Point(300, 100));
				CDimension dim = LastDimension(view);
				Assert.Equal("ArrowAnchor", dim.AnchorName);
				Assert.Equal("L=", dim.DimPrefix);
			});
		}

		[Fact]
		public void DimensionItemsWithNoImplementationAreDisabled()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				foreach (string item in new[] { "Ordinate", "Quick", "Base Line", "Continue", "Quick Leader",
					"Tolerance", "Center Mark", "Dimension Edit", "Dimension Text Edit", "Dimension Update" })
				{
					MenuItem mi = Drive.Menu(view.Menu, "Dimension", item);
					Assert.False(mi.Enabled, item);
					// Even when reached, the item only says it comes in a later version.
					var seen = Modal.Run(() => Drive.Choose(view.Menu, "Dimension", item));
					Assert.Equal(new[] { "SelvaTix" }, seen);
				}
				// None of the items added a graph or left a tool active.
				Assert.Empty(view.GetDocument().GraphsAL);
				Assert.Equal(Tools.DRAW_TYPE.STAND_BY, view.GetDocument().DrawType);
			});
		}
	}
}
