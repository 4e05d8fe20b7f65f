/*
 * Keeps two factor values in sync between the view and a model: each setter stores the value
 * locally, copies it to the model, then raises change notification.
 */
using EC7.Models;
using EC7.ViewModels;
using System.Windows;

namespace EC7FD.ViewModels {
	internal class CorrelationSafetyFactorsViewModel : BaseViewModel {
		private CorrelationSafetyFactorsModel model;

		private double psiOE;

		private double psiOW;

		private double defaultPsiOE;

		public double PsiOE {
			get {
				return psiOE;
			}
			set {
				psiOE = value;
				model.PsiOE = value;
				OnPropertyChanged(nameof(PsiOE));
			}
		}

		public double PsiOW {
			get {
				return psiOW;
			}
			set {
				psiOW = value;
				model.PsiOW = value;
				OnPropertyChanged(nameof(PsiOW));
			}
		}

		public double DefaultPsiOE {
			get {
				return defaultPsiOE;
			}
			set {
				// Unlike the other setters, this value is never copied to the model.
				defaultPsiOE = value;
				OnPropertyChanged(nameof(DefaultPsiOE));
			}
		}
	}
}
