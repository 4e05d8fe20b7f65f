/*
 * Declares two private, field-only data holders nested in LoadsViewModel: one for a single load's
 * name, number, selection and enabled flags with their WPF Visibility values, A/B numeric pairs,
 * positions and enum choices, and one for a report row. Neither type has constructors or checks,
 * so fields start at null, zero, false or Visibility.Visible.
 */
using System.Collections.Generic;
using System.Windows;
using EC7.Models;

namespace EC7.ViewModels
{
    /// <summary>
    /// Class LoadsViewModel
    /// </summary>
    public partial class LoadsViewModel : BaseViewModel
    {
        private class LoadData
        {
            public string Name;
            public int Number;
            public bool IsSelected;
            public Visibility SelectionVisibility;
            public bool IsEnabled;
            /// <summary>
            /// Nothing here links this field to IsEnabled, just as SelectionVisibility is not
            /// linked to IsSelected, so code that sets one of a pair must set the other.
            /// </summary>
            public Visibility EnabledVisibility;
            public double VA;
            public double VB;
            public double HxA;
            public double HxB;
            public double HyA;
            public double HyB;
            public double MyA;
            public double MyB;
            public double MxA;
            public double MxB;
            public double qsur;
            public double XPos;
            public double YPos;
            public double ZPos;
            public ELimiteStateNature LimitStateNature;
            public ELifeLoadsAct LifeLoadsAct;
            /// <summary>
            /// These dictionaries map enum values to strings; a null dictionary or a missing key is
            /// not handled here.
            /// </summary>
            public Dictionary<ELimiteStateNature, string> LimitStateNatureNames;
            public Dictionary<ELifeLoadsAct, string> LifeLoadsActNames;
        }

        /// <summary>
        /// This type does not fix what each numbered Text or Value slot holds.
        /// </summary>
        private class LoadReportRow
        {
            public string Name;
            public int Number;
            public string Text1;
            public string Text2;
            public string Text3;
            public string Text4;
            public string Text5;
            public string Text6;
            public string Text7;
            public bool IsChecked;
            public double Value1;
            public double Value2;
            public double Value3;
        }
    }
}
