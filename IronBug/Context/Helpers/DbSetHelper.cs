/*
 * Syncs a many-to-many navigation collection with a list of related rows by integer key: it finds
 * the owner entity, loads its collection, unlinks rows whose key is absent, links the missing keys
 * through Find, then saves. The owning context is found by reflection over the set's internal
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace IronBug.Context.Helpers
{
    public static class DbSetHelper
    {
        /// <summary>
        /// Makes the many-to-many collection of the entity with the given id hold exactly the given related rows
        /// (matched by key: the ones no longer given are unlinked, the new ones linked) and saves.
        /// </summary>
        public static void SaveManyToMany<TEntity, TRelated>(this DbSet<TEntity> set, IEnumerable<TRelated> related,
            Func<TEntity, int> entityKey, Func<TRelated, int> relatedKey,
            Expression<Func<TEntity, ICollection<TRelated>>> collection, int id)
            where TEntity : class
            where TRelated : class
        {
            var context = ContextOf(set);
            // Looks among the already tracked entities by entityKey before falling back to Find.
            var entity = set.Local.FirstOrDefault(e => entityKey(e) == id) ?? set.Find(id);
            var entry = context.Entry(entity).Collection(collection);

            // Without loading, links not yet in memory would be neither compared nor removed.
            if (!entry.IsLoaded)
            {
                entry.Load();
            }

            // Compiling the expression reads the same collection instance EF tracks, so the
            // removals and additions below are what SaveChanges writes.
            var current = collection.Compile()(entity);
            // Duplicate keys collapse: related keys 3, 3, 7 give [3, 7].
            var keys = related.Select(relatedKey).Distinct().ToList();

            // ToList snapshots the items to remove so the collection is not changed while it is
            // enumerated. With current keys {1, 3} and keys [3, 7], row 1 is unlinked here and 7
            // linked below.
            foreach (var item in current.Where(r => !keys.Contains(relatedKey(r))).ToList())
            {
                current.Remove(item);
            }

            var relatedSet = context.Set<TRelated>();

            foreach (var key in keys.Except(current.Select(relatedKey)).ToList())
            {
                current.Add(relatedSet.Find(key));
            }

            context.SaveChanges();
        }

        /// <summary>
        /// Walks the set's internal adapter, internal set and internal context to their Owner. The
        /// owner is cast to the DbContext of IronBug.Context, so the set must belong to a context
        /// derived from it.
        /// </summary>
        private static DbContext ContextOf<TEntity>(DbSet<TEntity> set) where TEntity : class
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            var adapter = set.GetType().GetInterface("System.Data.Entity.Internal.Linq.IInternalSetAdapter");
            var internalSet = adapter.GetProperty("InternalSet").GetValue(set);
            var internalContext = internalSet.GetType().GetProperty("InternalContext", flags).GetValue(internalSet);

            return (DbContext)internalContext.GetType().GetProperty("Owner", flags).GetValue(internalContext);
        }
    }
}
