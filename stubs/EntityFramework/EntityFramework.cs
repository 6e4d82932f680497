// Stand-in for Entity Framework 4 (System.Data.Entity.dll), which no registry serves for net10.0:
// only the members the Northwind model and domain service call. It tracks entities by key and
// hands their storage on to SQLite through Microsoft.Data.Sqlite.
namespace System.Data
{
    public enum EntityState { Detached = 1, Unchanged = 2, Added = 4, Deleted = 8, Modified = 16 }
}

namespace System.Data.EntityClient
{
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// EF4's EntityConnection wraps a store connection chosen by the provider named in an entity
    /// connection string; this stub is itself a SQLite connection and hands the string to
    /// Microsoft.Data.Sqlite as it stands.
    /// </summary>
    public class EntityConnection : SqliteConnection
    {
        public EntityConnection(string connectionString) : base(connectionString)
        {
        }
    }
}

namespace System.Data.Objects
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Xml.Linq;

    public class ObjectContext : IDisposable
    {
        internal readonly List<EntityObject> Tracked = new List<EntityObject>();

        // "name=X" names a connection string in the site's Web.config.
        public ObjectContext(string connectionString, string defaultContainerName)
        {
            if (connectionString.StartsWith("name="))
            {
                connectionString = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Web.config")).Descendants("add")
                    .First(add => "name=" + (string)add.Attribute("name") == connectionString).Attribute("connectionString").Value;
            }
            this.Connection = new EntityConnection(connectionString);
        }

        public DbConnection Connection { get; }

        public ObjectStateManager ObjectStateManager { get; } = new ObjectStateManager();

        public ObjectSet<TEntity> CreateObjectSet<TEntity>(string entitySetName) where TEntity : EntityObject, new()
        {
            return new ObjectSet<TEntity>(this, entitySetName);
        }

        // Writes every change in one transaction; the entities' states follow only when it commits.
        public int SaveChanges()
        {
            var changed = this.Tracked.Where(entity => entity.EntityState != EntityState.Unchanged).ToList();
            using (var transaction = this.Open().BeginTransaction())
            {
                changed.ForEach(this.Write);
                transaction.Commit();
            }
            foreach (var entity in changed)
            {
                if (entity.EntityState == EntityState.Deleted)
                {
                    this.Tracked.Remove(entity);
                    entity.Context = null;
                    entity.EntityState = EntityState.Detached;
                }
                else
                {
                    entity.EntityState = EntityState.Unchanged;
                }
            }
            return changed.Count;
        }

        public void Dispose()
        {
            this.Connection.Dispose();
        }

        internal static PropertyInfo[] Scalars(Type type)
        {
            return type.GetProperties().Where(property => property.IsDefined(typeof(EdmScalarPropertyAttribute))).ToArray();
        }

        internal static PropertyInfo[] Keys(Type type)
        {
            return Scalars(type).Where(property => property.GetCustomAttribute<EdmScalarPropertyAttribute>().EntityKeyProperty).ToArray();
        }

        // True when the owner's properties named as the entity's keys hold the entity's key values.
        internal static bool Matches(object owner, object entity)
        {
            return Keys(entity.GetType()).All(key => Equals(owner.GetType().GetProperty(key.Name).GetValue(owner), key.GetValue(entity)));
        }

        internal TEntity Track<TEntity>(TEntity entity, string entitySetName, EntityState state) where TEntity : EntityObject
        {
            entity.Context = this;
            entity.EntitySetName = entitySetName;
            entity.EntityState = state;
            this.Tracked.Add(entity);
            return entity;
        }

        internal DbConnection Open()
        {
            if (this.Connection.State != ConnectionState.Open)
            {
                this.Connection.Open();
            }
            return this.Connection;
        }

        internal DbCommand Command(string sql, IEnumerable<object> values)
        {
            var command = this.Open().CreateCommand();
            command.CommandText = sql;
            foreach (var value in values)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + command.Parameters.Count;
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        // An int key left at 0 is the store's to assign, as an identity column's was.
        private void Write(EntityObject entity)
        {
            var scalars = Scalars(entity.GetType());
            var keys = Keys(entity.GetType());
            var identity = keys.Length == 1 && keys[0].GetValue(entity) is 0 ? keys[0] : null;
            var columns = scalars.Except(keys).ToArray();
            var where = " WHERE " + string.Join(" AND ", keys.Select((key, i) => key.Name + " = @p" + i));
            string sql;
            PropertyInfo[] values;
            if (entity.EntityState == EntityState.Added)
            {
                values = scalars.Where(property => property != identity).ToArray();
                sql = "INSERT INTO " + entity.EntitySetName + " (" + string.Join(", ", values.Select(property => property.Name)) + ") VALUES ("
                    + string.Join(", ", values.Select((property, i) => "@p" + i)) + ")" + (identity == null ? "" : " RETURNING " + identity.Name);
            }
            else if (entity.EntityState == EntityState.Modified)
            {
                values = keys.Concat(columns).ToArray();
                sql = "UPDATE " + entity.EntitySetName + " SET " + string.Join(", ", columns.Select((property, i) => property.Name + " = @p" + (keys.Length + i))) + where;
            }
            else
            {
                values = keys;
                sql = "DELETE FROM " + entity.EntitySetName + where;
            }
            using (var command = this.Command(sql, values.Select(property => property.GetValue(entity))))
            {
                if (identity != null)
                {
                    identity.SetValue(entity, Convert.ToInt32(command.ExecuteScalar()));
                }
                else if (command.ExecuteNonQuery() != 1)
                {
                    // EF4 throws OptimisticConcurrencyException when a statement affects no rows;
                    // this stub throws DBConcurrencyException instead.
                    throw new DBConcurrencyException("Store update, insert, or delete statement affected an unexpected number of rows (0).");
                }
            }
        }
    }

    /// <summary>
    /// EF4's ChangeObjectState throws for an object the state manager does not hold; this stub sets
    /// the state on whatever entity it is given.
    /// </summary>
    public class ObjectStateManager
    {
        // The entity is one the context tracks; SaveChanges writes it in its new state.
        public void ChangeObjectState(object entity, EntityState entityState)
        {
            ((EntityObject)entity).EntityState = entityState;
        }
    }

    // The rows of the table named by the entity set, read when enumerated; one tracked object per key.
    public class ObjectSet<TEntity> : IQueryable<TEntity> where TEntity : EntityObject, new()
    {
        private readonly ObjectContext context;
        private readonly string entitySetName;
        private readonly IQueryable<TEntity> query;

        internal ObjectSet(ObjectContext context, string entitySetName)
        {
            this.context = context;
            this.entitySetName = entitySetName;
            // EF4 turns LINQ over an ObjectSet into SQL; here every query reads all of the table's
            // rows through Rows() and filters, joins and sorts them in memory.
            this.query = new EnumerableQuery<TEntity>(this.Rows());
        }

        public Type ElementType => typeof(TEntity);

        public Expression Expression => this.query.Expression;

        public IQueryProvider Provider => this.query.Provider;

        public void AddObject(TEntity entity)
        {
            this.context.Track(entity, this.entitySetName, EntityState.Added);
        }

        public void Attach(TEntity entity)
        {
            // EF4 throws when an object with the same key is already attached; this stub adds the
            // entity to the tracked list whatever is tracked already.
            this.context.Track(entity, this.entitySetName, EntityState.Unchanged);
        }

        public void DeleteObject(TEntity entity)
        {
            // EF4 throws for an object the context does not hold and detaches an Added one; this
            // stub only sets the state, so SaveChanges deletes a row only for an entity that is
            // already tracked.
            entity.EntityState = EntityState.Deleted;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.Rows().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private IEnumerable<TEntity> Rows()
        {
            var columns = ObjectContext.Scalars(typeof(TEntity));
            using (var command = this.context.Command("SELECT " + string.Join(", ", columns.Select(property => property.Name)) + " FROM " + this.entitySetName, new object[0]))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new TEntity();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        var type = Nullable.GetUnderlyingType(columns[i].PropertyType) ?? columns[i].PropertyType;
                        columns[i].SetValue(row, reader.IsDBNull(i) ? null : Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
                    }
                    yield return this.context.Tracked.OfType<TEntity>().FirstOrDefault(entity => ObjectContext.Matches(row, entity))
                        ?? this.context.Track(row, this.entitySetName, EntityState.Unchanged);
                }
            }
        }
    }
}

