/*
 * Event data carrying a SelectionView, placed alongside an empty part of ReinforcmentViewModel.
 */
using EC7.Models;
using BraveRex.Common;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Windows;
using BraveRex.Controls.Dialogs;

namespace EC7.ViewModels
{
    public partial class ReinforcmentViewModel : BaseViewModel
    {
    }

    public class SelectedMenuItemEventArgs : EventArgs
    {
        /// <summary>
        /// The setter is private, so only the constructors below assign this value.
        /// </summary>
        public SelectionView CurrentSelection { get; private set; }

        /// <summary>
        /// Leaves CurrentSelection at its type's default value.
        /// </summary>
        public SelectedMenuItemEventArgs()
        {
        }

        public SelectedMenuItemEventArgs(SelectionView selecionType)
        {
            CurrentSelection = selecionType;
        }
    }
}
