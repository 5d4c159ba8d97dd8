/*
 * Tests for several library parts of the drawing program, each test class standing on its own: a
 * numeric text box fed synthetic key presses, a DXF reader given a small file written to the temp
 * folder, a status bar panel that places a progress bar, gradient settings saved and loaded again,
 * and the registry-backed trial check. Modal.Run closes the message boxes a call opens and returns
 * their captions, so tests can assert how many appeared. Files and registry values reuse fixed
 * names, and the assembly turns off test parallelization, so no two tests touch them at once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SelvaTix.Tests
{
	public class NumBoxTests
	{
		/// <summary>
		/// Exposes the protected OnKeyPress and OnLeave so a test can replay typing without a shown
		/// window. Each character first goes through OnKeyPress, and it is inserted at the caret
		/// only when the box leaves the event unhandled, as a real key press would be.
		/// </summary>
		class TypedNumBox : NumBoxLib.NumBox
		{
			public string Type(string keys)
			{
				foreach (char c in keys)
				{
					var e = new KeyPressEventArgs(c);
					OnKeyPress(e);
					// A handled event means NumBox refused the character; otherwise it goes in at
					// SelectionStart and the caret moves past it, so the next key lands after it.
					if (!e.Handled)
					{
						int at = SelectionStart;
						base.Text = base.Text.Insert(at, c.ToString());
						SelectionStart = at + 1;
					}
				}
				// The whole text is returned, not just what was typed, so a second Type call
				// continues from the first call's result.
				return Text;
			}
			public void Leave() { OnLeave(EventArgs.Empty); }
		}

		[Fact]
		public void RefusesCharactersItsTypeDoesNotAllow()
		{
			var box = new TypedNumBox { InputType = NumBoxLib.NumBox.NUM_TYPE.INTEGER };
			// For INTEGER, "-1a2" loses only the 'a', giving "-12"; then "." and " " are both
			// refused and the text stays "-12".
			Assert.Equal("-12", box.Type("-1a2"));
			Assert.Equal("-12", box.Type(". "));
		}

		[Fact]
		public void CurrencyKeepsTwoDecimals()
		{
			var box = new TypedNumBox { InputType = NumBoxLib.NumBox.NUM_TYPE.CURRENCY };
			// The fifth key, '5', would be a third decimal and is refused, so the text stops at
			// "3.14".
			Assert.Equal("3.14", box.Type("3.145"));
			box.Text = "2.999";
			// Setting Text to a value with three decimals is refused as well, and the earlier
			// "3.14" stays.
			Assert.Equal("3.14", box.Text);
		}

		[Fact]
		public void LoneMinusPassesWhileTypingAndIsClearedOnLeave()
		{
			var box = new TypedNumBox { InputType = NumBoxLib.NumBox.NUM_TYPE.FLOAT };
			// A lone minus is allowed while typing, because further digits may follow.
			Assert.Equal("-", box.Type("-"));
			box.Leave();
			// On leave the lone minus is cleared to an empty box; "-0.00" is typed into that empty
			// box and leave turns it into "0".
			Assert.Equal("", box.Text);
			box.Type("-0.00");
			box.Leave();
			Assert.Equal("0", box.Text);
		}
	}

	public class DxfTests
	{
		[Fact]
		public void ReadsEntitiesOfASmallFile()
		{
			// The file holds group code and value pairs, one per line. TABLES has two layers, the
			// second without the 290, 370 and 390 plot style codes. ENTITIES has nine entities,
			// and BLOCKS has one block that holds a line.
			string file = Path.Combine(Path.GetTempPath(), "selvatix-test.dxf");
			File.WriteAllText(file, string.Join("\n", new[] {
				"0", "SECTION", "2", "TABLES",
				"0", "TABLE", "2", "LAYER",
				"0", "LAYER", "2", "WALLS", "70", "0", "62", "1", "6", "CONTINUOUS", "290", "1", "370", "-3", "390", "F",
				"0", "LAYER", "2", "OLD", "70", "0", "62", "7", "6", "CONTINUOUS",
				"0", "ENDTAB", "0", "ENDSEC",
				"0", "SECTION", "2", "ENTITIES",
				"0", "LINE", "8", "WALLS", "10", "1.5", "20", "2", "11", "30", "21", "40",
				"0", "LWPOLYLINE", "90", "2", "70", "0", "10", "2.7", "20", "3.2", "10", "5", "20", "6",
				"0", "CIRCLE", "10", "10", "20", "10", "40", "5",
				"0", "ARC", "10", "0", "20", "0", "40", "3", "50", "0", "51", "90",
				"0", "MTEXT", "8", "NOTES", "10", "4", "20", "5", "40", "2.5", "1", "Hello", "11", "8", "21", "9",
				"0", "LINE", "10", "0", "20", "0", "11", "7", "21", "7",
				"0", "IMAGE", "10", "1", "20", "2", "11", "0.5", "21", "0", "12", "0", "22", "0.5", "13", "640.0", "23", "480.0",
				"280", "1", "71", "1", "91", "2", "14", "-0.5", "24", "-0.5", "14", "639.5", "24", "479.5",
				"0", "LINE", "10", "0", "20", "0", "11", "3", "21", "3",
				"0", "MLINE", "2", "STANDARD", "40", "1", "42", "0.5",
				"0", "ENDSEC",
				"0", "SECTION", "2", "BLOCKS",
				"0", "BLOCK", "8", "0", "2", "DOOR", "70", "0", "10", "0", "20", "0",
				"0", "LINE", "10", "1", "20", "1", "11", "2", "21", "2",
				"0", "ENDBLK", "0", "ENDSEC", "0", "EOF" }));

			// The constructor argument is the first OBJ_ID: the first entity gets 5u and the
			// polyline 6u, one more per entity read.
			ArrayList entities = new DXF.DXF(5).ReadFromFile(file);

			Hashtable line = (Hashtable)entities[0];
			Assert.Equal("CLine", line["TYPE"]);
			Assert.Equal(5u, line["OBJ_ID"]);
			Assert.Equal("WALLS", line["LAYER"]);
			Assert.Equal(new PointF(1.5f, 2), line["BEGIN_POINT"]);
			Assert.Equal(new PointF(30, 40), line["END_POINT"]);
			Hashtable polyline = (Hashtable)entities[1];
			Assert.Equal("CPolyLine", polyline["TYPE"]);
			Assert.Equal(6u, polyline["OBJ_ID"]);
			Assert.Equal(new ArrayList { new PointF(2.7f, 3.2f), new PointF(5, 6) }, polyline["PATH_POINTS"]);
			Assert.Equal(false, polyline["IS_CLOSED"]);
			Hashtable circle = (Hashtable)entities[2];
			Assert.Equal("CCircle", circle["TYPE"]);
			// The circle at centre (10, 10) with radius 5 is stored as the corners of its bounding
			// square, (5, 5) and (15, 15).
			Assert.Equal(new PointF(5, 5), circle["BEGIN_POINT"]);
			Assert.Equal(new PointF(15, 15), circle["END_POINT"]);
			Hashtable arc = (Hashtable)entities[3];
			Assert.Equal("CArch", arc["TYPE"]);
			Assert.Equal(new PointF(0, 0), arc["CENTER_POINT"]);
			Assert.Equal(3f, arc["RADIUS_LENGTH"]);
			Assert.Equal(0f, arc["BEGIN_ANGLE"]);
			Assert.Equal(90f, arc["END_ANGLE"]);
			Hashtable text = (Hashtable)entities[4];
			Assert.Equal("CText", text["TYPE"]);
			Assert.Equal("Hello", text["TEXT"]);
			Assert.Equal("NOTES", text["LAYER"]);
			Assert.Equal(new PointF(4, 5), text["TEXT_POINT"]);
			// The MTEXT height of 2.5 becomes the size of the font stored for the text.
			Assert.Equal(2.5f, ((Font)text["TEXT_FONT"]).Size);
			// the entity after an MTEXT is read too
			Assert.Equal(new PointF(7, 7), ((Hashtable)entities[5])["END_POINT"]);
			// an IMAGE is read to its end, size and clipping vertices too, and what follows it
			Hashtable image = (Hashtable)entities[6];
			// The 13/23 size values "640.0" and "480.0" come back as integers, clipping state 1 as
			// "ON", and the two 14/24 pairs as the boundary vertices.
			Assert.Equal(640, image["IMAGE_WIDTH"]);
			Assert.Equal(480, image["IMAGE_HEIGHT"]);
			Assert.Equal("ON", image["CLIPPING_STATE"]);
			Assert.Equal(new ArrayList { new PointF(-0.5f, -0.5f), new PointF(639.5f, 479.5f) }, image["BOUNDARY_VERTICES"]);
			Assert.Equal(new PointF(3, 3), ((Hashtable)entities[7])["END_POINT"]);
			// an MLINE's area fill parameter may have a fraction
			Assert.Equal(0.5, ((Hashtable)entities[8])["AREA_PARAMETER"]);
			// the entity right after a BLOCK record, and the layer table without plot styles, are not lost
			Assert.Equal(new PointF(2, 2), ((Hashtable)entities[9])["END_POINT"]);
			// Nine entities from ENTITIES plus the one line inside the DOOR block.
			Assert.Equal(10, entities.Count);
		}

		[Fact]
		public void MissingFileGivesNull()
		{
			ArrayList result = null;
			// A missing file makes ReadFromFile return null and show exactly one modal window
			// instead of throwing.
			var seen = Modal.Run(() => result = new DXF.DXF().ReadFromFile("/nonexistent/none.dxf"));
			Assert.Null(result);
			Assert.Single(seen);
		}
	}

	public class StatusBarProgressPanelTests
	{
		[Fact]
		public void PlacesItsBarOverItsOwnPanel()
		{
			// The bar is never shown. OnDrawItem is protected, so it is called by reflection with
			// hand-built draw arguments, first for the text panel at index 0 and then for the
			// progress panel at index 1, as owner drawing would.
			var bar = new StatusBar { ShowPanels = true, Width = 400 };
			var text = new StatusBarPanel { Width = 100 };
			var progress = new StatusBarProgressPanel.StatusBarProgressPanel { Width = 150 };
			bar.Panels.AddRange(new StatusBarPanel[] { text, progress });
			// Without this handler the progress panel would get no DrawItem calls and its bar
			// would never be placed.
			bar.DrawItem += progress.ParentDrawItemHandler;
			var own = new Rectangle(100, 2, 150, 18);

			MethodInfo onDraw = typeof(StatusBar).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance);
			using (Graphics g = bar.CreateGraphics())
			{
				onDraw.Invoke(bar, new object[] { new StatusBarDrawItemEventArgs(g, bar.Font, new Rectangle(0, 2, 100, 18), 0, DrawItemState.None, text) });
				onDraw.Invoke(bar, new object[] { new StatusBarDrawItemEventArgs(g, bar.Font, own, 1, DrawItemState.None, progress) });
			}

			// After both draws, the bar is parented to the status bar and covers exactly the
			// rectangle given for the progress panel's own draw.
			Assert.Same(bar, progress.ProgressBar.Parent);
			Assert.Equal(own, progress.ProgressBar.Bounds);
		}
	}

	public class GradientSettingsTests
	{
		[Fact]
		public void SavesAndLoadsItsConfiguration()
		{
			// A second UserSettings on the same path loads what the first one saved, including a
			// float, a Color and an int array.
			string file = Path.Combine(Path.GetTempPath(), "selvatix-gradient.xml");
			var saved = new Gradient.UserSettings(file);
			saved.Configuration.TextOptions.Text = "Title";
			saved.Configuration.TextOptions.FontSize = 18.5f;
			saved.Configuration.TextOptions.StartColor = Color.Red;
			saved.Configuration.TextBlend.Blend = new[] { 1, 2, 3 };
			saved.SaveSoapData();

			var loaded = new Gradient.UserSettings(file);
			loaded.LoadSoapData();
			Assert.Equal("Title", loaded.Configuration.TextOptions.Text);
			Assert.Equal(18.5f, loaded.Configuration.TextOptions.FontSize);
			// Color equality also compares whether a colour is a named one, so ARGB values are
			// compared instead.
			Assert.Equal(Color.Red.ToArgb(), loaded.Configuration.TextOptions.StartColor.ToArgb());
			Assert.Equal(new[] { 1, 2, 3 }, loaded.Configuration.TextBlend.Blend);
		}
	}

	public class SecurityTests
	{
		/// <summary>
		/// The key under which the trial start "sd" and the settings records are kept.
		/// </summary>
		const string Key = @"HKEY_CURRENT_USER\Software\HWC\Security";

		/// <summary>
		/// Runs CheckRegister inside Modal.Run so its messages close by themselves; returns the
		/// check's result and hands back the captions seen.
		/// </summary>
		static bool Check(out System.Collections.Generic.List<string> seen)
		{
			bool ok = false;
			seen = Modal.Run(() => ok = new Security.CSecurity().CheckRegister(new MenuItem("Register")));
			return ok;
		}

		static void StartedOn(DateTime day)
		{
			// Writes a trial start as three strings, the day times 5, the month times 4 and the
			// year times 3, the form these tests expect CheckRegister to read.
			Registry.SetValue(Key, "sd", new[] { (day.Day * 5).ToString(), (day.Month * 4).ToString(), (day.Year * 3).ToString() });
		}

		[Fact]
		public void SettingsRecordsAreKept()
		{
			var security = new Security.CSecurity();
			security.SetRecord("TEST_RECORD", "False");
			// A record that was set reads back as stored, while a record never set reads as
			// "True".
			Assert.Equal("False", security.GetRecord("TEST_RECORD"));
			Assert.Equal("True", security.GetRecord("NO_SUCH_RECORD"));
		}

		[Fact]
		public void TrialRules()
		{
			var security = new Security.CSecurity();
			System.Collections.Generic.List<string> seen;
			// With "sd" cleared, the first check starts the trial: it passes, shows one message,
			// writes "sd" and sets SPLASH_WINDOW to "True".
			security.ClearTrailRecord();
			Assert.True(Check(out seen));
			Assert.Single(seen);
			Assert.NotNull(Registry.GetValue(Key, "sd", null));
			Assert.Equal("True", security.GetRecord("SPLASH_WINDOW").ToString());

			// A start 10 days back still passes, one 31 days back fails, and a start 2 days ahead
			// fails too, showing a single message.
			StartedOn(DateTime.Today.AddDays(-10));
			Assert.True(Check(out seen));
			StartedOn(DateTime.Today.AddDays(-31));
			Assert.False(Check(out seen));
			StartedOn(DateTime.Today.AddDays(2));
			Assert.False(Check(out seen));
			Assert.Single(seen);

			// Clearing removes the "sd" value, so GetValue falls back to its null default.
			security.ClearTrailRecord();
			Assert.Null(Registry.GetValue(Key, "sd", null));
		}
	}
}
