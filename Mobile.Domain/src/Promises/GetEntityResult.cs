namespace Mobile.Domain.Promises
{
    /// <summary>
    /// The outcome of loading one entity by its id; Entity is null when the load failed or the
    /// entity is unknown.
    /// </summary>
    public class GetEntityResult<T> : PromiseResult where T : class
    {
        public GetEntityResult(bool succeed, T entity) : base(succeed)
        {
            Entity = entity;
        }

        public T Entity { get; }
    }
}
