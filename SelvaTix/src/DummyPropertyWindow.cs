using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace SelvaTix
{
	/// <summary>
	/// Property window: a PropertyGrid of the picked object and, above it, a list of the active
	/// drawing's objects; choosing one shows it in the grid.
	/// </summary>
	public class DummyPropertyWindow : DockContent
	{
		private System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The objects listed in the combo box, in the same order as its items.
		/// </summary>
		private ArrayList m_alGraphs = new ArrayList();

		public DummyPropertyWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(0, 2);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(208, 21);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 23);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(208, 340);
			this.propertyGrid.TabIndex = 1;
			// 
			// DummyPropertyWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(208, 365);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.comboBox);
			this.DockableAreas = ((WeifenLuo.WinFormsUI.DockAreas)(((((WeifenLuo.WinFormsUI.DockAreas.Float | WeifenLuo.WinFormsUI.DockAreas.DockLeft)
						| WeifenLuo.WinFormsUI.DockAreas.DockRight)
						| WeifenLuo.WinFormsUI.DockAreas.DockTop)
						| WeifenLuo.WinFormsUI.DockAreas.DockBottom)));
			this.DockPadding.Bottom = 2;
			this.DockPadding.Top = 2;
			this.HideOnClose = true;
			this.Name = "DummyPropertyWindow";
			this.ShowHint = WeifenLuo.WinFormsUI.DockState.DockRight;
			this.Text = "Properties";
			this.ResumeLayout(false);

		}
		#endregion

		public PropertyGrid GetPropertyGrid()
		{
			return propertyGrid;
		}

		/// <summary>
		/// Lists the drawing's objects, each as its class name and object id, and selects the one
		/// the grid shows.
		/// </summary>
		public void FillComboBox(ref CGarveLinDoc doc)
		{
			comboBox.SelectedIndexChanged -= new System.EventHandler(this.comboBox_SelectedIndexChanged);
			comboBox.BeginUpdate();
			comboBox.Items.Clear();
			m_alGraphs.Clear();
			if (doc != null)
			{
				for (int i = 0; i < doc.GraphsAL.Count; i++)
				{
					CGraph graph = (CGraph)doc.GraphsAL[i];
					m_alGraphs.Add(graph);
					comboBox.Items.Add(graph.GetType().Name + " " + graph.ObjID);
				}
			}
			comboBox.SelectedIndex = m_alGraphs.IndexOf(propertyGrid.SelectedObject);
			comboBox.EndUpdate();
			comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBox.SelectedIndex < 0)
				return;
			propertyGrid.SelectedObject = m_alGraphs[comboBox.SelectedIndex];
		}
	}
}
