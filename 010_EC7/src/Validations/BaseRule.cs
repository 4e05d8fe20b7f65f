namespace EC7.Validations
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Controls;
    using BraveRex;

    /// <summary>
    /// To check validation value of control
    /// </summary>
    public class BaseRule : ValidationRule
    {
        /// <summary>
        /// Default ctor
        /// Sets the default properties
        /// </summary>
        public BaseRule()
        {
            PageKey = string.Empty;
            ControlKey = string.Empty;
        }

        /// <summary>
        /// Gets or sets key of page
        /// </summary>
        public string PageKey { get; set; }

        /// <summary>
        /// Gets or sets key of control
        /// </summary>
        public string ControlKey { get; set; }

        /// <summary>
        /// Gets or sets a block for validation
        /// </summary>
        public static bool FreezValidation { get; set; }

        /// <summary>
        /// Validation output
        /// </summary>
        /// <param name="value">input neded in validation</param>
        /// <param name="cultureInfo">Culture</param>
        /// <returns>result of validation</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // An invalid default, but always replaced by the GetValidate result before it is
            // returned.
            ValidationResult test = new ValidationResult(false, null);
            string messageError = string.Empty;

            //check freez it means that user clicked apply or ok button
            if (FreezValidation)
            {
                //it's for clear validate
                return new ValidationResult(true, null); //means that this control isn't checking
            }

            test = this.GetValidate(value, cultureInfo); //get test validation

            //check - control must find
            if (ControlKey != string.Empty && PageKey != string.Empty)
            {
                //check validation
                messageError = CustomRuleBase.CheckValue(PageKey, ControlKey, this.CheckSeparator(value.ToString()));

                //check rule validation
                if (messageError != string.Empty)
                {
                    test = new ValidationResult(false, messageError); //copy error message to output test result
                }

                //invoke messages
                this.CheckValidation(test);
            }

            return test;
        }

        /// <summary>
        /// Get rule validation
        /// To override
        /// </summary>
        /// <param name="value">input to validation</param>
        /// <param name="cultureInfo">culture property</param>
        /// <returns>result of validation</returns>
        public virtual ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            return new ValidationResult(true, null);
        }

        /// <summary>
        /// Invokes massages if validation return errors
        /// </summary>
        /// <param name="result"> for action</param>
        public virtual void CheckValidation(ValidationResult result)
        {
            try
            {
                // The register key joins control then page, so the same control key on two pages
                // gives two entries.
                string key = this.ControlKey + this.PageKey; // create unique key

                if (!result.IsValid)
                {
                    try
                    {
                        // Add throws on a key already present; swallowing it keeps a control that
                        // stays invalid registered once.
                        ValidateDictionary.Dictionary.Add(key, this.PageKey); // add new
                    }
                    catch
                    {
                        //do nothing
                    }
                }
                else // if valid then remove from dictionary if existed
                {
                    // This guard tests the bare control key or any entry for the page, not the
                    // joined key, so removal is tried whenever the page has any entry; Remove on
                    // an absent key just returns false.
                    if (ValidateDictionary.Dictionary.ContainsKey(this.ControlKey) || ValidateDictionary.Dictionary.ContainsValue(this.PageKey))
                    {
                        try
                        {
                            ValidateDictionary.Dictionary.Remove(key);
                        }
                        catch
                        {
                            // do nothing
                        }
                    }
                }
            }
            catch
            {
                // well do nothing
            }
        }

        /// <summary>
        /// Checking for value
        /// </summary>
        /// <param name="value">input</param>
        /// <returns>string for double convert</returns>
        protected string CheckSeparator(string value)
        {
            return value;
        }
    }
}
