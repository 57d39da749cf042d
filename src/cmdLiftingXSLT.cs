/*
 * Menu command that passes the active diagram's controller to LiftingXSLT and runs its generation.
 * It is enabled only while a project is open and the active diagram is a PSM diagram.
 */
using XCase.Model;
using System.Windows.Controls;
using XCase.Controller;
using XCase.SemanticWS;
using System.Windows;

namespace XCase.Gui.MainMenuCommands
{
	public class cmdLiftingXSLT
		: MainMenuCommandBase
	{
		public cmdLiftingXSLT(MainWindow mainWindow, Control control)
			: base(mainWindow, control)
		{
			this.MainWindow.DiagramSelectionChanged += (x, y) =>
				{
					// Makes the command's enabled state be checked again, because the PSM test
					// depends on which diagram is active.
					OnCanExecuteChanged(null);
				};
		}

		public string Filename { get; set; }


		public override void Execute(object parameter)
		{
			// Precondition: CanExecute has confirmed that ActiveDiagram is not null.
			new LiftingXSLT(this.MainWindow.ActiveDiagram.Controller).GenerateLiftingXSLT();
		}

		public override bool CanExecute(object parameter)
		{
			return CurrentProject != null && (this.MainWindow.ActiveDiagram != null && this.MainWindow.ActiveDiagram.Diagram is PSMDiagram);
		}
	}
}
