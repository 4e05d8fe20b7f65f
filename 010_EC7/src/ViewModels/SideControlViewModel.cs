/*
 * Exposes one command per side-panel entry. Each command, when run, passes its SelectionView value
 * to the callback given at construction, so the owner decides how the view changes. Commands are
 * created lazily on the first read of their property and cached in backing fields.
 */
using System.Windows.Input;
using EC7.Commands;

namespace EC7.ViewModels
{
	public class SideControlViewModel : BaseViewModel
	{
		/// <summary>
		/// May be null; CallAction then does nothing, so the commands still run without effect.
		/// </summary>
		private readonly System.Action<SelectionView> _action;

		private ICommand _select;
		private ICommand _geometry;
		private ICommand _pilesLocation;
		private ICommand _loads;
		private ICommand _soilParameters;
		private ICommand _disignParameters;
		private ICommand _reinforcementParameters;
		private ICommand _uls;
		private ICommand _drawCommand;
		private ICommand _sls;
		private ICommand _reinforcment;

		public SideControlViewModel(System.Action<SelectionView> action)
		{
			_action = action;
		}

		private void CallAction(SelectionView view)
		{
			_action?.Invoke(view);
		}

		/// <summary>
		/// The first read of Select finds _select null, creates the DelegateCommand and stores it;
		/// later reads return that same instance, so bindings keep one command.
		/// </summary>
		public ICommand Select => _select ?? (_select = new DelegateCommand(() => CallAction(SelectionView.Selection)));

		public ICommand Geometry => _geometry ?? (_geometry = new DelegateCommand(() => CallAction(SelectionView.Geometry)));

		public ICommand PilesLocation => _pilesLocation ?? (_pilesLocation = new DelegateCommand(() => CallAction(SelectionView.PilesLocation)));

		public ICommand Loads => _loads ?? (_loads = new DelegateCommand(() => CallAction(SelectionView.Loads)));

		public ICommand SoilParameters => _soilParameters ?? (_soilParameters = new DelegateCommand(() => CallAction(SelectionView.SoilParameters)));

		public ICommand DisignParameters => _disignParameters ?? (_disignParameters = new DelegateCommand(() => CallAction(SelectionView.DisignParameters)));

		public ICommand ReinforcementParameters => _reinforcementParameters ?? (_reinforcementParameters = new DelegateCommand(() => CallAction(SelectionView.ReinforcementParameters)));

		public ICommand ULS => _uls ?? (_uls = new DelegateCommand(() => CallAction(SelectionView.ULS)));

		/// <summary>
		/// The property name differs from its target: DrawCommand selects
		/// SelectionView.DrawingParameters.
		/// </summary>
		public ICommand DrawCommand => _drawCommand ?? (_drawCommand = new DelegateCommand(() => CallAction(SelectionView.DrawingParameters)));

		public ICommand SLS => _sls ?? (_sls = new DelegateCommand(() => CallAction(SelectionView.SLS)));

		public ICommand Reinforcment => _reinforcment ?? (_reinforcment = new DelegateCommand(() => CallAction(SelectionView.Reinforcment)));
	}
}
