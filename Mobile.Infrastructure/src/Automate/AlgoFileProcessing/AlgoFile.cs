using Mobile.Domain.Automate;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing;

/// <summary>
/// A parsed algo file: name, metadata JSON, content hash sum, type, raw bytes and a user-key
/// protection flag.
/// </summary>
public record AlgoFile(
    string NameWithoutExtension,
    string MetadataJson,
    string DataWithoutMetadataHashSum,
    AlgoType Type,
    byte[] Data,
    bool ProtectedForUser);
