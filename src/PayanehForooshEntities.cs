/*
 * Maps the staging tables as entity sets, linking each detail row to its header through
 * InvoicePayaneHeaderId; the connection string is the one named PayanehForooshEntities.
 */
using System.Data.Entity;

namespace InvoiceOnline
{
    /// <summary>
    /// The staging database the invoices are reviewed and sent from.
    /// </summary>
    public class PayanehForooshEntities : DbContext
    {
        /// <summary>
        /// A null initializer keeps Entity Framework from creating or altering these tables when
        /// the context is first used.
        /// </summary>
        static PayanehForooshEntities()
        {
            Database.SetInitializer<PayanehForooshEntities>(null);
        }

        public PayanehForooshEntities() : base("name=PayanehForooshEntities")
        {
        }

        public virtual DbSet<InvoicePayaneHeader> InvoicePayaneHeaders { get; set; }
        public virtual DbSet<InvoicePayaneDetail> InvoicePayaneDetails { get; set; }
        public virtual DbSet<GeneralTable> GeneralTables { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Entity<InvoicePayaneHeader>().ToTable("InvoicePayaneHeader").HasKey(a => a.InvoicePayaneHeaderId);
            // HasRequired makes the header link mandatory, so every detail row needs an
            // InvoicePayaneHeaderId that matches an existing header, and the header's
            // InvoicePayaneDetails collection lists its rows.
            modelBuilder.Entity<InvoicePayaneDetail>().ToTable("InvoicePayaneDetail").HasKey(a => a.InvoicePayaneDetailId)
                .HasRequired(a => a.InvoicePayaneHeader).WithMany(a => a.InvoicePayaneDetails).HasForeignKey(a => a.InvoicePayaneHeaderId);
            modelBuilder.Entity<GeneralTable>().ToTable("GeneralTable").HasKey(a => a.GeneralId);
        }
    }
}
