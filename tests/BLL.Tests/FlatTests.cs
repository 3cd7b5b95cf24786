/*
 * Tests for flats, rental contracts, expenses and invoices, run against a per-test SQLite
 * database. Helpers create contracts and expenses through the real services. Each test writes
 * through the base UnitOfWork and reads through a fresh one. Several cases rely on flats having
 * both a Closed and an Active contract, to show which contract the services treat as current.
 */
using BLL.DTO.Expenses;
using BLL.DTO.Flats;
using BLL.DTO.Invoices;
using BLL.DTO.RentalContract;
using BLL.Services;
using Common.Enums;

namespace BLL.Tests
{
    public class FlatTests : DbTest
    {
        private async Task<int> CreateContract(int flatId, int tenantId, int employeeId, RentalContractStatus status = RentalContractStatus.Active)
        {
            // Every contract gets RentPrice 500 and is Active unless a status is given; Create
            // returns the new contract id.
            return await new RentalContractService(Uow, Mapper).Create(new RentalContractCreateDTO { FlatId = flatId, TenantId = tenantId, EmployeeId = employeeId, Status = status, RentPrice = 500 });
        }

        private async Task<ExpensesNotifyDTO> CreateExpense(int flatId, ExpensesType type, ExpensesStatus status, decimal value, string account = "UA01", int daysAgo = 0)
        {
            // daysAgo backdates CreateTime, so a test can order expenses by age; Create returns
            // the notify result, not just an id.
            return await new ExpensesService(Uow, Mapper).Create(new ExpensesCreateDTO(type, status, DateTime.UtcNow.AddDays(-daysAgo), value, account, flatId));
        }

        [Fact]
        public async Task Flats_are_created_listed_updated_deleted_and_found_by_landlord_tenant_and_employee()
        {
            var service = new FlatService(Uow, Mapper);
            var landlord = await CreateLandlord("a@example.com");
            // Tuple elements are evaluated left to right, so first gets InternalId 1 and second
            // gets 2.
            var (first, second) = (await CreateFlat(landlord, 1), await CreateFlat(landlord, 2));
            var other = await CreateFlat(await CreateLandlord("b@example.com"), 3);
            var (tenant, employee) = (await CreateTenant("t@example.com"), await CreateEmployee("e@example.com"));
            // The flat first gets a Closed and an Active contract with the same tenant and
            // employee.
            await CreateContract(first, tenant, employee, RentalContractStatus.Closed);
            await CreateContract(first, tenant, employee);
            await CreateContract(second, await CreateTenant("t2@example.com"), employee);

            await service.Update(new FlatUpdateDTO { Id = first, InternalId = 11, Address = "Khreshchatyk 1" });
            await service.Delete(other);

            var read = new FlatService(NewUnitOfWork(), Mapper);
            Assert.Equal("Khreshchatyk 1", (await read.GetById(first)).Address);
            Assert.Equal(2, (await read.GetAll()).Count());
            // Landlord listing gives the flats in creation order and leaves out the other
            // landlord's flat.
            Assert.Equal(new[] { first, second }, (await read.GetAllByLandlordId(landlord)).Select(x => x.Id));
            // The tenant appears once on first even with two contracts there, and the deleted flat
            // is gone.
            Assert.Equal(new[] { first }, (await read.GetAllByTenantId(tenant)).Select(x => x.Id));
            // Distinct and Order make the check independent of duplicates and order, since the
            // employee is on three contracts across two flats.
            Assert.Equal(new[] { first, second }, (await read.GetAllByEmployeeId(employee)).Select(x => x.Id).Distinct().Order());
        }

