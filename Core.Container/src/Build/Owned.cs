namespace Core.Container.Build
{
    /// <summary>
    /// Who disposes an instance. Container-owned instances (No and the container/internal names)
    /// are disposed by the scope that holds them; consumer-owned ones (Yes and the
    /// owner/external names) are never disposed by the container. See Core.Container.Lifetime.Ownership.
    /// </summary>
    public enum Owned
    {
        No = 0,
        Yes,
        All,
        Auto,
        ByConsumer,
        ByContainer,
        ByOwner,
        Connectional,
        Container,
        ContainerControlled,
        Dedicated,
        Default,
        Exteded,
        External,
        Externally,
        ExternallyDisposableByChildScope,
        ExternallyGuarded,
        Function,
        Instance,
        InstancePerOwned,
        Instances,
        Internal,
        Internally,
        InternallyControlled,
        None,
        NotOwned,
        OnlyOnce,
        Owned,
        Owner,
        Periodically,
        Root,
        Self,
        Shared,
        Singleton,
        TheGraph,
        Transient,
        TransientOnly,
        TransientOrScopeLifetimeInstances,
        ViewModel,
    }
}
