/*
 * Entity Framework context that maps vouchers, voucher items, fiscal years, invoices and invoice
 * items onto existing tables in the dbo, ACC and SLS schemas. Keys of the four non-fiscal-year
 * tables are never generated by the database, so callers must fill them, for example from
 * spGetNextId, before SaveChanges.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace InvoiceOnline
{
    /// <summary>
    /// The accounting database the web-service sales are booked into, as vouchers and invoices.
    /// </summary>
    public class BellevikEntities : DbContext
    {
        static BellevikEntities()
        {
            // Passing null turns off database initialization, so EF never creates, migrates or
            // checks the existing schema.
            Database.SetInitializer<BellevikEntities>(null);
        }

        public BellevikEntities() : base("name=BellevikEntities")
        {
        }

        public virtual DbSet<Voucher> Vouchers { get; set; }
        public virtual DbSet<VoucherItem> VoucherItems { get; set; }
        public virtual DbSet<FiscalYear> FiscalYears { get; set; }
        public virtual DbSet<Invoice> Invoices { get; set; }
        public virtual DbSet<InvoiceItem> InvoiceItems { get; set; }

        /// <summary>
        /// Takes the next key of the named table from the database's id function and puts it into
        /// id.
        /// </summary>
        public virtual int spGetNextId(string tablename, ObjectParameter id, int? incvalue)
        {
            // A null incvalue is sent as 1; Single throws unless the query yields exactly one row.
            id.Value = Database.SqlQuery<int>("SELECT \"dbo\".\"spGetNextId\"(@p0, @p1)", tablename, incvalue ?? 1).Single();
            return (int)id.Value;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // FiscalYear gives no schema of its own, so it lands in dbo through this default.
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Entity<FiscalYear>().ToTable("FiscalYear").HasKey(a => a.FiscalYearId);
            // With DatabaseGeneratedOption.None, two new rows left at key 0 would collide on save.
            modelBuilder.Entity<Voucher>().ToTable("Voucher", "ACC").HasKey(a => a.VoucherId)
                .Property(a => a.VoucherId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<VoucherItem>().ToTable("VoucherItem", "ACC").HasKey(a => a.VoucherItemId)
                .Property(a => a.VoucherItemId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<Invoice>().ToTable("Invoice", "SLS").HasKey(a => a.InvoiceId)
                .Property(a => a.InvoiceId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Voucher is optional with no back collection, so VoucherRef may be null.
            modelBuilder.Entity<Invoice>().HasOptional(a => a.Voucher).WithMany().HasForeignKey(a => a.VoucherRef);
            modelBuilder.Entity<Invoice>().HasRequired(a => a.FiscalYear).WithMany().HasForeignKey(a => a.FiscalYearRef);
            modelBuilder.Entity<InvoiceItem>().ToTable("InvoiceItem", "SLS").HasKey(a => a.InvoiceItemID)
                .Property(a => a.InvoiceItemID).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<InvoiceItem>().HasRequired(a => a.Invoice).WithMany(a => a.InvoiceItems).HasForeignKey(a => a.InvoiceRef);
            // An item may point at another item through DiscountInvoiceItemRef; InvoiceItem1
            // collects the items that point at this one.
            modelBuilder.Entity<InvoiceItem>().HasOptional(a => a.InvoiceItem2).WithMany(a => a.InvoiceItem1).HasForeignKey(a => a.DiscountInvoiceItemRef);
        }
    }
}