        [Fact]
        public async Task Flats_show_their_active_contract_and_active_rent_or_none()
        {
            var landlord = await CreateLandlord("a@example.com");
            var (rented, empty) = (await CreateFlat(landlord, 1), await CreateFlat(landlord, 2));
            var (tenant, employee) = (await CreateTenant("t@example.com"), await CreateEmployee("e@example.com"));
            // Only the second contract is Active, and of the two rent expenses only the Active one
            // should count as rent.
            await CreateContract(rented, tenant, employee, RentalContractStatus.Closed);
            var active = await CreateContract(rented, tenant, employee);
            await CreateExpense(rented, ExpensesType.Rent, ExpensesStatus.NotPaid, 300);
            await CreateExpense(rented, ExpensesType.Rent, ExpensesStatus.Active, 500);

            var read = new FlatService(NewUnitOfWork(), Mapper);
            var all = (await read.GetAllWithContract()).ToDictionary(x => x.Flat.Id);
            var byLandlord = (await read.GetAllWithContractByLandlordId(landlord)).ToDictionary(x => x.Flat.Id);

            Assert.Equal(active, all[rented].ActualContract.Id);
            Assert.Null(all[empty].ActualContract);
            // The landlord view shows the Active contract with its tenant loaded and Rent 500; the
            // NotPaid 300 rent is ignored.
            Assert.Equal((active, "t@example.com", 500m), (byLandlord[rented].ActualContract.Id, byLandlord[rented].ActualContract.Tenant.Email, byLandlord[rented].Rent));
            // A flat with no contract gets a null ActualContract and a Rent of zero.
            Assert.Equal((null, 0m), (byLandlord[empty].ActualContract, byLandlord[empty].Rent));
        }

        [Fact]
        public async Task Rental_contracts_are_created_listed_read_with_people_updated_and_deleted()
        {
            var service = new RentalContractService(Uow, Mapper);
            var flat = await CreateFlat(await CreateLandlord("a@example.com"), 1);
            var id = await CreateContract(flat, await CreateTenant("t@example.com"), await CreateEmployee("e@example.com"));

            // Only Status and RentPrice are set, so the dates and the fee go in as defaults.
            await service.Update(new RentalContractUpdateDTO { Id = id, Status = RentalContractStatus.Active, RentPrice = 650 });

            var read = new RentalContractService(NewUnitOfWork(), Mapper);
            var contract = await read.GetById(id);
            // GetById loads both Tenant and Employee.
            Assert.Equal((650m, "t@example.com", "e@example.com"), (contract.RentPrice, contract.Tenant.Email, contract.Employee.Email));
            Assert.Equal(id, (await read.GetAllByFlatId(flat)).Single().Id);
            await service.Delete(id);
            Assert.Empty(await new RentalContractService(NewUnitOfWork(), Mapper).GetAll());
        }

        [Fact]
        public async Task Expenses_notify_the_active_tenant_of_the_unpaid_sum_and_are_read_updated_and_deleted()
        {
            var service = new ExpensesService(Uow, Mapper);
            var flat = await CreateFlat(await CreateLandlord("a@example.com"), 1);
            var employee = await CreateEmployee("e@example.com");
            await CreateContract(flat, await CreateTenant("old@example.com"), employee, RentalContractStatus.Closed);
            await CreateContract(flat, await CreateTenant("t@example.com"), employee);
            // The unpaid expenses are Rent 100 and Assessment 50, plus the Paid Utilities 20.
            await CreateExpense(flat, ExpensesType.Rent, ExpensesStatus.NotPaid, 100);
            await CreateExpense(flat, ExpensesType.Assessment, ExpensesStatus.NotPaid, 50);
            await CreateExpense(flat, ExpensesType.Utilities, ExpensesStatus.Paid, 20);

            var notify = await CreateExpense(flat, ExpensesType.Gas, ExpensesStatus.NotPaid, 30);

            // The sum is 130: the unpaid Rent 100 plus the new Gas 30. Assessment 50 and the Paid
            // Utilities 20 are left out, and the tenant named is the one on the Active contract,
            // not the Closed one.
            Assert.Equal((130m, "t@example.com"), (notify.Value, notify.Tenant.Email));
            Assert.Equal(ExpensesType.Gas, (await service.GetById(notify.expensesId)).Type);
            Assert.Equal("t@example.com", (await new ExpensesService(NewUnitOfWork(), Mapper).GetTenantByExpensesId(notify.expensesId)).Email);
            await service.Update(new ExpensesUpdateDTO { Id = notify.expensesId, Type = ExpensesType.Gas, Status = ExpensesStatus.Paid, Value = 30 });
            // The id one below the new expense belongs to the Utilities expense created just
            // before it, so that is the one deleted.
            await service.Delete(notify.expensesId - 1);
            var read = new ExpensesService(NewUnitOfWork(), Mapper);
            Assert.Equal(ExpensesStatus.Paid, (await read.GetById(notify.expensesId)).Status);
            // Three expenses remain: four were created and one was deleted.
            Assert.Equal(3, (await read.GetAll()).Count());
            // The newest expense comes first in GetAllByFlatId.
            Assert.Equal(notify.expensesId, (await read.GetAllByFlatId(flat)).First().Id);

            // A flat with no contract still accepts an expense, but no tenant is found for it.
            var withoutTenant = await CreateExpense(await CreateFlat(await IdOf("a@example.com"), 2), ExpensesType.Rent, ExpensesStatus.NotPaid, 10);
            Assert.Null(await read.GetTenantByExpensesId(withoutTenant.expensesId));
        }

