/*
 * Describes one viewer segment by its shape type and by how many consecutive shapes it uses in a
 * shared collection.
 */
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
    interface IBaseViewerSegment
    {
        /// <summary>
        /// 编辑器中每一段的类型
        /// </summary>
        ShapeType SegmentType { get; }

        /// <summary>
        /// 控件内部集合中，用于这段画图的从某索引开始的图形数量
        /// </summary>
        int SegmentSize { get; }
    }
}
