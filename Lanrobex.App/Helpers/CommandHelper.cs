using System.Windows.Input;

namespace Lanrobex.App.Helpers;

public static class CommandHelper
{
    /// <summary>
    /// Executes the command if it exists and can be executed with <paramref name="parameter"/>.
    /// </summary>
    public static void Execute(ICommand command, object parameter = null)
    {
        // With a null command or a false CanExecute, nothing happens and no error is raised.
        if (command?.CanExecute(parameter) == true)
        {
            command.Execute(parameter);
        }
    }
}
