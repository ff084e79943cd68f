/*
 * Extracts member names from lambdas such as x => x.Name so PropertyChangedEventArgs can be built
 * without string literals. The UnaryExpression branch unwraps the Convert node that appears when a
 * value-type property is returned as object.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Tools.Helpers
{
    public static class PropertyChangedHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
        {
            // For example, x => x.Count with an int Count has the body Convert(x.Count); a body
            // that is neither a member access nor a conversion of one throws InvalidCastException.
            MemberExpression memberExpression = propertyExpression.Body is UnaryExpression unary
                ? (MemberExpression)unary.Operand
                : (MemberExpression)propertyExpression.Body;

            // The cast to PropertyInfo throws InvalidCastException when the member is a field.
            return ((PropertyInfo)memberExpression.Member).Name;
        }

        public static string GetPropertyName<T, TValue>(Expression<Func<T, TValue>> propertyExpression)
        {
            MemberExpression memberExpression = propertyExpression.Body is UnaryExpression unary
                ? (MemberExpression)unary.Operand
                : (MemberExpression)propertyExpression.Body;

            return ((PropertyInfo)memberExpression.Member).Name;
        }

        public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, object>> propertyExpression)
        {
            string propertyName = GetPropertyName(propertyExpression);

            return new PropertyChangedEventArgs(propertyName);
        }

        public static PropertyChangedEventArgs CreateArgs<T, TValue>(Expression<Func<T, TValue>> propertyExpression)
        {
            string propertyName = GetPropertyName(propertyExpression);

            return new PropertyChangedEventArgs(propertyName);
        }

        public static string GetMethodInfo<T>(Expression<Func<T, Action>> expression)
        {
            // Only a body that is a direct member access, such as a property or field of type
            // Action, yields a name; any other body throws ArgumentException.
            var body = expression.Body as MemberExpression;
            if (body != null)
            {
                return body.Member.Name;
            }

            throw new ArgumentException("Expression is not a member access", "expression");
        }
    }
}
