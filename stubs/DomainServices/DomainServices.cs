// Stand-in for WCF RIA Services (System.ServiceModel.DomainServices.*), which no registry serves:
// only the members NorthwindDomainService and its host call. Submit runs a change set through the
// service's InsertX / UpdateX / DeleteX methods, then persists it.
namespace System.ServiceModel.DomainServices.Hosting
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.DomainServices.Server
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class QueryAttribute : Attribute
    {
        public bool IsDefault { get; set; }
    }

    public enum DomainOperation { Insert, Update, Delete }

    public sealed class ChangeSetEntry
    {
        public ChangeSetEntry(object entity, object originalEntity, DomainOperation operation)
        {
            this.Entity = entity;
            this.OriginalEntity = originalEntity;
            this.Operation = operation;
        }

        public object Entity { get; }

        public object OriginalEntity { get; }

        public DomainOperation Operation { get; }
    }

    public sealed class ChangeSet
    {
        public ChangeSet(IEnumerable<ChangeSetEntry> changeSetEntries)
        {
            this.ChangeSetEntries = changeSetEntries.ToList();
        }

        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get; }

        public TEntity GetOriginal<TEntity>(TEntity clientEntity) where TEntity : class
        {
            return (TEntity)this.ChangeSetEntries.First(entry => entry.Entity == clientEntity).OriginalEntity;
        }
    }

    public abstract class DomainService : IDisposable
    {
        protected ChangeSet ChangeSet { get; private set; }

        // Each entry goes to the method named by its operation and its entity's type, e.g. InsertCustomer.
        public virtual bool Submit(ChangeSet changeSet)
        {
            // Unlike RIA Services, whose Submit authorizes and validates a change set before
            // running its operations, this stub calls each entry's method at once and then
            // persists.
            this.ChangeSet = changeSet;
            foreach (var entry in changeSet.ChangeSetEntries)
            {
                this.GetType().GetMethod(entry.Operation.ToString() + entry.Entity.GetType().Name)
                    .Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { entry.Entity }, null);
            }
            return this.PersistChangeSet();
        }

        protected abstract bool PersistChangeSet();

        public virtual void Dispose()
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    using System.Data;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.ServiceModel.DomainServices.Server;

    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext objectContext;

        protected TContext ObjectContext => this.objectContext ??= new TContext();

        protected override bool PersistChangeSet()
        {
            // This stub always returns true and lets SaveChanges exceptions propagate, whereas the
            // library's version handles optimistic concurrency conflicts itself.
            this.ObjectContext.SaveChanges();
            return true;
        }

        public override void Dispose()
        {
            this.objectContext?.Dispose();
        }
    }

    public static class ObjectContextExtensions
    {
        // The current entity is saved whole, so the original is not needed to tell what changed.
        public static void AttachAsModified<TEntity>(this ObjectSet<TEntity> objectSet, TEntity current, TEntity original) where TEntity : EntityObject, new()
        {
            objectSet.Attach(current);
            current.EntityState = EntityState.Modified;
        }
    }
}
