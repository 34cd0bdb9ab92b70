// Stand-in for DapperExtensions: ClassMapper<T> maps an entity's properties to the columns of one table.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace DapperExtensions.Mapper
{
    /// <summary>
    /// Only two of the library's key kinds exist here; DapperExtensions also offers Guid, Assigned
    /// and other kinds.
    /// </summary>
    public enum KeyType
    {
        NotAKey,
        Identity
    }

    internal interface IClassMapper
    {
        string TableName { get; }
        List<PropertyMap> Properties { get; }
    }

    public class ClassMapper<T> : IClassMapper where T : class
    {
        private readonly List<PropertyMap> _properties = new List<PropertyMap>();
        private string _tableName;

        public ClassMapper()
        {
            Table(typeof(T).Name);
        }

        string IClassMapper.TableName => _tableName;

        List<PropertyMap> IClassMapper.Properties => _properties;

        public virtual void Table(string tableName)
        {
            _tableName = tableName;
        }

        protected PropertyMap Map(Expression<Func<T, object>> expression)
        {
            var map = new PropertyMap(PropertyMap.PropertyOf(expression));
            _properties.Add(map);
            return map;
        }
    }

    public class PropertyMap
    {
        internal PropertyMap(PropertyInfo property)
        {
            Property = property;
            ColumnName = property.Name;
        }

        internal PropertyInfo Property { get; }
        internal string ColumnName { get; private set; }
        internal KeyType KeyType { get; private set; }

        public PropertyMap Column(string columnName)
        {
            ColumnName = columnName;
            return this;
        }

        public PropertyMap Key(KeyType keyType)
        {
            KeyType = keyType;
            return this;
        }

        internal static PropertyInfo PropertyOf(LambdaExpression expression)
        {
            Expression body = expression.Body is UnaryExpression convert ? convert.Operand : expression.Body;
            return (PropertyInfo)((MemberExpression)body).Member;
        }
    }
}
