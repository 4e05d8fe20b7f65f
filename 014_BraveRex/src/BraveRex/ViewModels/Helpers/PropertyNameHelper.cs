using System;
using System.Linq.Expressions;

namespace BraveRex.ViewModels.Helpers
{
    /// <summary>
    /// Gives the name of a property of T named by a lambda, for validation by property name.
    /// </summary>
    public static class PropertyNameHelper<T>
    {
        public static string GetPropertyName<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
}
