/*
 * Trims a dotted version string to its first three parts and logs the value before and after
 * trimming.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Application.Configuration
{
    public class ShortVersionStrategy : IShortVersionStrategy
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ShortVersionStrategy");
        public string GetShortVersion(string version)
        {
            _logger.Info($"GetShortVersion: before GetShortVersion {version}");
            
            // Null returns null after the first log line, which prints an empty value.
            if (version == null)
                return null;
            
            var versionParts = version.Split('.');
            if (versionParts.Length < 3)
                return version;

            var canvasVersion = versionParts[0];
            var releaseBranch = versionParts[1];
            var shortVersion = canvasVersion + "." + releaseBranch + "." + versionParts[2];
            
            _logger.Info($"GetShortVersion: after GetShortVersion {shortVersion}");
            
            return shortVersion;
        }
    }
}
