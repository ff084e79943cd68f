/*
 * Builds a text description of failed deserialization: data length, kind, target type name, and
 * the first 200 bytes joined by commas.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.Domain.Application
{
    public static class CreateLogMessageService
    {
        public static string CreateDeserializeErrorMessage(byte[] data, object kind, Type targetType)
        {
            // With null data or a null targetType, the ?. chain skips the whole member access, so
            // that field is left empty rather than passed to ToStringOrNullValue; only kind is
            // passed to it directly.
            return "Deserialization failed: " +
                   "Length: " + data?.Length.ToStringOrNullValue() + " " +
                   "Kind: " + kind.ToStringOrNullValue() + " " +
                   "Target: " + targetType?.Name.ToStringOrNullValue() +
                   "\nData: " + data?.Take(200).JoinToString(",").ToStringOrNullValue() + "\n";
        }
    }
}
