/*
 * Converts between integers and two text forms: a base-26 letter code built from Alphabet, and
 * Roman numerals built from the paired lookup arrays. Each encoder has a matching decoder. The
 * decoders return negative codes for rejected input. The Roman decoder checks symbol counts,
 * repeats and subtractive pairs before it sums the values.
 */
using System;
using System.Collections;
using System.Text;

namespace BraveRex.Converters
{
    public static class Strings
    {
        public static readonly string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Parallel to RomanSymbols, index by index, and ordered from largest to smallest so the
        /// greedy loop in NumberToRoman picks the biggest fitting value first.
        /// </summary>
        private static int[] ArabicToRomanLookup = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };

        private static string[] RomanSymbols = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        public static string NumberToAAA(int value, bool isUpperCase = true)
        {
            if (value < 0) return string.Empty;
            if (value == 0) return isUpperCase ? "UNREADABLE_ZERO_UPPER" : "UNREADABLE_ZERO_LOWER";

            // Letter count: for 27, log base 26 of 28 is just over 1, so the ceiling gives two
            // letters.
            var digit = (int)Math.Ceiling(Math.Log(value + 1, 26));
            var stringBuilder = new StringBuilder(digit);
            // Setting Length pads the builder so letters can be written by index from the right.
            stringBuilder.Length = digit;
            digit--;
            while (digit >= 0)
            {
                // The lowest base-26 digit fills the rightmost free slot, and 0 maps to Alphabet's
                // first letter, so 27 yields "BB".
                var current = value % 26;
                stringBuilder[digit] = isUpperCase ? Alphabet[current] : char.ToLower(Alphabet[current]);

                value /= 26;
                digit--;
            }
            return stringBuilder.ToString();
        }

        public static int AAAToNumber(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return -1;

            int number = default;
            for (int i = 0; i < value.Length; i++)
            {
                // Horner accumulation inverts NumberToAAA: "BB" gives 1*26+1 = 27.
                number *= 26;

                var input = Alphabet.IndexOf(char.ToUpper(value[i]));
                if (input == -1) return -1;

                number += input;
            }
            return number;
        }

        public static string NumberToRoman(int value, bool isUpperCase = true)
        {
            if (value < 0 || value > 3999) return string.Empty;
            if (value == 0) return isUpperCase ? "UNREADABLE_ROMAN_ZERO_UPPER" : "UNREADABLE_ROMAN_ZERO_LOWER";

            var stringBuilder = new StringBuilder();

            var digit = 0;
            var digit2 = RomanSymbols.Length;

            // Stays on the same index while its value still fits, so 1994 yields M, CM, XC, IV.
            while (digit < digit2)
            {
                if (value >= ArabicToRomanLookup[digit])
                {
                    value -= ArabicToRomanLookup[digit];
                    stringBuilder.Append(RomanSymbols[digit]);
                    continue;
                }
                digit++;
            }

            return isUpperCase ? stringBuilder.ToString() : stringBuilder.ToString().ToLower();
        }

        public static int RomanToNumber(string roman)
        {
            roman = roman.ToUpper().Trim();

            if (roman == "UNREADABLE_ROMAN_ZERO") return 0;

            // Splitting gives one more piece than there are occurrences, so more than two pieces
            // means V, L or D appears twice; that returns -4.
            if (roman.Split('V').Length > 2 || roman.Split('L').Length > 2 || roman.Split('D').Length > 2)
                return -4;

            var previous = 'Z';
            var repeat = 1;
            foreach (var symbol in roman)
            {
                if ("UNREADABLE_ROMAN_SYMBOLS".IndexOf(symbol) == -1) return -1;

                if (symbol != previous)
                {
                    repeat = 1;
                    previous = symbol;
                }
                else
                {
                    repeat++;
                    if (repeat == 4) return -1;
                }
            }

            var list = new ArrayList();
            var maximum = 1000;
            var index = 0;

            while (index < roman.Length)
            {
                char digit = roman[index];
                var number = (int)Enum.Parse(typeof(RomanNumeral), digit.ToString());
                // After a subtractive pair, maximum is lowered to one below that pair's smaller
                // symbol, which caps every later symbol.
                if (number > maximum) return -3;

                if (index < roman.Length - 1)
                {
                    char digit2 = roman[index + 1];
                    var number2 = (int)Enum.Parse(typeof(RomanNumeral), digit2.ToString());
                    // A larger next symbol forms a subtractive pair. Both symbols are consumed and
                    // their difference is stored as one value. The pair is rejected with -3 if the
                    // second exceeds ten times the first or the first occurs more than twice.
                    if (number2 > number)
                    {
                        if ("UNREADABLE_SUBTRACTIVE_SYMBOLS".IndexOf(digit) == -1 || number2 > number * 10 || roman.Split(digit).Length > 3)
                            return -3;

                        maximum = number - 1;
                        number = number2 - number;
                        index++;
                    }
                }

                list.Add(number);
                index++;
            }

            // Stored values must not increase from left to right; otherwise the result is -5.
            for (int i = 0; i < list.Count - 1; i++)
            {
                if ((int)list[i] < (int)list[i + 1]) return -5;
            }

            int result = 0;
            foreach (int number in list)
                result += number;

            return result;
        }
    }
}
