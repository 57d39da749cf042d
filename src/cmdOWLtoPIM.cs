/*
 * Menu command that runs ImportOWL's OWLtoPIM on the active diagram's controller. It is enabled
 * only while a project is open and the active diagram is a PIM diagram with no elements, so an
 * import always starts from an empty diagram.
 */
using XCase.Model;
using System.Windows.Controls;
using XCase.Controller;
using XCase.SemanticWS;
using System.Windows;

namespace XCase.Gui.MainMenuCommands
{
    public class cmdOWLtoPIM
        : MainMenuCommandBase
    {
        public cmdOWLtoPIM(MainWindow mainWindow, Control control)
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
            new ImportOWL(this.MainWindow.ActiveDiagram.Controller).OWLtoPIM();
        }

        public override bool CanExecute(object parameter)
        {
            // Count must be exactly zero; a PIM diagram with even one element disables the import.
            return CurrentProject != null && (this.MainWindow.ActiveDiagram != null && this.MainWindow.ActiveDiagram.Diagram is PIMDiagram && this.MainWindow.ActiveDiagram.Diagram.DiagramElements.Count == 0);
        }
    }
}
