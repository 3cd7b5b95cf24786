using AutoMapper;
using BLL.Infrastucture;
using DAL;

namespace BLL.Tests
{
    /// <summary>Joins the classes as the program does: the DAL context on a fresh SQLite file, its UnitOfWork and the MappingProfile mapper.</summary>
    public abstract class DbTest : IDisposable
    {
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
            return new UnitOfWork(new RentalContext($"Data Source={_path};Pooling=False"));
        }

        public void Dispose()
        {
            Uow.Dispose();
            File.Delete(_path);
        }
    }
}
