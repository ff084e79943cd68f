using System;
using System.Linq;
using System.Reflection;
using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    /// <summary>
    /// The questionnaire enums of the server number their answers from 1 in the order of the
    /// domain enum's values; 0, or a number past the last answer, means no answer.
    /// </summary>
    public static class ProtoEnumTranslation
    {
        public static TDomain? ToDomain<TProto, TDomain>(TProto proto)
            where TProto : struct, Enum where TDomain : struct, Enum
        {
            var values = DomainValues<TDomain>();
            var number = Convert.ToInt32(proto);
            return number >= 1 && number <= values.Length ? values[number - 1] : (TDomain?)null;
        }

        public static TProto ToProto<TProto, TDomain>(TDomain? value)
            where TProto : struct, Enum where TDomain : struct, Enum
        {
            var number = value == null ? 0 : Array.IndexOf(DomainValues<TDomain>(), value.Value) + 1;
            return (TProto)Enum.ToObject(typeof(TProto), number);
        }

        /// <summary>
        /// The wrapper's predefined answer holding the value, or its NotSpecified answer when the
        /// value is null or not predefined.
        /// </summary>
        public static TWrapper FindAnswer<TWrapper, TDomain>(TDomain? value)
            where TWrapper : class, IQuestionnaireEnum<TDomain?> where TDomain : struct
        {
            var answers = typeof(TWrapper)
                .GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => field.FieldType == typeof(TWrapper))
                .Select(field => (TWrapper)field.GetValue(null))
                .ToArray();
            return answers.FirstOrDefault(answer => !answer.IsBlank && value != null && Nullable.Equals(answer.Value, value))
                   ?? answers.First(answer => answer.IsBlank);
        }

        private static TDomain[] DomainValues<TDomain>() where TDomain : struct, Enum
        {
            return Enum.GetValues(typeof(TDomain)).Cast<TDomain>().Distinct().OrderBy(v => Convert.ToInt64(v)).ToArray();
        }
    }
}
