// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedMethodReturnValue.Global
// ReSharper disable UnusedPieceOfMethodReturn

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EC7.Models;

namespace EC7.Reports;

public static partial class ReportGenerator
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static IEnumerable<Load> GetLoads(List<ServiceabilityLimitStateCriticalLC> load)
    {
        List<Load> processedLoad = [];

        try
        {
            // Grouping by CurrentLC keeps one key per distinct load case in order of first
            // appearance, so CurrentLC values A, B, A yield [A, B].
            var group = load.GroupBy(x => x.CurrentLC);

            foreach (var item in group)
            {
                processedLoad.Add(item.Key);
            }
        }
        catch (Exception)
        {
        }

        // Any exception is caught above, so this returns whatever was gathered, e.g. an empty list
        // when load is null.
        return processedLoad;
    }
}
