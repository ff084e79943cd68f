/*
 * Holds the current value of each parameter that an indicator's metadata declares, starting from
 * the defaults. Incoming values are matched by JSON property name, coerced from serialized types
 * and compared to decide whether anything changed. GetControllerParameters turns them back into a
 * JSON-keyed dictionary and replaces series names with series identities. ReloadParameters
 * rebuilds the list from metadata while keeping compatible old values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mobile.AlgoModel.DataManager;
using Mobile.Domain.DataSeries;


namespace Mobile.AlgoModel.Metadata
{
	public class AlgoParameters
	{
		public List<Parameter> Parameters
		{
			get;
			private set;
		}

		/// <summary>
		/// Keyed by PropertyName, unlike the methods keyed by JSON name. Duplicate property names
		/// make ToDictionary throw.
		/// </summary>
		public Dictionary<string, object> ValueByParameterName => Parameters.ToDictionary(parameter => parameter.Metadata.PropertyName, parameter => parameter.Value);

		private readonly IIndicatorMetadata _indicatorMetadata;

		public AlgoParameters(IIndicatorMetadata indicatorMetadata)
		{
			_indicatorMetadata = indicatorMetadata;
			Parameters =
				_indicatorMetadata.Parameters
					.Select(parameterMetadata=> new Parameter(parameterMetadata, parameterMetadata.DefaultValue))
					.ToList();
		}

		/// <summary>
		/// For an API data-series parameter the stored value is a series full name. An unknown name
		/// falls back to the Close series, and the cast to WritableDataSeries&lt;double&gt; is what
		/// exposes Identity.
		/// </summary>
		public Dictionary<string, object> GetControllerParameters(IMainThreadDataManager dataManager)
		{
			var dictionary = new Dictionary<string, object>();
			foreach (Parameter parameter in Parameters)
			{
				dictionary[parameter.Metadata.JsonPropertyName] =
					parameter.Metadata.ValueType.IsApiDataSeries()
					 ? ((WritableDataSeries<double>)GetSeriesByNameOrDefault(dataManager, parameter)).Identity
					 : parameter.Value;
			}
			return dictionary;
		}

		private NumericDataSeries GetSeriesByNameOrDefault(IMainThreadDataManager dataManager, Parameter parameter)
		{
			string seriesName = parameter.Value.ToString();
			return (dataManager.GetSeriesByFullName(seriesName) ?? dataManager.Close);
		}

		/// <summary>
		/// Unknown keys are ignored, and parameters absent from the dictionary keep their value.
		/// SingleOrDefault throws if two parameters share a JSON name.
		/// </summary>
		public void SetParameterValues(Dictionary<string, object> parameterValues)
		{
			foreach (KeyValuePair<string, object> pair in parameterValues)
			{
				Parameter parameter = Parameters.SingleOrDefault(p => p.Metadata.JsonPropertyName == pair.Key);
				if (parameter != null)
				{
					object v = Convert(pair.Value, parameter.Metadata.ValueType);
					parameter.Value = v;
				}
			}
		}

		/// <summary>
		/// Narrows serialized numbers and parses strings. Example: 14L for an int parameter becomes
		/// int 14, and 300L for a byte throws OverflowException. 3000000000L for any type other
		/// than byte or long? is outside the int range and stays long. Unmatched input is returned
		/// unchanged.
		/// </summary>
		private object Convert(object value, Type type)
		{
			switch (value)
			{
				case long l:
				{
					if (type == typeof(long?))
						return l;
					if (type == typeof(byte))
						return checked((byte)l);
					if (!(l > int.MaxValue) && !(l < int.MinValue))
						return checked((int)l);
					break;
				}
				case string s:
				{
					if (type == typeof(TimeSpan?) || type == typeof(TimeSpan))
						return TimeSpan.Parse(s);
					if (type == typeof(Guid))
						return Guid.Parse(s);
					break;
				}
				case decimal d:
				{
					if (type == typeof(double))
						return (double)d;
					if (type == typeof(double?))
						return (double)d;
					break;
				}
			}

			return value;
		}

		/// <summary>
		/// An old value carries over only when a parameter with the same PropertyName and ValueType
		/// still exists; other parameters get the new default.
		/// </summary>
		public void ReloadParameters()
		{
			var oldParameters = Parameters;
			Parameters =
				_indicatorMetadata.Parameters
					.Select(parameterMetadata => new Parameter(parameterMetadata, parameterMetadata.DefaultValue)).ToList();

			foreach (Parameter oldParameter in oldParameters)
			{
				Parameter newCollectionElement = Parameters.FirstOrDefault(parameter =>
					parameter.Metadata.PropertyName == oldParameter.Metadata.PropertyName);
				if (newCollectionElement != null && newCollectionElement.Metadata.ValueType == oldParameter.Metadata.ValueType)
					newCollectionElement.Value = oldParameter.Value;
			}
		}

		/// <summary>
		/// Values are compared as passed, before Convert, using Equals on the boxed values, so a
		/// long 14 does not match a stored int 14.
		/// </summary>
		public bool AreParametersSame(Dictionary<string, object> parameterValues)
		{
			if (parameterValues.Count != Parameters.Count)
				return false;

			foreach (KeyValuePair<string, object> pair in parameterValues)
			{
				Parameter parameter = Parameters.SingleOrDefault(p => p.Metadata.JsonPropertyName == pair.Key);
				if (parameter == null || !IsParameterSame(parameter.Value, pair.Value))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Null matches only null.
		/// </summary>
		private static bool IsParameterSame(object parameterValue, object value)
		{
			if (value == null && parameterValue == null)
				return true;
			return value != null && value.Equals(parameterValue);
		}
	}
}
