/*
 * EF Core context over SQLite with one set per entity type. The constructor stores the connection
 * string and then makes sure the database exists. Configuration is applied in OnConfiguring.
 */
using DAL.Entities;
using Microsoft.EntityFrameworkCore;

namespace DAL
{
    public class RentalContext : DbContext
    {
        private readonly string _connectionString;

        public RentalContext(string connectionString)
        {
            // This must be assigned before EnsureCreated, because that call configures the context
            // through OnConfiguring, which reads this field.
            _connectionString = connectionString;
            // EnsureCreated builds the schema only when the database is missing; it never alters
            // an existing one, so model changes need a new file.
            Database.EnsureCreated();
        }

        /// <summary>
        /// Each access calls Set&lt;T&gt;() and returns the context's set for that type.
        /// </summary>
        public DbSet<User> Users => Set<User>();

        public DbSet<Employee> Employees => Set<Employee>();

        public DbSet<Landlord> Landlords => Set<Landlord>();

        public DbSet<Tenant> Tenants => Set<Tenant>();

        public DbSet<Flat> Flats => Set<Flat>();

        public DbSet<RentalContract> RentalContracts => Set<RentalContract>();

        public DbSet<Expenses> Expenses => Set<Expenses>();

        public DbSet<Invoice> Invoices => Set<Invoice>();

        public DbSet<Meter> Meters => Set<Meter>();

        public DbSet<ExportFiles> ExportFiles => Set<ExportFiles>();

        public DbSet<Transaction> Transactions => Set<Transaction>();

        public DbSet<Agreement> Agreements => Set<Agreement>();

        public DbSet<Equipment> Equipment => Set<Equipment>();

        public DbSet<Inspection> Inspections => Set<Inspection>();

        public DbSet<Document> Documents => Set<Document>();

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Lazy-loading proxies make every virtual navigation load on first access, which
            // requires those navigation properties to stay virtual.
            optionsBuilder.UseLazyLoadingProxies().UseSqlite(_connectionString);
        }
    }
}
