// Stand-in for DapperExtensions: GetList<T> and Insert<T> on IDbConnection, SQL built from the entity's ClassMapper<T>, run by Dapper.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using DapperExtensions.Mapper;

namespace DapperExtensions
{
    public static class DbConnectionExtensions
    {
        public static IEnumerable<T> GetList<T>(this IDbConnection connection, object predicate = null, IDbTransaction transaction = null) where T : class
        {
            IClassMapper map = Mappers.Get(typeof(T));
            var parameters = new Dictionary<string, object>();
            string sql = "SELECT " + string.Join(", ", map.Properties.Select(p => "[" + p.ColumnName + "] AS [" + p.Property.Name + "]")) +
                         " FROM [" + map.TableName + "]";
            if (predicate != null)
                sql += " WHERE " + ((ISqlPredicate)predicate).GetSql(parameters);
            return connection.Query<T>(sql, parameters, transaction);
        }

        // Returns the new identity (also set on the key property), or null when the map has no identity key.
        public static object Insert<T>(this IDbConnection connection, T entity, IDbTransaction transaction = null) where T : class
        {
            IClassMapper map = Mappers.Get(typeof(T));
            PropertyMap key = map.Properties.FirstOrDefault(p => p.KeyType == KeyType.Identity);
            var columns = map.Properties.Where(p => p != key).ToList();
            var parameters = new Dictionary<string, object>();
            string sql = "INSERT INTO [" + map.TableName + "] (" + string.Join(", ", columns.Select(p => "[" + p.ColumnName + "]")) +
                         ") VALUES (" + string.Join(", ", columns.Select(p => Mappers.Parameter(parameters, p.Property.GetValue(entity)))) + ")";
            if (key == null)
            {
                connection.Execute(sql, parameters, transaction);
                return null;
            }
            object id = connection.ExecuteScalar(sql + "; SELECT SCOPE_IDENTITY()", parameters, transaction);
            key.Property.SetValue(entity, Convert.ChangeType(id, key.Property.PropertyType));
            return key.Property.GetValue(entity);
        }
    }

    internal static class Mappers
    {
        private static readonly ConcurrentDictionary<Type, IClassMapper> _maps = new ConcurrentDictionary<Type, IClassMapper>();

        internal static IClassMapper Get(Type entity) => _maps.GetOrAdd(entity, t =>
        {
            Type mapperType = typeof(ClassMapper<>).MakeGenericType(t);
            // Throws when the assembly has no ClassMapper<T> subclass, whereas DapperExtensions
            // falls back to its automatic mapper.
            Type found = t.Assembly.GetTypes().FirstOrDefault(m => !m.IsAbstract && mapperType.IsAssignableFrom(m))
                         ?? throw new InvalidOperationException("No ClassMapper<" + t.Name + "> in " + t.Assembly.GetName().Name);
            return (IClassMapper)Activator.CreateInstance(found);
        });

        internal static string Parameter(Dictionary<string, object> parameters, object value)
        {
            string name = "p" + parameters.Count;
            parameters.Add(name, value);
            return "@" + name;
        }
    }
}
