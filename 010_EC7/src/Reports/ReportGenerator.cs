/*
 * Builds the nested placeholder data for the main report of one work model under a chosen limit
 * state, returning it without rendering it. A root replacer gathers soil layer rows, common report
 * data, blocks that depend on the foundation, cast and connection type, and a limit-state label. A
 * report sub-block is filled by PgReport from the critical load cases of that limit state. The
 * summary table generator is filled through out parameters and merged into the root at the end, so
 * its fields must be set before that last merge.
 */
using System;
using BraveRex.Reporting;
using EC7.Models;
using EC7.Properties;
using System.Collections.Generic;

namespace EC7.Reports
{
    using Resources = EC7.Properties.Resources;
    public static partial class ReportGenerator
    {
        /// <summary>
        /// Returns the root replacer; toNote adds the pairwise and calculation-case blocks, and
        /// limitState selects both the label prefix and the critical load case list.
        /// </summary>
        public static StringReplacer GenerateMainReport(WorkModel model, CalculationType limitState, bool toNote)
        {
            // Prepended to the SLS and Reinforcement prefixes but not to the ULS one.
            const string staticPrefix = "Static/";
            SummaryTableGenerator summaryTableGenerator = new SummaryTableGenerator();
            StringReplacer main = new StringReplacer();
            StringReplacer reportBlock = new StringReplacer();

            // Gathers one LAYERS_DATA_LIST row per soil layer and is handed to the common report
            // data. The same instance is later attached as the limit-state case block and, when
            // toNote is set, as the pairwise and calculation-case blocks.
            StringReplacer outerData = new StringReplacer();
            // Loop position, counted separately from layer.Index: LAYER_NUMBER follows list order,
            // while LAYER_ID follows the layer's own index.
            int number = 0;
            foreach (SoilLayer layer in model.SoilModel.CollectionSoilLayer)
            {
                StringReplacer innerData = new StringReplacer();
                innerData.AddReplacementString("LAYER_ID", layer.Index + 1);
                innerData.AddReplacementString("LAYER_THICKNESS_VALUE", layer.Bottom - layer.Top);
                byte[] iconData = layer.Soil.imageIcon;
                // Layers whose soil has no icon bytes get no LAYER_SOIL_ICON entry at all.
                if (iconData != null)
                {
                    innerData.AddReplacementString("LAYER_SOIL_ICON", CanvasOperations.Base64Encode(iconData));
                }
                innerData.AddReplacementString("LAYER_NAME", layer.Soil.Name);
                innerData.AddReplacementString("LAYER_ANDRO_NAME", layer.Soil.AndroName);
                innerData.AddReplacementString("LAYER_NUMBER", (number + 1).ToString());
                // The first row's top has no unit suffix; every later row appends LengthPostfix,
                // so with two layers the tops read "0 " and "<top> <postfix>".
                innerData.AddReplacementString("LAYER_TOP", string.Format("{0} {1}", layer.Top,
                    (number == 0 ? "" : LengthPostfix)));
                // Incremented before the bottom is formatted, so "number < Count" is false only on
                // the last layer.
                number++;
                // For every layer but the last, the bottom is layer.Bottom. The last layer's
                // bottom is its top plus HeightLastLayer from the soil column definition, so a
                // last layer at top 4 with HeightLastLayer 3 shows 7.
                innerData.AddReplacementString("LAYER_BOTTOM", string.Format("{0} {1}",
                    number < model.SoilModel.CollectionSoilLayer.Count ? layer.Bottom :
                    layer.Top + model.SoilModel.SoilColumnDefinition.HeightLastLayer,
                    number < model.SoilModel.CollectionSoilLayer.Count ?
                    LengthPostfix :
                    LengthPostfix));
                outerData.AddDynamicBlock("LAYERS_DATA_LIST", innerData);
            }
            // Merges the shared header data, including the layer rows gathered above, into the
            // root replacer.
            main.AddReplacementStrings(CommonReportDataGenerator.GenerateCommonReportData(
                model, GeoSoilProfile.AppSettings.Instance.BarColor, outerData, true));
            // Stepped and trapezoidal geometry blocks are exclusive because only one foundation
            // type can match; other types add neither block.
            if (model.FoundationModel.eFoundationType == EFoundationType.Stepped)
            {
                StringReplacer innerData = new StringReplacer();
                innerData.AddReplacementStrings(CommonReportDataGenerator.GenerateSteppedFoundation(model.FoundationModel));
                main.AddDynamicBlock("STEPPED_CASES", innerData);
            }
            if (model.FoundationModel.eFoundationType == EFoundationType.Trapezoidal)
            {
                StringReplacer innerData = new StringReplacer();
                innerData.AddReplacementStrings(CommonReportDataGenerator.GenerateTrapezoidalFoundation(model.FoundationModel));
                main.AddDynamicBlock("TRAPEZOIDAL_CASES", innerData);
            }
            if (model.ECastType == ECastType.PreCast)
            {
                StringReplacer innerData = new StringReplacer();
                // Falls back to an empty name when the project has no issue set.
                innerData.AddReplacementString("DOCUMENTATION_FORMAT_ISSUE_NAME",
                    App.mainProject.Data.Issue == null ? "" : App.mainProject.Data.Issue.ElementName);
                main.AddDynamicBlock("PRECAST_CASE", innerData);
            }

            string block;

            // Adds at most one column block. A connection type not listed here adds nothing.
            switch (model.ConnectionModel.eType)
            {
                case EConnectionType.Circular:
                    StringReplacer innerData1 = new StringReplacer();
                    innerData1.AddReplacementString("COLUMN_DIAMETER", model.ConnectionModel.DiameterColumn);
                    main.AddDynamicBlock("CIRCLE_COLUMN", innerData1); break;
                case EConnectionType.Rectangular:
                    StringReplacer innerData2 = new StringReplacer();
                    innerData2.AddReplacementString("COLUMN_LENGTH", model.ConnectionModel.LengthColumn);
                    innerData2.AddReplacementString("COLUMN_WIDTH", model.ConnectionModel.WidthColumn);
                    // The value is a localization key for the template rather than display text;
                    // column type One selects the left variant.
                    innerData2.AddReplacementString("COLUMN_DIMENSIONS_TYPE", model.ConnectionModel.ColumnType == EColumnType.One ?
                        "CURRENT_LOCALIZATION_DIMENSIONS_TYPE_LEFT" : "CURRENT_LOCALIZATION_DIMENSIONS_TYPE_RIGHT");
                    main.AddDynamicBlock("RECTANGULAR_COLUMN", innerData2); 
                    break;
                case EConnectionType.Strip:
                    EFoundationType eFoundationType = model.FoundationModel.eFoundationType;
                    // For strip connections, block briefly holds the foundation type name. It is
                    // overwritten by the limit-state switch below before CURRENT_LIMIT_STATE is
                    // set.
                    block = eFoundationType.ToString();
                    main.AddReplacementString("FOUNDATION_BOUNDARY", block);
                    break;
            }

            // Any other calculation type leaves the limit-state label empty.
            switch (limitState)
            {
                case CalculationType.ULS:
                    block = Resources.ULS_PREFIX; break;
                case CalculationType.SLS:
                    block = staticPrefix + Resources.SLS_PREFIX; break;
                case CalculationType.Reinforcement:
                    block = staticPrefix + Resources.REINFORCEMENT_PREFIX; break;
                default:
                    block = string.Empty; break;
            }

            List<Load> criticalLCs;

            // Each listed limit state fetches its own critical load cases, fills the summary
            // generator's fields, and builds the report section. Other values leave reportBlock
            // empty and the summary fields at their defaults.
            switch (limitState)
            {
                case CalculationType.ULS:
                    criticalLCs = ULS.GetUlsCriticalLCList(model);
                    SummaryTableGenerator.CriticalSummaryTable(
                        model,
                        out summaryTableGenerator.resist,
                        out summaryTableGenerator.bearingCapacity,
                        out summaryTableGenerator.isolatedFoundation,
                        out summaryTableGenerator.behaviour,
                        out summaryTableGenerator.reinforcement,
                        out summaryTableGenerator.consolZone,
                        out summaryTableGenerator.punching,
                        out summaryTableGenerator.settlement,
                        out summaryTableGenerator.sliding,
                        out summaryTableGenerator.uplift,
                        out summaryTableGenerator.overturning,
                        out summaryTableGenerator.bearingSber,
                        out summaryTableGenerator.bearingAn);
                    // ULS and SLS call PgReport with 5, while Reinforcement uses 8; the section is
                    // written into reportBlock through the ref argument.
                    PgReport(5, "", ref reportBlock, model, criticalLCs);
                    break;
                case CalculationType.SLS:
                    criticalLCs = SLS.GetSlsCriticalLCList(model);
                    SummaryTableGenerator.CriticalSummaryTable(
                    model,
                    out summaryTableGenerator.resist,
                    out summaryTableGenerator.bearingCapacity,
                    out summaryTableGenerator.isolatedFoundation,
                    out summaryTableGenerator.behaviour,
                    out summaryTableGenerator.reinforcement,
                    out summaryTableGenerator.consolZone,
                    out summaryTableGenerator.punching,
                    out summaryTableGenerator.settlement,
                    out summaryTableGenerator.sliding,
                    out summaryTableGenerator.uplift,
                    out summaryTableGenerator.overturning,
                    out summaryTableGenerator.bearingSber,
                    out summaryTableGenerator.bearingAn);
                    PgReport(5, "", ref reportBlock, model, criticalLCs);
                    break;
                case CalculationType.Reinforcement:
                    criticalLCs = Reinforcement.GetReinforcementCriticalLCList(model);
                    SummaryTableGenerator.CriticalSummaryTable(
                        model,
                        out summaryTableGenerator.resist,
                        out summaryTableGenerator.bearingCapacity,
                        out summaryTableGenerator.isolatedFoundation,
                        out summaryTableGenerator.behaviour,
                        out summaryTableGenerator.reinforcement,
                        out summaryTableGenerator.consolZone,
                        out summaryTableGenerator.punching,
                        out summaryTableGenerator.settlement,
                        out summaryTableGenerator.sliding,
                        out summaryTableGenerator.uplift,
                        out summaryTableGenerator.overturning,
                        out summaryTableGenerator.bearingSber,
                        out summaryTableGenerator.bearingAn);
                    PgReport(8, "", ref reportBlock, model, criticalLCs);
                    break;
            }

            // Attached after PgReport, so these blocks sit beside whatever PgReport added to
            // reportBlock.
            reportBlock.AddDynamicBlock("CURRENT_LIMIT_STATE_CASE", outerData);
            main.AddReplacementString("CURRENT_LIMIT_STATE", block);
            if (toNote)
            {
                reportBlock.AddDynamicBlock("PAIRWISE_CALC", outerData);
                reportBlock.AddDynamicBlock("CALCULATION_CASE", outerData);
            }

            // The embedment depth block appears only when passive soil resistance is included in
            // sliding.
            if (model.DesignSlidingResistance.PassiveOfSoil)
            {
                StringReplacer innerData = new StringReplacer();
                innerData.AddReplacementString("EMBEDMENT_DEPTH", model.DesignSlidingResistance.Hsoil);
                main.AddDynamicBlock("SLIDING_BY_SOIL", innerData);
            }
            // Shows the current local time, formatted like "2024-05-01 (14:30)", only for
            // EC7FD-created cast-in-situ models. Every other model gets the EC7_GENERATED resource
            // text in the report culture.
            main.AddReplacementString("CURRENT_DATE_TIME", model.Creator == CreationSoftware.EC7FD && model.ECastType == ECastType.CastInSitu ?
                DateTime.Now.ToString("yyyy-MM-dd (HH:mm)") : Resources.ResourceManager.GetString("EC7_GENERATED", BraveRex.Culture.CurrentReportCulture));
            // The report section is nested under REPORT only after all its blocks are in place.
            main.AddDynamicBlock("REPORT", reportBlock);
            // Merged last, so the values written through the out parameters in the limit-state
            // switch are included.
            main.AddReplacementStrings(summaryTableGenerator);

            return main;
        }
    }
}
