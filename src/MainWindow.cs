/*
 * Builds the window: a menu docked on top above a tab control with a PIM tab and a PSM tab. Four
 * menu items are each handed, with the window, to a command object. Tab selection changes are
 * re-raised as DiagramSelectionChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using XCase.Controller;
using XCase.Gui.MainMenuCommands;
using XCase.Model;

namespace XCase.Gui
{
	public class MainWindow : Window
	{
		[STAThread]
		static void Main() => new Application().Run(new MainWindow());

		readonly TabControl tabs = new TabControl();
		readonly Menu menu = new Menu();

		public MainWindow()
		{
			PIMDiagram pim = new PIMDiagram();
			// The CurrentProject initializer runs before this body, so both controllers get the
			// same non-null project.
			tabs.Items.Add(new DiagramTab(new DiagramController { Diagram = pim, Project = CurrentProject }));
			// Because the PSM diagram reuses the PIM's collection, a class added to either appears
			// in both tabs.
			tabs.Items.Add(new DiagramTab(new DiagramController { Diagram = new PSMDiagram { DiagramElements = pim.DiagramElements }, Project = CurrentProject }));
			tabs.SelectionChanged += (x, y) => DiagramSelectionChanged?.Invoke(this, y);
			DockPanel.SetDock(menu, Dock.Top);
			Content = new DockPanel { Children = { menu, tabs } };
			new cmdOWLtoPIM(this, Item("Import OWL"));
			new cmdPIMtoOWL(this, Item("Export OWL"));
			new cmdLiftingXSLT(this, Item("Lifting XSLT"));
			new cmdLoweringXSLT(this, Item("Lowering XSLT"));
		}

		public Project CurrentProject { get; } = new Project();

		public DiagramTab ActiveDiagram => (DiagramTab)tabs.SelectedItem;

		public event EventHandler DiagramSelectionChanged;

		/// <summary>
		/// Items.Add returns the new item's index, which is used to fetch it back.
		/// </summary>
		MenuItem Item(string header) => (MenuItem)menu.Items[menu.Items.Add(new MenuItem { Header = header })];
	}

	public class DiagramTab : TabItem
	{
		public DiagramTab(DiagramController controller)
		{
			Controller = controller;
			Header = Diagram.GetType().Name;
			// The list is bound to an ObservableCollection, so imported classes appear without a
			// refresh.
			Content = new ListBox { ItemsSource = Diagram.DiagramElements, DisplayMemberPath = "Name" };
		}

		public DiagramController Controller { get; }

		public Diagram Diagram => Controller.Diagram;
	}
}
