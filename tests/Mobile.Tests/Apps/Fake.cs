using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mobile.Tests.Apps
{
    /// <summary>
    /// An interface stand-in that answers the given members (property getters by property name,
    /// methods by method name) and the default of the return type for the rest.
    /// </summary>
    public class Fake : DispatchProxy
    {
        private Dictionary<string, Func<object[], object>> _answers;

        public static T Of<T>(params (string Member, object Value)[] answers) where T : class
        {
            var fake = DispatchProxy.Create<T, Fake>();
            var proxy = (Fake)(object)fake;
            proxy._answers = new Dictionary<string, Func<object[], object>>();
            foreach (var (member, value) in answers)
            {
                proxy._answers[member] = value as Func<object[], object> ?? (_ => value);
            }

            return fake;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var name = targetMethod.Name.StartsWith("get_") ? targetMethod.Name.Substring(4) : targetMethod.Name;
            if (_answers.TryGetValue(name, out var answer))
            {
                return answer(args);
            }

            var returnType = targetMethod.ReturnType;
            return returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
        }
    }
}
