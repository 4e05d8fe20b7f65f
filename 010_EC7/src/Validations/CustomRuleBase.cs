using System.Collections.Generic; // import dictionary usage
using System;

namespace EC7.Validations
{
    public class CustomRuleBase
    {
        /// <summary>
        /// Shared by all rules across every page; keys are controlKey followed by pageKey.
        /// </summary>
        private static Dictionary<string, CustomRuleBase> RuleCollection { get; set; }
        private string _title = String.Empty;
        private string _controlKey = String.Empty;
        private string _pageKey = String.Empty;

        public string ControlKey { get { return _controlKey; } } // get Control key
        public string PageKey { get { return _pageKey; } } // get Page key

        // Set the basic parameters of validation rule
        // pageKey - a key of a page
        // controlKey - a key of a control on the page
        public CustomRuleBase(string pageKey, string controlKey)
        {
            _controlKey = controlKey;
            _pageKey = pageKey;
            // Plain joining can collide: control "a1" on page "b" and control "a" on page "1b"
            // share the key "a1b".
            _title = controlKey + pageKey;
            // Registration happens before a derived constructor body has run.
            RegisterRule();
        }

        // register the rule in the global collection of rules
        private void RegisterRule()
        {
            // With both keys empty the rule is never registered and so is never consulted.
            if (_title == String.Empty)
            {
                return;
            }

            // The newest rule built for a page and control replaces any earlier one.
            if (RuleCollection.ContainsKey(_title))
            {
                // if the rule exists then replace it
                RuleCollection.Remove(_title);
            }

            RuleCollection.Add(_title, this);
        }

        // check the input value after the validation in the view-model
        public static string CheckValue(string pageKey, string controlKey, string value)
        {
            double val;
            string key;

            try
            {
                // check the input value
                val = Double.Parse(value);
            }
            catch
            {
                return String.Empty;
            }

            // if the value is NaN then it is an invalid number
            if (Double.IsNaN(val))
            {
                // The data isn't defined and validation is ok as setting NaN means that we cannot set a number
                return String.Empty;
            }
            else
            {
                key = controlKey + pageKey;

                // try to find a rule with necessary key in the collection of rules and return its message
                if (RuleCollection.ContainsKey(key))
                {
                    try
                    {
                        return RuleCollection[key].Validation(val);
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }

                // else return an empty string
                return String.Empty;
            }
        }

        // virtual form of Validation function which is overriden in modules
        public virtual string Validation(double value)
        {
            // The base rule accepts every value; derived rules return their message to report an
            // error.
            return String.Empty;
        }

        static CustomRuleBase()
        {
            RuleCollection = new Dictionary<string, CustomRuleBase>();
        }
    }
}
