/*
 * Declares contracts, with no implementations, for activity tracking, refreshable commands and
 * control updates, plus an enum of application contexts; warning 1591 for missing XML docs is
 * turned off.
 */
#pragma warning disable 1591
using System;
using System.Windows.Input;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;
using GeoCommonUtils.Enum;

#region [Assembly] GeoCommonUtils.dll
namespace GeoCommonUtils {
    public interface IActiveAware {
        Boolean IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
    public interface IRelayCommand : ICommand {
        void RaiseCanExecuteChanged();
        Boolean CanExecute(Object parameter);
        void Execute(Object parameter);
    }
}
namespace GeoCommonUtils.ControlUpdate {
    public delegate void ControlUpdateHandler();
    public interface IControlUpdate {
        void ControlUpdate();
    }
}
namespace GeoCommonUtils.Enum {
    public enum ContextApplicationEnum {
        /// <summary>
        /// None is zero, so an unassigned field of this enum reads as None.
        /// </summary>
        None = 0,
        StandAlone = 1,
        Robot = 2
    }
}
#endregion
