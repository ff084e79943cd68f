/*
 * Adds a Shift parameter with value 0 to stored indicators whose types are listed in
 * _indicatorWithShiftParameterSet. Each indicator in ChartSettingsServiceMemento is matched by its
 * lower-cased TypeId. Its parameter values are read from Parameters.Values as a dictionary. Shift
 * is added there only when the key is absent, so existing shifts are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3802
    {
        [UsedImplicitly]
        public static void SetDefaultShiftParameterValueForIndicators(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceStorage))
            {
                return;
            }

            var indicators = chartSettingsServiceStorage.GetEnumerableProperty("Indicators");
            if (indicators is null)
            {
                return;
            }
            
            foreach (var indicator in indicators)
            {
                // Lower-casing is needed because every id in the set is lower case. A null TypeId
                // stays null, and the set does not contain null, so such indicators are skipped.
                string lowerCaseIndicatorId = ((string)indicator["TypeId"])?.ToLower();
                if (_indicatorWithShiftParameterSet.Contains(lowerCaseIndicatorId))
                {
                    // Each as-cast yields null when Parameters or Values is missing or has another
                    // shape, and the null check then skips the indicator.
                    var parameters = (indicator["Parameters"] as DynamicVariantType)?["Values"] as Dictionary<string, object>;
                    if (parameters != null && !parameters.ContainsKey("Shift"))
                    {
                        parameters["Shift"] = 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// Twenty-seven lower-case type ids; one equals Script3201's ForecastGuid in lower case. As
        /// a static field, the set is initialised before the method first uses it, even though it
        /// is declared after the method.
        /// </summary>
        private static readonly ISet<string> _indicatorWithShiftParameterSet = new HashSet<string>
        {
            "9bcf39ad-b307-46a3-893d-2d7e272bf912",
            "6277b72b-4317-4d46-9c30-b375c7e43225",
            "19841f6c-6101-4a2c-a493-5269c5c0a9d9",
            "c51dc68e-9a87-4cfb-bf86-a9cf72e502cd",
            "d61e68f5-b062-44ad-bfdf-746249f7badc",
            "6ba25916-4f0c-497b-9019-2ed471dbfe6a",
            "bff88f9f-1ca5-4dcb-85e7-5693689e7c6c",
            "73499676-344f-414e-8349-54d5a7bdc1b4",
            "6bf657a0-760e-4812-b1db-9173e512b8c0",
            "29831555-9242-4d71-be7d-7a1a5ca0a74b",
            "9fc1d190-8204-45e1-8285-b7425e9a2969",
            "66ea044e-f371-4597-8228-4c99c9841f1a",
            "9bcb857c-e03c-48a4-b22d-9919f9112b38",
            "b2be4380-3fde-4e60-ac2b-2a3d7c897f0c",
            "4e489182-8dfe-4c56-b5a9-8d66f87eaa07",
            "5f914ab5-43e5-455a-a2d4-fa1afbad1c33",
            "a70c70d3-e4cf-4359-9a8c-a5e2ed0007a9",
            "849d300a-c0fb-4d8f-a16d-c283ad96524e",
            "a55af2bf-a30e-4e8f-925f-ef61c94e7ca2",
            "1ae09159-ffb9-420b-9266-9ffd917d019f",
            "29912cc3-a806-4650-8d85-6e5bc6587e30",
            "5f636f92-acdd-4312-b8b8-f406aaedd7ed",
            "8731e035-041f-43d2-b8dd-effabae8b186",
            "86ca9bcc-cdf5-4d22-b5ad-557dc290839c",
            "2f54ed02-91d8-4f86-9ca6-f85690668c31",
            "aa733eb2-5f1d-4958-acdd-229c8c1e297f",
            "344660e2-13d6-4326-a97d-20576fc93316"
        };
    }
}
