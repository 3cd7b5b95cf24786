/*
 * Tests for importing bank files and the transactions they produce. ExportFilesService.Create
 * takes a hash, a file name and rows of internal flat id, description and sum. It stores the file,
 * turns each row into a transaction linked to the flat with that InternalId, and returns the file
 * id as an int?. Each test reads back through a fresh UnitOfWork.
 */
using BLL.DTO.Transactions;
using BLL.Services;
using BLL.Services.Validation;
using Common.Enums;
using DAL;

namespace BLL.Tests
{
    public class ExportFilesTests : DbTest
    {
        private static ExportFilesService Service(UnitOfWork uow, AutoMapper.IMapper mapper)
        {
            // The service gets its own TransactionService built on the same UnitOfWork and mapper,
            // so file and transaction changes share one context.
            return new ExportFilesService(uow, mapper, new TransactionService(uow, mapper));
        }

        [Fact]
        public async Task Import_links_rows_to_flats_by_internal_id_and_counts_them()
        {
            var landlord = await CreateLandlord("a@example.com");
            var flat = await CreateFlat(landlord, 101);
            await CreateFlat(landlord, 102);

            // Of the three rows, "101" and "102" match flats and "999" matches none, giving
            // CountAll 3 and CountSuccessful 2.
            var id = await Service(Uow, Mapper).Create("hash-1", "bank.csv", new List<(string, string, decimal)> { ("101", "rent", 500), ("999", "unknown", 20), ("102", "rent", 300) });

            var file = await Service(NewUnitOfWork(), Mapper).GetFullModel(id!.Value);
            Assert.Equal(("bank.csv", 3, 2), (file.FileName, file.CountAll, file.CountSuccessful));
            var paid = file.Transactions.Single(x => x.Sum == 500);
            Assert.Equal((TransactionStatus.PaymentReceived, flat, 101), (paid.Status, paid.FlatId, paid.InternalFlatId));
            var error = file.Transactions.Single(x => x.Sum == 20);
            // The unmatched row is still stored, with status ErrorPayment and no flat.
            Assert.Equal((TransactionStatus.ErrorPayment, null, null), (error.Status, error.FlatId, error.Flat));
        }

        [Fact]
        public async Task Export_files_are_listed_read_checked_by_hash_and_deleted_with_their_transactions()
        {
            await CreateFlat(await CreateLandlord("a@example.com"), 101);
            var first = await Service(Uow, Mapper).Create("hash-1", "first.csv", new List<(string, string, decimal)> { ("101", "rent", 500) });
            var second = await Service(Uow, Mapper).Create("hash-2", "second.csv", new List<(string, string, decimal)> { ("101", "rent", 300) });
            var validation = new ValidationExportFilesService(Uow);
            // CanSync returns true for a hash already imported ("hash-1") and false for one never
            // seen.
            Assert.True(await validation.CanSync("hash-1"));
            Assert.False(await validation.CanSync("hash-3"));

            // Deleting the first file also removes its 500 transaction, so only the second file's
            // 300 transaction remains.
            await Service(Uow, Mapper).Delete(first);

            var read = Service(NewUnitOfWork(), Mapper);
            Assert.Equal(second, (await read.GetAll()).Single().Id);
            Assert.Equal("second.csv", (await read.GetById(second)).FileName);
            Assert.Equal(300, (await new TransactionService(NewUnitOfWork(), Mapper).GetAll()).Single().Sum);
        }

        [Fact]
        public async Task Transactions_are_created_listed_read_assigned_to_a_flat_and_deleted()
        {
            var service = new TransactionService(Uow, Mapper);
            var flat = await CreateFlat(await CreateLandlord("a@example.com"), 101);
            // An empty row list still creates the file and returns its id.
            var file = await Service(Uow, Mapper).Create("hash-1", "bank.csv", new List<(string, string, decimal)>());
            var id = await service.Create(new TransactionCreateDTO(null, 250, TransactionStatus.ErrorPayment, null, file!.Value, "unknown"));
            var other = await service.Create(new TransactionCreateDTO(null, 10, TransactionStatus.ErrorPayment, null, file.Value, "fee"));

            // Assigning a flat by FlatId is enough for the transaction to report that flat's
            // InternalId of 101 when read back.
            await service.Update(new TransactionUpdateDTO { Id = id, Sum = 250, Description = "rent", Status = TransactionStatus.PaymentReceived, FlatId = flat });
            await service.Delete(other);

            var read = new TransactionService(NewUnitOfWork(), Mapper);
            var transaction = await read.GetById(id);
            // GetById loads both the Flat and the ExportFiles navigations.
            Assert.Equal((101, flat, "bank.csv"), (transaction.InternalFlatId, transaction.Flat.Id, transaction.ExportFiles.FileName));
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            Assert.Single(await read.GetAll());
        }
    }
}