namespace System.Data.Objects.DataClasses
{
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Linq;

    public abstract class StructuralObject
    {
        public static T SetValidValue<T>(T value)
        {
            return value;
        }

        public static string SetValidValue(string value, bool isNullable)
        {
            if (value == null && !isNullable)
            {
                throw new ConstraintException("This property cannot be set to a null value.");
            }
            return value;
        }
    }

    public interface IEntityWithRelationships
    {
        RelationshipManager RelationshipManager { get; }
    }

    public abstract class EntityObject : StructuralObject, IEntityWithRelationships
    {
        private RelationshipManager relationshipManager;
        internal ObjectContext Context;
        internal string EntitySetName;

        public EntityState EntityState { get; internal set; } = EntityState.Detached;

        RelationshipManager IEntityWithRelationships.RelationshipManager => this.relationshipManager ??= new RelationshipManager(this);

        protected void ReportPropertyChanging(string property)
        {
        }

        protected void ReportPropertyChanged(string property)
        {
            if (this.EntityState == EntityState.Unchanged)
            {
                this.EntityState = EntityState.Modified;
            }
        }
    }

    public class RelationshipManager
    {
        private readonly EntityObject owner;
        private readonly Dictionary<string, object> references = new Dictionary<string, object>();

        internal RelationshipManager(EntityObject owner)
        {
            this.owner = owner;
        }

