/*
 * Reads the section label attached to a Robot bar and turns it into a RobotGeoSection value
 * holding a round flag, width, height, thickness, area and two inertia values. GetParameters
 * always reads area and inertias. It then picks where the dimensions come from by the profile's
 * non-standard element count (zero or one) and its integer shape type code, and other combinations
 * leave the dimensions at their defaults. The resulting struct can be checked for usable
 * dimensions with IsCorrectSectionForCalculationPile and compared with another section by
 * IsIdentical.
 */
using System;
using RobotOM;

namespace GeoRobot
{
    public static class SelectedBarSection
    {
        public static RobotGeoSection GetParameters(IRobotBar bar)
        {
            // Starts as a default struct with IsRound false, all numbers zero and ShapeType null,
            // and a bar with no section label returns exactly this.
            RobotGeoSection result = new RobotGeoSection();

            RobotLabel sectionLabel = bar.GetLabel(IRobotLabelType.I_LT_BAR_SECTION) as RobotLabel;
            if (sectionLabel == null)
                return result;

            RobotBarSectionData robotProfile = sectionLabel.Data as RobotBarSectionData;

            // The shape type is kept both as the enum, whose name goes into ShapeType, and as an
            // int so the switches below can test raw codes.
            IRobotBarSectionShapeType shapeType = robotProfile.ShapeType;
            int templype = (int)robotProfile.ShapeType;

            result.Area = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_AX);
            // Ix is filled from the IZ value and Iy from the IY value.
            result.Ix = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_IZ);
            result.Iy = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_IY);

            // With no non-standard elements the dimensions come from the profile itself or its
            // concrete data, and a shape code not listed leaves Width, Height, Thickness and
            // ShapeType at their defaults.
            if (robotProfile.NonstdCount == 0)
            {
                switch (templype)
                {
                    case -108:
                        result.IsRound = false;
                        // This case reads width and height from the concrete column B and H
                        // values.
                        result.Width = robotProfile.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_B);
                        result.Height = robotProfile.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_H);
                        result.Thickness = 0;
                        result.ShapeType = shapeType.ToString();
                        break;

                    case -103:
                        result.IsRound = true;
                        // One concrete diameter value serves as both width and height, so the
                        // result has IsRound true and Width equal to Height.
                        double diameter = robotProfile.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_DE);
                        result.Width = diameter;
                        result.Height = diameter;
                        result.Thickness = 0;
                        result.ShapeType = shapeType.ToString();
                        break;

                    case 36:
                        result.IsRound = true;
                        // Here D gives both width and height, and TW becomes Thickness.
                        result.Width = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                        result.Height = result.Width;
                        result.Thickness = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_TW);
                        result.ShapeType = shapeType.ToString();
                        break;

                    case 41:
                        result.IsRound = false;
                        // BF goes to Width and D goes to Height.
                        result.Width = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_BF);
                        result.Height = robotProfile.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                        result.Thickness = 0;
                        result.ShapeType = shapeType.ToString();
                        break;
                }
            }
            else if (robotProfile.NonstdCount == 1)
            {
                // Only the first non-standard element is read, and only when exactly one exists,
                // so profiles with two or more get no dimensions.
                RobotBarSectionNonstdData nonStandart = robotProfile.GetNonstd(1);

                switch (templype)
                {
                    case 41:
                    case 92:
                    case 100:
                    case 101:
                        result.IsRound = false;

                        // Width is taken from BOX_H and Height from BOX_B for all four codes.
                        result.Width = nonStandart.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                        result.Height = nonStandart.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                        result.Thickness = 0;
                        result.ShapeType = shapeType.ToString();

                        // A zero BOX_B turns the section into a round one with diameter BOX_H; for
                        // example BOX_H 0.5 and BOX_B 0 give IsRound true, Width 0.5 and Height
                        // 0.5.
                        if (result.Height == 0)
                        {
                            result.IsRound = true;
                            result.Height = result.Width;
                        }
                        break;

                    case 93:
                        result.IsRound = true;

                        result.Width = nonStandart.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                        result.Height = result.Width;
                        // For this code BOX_H is the diameter and BOX_B is stored as the
                        // thickness.
                        result.Thickness = nonStandart.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                        result.ShapeType = shapeType.ToString();
                        break;
                }
            }

            return result;
        }

    }

    /// <summary>
    /// Marked serializable so section values can be handled by .NET serializers that honour this
    /// attribute.
    /// </summary>
    [Serializable]
    public struct RobotGeoSection
    {
        #region Private Fields
        private bool isRound;
        private double width;
        private double height;
        private double thickness;
        private double area;
        private double ix;
        private double iy;
        private string shapeType;
        #endregion Private Fields

        #region Public Properties
        public bool IsRound
        {
            get { return this.isRound; }
            set { this.isRound = value; }
        }

        public double Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public double Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; }
        }

        public double Area
        {
            get { return this.area; }
            set { this.area = value; }
        }
        public double Ix
        {
            get { return this.ix; }
            set { this.ix = value; }
        }

        public double Iy
        {
            get { return this.iy; }
            set { this.iy = value; }
        }

        public string ShapeType
        {
            get { return this.shapeType; }
            set { this.shapeType = value; }
        }
        #endregion Public Properties

        #region  Constructors
        public RobotGeoSection(bool isRound, double width, double height, double thickness, string shapeType)
        {
            this.isRound = isRound;
            this.width = width;
            this.height = height;
            this.thickness = thickness;
            this.shapeType = shapeType;

            // Area and inertias are not constructor parameters, so they start at zero and must be
            // set through their properties.
            this.area = 0.0; 
            this.ix = 0.0;
            this.iy = 0.0;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Проверка заглубления балки на соответствие типу сечения для 
        /// ГМУ Пластинка на упругом основании c заглублением
        /// </summary>
        /// <returns></returns>
        public bool IsCorrectSectionForCalculationPile()
        {
            bool result = false;

            // A round section only needs a positive width, and its height is not checked.
            if (this.isRound == true)
            {
                result = this.width > 0;
                return result;
            }

            // A non-round section needs both width and height positive. Because the tests are
            // written as !(x > 0), NaN or negative values fail too; for example width 0.4 with
            // height 0 returns false.
            if (this.isRound == false && !(this.width > 0))
                return result;

            if (this.isRound == false && !(this.height > 0))
                return result;

            result = true;

            return result;
        }


        /// <summary>
        /// Проверка идентичности 2-х сечений
        /// </summary>
        /// <param name="section">Проверяемое сечение</param>
        /// <returns></returns>
        public bool IsIdentical(RobotGeoSection section)
        {
            // Compares only thickness, width, round flag and height, using exact double equality.
            // ShapeType, Area, Ix and Iy are ignored, so sections with equal dimensions but
            // different shape names count as identical, while widths 0.3 and 0.30000000000000004
            // do not.
            bool result = false;

            // Проверка типа сечения
            if (this.thickness == section.thickness)
                if (this.width == section.width)
                    if (this.isRound == section.isRound)
                        if (this.height == section.height)
                            result = true;

            return result;
        }



        /// <summary>
        /// Возврат типа сечения
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Numbers come through the property getters, and a null ShapeType prints as an empty
            // string.
            return string.Format("IsRound = {0}, width = {1}, height = {2}, thick = {3}, sect Type = {4}", this.isRound, this.Width, this.Height, this.Thickness, this.shapeType);
        }
        #endregion Public Methods
    }
}
