/*
 * Covers the create, read, update, list and delete paths of the meter, equipment, agreement,
 * inspection and document services. Most tests set up two flats under one landlord, add one record
 * to each, change one and delete the other, then read through a service on a fresh unit of work. A
 * single result from GetAllByFlatId shows filtering by flat, and a single result from GetAll shows
 * the delete removed the other record.
 */
using BLL.DTO.Agreements;
using BLL.DTO.Documents;
using BLL.DTO.Equipment;
using BLL.DTO.Inspection;
using BLL.DTO.Meter;
using BLL.Services;
using Common.Enums;

namespace BLL.Tests
{
    public class RecordTests : DbTest
    {
        /// <summary>
        /// Creates one landlord owning two flats and returns both flat ids: the first holds the
        /// record that is kept, the second the one that is deleted.
        /// </summary>
        private async Task<(int, int)> TwoFlats()
        {
            var landlord = await CreateLandlord("a@example.com");
            return (await CreateFlat(landlord, 1), await CreateFlat(landlord, 2));
        }

        [Fact]
        public async Task Meter_readings_are_created_listed_by_flat_read_updated_and_deleted()
        {
            var service = new MeterService(Uow, Mapper);
            var (flat, other) = await TwoFlats();
            var id = await service.Create(new MeterCreateDTO { FlatId = flat, Type = MeterType.Water, Category = MeterCategory.Cold, Value = 12.5m });
            // Category is left unset here, so creation must accept a meter without one.
            var otherId = await service.Create(new MeterCreateDTO { FlatId = other, Type = MeterType.Gas, Value = 3 });

            // The update moves the kept reading from Cold 12.5 to Hot 13; the tuple check below
            // asserts both fields changed together.
            await service.Update(new MeterUpdateDTO { Id = id, Type = MeterType.Water, Category = MeterCategory.Hot, Value = 13 });
            await service.Delete(otherId);

            // Reads go through a service on a fresh unit of work, separate from the one that wrote
            // the data.
            var read = new MeterService(NewUnitOfWork(), Mapper);
            var meter = await read.GetById(id);
            Assert.Equal((MeterCategory.Hot, 13m), (meter.Category, meter.Value));
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            Assert.Single(await read.GetAll());
        }

        [Fact]
        public async Task Equipment_is_created_listed_by_flat_read_updated_and_deleted()
        {
            var service = new EquipmentService(Uow, Mapper);
            var (flat, other) = await TwoFlats();
            var id = await service.Create(new EquipmentCreateDTO { FlatId = flat, Name = "Fridge" });
            var otherId = await service.Create(new EquipmentCreateDTO { FlatId = other, Name = "Oven" });

            // Name is passed again with the new Description; the test asserts only on Description.
            await service.Update(new EquipmentUpdateDTO { Id = id, Name = "Fridge", Description = "new door seal" });
            await service.Delete(otherId);

            var read = new EquipmentService(NewUnitOfWork(), Mapper);
            Assert.Equal("new door seal", (await read.GetById(id)).Description);
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            Assert.Single(await read.GetAll());
        }

        [Fact]
        public async Task Agreements_are_created_listed_by_flat_read_updated_and_deleted()
        {
            var service = new AgreementService(Uow, Mapper);
            var (flat, other) = await TwoFlats();
            var id = await service.Create(new AgreementCreateDTO { FlatId = flat, Title = "Lease" });
            var otherId = await service.Create(new AgreementCreateDTO { FlatId = other, Title = "Parking" });

            await service.Update(new AgreementUpdateDTO { Id = id, Title = "Lease 2027" });
            await service.Delete(otherId);

            var read = new AgreementService(NewUnitOfWork(), Mapper);
            Assert.Equal("Lease 2027", (await read.GetById(id)).Title);
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            Assert.Single(await read.GetAll());
        }

        [Fact]
        public async Task Inspections_are_created_listed_by_flat_read_and_deleted()
        {
            // Inspections have no update step here; the test covers only create, read, list and
            // delete.
            var service = new InspectionService(Uow, Mapper);
            var (flat, other) = await TwoFlats();
            var id = await service.Create(new InspectionCreateDTO { FlatId = flat, Title = "Move-in", Description = "all fine" });
            var otherId = await service.Create(new InspectionCreateDTO { FlatId = other, Title = "Move-out" });

            await service.Delete(otherId);

            var read = new InspectionService(NewUnitOfWork(), Mapper);
            Assert.Equal("all fine", (await read.GetById(id)).Description);
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            Assert.Single(await read.GetAll());
        }

        [Fact]
        public async Task Documents_are_created_listed_read_and_deleted()
        {
            // Documents are created without a flat, so only GetAll is checked for the list, with
            // one document left after the delete.
            var service = new DocumentService(Uow, Mapper);
            var id = await service.Create(new DocumentCreateDTO { Title = "Passport copy" });
            var otherId = await service.Create(new DocumentCreateDTO { Title = "Old lease" });

            await service.Delete(otherId);

            var read = new DocumentService(NewUnitOfWork(), Mapper);
            Assert.Equal("Passport copy", (await read.GetById(id)).Title);
            Assert.Equal(id, (await read.GetAll()).Single().Id);
        }
    }
}
