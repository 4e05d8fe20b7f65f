/*
 * Turns a list of load value strings into numbers, stores them on the current load entry and then
 * adds that load. Each entry is trimmed, has a thousands separator removed, and is converted by
 * UnitsConverter and NormalizeValue. A list whose values are all zero is rejected. The number of
 * entries picks which fields of _loadEntry are filled. ResetNoDataEntry adds the current load with
 * other flags and shows any failure in a warning box instead of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BraveRex.Converters;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        private void ParseLoadValues(string[] entries)
        {
            List<double> values = new List<double>();
            // Each entry is cleaned before conversion, so " 1,234.5 " reaches ConvertToValue as
            // "1234.5".
            for (int index = 0; index < entries.Count(); index++)
            {
                string entry = entries[index].ToString();
                entry = entry.Trim();
                entry = RemoveThousandsSeparator(entry);
                values.Add(ConvertToValue(entry));
            }

            Func<double, bool> predicate = new Func<double, bool>(IsZero);
            // The check runs only after every entry has converted, so a bad number is reported
            // before an all-zero list is.
            if (values.All(predicate))
            {
                throw new Exception(Resources.LoadType_ListReconized);
            }

            // Six entries map to the A-side vertical, both horizontal, both moment and surcharge
            // fields; four entries leave HxA and MyA unset.
            if (entries.Length == 6)
            {
                _loadEntry.VA = values[0];
                _loadEntry.HyA = values[1];
                _loadEntry.HxA = values[2];
                _loadEntry.MyA = values[3];
                _loadEntry.MxA = values[4];
                _loadEntry.qsur = values[5];
            }
            else if (entries.Length == 4)
            {
                _loadEntry.VA = values[0];
                _loadEntry.HyA = values[1];
                _loadEntry.MxA = values[2];
                _loadEntry.qsur = values[3];
            }
            else
            {
                // Any other count is read as eleven values, with A/B pairs in order followed by
                // qsur.
                _loadEntry.VA = values[0];
                _loadEntry.VB = values[1];
                _loadEntry.HxA = values[2];
                _loadEntry.HxB = values[3];
                _loadEntry.HyA = values[4];
                _loadEntry.HyB = values[5];
                _loadEntry.MyA = values[6];
                _loadEntry.MyB = values[7];
                _loadEntry.MxA = values[8];
                _loadEntry.MxB = values[9];
                _loadEntry.qsur = values[10];
            }

            // The flags passed here differ from the call in ResetNoDataEntry.
            AddCurrentLoad(true, false);
        }

        private double ConvertToValue(string text)
        {
            UnitsConverter converter = new UnitsConverter();
            // The converter is called with no parameter and no culture, and its result is cast to
            // double.
            double value = (double)converter.Convert(text, typeof(double), null, null);

            // A NaN result counts as text that could not be read as a number.
            if (double.IsNaN(value))
            {
                throw new Exception(Resources.Validation_IsNotaNumber0);
            }

            value = NormalizeValue(value);
            return value;
        }

        private string RemoveThousandsSeparator(string text)
        {
            char[] characters = text.ToCharArray();
            int separatorCount = 0;
            foreach (char character in characters)
            {
                if (character.Equals(',') || character.Equals('.'))
                {
                    separatorCount++;
                }
            }

            // With zero or one separator the text is returned unchanged, so "12,5" keeps its comma
            // for the converter.
            if (separatorCount <= 1)
            {
                return text;
            }

            // Three or more separators, as in "1,234,567.8", are rejected.
            if (separatorCount != 2)
            {
                throw new Exception(Resources.LoadType_ExpectedCommaBeforeDecimalPoint);
            }

            string result = "";
            // Drops the first separator and keeps the second as the decimal mark, so
            // "1,234.5" becomes "1234.5" and "1.234,5" becomes "1234,5". Two separators of the
            // same kind are both thousands marks, so "1,234,567" becomes "1234567".
            char firstSeparator = characters.First(c => c.Equals(',') || c.Equals('.'));
            bool sameKind = characters.Count(c => c.Equals(firstSeparator)) == 2;
            bool skipSeparator = true;
            foreach (char character in characters)
            {
                // For "1.234,5", the first '.' is skipped, which clears skipSeparator. sameKind is
                // false, so the ',' is kept.
                if ((character.Equals(',') || character.Equals('.')) && (skipSeparator || sameKind))
                {
                    skipSeparator = false;
                    continue;
                }

                result = result + character.ToString();
            }

            return result;
        }

        private void ResetNoDataEntry()
        {
            try
            {
                AddCurrentLoad(false, false);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resources.Caption_Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
