/*
 * Turns member-access lambdas into a dotted member path and a compiled setter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Core.Mapper.Configuration
{
    internal static class MemberExpressions
    {
        /// <summary>
        /// The member path below the lambda's parameter: "Color" for m => m.Color,
        /// "TopLeftPointMemento.Price" for m => m.TopLeftPointMemento.Price.
        /// </summary>
        internal static string GetName(LambdaExpression expression)
        {
            var names = new List<string>();
            var body = expression.Body;
            // The loop walks from the outermost member inward and inserts each name at the front:
            // m => m.A.B yields B, then A, giving "A.B".
            while (body is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                body = member.Expression;
            }
            // This rejects m => m, method calls or casts in the chain, and static members, whose
            // chain ends in null rather than the parameter.
            if (names.Count == 0 || !(body is ParameterExpression))
            {
                throw new ArgumentException("Expression must be a member access on its parameter: " + expression, nameof(expression));
            }
            return string.Join(".", names);
        }

        internal static Action<T, TProp> CreateSetter<T, TProp>(Expression<Func<T, TProp>> expression)
        {
            // Called only for validation; the name itself is discarded.
            GetName(expression);
            var value = Expression.Parameter(typeof(TProp), "value");
            // Builds (m, value) => m.A.B = value on the lambda's own parameter. A read-only member
            // throws here, and a null intermediate object throws when the setter runs.
            var assign = Expression.Assign(expression.Body, value);
            return Expression.Lambda<Action<T, TProp>>(assign, expression.Parameters[0], value).Compile();
        }
    }
}
