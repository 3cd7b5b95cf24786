/*
 * Concrete unit of work. It builds every repository once, at construction, over the same
 * RentalContext, so all of them track entities in one context and one Commit saves them together.
 * Disposing it disposes that context, so no repository may be used afterwards.
 */
using DAL.Entities;
using DAL.Interfaces;
using DAL.Repositories;

namespace DAL
{
    public class UnitOfWork(RentalContext context) : IUnitOfWork, IDisposable
    {
        public IRepository<Agreement> AgreementRepository { get; } = new Repository<Agreement>(context);

        public IRepository<Document> DocumentRepository { get; } = new Repository<Document>(context);

        public IRepository<Employee> EmployeeRepository { get; } = new Repository<Employee>(context);

        public IRepository<Equipment> EquipmentRepository { get; } = new Repository<Equipment>(context);

        public IRepository<Expenses> ExpensesRepository { get; } = new Repository<Expenses>(context);

        public IFullModelRepository<ExportFiles> ExportFilesRepository { get; } = new ExportFilesRepository(context);

        /// <summary>
        /// Flats and export files get the specialised repositories that implement GetFullModels.
        /// </summary>
        public IFullModelRepository<Flat> FlatRepository { get; } = new FlatRepository(context);

        public IRepository<Inspection> InspectionRepository { get; } = new Repository<Inspection>(context);

        public IRepository<Invoice> InvoiceRepository { get; } = new Repository<Invoice>(context);

        public IRepository<Landlord> LandlordRepository { get; } = new Repository<Landlord>(context);

        public IRepository<Meter> MeterRepository { get; } = new Repository<Meter>(context);

        public IRepository<RentalContract> RentalContractRepository { get; } = new Repository<RentalContract>(context);

        public IRepository<Tenant> TenantRepository { get; } = new Repository<Tenant>(context);

        public IRepository<Transaction> TransactionRepository { get; } = new Repository<Transaction>(context);

        public IUserRepository UserRepository { get; } = new UserRepository(context);

        /// <summary>
        /// SaveChanges writes all changes tracked through any repository in one database
        /// transaction; if it throws, nothing from that call is saved.
        /// </summary>
        public void Commit()
        {
            context.SaveChanges();
        }

        /// <summary>
        /// The context comes in through the constructor but is disposed here, so this object owns
        /// it; the sample's using declaration relies on that.
        /// </summary>
        public void Dispose()
        {
            context.Dispose();
        }
    }
}
