/*
 * Builds the result set for a steel case: shared common results, a steel-specific first element
 * and a plain second element, both labelled with the localized element identifier.
 */
using System;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.OperationLog;
using BIMCommonUtils;

namespace EC7.Common.Results
{
    [Serializable]
    public class SteelGeneralResults : GeneralResults
    {
        protected override void GenerateResultsObjects()
        {
            _commonResults = new CommonResults();
            _element1 = new SteelElementResults(LanguageDataClass.Instance.getEntryByKey(LanguageDataClass.SK_LOCALIZED_ELEMENT_ID));
            // The second element uses the base ElementResults type, so it has no steel checks.
            _element2 = new ElementResults(LanguageDataClass.Instance.getEntryByKey(LanguageDataClass.SK_LOCALIZED_ELEMENT_ID));
        }

        protected override void commonResults_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.commonResults_PropertyChanged(sender, e);
        }
    }
}
