namespace Core.Container
{
    /// <summary>
    /// Creates a new <typeparamref name="T"/> from the scope the factory was injected from.
    /// Arguments given to Create are passed to the constructor parameters of matching type.
    /// </summary>
    public interface IFactory<out T>
    {
        T Create();
    }

    public interface IFactory<in TArg, out T>
    {
        T Create(TArg arg);
    }

    public interface IFactory<in TArg1, in TArg2, out T>
    {
        T Create(TArg1 arg1, TArg2 arg2);
    }

    public interface IFactory<in TArg1, in TArg2, in TArg3, out T>
    {
        T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3);
    }
}
