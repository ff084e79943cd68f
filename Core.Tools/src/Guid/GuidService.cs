/*
 * Generates new random GUIDs as values or strings; the default string format has 36 characters
 * with hyphens, and "N" gives 32 hex digits without them.
 */
#nullable disable
using System;

namespace Core.Tools.Guid
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Factory, typeof(IGuidService))]
    public class GuidService : IGuidService
    {
        public string CreateNewGuidString()
        {
            return global::System.Guid.NewGuid().ToString();
        }

        public string CreateNewGuidStringWithoutHyphens()
        {
            return global::System.Guid.NewGuid().ToString("N");
        }

        public global::System.Guid CreateNewGuid()
        {
            return global::System.Guid.NewGuid();
        }
    }
}
