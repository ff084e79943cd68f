/*
 * Decrypts content laid out as a 4-byte big-endian IV length, the IV, and then AES ciphertext. It
 * uses the given key with the Aes defaults, CBC mode with PKCS7 padding, and returns the plaintext
 * bytes.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Security.Cryptography;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation;

[Export(InstanceKind.Singleton, typeof(IAlgoFileDecrypter))]
public class AlgoFileDecrypter : IAlgoFileDecrypter
{
    private const int IVLengthOffset = 4;

    public byte[] Decrypt(byte[] contentData, byte[] key)
    {
        // For example, a length of 16 puts the IV at bytes 4 to 19 and the ciphertext from byte 20
        // onward.
        var ivLength = BinaryPrimitives.ReadInt32BigEndian(contentData[..IVLengthOffset]);
        var ivEndOffset = IVLengthOffset + ivLength;
        var ivBytes = contentData[IVLengthOffset..ivEndOffset];

        using var aes = Aes.Create();
        aes.Key = key;
        aes.IV = ivBytes;

        var encryptedDataOffset = ivEndOffset;
        var encryptedData = contentData[encryptedDataOffset..];

        using var memoryStreamWithEncryptedData = new MemoryStream(encryptedData);
        using var memoryStreamForDecryptedData = new MemoryStream();
        using var cryptoStream = new CryptoStream(memoryStreamWithEncryptedData, aes.CreateDecryptor(), CryptoStreamMode.Read, true);
        // A wrong key typically surfaces here as a CryptographicException from the padding check,
        // which the hash sum calculator catches.
        cryptoStream.CopyTo(memoryStreamForDecryptedData);

        return memoryStreamForDecryptedData.ToArray();
    }
}
