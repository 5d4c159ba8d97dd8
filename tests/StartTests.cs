/*
 * Checks the state after startup: an active MDI view with no graphs, at least ten status bar
 * panels, four tool windows sharing the view's DockPanel, and five top-level menus.
 */
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartsWithAnEmptyDrawingItsMenusStatusBarAndToolWindows()
		{
			App.Run(main =>
			{
				CGarveLinView view = main.GetActiveView();
				Assert.NotNull(view);
				Assert.Empty(view.GetDocument().GraphsAL);
				Assert.True(view.IsMdiChild, "mdi");
				Assert.True(main.StatusBar.Panels.Count >= 10, "panels");
				foreach (WeifenLuo.WinFormsUI.DockContent window in new WeifenLuo.WinFormsUI.DockContent[] { main.GetLayerManager(),
					main.GetGlobalSettings(), main.GetOutputWindow(), main.GetPropertyWindow() })
					Assert.Same(view.DockPanel, window.DockPanel);
				var captions = new System.Collections.Generic.List<string>();
				// Reads the first non-null of the view's merged menu, the main merged menu and the
				// main menu; stripping "&" turns a caption like "&File" into "File".
				foreach (MenuItem m in (view.MergedMenu ?? main.MergedMenu ?? main.Menu).MenuItems) captions.Add(m.Text.Replace("&", ""));
				foreach (string menu in new[] { "File", "Draw", "Dimension", "Info", "Window" })
					Assert.Contains(menu, captions);
			});
		}
	}
}
