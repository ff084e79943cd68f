/*
 * Stores chart data in files below each symbol's folder, one file per frame period. Loads,
 * background writes and deletes take one lock, so a write cannot overlap a read or a delete of the
 * same files. The type name written first lets Load choose the concrete type to deserialize
 * without knowing it in advance.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    /// <summary>
    /// One file per symbol and period: the data's type name on the first line, then the data in
    /// protobuf. A missing or unreadable file loads as null.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSourceFileCacheProvider))]
    public sealed class ChartSourceFileCacheProvider : IChartSourceFileCacheProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartSourceFileCacheProvider));

        private readonly IChartSourceFileCachePathProvider _pathProvider;
        private readonly object _sync = new object();

        public ChartSourceFileCacheProvider(IChartSourceFileCachePathProvider pathProvider)
        {
            _pathProvider = pathProvider;
        }

        public IChartSourceData Load(string symbolName, ChartFramePeriod framePeriod)
        {
            var filePath = GetFilePath(symbolName, framePeriod);

            // The path is computed before taking the lock, since the path provider has its own
            // lock.
            lock (_sync)
            {
                if (!File.Exists(filePath))
                {
                    return null;
                }

                try
                {
                    using (var stream = File.OpenRead(filePath))
                    {
                        // Type.GetType returns null for a name it cannot resolve, so an unknown
                        // type loads as null instead of failing.
                        var type = Type.GetType(ReadTypeName(stream));
                        return type == null ? null : (IChartSourceData)Serializer.NonGeneric.Deserialize(type, stream);
                    }
                }
                catch (Exception e)
                {
                    _logger.Warn($"Chart cache {filePath} cannot be read, it is ignored: {e.Message}");
                    return null;
                }
            }
        }

        public void SaveAsync(string symbolName, ChartFramePeriod framePeriod, IChartSourceData data)
        {
            var filePath = GetFilePath(symbolName, framePeriod);
            // The data is taken as it is now: its source goes on changing it (the live bar) on its own thread.
            var content = new MemoryStream();
            // The trailing newline ends the type name for ReadTypeName, and the protobuf bytes
            // follow it directly.
            var typeName = System.Text.Encoding.UTF8.GetBytes(data.GetType().AssemblyQualifiedName + "\n");
            content.Write(typeName, 0, typeName.Length);
            Serializer.NonGeneric.Serialize(content, data);

            // Only the file write runs on the thread pool; the caller does not wait, and a failed
            // write is only logged.
            Task.Run(() =>
            {
                lock (_sync)
                {
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                        File.WriteAllBytes(filePath, content.ToArray());
                    }
                    catch (Exception e)
                    {
                        _logger.Warn($"Chart cache {filePath} cannot be written: {e.Message}");
                    }
                }
            });
        }

        public void Delete(string symbolName)
        {
            // Deleting the symbol folder removes the files of all its periods; the folder number
            // stays assigned to the symbol.
            var folderPath = _pathProvider.GetSymbolFolderPath(symbolName);

            lock (_sync)
            {
                if (Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath, true);
                }
            }
        }

        private string GetFilePath(string symbolName, ChartFramePeriod framePeriod)
        {
            // Joins the period's type name and its string form: a period type named P whose
            // ToString gives 5 yields P_5. Characters not allowed in file names then become
            // underscores.
            var name = framePeriod.GetType().Name + "_" + framePeriod;
            name = new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            return Path.Combine(_pathProvider.GetSymbolFolderPath(symbolName), name + ".cache");
        }

        private static string ReadTypeName(Stream stream)
        {
            var bytes = new System.Collections.Generic.List<byte>();
            int b;
            // Reads byte by byte up to the first newline or the end of the stream, which leaves
            // the stream at the start of the protobuf data.
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                bytes.Add((byte)b);
            }

            return System.Text.Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
