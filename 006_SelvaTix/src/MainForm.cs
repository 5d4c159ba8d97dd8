using System;
using System.Windows.Forms;

namespace SelvaTix
{
	public class MainForm : Form
	{
		public static MainForm m_MainFoorm;
	}
}
