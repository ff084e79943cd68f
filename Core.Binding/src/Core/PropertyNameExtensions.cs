/*
 * Extracts a member name from a lambda, for use in property-change notifications.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.Exceptions;

namespace Core.Binding.Core
{
    public static class PropertyNameExtensions
    {
        /// <summary>
        /// The name of the member that the expression reads, e.g. "Title" for () => Title.
        /// </summary>
        public static string GetPropertyNameFromExpression<T>(this object target, Expression<Func<T>> expression)
        {
            var body = expression.Body;
            // Conversion nodes are peeled off: () => (object)Count is Convert(Count), and the loop
            // reaches Count. A field access also yields its name, and a method call throws.
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new BindingCoreException("Expression must read a property: " + expression);
        }
    }
}
