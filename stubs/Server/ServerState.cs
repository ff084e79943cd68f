// Stand-in server (stubs/Server): what the server holds. Users and their trader accounts are kept as JSON in
// users.json under the data folder (Save writes them); services shared between modules (Get/Set) live only as
// long as the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Server
{
    public sealed class ServerState
    {
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { WriteIndented = true };
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly List<Connection> _connections = new List<Connection>();
        private readonly string _usersFile;

        public ServerState(string dataFolder, string address)
        {
            DataFolder = dataFolder;
            Address = address;
            Directory.CreateDirectory(dataFolder);
            _usersFile = Path.Combine(dataFolder, "users.json");
            Users = File.Exists(_usersFile)
                ? JsonSerializer.Deserialize<List<User>>(File.ReadAllText(_usersFile), _jsonOptions)
                : new List<User>();
        }

        public string DataFolder { get; }

        /// <summary>The address the sockets and the HTTP front serve (the proxy host of the proxy list).</summary>
        public string Address { get; }

        public List<User> Users { get; }

        /// <summary>A snapshot of the open connections (hub and trading), e.g. to push events.</summary>
        public IReadOnlyList<Connection> Connections
        {
            get
            {
                lock (_connections)
                {
                    _connections.RemoveAll(connection => !connection.IsOpen);
                    return _connections.ToList();
                }
            }
        }

        public User FindUser(string email) => Users.FirstOrDefault(user => string.Equals(user.Email, email, StringComparison.OrdinalIgnoreCase));

        public IEnumerable<TraderAccount> Accounts => Users.SelectMany(user => user.Accounts);

        /// <summary>Next free id for users, accounts and logins (one sequence, so no two things share an id).</summary>
        public long NextId() => Math.Max(1000, Users.Select(user => Math.Max(user.Id, user.Accounts.Select(a => Math.Max(a.Id, a.Login)).DefaultIfEmpty().Max())).DefaultIfEmpty().Max()) + 1;

        public T Get<T>() where T : class
        {
            lock (_services)
            {
                return _services.TryGetValue(typeof(T), out var service) ? (T)service : null;
            }
        }

        public void Set<T>(T service)
        {
            lock (_services)
            {
                _services[typeof(T)] = service;
            }
        }

        public void Save()
        {
            lock (_usersFile)
            {
                var temporary = _usersFile + ".tmp";
                File.WriteAllText(temporary, JsonSerializer.Serialize(Users, _jsonOptions));
                File.Move(temporary, _usersFile, true);
            }
        }

        internal void Add(Connection connection)
        {
            lock (_connections)
            {
                _connections.Add(connection);
            }
        }
    }
}
