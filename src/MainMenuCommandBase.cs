/*
 * Base for main menu commands: it keeps the window and makes itself the Command of the given menu
 * item, so WPF calls its CanExecute and Execute.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using XCase.Model;

namespace XCase.Gui.MainMenuCommands
{
	public abstract class MainMenuCommandBase : ICommand
	{
		/// <summary>
		/// The control must be a MenuItem, otherwise the cast throws.
		/// </summary>
		protected MainMenuCommandBase(MainWindow mainWindow, Control control)
		{
			MainWindow = mainWindow;
			((MenuItem)control).Command = this;
		}

		public MainWindow MainWindow { get; }

		public Project CurrentProject => MainWindow.CurrentProject;

		public event EventHandler CanExecuteChanged;

		protected void OnCanExecuteChanged(EventArgs e) => CanExecuteChanged?.Invoke(this, e);

		public abstract void Execute(object parameter);

		public abstract bool CanExecute(object parameter);
	}
}
