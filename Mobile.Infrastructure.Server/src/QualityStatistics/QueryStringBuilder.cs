/*
 * Builds a URL query string by appending "name=value&" pairs, and ToString drops the trailing
 * ampersands. Every Add method returns the same builder, so calls can be chained.
 */
using System;
using System.Text;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.QualityStatistics
{
    public class QueryStringBuilder
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(QueryStringBuilder));
        private readonly StringBuilder _stringBuilder = new StringBuilder();

        /// <summary>With ignoreIfEmpty, a null or empty value adds nothing.</summary>
        public QueryStringBuilder Add(string name, string value, bool needToEscape = true, bool ignoreIfEmpty = false)
        {
            if (ignoreIfEmpty && string.IsNullOrEmpty(value))
            {
                return this;
            }

            try
            {
                // Only this overload escapes values, and names are never escaped. For example, the
                // value "x y" is written as "x%20y".
                var encodedValue = needToEscape ? Uri.EscapeDataString(value) : value;
                _stringBuilder.AppendFormat("{0}={1}&", name, encodedValue);
                return this;
            }
            catch (Exception ex)
            {
                // On failure, such as a null value reaching EscapeDataString, nothing is appended
                // and the builder is still returned.
                _logger.Info("Variable: " + name + " - " + value);
                _logger.Error(ex, "Cannot build query string");
                return this;
            }
        }

        public QueryStringBuilder Add(string name, long value)
        {
            _stringBuilder.Append($"{name}={value}&");
            return this;
        }

        /// <summary>
        /// A null value adds nothing; otherwise the value is written with its default string
        /// conversion.
        /// </summary>
        public QueryStringBuilder TryAdd<T>(string name, T? value)
            where T : struct
        {
            if (!value.HasValue)
            {
                return this;
            }

            _stringBuilder.Append($"{name}={value.Value}&");
            return this;
        }

        public QueryStringBuilder AddQuery(string queryString)
        {
            _stringBuilder.Append(queryString);
            return this;
        }

        public override string ToString()
        {
            // TrimEnd removes every trailing ampersand, including any at the end of text passed to
            // AddQuery, so "a=1&b=2&" becomes "a=1&b=2".
            return _stringBuilder.ToString().TrimEnd('&');
        }
    }
}
