/*
 * Builds the starting JSON description of a newly added chart indicator from its metadata. The
 * caller's guid becomes the instance id, and the metadata's type guid and type name identify the
 * indicator kind. Default parameter values are copied into a new dictionary, and every metadata
 * line becomes a visible line entry keyed by its JSON property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.ViewModels.Chart.Settings
{
    [Export(InstanceKind.Default, "Chart", typeof (IDefaultIndicatorJsonFactory))]
    public class DefaultIndicatorJsonFactory : IDefaultIndicatorJsonFactory
    {
        #region IDefaultIndicatorJsonFactory Members

        public IndicatorJson Create(string guid, IndicatorMetadata metadata)
        {
             // Values are written through the indexer, so a key that appears twice keeps the later
             // value instead of throwing.
             var defaultParameterValues = new Dictionary<string, object>();

            foreach (var parameterValues in metadata.GetDefaultParameterValues())
            {
                defaultParameterValues[parameterValues.Key] = parameterValues.Value;
            }

            var indicatorLineJsons = CreateIndicatorLineJsons(metadata);

            return new IndicatorJson
            {
                Data = new IndicatorDataJson
                {
                    IndicatorId = guid
                },
                TypeId = metadata.TypeGuid.ToString(),
                TypeName = metadata.Type.Name,
                Lines = indicatorLineJsons,
                Parameters = defaultParameterValues,
            };
        }

        #endregion

        /// <summary>
        /// ToDictionary throws if two metadata lines share a JSON property name. The checked cast
        /// throws OverflowException when Thickness is outside the int range instead of wrapping
        /// around.
        /// </summary>
        private static Dictionary<string, IndicatorLineJson> CreateIndicatorLineJsons(IIndicatorMetadata metadata)
        {
            return
                metadata.Lines.ToDictionary(ls => ls.JsonPropertyName, ls => new IndicatorLineJson
                {
                    Visible = true,
                    Color = ls.Argb,
                    Width = checked((int) ls.Thickness),
                });
        }
    }
}
