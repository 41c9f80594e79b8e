// Part of the SQL Server stand-in: the databases of an instance, one file each in its Data folder
// holding the database id, so they outlast a restart. master, tempdb, model and msdb always exist.
using System;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>
    /// Databases are id files named by the upper-cased name; SqlError carries the number and class
    /// for the session's error token. Dropping master, tempdb, model or msdb gives error 3701 here,
    /// where SQL Server reports 3708.
    /// </summary>
    class SqlError : Exception
    {
        public SqlError(int number, byte errorClass, string message) : base(message)
        {
            Number = number;
            Class = errorClass;
        }

        public int Number { get; private set; }
        public byte Class { get; private set; }
    }

    class Databases
    {
        private static readonly object _sync = new object();
        private static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };
        private readonly string _dataPath;

        public Databases(string instanceName)
        {
            _dataPath = InstanceStore.GetDataPath(instanceName);
        }

        private string GetFilePath(string name)
        {
            return Path.Combine(_dataPath, name.ToUpperInvariant() + ".db");
        }

        /// <summary>
        /// db_id: 1 to 4 for the system databases, then in order of creation; null when missing.
        /// </summary>
        public int? GetId(string name)
        {
            var ix = Array.FindIndex(SystemDatabases, d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase));
            if (ix >= 0)
            {
                return ix + 1;
            }
            lock (_sync)
            {
                var path = GetFilePath(name);
                return File.Exists(path) ? int.Parse(File.ReadAllText(path)) : (int?)null;
            }
        }

        public void Create(string name)
        {
            lock (_sync)
            {
                if (GetId(name) != null)
                {
                    throw new SqlError(1801, 16, $"Database '{name}' already exists. Choose a different database name.");
                }
                Directory.CreateDirectory(_dataPath);
                var ids = Directory.GetFiles(_dataPath, "*.db").Select(f => int.Parse(File.ReadAllText(f)));
                File.WriteAllText(GetFilePath(name), (ids.DefaultIfEmpty(SystemDatabases.Length).Max() + 1).ToString());
            }
        }

        public void Drop(string name)
        {
            lock (_sync)
            {
                var path = GetFilePath(name);
                if (SystemDatabases.Contains(name, StringComparer.OrdinalIgnoreCase) || !File.Exists(path))
                {
                    throw new SqlError(3701, 11, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
                }
                File.Delete(path);
            }
        }
    }
}
