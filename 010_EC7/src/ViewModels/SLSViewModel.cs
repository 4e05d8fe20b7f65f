/*
 * Runs the project calculation in serviceability (SLS) mode and exposes the resulting preview
 * replacer to the view. Note requests are forwarded to callbacks supplied by the creator. The
 * constructor reuses the stored SLS preview only when the issue is already calculated; otherwise
 * it clears all three stored previews. The full-note flag is written through to the model on every
 * set.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using EC7.Models;
using EC7.Commands;
using BraveRex.Reporting;

namespace EC7.ViewModels
{
	public class SLSViewModel : BaseViewModel
	{
		private readonly Action<CalculationType> addToNoteAction;
		private readonly Action<CalculationType> updateNoteAction;
		private readonly MainModel model;
		private StringReplacer replacer;
		private bool isFullNote;

		private DelegateCommand calculateCommand;
		private DelegateCommand addToNoteCommand;
		private DelegateCommand updateNoteCommand;

		public SLSViewModel(MainModel model, Action<CalculationType> addToNoteAction,
            Action<CalculationType> updateNoteAction)
		{
			this.addToNoteAction = addToNoteAction;
			this.updateNoteAction = updateNoteAction;
			this.model = model;
			// When the issue is not calculated, Replacer stays null, so no preview is shown.
			if (App.mainProject.Data.Issue.IsIssueCalculated)
			{
				this.Replacer = this.model.IssueModel.PreviewSLSReplacer;
			}
			else
			{
				this.model.IssueModel.PreviewSLSReplacer = null;
				this.model.IssueModel.PreviewULSReplacer = null;
				this.model.IssueModel.PreviewReinReplacer = null;
			}
			IsFullNote = this.model.ServiceabilityLimitStateModel.IsFullNote;
		}

		public StringReplacer Replacer
		{
			get { return replacer; }
			set
			{
				replacer = value;
				OnPropertyChanged("Replacer");
			}
		}

		public bool IsFullNote
		{
			get { return isFullNote; }
			set
			{
				isFullNote = value;
				// Writing through to the model keeps the choice after this view model is
				// discarded.
				this.model.ServiceabilityLimitStateModel.IsFullNote = isFullNote;
				OnPropertyChanged("IsFullNote");
			}
		}

		#region Calculations

		public ICommand Calculate
		{
			get 
			{
				// The command is built on first access and the same instance is returned
				// afterwards.
				return calculateCommand ??
					(calculateCommand = new DelegateCommand(() => 
					{				
						int error;
						// The SLS combinations and calculation type are set before Calculate runs.
						this.model.ServiceabilityLimitStateModel.CriticalLoadCombinations = ECriticalLoadCombinationsServiceability.SLSCriticalLoadCombinations;

						this.model.IssueModel.CalculationType = CalculationType.SLS;
						App.mainProject.Data.Calculate(out error);

						// On any nonzero error, the preview is cleared and IsCalculated is left
						// unchanged.
						if (error != 0)
						{
							Replacer = null;
							return;
						}
						Replacer = this.model.IssueModel.PreviewSLSReplacer;
						App.mainProject.Data.Issue.IsCalculated = true;
					}));
			}
		}
		#endregion

		#region AddToNote
		public ICommand AddToNote
		{
			get
			{
				return addToNoteCommand ??
					(addToNoteCommand = new DelegateCommand(() =>
					{
						// The creator's callback decides how the SLS result enters the note.
						addToNoteAction(CalculationType.SLS);
					}));
			}
		}
		#endregion

		#region UpdateNote
		public ICommand UpdateNote
		{
			get
			{
				return updateNoteCommand ??
					(updateNoteCommand = new DelegateCommand(() =>
					{
						updateNoteAction(CalculationType.SLS);
					}));
			}
		}
		#endregion
	}
}
