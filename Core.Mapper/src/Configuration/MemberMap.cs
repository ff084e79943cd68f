namespace Core.Mapper.Configuration
{
    /// <summary>
    /// How one member of T is written to a storage under its name and read back.
    /// </summary>
    public abstract class MemberMap<T>
    {
        protected MemberMap(string name)
        {
            Name = name;
        }

        public string Name { get; }

        internal abstract void Store(T source, IObjectStorage storage, IMappingContext context);

        internal abstract void Restore(IObjectStorage storage, T target, IMappingContext context);
    }
}
