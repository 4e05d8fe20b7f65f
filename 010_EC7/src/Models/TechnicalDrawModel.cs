/*
 * Holds the drawing project object as a model; the Project property reads and writes one private
 * field with no checks, so null can be stored.
 */
using System.Windows;
using BraveRex.Common;
using BraveRex.Data;
using BraveRex.TechnicalDrawing;
using System.Xml.Serialization;

namespace EC7.Models
{
    /// <summary>
    /// CAD引擎类
    /// </summary>
    public class TechnicalDrawModel:ModelBase
    {
        /// <summary>
        /// 映像绘图对象
        /// </summary>
        private CProject eProject;

        /// <summary>
        /// 绘图对象
        /// </summary>
        public CProject Project
        {
            get { return eProject; }
            set { eProject = value; }
        }

    }

}
