/*
 * Helpers for lists and sequences: Set appends an array to a list, and Contains and ContainsO both
 * rest on a backward IndexOf scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraveRex.Data
{
	public static class Extensions
	{
      /// <summary>
      /// Appends in array order without clearing existing items, and returns the same list so calls
      /// can chain.
      /// </summary>
      public static List<TSource> Set<TSource>(this List<TSource> itemsList, TSource[] values)
      {
         foreach (var item in values)  
         itemsList.Add(item);  
         return itemsList;  
      }

      public static int IndexOf<TSource>(this IEnumerable<TSource> itemsList, TSource item)
      {
         // Scans from the last element backward, so [5,7,5] searched for 5 gives 2; no match or an
         // empty sequence ends at -1.
         int index = itemsList.Count() - 1;
         while (index >= 0)
         {
            if (itemsList.ElementAt(index).Equals(item))
            {
               break;
            }
            index--;
         }
         return index;
      }
      public static bool Contains<TSource>(this IEnumerable<TSource> itemsList, TSource item)
      {
         var index =IndexOf<TSource>(itemsList,item);
         return index >= 0;
      }
      public static bool ContainsO<TSource>(this IEnumerable<TSource> itemsList, TSource item)
      {
         return Contains<TSource>(itemsList, item);
      }
   }
}
