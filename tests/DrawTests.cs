using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class DrawTests
	{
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
	}
}
