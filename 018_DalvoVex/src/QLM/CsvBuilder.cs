/*
 * Builds one string of values joined by a separator (a single space unless set), through chained
 * methods that append, prepend, replace or remove a value and return the same builder. By, From
 * and FromBy preset the separator, the text or both, and values() splits the text back apart on
 * the current separator.
 */
#pragma warning disable 1591

#region Using Directives

using System;

using DalvoVex.QLM;

using QlmLicenseLib;

#endregion

namespace DalvoVex.QLM
{
	public class CsvBuilder
	{
        public const string COMMA = ",";

        private string m_buf = string.Empty;
        private string m_separator = " ";

        #region Constructors

        public CsvBuilder()
		{
        }
        #endregion Constructors

        #region Public Properties

        public string Separator
		{
			get { return this.m_separator; }
            set
            {
                // A null or empty separator makes the assert throw, and the old separator stays in
                // place.
                GeneralUtils.assert(value != null);
                GeneralUtils.assert(value.Length > 0);
                this.m_separator = value;
            } 
		}

        public string Buffer
        {
            get { return m_buf;}
            private set { m_buf = value;}
        }
        #endregion Public Properties

		#region Public Static Methods
        public static CsvBuilder By(string _separator)
        {
            CsvBuilder csv = new CsvBuilder();
            csv.Separator = _separator;
            return csv;
        }

        public static CsvBuilder From(string _buffer)
		{
			CsvBuilder csv = new CsvBuilder();
			csv.Buffer = _buffer;
			return csv;
        }

        public static CsvBuilder FromBy(string _buffer, string _separator)
		{
			CsvBuilder csv = new CsvBuilder();
            csv.Buffer = _buffer;
            csv.Separator = _separator;
            return csv;
        }
        #endregion Public Static Methods

		#region Public Methods

		public CsvBuilder add(string _value)
		{
            // Separators go only between values, so add("a") then add("b") with "," gives "a,b".
            if (this.Buffer != string.Empty)
            {
                this.Buffer = this.Buffer + this.Separator;
            }

            this.Buffer = this.Buffer + _value;
            return this;
		}

		public CsvBuilder add_to_start(string _value)
		{
            if (this.Buffer != string.Empty)
            {
                this.Buffer = this.Separator + this.Buffer;
            }
            this.Buffer =  _value + this.Buffer;
            return(this);
		}

		public CsvBuilder set(string _value)
        {
            if (this.Buffer != _value)
            {
                this.Buffer = _value;
            }

            return(this);
        }

        public CsvBuilder remove_from(string _value)
		{
			// Padding both the text and the target with separators matches only whole values, not
			// substrings: removing "b" from "a,b,c" searches ",a,b,c," for ",b," and finds index
			// 2. Only the first match is removed.
			int idx = (this.Separator + this.Buffer + this.Separator).IndexOf(this.Separator + _value + this.Separator);
			if (idx < 0)
				return(this);
		
			if (idx == 0)
			{
                // A match at index 0 is the first value, so it is cut and then its trailing
                // separator goes too: "a,b,c" becomes "b,c".
                this.Buffer = this.Buffer.Remove(idx, _value.Length);
                if (this.Buffer.Length >= this.Separator.Length)
                {
                    if (this.Buffer.Substring(0, this.Separator.Length) == this.Separator)
                    {
                        this.Buffer = this.Buffer.Remove(0, this.Separator.Length);
                    }
                }
            }
			else
			{
                // Anywhere else, the padded index minus one separator length is where the
                // preceding separator sits in the real text, so "a,b,c" loses ",b" from index 1
                // and becomes "a,c".
                this.Buffer = this.Buffer.Remove(idx - this.Separator.Length,_value.Length + this.Separator.Length);
            }

            return(this);
        }

        public System.Collections.Generic.IEnumerable<string> values()
        {
            return (this.Buffer.Split(
                                new string[1] { this.Separator },
                                StringSplitOptions.RemoveEmptyEntries)
                                );
        }
        #endregion Public Methods
    }
}
