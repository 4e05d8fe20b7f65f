using RobotOM;
using System;

namespace GeoRobot
{
    /// <summary>
    /// Serializable lets the section be copied or stored whole; the struct is a value type, so
    /// assigning it copies every field.
    /// </summary>
    [Serializable]
    public struct RobotGeoSection
    {
        bool m_isRound;
        double m_width;
        double m_height;
        double m_thickness;
        double m_area;
        double m_Ix;
        double m_Iy;
        string m_shapeType;

        /// <summary>
        /// Конструктор сечения
        /// </summary>
        /// <param name="isRound">Круглое ли сечение</param>
        /// <param name="width">Ширина(диаметр) сечения</param>
        /// <param name="height">Высота сечения </param>
        /// <param name="thickness">Толщина сечения</param>
        /// <param name="shapeType">Тип сечения</param>
        public RobotGeoSection(bool isRound, double width, double height, double thickness, string shapeType)
        {
            m_isRound = isRound;
            m_width = width;
            m_height = height;
            m_thickness = thickness;
            m_shapeType = shapeType;
            // Inertias and area are not constructor parameters and start at zero; they must be set
            // through the properties.
            m_Ix = 0;
            m_Iy = 0;
            m_area = 0;
        }
        
        /// <summary>
        /// Круглое или нет сечение
        /// </summary>
        public bool IsRound
        {
            get { return m_isRound; }
            set { m_isRound = value; }
        }
        /// <summary>
        /// Ширина(диаметр)
        /// </summary>
        public double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>
        /// Толщина
        /// </summary>
        public double Thickness
        {
            get { return m_thickness; }
            set { m_thickness = value; }
        }
        /// <summary>
        /// Площадь
        /// </summary>
        public double Area
        {
            get { return m_area; }
            set { m_area = value; }
        }
        /// <summary>
        /// Ix
        /// </summary>
        public double Ix
        {
            get { return m_Ix; }
            set { m_Ix = value; }
        }
        /// <summary>
        /// Iy
        /// </summary>
        public double Iy
        {
            get { return m_Iy; }
            set { m_Iy = value; }
        }
        /// <summary>
        /// Вид сечения
        /// </summary>
        public string ShapeType
        {
            get { return m_shapeType; }
            set { m_shapeType = value; }
        }

        /// <summary>
        /// Проверяет является ли данное сечение подходящим для расчета свай, 
        /// т.е. достаточны ли значения размеров сечения(заданное ли сечение стержня)
        /// </summary>
        /// <returns>Подходит ли сечение в расчет</returns>
        public bool IsCorrectSectionForCalculationPile()
        {
            // A round section needs only a positive diameter; any other section needs both width
            // and height positive. Thickness, area and inertias are not checked, so a 0.4 by 0.4
            // rectangle with zero area still passes.
            bool result = false; // Default value
            if (IsRound)// Если сечение - круглое, то необходимо чтобы диаметр был больше 0
            {
                if (Width > 0)
                    result = true;
            }
            else         //Если сечение не круглое, то необходимо чтобы ширина и высота больше 0
            {
                if (Width > 0)
                {
                    if (Height > 0)
                        result = true;
                }
                
            }
            return result;
        }

        /// <summary>
        /// Идентична ли данная структура заданной структуре
        /// </summary>
        /// <param name="section">Проверяемая структура</param>
        /// <returns>Истина - если структуры идентичны, ложь - если они различны</returns>
        public bool IsIdentical(RobotGeoSection section)
        {
            // Only shape, thickness, width and height are compared. Area, inertias and the type
            // name are ignored, so two sections with the same sizes but different Ix count as
            // identical.
            bool result = false; // Default value
            if (IsRound == section.IsRound)
                if (Thickness == section.Thickness)
                    if (Width == section.Width)
                        if (Height == section.Height)
                            result = true;
            return result;
        }

        public override string ToString()
        {
            // Area and inertias are left out of this text, matching the fields used by
            // IsIdentical.
            return string.Format("IsRound={0} Width={1} Height={2} Thickness={3} Type={4}", IsRound, Width, Height, Thickness, m_shapeType);
        }
    }
}
