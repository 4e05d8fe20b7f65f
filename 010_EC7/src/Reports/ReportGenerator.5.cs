/*
 * Builds the loads part of a report: picks the design or nature loads of the work, picks a
 * template style key from the footing's connection and column type, then fills one shared
 * StringReplacer with rows for user loads, combination coefficients and combined loads, keeping
 * only those matching the calculation type. Each row is filled in its own StringReplacer by a
 * helper and then nested into the shared one under a row key. The shared replacer is finally
 * registered in the caller's replacer under the style key.
 */
using BraveRex.Reporting;
using EC7.Models;
using BraveRex.Common;
using System.Windows;
using BraveRex.TechnicalDrawing;
using BraveRex.Controls.Dialogs;
using EC7.Viewers;
using GeoSoilDatabase;
using EC7.Common;

namespace EC7.Reports
{
    public static partial class ReportGenerator
    {
        /// <summary>
        /// Adds to complete, under the chosen style key, a replacer holding the user-load rows, the
        /// combination rows and the combined-load rows, in that order.
        /// </summary>
        static void GenerateReferencesSection(WorkModel work, CalculationType CalculationType, ref StringReplacer complete)
        {
            StringReplacer sr = new StringReplacer();
            DesignLoadsModel<Load> dm = null;
            string style = string.Empty;

            // Select the loads to print
            if (work.Loads.IsDesignLoads)
            {
                // The cast assumes work.Loads is a LoadsModel; any other type throws
                // InvalidCastException here.
                dm = ((LoadsModel)work.Loads).DesignLoads;
            }
            else
            {
                dm = ((LoadsModel)work.Loads).NatureLoads;
            }

            // If the footing matches none of these branches, style keeps its initial empty value.
            if (work.Footing.ConnectionType == EConnectionType.Rectangular && work.Footing.ColumnType == EColumnType.Two)
            {
                style = work.Loads.IsDesignLoads ? "DesignStyle1" : "NatureStyle1";
            }
            else if ((work.Footing.ConnectionType == EConnectionType.Rectangular && work.Footing.ColumnType == EColumnType.One)
                || work.Footing.ConnectionType == EConnectionType.Circular)
            {
                style = work.Loads.IsDesignLoads ? "DesignStyle2" : "NatureStyle";
            }
            else if (work.Footing.ConnectionType == EConnectionType.Strip)
            {
                style = work.Loads.IsDesignLoads ? "DefaultStyle" : "DefaultNatureStyle";
            }

            // When dm is null no rows are built, but the empty sr is still registered at the end.
            if (dm != null)
            {
                // Loop to create each rows for the Loads
                int counter = 0;

                // Loop on each user loads of the combination
                foreach (Load l in dm.UserLoadsCombination)
                {
                    // The counter goes up before filtering, so skipped items still use a number:
                    // for an SLS calculation whose first user load is ULS, the first printed row
                    // is numbered 2.
                    counter++;
                    StringReplacer srLoad = new StringReplacer();

                    switch (CalculationType)
                    {
                        case CalculationType.SLS:
                            // User loads are dropped only when explicitly ULS, so a load with any
                            // other limit state is kept for SLS.
                            if (l.LimiteState == ELimiteStateNature.ULS)
                            {
                                continue;
                            }
                            break;
                        case CalculationType.ULS:
                        case CalculationType.Reinforcement:
                            // Likewise, only explicitly SLS user loads are dropped for ULS and
                            // Reinforcement.
                            if (l.LimiteState == ELimiteStateNature.SLS)
                            {
                                continue;
                            }
                            break;
                        // Any other calculation type prints no user-load rows.
                        default:
                            continue;
                    }

                    CreateLoadTableRow(sr, counter, l, srLoad);
                }

                // Numbering restarts for each of the three tables.
                counter = 0;
                // Combinations are filtered on BearingCapacityNature and must match the
                // calculation type exactly.
                foreach (Combination c in dm.CombinationCorrelation)
                {
                    counter++;
                    StringReplacer srCor = new StringReplacer();

                    switch (CalculationType)
                    {
                        case CalculationType.SLS:
                            if (c.BearingCapacityNature != ELimiteStateNature.SLS)
                            {
                                continue;
                            }
                            break;
                        case CalculationType.ULS:
                        case CalculationType.Reinforcement:
                            if (c.BearingCapacityNature != ELimiteStateNature.ULS)
                            {
                                continue;
                            }
                            break;
                        default:
                            continue;
                    }

                    CreateDcorMatrixTableRow(sr, counter, c, srCor);
                }

                counter = 0;
                // Loop on each loads of the combination
                foreach (Load l in dm.LoadsCombination)
                {
                    counter++;
                    StringReplacer srLoad = new StringReplacer();

                    // Unlike the user-load loop, combined loads are kept only when their limit
                    // state equals the one required, so other limit states are dropped.
                    switch (CalculationType)
                    {
                        case CalculationType.SLS:
                            if (l.LimiteState != ELimiteStateNature.SLS)
                            {
                                continue;
                            }
                            break;
                        case CalculationType.ULS:
                        case CalculationType.Reinforcement:
                            if (l.LimiteState != ELimiteStateNature.ULS)
                            {
                                continue;
                            }
                            break;
                        default:
                            continue;
                    }

                    CreateLoadTableRow(sr, counter, l, srLoad);
                }
            }

            // The whole table block is keyed by style, so the template section selected depends on
            // the footing shape and load kind.
            complete.AddReplacementString(style, sr, null);
        }


