using System.Windows;

namespace GeocodeAddin.View
{
	/// <summary>
	/// Interaction logic for PendingEditsDialog.xaml
	/// </summary>
	public partial class PendingEditsDialog
	{
		public enum PendingEditsDialogResult
		{
			Cancel,
			Commit,
			Revert 
		}

		public PendingEditsDialog(string message)
		{
			// Set before anything else so that closing with the close box or Cancel leaves Cancel
			// as the result.
			Result = PendingEditsDialogResult.Cancel;

			InitializeComponent();

			MessageTextBlock.Text = message;

			DelegateCommand command = new DelegateCommand(CommandExecuted);

			CommitButton.Command = command;
			CommitButton.CommandParameter = PendingEditsDialogResult.Commit;

			RevertButton.Command = command;
			RevertButton.CommandParameter = PendingEditsDialogResult.Revert;
		}

		private void CommandExecuted(object param)
		{
			// Only an enum parameter is accepted, so a command without one leaves the dialog open.
			if (param != null && param.GetType().IsEnum)
			{
				Result = (PendingEditsDialogResult) param;
				Close();
			}
		}
		/// <summary>
		/// This will always have a value of Cancel if the user closes the window with the close box.
		/// </summary>
		public PendingEditsDialogResult Result { get; private set; }
	}
}
