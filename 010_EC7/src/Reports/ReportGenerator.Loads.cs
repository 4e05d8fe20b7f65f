/*
 * Builds the load section of a foundation report by filling template placeholders through
 * StringReplacer objects. AddLoadsBlock picks a template block from the connection type, the
 * column count and whether design or natural loads are active. It then fills three repeated row
 * groups: the loads themselves, the combinations tied to each load by name, and the model's load
 * combinations. AddLoadBlock fills a single load row into a replacer the caller supplies. The two
 * GetLoads overloads reduce lists of critical load-case results to the distinct loads they refer
 * to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRex.Reporting;
using EC7.Models;
using EC7.Common;
using EC7.Properties;

namespace EC7.Reports
{
    using Resources = EC7.Properties.Resources;
  public static partial class ReportGenerator
  {
    /// <summary>
    /// Fills one load's index, name, limit state, forces, moments and surface load into
    /// loadReplacer, then attaches it to replacer as one dynamic block under the single-load key;
    /// the caller decides whether each row gets a fresh loadReplacer.
    /// </summary>
    private static void AddLoadBlock(StringReplacer replacer, int index, Load load, StringReplacer loadReplacer)
    {
      // The index is printed as given with no offset, so a caller wanting 1-based rows must pass 1
      // for the first load.
      loadReplacer.AddReplacementString(Resources.crSingleIndex, FormatToString(index), null);
      loadReplacer.AddReplacementString(Resources.crSingleName, FormatToString(load.Name), null);
      loadReplacer.AddReplacementString(Resources.crSingleCase, load.LimiteState.ToString(), null);
      loadReplacer.AddReplacementString(Resources.crSingleVx, FormatToString(load.VA), null);
      loadReplacer.AddReplacementString(Resources.crSingleVy, FormatToString(load.VB), null);
      loadReplacer.AddReplacementString(Resources.crSingleHxA, FormatToString(load.HxA), null);
      loadReplacer.AddReplacementString(Resources.crSingleHxB, FormatToString(load.HxB), null);
      loadReplacer.AddReplacementString(Resources.crSingleHyA, FormatToString(load.HyA), null);
      loadReplacer.AddReplacementString(Resources.crSingleHyB, FormatToString(load.HyB), null);
      loadReplacer.AddReplacementString(Resources.crSingleMxA, FormatToString(load.MyA), null);
      loadReplacer.AddReplacementString(Resources.crSingleMxB, FormatToString(load.MyB), null);
      loadReplacer.AddReplacementString(Resources.crSingleMyA, FormatToString(load.MxA), null);
      loadReplacer.AddReplacementString(Resources.crSingleMyB, FormatToString(load.MxB), null);
      loadReplacer.AddReplacementString(Resources.crSingleQSur, FormatToString(load.qsur), null);
      replacer.AddDynamicBlock(Resources.singleloadstringreplacer, loadReplacer);
    }

    /// <summary>
    /// Fills a new block with up to three row tables and attaches it to replacer under a template
    /// name chosen from the foundation model.
    /// </summary>
    private static void AddLoadsBlock(WorkModel work, IEnumerable<Load> load, ref StringReplacer replacer)
    {
      StringReplacer block = new StringReplacer();
      // The combination source follows the same DesignCasesLoads flag as the block name below, so
      // the heading and the tables describe the same set of loads.
      DesignLoadsModel<Load> loadsModel = work.LoadsModel.DesignCasesLoads ? work.LoadsModel.DesignLoads : work.LoadsModel.NatureLoads;
      String blockName = "";
      // Rectangular with two columns takes the "2" template; one-column rectangular and circular
      // share the "1" template; strip has its own. Any other case leaves blockName at its initial
      // value.
      if ((work.FoundationModel.eConnectionType == EConnectionType.Rectangular) && (work.FoundationModel.eColumnType == EColumnType.Two))
      {
        blockName = work.LoadsModel.DesignCasesLoads ? Resources.reportcriticalloadsrectangular2 : Resources.reportnaturalloadsrectangular2;
      }
      else if (((work.FoundationModel.eConnectionType == EConnectionType.Rectangular) && (work.FoundationModel.eColumnType == EColumnType.One)) || work.FoundationModel.eConnectionType == EConnectionType.Circular)
      {
        blockName = work.LoadsModel.DesignCasesLoads ? Resources.reportcriticalloadsrectangular1 : Resources.reportnaturalloadsrectangular1;
      }
      else if (work.FoundationModel.eConnectionType == EConnectionType.Strip)
      {
        blockName = work.LoadsModel.DesignCasesLoads ? Resources.reportcriticalloadsstrip : Resources.reportnaturalloadsstrip;
      }
      // With a null sequence none of the three row groups is filled, not even the LoadsCombination
      // rows.
      if (load != null)
      {
        int index = 0;
        foreach (var l in load)
        {
          // Incremented before use, so rows are numbered from 1.
          index += 1;
          StringReplacer dynamic = new StringReplacer();
          dynamic.AddReplacementString(Resources.crIndex, FormatToString(index));
          dynamic.AddReplacementString(Resources.crLoadName, FormatToString(l.Name));
          dynamic.AddReplacementString(Resources.crDACase, l.LimiteState.ToString());
          dynamic.AddReplacementString(Resources.crVxEdit, FormatToString(l.VA));
          dynamic.AddReplacementString(Resources.crVyEdit, FormatToString(l.VB));
          dynamic.AddReplacementString(Resources.crHxAEdit, FormatToString(l.HxA));
          dynamic.AddReplacementString(Resources.crHxBEdit, FormatToString(l.HxB));
          dynamic.AddReplacementString(Resources.crHyAEdit, FormatToString(l.HyA));
          dynamic.AddReplacementString(Resources.crHyBEdit, FormatToString(l.HyB));
          dynamic.AddReplacementString(Resources.crMxAEdit, FormatToString(l.MyA));
          dynamic.AddReplacementString(Resources.crMxBEdit, FormatToString(l.MyB));
          dynamic.AddReplacementString(Resources.crMyAEdit, FormatToString(l.MxA));
          dynamic.AddReplacementString(Resources.crMyBEdit, FormatToString(l.MxB));
          dynamic.AddReplacementString(Resources.crQSurEdit, FormatToString(l.qsur));
          block.AddDynamicBlock(Resources.loadstringreplacer, dynamic);
        }
        // Numbering restarts for the combination table but runs on across loads: loads A and B
        // with combinations A1, A2 and B1 give rows 1, 2 and 3.
        index = 0;
        foreach (var l in load)
        {
          foreach (Combination cc in loadsModel.CombinationCorrelation)
          {
            // CompareTo is a culture-sensitive comparison. A load name that occurs twice in the
            // sequence makes its matching combinations appear twice, and a null NameLoad would
            // throw here.
            if ((cc.NameLoad.CompareTo(l.Name) == 0))
            {
              index += 1;
              // Each row gets its own new replacer, so values from one combination cannot carry
              // over to the next.
              FillCombinationRow(block, index, cc, new StringReplacer());
            }
          }
        }
        // This table lists every entry in LoadsCombination regardless of which loads were passed
        // in, again numbered from 1.
        index = 0;
        foreach (Load l in loadsModel.LoadsCombination)
        {
          index += 1;
          StringReplacer dynamic = new StringReplacer();
          dynamic.AddReplacementString(Resources.crComDesIndex, FormatToString(index));
          dynamic.AddReplacementString(Resources.crComDesName, FormatToString(l.Name));
          dynamic.AddReplacementString(Resources.crComDesVxEdit, FormatToString(l.VA));
          dynamic.AddReplacementString(Resources.crComDesVyEdit, FormatToString(l.VB));
          dynamic.AddReplacementString(Resources.crComDesHxAEdit, FormatToString(l.HxA));
          dynamic.AddReplacementString(Resources.crComDesHxBEdit, FormatToString(l.HxB));
          dynamic.AddReplacementString(Resources.crComDesHyAEdit, FormatToString(l.HyA));
          dynamic.AddReplacementString(Resources.crComDesHyBEdit, FormatToString(l.HyB));
          dynamic.AddReplacementString(Resources.crComDesMxAEdit, FormatToString(l.MyA));
          dynamic.AddReplacementString(Resources.crComDesMxBEdit, FormatToString(l.MyB));
          dynamic.AddReplacementString(Resources.crComDesMyAEdit, FormatToString(l.MxA));
          dynamic.AddReplacementString(Resources.crComDesMyBEdit, FormatToString(l.MxB));
          dynamic.AddReplacementString(Resources.crComDesQSurEdit, FormatToString(l.qsur));
          block.AddDynamicBlock(Resources.loadscombinationdesginstringreplacer, dynamic);
        }
      }
      // The block is added even when load is null, so the template section is still emitted, just
      // without rows.
      replacer.AddDynamicBlock(blockName, block);
    }

    /// <summary>
    /// Returns each distinct CurrentLC once, in the order it first appears, because GroupBy keeps
    /// first-occurrence order; distinctness follows the Load type's equality. For example, entries
    /// with L1, L2, L1 give L1, L2.
    /// </summary>
    private static IEnumerable<Load> GetLoads(List<UltimateLimitStateCriticalLC> load)
    {
      List<Load> returnResults = new List<Load>();
      try {
        var data =
          from ch in load
          group ch by ch.CurrentLC;
        foreach (var result in data)
          returnResults.Add(result.Key);
      } catch (Exception) { }
      return returnResults;
    }

    /// <summary>
    /// Same grouping and error handling as the overload above, applied to reinforcement critical
    /// load cases.
    /// </summary>
    private static IEnumerable<Load> GetLoads(List<ReinforcementCriticalLC> load)
    {
      List<Load> returnResults = new List<Load>();
      try {
        var data =
          from ch in load
          group ch by ch.CurrentLC;
        foreach (var result in data)
          returnResults.Add(result.Key);
      } catch (Exception) { }
      return returnResults;
    }
  }
}
