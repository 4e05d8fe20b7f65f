/*
 * Describes an element whose zoom can be set to a width, height and center point, reset, and
 * queried for further zooming.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace BraveRex.Controls.Internal {
    interface IZoomable {
        bool UseCusomZoom { get; set; }
        bool CanZoomIn { get; }
        bool CanZoomOut { get; }
        bool Zoom { get; set; }
        void SetZoom(Double zoomWidth, Double zoomHeight, Point zoomCenter);
        void ResetZoom();
    }

}
