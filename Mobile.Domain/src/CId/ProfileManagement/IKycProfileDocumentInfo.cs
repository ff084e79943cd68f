/*
 * Describes one uploaded document: its name, document type, a validity flag and its upload time in
 * UTC, with an id from IDomainObjectWithId.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.ProfileManagement;
using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public interface IKycProfileDocumentInfo : IDomainObjectWithId
    {
        string Name { get; }
        DocumentType Type { get; }
        bool IsValid { get; }
        DateTime UtcUploadDateTime { get; }
    }
}
