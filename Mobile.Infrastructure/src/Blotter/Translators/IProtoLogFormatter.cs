/*
 * Renders any protobuf object as a string for log output.
 */
namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IProtoLogFormatter
	{
		string FormatForLog(object protoObject);
	}
}
