/*
 * A singleton that loads indicator metadata once at construction and keeps only entries outside
 * the hidden group. Any exception while loading or filtering leaves an empty array and logs an
 * error, so IndicatorMetadatas is never null after construction.
 */
using System;
using System.Linq;

using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.TestInstrumentation;
using Mobile.Indicators.Attributes;


namespace Mobile.AlgoModel.Metadata
{
	[Export(InstanceKind.Singleton, typeof(IIndicatorRegistry))]
	public class IndicatorRegistry : MemoryTrackingObject, IIndicatorRegistry
	{
		private static readonly ILogger _logger =
			LoggerFactory.GetClassLogger(nameof(IndicatorRegistry));

		private readonly IMetadataProvider _metadataProvider;

		public IndicatorMetadata[] IndicatorMetadatas { get; private set; }

		public IndicatorRegistry(IMetadataProvider metadataProvider)
		{
			_metadataProvider = metadataProvider;
			Initialize();
		}

		private void Initialize()
		{
			try
			{
				IndicatorMetadatas =
					_metadataProvider
						.GetMetadata()
						.Where(IsIndicatorVisible)
						.ToArray();
			}
			catch (Exception ex)
			{
				IndicatorMetadatas = Array.Empty<IndicatorMetadata>();
				_logger.Error(ex, "Cannot load indicators' metadata");
			}
			// Logged after both success and failure.
			_logger.Info("Indicators loaded");
		}

		/// <summary>
		/// Only IndicatorGroupType.IndicesHidden is excluded.
		/// </summary>
		private static bool IsIndicatorVisible(IndicatorMetadata indicatorMetadata)
		{
			bool isIndexVisible = indicatorMetadata.Group != IndicatorGroupType.IndicesHidden;
			return isIndexVisible;
		}
	}
}
