/*
 * Declares the chainable calls that message Log methods make, such as Property and ListProperty.
 * Build ends the chain by returning a StringBuilder instead of the builder.
 */
using System.Collections.Generic;
using System.Text;

namespace Core.Protobuf.Common
{
    /// <summary>
    /// Collects the name=value pairs of a message for the log; every call returns the builder so
    /// calls chain.
    /// </summary>
    public interface IProtoLogBuilder
    {
        /// <summary>
        /// options takes ListPropertyOptions flags, which may be combined.
        /// </summary>
        IProtoLogBuilder ListProperty<T>(IList<T> values, string name, ListPropertyOptions options = ListPropertyOptions.None);
        IProtoLogBuilder Count<T>(IList<T> values, string name);
        IProtoLogBuilder Property<T>(T value, string name);
        /// <summary>
        /// Overloads with isSpecified take the caller's presence flag beside the value.
        /// </summary>
        IProtoLogBuilder Property<T>(T value, bool isSpecified, string name);
        IProtoLogBuilder TimestampProperty(long timestamp, string name);
        IProtoLogBuilder TimestampProperty(long timestamp, bool isSpecified, string name);
        IProtoLogBuilder TimestampProperty(ulong timestamp, string name);
        IProtoLogBuilder TimestampProperty(ulong timestamp, bool isSpecified, string name);
        /// <summary>
        /// Takes only long, unlike TimestampProperty, which also has ulong overloads.
        /// </summary>
        IProtoLogBuilder TimestampInMinutesProperty(long timestamp, string name);
        IProtoLogBuilder TimestampInMinutesProperty(long timestamp, bool isSpecified, string name);
        IProtoLogBuilder SecureProperty(string value, string name);
        IProtoLogBuilder SecureProperty(string value, bool isSpecified, string name);
        /// <summary>
        /// The struct constraint keeps these generic overloads apart from the string overloads
        /// above.
        /// </summary>
        IProtoLogBuilder SecureProperty<T>(T value, string name) where T : struct;
        IProtoLogBuilder SecureProperty<T>(T value, bool isSpecified, string name) where T : struct;
        IProtoLogBuilder StringProperty(string value, string name);
        IProtoLogBuilder StringProperty(string value, string name, int maxLoggedLength);
        IProtoLogBuilder StringProperty(string value, bool isSpecified, string name, int maxLoggedLength);
        StringBuilder Build();
    }
}
