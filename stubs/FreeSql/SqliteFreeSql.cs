// FreeSql ORM のスタンドイン
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using FreeSql.DataAnnotations;
using Microsoft.Data.Sqlite;

namespace FreeSql
{
    /// <summary>
    /// Microsoft.Data.Sqlite で SQL を実行する IFreeSql。
    /// 自動同期が有効なら、型ごとに最初のコマンドの前に無いテーブルを作る
    /// </summary>
    public class SqliteFreeSql : IFreeSql
    {
        private readonly string _connectionString;
        private readonly bool _autoSyncStructure;
        private readonly ConcurrentDictionary<Type, bool> _syncedTypes = new();

        internal SqliteFreeSql(string connectionString, bool autoSyncStructure)
        {
            _connectionString = connectionString;
            _autoSyncStructure = autoSyncStructure;
        }

        public Statement<T> Select<T>()
        {
            return new Statement<T>(this, $"SELECT * FROM {typeof(T).Name}", null);
        }

        public Statement<T> Insert<T>(T source)
        {
            var columns = Columns(typeof(T), false);
            return new Statement<T>(this,
                $"INSERT INTO {typeof(T).Name} ({string.Join(",", columns)}) VALUES (@{string.Join(",@", columns)})",
                source);
        }

        /// <summary>
        /// 主キーの一致する行の全列を更新する
        /// </summary>
        public Statement<T> Update<T>()
        {
            var key = Columns(typeof(T), true).Single();
            var sets = Columns(typeof(T), false).Select(c => $"{c}=@{c}");
            return new Statement<T>(this,
                $"UPDATE {typeof(T).Name} SET {string.Join(",", sets)} WHERE {key}=@{key}", null);
        }

        internal async Task<int> ExecuteAsync<T>(string sql, object parms)
        {
            using var connection = Open(typeof(T));
            return await Command(connection, sql, parms).ExecuteNonQueryAsync();
        }

        /// <summary>
        /// 各行を列名と同じ名前のプロパティに詰める
        /// </summary>
        internal List<T> Query<T>(string sql, object parms)
        {
            using var connection = Open(typeof(T));
            using var reader = Command(connection, sql, parms).ExecuteReader();
            var rows = new List<T>();
            while (reader.Read())
            {
                var row = Activator.CreateInstance<T>();
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    var property = typeof(T).GetProperty(reader.GetName(i),
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (property == null)
                    {
                        continue;
                    }
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    var value = reader.GetValue(i);
                    property.SetValue(row, value is DBNull ? null
                        : type.IsEnum ? Enum.ToObject(type, value)
                        : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// 自動採番の列か、それ以外の列の名前
        /// </summary>
        private static List<string> Columns(Type type, bool identity)
        {
            return type.GetProperties()
                .Where(p => (p.GetCustomAttribute<ColumnAttribute>()?.IsIdentity == true) == identity)
                .Select(p => p.Name)
                .ToList();
        }

        private SqliteConnection Open(Type type)
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            // Creates a table only when none exists, once per type per instance, and leaves the
            // non-key columns untyped; FreeSql's structure sync also types columns and adds
            // missing ones to an existing table.
            if (_autoSyncStructure && !_syncedTypes.ContainsKey(type))
            {
                var columns = Columns(type, true).Select(c => c + " INTEGER PRIMARY KEY AUTOINCREMENT")
                    .Concat(Columns(type, false));
                Command(connection, $"CREATE TABLE IF NOT EXISTS {type.Name} ({string.Join(",", columns)})", null)
                    .ExecuteNonQuery();
                _syncedTypes[type] = true;
            }
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object parms)
        {
            var command = new SqliteCommand(sql, connection);
            foreach (var p in parms?.GetType().GetProperties() ?? [])
            {
                command.Parameters.AddWithValue("@" + p.Name, p.GetValue(parms) ?? DBNull.Value);
            }
            return command;
        }
    }
}
