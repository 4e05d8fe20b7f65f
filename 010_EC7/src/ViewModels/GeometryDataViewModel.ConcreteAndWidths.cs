/*
 * Exposes the concrete material, its design strengths and the cross-section widths to the view.
 * Most width setters validate through ValidateProperty, store the backing field, raise change
 * notifications and copy the value into geometryModel, while B2 and e2 skip validation. fck and
 * fcd are read from geometryModel.ConcreteMaterial's selected clone, and fcd and Yc also use
 * ReinforecementParameters.Data. Changing the material selector forwards its later selections into
 * the calculation data and refreshes fck and fcd.
 */
using EC2.Data;
using EC7.Models;
using BraveRex.Controls;
using BraveRex.Controls.Dialogs;
using BraveRex.Data;
using EC7.Validations;
using BraveRex.ViewModels;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using BraveRex.Common;
using BraveRex.TechnicalDrawing;
using Result = System.Windows.Forms.DialogResult;

namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        private string ValidateRule(ActionRule rule, double value)
        {
            // Passes the rule's ControlKey and the value to CheckGeometryRule against
            // geometryModel; the cast throws if that result is neither a string nor null.
            return (string)CheckGeometryRule(geometryModel, rule.ControlKey, value);
        }
        public EC2.Data.CalculationData Data
        {
            get { return ReinforecementParameters.Data; }
        }
        public MaterialList ConcreteMaterials
        {
            get
            {
                return generalModel.ConcreteMaterials;
            }
        }
        /// <summary>
        /// Swaps the selector registered in generalModel.ConcreteMaterials.Selectors for the new one, so only
        /// the current selector stays in that list. A null value is ignored and leaves the current
        /// selector and its registration unchanged.
        /// </summary>
        public MaterialSelector ConcreteMaterial
        {
            get { return materialSelector; }
            set
            {
                if (value == null)
                {
                    return;
                }
                // The old selector is removed before the field is overwritten, because its
                // reference is lost afterwards.
                generalModel.ConcreteMaterials.Selectors.Remove(materialSelector);
                materialSelector = value;
                // Any property change on the new selector copies the SelectedClone of the current
                // ConcreteMaterial into the calculation data and re-announces fck and fcd, which
                // depend on the material.
                value.PropertyChanged += (s, a) => 
                {
                    ReinforecementParameters.Data.SetConcreteMaterial(ConcreteMaterial.SelectedClone);
                    RaisePropertyChanged("fck");
                    RaisePropertyChanged("fcd");
                }; ;
                generalModel.ConcreteMaterials.Selectors.Add(value);
                RaisePropertyChanged("ConcreteMaterial");
            }
        }
        public SelectionTypes Type
        {
            get
            {
                return selectionType;
            }
        }
      
        public double fck
        {
            get
            {
                // With no material selected, fck reports 0 instead of throwing on a null clone.
                if (geometryModel.ConcreteMaterial.SelectedClone == null)
                {
                    return 0;
                }
                return BraveRex.Converters.Units.ValueToMega((double)geometryModel.ConcreteMaterial.SelectedClone.Resistance);
            }
            // The empty setter lets a two-way binding write without effect; fck is only ever
            // derived.
            set { }

        }
        public double fcd
        {
            get
            {
                var f = 0.0;
                if (geometryModel.ConcreteMaterial.SelectedClone != null)
                {
                    f = BraveRex.Converters.Units.ValueToMega((double)geometryModel.ConcreteMaterial.SelectedClone.Resistance);
                }
                else
                {
                    return 0;
                }
                // fcd = fck × AlphaCC / SafetyC; for example, fck 30, AlphaCC 1.0 and SafetyC 1.5
                // give 20. Because the arithmetic is in double, a SafetyC of 0 yields infinity
                // rather than an exception.
                f *= (double)ReinforecementParameters.Data.AlphaCC;
                f /= (double)ReinforecementParameters.Data.SafetyC;
                return f;
            }
            set { }
        }
        public double Yc
        {
            get { return (double)ReinforecementParameters.Data.SafetyC; }
            set
            {
                // Yc is stored as SafetyC, so fcd must be re-announced because it divides by this
                // factor.
                ReinforecementParameters.Data.SafetyC = value;
                RaisePropertyChanged("Yc");
                RaisePropertyChanged("fcd");
            }
        }
        public double B
        {
            get
            {
                return _B;
            }
            set
            {
                // A rejected value is dropped silently, so the field and geometryModel both keep
                // the previous width.
                if (!ValidateProperty("B", value))
                {
                    return;
                }
                _B = value;
                RaisePropertyChanged("B");
                // The other widths are re-announced so that their bindings re-read them after B
                // changes; their values are not altered here.
                RaisePropertyChanged("B1");
                RaisePropertyChanged("b1");
                RaisePropertyChanged("B2");
                // The model is updated only after the notifications have been raised.
                geometryModel.B = B;
            }
        }
        public double B1
        {
            get
            {
                return _B1;
            }
            set
            {
                if (!ValidateProperty("B1", value))
                {
                    return;
                }
                _B1 = value;
                RaisePropertyChanged("B1");
                geometryModel.B1 = B1;
            }
        }
        public double b1
        {
            get
            {
                return _b1;
            }
            set
            {
                if (!ValidateProperty("b1", value))
                {
                    return;
                }
                _b1 = value;
                RaisePropertyChanged("b1");
                geometryModel.b1 = b1;
            }
        }
        public double B2
        {
            get
            {
                return _B2;
            }
            set
            {
                // Unlike the other widths, B2 is stored and pushed to the model without any
                // ValidateProperty check.
                _B2 = value;
                RaisePropertyChanged("B2");
                geometryModel.B2 = B2;
            }
        }
        public double b2
        {
            get
            {
                return _b2;
            }
            set
            {
                if (!ValidateProperty("b2", value))
                {
                    return;
                }
                _b2 = value;
                RaisePropertyChanged("b2");
                geometryModel.b2 = b2;
            }
        }
        public double e2
        {
            get
            {
                return _e2;
            }
            set
            {
                _e2 = value;
                // Here the model is updated before the notification, so handlers of e2's change
                // already see the new model value.
                geometryModel.e2 = e2;
                RaisePropertyChanged("e2");
            }
        }
    }
}
