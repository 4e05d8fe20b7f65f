namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Defines a method that is used to validate a precondition on its enclosing method
    /// </summary>
    /// <remarks>
    /// Has no behavioural effect when the code contracts tools are not used
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ContractArgumentValidatorAttribute : Attribute
    {
        /// <summary>
        /// Empty on purpose: the attribute only marks the method for the contracts tools, so the
        /// constructor takes nothing and stores nothing.
        /// </summary>
        public ContractArgumentValidatorAttribute()
        { }
    }
}
namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Defines a method that is used as a contract abbreviator
    /// </summary>
    /// <remarks>
    /// Has no behavioural effect when the code contracts tools are not used
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ContractAbbreviatorAttribute : Attribute
    {
        public ContractAbbreviatorAttribute()
        { }
    }
}
namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Specifies an arbitrary customizable option for analysis of this method by the optional ccrewrite tool
    /// </summary>
    /// <remarks>
    /// Has no behavioural effect when the optional CCRewrite tool is not used
    /// </remarks>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ContractOptionAttribute : Attribute
    {
        /// <summary>
        /// The arguments are accepted but not kept; only the contracts tools read them from the
        /// attribute metadata, so at runtime they have no effect.
        /// </summary>
        public ContractOptionAttribute(string category, string setting, bool toggle)
        { }

        /// <summary>
        /// Same as the toggle overload, but the setting carries a string value instead of a flag.
        /// </summary>
        public ContractOptionAttribute(string category, string setting, string value)
        { }

    }
}
