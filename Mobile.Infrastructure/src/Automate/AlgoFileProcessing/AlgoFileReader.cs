/*
 * Validates and parses algo files laid out as a 4-byte ASCII identifier, a 1-byte version, a
 * 4-byte big-endian metadata length, GZip-compressed JSON metadata of that length, and then the
 * content. CheckIfAlgoFile is a non-throwing probe of the identifier. Read parses the header,
 * decompresses the metadata and checks its target framework and type, then asks the hash sum
 * calculator to decrypt and hash the remaining content. Every failing step throws one of the three
 * exception types declared below.
 */
using System;
using System.Buffers.Binary;
using System.Linq;
using System.Text;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Automate;
using Mobile.Domain.Services.Files;
using Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation;
using Newtonsoft.Json.Linq;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing;

[Export(InstanceKind.Singleton, typeof(IAlgoFileReader))]
public class AlgoFileReader : IAlgoFileReader
{
    private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlgoFileReader));
    private readonly IAlgoFileHashSumCalculator _algoFileHashSumCalculator;
    private readonly IGZipService _gZipService;

    private const int AlgoFileIdentifierLength = 4;
    private const int AlgoFileVersionLength = 1;
    /// <summary>
    /// The offsets chain from the lengths: version at byte 4, metadata length at byte 5, metadata
    /// at byte 9.
    /// </summary>
    private const int AlgoFileVersionOffset = AlgoFileIdentifierLength;
    private const int AlgoFileMetadataLengthLength = 4;
    private const int AlgoFileMetadataLengthOffset = AlgoFileVersionOffset + AlgoFileVersionLength;
    private const int AlgoFileMetadataOffset = AlgoFileMetadataLengthOffset + AlgoFileMetadataLengthLength;

    public AlgoFileReader(IGZipService gZipService, IAlgoFileHashSumCalculator algoFileHashSumCalculator)
    {
        _gZipService = gZipService;
        _algoFileHashSumCalculator = algoFileHashSumCalculator;
    }

    public bool CheckIfAlgoFile(IFile algoFile)
    {
        // Fewer than 9 bytes cannot hold the header.
        if (algoFile.Data.Length < AlgoFileMetadataOffset)
        {
            _logger.Info("Algo file is too short.");
            return false;
        }

        var fileIdentifier = Encoding.ASCII.GetString(algoFile.Data, 0, AlgoFileIdentifierLength);

        // Only the identifier is checked here. Version and metadata length are verified later by
        // ParseFileHeader, so true does not guarantee that Read succeeds.
        if (fileIdentifier == @"algo")
        {
            return true;
        }

        _logger.Info("Algo file identifier is not 'algo'.");
        return false;
    }

    public AlgoFile Read(IFile algoFile)
    {
        // Replace removes every occurrence of ".algo", not just a trailing one; for example
        // "a.algo.b.algo" becomes "a.b".
        var nameWithoutExtension = algoFile.Name.Replace(".algo", "");

        var metadataLength = ParseFileHeader(algoFile);
        // If the declared length runs past the end of the data, AsSpan throws
        // ArgumentOutOfRangeException rather than an AlgoFileReaderException.
        var metadataCompressedBytes = algoFile.Data.AsSpan(AlgoFileMetadataOffset, metadataLength).ToArray();
        
        var (metadataJson, type) = ParseMetadata(metadataCompressedBytes);

        // Content starts right after the metadata and runs to the end; for example, 100 bytes of
        // metadata put the content at offset 109.
        var contentOffset = AlgoFileMetadataOffset + metadataLength;
        var contentData = algoFile.Data[contentOffset..];

        // The calculator reports which key decrypted the content. Only a user-key decryption marks
        // the file as protected for the user.
        if (!_algoFileHashSumCalculator.TryCalculateHashSum(contentData, out var contentHashSum, out var encryptedWith))
        {
            throw new AlgoFileHashSumException("Failed to calculate hash sum.");
        }

        // The whole file, including header and metadata, is kept as Data, not just the content.
        var data = algoFile.Data;
        return new AlgoFile(nameWithoutExtension, metadataJson, contentHashSum, type, data, encryptedWith == EncryptedWith.UserKey);
    }

    private int ParseFileHeader(IFile algoFile)
    {
        if (algoFile.Data.Length < AlgoFileMetadataOffset)
        {
            throw new AlgoFileReaderException("Algo file is too short.");
        }

        var fileIdentifier = Encoding.ASCII.GetString(algoFile.Data, 0, AlgoFileIdentifierLength);

        if (fileIdentifier != "algo")
        {
            throw new AlgoFileReaderException("Algo file identifier is not 'algo'.");
        }

        var version = algoFile.Data[AlgoFileVersionOffset];

        if (version != 2)
        {
            throw new AlgoFileReaderException($"The version of the algo file is {version}. Only version 2 is supported.");
        }

        // Bytes 5 to 8 are read big-endian; for example, 00 00 01 2C gives 300.
        var metadataLength = BinaryPrimitives.ReadInt32BigEndian(algoFile.Data.AsSpan(AlgoFileMetadataLengthOffset, AlgoFileMetadataLengthLength));

        // Zero is rejected, and so is any length with the high bit set, which reads as negative.
        if (metadataLength < 1)
        {
            throw new AlgoFileReaderException($"The length of the metadata is {metadataLength}. It must be at least 1.");
        }

        return metadataLength;
    }

    private (string metadataJson, AlgoType algoType) ParseMetadata(byte[] metadataCompressedBytes)
    {
        if (!_gZipService.TryDecompress(metadataCompressedBytes, out var decompressedBytes))
        {
            throw new AlgoFileReaderException("Failed to decompress metadata.");
        }

        // Decoded as ASCII, so any non-ASCII byte in the JSON becomes '?'.
        var metadataJson = Encoding.ASCII.GetString(decompressedBytes);

        JObject parsedObject;
        try
        {
            parsedObject = JObject.Parse(metadataJson);
        }
        catch (Newtonsoft.Json.JsonReaderException e)
        {
            throw new AlgoFileReaderException("Failed to parse metadata as JSON, reason: " + e.Message);
        }

        // The null-conditional yields null for a missing key. Missing and empty are both treated
        // as unspecified.
        var targetFramework = parsedObject["TargetFramework"]?.Value<string>();

        if (string.IsNullOrEmpty(targetFramework))
        {
            throw new AlgoFileReaderException("Target framework is not specified.");
        }

        // A separate exception type with a localized message keeps this case apart from malformed
        // files.
        if (targetFramework == "net40")
        {
            throw new UnsupportedAlgoFileException(Mobile.LocalizedStrings.MobileStrings.DotNetFourFilesCannotBeUploadedtoCloud);
        }

        var flags = parsedObject["Flags"]?.Value<string>();

        if (string.IsNullOrEmpty(flags))
        {
            throw new AlgoFileReaderException("Algorithm type is not specified.");
        }

        var type = ParseAlgoType(flags);

        return (metadataJson, type);
    }

    private static AlgoType ParseAlgoType(string type)
    {
        // Flags is matched by case-sensitive substring in this fixed order, so a value containing
        // both "Robot" and "Indicator" yields Robot.
        if (type.Contains("Robot"))
        {
            return AlgoType.Robot;
        }

        if (type.Contains("Indicator"))
        {
            return AlgoType.Indicator;
        }

        if (type.Contains("Plugin"))
        {
            return AlgoType.Plugin;
        }

        throw new AlgoFileReaderException("Invalid algo type");
    }
}

/// <summary>
/// Thrown for a malformed header, metadata or algo type.
/// </summary>
public class AlgoFileReaderException : Exception
{
    public AlgoFileReaderException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// Thrown only for metadata targeting net40.
/// </summary>
public class UnsupportedAlgoFileException : Exception
{
    public UnsupportedAlgoFileException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// Thrown by Read when no key decrypts and hashes the content.
/// </summary>
public class AlgoFileHashSumException : Exception
{
    public AlgoFileHashSumException(string message)
        : base(message)
    {
    }
}
