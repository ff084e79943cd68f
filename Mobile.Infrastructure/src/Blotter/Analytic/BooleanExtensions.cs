/*
 * Turns a nullable bool into an analytics label: null gives "partly", true gives "all", and false
 * gives "false".
 */
namespace Mobile.Infrastructure.Blotter.Analytic
{
    public static class BooleanExtensions
    {
        public static string ToIndeterminateBooleanAnalyticString(this bool? value)
        {
            return value switch
            {
                null => "partly",
                true => "all",
                false => "false"
            };
        }
    }
}