        [Fact]
        public async Task New_tenant_invoices_copy_the_newest_unpaid_expense_of_each_type()
        {
            var service = new ExpensesService(Uow, Mapper);
            var flat = await CreateFlat(await CreateLandlord("a@example.com"), 1);
            // Of the two unpaid Rent expenses the newer one (120, "new") should be copied; Gas
            // exists only as Paid.
            await CreateExpense(flat, ExpensesType.Rent, ExpensesStatus.NotPaid, 100, "old", daysAgo: 60);
            await CreateExpense(flat, ExpensesType.Rent, ExpensesStatus.NotPaid, 120, "new", daysAgo: 30);
            await CreateExpense(flat, ExpensesType.Gas, ExpensesStatus.Paid, 70, "gas", daysAgo: 30);
            await CreateExpense(flat, ExpensesType.Assessment, ExpensesStatus.NotPaid, 40, daysAgo: 30);

            await service.GenerateNewTenantInvoices(flat);

            var invoices = (await new ExpensesService(NewUnitOfWork(), Mapper).GetTenantInvoicr(flat)).ToList();
            // Seeded expenses are at least 30 days old, so CreateTime within the last day picks
            // out the generated ones; ToDictionary would throw if two had the same type, so one is
            // expected per type.
            var generated = invoices.Where(x => x.CreateTime > DateTime.UtcNow.AddDays(-1)).ToDictionary(x => x.Type, x => (x.Value, x.AccountNumber));
            Assert.Equal(6, invoices.Count);
            Assert.Equal((120m, "new"), generated[ExpensesType.Rent]);
            // Types with no unpaid expense get a value of zero and a fixed account string.
            Assert.Equal((0m, "0000"), generated[ExpensesType.Administrations]);
            Assert.Equal((0m, "000"), generated[ExpensesType.Utilities]);
            Assert.Equal((0m, "000"), generated[ExpensesType.Gas]);
        }

        [Fact]
        public async Task Invoices_are_created_listed_by_flat_and_landlord_read_with_flat_updated_and_deleted()
        {
            var service = new InvoiceService(Uow, Mapper);
            var landlord = await CreateLandlord("a@example.com");
            var (first, second) = (await CreateFlat(landlord, 1), await CreateFlat(landlord, 2));
            var other = await CreateFlat(await CreateLandlord("b@example.com"), 3);
            // Create returns the new invoice id.
            var id = await service.Create(new InvoiceCreateDTO { FlatId = first, Title = "Rent", Value = 500 });
            await service.Create(new InvoiceCreateDTO { FlatId = second, Title = "Gas", Value = 40 });
            var otherId = await service.Create(new InvoiceCreateDTO { FlatId = other, Title = "Rent", Value = 700 });

            await service.Update(new InvoiceUpdateDTO { Id = id, Status = InvoiceStatus.Paid, Title = "Rent", Value = 550 });
            await service.Delete(otherId);

            var read = new InvoiceService(NewUnitOfWork(), Mapper);
            var invoice = await read.GetById(id);
            Assert.Equal((InvoiceStatus.Paid, 550m, first), (invoice.Status, invoice.Value, invoice.Flat.Id));
            Assert.Equal(id, (await read.GetAllByFlatId(first)).Single().Id);
            // Two invoices remain under the landlord's flats; the other landlord's invoice is
            // deleted and would not count anyway.
            Assert.Equal(2, (await read.GetAllByLandlordId(landlord)).Count());
            Assert.Equal(2, (await read.GetAll()).Count());
        }
    }
}