        /// <summary>
        /// Fills sr with one load's row values (number, type, forces, moments, surface value,
        /// eccentricities and effective dimensions), then nests sr into sa under the load row key;
        /// both load loops use this same key.
        /// </summary>
        static void CreateLoadTableRow(BraveRex.Reporting.StringReplacer sa, int num, Load load, StringReplacer sr)
        {
            // Numeric values pass through FormatToString before being placed in the row.
            sr.AddReplacementString(ReportKeys.LOADS____NUMLOAD, FormatToString(num));
            sr.AddReplacementString(ReportKeys.LOADS____CHARACTERISTIC, FormatLoadType(load.LoadType));
            sr.AddReplacementString(ReportKeys.LOADS____VZ,
                FormatToString(load.VA));
            sr.AddReplacementString(ReportKeys.LOADS____HX,
                FormatToString(load.HX));
            sr.AddReplacementString(ReportKeys.LOADS____HY,
                FormatToString(load.HY));
            sr.AddReplacementString(ReportKeys.LOADS____MX,
                FormatToString(load.MX));
            sr.AddReplacementString(ReportKeys.LOADS____MY,
                FormatToString(load.MY));
            sr.AddReplacementString(ReportKeys.LOADS____MZ,
                FormatToString(load.MZ));
            sr.AddReplacementString(ReportKeys.LOADS____CHAMPSURF,
                FormatToString(load.ChampSurface));
            sr.AddReplacementString(ReportKeys.LOADS____EX,
                FormatToString(load.EX));
            sr.AddReplacementString(ReportKeys.LOADS____EY,
                FormatToString(load.EY));
            sr.AddReplacementString(ReportKeys.LOADS____BEFF,
                FormatToString(load.BEff));
            sr.AddReplacementString(ReportKeys.LOADS____LEFF,
                FormatToString(load.LEff));

            sa.AddReplacementString(ReportKeys.LOADCHOSEN___ROW, sr);
        }

        /// <summary>
        /// Fills sr with one combination's number, name and coefficients, then nests it into sa
        /// under the combination row key.
        /// </summary>
        static void CreateDcorMatrixTableRow(BraveRex.Reporting.StringReplacer sa, int num, Combination combination, BraveRex.Reporting.StringReplacer sr)
        {

            sr.AddReplacementString(ReportKeys.COMBI_____NUMMATRIX, FormatToString(num));
            sr.AddReplacementString(ReportKeys.COMBI_____NAME, combination.Nomenclature);
            // set Values for print
            sr.AddReplacementString(ReportKeys.COMBI_____DCORSTRENGHT, combination.SHgCoeff);
            sr.AddReplacementString(ReportKeys.COMBI_____DCORGEO, combination.SHsCoeff);
            sr.AddReplacementString(ReportKeys.COMBI_____DEXC, combination.DeCoeff);
            sr.AddReplacementString(ReportKeys.COMBI_____DCORSETTLEMENT, combination.SassCoeff);
            sr.AddReplacementString(ReportKeys.COMBI_____DCORFORCE, combination.SHstrCoeff);
            sr.AddReplacementString(ReportKeys.COMBI_____DCORGLOBALSTABILITY, combination.SHglCoeff);

            sr.AddReplacementString(ReportKeys.COMBI_____DCORANCHORAGE, combination.ShAnchorForceCoeff);


            // Nesting sr into sa comes last, after every field of the row is set.
            sa.AddReplacementString(ReportKeys.COMBCHOSEN___ROW, sr);
        }
    }
}
