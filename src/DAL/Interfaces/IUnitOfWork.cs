/*
 * Single entry point that hands out one repository per entity type, plus Commit to persist
 * changes. Flats and export files get full-model repositories that load related data. Users get
 * IUserRepository, which takes an int id.
 */
using DAL.Entities;

namespace DAL.Interfaces
{
    public interface IUnitOfWork
    {
        IRepository<Agreement> AgreementRepository { get; }

        IRepository<Document> DocumentRepository { get; }

        IRepository<Employee> EmployeeRepository { get; }

        IRepository<Equipment> EquipmentRepository { get; }

        IRepository<Expenses> ExpensesRepository { get; }

        IFullModelRepository<ExportFiles> ExportFilesRepository { get; }

        IFullModelRepository<Flat> FlatRepository { get; }

        IRepository<Inspection> InspectionRepository { get; }

        IRepository<Invoice> InvoiceRepository { get; }

        IRepository<Landlord> LandlordRepository { get; }

        IRepository<Meter> MeterRepository { get; }

        IRepository<RentalContract> RentalContractRepository { get; }

        IRepository<Tenant> TenantRepository { get; }

        IRepository<Transaction> TransactionRepository { get; }

        IUserRepository UserRepository { get; }

        /// <summary>
        /// Commit returns void, so saving happens synchronously even though the repository reads
        /// are async.
        /// </summary>
        void Commit();
    }
}
