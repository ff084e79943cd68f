/*
 * Result returned when a social request is cancelled without the caller asking.
 */
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.Repositories.Social;

public sealed record SocialTimedOutResult<T> : Result<T>;
