using System;
using System.Drawing;

using EC7.Calculation;
using EC7.Models;

using BraveRex.TechnicalDrawing;

namespace EC7.DrawingDataConversions
{
    public abstract partial class CDrawingDataConverter
    {
        /// <summary>
        /// Adds the drawing's pens to ExData and keeps their indexes (thicknesses in mm).
        /// </summary>
        protected virtual void SetLineStyles()
        {
            ProfilePenIx = AddPen("Profile", 0.5f, null);
            CutoutPenIx = AddPen("Cutout", 0.35f, null);
            ModelThinPenIx = AddPen("Model thin", 0.25f, null);
            AxisPenIx = AddPen("Axis", 0.18f, new float[] { 8f, 2f, 1f, 2f });
            BackPenIx = AddPen("Back", 0.18f, new float[] { 3f, 2f });
            ViewPenIx = AddPen("View", 0.35f, null);
            OnEdgeBreakingLinesPenIx = AddPen("On-edge breaking lines", 0.25f, null);
            InternalBreakingLinesPenIx = AddPen("Internal breaking lines", 0.18f, new float[] { 3f, 2f });
            SectionSymbolsPenIx = AddPen("Section symbols", 0.5f, null);
        }

        private int AddPen(string sName, float ftThickness, float[] aftLengths)
        {
            CExchangeData.CPen pen = aftLengths == null ? new CExchangeData.CPen() : new CExchangeData.CPen_Dashed { aftLengths = aftLengths };
            pen.eC = CExchangeData.CStyle.EC.EC_Pen;
            pen.eT = aftLengths == null ? CExchangeData.CPen.ET.ET_Solid : CExchangeData.CPen.ET.ET_Dashed;
            pen.sName = sName;
            pen.ftThickness = ftThickness;
            pen.c = Color.Black;
            ExData.Add(pen);
            return ExData.coStyles.Count - 1;
        }

        /// <summary>
        /// The column stub drawn above the foundation: the default height, or more when the dowels
        /// reach higher into the column.
        /// </summary>
        protected static float GetColumnHeight(float ftAnchorageLengthInColumn, float ftDowelDiam)
        {
            return Math.Max(_sc_ftDefColumnHeight, GetRequiredColumnHeight(ftAnchorageLengthInColumn, ftDowelDiam));
        }

        /// <summary>
        /// The project's bar parameters (metres) and foundation, read when a converter is built.
        /// </summary>
        protected static DesignReinforcementParameters Bars
        {
            get { return App.mainProject.Data.Element.ElementModel.ReinforcementParamModel.ReinforcementParameters; }
        }

        protected static GeometryModel Foundation
        {
            get { return App.mainProject.Data.Element.ElementModel.FoundationModel; }
        }

        /// <summary>
        /// Bottom (and top) bar meshes of a rectangular pad, bars counted over the pad as the
        /// calculation counts them.
        /// </summary>
        protected void SetRectangularMeshes()
        {
            DesignReinforcementParameters p = Bars;
            GeometryModel g = Foundation;
            float ftCNom = (float)p.Cnom * c_ftMilimetersInMeter;

            BottomReinforcement = new CFoundationReinforcement_Rectangular(ModelThinPenIx,
                (float)p.BotXDiam * c_ftMilimetersInMeter, (float)p.BotYDiam * c_ftMilimetersInMeter,
                (float)p.BotXSpacing * c_ftMilimetersInMeter, (float)p.BotYSpacing * c_ftMilimetersInMeter, ftCNom,
                Calc.CalcReinforcementModel.GetBarsQty(g.B, p.Cnom, p.BotXSpacing), Calc.CalcReinforcementModel.GetBarsQty(g.L, p.Cnom, p.BotYSpacing));
            TopReinforcement = new CFoundationReinforcement_Rectangular(ModelThinPenIx,
                (float)p.TopXDiam * c_ftMilimetersInMeter, (float)p.TopYDiam * c_ftMilimetersInMeter,
                (float)p.TopXSpacing * c_ftMilimetersInMeter, (float)p.TopYSpacing * c_ftMilimetersInMeter, ftCNom,
                Calc.CalcReinforcementModel.GetBarsQty(g.B, p.Cnom, p.TopXSpacing), Calc.CalcReinforcementModel.GetBarsQty(g.L, p.Cnom, p.TopYSpacing));
        }

        /// <summary>
        /// The dowels of one rectangular column with their stirrups and anchorage in the pad.
        /// </summary>
        protected CColumnReinforcement GetRectangularColumn(float ftDowelDiam, int XDowelsQty, int YDowelsQty,
                                                            EC7.ViewModels.KindOfStirrups eStirrupsT, int StirrupsQty, float ftStirrupsDiam,
                                                            float ftDistanceFromTop, float ftDistanceFromBottom,
                                                            EC7.ViewModels.KindOfAnchorage eAnchorageT, float ftAnchorageLengthInColumn, float ftAnchorageLengthInFoundation)
        {
            DesignReinforcementParameters p = Bars;
            float ftH = (float)Foundation.h * c_ftMilimetersInMeter;
            float ftCNom = (float)p.Cnom * c_ftMilimetersInMeter;

            CStirrup stirrup = GetStirrupDefinition(ftH, ftStirrupsDiam, ftCNom, ModelThinPenIx, eStirrupsT, CStirrup.ET.ET_Standard,
                                                    StirrupsQty, ftDistanceFromTop, ftDistanceFromBottom);
            CAnchorage anchorage = GetAnchorageDefinition(ftH, ftCNom, (float)p.BotXDiam * c_ftMilimetersInMeter, (float)p.BotYDiam * c_ftMilimetersInMeter,
                                                          ftDowelDiam, ftAnchorageLengthInColumn, ftAnchorageLengthInFoundation, eAnchorageT, XDowelsQty, YDowelsQty);
            return new CColumnReinforcement_Rectangular(ModelThinPenIx, ftCNom, ftDowelDiam, stirrup, anchorage, XDowelsQty, YDowelsQty);
        }
    }
}
