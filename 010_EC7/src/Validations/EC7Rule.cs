namespace EC7.Validations
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ComponentModel.DataAnnotations;
    using EC7.ViewModels;
    using EC7.Properties;

    /// <summary>
    /// To validation view controls values
    /// </summary>
    public class EC7Rule
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="type">type validation</param>
        /// <param name="prop">properties to validation</param>
        /// <param name="formula">rule</param>
        /// <param name="msg">message key when rule it's false</param>
        /// <param name="msgt">Type messages id addition messageod message</param>
        public EC7Rule(SelectionTypes type, List<string> prop, Func<Dictionary<string, double>, bool> formula, string msg, RuleEC7MsgType msgt)
        {
            // The formula receives a dictionary keyed by the names in prop, so every name it reads
            // must be listed there or the lookup will throw.
            this.formula = formula;
            this.type = type;
            this.msg = msg;
            this.msgt = msgt;
            this.prop = prop;
        }

        /// <summary>
        /// checking action using rule
        /// </summary>
        /// <param name="model"></param>
        /// <param name="key">property for checking</param>
        /// <param name="value">value for checking</param>
        /// <returns></returns>
        public string Check(object model, string key, double value)
        {
            Dictionary<string, double> values;
            // A rule with no property list never reports an error, whatever the value.
            if (this.prop == null)
            {
                return string.Empty;
            }
            else
            {
                values = new Dictionary<string, double>();
                PropertyInfo info;
                foreach (string item in prop) // pobierz wszystkie wymagane
                {
                    double valInfo;
                    info = model.GetType().GetProperty(item);
                    // A listed name the model does not expose makes the whole rule pass silently
                    // instead of failing.
                    if (info == null)
                    {
                        return string.Empty;
                    }

                    // Each current property value is read as text and parsed, so a null value
                    // throws here and a non-numeric one skips the rule.
                    if (double.TryParse(info.GetValue(model, null).ToString(), out valInfo))
                    {
                        values.Add(item, valInfo);    
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                // The value being typed overrides the model's stored value for the same key, or is
                // added if key is not in prop; e.g. stored 2.0 and typed 3.5 gives the formula
                // 3.5.
                values[key] = value; //dopisz sprawdzane
            }

            if (!this.formula(values))
            {
                string strError = string.Empty;
                strError = this.MsgMod();

                return strError;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the header for the message type, then the rule's own message, each on its own
        /// line; any unlisted type falls back to the columns overlap text.
        /// </summary>
        private string MsgMod()
        {
            string str = string.Empty;
            if (this.msgt == RuleEC7MsgType.AreaOfLoadOutside)
            {
                str = Resources.Validation1;
            }
            else if (this.msgt == RuleEC7MsgType.TopPartNotBig)
            {
                str = Resources.Validation2;
            }
            else if (this.msgt == RuleEC7MsgType.TopPartOutside)
            {
                str = Resources.Validation3;
            }
            else
            {
                str = Resources.ColumnsOverlap;
            }
            return str + "\n" + this.msg + "\n";
        }

        /// <summary>
        /// Gets or sets control type for validation
        /// </summary>
        public SelectionTypes Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets properties for controls value may use in validation
        /// </summary>
        public List<string> Prop
        {
            get { return this.prop; }
        }

        private Func<Dictionary<string, double>, bool> formula { get; set; }

        private SelectionTypes type { get; set; }

        private string msg { get; set; }

        private RuleEC7MsgType msgt { get; set; }

        private List<string> prop { get; set; }
    }
}
