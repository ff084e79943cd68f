/*
 * Declares CommonDepthSnapshotEntryTranslator as an ICommonDepthSnapshotEntryTranslator with no
 * members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class CommonDepthSnapshotEntryTranslator : ICommonDepthSnapshotEntryTranslator
    {
    }
}
