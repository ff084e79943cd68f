// Stand-in server (stubs/Server): a module is a set of request handlers. Every non-abstract class of this assembly
// that implements IServerModule and has a public constructor taking (ServerState) is created at start and asked to
// register its handlers.
namespace Server
{
    public interface IServerModule
    {
        void Register(Dispatcher dispatcher);
    }
}
