/*
 * Adds a partial declaration to the Order_Detail entity that names a nested metadata class through
 * MetadataTypeAttribute. Data annotations placed on that class's properties are applied to the
 * entity's properties with the same names, so the names here must keep matching the entity's
 * members. None of these properties carries a data annotation, so the metadata class adds no
 * validation or display rules.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SilverlightApplication1.Web
{
    				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\Northwind.Designer.cs", Line=911, Column=4)]
    [MetadataTypeAttribute(typeof(Order_Detail.Order_DetailMetadata))]
    public partial class Order_Detail
    {
        #region Metadata
        
        				/// <summary>
        				/// Only its property names and attributes matter. Matching is done by name,
        				/// so renaming an entity property without renaming its counterpart here
        				/// drops whatever attributes were placed on it.
        				/// </summary>
        				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=134, Column=8)]
        internal sealed class Order_DetailMetadata
        {
            
            /// <summary>
            /// Never used to hold data; it exists only so the type can be described.
            /// </summary>
            public Order_DetailMetadata()
            {
            }
            
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=142, Column=12)]
            public float Discount { get; set; }
            
            				/// <summary>
            				/// Mirrors the Order navigation property, so an attribute placed here
            				/// applies to the detail line's related-order reference.
            				/// </summary>
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=144, Column=12)]
            public Order Order { get; set; }
            
            				/// <summary>
            				/// OrderID and ProductID mirror the two key properties of the entity.
            				/// </summary>
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=146, Column=12)]
            public int OrderID { get; set; }
            
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=148, Column=12)]
            public int ProductID { get; set; }
            
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=150, Column=12)]
            public short Quantity { get; set; }
            
            				[Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\Temp\\New folder (34)\\SilverlightApplication1\\SilverlightApplication1.Web\\NorthwindDomainService.metadata.cs", Line=152, Column=12)]
            public decimal UnitPrice { get; set; }
        }
        #endregion
    }
}
