// DlgReport: shows the XML data file that a report file names, as a table. The report file is
// text that names the XML data file ("Data=...", and an optional "Title=..."); each record element
// is a row (its attributes and text-only child elements are the columns).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CrystalReport
{
	/// <summary>Shows the XML data a report file names as a table.</summary>
	public class DlgReport : Form
	{
		/// <summary>
		/// Its columns are the record keys in the order each name is first met while walking the
		/// XML, so a data file with new fields needs no change here.
		/// </summary>
		private readonly ListView table = new ListView();
		private readonly Label status = new Label();
		private readonly string reportFile;
		/// <summary>
		/// This is set only after the data path resolves, and it stays null when loading stops
		/// earlier.
		/// </summary>
		private string dataFile;

		public DlgReport(string reportFile)
		{
			this.reportFile = reportFile;

			Text = "Report";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(640, 420);
			MinimizeBox = false;
			ShowInTaskbar = false;

			table.Dock = DockStyle.Fill;
			table.View = View.Details;
			table.FullRowSelect = true;
			table.GridLines = true;

			Panel bottom = new Panel();
			bottom.Dock = DockStyle.Bottom;
			bottom.Height = 36;
			Button close = new Button();
			close.Text = "Close";
			close.DialogResult = DialogResult.OK;
			close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			close.Location = new Point(bottom.Width - close.Width - 8, 6);
			status.AutoEllipsis = true;
			status.Location = new Point(8, 6);
			// The label ends 8 pixels left of the close button, and its right anchor lets it
			// stretch as the panel widens.
			status.Size = new Size(close.Left - 16, 23);
			status.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			status.TextAlign = ContentAlignment.MiddleLeft;
			bottom.Controls.Add(status);
			bottom.Controls.Add(close);

			// The table is added first so the bottom panel, added later, is docked first and takes
			// its strip; the table then fills what is left.
			Controls.Add(table);
			Controls.Add(bottom);
			// Enter and Escape both press the close button, which closes the dialog with OK.
			AcceptButton = close;
			CancelButton = close;

			// Loading runs inside the constructor, and every failure is reported only through the
			// status label, so the dialog opens even when nothing loads.
			LoadReport();
		}

		private static string Native(string path)
		{
			// Both slash kinds become the platform separator, so "data\\x.xml" and "data/x.xml"
			// are read the same on any system.
			return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		}

		private void LoadReport()
		{
			string report = Native(reportFile ?? "");
			if (!File.Exists(report))
			{
				status.Text = "Report file not found: " + reportFile;
				return;
			}

			string title = null, data = null;
			foreach (string raw in File.ReadAllLines(report))
			{
				string line = raw.Trim();
				// Blank lines and lines starting with # are skipped.
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				int eq = line.IndexOf('=');
				// A line with no '=' or with '=' first has no key and is ignored.
				if (eq <= 0)
					continue;
				string key = line.Substring(0, eq).Trim();
				// Only the first '=' splits the line, so "Title=A=B" gives the title "A=B".
				string value = line.Substring(eq + 1).Trim();
				// Keys ignore case, and when a key repeats, the later line wins.
				if (key.Equals("Title", StringComparison.OrdinalIgnoreCase))
					title = value;
				else if (key.Equals("Data", StringComparison.OrdinalIgnoreCase))
					data = value;
			}
			if (!string.IsNullOrEmpty(title))
				Text = "Report - " + title;
			if (string.IsNullOrEmpty(data))
			{
				status.Text = "The report file names no data file (Data=...): " + reportFile;
				return;
			}

			dataFile = ResolveData(report, data);
			if (dataFile == null)
			{
				status.Text = "Data file not found: " + data;
				return;
			}

			// A missing root element or malformed XML throws inside Fill, and its message goes to
			// the status label.
			try
			{
				int rows = Fill(dataFile);
				status.Text = rows + " record(s) from " + dataFile;
			}
			catch (Exception e)
			{
				status.Text = "Cannot read " + dataFile + ": " + e.Message;
			}
		}

		/// <summary>
		/// A relative data path is taken from the program's folder, then from the folder above the
		/// report's folder, then from the report's folder.
		/// </summary>
		private static string ResolveData(string report, string data)
		{
			string rel = Native(data);
			// A rooted path is used as given, with no search.
			if (Path.IsPathRooted(rel))
				return File.Exists(rel) ? rel : null;
			string reportDir = Path.GetDirectoryName(Path.GetFullPath(report));
			List<string> dirs = new List<string>();
			dirs.Add(Application.StartupPath);
			// At a drive or file-system root there is no parent, so that folder is left out.
			DirectoryInfo up = Directory.GetParent(reportDir);
			if (up != null)
				dirs.Add(up.FullName);
			dirs.Add(reportDir);
			// For data "d/x.xml" and a report in /r/rep, this tries startup/d/x.xml, then
			// /r/d/x.xml, then /r/rep/d/x.xml, and the first that exists wins.
			foreach (string dir in dirs)
			{
				string candidate = Path.Combine(dir, rel);
				if (File.Exists(candidate))
					return candidate;
			}
			return null;
		}

		/// <summary>
		/// Fills the table: a record is an element below the root that has attributes, or any
		/// element whose children are all text-only elements.
		/// </summary>
		private int Fill(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);

			List<string> columns = new List<string>();
			List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
			if (doc.DocumentElement != null)
				Collect(doc.DocumentElement, true, columns, records);

			table.BeginUpdate();
			table.Columns.Clear();
			table.Items.Clear();
			foreach (string c in columns)
				table.Columns.Add(c, 100);
			foreach (Dictionary<string, string> r in records)
			{
				// A record with no value for a column gets an empty cell, even for columns first
				// seen in later records.
				string[] cells = new string[columns.Count];
				for (int i = 0; i < columns.Count; i++)
				{
					string v;
					cells[i] = r.TryGetValue(columns[i], out v) ? v : "";
				}
				table.Items.Add(new ListViewItem(cells));
			}
			table.EndUpdate();
			return records.Count;
		}

		private static void Collect(XmlElement element, bool isRoot, List<string> columns,
			List<Dictionary<string, string>> records)
		{
			bool hasElementChildren = false, allLeaves = true;
			foreach (XmlNode n in element.ChildNodes)
			{
				XmlElement child = n as XmlElement;
				if (child == null)
					continue;
				hasElementChildren = true;
				if (!IsLeaf(child))
					allLeaves = false;
			}

			// The root is a record only when it holds nothing but text-only elements.
			bool isRecord = (element.Attributes.Count > 0 && !isRoot) || (hasElementChildren && allLeaves);
			// For <r><item id="1"><name>a</name></item></r> the root is not a record, because item
			// has attributes and so is not a leaf, while item becomes the row id=1, name=a.
			if (isRecord)
			{
				Dictionary<string, string> record = new Dictionary<string, string>();
				foreach (XmlAttribute a in element.Attributes)
					Put(record, columns, a.Name, a.Value);
				foreach (XmlNode n in element.ChildNodes)
				{
					XmlElement child = n as XmlElement;
					if (child != null && IsLeaf(child))
						Put(record, columns, child.Name, child.InnerText);
				}
				records.Add(record);
			}
			// A record made only of leaves has nothing deeper to visit. Other elements, records
			// included, are searched further, so nested records become separate rows.
			if (isRecord && allLeaves)
				return;
			foreach (XmlNode n in element.ChildNodes)
			{
				XmlElement child = n as XmlElement;
				if (child != null && !IsLeaf(child))
					Collect(child, false, columns, records);
			}
		}

		private static bool IsLeaf(XmlElement e)
		{
			// An element is a leaf when it has no attributes and no child elements; text and
			// comments are allowed.
			if (e.Attributes.Count > 0)
				return false;
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement)
					return false;
			return true;
		}

		private static void Put(Dictionary<string, string> record, List<string> columns, string name, string value)
		{
			if (!columns.Contains(name))
				columns.Add(name);
			// If one record has the same name twice, such as two <tag> children, the last value
			// wins.
			record[name] = value;
		}
	}
}
