using System;
using System.Reflection;
using System.Windows.Forms;

namespace SelvaTix.Tests
{
	/// <summary>Drives a control as a user does: mouse and key events raised through its protected
	/// On... methods, and menu items found by their captions.</summary>
	static class Drive
	{
		static void Raise(Control c, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
				new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		public static void Move(Control c, int x, int y, MouseButtons button = MouseButtons.None)
		{
			Raise(c, "OnMouseMove", new MouseEventArgs(button, 0, x, y, 0));
		}

		public static void Down(Control c, int x, int y, MouseButtons button = MouseButtons.Left)
		{
			Raise(c, "OnMouseDown", new MouseEventArgs(button, 1, x, y, 0));
		}

		public static void Up(Control c, int x, int y, MouseButtons button = MouseButtons.Left)
		{
			Raise(c, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));
		}

		/// <summary>Moves to the point, presses and releases the button there.</summary>
		public static void Click(Control c, int x, int y, MouseButtons button = MouseButtons.Left)
		{
			Move(c, x, y);
			Down(c, x, y, button);
			Up(c, x, y, button);
			Application.DoEvents();
		}

		/// <summary>Clicks twice at the point, as a double click does (the second press raises DoubleClick).</summary>
		public static void DoubleClick(Control c, int x, int y)
		{
			Click(c, x, y);
			Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
			Raise(c, "OnDoubleClick", EventArgs.Empty);
			Raise(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
			Application.DoEvents();
		}

		/// <summary>Presses at one point, moves with the button held, and releases at the other.</summary>
		public static void Drag(Control c, int x0, int y0, int x1, int y1)
		{
			Move(c, x0, y0);
			Down(c, x0, y0);
			Move(c, (x0 + x1) / 2, (y0 + y1) / 2, MouseButtons.Left);
			Move(c, x1, y1, MouseButtons.Left);
			Up(c, x1, y1);
			Application.DoEvents();
		}

		public static void Wheel(Control c, int x, int y, int delta)
		{
			Raise(c, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
		}

		/// <summary>Presses and releases a key (with its character, where it has one).</summary>
		public static void Key(Control c, Keys key, char character = '\0')
		{
			Raise(c, "OnKeyDown", new KeyEventArgs(key));
			if (character != '\0')
				Raise(c, "OnKeyPress", new KeyPressEventArgs(character));
			Raise(c, "OnKeyUp", new KeyEventArgs(key));
			Application.DoEvents();
		}

		/// <summary>A field of the object or of its base classes, public or not (a dialog's controls).</summary>
		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null) return (T)field.GetValue(o);
			}
			throw new ArgumentException("No field " + name);
		}

		/// <summary>The menu item under the captions given (ampersands ignored), e.g. Menu(view.Menu, "Draw", "Line").</summary>
		public static MenuItem Menu(Menu menu, params string[] captions)
		{
			foreach (string caption in captions)
			{
				MenuItem found = null;
				foreach (MenuItem item in menu.MenuItems)
					if (item.Text.Replace("&", "") == caption) { found = item; break; }
				if (found == null)
					throw new ArgumentException("No menu item \"" + caption + "\" under \"" + (menu is MenuItem ? ((MenuItem)menu).Text : "menu bar") + "\"");
				menu = found;
			}
			return (MenuItem)menu;
		}

		/// <summary>Opens the control's context menu (its Popup fills it) and chooses the item, as a
		/// right click and a click on the item do.</summary>
		public static void ChooseFromContextMenu(Control c, params string[] captions)
		{
			typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup",
				BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(c.ContextMenu, new object[] { EventArgs.Empty });
			Choose(c.ContextMenu, captions);
		}

		/// <summary>Chooses the menu item, as a click on it does.</summary>
		public static void Choose(Menu menu, params string[] captions)
		{
			Menu(menu, captions).PerformClick();
			Application.DoEvents();
		}
	}
}
