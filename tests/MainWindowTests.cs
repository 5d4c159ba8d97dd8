using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelvaTix.Tests
{
	public class MainWindowTests
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Private | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new ArgumentException(name);
		}

		static string Temp(string name)
		{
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
				FileDialog dlg = Field<object>(form, "owner") as FileDialog;
				if (dlg == null) return;
				Field<ComboBox>(dlg, "fileNameComboBox").Text = file;
				Field<Button>(dlg, "openSaveButton").PerformClick();
			};
		}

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
				Assert.StartsWith("Temperary", view.Text);
				CGarveLinDoc doc = view.GetDocument();
				Drive.Choose(view.Menu, "Draw", "Draw Type", "Line");
				Drive.Click(view, 100, 100);
				Drive.Click(view, 200, 150);
				Drive.Click(view, 200, 150, MouseButtons.Right);
				main.AddLayers(new ArrayList { "WALLS" });
				Add(doc, new Hashtable { { "TYPE", typeof(CCircle) }, { "BEGIN_POINT", new PointF(10, 10) }, { "END_POINT", new PointF(50, 50) } });
				Add(doc, new Hashtable { { "TYPE", typeof(CPolyLine) }, { "PATH_POINTS", new ArrayList { new PointF(0, 0), new PointF(30, 5), new PointF(60, 40) } } }).Layer = "WALLS";

				string file = Temp("drawing.hwc");
				var seen = Modal.Run(() => Drive.Choose(main.Menu, "File", "Save"), FileName(file));
				Assert.True(File.Exists(file), string.Join("|", seen));
				Assert.Equal(file, view.FileName);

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
			});
		}
	}
}
