/*
 * Wraps a LINQ to SQL ChangeConflictException in a new one whose message adds a report of every
 * conflict the DataContext still holds. The constructor builds that report before calling the base
 * constructor, so the context's ChangeConflicts must still be filled when it runs. Only the inner
 * exception's message is carried over, not the exception object itself.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Text;

namespace TelroZa.Components
{
    public class ChangeConflictExceptionWithDetails : ChangeConflictException
    {
        /// <summary>
        /// The report is appended after a single space, so the text runs straight on from the inner
        /// message.
        /// </summary>
        public ChangeConflictExceptionWithDetails(ChangeConflictException inner, DataContext context) :
            base(inner.Message + " " + GetChangeConflictExceptionDetailString(context)) { }

        private static string GetChangeConflictExceptionDetailString(DataContext context)
        {
            StringBuilder sb = new StringBuilder();

            foreach (ObjectChangeConflict cc in context.ChangeConflicts)
            {
                // The mapping is looked up by the conflicting object's runtime type, so that type
                // must be a mapped table.
                MetaTable metatable = context.Mapping.GetTable(cc.Object.GetType());
                sb.AppendFormat("Table name: {0}", metatable.TableName);
                sb.AppendLine();
                foreach (MemberChangeConflict mc in cc.MemberConflicts)
                {
                    sb.AppendFormat("Column name : {0}", mc.Member.Name);
                    sb.AppendLine();
                    sb.AppendFormat("Original value : {0}", mc.OriginalValue);
                    sb.AppendLine();
                    sb.AppendFormat("Current value : {0}", mc.CurrentValue);
                    sb.AppendLine();
                    sb.AppendFormat("Database value : {0}", mc.DatabaseValue);
                    sb.AppendLine();
                    // The extra blank line separates each column's block from the next one.
                    sb.AppendLine();
                }
            }

            return sb.ToString();
        }
    }
}
