/*
 * Turns a log event into one line of text, 'ms|date time|level|TID:id:thread|logger|message',
 * followed by '|' and the exception's ToString() when there is one. Numbers and dates are written
 * digit by digit into one reused StringBuilder, so one instance must not render on two threads at
 * once; LogService calls it only under its lock. Render clears the builder, appends each field in
 * order through the private helpers, and copies the result into a RenderedLogEvent.
 */
using System;
using System.Linq;
using System.Text;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class NotThreadSafeLogEventRenderer : INotThreadSafeLogEventRenderer
    {
        private const int MaxInitialRenderBufferLength = 16384;
        private const int MaxInnerExceptionLevel = 10;
        private const string Separator = "|";
        /// <summary>
        /// Shared across calls, so its contents are valid only until the next Render.
        /// </summary>
        private readonly StringBuilder _stringBuilder = new StringBuilder(MaxInitialRenderBufferLength);

        private readonly string _innerExceptionSeparator = Environment.NewLine;

        private static readonly char[] _charToInt = new[] {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'
        };

        public RenderedLogEvent Render(ILogEvent logEvent)
        {
            _stringBuilder.Clear();

            // After an unusually long event the builder has grown. Its capacity is cut back to
            // 16384 so that memory is not held for later, shorter events.
            if (_stringBuilder.Capacity > MaxInitialRenderBufferLength)
            {
                _stringBuilder.Capacity = MaxInitialRenderBufferLength;
            }

            Append(_stringBuilder, logEvent);
            // ToString copies the text, so the returned event does not depend on the reused
            // builder.
            return new RenderedLogEvent(_stringBuilder.ToString(), logEvent);
        }

        private void Append(StringBuilder builder, ILogEvent logEvent)
        {
            AppendTimeFromStart(builder, logEvent);
            builder.Append(Separator);
            AppendDate(builder, logEvent.Timestamp);
            builder.Append(Separator);
            AppendLogLevel(builder, logEvent);
            
            builder.Append(Separator);
            builder.Append("TID:");
            AppendInvariant(builder, logEvent.ThreadId);
            builder.Append(":");
            AppendThreadName(builder, logEvent);
            
            builder.Append(Separator);
            AppendLoggerName(builder, logEvent);
            
            builder.Append(Separator);
            AppendMessage(builder, logEvent);
          
            // The message may be empty, and the exception, if present, brings its own separator.
            AppendExceptionWithSeparator(builder, logEvent);
        }

        private void AppendTimeFromStart(StringBuilder builder, ILogEvent logEvent)
        {
            // For example, 1523 milliseconds from start renders as '1523ms'.
            AppendInvariant(builder, logEvent.MillisecondsFromStart);
            builder.Append("ms");
        }

        private void AppendThreadName(StringBuilder builder, ILogEvent logEvent)
        {         
           builder.Append(logEvent.ThreadName);
        }

        private void AppendInvariant(StringBuilder builder, int value)
        {
            // Negative values get a '-' and then their magnitude. int.MinValue cannot be negated
            // within int, so its magnitude 2147483648 is built in uint as int.MaxValue plus one.
            if (value < 0)
            {
                builder.Append('-');
                uint uintValue;
                if (value == int.MinValue)
                {
                    uintValue = unchecked((uint)int.MaxValue) + 1;
                }
                else
                {
                    uintValue = unchecked((uint)(-value));
                }

                AppendULong(builder, uintValue);
            }
            else
            {
                AppendULong(builder, unchecked((ulong)value));
            }
        }

        private void AppendInvariant(StringBuilder builder, long value)
        {
            if (value < 0)
            {
                builder.Append('-');
                ulong ulongValue;
                // Uses the same scheme as the int overload: the magnitude of long.MinValue is
                // long.MaxValue plus one, which fits in ulong.
                if (value == long.MinValue)
                {
                    ulongValue = unchecked((ulong)long.MaxValue) + 1;
                }
                else
                {
                    ulongValue = unchecked((ulong)(-value));
                }

                AppendULong(builder, ulongValue);
            }
            else
            {
                AppendULong(builder, unchecked((ulong)value));
            }
        }

        private static void AppendULong(StringBuilder builder, ulong value)
        {
            if (value == 0)
            {
                builder.Append('0');
            }
            else
            {
                // First counts the digits, then appends that many '0' placeholders and overwrites
                // them from the right. For example, 305 has length 3, so '000' is appended and the
                // positions are filled with 5, 0 and 3 moving left, giving '305'.
                int length = 0;
                ulong _value = value;
                do
                {
                    _value /= 10;
                    length++;
                }
                while (_value > 0);

                builder.Append('0', length);
                int index = builder.Length;
                while (length > 0)
                {
                    index--;
                    builder[index] = _charToInt[value % 10];
                    value /= 10;
                    length--;
                }
            }
        }

        private static void AppendLogLevel(StringBuilder builder, ILogEvent logEvent)
        {
            builder.Append(logEvent.Level.Name);
        }

        private static void AppendLoggerName(StringBuilder builder, ILogEvent logEvent)
        {
            builder.Append(logEvent.LoggerName);
        }

        private static void AppendMessage(StringBuilder builder, ILogEvent logEvent)
        {
            // A null or empty message adds nothing, so the line ends with the '|' after the logger
            // name.
            if (string.IsNullOrEmpty(logEvent.Message))
            {
                return;
            }

            builder.Append(logEvent.Message);
        }

        private void AppendExceptionWithSeparator(StringBuilder builder, ILogEvent logEvent)
        {
            Exception exception = logEvent.Exception;
            if (exception == null)
            {
                return;
            }

            // exception.ToString() includes the type, message, stack trace and inner exceptions.
            // The separator is added only when an exception exists.
            builder.Append(Separator);
            builder.Append(exception.ToString());
        }

        private void AppendInnerException(StringBuilder builder, Exception currentException)
        {
            builder.Append(_innerExceptionSeparator);
            AppendToString(builder, currentException);
        }

        private void AppendToString(StringBuilder sb, Exception ex)
        {
            sb.Append(ex);
        }

        private void AppendDate(StringBuilder builder, DateTime logEventTimestamp)
        {
            // Produces the fixed-width form 'yyyy-MM-dd HH:mm:ss.ffff' from the timestamp's own
            // fields, with no time zone conversion.
            Append4DigitsZeroPadded(builder, logEventTimestamp.Year);
            builder.Append('-');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Month);
            builder.Append('-');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Day);
            builder.Append(' ');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Hour);
            builder.Append(':');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Minute);
            builder.Append(':');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Second);
            builder.Append('.');
            // The ticks within a second range from 0 to 9,999,999. Dividing by 1000 gives four
            // digits of ten-thousandths of a second; for example, 1,234,567 ticks becomes 1234.
            Append4DigitsZeroPadded(builder, (int)(logEventTimestamp.Ticks % TimeSpan.TicksPerSecond) / 1000);
        }

        /// <summary>
        /// Expects a value from 0 to 99; for example, 7 becomes '07'.
        /// </summary>
        private static void Append2DigitsZeroPadded(StringBuilder builder, int number)
        {
            builder.Append((char)(number / 10 + '0'));
            builder.Append((char)(number % 10 + '0'));
        }

        /// <summary>
        /// Always writes exactly four digits and keeps only the last four of larger numbers; for
        /// example, 42 becomes '0042'.
        /// </summary>
        private static void Append4DigitsZeroPadded(StringBuilder builder, int number)
        {
            builder.Append((char)((number / 1000) % 10 + '0'));
            builder.Append((char)((number / 100) % 10 + '0'));
            builder.Append((char)((number / 10) % 10 + '0'));
            builder.Append((char)((number / 1) % 10 + '0'));
        }
    }
}
