/*
 * Validates a number by passing it, together with the rule itself, to a caller-supplied function
 * and returning that function's string.
 */
using System;

namespace EC7.Validations
{
    public class ActionRule : CustomRuleBase
    {
        private Func<ActionRule, double, string> _act;

        public ActionRule(string pageKey, string controlKey, Func<ActionRule, double, string> act) : base(pageKey, controlKey)
        {
            _act = act;
        }

        public static void CreateRule(string pageKey, string controlKey, Func<ActionRule, double, string> act)
        {
            new ActionRule(pageKey, controlKey, act);
        }

        public override string Validation(double value)
        {
            // Without a function, every value passes and the result is an empty string.
            if (_act == null)
                return String.Empty;

            return _act(this, value);
        }
    }
}
