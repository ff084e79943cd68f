/*
 * Builds an indented, readable text dump of a protobuf object for logging. The public constructor
 * starts at depth zero. Nested objects get a new builder one level deeper through CreateLoggerFor,
 * and each level adds one more tab to the start of its lines. The constructor writes the type name
 * and an opening brace. Each Property call writes a newline, the indent, one extra tab and then
 * name=value. Build writes a final newline before handing off to the base class.
 */
using System;
using System.Text;
using Core.Protobuf.Common;
using Core.Tools.Application.Configuration;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Implementation.Log
{
	public class ProtoLogBuilder : ProtoLogBuilderBase
	{
		private readonly int _level;
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
		private readonly string _newLine = Environment.NewLine;
		private readonly StringBuilder _tabPrefix;
		private readonly IVerboseLoggingProvider _verboseLoggingProvider;

		public ProtoLogBuilder(object protoObject, IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider) :
			this(protoObject, 0, showDevelopmentFeatures, verboseLoggingProvider)
		{ }

		private ProtoLogBuilder(object protoObject, int level, IShowDevelopmentFeatures showDevelopmentFeatures, IVerboseLoggingProvider verboseLoggingProvider) : base(showDevelopmentFeatures, verboseLoggingProvider)
		{
			_showDevelopmentFeatures = showDevelopmentFeatures;
			_verboseLoggingProvider = verboseLoggingProvider;
			_level = level;

			// For level 2 the prefix is two tabs, so the property lines of that nested object
			// start with three tabs.
			_tabPrefix = new StringBuilder();
			for (var i = 0; i < level; i++)
			{
				_tabPrefix.Append("\t");
			}

			var objectName = protoObject.GetType().Name;

			AppendNewLine();
			AppendString(objectName);
			AppendNewLine();
			AppendString("{");
		}

		private void AppendNewLine()
		{
			AppendString(_newLine);
			AppendString(_tabPrefix);
		}

		public override IProtoLogBuilder Property<T>(T value, string name)
		{
			AppendNewLine();

			// This extra tab indents properties one step past the type name and brace lines of the
			// same level.
			AppendString("\t");

			AppendString(name);

			AppendString("=");

			AppendValue(value);

			return this;
		}

		protected override IProtoLogBuilder CreateLoggerFor(ILoggableProtoObject protoObject) => new ProtoLogBuilder(protoObject, _level + 1, _showDevelopmentFeatures, _verboseLoggingProvider);

		public override StringBuilder Build()
		{
			AppendNewLine();
			return base.Build();
		}
	}
}
