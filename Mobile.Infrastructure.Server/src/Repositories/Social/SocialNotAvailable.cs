/*
 * Result returned when a social request fails with CANT_ROUTE_REQUEST.
 */
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.Repositories.Social;

public sealed record SocialNotAvailable<T> : Result<T>;
