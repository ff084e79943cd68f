/*
 * A promise typed to deliver a CalculateExpectedMarginsResult; it adds no members.
 */
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Margin
{
    public interface ICalculateExpectedMarginsPromise : IPromise<CalculateExpectedMarginsResult>
    {
    }
}
