/*
 * Reads and writes rows of T in SQLite, taking the table name from GenericUtil.GetDbTableName and
 * the columns from properties marked DbColumn. Each public method opens its own connection and
 * disposes it, and the Range methods wrap all their rows in one transaction. SQL text is built
 * from the cached column list with every value bound as a parameter, and Query maps each reader
 * row back to a new T by column name. Filters from Filter<T> become the WHERE clause of Find and
 * Delete.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text;
using Evdevio.Generic.Attribute;
using Evdevio.Generic.Filter;
using Evdevio.Global;

namespace Evdevio.Generic.Service
{
    /// <summary>
    /// Maps T (DbTable / DbColumn) to its SQLite table; every value goes in as a parameter.
    /// </summary>
    public class BaseService<T> where T : new()
    {
        /// <summary>
        /// Computed once for each closed type T; the table and column names are spliced into the
        /// SQL text, so only the values are parameters.
        /// </summary>
        private static readonly string TableName = GenericUtil.GetDbTableName(typeof(T));

        /// <summary>
        /// Only properties carrying a DbColumn attribute are mapped; the list is built once per T
        /// and is not changed afterwards.
        /// </summary>
        private static readonly List<KeyValuePair<PropertyInfo, DbColumn>> Columns = typeof(T).GetProperties()
            .Select(p => new KeyValuePair<PropertyInfo, DbColumn>(p, (DbColumn)System.Attribute.GetCustomAttribute(p, typeof(DbColumn))))
            .Where(c => c.Value != null).ToList();

        private static string ColumnName(KeyValuePair<PropertyInfo, DbColumn> column)
        {
            return Filter<T>.GetColumnName(column.Key);
        }

        /// <summary>
        /// The caller owns the returned open connection and must dispose it.
        /// </summary>
        protected SQLiteConnection OpenConnection()
        {
            SQLiteConnection connection = new SQLiteConnection(GlobalProperty.GetSQLiteConnectionString());
            connection.Open();
            return connection;
        }

        public long Add(T entity)
        {
            using (SQLiteConnection connection = OpenConnection())
            {
                // Returns the connection's LastInsertRowId, the rowid SQLite assigned to the new
                // row.
                return Insert(connection, entity);
            }
        }

        public void AddRange(IEnumerable<T> entities)
        {
            using (SQLiteConnection connection = OpenConnection())
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                // If an insert throws, the transaction is disposed without Commit and the whole
                // batch is rolled back.
                foreach (T entity in entities) Insert(connection, entity);
                transaction.Commit();
            }
        }

        public int Update(T entity)
        {
            using (SQLiteConnection connection = OpenConnection())
            {
                // Returns the number of rows changed, which is 0 when no row has the entity's key
                // values.
                return UpdateRow(connection, entity);
            }
        }

        public void UpdateRange(IEnumerable<T> entities)
        {
            using (SQLiteConnection connection = OpenConnection())
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                foreach (T entity in entities) UpdateRow(connection, entity);
                transaction.Commit();
            }
        }

        public T GetById(object id)
        {
            // First throws when T has no primary column; with several primary columns, only the
            // first one is matched.
            KeyValuePair<PropertyInfo, DbColumn> key = Columns.First(c => c.Value.IsPrimary);
            SQLiteCommand command = new SQLiteCommand(String.Format("SELECT * FROM {0} WHERE {1} = @p0", TableName, ColumnName(key)));
            command.Parameters.AddWithValue("@p0", id);
            // The command gets its connection inside Query; when no row matches, the result is
            // default(T).
            return Query(command).FirstOrDefault();
        }

        public List<T> GetAll()
        {
            return Query(new SQLiteCommand("SELECT * FROM " + TableName));
        }

        public List<T> Find(Filter<T> filter)
        {
            SQLiteCommand command = new SQLiteCommand();
            // Where runs before the concatenation completes and adds its parameters to this same
            // command; a null or empty filter selects every row.
            command.CommandText = "SELECT * FROM " + TableName + Where(filter, command);
            return Query(command);
        }

        public int Delete(Filter<T> filter)
        {
            using (SQLiteConnection connection = OpenConnection())
            {
                SQLiteCommand command = new SQLiteCommand(connection);
                // With a null or empty filter the WHERE clause is empty, and every row of the
                // table is deleted.
                command.CommandText = "DELETE FROM " + TableName + Where(filter, command);
                return command.ExecuteNonQuery();
            }
        }

        private long Insert(SQLiteConnection connection, T entity)
        {
            // Identity columns are left out so that SQLite supplies them; for columns A and B the
            // text is INSERT INTO t (A, B) VALUES (@p0, @p1).
            List<KeyValuePair<PropertyInfo, DbColumn>> columns = Columns.Where(c => !c.Value.IsIdentity).ToList();
            SQLiteCommand command = new SQLiteCommand(connection);
            command.CommandText = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName,
                String.Join(", ", columns.Select(ColumnName)),
                String.Join(", ", columns.Select((c, i) => "@p" + i)));
            for (int i = 0; i < columns.Count; i++)
            {
                command.Parameters.AddWithValue("@p" + i, columns[i].Key.GetValue(entity, null));
            }
            command.ExecuteNonQuery();
            // The value belongs to the connection, so in AddRange it follows each insert in turn
            // and is discarded there.
            return connection.LastInsertRowId;
        }

        private int UpdateRow(SQLiteConnection connection, T entity)
        {
            // Non-primary columns become the SET assignments @v0, @v1 and so on, and primary
            // columns become the WHERE match @k0 and so on; the separate prefixes keep the two
            // parameter sets apart.
            List<KeyValuePair<PropertyInfo, DbColumn>> values = Columns.Where(c => !c.Value.IsPrimary).ToList();
            List<KeyValuePair<PropertyInfo, DbColumn>> keys = Columns.Where(c => c.Value.IsPrimary).ToList();
            SQLiteCommand command = new SQLiteCommand(connection);
            command.CommandText = String.Format("UPDATE {0} SET {1} WHERE {2}", TableName,
                String.Join(", ", values.Select((c, i) => ColumnName(c) + " = @v" + i)),
                String.Join(" AND ", keys.Select((c, i) => ColumnName(c) + " = @k" + i)));
            for (int i = 0; i < values.Count; i++) command.Parameters.AddWithValue("@v" + i, values[i].Key.GetValue(entity, null));
            for (int i = 0; i < keys.Count; i++) command.Parameters.AddWithValue("@k" + i, keys[i].Key.GetValue(entity, null));
            return command.ExecuteNonQuery();
        }

        private static string Where(Filter<T> filter, SQLiteCommand command)
        {
            // Returns an empty string so that callers can append the result directly after the
            // table name.
            if (filter == null || filter.Conditions.Count == 0) return String.Empty;

            List<string> parts = new List<string>();
            foreach (Filter<T>.Condition condition in filter.Conditions)
            {
                if (condition.Values == null)
                {
                    // Naming by the running parameter count keeps names unique across conditions;
                    // for example, an equality followed by a two-value list gives @f0, @f1 and
                    // @f2.
                    string name = "@f" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, condition.Value);
                    parts.Add(condition.ColumnName + " = " + name);
                }
                else
                {
                    List<string> names = new List<string>();
                    foreach (object value in condition.Values)
                    {
                        string name = "@f" + command.Parameters.Count;
                        command.Parameters.AddWithValue(name, value);
                        names.Add(name);
                    }
                    // An empty value list yields 0 = 1, which matches no rows, so an AddList with
                    // nothing in it filters out everything.
                    parts.Add(names.Count == 0 ? "0 = 1" : condition.ColumnName + " IN (" + String.Join(", ", names) + ")");
                }
            }
            return " WHERE " + String.Join(" AND ", parts);
        }

        private List<T> Query(SQLiteCommand command)
        {
            List<T> list = new List<T>();
            using (SQLiteConnection connection = OpenConnection())
            {
                // The command is bound to a fresh connection here, which is why GetById, GetAll
                // and Find build their commands without one.
                command.Connection = connection;
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T entity = new T();
                        foreach (KeyValuePair<PropertyInfo, DbColumn> column in Columns)
                        {
                            // A NULL database value leaves the property at the default it got from
                            // new T().
                            object value = reader[ColumnName(column)];
                            if (value == null || value is DBNull) continue;
                            // Convert.ChangeType converts SQLite's storage types to the property
                            // type; for example, an INTEGER read as long goes into an int
                            // property.
                            column.Key.SetValue(entity, Convert.ChangeType(value, column.Key.PropertyType), null);
                        }
                        list.Add(entity);
                    }
                }
            }
            return list;
        }
    }
}
