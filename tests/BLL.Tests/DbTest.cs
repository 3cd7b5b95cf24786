/*
 * Base class for the service tests: each test gets its own SQLite file, a shared UnitOfWork and
 * helpers that create users and flats through the real services and return their ids.
 */
using AutoMapper;
using BLL.DTO.Employees;
using BLL.DTO.Flats;
using BLL.DTO.Landlords;
using BLL.DTO.Tenant;
using BLL.Infrastucture;
using BLL.Services;
using DAL;

namespace BLL.Tests
{
    /// <summary>Joins the classes as the program does: the DAL context on a fresh SQLite file, its UnitOfWork and the MappingProfile mapper.</summary>
    public abstract class DbTest : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so the GUID gives each test its own database file.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), $"bll-test-{Guid.NewGuid()}.db");

        protected readonly IMapper Mapper = new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper();

        protected readonly UnitOfWork Uow;

        protected DbTest()
        {
            Uow = NewUnitOfWork();
        }

        /// <summary>A second UnitOfWork on the same database, as a later request of the program would have.</summary>
        protected UnitOfWork NewUnitOfWork()
        {
            // Pooling=False lets connections close fully, so Dispose can delete the file.
            return new UnitOfWork(new RentalContext($"Data Source={_path};Pooling=False"));
        }

        protected async Task<int> IdOf(string email)
        {
            // Single throws unless exactly one user has the email, so every account a test creates
            // needs a distinct address.
            return (await Uow.UserRepository.GetByPredicate(x => x.Email == email)).Single().Id;
        }

        protected async Task<int> CreateLandlord(string email, string password = "pass-1")
        {
            // The plain password goes in PasswordHash, and FirstName "Anna" and AccountNumber
            // "UA01" are defaults the tests read back.
            await new LandlordService(Uow, Mapper).Create(new LandlordCreateDTO { FirstName = "Anna", Email = email, PasswordHash = password, AccountNumber = "UA01" });
            return await IdOf(email);
        }

        protected async Task<int> CreateTenant(string email)
        {
            await new TenantService(Uow, Mapper).Create(new TenantCreateDTO { Email = email, PasswordHash = "pass-1" });
            return await IdOf(email);
        }

        protected async Task<int> CreateEmployee(string email)
        {
            await new EmployeeService(Uow, Mapper).Create(new EmployeeCreateDTO { Email = email, PasswordHash = "pass-1" });
            return await IdOf(email);
        }

        protected async Task<int> CreateFlat(int landlordId, int internalId)
        {
            await new FlatService(Uow, Mapper).Create(new FlatCreateDTO { InternalId = internalId, Address = $"Flat {internalId}", LandlordId = landlordId });
            // The flat is found by InternalId, so internal ids must be unique within a test.
            return (await Uow.FlatRepository.GetByPredicate(x => x.InternalId == internalId)).Single().Id;
        }

        public void Dispose()
        {
            // The context is disposed before the file is deleted.
            Uow.Dispose();
            File.Delete(_path);
        }
    }
}
