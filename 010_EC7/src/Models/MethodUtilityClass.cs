using System;
using System.Linq.Expressions;

namespace EC7.Models
{
    /// <summary>
    /// Names a member from a lambda that reads it, for property-change notification.
    /// </summary>
    public static class MethodUtilityClass
    {
        public static string GetMethodName<T>(Expression<Func<T>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
}
