/*
 * Lists two coercion modes: the default and endless scrolling to the future.
 */
namespace Mobile.ViewModels.Chart.Panels
{
    public enum CoercionMode
    {
        Default,     
        EndlessScrollingToTheFuture,
    }
}
