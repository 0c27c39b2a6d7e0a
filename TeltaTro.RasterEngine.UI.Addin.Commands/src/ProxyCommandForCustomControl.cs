/*
 * A ribbon command with no work of its own. Execute raises ProxyToCustomControl for whichever
 * custom control subscribed, and CanExecute defers to the optional CanExecuteValidator delegate.
 * When no validator is set, the command stays enabled.
 */
using System;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin.Commands
{
	public class ProxyCommandForCustomControl<T> : AddInCommandBase<T> where T : ICommandControl
	{
		public event EventHandler ProxyToCustomControl;

		private void OnRequestProxyToCustomControl()
		{
			// Copied to a local so that the null check and the call use the same delegate.
			var handler = ProxyToCustomControl;
			if (handler != null)
				handler(this, new EventArgs());
		}

		public ProxyCommandForCustomControl(RasterAddIn addIn, IGartaTix teltaTroApplication, T ribbonButton) : 
			base(addIn, teltaTroApplication, ribbonButton, RasterAddInWindowType.Ribbonframe)
		{
		}

		public override void Execute(object parameter)
		{
			OnRequestProxyToCustomControl();
		}

		public Func<Boolean> CanExecuteValidator;

		public override bool CanExecute(object parameter)
		{
			return OnCanExecuteValidator();
		}

		private bool OnCanExecuteValidator()
		{
			var handler = CanExecuteValidator;
			return handler == null || handler.Invoke();
		}
	}
}
