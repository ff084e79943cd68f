/*
 * Saves and loads a string-keyed dictionary of DynamicVariantType values as a BinaryFormatter
 * stream. Serialize writes the current type names. Deserialize attaches a custom binder that maps
 * type names found in the stream onto current types before the formatter builds any objects. The
 * outer static constructor sets the AppContext switch once, before any instance is used, and the
 * binder works out its current assembly-qualified names once in its own static constructor. If a
 * loaded stream's root is a Dictionary<string, object>, it is converted into the typed dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Core.Mapper;
using Mobile.Infrastructure.Persistence;
using Mobile.Domain.Drawings;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure
{
#pragma warning disable SYSLIB0011 // BinaryFormatter is needed to read what older versions saved
    public class BinaryPersistenceFormatter : IBinaryPersistenceFormatter
    {
        // The BinaryFormatter package works only with this switch on.
        static BinaryPersistenceFormatter()
        {
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
        }

        /// <summary>
        /// Writes the whole dictionary at the stream's current position with no binder, and leaves
        /// the stream open; the caller owns it and disposes it.
        /// </summary>
        public void Serialize(Dictionary<string, DynamicVariantType> storage, Stream memoryStream)
        {
            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, storage);
        }

        public Dictionary<string, DynamicVariantType> Deserialize(Stream stream)
        {
            var binaryFormatter = new BinaryFormatter
            {
                Binder = new PersistenceDeserializationBinder()
            };

            var data = binaryFormatter.Deserialize(stream);
            if (data is Dictionary<string, DynamicVariantType> xData)
            {
                return xData;
            }
            else
            {
                // Any other root is cast to Dictionary<string, object> and each value to
                // DynamicVariantType, so a different root type or a value of another type throws
                // InvalidCastException.
                return ((Dictionary<string, object>)data).ToDictionary(pair => pair.Key, pair => (DynamicVariantType)pair.Value);
            }
        }

        private class PersistenceDeserializationBinder : SerializationBinder
        {
            /// <summary>
            /// These are exact assembly-qualified names written without spaces; wherever one
            /// appears inside a type name, it is swapped for the current assembly-qualified name.
            /// </summary>
            private readonly string[] _obsoleteDynamicVariantTypeNames = {
                "miriNex.Common.Infrastructure.PersistingMechanism.DynamicVariantType,miriNex.Common.Infrastructure,Version=1.0.0.0,Culture=neutral,PublicKeyToken=null",
                "Mapper.PCL.DynamicVariantType,Mapper.PCL,Version=1.0.0.0,Culture=neutral,PublicKeyToken=null",
                "Mapper.PCL.DynamicVariantType,Mapper.PCL,Version=1.0.0.0,Culture=neutral,PublicKeyToken=3499da3018340880"
            };

            private readonly string[] _obsoleteObjectStorageNames = {
                "Mapper.IObjectStorage,Mapper,Version=1.0.0.0,Culture=neutral,PublicKeyToken=null",
                "Mapper.PCL.IObjectStorage,Mapper.PCL,Version=1.0.0.0,Culture=neutral,PublicKeyToken=null",
                "Mapper.PCL.IObjectStorage,Mapper.PCL,Version=1.0.0.0,Culture=neutral,PublicKeyToken=3499da3018340880"
            };

            #region Actual assembly names
            private static readonly string _objectStorageActualAssemblyName;
            private static readonly string _dynamicVariantTypeActualAssemblyName;

            /// <summary>
            /// Runs once per process, so later BindToType calls reuse the two names instead of
            /// asking reflection on every lookup.
            /// </summary>
            static PersistenceDeserializationBinder()
            {
                _objectStorageActualAssemblyName = typeof(IObjectStorage).AssemblyQualifiedName;
                _dynamicVariantTypeActualAssemblyName = typeof(DynamicVariantType).AssemblyQualifiedName;
            }
            #endregion

            /// <summary>
            /// The assemblyName argument is never read, and every branch decides from typeName
            /// alone. The suffix checks return a current type directly: for example, any name
            /// ending in ".VariantType" binds to DynamicVariantType, whatever its namespace.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName.EndsWith(".VariantType"))
                {
                    return typeof(DynamicVariantType);
                }

                if (typeName.EndsWith(".DynamicVariantType"))
                {
                    return typeof(DynamicVariantType);
                }

                if (typeName.EndsWith(".IObjectStorage"))
                {
                    return typeof(IObjectStorage);
                }

                if (typeName.EndsWith(".TrendBars.TimeFrame"))
                {
                    return typeof(TimeFrame);
                }

                if (typeName == "Common.Domain.Drawings.DrawingType")
                {
                    return typeof(DrawingType);
                }

                // Spaces are stripped so that the stored names, which have none after their
                // commas, can match assembly-qualified type arguments inside a generic name such
                // as Dictionary`2[[System.String, mscorlib, ...],[...]].
                typeName = typeName.Replace(" ", "");
                var newTypeName = typeName;
                foreach (var obsoleteObjectStorageName in _obsoleteObjectStorageNames)
                {
                    newTypeName = newTypeName.Replace(obsoleteObjectStorageName, _objectStorageActualAssemblyName);
                }

                foreach (var obsoleteDynamicVariantTypeName in _obsoleteDynamicVariantTypeNames)
                {
                    newTypeName = newTypeName.Replace(obsoleteDynamicVariantTypeName, _dynamicVariantTypeActualAssemblyName);
                }

                // Order matters here: Common.Domain.PCL is replaced before Common.Domain, so
                // Common.Domain.PCL.Foo becomes Mobile.Domain.Foo and not Mobile.Domain.PCL.Foo.
                newTypeName = newTypeName.Replace("Core.Mapper.PCL", "Core.Mapper");
                newTypeName = newTypeName.Replace("Common.Domain.PCL", "Mobile.Domain");
                newTypeName = newTypeName.Replace("Common.Domain", "Mobile.Domain");
                newTypeName = newTypeName.Replace("Common.ViewModels.PCL", "Mobile.ViewModels");
                newTypeName = newTypeName.Replace("Common.Infrastructure.PCL", "Mobile.Infrastructure");
                newTypeName = newTypeName.Replace("Common.Infrastructure.Persistence.PCL", "Mobile.Infrastructure.Persistence");
                newTypeName = newTypeName.Replace("miriNex.Infrastructure.PCL", "Mobile.Infrastructure.Server");

                // The comparison is against the space-stripped name, so removing spaces alone does
                // not count as a change. Because throwOnError is true, a rewritten name that
                // cannot be resolved throws instead of returning null.
                if (newTypeName != typeName)
                {
                    return Type.GetType(newTypeName, true);
                }
                if (typeName == "miriNex.CrossDomain.PCL.ChartFrame.ChartFramePeriodValue")
                {
                    return Type.GetType("miriNex.Automate.Small.V1.ChartFrame.ChartFramePeriodValue, miriNex.Automate.Small.V1", true);
                }

                // Returning null lets BinaryFormatter fall back to its own lookup with the
                // assembly and type names it was given.
                return null;
            }
        }
    }
}
