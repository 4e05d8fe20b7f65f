/*
 * Picks the details page for an item: an IssueData gets BlockIssueDetailsControl, and anything
 * else, null included, gets null.
 */
using System;
using BraveRex.Dialogs;
using BraveRex.Data;
using BraveRex.Common;

namespace EC7.Data
{
    public class IssueDetailsSelector : IIssueDetailsSelector
    {
        public Type SelectPage(UnitBase item)
        {
            var issueData = item as IssueData;
            if (issueData == null)
            {
                return null;
            }
            return typeof(BlockIssueDetailsControl);
        }
    }
}
