using BIMCommonUtils.Helpers;
using BIMCommonUtils.ViewModels.Validations;
using EC7.Contracts;
using EC7.Dialogs.ResultsDialog.ViewModel;
using EC7.Factories.InterfacesFactories;
using EC7.Helpers;
using EC7.Mappers;
using EC7.Models;
using EC7.Models.CUtils;
using EC7.ViewModels.Design;
using EC7.ViewModels.Validation;
using EC7.ViewModels.Validation.Table_Validators;
using EC7.Views.GWTE;
using BraveRex.Common;
using EC7.ViewModels.EC03;
using BraveRex.Common.Logging;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using netDxf.Units;
using PlatformWPF.WpfUtils.Bindings;
using System;
using System.Windows;
using BIMCommonUtils.ViewModels;
using EC7.ViewModels.BIMModel;
using EC7.ViewModels.ApplicationSettings;
using BraveRex.Common.FileUtils;
using EC7.Views.Output;
using EC7.ViewModels.Graphics;
using EC7.Models.ES;
using EC7.Mappers.EurocodesSoftware;
using EC7.ViewModels.EC05;
using EC7.Views.Output.EC05Views;
using EC7.Models.StructuralElementCollections;
using EC7.Processors.Drawing;
using EC7.Processors.Drawing.FooterItems;
using GeoSoilDatabase.Commons.Bindings;
using GeoSoilDatabase.Structures;
using GeoSoilDatabase.ViewModels;
using GeoSoilDatabase.Views.UserControls;
using BraveRex.Controls.Dialogs.Common;
using BraveRex.Controls.Dialogs;
using EC7.ViewModels.BIMManager;
using EC7.ViewModels.GWTE;

namespace EC7.ViewModels
{
    /// <summary>
    /// Declared here with no members of its own; its behaviour lies elsewhere.
    /// </summary>
    public class ReinforcmentViewModel : BaseViewModel
    {
    }

    /// <summary>
    /// Event payload naming the view the user picked from a menu; listeners read CurrentSelection
    /// to decide what to show.
    /// </summary>
    public class SelectedMenuItemEventArgs : EventArgs
    {
        /// <summary>
        /// Set only through the constructor, so a listener cannot change the selection it was
        /// handed.
        /// </summary>
        public SelectionView CurrentSelection { get; private set; }

        /// <summary>
        /// Leaves CurrentSelection at the default value of SelectionView, so a handler cannot tell
        /// this apart from a real pick of that default value.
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
