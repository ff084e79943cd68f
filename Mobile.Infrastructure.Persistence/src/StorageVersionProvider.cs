/*
 * Reads the version entry from a storage collection and turns it into a ScriptVersion. The entry's
 * key is the identity that the memento identity map gives for VersionMemento. When Major, Minor
 * and ScriptNumber all have values they decide the version. Otherwise the obsolete combined Number
 * is parsed, and a stored Number of 0 throws.
 */
using System;
using Core.Container.Attributes;
using Core.Mapper;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Persistence.Mementoes;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.NoInstance, typeof(IStorageVersionProvider))]
    public class StorageVersionProvider : IStorageVersionProvider
    {
        /// <summary>
        /// Identity key of the version entry, resolved once in the constructor and reused for every
        /// lookup.
        /// </summary>
        private readonly string _versionIdentity;
        public StorageVersionProvider(IMementoesIdentityMap mementoesIdentityFactory)
        {
            _versionIdentity = mementoesIdentityFactory.GetMementoIdentity(typeof(VersionMemento));
        }

        public ScriptVersion GetStorageScriptVersion(IStorageCollection storageCollection)
        #pragma warning disable 618
        {
            DynamicVariantType versionStorageItem = storageCollection[_versionIdentity];

            // Convert.ToInt32 throws if the stored value cannot be converted. A null Number stays
            // null here, so only a stored 0, not an absent value, triggers the throw below; the
            // memento then holds it as 0.
            int? combinedNumber = (object)versionStorageItem["Number"] == null ? (int?)null : Convert.ToInt32((object)versionStorageItem["Number"]);

            var versionMemento = new VersionMemento()
            {
                Number = combinedNumber ?? 0,
                Major = (object)versionStorageItem["Major"] == null ? (int?)null : Convert.ToInt32((object)versionStorageItem["Major"]),
                Minor = (object)versionStorageItem["Minor"] == null ? (int?)null : Convert.ToInt32((object)versionStorageItem["Minor"]),
                ScriptNumber = (object)versionStorageItem["ScriptNumber"] == null ? (int?)null : Convert.ToInt32((object)versionStorageItem["ScriptNumber"]),
            };

            bool isFullDataExisted = IsFullVersionExistedAndCorrect(versionMemento);
            // Throws only when the split fields are incomplete and Number was stored as 0. For
            // example, Major 2, Minor null and Number 0 throws. A null Number does not throw and
            // reaches the parser as 0.
            if (!isFullDataExisted && combinedNumber == 0)
            {
                throw new InvalidOperationException("Version is not existed in storage");
            }

            if (!isFullDataExisted)
            {
                // Fallback for storages without all three split fields; the combined number is
                // handed to NumberScriptVersionParser as is.
                return NumberScriptVersionParser.BuildFromCombinedNumber(versionMemento.Number);
            }

            // All three values are known to be non-null here, so the ! operators hold. For
            // example, Major 3, Minor 1 and ScriptNumber 4 give ScriptVersion.BuildFrom(3, 1, 4),
            // and Number is ignored.
            return ScriptVersion.BuildFrom(versionMemento.Major!.Value, versionMemento.Minor!.Value, versionMemento.ScriptNumber!.Value);
            #pragma warning restore 618
        }

        /// <summary>
        /// Only checks that each of the three fields has a value; the values themselves are not
        /// range-checked.
        /// </summary>
        private static bool IsFullVersionExistedAndCorrect(VersionMemento versionMemento)
        {
            bool isMajorExisted = versionMemento.Major.HasValue;
            bool isMinorExisted = versionMemento.Minor.HasValue;
            bool isScriptNumberExisted = versionMemento.ScriptNumber.HasValue;

            return isMajorExisted && isMinorExisted && isScriptNumberExisted;
        }
    }
}
