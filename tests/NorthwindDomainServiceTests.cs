/*
 * Runs NorthwindDomainService against a SQLite file that the constructor deletes and rebuilds with
 * Program.CreateDatabase before every test. Writes go through Submit, which wraps entities in a
 * change set of one operation on a short-lived service. Reads go through Query, which copies a
 * service query into an array before that service is disposed. Some tests keep one service open
 * while another submits, to check what happens to entities the open one already tracks.
 */
namespace SilverlightApplication1.Tests
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.IO;
    using System.Linq;
    using System.ServiceModel.DomainServices.Server;
    using Microsoft.Data.Sqlite;
    using SilverlightApplication1.Example;
    using SilverlightApplication1.Web;
    using Xunit;

    // Each test starts on a fresh database made from Northwind.sql; a class's tests run one at a time.
    public class NorthwindDomainServiceTests
    {
        public NorthwindDomainServiceTests()
        {
            using (var context = new NorthwindEntities())
            {
                // Pooled connections from earlier tests can still hold the file open; clearing the
                // pools closes them before the delete, which does nothing when the file is
                // missing.
                SqliteConnection.ClearAllPools();
                File.Delete(new SqliteConnectionStringBuilder(context.Connection.ConnectionString).DataSource);
            }
            Program.CreateDatabase();
        }

        // As the host does, each request gets a new service.
        private static void Submit(DomainOperation operation, params object[] entities)
        {
            using (var service = new NorthwindDomainService())
            {
                // All entities share one change set, so they are persisted together; the
                // foreign-key test relies on this.
                service.Submit(new ChangeSet(entities.Select(entity => new ChangeSetEntry(entity, null, operation))));
            }
        }

        private static T[] Query<T>(Func<NorthwindDomainService, IQueryable<T>> query)
        {
            using (var service = new NorthwindDomainService())
            {
                // ToArray runs inside the using block because the rows are read over the service's
                // connection, which disposing the service closes.
                return query(service).ToArray();
            }
        }

        [Fact]
        public void CustomersAreAddedChangedListedAndRemoved()
        {
            Submit(DomainOperation.Insert, new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds" });
            // A fresh Customer that carries only the key and the new name is enough for the
            // update, as the next assertion checks.
            Submit(DomainOperation.Update, new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds Futterkiste" });
            Assert.Equal("Alfreds Futterkiste", Query(service => service.GetCustomers()).Single().CompanyName);
            Submit(DomainOperation.Delete, new Customer { CustomerID = "ALFKI" });
            Assert.Empty(Query(service => service.GetCustomers()));
        }

        [Fact]
        public void OrdersAreAddedChangedListedAndRemoved()
        {
            var order = new Order { CustomerID = "ALFKI", EmployeeID = 5 };
            Submit(DomainOperation.Insert, order);
            // Order.OrderID was 0 and now holds the id the insert took from the store; this update
            // leaves EmployeeID unset, and the assertion below shows it saved as null, so an
            // update writes every column.
            Submit(DomainOperation.Update, new Order { OrderID = order.OrderID, CustomerID = "ANATR", OrderDate = new DateTime(2026, 12, 1) });
            var saved = Query(service => service.GetOrders()).Single();
            Assert.Equal("ANATR", saved.CustomerID);
            Assert.Null(saved.EmployeeID);
            Assert.Equal(new DateTime(2026, 12, 1), saved.OrderDate);
            using (var service = new NorthwindDomainService())
            {
                // An order the service tracks, removed by another request, is inserted again.
                var tracked = service.GetOrders().Single();
                Submit(DomainOperation.Delete, new Order { OrderID = order.OrderID });
                // tracked keeps its nonzero OrderID, so the insert writes that key explicitly
                // instead of taking a new one, and the later delete by that id finds the row.
                service.Submit(new ChangeSet(new[] { new ChangeSetEntry(tracked, null, DomainOperation.Insert) }));
            }
            Assert.Equal("ANATR", Query(service => service.GetOrders()).Single().CustomerID);
            Submit(DomainOperation.Delete, new Order { OrderID = order.OrderID });
            Assert.Empty(Query(service => service.GetOrders()));
        }

        [Fact]
        public void OrderDetailsAreAddedChangedListedAndRemoved()
        {
            var order = new Order();
            Submit(DomainOperation.Insert, order);
            Submit(DomainOperation.Insert, Order_Detail.CreateOrder_Detail(order.OrderID, 11, 14m, 12, 0f));
            Submit(DomainOperation.Update, Order_Detail.CreateOrder_Detail(order.OrderID, 11, 12.5m, 6, 0.1f));
            var saved = Query(service => service.GetOrder_Details()).Single();
            Assert.Equal((12.5m, (short)6, 0.1f), (saved.UnitPrice, saved.Quantity, saved.Discount));
            using (var service = new NorthwindDomainService())
            {
                var tracked = service.GetOrder_Details().Single();
                Submit(DomainOperation.Delete, Order_Detail.CreateOrder_Detail(order.OrderID, 11, 0m, 0, 0f));
                service.Submit(new ChangeSet(new[] { new ChangeSetEntry(tracked, null, DomainOperation.Insert) }));
            }
            Assert.Equal(12.5m, Query(service => service.GetOrder_Details()).Single().UnitPrice);
            Submit(DomainOperation.Delete, Order_Detail.CreateOrder_Detail(order.OrderID, 11, 0m, 0, 0f));
            Assert.Empty(Query(service => service.GetOrder_Details()));
        }

        [Fact]
        public void OrdersAndOrderDetailsJoinEachDetailToItsOrder()
        {
            var first = new Order { CustomerID = "ALFKI", EmployeeID = 5 };
            var second = new Order { CustomerID = "ANATR", EmployeeID = 7, OrderDate = new DateTime(2026, 12, 1) };
            Submit(DomainOperation.Insert, first, second);
            // The details are listed in the opposite order to their orders; sorting by ProductID
            // below puts the first order's detail ahead, so each expected array lists the first
            // order's values, then the second's.
            Submit(DomainOperation.Insert, Order_Detail.CreateOrder_Detail(second.OrderID, 42, 9.8m, 10, 0f), Order_Detail.CreateOrder_Detail(first.OrderID, 11, 14m, 12, 0f));
            var rows = Query(service => service.GetOrdersAndOrderDetails()).OrderBy(row => row.ProductID).ToArray();
            Assert.Equal(new[] { "ALFKI", "ANATR" }, rows.Select(row => row.CustomerID));
            Assert.Equal(new int?[] { 5, 7 }, rows.Select(row => row.EmployeeID));
            Assert.Equal(new DateTime?[] { null, new DateTime(2026, 12, 1) }, rows.Select(row => row.OrderDate));
            Assert.Equal(new[] { 14m, 9.8m }, rows.Select(row => row.UnitPrice));
            // Each row keeps its one key from load to load, and a client can set it.
            var keys = typeof(OrdersAndOrderDetails).GetProperties().Where(property => property.IsDefined(typeof(KeyAttribute), false)).ToArray();
            Func<OrdersAndOrderDetails, string> key = row => string.Join(",", keys.Select(property => property.GetValue(row)));
            Assert.All(keys, property => Assert.True(property.CanWrite));
            // Distinct must drop nothing for the sequences to match, so every row's key is unique,
            // and the second load must give the same keys in the same order.
            Assert.Equal(rows.Select(key).Distinct(), Query(service => service.GetOrdersAndOrderDetails()).OrderBy(row => row.ProductID).Select(key));
        }

        [Fact]
        public void ADetailReachesItsOrder()
        {
            var order = new Order { CustomerID = "ALFKI" };
            Submit(DomainOperation.Insert, order);
            var detail = Order_Detail.CreateOrder_Detail(0, 11, 14m, 12, 0f);
            // The detail starts with order id 0; assigning Order copies the order's store-assigned
            // key into it before the insert.
            detail.Order = order;
            Submit(DomainOperation.Insert, detail);
            using (var service = new NorthwindDomainService())
            {
                // ToArray first loads the order into this service's context; the detail's Order
                // then resolves to that same tracked object, which Assert.Same checks.
                var saved = service.GetOrders().ToArray().Single();
                Assert.Same(saved, service.GetOrder_Details().Single().Order);
            }
        }

        [Fact]
        public void InsertedOrdersTakeTheStoresNewOrderIDs()
        {
            var first = new Order();
            var second = new Order();
            Submit(DomainOperation.Insert, first, second);
            // Both orders left OrderID at 0 in one change set; each took its own id from the
            // store, and they are read back in insertion order.
            Assert.Equal(new[] { first.OrderID, second.OrderID }, Query(service => service.GetOrders()).Select(order => order.OrderID));
            Assert.NotEqual(first.OrderID, second.OrderID);
        }

        [Fact]
        public void DeletingACustomerTheServiceTracksRemovesIt()
        {
            Submit(DomainOperation.Insert, new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds" });
            using (var service = new NorthwindDomainService())
            {
                var customer = service.GetCustomers().Single();
                // Unlike the Delete calls above, this entity came from the service's own query, so
                // it is already tracked when the delete runs.
                service.Submit(new ChangeSet(new[] { new ChangeSetEntry(customer, null, DomainOperation.Delete) }));
            }
            Assert.Empty(Query(service => service.GetCustomers()));
        }

        [Fact]
        public void ADetailOfAMissingOrderIsRefusedAndNothingOfItsChangeSetIsSaved()
        {
            var customer = new Customer { CustomerID = "ALFKI", CompanyName = "Alfreds" };
            // No order 99 exists, so SQLite refuses the detail; because customer and detail share
            // one change set, the customer's insert is undone too, which the last assertion
            // checks.
            var error = Assert.Throws<SqliteException>(() => Submit(DomainOperation.Insert, customer, Order_Detail.CreateOrder_Detail(99, 11, 14m, 12, 0f)));
            Assert.Contains("FOREIGN KEY", error.Message);
            Assert.Empty(Query(service => service.GetCustomers()));
        }
    }
}
