using System.Collections.Generic;
using System.Linq;
using BIMCommonUtils.Converters.Units;
using BraveRex.Reporting;
using EC7.Calculation;
using EC7.Models;

namespace EC7.Reports
{
    using Resources = EC7.Properties.Resources;

    public static partial class ReportGenerator
    {
        /// <summary>
        /// The symbol of the unit the layer depths are kept in (SI metres); they are printed unconverted.
        /// </summary>
        static string LengthPostfix => UnitsHelper.GetSymbol(UnitsHelper.GetDefaultUnit(GroupsEnum.LENGTH_STANDALONE, false));

        /// <summary>
        /// Copies the strings and the dynamic blocks of source into target; null adds nothing.
        /// </summary>
        public static void AddReplacementStrings(this StringReplacer target, StringReplacer source)
        {
            if (source == null)
                return;
            foreach (Pair<string, ColoredString> pair in source)
                target.AddReplacementString(pair.First, pair.Second.Text, pair.Second.Color);
            for (int i = 0; i < source.GetDynamicBlockCount(); i++)
                target.AddDynamicBlock(source.GetDynamicBlockByNum(i));
        }

        /// <summary>
        /// Adds a number as its report text (FormatToString).
        /// </summary>
        public static void AddReplacementString(this StringReplacer target, string name, double value)
        {
            target.AddReplacementString(name, FormatToString(value));
        }

        /// <summary>
        /// Adds the verdicts of the summary table, each under its field name.
        /// </summary>
        public static void AddReplacementStrings(this StringReplacer target, SummaryTableGenerator summary)
        {
            foreach (var field in typeof(SummaryTableGenerator).GetFields())
                target.AddReplacementString(field.Name, (string)field.GetValue(summary) ?? string.Empty);
        }

        /// <summary>
        /// Fills the limit state's report block with the loads of its critical combinations, as
        /// AddLoadsBlock lays them out.
        /// </summary>
        private static void PgReport(int section, string title, ref StringReplacer replacer, WorkModel model, List<Load> criticalLCs)
        {
            AddLoadsBlock(model, criticalLCs, ref replacer);
        }

        /// <summary>
        /// Fills the caller-supplied combinationReplacer with one combination's factors and attaches
        /// it to replacer as a combination row; index is printed as given.
        /// </summary>
        private static void FillCombinationRow(StringReplacer replacer, int index, Combination combination, StringReplacer combinationReplacer)
        {
            combinationReplacer.AddReplacementString(Resources.crComIndex, FormatToString(index));
            combinationReplacer.AddReplacementString(Resources.crComName, combination.Name);
            combinationReplacer.AddReplacementString(Resources.crComDead, combination.Dead);
            combinationReplacer.AddReplacementString(Resources.crComLife1, combination.Life1);
            combinationReplacer.AddReplacementString(Resources.crComLife2, combination.Life2);
            combinationReplacer.AddReplacementString(Resources.crComLife3, combination.Life3);
            combinationReplacer.AddReplacementString(Resources.crComLife4, combination.Life4);
            combinationReplacer.AddReplacementString(Resources.crComWind, combination.Wind);
            combinationReplacer.AddReplacementString(Resources.crComSnow, combination.Snow);
            replacer.AddDynamicBlock(Resources.loadscombinationstringreplacer, combinationReplacer);
        }

        /// <summary>The loads of the ultimate limit state's critical combinations, each once.</summary>
        private static class ULS
        {
            public static List<Load> GetUlsCriticalLCList(WorkModel model)
            {
                return GetLoads(Calc.CalcUltimaLimitStateModel.CriticalLoadCombination(model)?.ToList()).ToList();
            }
        }

        /// <summary>The loads of the serviceability limit state's critical combinations, each once.</summary>
        private static class SLS
        {
            public static List<Load> GetSlsCriticalLCList(WorkModel model)
            {
                return GetLoads(Calc.CalcServiceabilityLimitStateModel.CriticalLoadCombination(model)).ToList();
            }
        }

        /// <summary>The loads of the reinforcement design's critical combinations, each once.</summary>
        private static class Reinforcement
        {
            public static List<Load> GetReinforcementCriticalLCList(WorkModel model)
            {
                return GetLoads(Calc.CalcReinforcementModel.CriticalLoadCombination(model)).ToList();
            }
        }

        /// <summary>
        /// The report's common data: the foundation's dimensions under their property names, and
        /// the soil layer rows the caller built.
        /// </summary>
        private static class CommonReportDataGenerator
        {
            public static StringReplacer GenerateCommonReportData(WorkModel model, object barColor, StringReplacer layers, bool withLayers)
            {
                StringReplacer data = new StringReplacer();
                Replace_PropertyList(model.FoundationModel, data, "", true);
                if (withLayers)
                    data.AddReplacementStrings(layers);
                return data;
            }

            public static StringReplacer GenerateSteppedFoundation(GeometryModel geometry)
            {
                return StepDimensions(geometry);
            }

            public static StringReplacer GenerateTrapezoidalFoundation(GeometryModel geometry)
            {
                return StepDimensions(geometry);
            }

            /// <summary>The widths, lengths and heights of the two steps (or of the base and top).</summary>
            private static StringReplacer StepDimensions(GeometryModel geometry)
            {
                StringReplacer data = new StringReplacer();
                data.AddReplacementString(nameof(geometry.B1), FormatToString(geometry.B1));
                data.AddReplacementString(nameof(geometry.B2), FormatToString(geometry.B2));
                data.AddReplacementString(nameof(geometry.L1), FormatToString(geometry.L1));
                data.AddReplacementString(nameof(geometry.L2), FormatToString(geometry.L2));
                data.AddReplacementString(nameof(geometry.h1), FormatToString(geometry.h1));
                data.AddReplacementString(nameof(geometry.h2), FormatToString(geometry.h2));
                return data;
            }
        }
    }
}
