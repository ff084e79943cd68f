/*
 * Copies the login token from LoginHubMemento into CIdLoginMemento. This happens only when the CId
 * memento has no non-empty token of its own and the hub memento has one.
 */
using Core.Mapper;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script3702
    {
        private const string AuthToken = "AuthToken";
        private const string AuthenticationMethod = "AuthenticationMethod";
        private const string IsAutoLoginNeeded = "IsAutoLoginNeeded";
        private const string CIdLoginMemento = "CIdLoginMemento";

        [UsedImplicitly]
        public static void MigrateHubLoginMementoToCidLoginMemento(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("LoginHubMemento", out var hubLoginMemento))
            {
                return;
            }

            // An existing CId token with characters takes priority, so a rerun never overwrites
            // it.
            if (storageCollection.TryGetStorage(CIdLoginMemento, out var cidLoginMemento) && 
                cidLoginMemento[AuthToken] is string cidLoginToken &&
                cidLoginToken.HasChars())
            {
                return;
            }

            if (hubLoginMemento[AuthToken] is string token && token.HasChars())
            {
                // IsAutoLoginNeeded and AuthenticationMethod are copied as stored, null values
                // included. LoginHubMemento itself stays in the collection.
                var cidLoginMigratedMemento = new DynamicVariantType
                {
                    {AuthToken, token},
                    {IsAutoLoginNeeded, hubLoginMemento[IsAutoLoginNeeded]},
                    {AuthenticationMethod, hubLoginMemento[AuthenticationMethod]}
                };
                storageCollection[CIdLoginMemento] = cidLoginMigratedMemento;
            }
        }
    }
}
