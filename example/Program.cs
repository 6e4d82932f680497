// Does the host's part for NorthwindDomainService, as the RIA Services site did:
//   dotnet run --project example -- METHOD [Property=value ...]
// A query method prints its rows; InsertX, UpdateX and DeleteX submit a one-entry change set.
namespace SilverlightApplication1.Example
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel.DomainServices.Server;
    using Microsoft.Data.Sqlite;
    using SilverlightApplication1.Web;

    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                // Runs before the method lookup, so every run, even a failing one, first makes
                // sure the schema exists.
                CreateDatabase();
                // With no arguments the name is empty, GetMethod finds nothing, and the
                // MissingMethodException's message is printed with exit code 1.
                var method = typeof(NorthwindDomainService).GetMethod(args.FirstOrDefault() ?? "")
                    ?? throw new MissingMethodException(nameof(NorthwindDomainService), args.FirstOrDefault());
                using (var service = new NorthwindDomainService())
                {
                    // A parameterless method is taken to be a query; its result is enumerated and
                    // each row is printed on one line.
                    if (method.GetParameters().Length == 0)
                    {
                        foreach (var row in (IEnumerable)method.Invoke(service, null))
                        {
                            Print(row);
                        }
                        return 0;
                    }
                    // Otherwise the first parameter's type is the entity to build, through its
                    // parameterless constructor, from the remaining Property=value arguments.
                    var entity = Activator.CreateInstance(method.GetParameters()[0].ParameterType);
                    // Splitting at the first '=' only keeps later ones in the value, so Name=a=b
                    // sets "a=b"; an argument without '=' has no value and ends in the catch.
                    foreach (var pair in args.Skip(1).Select(arg => arg.Split('=', 2)))
                    {
                        var property = entity.GetType().GetProperty(pair[0]) ?? throw new MissingMemberException(entity.GetType().Name, pair[0]);
                        // Nullable types are unwrapped so that EmployeeID=5 converts to int before
                        // it is stored in the int? property.
                        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(entity, Convert.ChangeType(pair[1], type, CultureInfo.InvariantCulture));
                    }
                    // The operation is the first of Insert, Update and Delete that starts the
                    // method name, so UpdateOrder gives Update; a name that matches none makes
                    // First throw.
                    var operation = Enum.GetValues<DomainOperation>().First(o => method.Name.StartsWith(o.ToString()));
                    service.Submit(new ChangeSet(new[] { new ChangeSetEntry(entity, null, operation) }));
                    Print(entity);
                    return 0;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        // Creates the database from Northwind.sql when the connection string's data source does not exist yet.
        public static void CreateDatabase()
        {
            using (var context = new NorthwindEntities())
            {
                if (!File.Exists(new SqliteConnectionStringBuilder(context.Connection.ConnectionString).DataSource))
                {
                    context.Connection.Open();
                    using (var command = context.Connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Northwind.sql"));
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        private static void Print(object row)
        {
            // DeclaredOnly leaves out the inherited EntityState, and the filter drops
            // reference-typed properties other than string; a null value prints as empty, e.g.
            // EmployeeID=.
            Console.WriteLine(string.Join(" ", row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(row), CultureInfo.InvariantCulture))));
        }
    }
}
