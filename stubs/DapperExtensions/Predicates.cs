// Stand-in for DapperExtensions: field predicates (a value, or a list meaning IN) and AND groups, rendered as SQL with @p0... parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DapperExtensions.Mapper;

namespace DapperExtensions
{
    public enum Operator
    {
        Eq
    }

    public enum GroupOperator
    {
        And
    }

    public interface IPredicate
    {
    }

    public interface IFieldPredicate : IPredicate
    {
    }

    public interface IPredicateGroup : IPredicate
    {
    }

    public static class Predicates
    {
        /// <summary>
        /// The operator is ignored, so every field predicate tests equality (or IN for a list),
        /// whereas DapperExtensions honours each operator.
        /// </summary>
        public static IFieldPredicate Field<T>(Expression<Func<T, object>> expression, Operator op, object value) where T : class =>
            new FieldPredicate(typeof(T), PropertyMap.PropertyOf(expression).Name, value);

        public static IPredicateGroup Group(GroupOperator op, params IPredicate[] predicates) => new PredicateGroup(predicates);
    }

    internal interface ISqlPredicate
    {
        string GetSql(Dictionary<string, object> parameters);
    }

    internal class FieldPredicate : IFieldPredicate, ISqlPredicate
    {
        private readonly Type _entity;
        private readonly string _property;
        private readonly object _value;

        internal FieldPredicate(Type entity, string property, object value)
        {
            _entity = entity;
            _property = property;
            _value = value;
        }

        public string GetSql(Dictionary<string, object> parameters)
        {
            string column = "[" + Mappers.Get(_entity).Properties.First(p => p.Property.Name == _property).ColumnName + "]";
            if (!(_value is IEnumerable list) || _value is string)
                return "(" + column + " = " + Mappers.Parameter(parameters, _value) + ")";
            var names = list.Cast<object>().Select(v => Mappers.Parameter(parameters, v)).ToList();
            return names.Count == 0 ? "(1 = 0)" : "(" + column + " IN (" + string.Join(", ", names) + "))";
        }
    }

    internal class PredicateGroup : IPredicateGroup, ISqlPredicate
    {
        private readonly IPredicate[] _predicates;

        internal PredicateGroup(IPredicate[] predicates)
        {
            _predicates = predicates;
        }

        public string GetSql(Dictionary<string, object> parameters) =>
            "(" + string.Join(" AND ", _predicates.Select(p => ((ISqlPredicate)p).GetSql(parameters))) + ")";
    }
}
