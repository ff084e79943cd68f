namespace Core.Container.Registration.ResolutionContext
{
    public interface IResolutionContext
    {
        /// <summary>The scope in which the service is being resolved.</summary>
        IComponentContext DefaultComponentContext { get; }
    }
}
