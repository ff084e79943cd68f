/*
 * Computes the MD5 hash of decrypted algo content and reports which key worked.
 * TryCalculateHashSum first tries the built-in default key. It then falls back to the first 32
 * characters of the user key from IAesKeyProvider, converted to UTF-8 bytes. Each attempt decrypts
 * with IAlgoFileDecrypter and hashes with IMd5HashSumService. A CryptographicException from either
 * attempt is logged and counted as that key failing.
 */
using System.Security.Cryptography;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.HashSum;
using Core.Tools.Utf8ToBytes;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation;

[Export(InstanceKind.Singleton, typeof(IAlgoFileHashSumCalculator))]
public class AlgoFileHashSumCalculator : IAlgoFileHashSumCalculator
{
    /// <summary>
    /// The key length in bytes; 32 bytes selects AES-256.
    /// </summary>
    public const int AesKeyLength = 32;
    private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlgoFileHashSumCalculator));
    private readonly IAlgoFileDecrypter _algoFileDecrypter;
    private readonly IMd5HashSumService _md5HashSumService;
    private readonly IAesKeyProvider _aesKeyProvider;
    private readonly IUtf8ToBytesService _utf8ToBytesService;
    private readonly byte[] _defaultKey = new byte[AesKeyLength];

    public AlgoFileHashSumCalculator(IAlgoFileDecrypter algoFileDecrypter, IMd5HashSumService md5HashSumService, IAesKeyProvider aesKeyProvider, IUtf8ToBytesService utf8ToBytesService)
    {
        _algoFileDecrypter = algoFileDecrypter;
        _md5HashSumService = md5HashSumService;
        _aesKeyProvider = aesKeyProvider;
        _utf8ToBytesService = utf8ToBytesService;
    }

    public bool TryCalculateHashSum(byte[] contentData, out string hashSum, out EncryptedWith encryptedWith)
    {
        hashSum = string.Empty;
        // The outputs start empty and undefined, so every false return leaves them in this state.
        encryptedWith = EncryptedWith.FailedToDefine;

        if (contentData.IsEmpty())
        {
            _logger.Info("Failed to decrypt algo file with default key. The content data is empty");
            return false;
        }

        try
        {
            hashSum = CalculateContentHashSumWithKey(contentData, _defaultKey);
        }
        catch (CryptographicException exception)
        {
            _logger.Info("Failed to decrypt algo file with default key. Reason: " + exception.Message);
        }

        // An empty hash counts as failure as well as an exception does.
        if (hashSum.HasChars())
        {
            _logger.Info("Successfully decrypted algo file with default key");
            encryptedWith = EncryptedWith.DefaultKey;
            return true;
        }

        if (_aesKeyProvider.Key.IsNullOrEmpty())
        {
            _logger.Info("Failed to decrypt algo file with user key. Reason: user key is null or empty");
            return false;
        }

        var userKey = _aesKeyProvider.Key;

        // Keys shorter than 32 characters are rejected, and longer ones are cut; a 44-character
        // key uses characters 0 to 31.
        if (userKey.Length < AesKeyLength)
        {
            _logger.Info("Failed to decrypt algo file with user key. Reason: user key is too short");
            return false;
        }

        try
        {
            hashSum = CalculateContentHashSumWithKey(contentData, _utf8ToBytesService.GetBytes(userKey[..AesKeyLength]));
        }
        catch (CryptographicException exception)
        {
            _logger.Info("Failed to decrypt algo file with user key. Reason: " + exception.Message);
        }

        // Only a non-empty hash from the user key sets UserKey, which Read turns into
        // ProtectedForUser.
        if (!hashSum.HasChars())
        {
            return false;
        }
        
        _logger.Info("Successfully decrypted algo file with user key");
        encryptedWith = EncryptedWith.UserKey;
        return true;

    }

    private string CalculateContentHashSumWithKey(byte[] contentData, byte[] key)
    {
        var decryptedContentData = _algoFileDecrypter.Decrypt(contentData, key);
        return _md5HashSumService.ComputeHash(decryptedContentData);
    }
}
