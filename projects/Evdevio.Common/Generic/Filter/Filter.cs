/*
 * Collects AND-joined query conditions for entity type T as column names with one value or a list
 * of values, and BaseService.Where turns them into a parameterized WHERE clause. Property
 * selectors are resolved to column names through the DbColumn attribute, and the property name is
 * used when no column name is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Evdevio.Generic.Attribute;

namespace Evdevio.Generic.Filter
{
    /// <summary>
    /// AND-joined conditions on the mapped columns of T: equality (Add) or membership (AddList).
    /// </summary>
    public class Filter<T>
    {
        /// <summary>
        /// Value is used when Values is null; a non-null Values, even an empty one, makes the
        /// condition a membership test.
        /// </summary>
        public class Condition
        {
            public string ColumnName { get; set; }
            public object Value { get; set; }
            public IList<object> Values { get; set; }
        }

        private readonly List<Condition> _conditions = new List<Condition>();

        public IList<Condition> Conditions { get { return _conditions; } }

        public Filter<T> Add(Expression<Func<T, object>> selector, object value)
        {
            _conditions.Add(new Condition { ColumnName = GetColumnName(selector), Value = value });
            return this;
        }

        public Filter<T> AddList(Expression<Func<T, object>> selector, IEnumerable values)
        {
            List<object> list = new List<object>();
            // The sequence is copied at once, so later changes to it don't reach the filter; an
            // empty sequence gives a condition that BaseService turns into 0 = 1, matching no
            // rows.
            foreach (object value in values) list.Add(value);
            _conditions.Add(new Condition { ColumnName = GetColumnName(selector), Values = list });
            return this;
        }

        public static string GetColumnName(PropertyInfo property)
        {
            DbColumn column = (DbColumn)System.Attribute.GetCustomAttribute(property, typeof(DbColumn));
            // A DbColumn with an empty ColumnName, or no attribute at all, keeps the property
            // name; for example, a property Name without an attribute maps to column Name.
            return (column != null && !String.IsNullOrEmpty(column.ColumnName)) ? column.ColumnName : property.Name;
        }

        private static string GetColumnName(Expression<Func<T, object>> selector)
        {
            Expression body = selector.Body;
            // A value-type property is boxed to object, which wraps the member access in a Convert
            // node, so unwrapping it reaches the MemberExpression; a selector that is not a plain
            // property access fails the cast.
            if (body is UnaryExpression) body = ((UnaryExpression)body).Operand;
            return GetColumnName((PropertyInfo)((MemberExpression)body).Member);
        }
    }
}
