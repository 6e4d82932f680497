/*
 * Exposes the Customer, Order and Order_Detail sets of a Northwind Entity Framework context to
 * clients as a RIA domain service, plus a read-only joined view of orders and their detail lines.
 * The query methods hand back IQueryable sources straight from ObjectContext, so nothing runs
 * against the database until the result is enumerated. The insert, update and delete methods only
 * stage state changes in that shared context for one submitted change set. Writing those changes
 * to the store is left to the LinqToEntitiesDomainService base, so these methods must not save on
 * their own. Each entity type follows the same three-step pattern, so a change to one usually
 * belongs in all three.
 */
namespace SilverlightApplication1.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Linq;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;


    /// <summary>
    /// EnableClientAccess makes the service's operations reachable from client applications.
    /// Without it, the methods below are not exposed.
    /// </summary>
    [EnableClientAccess()]
    				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=19, Column=4)]
    public class NorthwindDomainService : LinqToEntitiesDomainService<NorthwindEntities>
    {
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=19, Column=4)]
        public NorthwindDomainService()
        {
        }
        
        /// <summary>
        /// Marks this as the default query for Customer, the one the framework uses when a client
        /// asks for that entity type.
        /// </summary>
        [Query(IsDefault = true)]
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=27, Column=8)]
        public IQueryable<Customer> GetCustomers()
        {
            // Returns the whole ObjectSet, unfiltered and not yet executed. Any filtering, sorting
            // or paging is composed onto it later.
            return this.ObjectContext.Customers;
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=33, Column=8)]
        public void InsertCustomer(Customer customer)
        {
            // A detached entity is not tracked by the context, so AddObject starts tracking it as
            // Added. An entity already tracked, for example one reached through a related entity's
            // graph, is instead switched to Added so it is inserted on save.
            if ((customer.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Customers.AddObject(customer);
            }
            else
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(customer, EntityState.Added);
            }
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=45, Column=8)]
        public void UpdateCustomer(Customer currentCustomer)
        {
            // GetOriginal reads the original values from the change set being submitted, so this
            // only works while the framework is processing a submit. AttachAsModified attaches the
            // current entity and compares it against those values to mark it modified.
            this.ObjectContext.Customers.AttachAsModified(currentCustomer, this.ChangeSet.GetOriginal(currentCustomer));
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=50, Column=8)]
        public void DeleteCustomer(Customer customer)
        {
            // DeleteObject works only on entities the context tracks. A detached entity is
            // therefore attached first, in the Unchanged state, and then marked Deleted.
            if ((customer.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Customers.Attach(customer);
            }
            this.ObjectContext.Customers.DeleteObject(customer);
        }
        
        /// <summary>
        /// Default query for Order. Like GetCustomers, it returns the unexecuted ObjectSet.
        /// </summary>
        [Query(IsDefault = true)]
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=63, Column=8)]
        public IQueryable<Order> GetOrders()
        {
            return this.ObjectContext.Orders;
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=69, Column=8)]
        public void InsertOrder(Order order)
        {
            // Same detached-versus-tracked split as InsertCustomer: detached orders are added, and
            // already-tracked ones are switched to Added.
            if ((order.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Orders.AddObject(order);
            }
            else
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(order, EntityState.Added);
            }
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=81, Column=8)]
        public void UpdateOrder(Order currentOrder)
        {
            // Relies on the current submit's change set for the original values, as UpdateCustomer
            // does.
            this.ObjectContext.Orders.AttachAsModified(currentOrder, this.ChangeSet.GetOriginal(currentOrder));
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=86, Column=8)]
        public void DeleteOrder(Order order)
        {
            // Attach-then-delete, as in DeleteCustomer, because DeleteObject needs a tracked
            // entity.
            if ((order.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Orders.Attach(order);
            }
            this.ObjectContext.Orders.DeleteObject(order);
        }
        
        /// <summary>
        /// Default query for Order_Detail. The entity's key is the OrderID and ProductID pair.
        /// </summary>
        [Query(IsDefault = true)]
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=99, Column=8)]
        public IQueryable<Order_Detail> GetOrder_Details()
        {
            return this.ObjectContext.Order_Details;
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=105, Column=8)]
        public void InsertOrder_Detail(Order_Detail order_Detail)
        {
            // Same insert pattern as for customers and orders, applied to detail lines.
            if ((order_Detail.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Order_Details.AddObject(order_Detail);
            }
            else
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(order_Detail, EntityState.Added);
            }
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=117, Column=8)]
        public void UpdateOrder_Detail(Order_Detail currentOrder_Detail)
        {
            // Original values come from the submit's change set, so a detail line's key pair
            // identifies which row is updated.
            this.ObjectContext.Order_Details.AttachAsModified(currentOrder_Detail, this.ChangeSet.GetOriginal(currentOrder_Detail));
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=122, Column=8)]
        public void DeleteOrder_Detail(Order_Detail order_Detail)
        {
            // A detached detail line is attached so that DeleteObject can mark it Deleted.
            if ((order_Detail.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Order_Details.Attach(order_Detail);
            }
            this.ObjectContext.Order_Details.DeleteObject(order_Detail);
        }
        
        				/// <summary>
        				/// Read-only: the class has no insert, update or delete method for
        				/// OrdersAndOrderDetails, so clients can only query it.
        				/// </summary>
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=131, Column=8)]
        public IQueryable<OrdersAndOrderDetails> GetOrdersAndOrderDetails()
        {
            // Inner join on OrderID, projected into a non-entity type inside the query, so the
            // join runs in the database. Detail lines with no matching order are dropped. Each
            // matching pair gives one row, so an order with three detail lines yields three rows
            // that repeat its CustomerID, EmployeeID and OrderDate.
            return from order_Detail in ObjectContext.Order_Details
join order in ObjectContext.Orders on order_Detail.OrderID equals order.OrderID
select new OrdersAndOrderDetails() { OrderID = order_Detail.OrderID, ProductID = order_Detail.ProductID, UnitPrice = order_Detail.UnitPrice, Quantity = order_Detail.Quantity, Discount = order_Detail.Discount, CustomerID = order.CustomerID, EmployeeID = order.EmployeeID, OrderDate = order.OrderDate };
        }
    }
    
    				/// <summary>
    				/// Flat row type for the join above. Its identity is the OrderID and ProductID
    				/// key pair, not the ID property.
    				/// </summary>
    				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=151, Column=4)]
    public class OrdersAndOrderDetails
    {
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=151, Column=4)]
        public OrdersAndOrderDetails()
        {
        }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=153, Column=8)]
        [Display(AutoGenerateField = false)]
        public System.Guid ID { get; } = Guid.NewGuid();
        
        				/// <summary>
        				/// OrderID and ProductID together form the key. For example, order 10248
        				/// with products 11 and 42 gives two distinct rows, (10248, 11) and (10248,
        				/// 42). A repeated pair would collide.
        				/// </summary>
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=155, Column=8)]
        [Key()]
        public int OrderID { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=156, Column=8)]
        [Key()]
        public int ProductID { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=157, Column=8)]
        public decimal UnitPrice { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=158, Column=8)]
        public short Quantity { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=159, Column=8)]
        public float Discount { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=160, Column=8)]
        public string CustomerID { get; set; }
        
        				/// <summary>
        				/// EmployeeID and OrderDate are copied from the order and stay null when
        				/// the order has none.
        				/// </summary>
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=161, Column=8)]
        public Nullable<int> EmployeeID { get; set; }
        
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.cs", Line=162, Column=8)]
        public Nullable<System.DateTime> OrderDate { get; set; }
    }
}
