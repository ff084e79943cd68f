/*
 * Volume answers numbered 0 to 2 in declaration order, which is not the order of the amounts in
 * their names.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum MaximumVolume
    {
        Euro10K,

        Euro30K,

        Euro13K
    }
}
