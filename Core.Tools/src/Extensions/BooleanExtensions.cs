/*
 * Turns a condition into a nullable value: the value when true, null when false.
 */
namespace Core.Tools.Extensions
{
    public static class BooleanExtensions
    {
        public static T? ThenNullable<T>(this bool condition, T value)
            where T: struct
        {
            return condition ? (T?) value : null;
        }
    }
}
