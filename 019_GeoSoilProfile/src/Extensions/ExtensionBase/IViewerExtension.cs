/*
 * Contract for viewer add-ons that hand their FrameworkElement shapes to a viewer and follow its
 * width, offset and scale.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace GeoSoilProfile.Extensions.ExtensionBase
{
    public interface IViewerExtension
    {  

        List<FrameworkElement> GetShapes();

        void Initialize(Double viewerWidth, Double viewerOffset,
                          Double viewerScale);

        void Resize(Double viewerWidth, Double viewerOffset, Double viewerScale);
    }
}
