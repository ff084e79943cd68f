/*
 * Declares GUID creation, as a value or as a string with or without hyphens.
 */
namespace Core.Tools.Guid
{
    public interface IGuidService
    {
        string CreateNewGuidString();
        string CreateNewGuidStringWithoutHyphens();
        /// <summary>
        /// global:: makes System.Guid resolve from the root namespace, because a plain Guid here
        /// would name the enclosing Core.Tools.Guid namespace.
        /// </summary>
        global::System.Guid CreateNewGuid();
    }
}
