namespace Mobile.Views.Drawings
{
    /// <summary>Container key of the FibonacciTimezonesLevelRenderer; no code of the project calls a member of it yet.</summary>
    public interface IFibonacciTimezonesLevelRenderer
    {
    }
}