        public EntityReference<TTargetEntity> GetRelatedReference<TTargetEntity>(string relationshipName, string targetRoleName) where TTargetEntity : class
        {
            if (!this.references.ContainsKey(relationshipName))
            {
                this.InitializeRelatedReference(relationshipName, targetRoleName, new EntityReference<TTargetEntity>());
            }
            return (EntityReference<TTargetEntity>)this.references[relationshipName];
        }

        public void InitializeRelatedReference<TTargetEntity>(string relationshipName, string targetRoleName, EntityReference<TTargetEntity> entityReference) where TTargetEntity : class
        {
            entityReference.Owner = this.owner;
            this.references[relationshipName] = entityReference;
        }
    }

    // The related entity is the tracked one whose key the owner holds under the same name.
    public class EntityReference<TEntity> where TEntity : class
    {
        internal EntityObject Owner;

        public TEntity Value
        {
            get
            {
                // EF4 holds the related object itself, so a reference works between detached
                // entities; this stub looks it up among the context's tracked entities, gives null
                // while the owner is detached, and its setter stores only key values.
                return this.Owner.Context?.Tracked.OfType<TEntity>().FirstOrDefault(entity => ObjectContext.Matches(this.Owner, entity));
            }
            set
            {
                foreach (var key in ObjectContext.Keys(typeof(TEntity)))
                {
                    this.Owner.GetType().GetProperty(key.Name).SetValue(this.Owner, key.GetValue(value));
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EdmEntityTypeAttribute : Attribute
    {
        public string NamespaceName { get; set; }

        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmScalarPropertyAttribute : Attribute
    {
        public bool EntityKeyProperty { get; set; }

        public bool IsNullable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmRelationshipNavigationPropertyAttribute : Attribute
    {
        public EdmRelationshipNavigationPropertyAttribute(string relationshipNamespaceName, string relationshipName, string targetRoleName)
        {
        }
    }
}
