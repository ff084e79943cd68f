/*
 * Converts document bytes to base64 text and back; decoding reports failure on null or invalid
 * input instead of throwing.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>Document content travels as base64 text.</summary>
    [Export(InstanceKind.SingleInstance, typeof(IDocumentContentTranslator))]
    public sealed class DocumentContentTranslator : IDocumentContentTranslator
    {
        public string ToProto(byte[] content)
        {
            return Convert.ToBase64String(content);
        }

        public bool TryTranslateToDomain(string base64String, out byte[] bytesContent)
        {
            bytesContent = null;
            if (base64String == null)
                return false;

            // Base64 decodes to at most three bytes per four characters, and the extra 3 covers
            // lengths not divisible by four. For example, 10 characters give 30 / 4 = 7, plus 3,
            // for a 10-byte buffer.
            var buffer = new byte[base64String.Length * 3 / 4 + 3];
            if (!Convert.TryFromBase64String(base64String, buffer, out var written))
                return false;

            // Only the bytes actually written are kept, dropping the buffer's unused tail.
            bytesContent = new byte[written];
            Array.Copy(buffer, bytesContent, written);
            return true;
        }
    }
}
