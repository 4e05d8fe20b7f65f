using System;
using System.Collections.Generic;
using EC7.Common.Connectors;


namespace EC7.Models
{
    /// <summary>
    /// 节点系列
    /// </summary>
    [Serializable]
    public class ConnectorsGeometryCollection : List<ConnectorGeometry>
    {
        /// <summary>
        /// 关联桩列表的状态更改时发生的事件
        /// </summary>
        public event GeometryConditionsChangedEventHandler GeometryConditionsChanged;

        /// <summary>
        /// 桩准备数据
        /// </summary>
        private PileData _pileData;

        /// <summary>
        /// Only the constructor sets this field here, and nothing shown reads it.
        /// </summary>
        private string _mechanism;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConnectorsGeometryCollection(PileData data)
        {
            // The mechanism starts as an empty string rather than null, so it can be read before
            // it is ever assigned.
            _mechanism = string.Empty;
            // The pile data is kept by reference, not copied, so later edits to it are seen by
            // this collection.
            _pileData = data;
        }


        /// <summary>
        /// 表示处理关联桩列表更改状态的方法。
        /// </summary>
        /// <param name="sender">事件的源。</param>
        /// <param name="propertyName">发生更改的属性的名称。</param>
        public delegate void GeometryConditionsChangedEventHandler(object sender, string propertyName);
    }
}
