namespace Core.Tools.Tasks
{
    /// <summary>
    /// Generic result; Ok carries a value and Error carries nothing, and callers pattern match on
    /// the concrete type.
    /// </summary>
    public abstract record Result<T>;

    public sealed record Ok<T>(T Value) : Result<T>
    {
        /// <summary>
        /// Re-declared so Value is settable with init and copied in with-expressions.
        /// </summary>
        public T Value { get; init; } = Value;

        public void Deconstruct(out T Value) => Value = this.Value;
    }

    public sealed record Error<T> : Result<T>;

    /// <summary>
    /// A result type.
    /// </summary>
    /// <remarks>
    /// This type defines an object that represents two possible kinds of objects
    /// (<see cref="Ok"/> or <see cref="Error"/>), which can be pattern matched against.
    /// </remarks>
    public abstract record Result;
    
    /// <summary>
    /// The "Ok" result.
    /// </summary>
    public sealed record Ok : Result
    {
    }

    /// <summary>
    /// The "Error" result.
    /// </summary>
    public sealed record Error : Result
    {
    }
}
