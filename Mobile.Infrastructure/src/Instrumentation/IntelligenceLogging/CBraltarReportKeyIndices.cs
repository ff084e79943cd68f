/*
 * Maps each report key to the two-digit prefix that numbers it in the uploaded parameter names.
 * The exception set includes Exception ("04") and leaves out ContactEmail. The error set leaves
 * out "04" and adds ContactEmail ("12"). Whichever set is passed to the common parameters creator
 * decides which fields a report can contain.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal static class CBraltarReportKeyIndices
    {
        /// <summary>
        /// Public, mutable and shared: an entry added or removed here changes every later exception
        /// report.
        /// </summary>
        public static readonly Dictionary<string, string> ExceptionReportIndices = new Dictionary<string, string>
        {
            {CBraltarReportKeys.Subject, "01"},
            {CBraltarReportKeys.Description, "02"},
            {CBraltarReportKeys.Application, "03"},
            {CBraltarReportKeys.Exception, "04"},
            {CBraltarReportKeys.Windows, "05"},
            {CBraltarReportKeys.Environment, "06"},
            {CBraltarReportKeys.TimeZone, "07"},
            {CBraltarReportKeys.Memory, "08"},
            {CBraltarReportKeys.Log, "09"},
            {CBraltarReportKeys.ApplicationState, "10"},
            {CBraltarReportKeys.CompressedLog, "11"}
        };

        /// <summary>
        /// Number "04" is skipped, so error reports keep the same numbering as exception reports
        /// for the fields they share.
        /// </summary>
        public static readonly Dictionary<string, string> ErrorReportIndices = new Dictionary<string, string>
        {
            {CBraltarReportKeys.Subject, "01"},
            {CBraltarReportKeys.Description, "02"},
            {CBraltarReportKeys.Application, "03"},
            {CBraltarReportKeys.Windows, "05"},
            {CBraltarReportKeys.Environment, "06"},
            {CBraltarReportKeys.TimeZone, "07"},
            {CBraltarReportKeys.Memory, "08"},
            {CBraltarReportKeys.Log, "09"},
            {CBraltarReportKeys.ApplicationState, "10"},
            {CBraltarReportKeys.CompressedLog, "11"},
            {CBraltarReportKeys.ContactEmail, "12" }
        };

        /// <summary>
        /// Example: "Subject" with the exception indices gives "01. Subject". A key missing from
        /// indices makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static string AddIndexFrom(this string originalString, IDictionary<string, string> indices)
        {
            return indices[originalString] + ". " + originalString;
        }
    }
}
