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

        public string Name { get; }

        public DocumentType Type { get; }

        public bool IsValid { get; }

        public DateTime UtcUploadDateTime { get; }
    }
}
