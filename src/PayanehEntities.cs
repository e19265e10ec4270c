/*
 * Maps one sales-database view as an entity set keyed by InvoiceArticleID, using the connection
 * string named PayanehEntities.
 */
using System.Data.Entity;

namespace InvoiceOnline
{
    /// <summary>
    /// The sales database the invoices are read from.
    /// </summary>
    public class PayanehEntities : DbContext
    {
        /// <summary>
        /// A null initializer stops Entity Framework from creating or checking the database, so the
        /// view must already exist.
        /// </summary>
        static PayanehEntities()
        {
            Database.SetInitializer<PayanehEntities>(null);
        }

        public PayanehEntities() : base("name=PayanehEntities")
        {
        }

        public virtual DbSet<V_InvoiceArticlesPayane> V_InvoiceArticlesPayane { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Entity<V_InvoiceArticlesPayane>().ToTable("V_InvoiceArticlesPayane").HasKey(a => a.InvoiceArticleID);
        }
    }
}
