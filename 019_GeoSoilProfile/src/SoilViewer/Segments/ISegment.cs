/*
 * Internal contract for viewer segments, reporting a debug shape kind and an integer size.
 */
using System.Windows;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using GeoSoilProfile.Extensions.ExtensionBase;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer.Segments
{
    interface ISegment
    {
        ShapeType SegmentType { get; }

        int SegmentSize { get; }
    }
}
