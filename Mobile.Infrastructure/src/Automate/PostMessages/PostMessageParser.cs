/*
 * Reads fields from JSON postMessage strings with Newtonsoft JObject: the top-level "type",
 * "payload.algorithmId" and "payload.nickname". Invalid JSON makes CreateJsonObject return null,
 * and each Try method then reports failure through its null-conditional chain.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Infrastructure.Automate.PostMessages
{
	[Export(typeof(IPostMessageParser))]
	public class PostMessageParser : IPostMessageParser
	{
		private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PostMessageParser));

		public bool TryParseMessageType(string message, out PostMessageType messageType)
		{
			var jObject = CreateJsonObject(message);
			var typeString = jObject?["type"]?.Value<string>();
			// Matching is exact and case-sensitive, e.g. {"type":"Automate/Share"} gives
			// AlgoShare. A missing or unlisted type gives Unknown, and the method returns false.
			messageType = typeString switch
			{
				"Automate/Share" => PostMessageType.AlgoShare,
				"Automate/Help" => PostMessageType.AlgoHelp,
				"Automate/OpenProfile" => PostMessageType.AlgoOpenProfile,
				"Automate/CreateLiveAccount" => PostMessageType.AlgoCreateLiveAccount,
				"Invite/OpenAlgo" => PostMessageType.InviteOpenAlgo,
				_ => PostMessageType.Unknown
			};
			return messageType != PostMessageType.Unknown;
		}

		public bool TryParseAlgorithmId(string message, out int algorithmId)
		{
			var jObject = CreateJsonObject(message);
			// Value<string> accepts the id as a number or a string, e.g.
			// {"payload":{"algorithmId":42}} gives 42. A non-numeric or out-of-range value, or a
			// literal -1, gives -1 and false.
			var payloadIdString = jObject?["payload"]?["algorithmId"]?.Value<string>();
			algorithmId = int.TryParse(payloadIdString, out var result) ? result : -1;
			return algorithmId != -1;
		}

		public bool TryParseNickname(string message, out string nickname)
		{
			var jObject = CreateJsonObject(message);
			// A missing payload or nickname becomes an empty string, and an empty nickname is
			// reported as failure just like a missing one.
			var nicknameString = jObject?["payload"]?.Value<string>("nickname");
			nickname = nicknameString ?? string.Empty;
			return nickname != string.Empty;
		}

		private JObject CreateJsonObject(string jsonString)
		{
			JObject jObject;
			try
			{
				jObject = JObject.Parse(jsonString);
			}
			catch (JsonReaderException e)
			{
				_logger.DevError("Failed to parse json automate message. Reason: " + e.Message);
				return null;
			}

			return jObject;
		}
	}
}
