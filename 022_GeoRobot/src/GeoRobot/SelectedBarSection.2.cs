/*
 * Reads the section label of a Robot bar and turns it into a RobotGeoSection for pile calculation,
 * with width, height, thickness, roundness, area and moments of inertia. GetParameters first reads
 * area and inertia, then picks a branch by the number of non-standard parts and the numeric shape
 * code. Any path that matches no case returns a section whose dimensions are still zero, and the
 * section's own pile check rejects it because the width is not above zero.
 */
using RobotOM;
using GeoSoilDatabase;
using BIMCommonUtils;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows;

namespace GeoRobot
{
    public static class SelectedBarSection
    {

        /// <summary>
        /// Получение из стержня параметров сечения необходимых для расчтеа свай
        /// </summary>
        /// <param name="bar">выбранный стержень</param>
        /// <returns>Геометрические парамеры его хечения инициализированные в RobotGeoSection</returns>
        public static RobotGeoSection GetParameters(IRobotBar bar)
        {
            // Starts from the default struct: every number is zero, IsRound is false and ShapeType
            // is null. This is what comes back when there is no label or no case matches.
            RobotGeoSection section = new RobotGeoSection();
            RobotLabel pLabel = bar.GetLabel(IRobotLabelType.I_LT_BAR_SECTION) as RobotLabel;//извлекаем метку стержня
            // Without a section label nothing more is read, and the all-zero section is returned.
            if (pLabel != null)//проверка существует ли метка
            {
                RobotBarSectionData sectionData = pLabel.Data as RobotBarSectionData;//Извлекаем информацию о сечении стержня
                IRobotBarSectionShapeType shapeType = sectionData.ShapeType;//Что за сечение
                // The shape enum is cast to int so the switches below compare raw numeric codes,
                // including negative ones.
                int NBarSection = (int)shapeType;
                section.Area = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_AX);//Площадь
                // Ix is filled from the Z value and Iy from the Y value of the section data, so
                // keep this mapping when reading these fields elsewhere.
                section.Ix = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_IZ);//Jx
                section.Iy = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_IY);//Jy
                // With no non-standard parts, dimensions come from the standard or concrete data,
                // and a code not listed below leaves them zero.
                if (sectionData.NonstdCount == 0)
                {
                    switch (NBarSection)        //переключения на тип сечения стержня
                    {
                        case -108: //Бетонный прямоугольник
                            section.IsRound = false;
                            section.Width = sectionData.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_B);
                            section.Height = sectionData.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_H);
                            section.Thickness = 0;
                            section.ShapeType = shapeType.ToString();
                            break;

                        case -103: //Бетонный круг
                            section.IsRound = true;
                            double diameter = sectionData.Concrete.GetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_DE);
                            section.Width = diameter;
                            section.Height = diameter;
                            section.Thickness = 0;
                            section.ShapeType = shapeType.ToString();
                            break;

                        // Height is copied from Width so both hold the diameter. Only this case
                        // fills Thickness, taking it from the web thickness value.
                        case 36: //Круглое сечение
                            section.IsRound = true;
                            section.Width = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                            section.Height = section.Width;
                            section.Thickness = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_TW);
                            section.ShapeType = shapeType.ToString();
                            break;

                        case 41: //Прямоугольное сечение
                            section.IsRound = false;
                            section.Width = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_BF);
                            section.Height = sectionData.GetValue(IRobotBarSectionDataValue.I_BSDV_D);
                            section.Thickness = 0;
                            section.ShapeType = shapeType.ToString();
                            break;
                    }
                }
                else if (sectionData.NonstdCount == 1)//Сечение из одной нестандартной части
                {
                    // With exactly one non-standard part, dimensions come from part index 1. With
                    // two or more parts, only area and inertia are set.
                    RobotBarSectionNonstdData nonstdData;//Параметры извлекаем из нестандартной информации части сечения
                    nonstdData = sectionData.GetNonstd(1);
                    switch (NBarSection)
                    {
                        case 41:
                        case 92:
                        case 100:
                        case 101:
                            section.IsRound = false;
                            // Width is taken from the BOX_H value and Height from BOX_B.
                            section.Width = nonstdData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                            section.Height = nonstdData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                            section.Thickness = 0;
                            section.ShapeType = shapeType.ToString();
                            // A zero BOX_B means there is no second dimension, so the section is
                            // treated as round. For example, BOX_H 0.5 and BOX_B 0 give IsRound
                            // true, Width 0.5 and Height 0.5.
                            if (section.Height == 0)
                            {
                                section.IsRound = true;
                                section.Height = section.Width;
                            }
                            break;

                        case 93:
                            section.IsRound = true;
                            // For this code BOX_H is the diameter, and BOX_B goes to Thickness
                            // instead of Height.
                            section.Width = nonstdData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H);
                            section.Height = section.Width;
                            section.Thickness = nonstdData.GetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B);
                            section.ShapeType = shapeType.ToString();
                            break;
                    }
                }
            }
            // Returned by value. Callers can check it with IsCorrectSectionForCalculationPile and
            // compare it with IsIdentical, which ignores area, inertia and ShapeType.
            return section;
        }
    }
}
