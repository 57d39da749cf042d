/*
 * Menu command that runs ExportOWL's PIMtoOWL on the active diagram's controller. It is enabled
 * only while a project is open and the active diagram is a PIM diagram that holds at least one
 * element.
 */
using XCase.Model;
using System.Windows.Controls;
using XCase.Controller;
using XCase.SemanticWS;
using System.Windows;

namespace XCase.Gui.MainMenuCommands
{
    public class cmdPIMtoOWL
        : MainMenuCommandBase
    {
        public cmdPIMtoOWL(MainWindow mainWindow, Control control)
            : base(mainWindow, control)
        {
            this.MainWindow.DiagramSelectionChanged += (x, y) =>
            {
                // Makes the command's enabled state be checked again when the active diagram
                // changes.
                OnCanExecuteChanged(null);
            };
        }

        public string Filename { get; set; }


        public override void Execute(object parameter)
        {
            new ExportOWL(this.MainWindow.ActiveDiagram.Controller).PIMtoOWL();
        }

        public override bool CanExecute(object parameter)
        {
            // The Count > 0 test is the opposite of the import command's test, so an empty PIM
            // diagram enables import but not export.
            return CurrentProject != null && (this.MainWindow.ActiveDiagram != null && this.MainWindow.ActiveDiagram.Diagram is PIMDiagram && this.MainWindow.ActiveDiagram.Diagram.DiagramElements.Count > 0);
        }
    }
}
