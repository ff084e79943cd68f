/*
 * Tries to set up a follower's parent account parameters and returns nothing about the result.
 */
namespace Mobile.Domain.Copy.Followers
{
    public interface IFollowerParentAccountParametersInitService
    {
        void TryInitParentAccountParameters(IFollower follower);
    }
}
