// Stand-in for the ListViewEx control (an editable-cell ListView), which no package registry
// serves here. It holds only the members SelvaTix and Tools call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ListViewEx
{
	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

	public class SubItemEventArgs : EventArgs
	{
		private ListViewItem item;
		private int subItem;

		public SubItemEventArgs(ListViewItem item, int subItem)
		{
			this.item = item;
			this.subItem = subItem;
		}

		public ListViewItem Item { get { return item; } }
		public int SubItem { get { return subItem; } }
	}

	/// <summary>A ListView (details view) whose cells can be edited with an editor control.</summary>
	public class ListViewEx : ListView
	{
		public event SubItemEventHandler SubItemClicked;

		/// <summary>True: a double click opens a cell; false: a single click does.</summary>
		public bool DoubleClickActivation = false;

		private Control editor;
		private ListViewItem editItem;
		private int editSubItem;

		public ListViewEx()
		{
			View = View.Details;
			FullRowSelect = true;
		}

		/// <summary>The column of the sub-item under the given client x position, or -1.</summary>
		public int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			item = GetItemAt(x, y);
			if (item == null)
				return -1;
			int left = item.Bounds.Left;
			for (int i = 0; i < Columns.Count; i++)
			{
				int w = Columns[i].Width;
				if (x >= left && x < left + w)
					return i;
				left += w;
			}
			return -1;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!DoubleClickActivation)
				RaiseSubItemClicked(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (DoubleClickActivation)
				RaiseSubItemClicked(e);
		}

		private void RaiseSubItemClicked(MouseEventArgs e)
		{
			ListViewItem item;
			int sub = GetSubItemAt(e.X, e.Y, out item);
			if (sub >= 0 && SubItemClicked != null)
				SubItemClicked(this, new SubItemEventArgs(item, sub));
		}

		/// <summary>Lays the editor over the cell, holding the cell's text.</summary>
		public void StartEditing(Control editor, ListViewItem item, int subItem)
		{
			if (this.editor != null)
				EndEditing(true);
			while (item.SubItems.Count <= subItem)
				item.SubItems.Add("");
			int left = item.Bounds.Left;
			for (int i = 0; i < subItem; i++)
				left += Columns[i].Width;
			int width = subItem < Columns.Count ? Columns[subItem].Width : item.Bounds.Width;
			Rectangle cell = new Rectangle(left, item.Bounds.Top, width, item.Bounds.Height);

			if (editor.Parent != this)
				editor.Parent = this;
			editor.Bounds = cell;
			editor.Text = item.SubItems[subItem].Text;
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
			editor.Leave += new EventHandler(EditorLeave);
			editor.KeyPress += new KeyPressEventHandler(EditorKeyPress);

			this.editor = editor;
			editItem = item;
			editSubItem = subItem;
		}

		private void EditorLeave(object sender, EventArgs e)
		{
			EndEditing(true);
		}

		private void EditorKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
				EndEditing(true);
			else if (e.KeyChar == (char)Keys.Escape)
				EndEditing(false);
		}

		/// <summary>Writes the editor's text back into the cell when accepted, and hides the editor.</summary>
		public void EndEditing(bool acceptChanges)
		{
			if (editor == null)
				return;
			Control ed = editor;
			editor = null;
			ed.Leave -= new EventHandler(EditorLeave);
			ed.KeyPress -= new KeyPressEventHandler(EditorKeyPress);
			if (acceptChanges)
				editItem.SubItems[editSubItem].Text = ed.Text;
			ed.Visible = false;
			editItem = null;
		}
	}
}
