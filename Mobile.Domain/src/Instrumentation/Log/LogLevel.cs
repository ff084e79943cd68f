/*
 * Fixed set of log severities held as five shared instances. Each carries an ordinal that orders
 * it and that converts to and from LogLevelEnum. The private constructor keeps these fields the
 * only instances, so two levels are equal exactly when they are the same reference.
 */
using System;

namespace Mobile.Domain.Instrumentation.Log
{
    /// <summary>
    /// Severity of a log event, ordered Trace &lt; Debug &lt; Info &lt; Warn &lt; Error.
    /// </summary>
    public sealed class LogLevel : IComparable<LogLevel>
    {
        /// <summary>
        /// Ordinals 0 to 4 set the order used by CompareTo and by the cast in EnumValue.
        /// </summary>
        public static readonly LogLevel Trace = new LogLevel(0, "Trace");
        public static readonly LogLevel Debug = new LogLevel(1, "Debug");
        public static readonly LogLevel Info = new LogLevel(2, "Info");
        public static readonly LogLevel Warn = new LogLevel(3, "Warn");
        public static readonly LogLevel Error = new LogLevel(4, "Error");

        private LogLevel(int ordinal, string name)
        {
            Ordinal = ordinal;
            Name = name;
        }

        public int Ordinal { get; }

        public string Name { get; }

        /// <summary>The ordinals match LogLevelEnum's values.</summary>
        public LogLevelEnum EnumValue => (LogLevelEnum)Ordinal;

        /// <summary>
        /// Maps each enum value back to its shared instance. Any other value, such as an undefined
        /// integer cast to the enum, throws ArgumentOutOfRangeException.
        /// </summary>
        public static LogLevel For(LogLevelEnum value) =>
            value switch
            {
                LogLevelEnum.Trace => Trace,
                LogLevelEnum.Debug => Debug,
                LogLevelEnum.Info => Info,
                LogLevelEnum.Warn => Warn,
                LogLevelEnum.Error => Error,
                _ => throw new ArgumentOutOfRangeException(nameof(value))
            };

        /// <summary>
        /// A null other counts as ordinal -1, so every level ranks above null:
        /// Trace.CompareTo(null) compares 0 with -1 and returns 1.
        /// </summary>
        public int CompareTo(LogLevel other) => Ordinal.CompareTo(other?.Ordinal ?? -1);

        /// <summary>
        /// These operators call CompareTo on the left operand, so a null left side throws
        /// NullReferenceException while a null right side ranks below every level.
        /// </summary>
        public static bool operator <(LogLevel left, LogLevel right) => left.CompareTo(right) < 0;

        public static bool operator >(LogLevel left, LogLevel right) => left.CompareTo(right) > 0;

        public static bool operator <=(LogLevel left, LogLevel right) => left.CompareTo(right) <= 0;

        public static bool operator >=(LogLevel left, LogLevel right) => left.CompareTo(right) >= 0;

        public override string ToString() => Name;
    }
}
