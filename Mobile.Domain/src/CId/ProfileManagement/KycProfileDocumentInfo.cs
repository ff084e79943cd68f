/*
 * Describes one uploaded KYC document: a fixed id plus a name, type, validity flag and UTC upload
 * time that UpdateFrom can refresh.
 */
using System;
using Mobile.Domain.ProfileManagement;

namespace Mobile.Domain.CId.ProfileManagement
{
    public class KycProfileDocumentInfo : IKycProfileDocumentInfo
    {
        public KycProfileDocumentInfo(long id, string name, DocumentType type, bool isValid, DateTime utcUploadDateTime)
        {
            Id = id;
            Name = name;
            Type = type;
            IsValid = isValid;
            UtcUploadDateTime = utcUploadDateTime;
        }

        public long Id { get; }

        public string Name { get; private set; }

        public DocumentType Type { get; private set; }

        public bool IsValid { get; private set; }

        public DateTime UtcUploadDateTime { get; private set; }

        /// <summary>
        /// Copies every field except Id, which is read-only after construction. No event signals
        /// the change, so holders must re-read the values themselves.
        /// </summary>
        public void UpdateFrom(IKycProfileDocumentInfo other)
        {
            Name = other.Name;
            Type = other.Type;
            IsValid = other.IsValid;
            UtcUploadDateTime = other.UtcUploadDateTime;
        }
    }
}
