/*
 * Builds a one-line text log of a protobuf object as "name=value;" pairs appended to a shared
 * StringBuilder; Build adds the closing brace. Nested loggable objects are written through a
 * builder from CreateLoggerFor, so subclasses decide how nested objects are laid out. A list is
 * written in full when it has at most two items, when AlwaysLogFull is set, or when test tools and
 * full logging are both on; otherwise only its first and last items are written. Secure values are
 * masked unless development features are shown, and strings can be shortened around the middle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Protobuf.Common;
using Core.Tools.Application.Configuration;
using Core.Tools.Time;
using Mobile.Connection.Extensions;

namespace Mobile.Connection.Implementation.Log
{
    public abstract class ProtoLogBuilderBase : IProtoLogBuilder
    {
        /// <summary>
        /// Every method appends to this one builder and returns this, so the order of calls is the
        /// order of output. Build returns this same builder, and each call to Build adds another
        /// brace.
        /// </summary>
        private readonly StringBuilder _builder;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IVerboseLoggingProvider _verboseLoggingProvider;
        
        protected ProtoLogBuilderBase(IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider)
        {
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _verboseLoggingProvider = verboseLoggingProvider;
            _builder = new StringBuilder();
        }

        public IProtoLogBuilder ListProperty<T>(IList<T> values, string name, ListPropertyOptions options = ListPropertyOptions.None)
        {
            var logOnlyWhenTestToolsEnabled = options.HasBitFlag(ListPropertyOptions.LogOnlyWhenTestToolsEnabled);

            // A null list is written as the text "null".
            if (values == null)
                return StringProperty("null", name);

            var realLength = values.Count;
            
            if (CanLogFull(options, realLength))
                return LogAll(values, name, realLength, logOnlyWhenTestToolsEnabled);
            else
                return LogFirstAndLast(values, name, realLength, logOnlyWhenTestToolsEnabled);
        }

        public IProtoLogBuilder Count<T>(IList<T> values, string name)
        {
            if (values == null)
                return StringProperty("null", name);

            var realLength = values.Count;

            // Example: a three-item list named items becomes "items (count)=3;".
            return Property(realLength, $"{name} (count)");
        }

        public IProtoLogBuilder Property<T>(T value, bool isSpecified, string name)
        {
            // An unspecified value is written as the literal {Unspecified} in place of the value.
            if (isSpecified)
                Property(value, name);
            else
                Property("{Unspecified}", name);

            return this;
        }

        public IProtoLogBuilder TimestampProperty(long timestamp, bool isSpecified, string name)
        {
            if (isSpecified)
                TimestampProperty(timestamp, name);
            else
                Property("{Unspecified}", name);

            return this;
        }

        public IProtoLogBuilder TimestampInMinutesProperty(long timestamp, bool isSpecified, string name)
        {
            if (isSpecified)
                TimestampInMinutesProperty(timestamp, name);
            else
                Property("{Unspecified}", name);

            return this;
        }
        
        public IProtoLogBuilder TimestampProperty(ulong timestamp, bool isSpecified, string name)
        {
            if (isSpecified)
                TimestampProperty(timestamp, name);
            else
                Property("{Unspecified}", name);

            return this;
        }
        
        public IProtoLogBuilder TimestampProperty(ulong timestamp, string name)
        {
            // A timestamp is written as the raw number followed by its date in parentheses.
            Property(string.Format("{0} ({1:yyyy-MM-dd'T'HH:mm:ss.fffK})", timestamp, UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long)timestamp)), name);

            return this;
        }

        public virtual IProtoLogBuilder TimestampProperty(long timestamp, string name)
        {
            Property(string.Format("{0} ({1:yyyy-MM-dd'T'HH:mm:ss.fffK})", timestamp, UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long)timestamp)), name);
            return this;
        }

        public virtual IProtoLogBuilder TimestampInMinutesProperty(long timestamp, string name)
        {
            // The same format as the millisecond variant, with the number read as minutes.
            Property(string.Format("{0} ({1:yyyy-MM-dd'T'HH:mm:ss.fffK})", timestamp, UnixTimeFormatHelper.GetDateTimeFromMinutes(timestamp)), name);
            return this;
        }

        public virtual IProtoLogBuilder Property<T>(T value, string name)
        {
            // Example: Property(5, "id") appends "id=5;".
            AppendString(name);
            AppendString("=");
            AppendValue(value);
            AppendString(";");

            return this;
        }

        public IProtoLogBuilder SecureProperty(string value, string name)
        {
            // The value is masked before it is formatted; the struct overloads mask the value's
            // ToString text.
            return Property(SanitizeValue(value), name);
        }

        public IProtoLogBuilder SecureProperty<T>(T value, string name) where T : struct
        {
            return Property(SanitizeValue(value.ToString()), name);
        }

        public IProtoLogBuilder SecureProperty<T>(T value, bool isSpecified, string name) where T : struct
        {
            // The mask is applied before isSpecified is checked, but an unspecified value is still
            // written as {Unspecified}.
            return Property(SanitizeValue(value.ToString()), isSpecified, name);
        }

        public IProtoLogBuilder SecureProperty(string value, bool isSpecified, string name)
        {
            return Property(SanitizeValue(value), isSpecified, name);
        }

        public virtual StringBuilder Build()
        {
            AppendString("}");

            return _builder;
        }

        public IProtoLogBuilder StringProperty(string value, string name)
        {
            // A null string counts as unspecified; an empty string later shows as {Empty String}.
            return Property(value, value != null, name);
        }

        public IProtoLogBuilder StringProperty(string value, string name, int maxLoggedLength)
        {
            // A null value here is written as "null", because no isSpecified flag is involved.
            return Property(GetSubstring(value, maxLoggedLength), name);
        }

        public IProtoLogBuilder StringProperty(string value, bool isSpecified, string name, int maxLoggedLength)
        {
            return Property(GetSubstring(value, maxLoggedLength), isSpecified, name);
        }

        private bool CanLogFull(ListPropertyOptions options, int count)
        {
            var alwaysLogFull = options.HasBitFlag(ListPropertyOptions.AlwaysLogFull);

            return (_showDevelopmentFeatures.ShowTestTools && _verboseLoggingProvider.IsFullLogEnabled) 
                   || alwaysLogFull
                   || count <= 2;
        }

        private IProtoLogBuilder LogAll<T>(IList<T> values, string name, int count, bool logOnlyIfTestToolsEnabled)
        {
            if (values == null)
                return StringProperty("null", name);

            return ListPropertyImpl(values, name, count, logOnlyIfTestToolsEnabled);
        }

        private IProtoLogBuilder LogFirstAndLast<T>(IList<T> values, string name, int count, bool logOnlyIfTestToolsEnabled)
        {
            if (values == null)
                return StringProperty("null", name);

            // Only the first item, a " ... " marker and the last item are written, but the header
            // still gives the true count. Example: five items a to e give "[5][a,  ... , e, ]".
            return ListPropertyImpl(new object[] { values.FirstOrDefault(), " ... ", values.LastOrDefault() }, name, count, logOnlyIfTestToolsEnabled);
        }

        private string SanitizeValue(string value)
        {
            if (!_showDevelopmentFeatures.ShowDevelopmentFeatures && !string.IsNullOrEmpty(value))
            {
                // Example: "abc" becomes "*** [TotalLength = 3]". Null and empty values pass
                // through unchanged.
                return $"*** [TotalLength = {value.Length}]";
            }

            return value;
        }

        private static string GetSubstring(string value, int maxLoggedLength)
        {
            // A limit of 0 means no shortening.
            if (string.IsNullOrEmpty(value) || maxLoggedLength == 0)
                return value;
            
            var valueLength = value.Length;
            if (valueLength <= maxLoggedLength)
                return value;

            if (maxLoggedLength == 1)
                return $"{value.Substring(0, maxLoggedLength)}... [TotalLength = {valueLength}]";
            
            // Example: limit 5 on a 10-character value gives subLength 2 and a head of 3
            // characters, so "abcdefghij" becomes "abc...ij [TotalLength = 10]". With limit 4,
            // head and tail are 2 characters each.
            var subLength = maxLoggedLength / 2;
            var isEvenInput = maxLoggedLength % 2 == 0;

            return value.Substring(0, subLength + (isEvenInput ? 0 : 1)) + "..." +
                   $"{value.Substring(valueLength - subLength, subLength)} [TotalLength = {valueLength}]";
        }

        private IProtoLogBuilder ListPropertyImpl<T>(IList<T> values, string name, int realLength, bool logOnlyIfTestToolsEnabled)
        {
            // When test tools are hidden, such a list is skipped entirely and not even its name is
            // written.
            if (logOnlyIfTestToolsEnabled && !_showDevelopmentFeatures.ShowTestTools)
            {
                return this;
            }

            var builder = new StringBuilder();
            // Every item, including the last, is followed by ", ".
            builder.AppendFormat("[{0}][", realLength);
            foreach (var value in values)
            {
                builder.Append(LogValue(value));
                builder.Append(", ");
            }
            builder.Append("]");
            
            // The inner builder is passed as the value and turned into text by LogValue through
            // ToString.
            return Property(builder, name);
        }
        
        protected void AppendString(object value)
        {
            _builder.Append(value);
        }

        protected void AppendValue(object value)
        {
            _builder.Append(LogValue(value));
        }

        private string LogValue(object value)
        {
            // Only an empty string becomes {Empty String}, so an empty value stays distinct from a
            // blank in the log.
            if (value is string stringValue && stringValue == "")
                return "{Empty String}";

            if (value == null)
                return "null";

            // A nested loggable object is written through a new builder, and that builder's Build
            // output is embedded inline.
            if (value is ILoggableProtoObject protoObject)
            {
                var protoItemLogBuilder = CreateLoggerFor(protoObject);
                protoObject.Log(protoItemLogBuilder);
                return protoItemLogBuilder.Build().ToString();
            }

            return value.ToString();
        }
        
        protected abstract IProtoLogBuilder CreateLoggerFor(ILoggableProtoObject protoObject);
    }
}
