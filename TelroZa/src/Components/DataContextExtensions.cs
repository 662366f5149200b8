/*
 * Extension helpers for LINQ to SQL. Two submit wrappers settle concurrency conflicts in opposite
 * directions. One check makes sure an entity has no dependent rows before it is removed. Another
 * checks string lengths against the mapped column types before a submit. CanBeExcluded reads
 * Association attributes by reflection and runs raw count queries on a context it gets from the
 * entity, while the length check reads only Column attributes and never queries the database.
 */
using PrivatraUtil3;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using PrivatraUtil3.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Components
{
    public static class DataContextExtensions
    {
        public static void SubmitKeepChanges(this DataContext dataContext)
        {
            try
            {
                // ContinueOnConflict makes SubmitChanges try every pending change and collect all
                // conflicts before it throws, so the loop below sees the whole set and not just
                // the first one.
                dataContext.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException)
            {
                // KeepChanges refreshes each conflicting object from the database but keeps the
                // values changed here. The exception is swallowed, and no second submit happens in
                // this method.
                foreach (ObjectChangeConflict conflict in dataContext.ChangeConflicts)
                    conflict.Resolve(RefreshMode.KeepChanges);
            }
        }
        public static void SubmitOverwrite(this DataContext dataContext)
        {
            try
            {
                dataContext.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException)
            {
                // OverwriteCurrentValues replaces the in-memory values with the database ones,
                // which drops local edits to the conflicting objects.
                foreach (ObjectChangeConflict conflict in dataContext.ChangeConflicts)
                    conflict.Resolve(RefreshMode.OverwriteCurrentValues);
            }
        }

        public static bool CanBeExcluded<T>(this T obj, Expression<Func<T, object>> propertiesToIgnore = null)
            where T : class
        {
            DataContext db = null;
            bool canBeExcluded = true;
            // Returned names are compared with property names, so each property named in
            // propertiesToIgnore is skipped. With no expression, every public property is
            // examined.
            string[] arguments = propertiesToIgnore != null ? CustomExpressionHelper.GetArguments(propertiesToIgnore) : Array.Empty<string>();

            foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties().Where(p => !arguments.Contains(p.Name)))
            {
                AssociationAttribute assocationAttribute = ReflectionHelper.GetAttribute<AssociationAttribute>(propertyInfo, false);
                if (assocationAttribute != null)
                {
                    // A non-unique, non-foreign-key association is taken as a collection. Its type
                    // must have exactly one generic argument whose Table name is queried,
                    // otherwise Single throws.
                    if (!assocationAttribute.IsUnique && !assocationAttribute.IsForeignKey)
                    {
                        string otherTable = ReflectionHelper.GetAttribute<TableAttribute>(propertyInfo.PropertyType.GetGenericArguments().Single().UnderlyingSystemType, false).Name;
                        testForInstance(otherTable, assocationAttribute.OtherKey, ReflectionHelper.GetValue(obj, assocationAttribute.ThisKey));
                    }
                    else if ((assocationAttribute.IsUnique) && (!assocationAttribute.IsForeignKey))
                    {
                        // For a unique, non-foreign-key association the table name is the property
                        // type's class name, not its Table attribute. Foreign-key associations are
                        // never tested.
                        testForInstance(propertyInfo.PropertyType.Name, assocationAttribute.OtherKey, ReflectionHelper.GetValue(obj, assocationAttribute.ThisKey));
                    }

                    // Each test overwrites canBeExcluded, so stopping at the first false keeps a
                    // later empty table from setting it back to true.
                    if (!canBeExcluded) break;
                }
            }

            return canBeExcluded;

            void testForInstance(string tableName, string tableProperty, object value)
            {
                // The context is fetched once, at the first association that needs a query, and
                // then reused.
                db = db ?? obj.GetContextFromEntity();
                // The key value goes in as parameter {0}, while the table and column names come
                // from the mapping attributes. A count of 3 gives false, a count of 0 gives true,
                // and a null result also gives false.
                int? result = db.ExecuteQuery<int?>($"select count(1) as ['EMPTY'] from {tableName} where {tableProperty} = {{0}} ", value).Single();
                canBeExcluded = result == 0;
            }
        }

        public static void ValidateStringLengthsOnEntity(this object item)
        {
            if (item == null) return;
            var errors = new List<Exception>();

            foreach (var prop in item.GetType().GetProperties().Where(a => a.PropertyType == typeof(string)))
            {
                var attributes = (ColumnAttribute[])prop.GetCustomAttributes(typeof(ColumnAttribute), false);
                if (attributes.Length > 0)
                {
                    var column = attributes[0];
                    // Only the first Column attribute counts, and a column with no explicit DbType
                    // is not checked.
                    if (column.DbType == null) continue;

                    var index1 = column.DbType.IndexOf('(');
                    var index2 = column.DbType.IndexOf(')');
                    if (index1 < 0 || index2 <= index1) continue;
                    // For DbType "NVarChar(50) NOT NULL" the text between '(' and ')' is "50". A
                    // type without parentheses, such as "Int", is skipped by the check above.
                    var lengthStr = column.DbType.Substring(index1 + 1, index2 - index1 - 1);

                    // "MAX" in any letter case means no limit. Any other non-numeric text here
                    // makes int.Parse throw.
                    var length = lengthStr.Equals("max", StringComparison.CurrentCultureIgnoreCase) ? int.MaxValue : int.Parse(lengthStr);

                    var value = (string)prop.GetValue(item, null);
                    // A null string counts as length 0 and always passes.
                    var itemLength = value?.Length ?? 0;

                    if (itemLength > length)
                    {
                        errors.Add(new Exception($"Property {prop.Name} with value '{value}' has a length of {itemLength} but the max is {length}"));
                    }
                }
            }

            // All violations are gathered before anything is thrown, so one call reports every bad
            // property.
            if (errors.Any())
            {
                if (errors.Count == 1)
                {
                    throw errors[0];
                }

                // Each message gets a leading tab and the messages are joined by new lines. The
                // first one follows the colon directly.
                throw new Exception("Multiple fields have string length issues:" + string.Join(Environment.NewLine, errors.Select(a => "\t" + a.Message).ToArray()));
            }
        }
    }
}
