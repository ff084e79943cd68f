/*
 * Loads and saves a keyed storage dictionary of DynamicVariantType values on disk. Saving always
 * writes JSON to the base path plus the .json suffix. Loading prefers that JSON file or its
 * leftover temp copy, and falls back to a binary file at the bare path. LoadStorageFrom turns
 * every load failure into a result: a cryptographic failure gives a failed result with empty
 * storage, and any other exception gives a success with empty storage after logging. Each load
 * step is timed through the shared startup performance service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Core.Mapper;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Exceptions;
using Core.Tools.FileManagement;

namespace Mobile.Infrastructure.Persistence
{
    public class FileStorage : IFileStorage
    {
        /// <summary>
        /// Appended to the caller's path for every JSON read and write, while the binary file uses
        /// the bare path, so one base path names both formats.
        /// </summary>
        private const string JsonSuffix = ".json";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FileStorage));

        private readonly IBinaryPersistenceFormatter _binaryPersistenceFormatter;
        private readonly IFileService _fileService;
        private readonly IJsonPersistenceFormatter _jsonPersistenceFormatter;

        public FileStorage(
            IFileService fileService,
            IBinaryPersistenceFormatter binaryPersistenceFormatter,
            IJsonPersistenceFormatter jsonPersistenceFormatter)
        {
            _binaryPersistenceFormatter = binaryPersistenceFormatter;
            _jsonPersistenceFormatter = jsonPersistenceFormatter;
            _fileService = fileService;
        }

        public ILoadStorageResult LoadStorageFrom(string filePath)
        {
            using (StartupPerformanceService.Instance.Measure($"{nameof(LoadStorageFrom)} {filePath}"))
            {
                Dictionary<string, DynamicVariantType> d;
                try
                {
                    d = LoadDictionaryFromJsonOrBinaryIfExists(filePath);
                    // Distinct with the key-only comparer keeps the first pair seen for each key,
                    // so ToDictionary never meets a duplicate key, and the result is a new
                    // dictionary instance apart from the one the formatter returned.
                    d = d.Distinct(new MementoMergeEqualityComparer()).ToDictionary(pair => pair.Key, s => s.Value);
                }
                catch (Exception e)
                {
                    var message = $"Can not load settings from {filePath}";
                    // The exception kind decides the outcome: only a CryptographicException
                    // returns a failed result, and every other kind is logged and falls through to
                    // an empty but successful storage.
                    switch (e)
                    {
                        case CryptographicException _:
                            return LoadStorageResult.Failure();
                        case IOException _:
                        case SerializationException _:
                        // A NullReferenceException counts as an ordinary read failure only when
                        // its stack trace shows it came from BinaryFormatter deserialization;
                        // other null references go to the default branch, which also logs a
                        // developer error.
                        case NullReferenceException _ when e.StackTrace.Contains(
                            $"System.Runtime.Serialization.Formatters.Binary.BinaryFormatter.Deserialize"):
                            _logger.Warn(e, message);
                            break;
                        default:
                            _logger.Info(message);
                            _logger.InfoException(e, "Can not load settings");
                            _logger.DevError("Can not load settings");
                            break;
                    }

                    // Discards anything partly loaded, so a success result produced after a caught
                    // exception always holds an empty dictionary.
                    d = new Dictionary<string, DynamicVariantType>();
                }

                return LoadStorageResult.Success(d);
            }
        }

        /// <summary>
        /// Returns the JSON file's text exactly as read, with no deserialization or key merging; it
        /// gives false and an empty string when neither the JSON file nor its temp copy exists, or
        /// when the read throws.
        /// </summary>
        public bool TryLoadStorageAsRawJson(string filePath, out string rawJson)
        {
            using (StartupPerformanceService.Instance.Measure($"LoadStorageAsRawJson {filePath}"))
            {
                var filename = filePath + JsonSuffix;

                // Uses the same existence check as LoadDictionaryFromJsonOrBinaryIfExists, so raw
                // loading and normal loading agree on when a JSON file is present.
                if (!_fileService.FileExists(filename) && !_fileService.FileExists(filename + "~temp"))
                {
                    _logger.Info($"File {filename} does not exist");
                    rawJson = string.Empty;
                    return false;
                }

                try
                {
                    string str;
                    using (StartupPerformanceService.Instance.Measure("ReadText"))
                    {
                        var bytes = _fileService.ReadAllBytesSafe(filename);
                        // Decodes as UTF-8 to match the encoding SaveStorageToFile writes with.
                        str = Encoding.UTF8.GetString(bytes);
                    }

                    rawJson = str;
                    return true;
                }
                catch (Exception exception)
                {
                    var message = $"Can not load raw json from {filePath}";
                    rawJson = string.Empty;
                    // Unlike LoadStorageFrom, a CryptographicException here is only logged as a
                    // warning, alongside IO and serialization errors, and the method still returns
                    // false.
                    switch (exception)
                    {
                        case CryptographicException _:
                        case IOException _:
                        case SerializationException _:
                            _logger.Warn(exception, message);
                            break;
                        default:
                            _logger.Info(message);
                            _logger.InfoException(exception, "Can not load raw json");
                            _logger.DevError("Can not load raw json");
                            break;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Throws before writing anything when the path has no directory part, as
        /// Path.GetDirectoryName gives null for a root path, or when the directory cannot be
        /// created. The .json suffix is added here, so callers pass the same base path they load
        /// from.
        /// </summary>
        public async Task SaveStorageToFile(string filename, Dictionary<string, DynamicVariantType> storage)
        {
            var directoryName = Path.GetDirectoryName(filename);
            if (directoryName == null)
            {
                throw new ArgumentException("could not get directory name from filename", nameof(filename));
            }

            if (!_fileService.CreateDirectoryIfNeeded(directoryName))
            {
                throw new ProbablyDiskFullIOException();
            }

            filename += JsonSuffix;
            // Serialization finishes before any bytes are written, so a serializer exception
            // leaves the existing file on disk untouched.
            var jsonString = _jsonPersistenceFormatter.Serialize(storage);
            var bytesToWrite = Encoding.UTF8.GetBytes(jsonString);
            await _fileService.WriteAllBytesSafeAsync(filename, bytesToWrite);
        }

        /// <summary>
        /// Reads from a single source. JSON wins whenever the JSON file or its temp copy exists,
        /// even if a binary file is also present. The binary file is read only when neither JSON
        /// file exists, and with no file at all the method returns an empty dictionary without
        /// error.
        /// </summary>
        private Dictionary<string, DynamicVariantType> LoadDictionaryFromJsonOrBinaryIfExists(string filePath)
        {
            var jsonFilename = filePath + JsonSuffix;

            Dictionary<string, DynamicVariantType> dictionary;
            // A leftover temp file without the file is the last complete write, which the safe
            // read moves into place.
            if (_fileService.FileExists(jsonFilename) || _fileService.FileExists(jsonFilename + "~temp"))
            {
                dictionary = LoadJson(jsonFilename);
            }
            else if (_fileService.FileExists(filePath))
            {
                dictionary = LoadBinary(filePath);
            }
            else
            {
                dictionary = new Dictionary<string, DynamicVariantType>();
            }

            return dictionary;
        }

        /// <summary>
        /// Reads the whole binary file into memory before deserializing, so the logged size is the
        /// full file size. Formatter exceptions propagate to LoadStorageFrom, where the exception
        /// kind picks the result.
        /// </summary>
        private Dictionary<string, DynamicVariantType> LoadBinary(string filename)
        {
            byte[] bytes;
            using (StartupPerformanceService.Instance.Measure("ReadAllBytes"))
            {
                bytes = _fileService.ReadAllBytes(filename);
            }

            var stream = new MemoryStream(bytes);

            _logger.Info($"Deserializable stream size = {stream.Length} bytes");

            using (StartupPerformanceService.Instance.Measure("Deserialize"))
            {
                return _binaryPersistenceFormatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Read errors propagate to the caller, but any deserialization failure is caught, logged
        /// and turned into an empty dictionary. A corrupt JSON file therefore loads as an empty but
        /// successful storage, never as a failed result.
        /// </summary>
        private Dictionary<string, DynamicVariantType> LoadJson(string jsonFilename)
        {
            string jsonString;
            using (StartupPerformanceService.Instance.Measure("ReadText"))
            {
                var bytes = _fileService.ReadAllBytesSafe(jsonFilename);
                jsonString = Encoding.UTF8.GetString(bytes);
            }

            _logger.Info($"Deserializable json string size = {jsonString.Length} chars");

            using (StartupPerformanceService.Instance.Measure("Deserialize"))
            {
                try
                {
                    return _jsonPersistenceFormatter.Deserialize(jsonString);
                }
                catch (Exception e)
                {
                    _logger.Info(e);
                    _logger.DevError("Exception; Can not load settings from json file");
                }

                return new Dictionary<string, DynamicVariantType>();
            }
        }

        /// <summary>
        /// Treats two pairs as equal when their keys match, ignoring values, so Distinct drops
        /// later pairs with an already seen key; keys are compared ordinally and case-sensitively
        /// through string equality.
        /// </summary>
        private class MementoMergeEqualityComparer : IEqualityComparer<KeyValuePair<string, DynamicVariantType>>
        {
            public bool Equals(KeyValuePair<string, DynamicVariantType> x, KeyValuePair<string, DynamicVariantType> y)
            {
                return x.Key == y.Key;
            }

            public int GetHashCode(KeyValuePair<string, DynamicVariantType> obj)
            {
                return obj.Key.GetHashCode();
            }
        }
    }
}
