/*
 * Manages a flat's expense records and returns them as DTOs: it reads, creates, updates and
 * deletes them through the unit of work, and AutoMapper converts between entities and DTOs. Writes
 * are saved only when _uow.Commit is called. Create also finds the tenant on the flat's active
 * rental contract and totals that flat's unpaid non-Assessment expenses for a notification.
 * GenerateNewTenantInvoices adds one new unpaid Rent, Administrations, Utilities and Gas expense
 * by copying the latest unpaid one of each type. It commits all four together, and
 * GetTenantInvoicr later reads back the unpaid expenses of those four types.
 */
using AutoMapper;
using BLL.DTO.Expenses;
using BLL.DTO.Tenant;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class ExpensesService : IExpensesService
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        public ExpensesService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        public async Task<IEnumerable<ExpensesDTO>> GetAll()
        {
            var allExpenses = await _uow.ExpensesRepository.GetAll();
            var allExpensesDTOs = _mapper.Map<IEnumerable<Expenses>, IEnumerable<ExpensesDTO>>(allExpenses);

            return allExpensesDTOs;
        }

        /// <summary>
        /// id must have a value, because id.Value throws InvalidOperationException on null.
        /// </summary>
        public async Task<ExpensesDTO> GetById(int? id)
        {
            var expenses = await _uow.ExpensesRepository.GetByID(id.Value);
            var expensesDTO = _mapper.Map<Expenses, ExpensesDTO>(expenses);

            return expensesDTO;
        }

        /// <summary>
        /// The delete is saved at once by the Commit that follows it; id must not be null.
        /// </summary>
        public async Task Delete(int? id)
        {
            await _uow.ExpensesRepository.Delete(id.Value);
            _uow.Commit();
        }

        public async Task<IEnumerable<ExpensesDTO>> GetAllByFlatId(int flatId)
        {
            var allExpenses = await _uow.ExpensesRepository.GetByPredicate(x => x.FlatId == flatId);
            var allExpensesDTOs = _mapper.Map<IEnumerable<Expenses>, IEnumerable<ExpensesDTO>>(allExpenses);

            // Sorting by descending Id puts records with higher Ids first, so expenses 3, 7 and 5
            // come back as 7, 5, 3.
            return allExpensesDTOs.OrderByDescending(x => x.Id);
        }

        public async Task<TenantDTO> GetTenantByExpensesId(int id)
        {
            // An expense with this id and its flat must both exist, since expenses.FlatId and
            // flat.RentalContracts are read without null checks. If the flat has no Active
            // contract, tenant is null and that null goes to the mapper.
            var expenses = (await _uow.ExpensesRepository.GetByPredicate(x => x.Id == id)).FirstOrDefault();
            var flat = (await _uow.FlatRepository.GetByPredicate(x => x.Id == expenses.FlatId)).FirstOrDefault();
            var tenant = flat.RentalContracts.FirstOrDefault(x => x.Status == Common.Enums.RentalContractStatus.Active)?.Tenant;
            var tenantDTO = _mapper.Map<Tenant, TenantDTO>(tenant);

            return tenantDTO;
        }

        public async Task<ExpensesNotifyDTO> Create(ExpensesCreateDTO item)
        {
            var newItem = _mapper.Map<Expenses>(item);

            // The new expense is committed before the flat and the unpaid expenses are queried, so
            // the later queries read the database after this save.
            await _uow.ExpensesRepository.Create(newItem);
            _uow.Commit();

            var flat = (await _uow.FlatRepository.GetFullModels(x => x.Id == item.FlatId)).FirstOrDefault();
            // Unlike GetTenantByExpensesId, this line checks flat for null, so a missing flat or
            // no Active contract leaves tenant null.
            var tenant = flat?.RentalContracts.FirstOrDefault(x => x.Status == Common.Enums.RentalContractStatus.Active)?.Tenant;

            var expenses = (await _uow.ExpensesRepository
                .GetByPredicate(x => x.FlatId == item.FlatId && x.Status == ExpensesStatus.NotPaid))
                .ToList();
            // Assessment expenses are left out of the total. With unpaid Rent 500, Gas 40 and
            // Assessment 100, Value becomes 540.
            expenses.RemoveAll(x => x.Type == ExpensesType.Assessment);

            var expensesNotify = new ExpensesNotifyDTO()
            {
                expensesId = newItem.Id,
                Tenant = _mapper.Map<TenantDTO>(tenant),
                Value = expenses.Sum(x => x.Value),
            };

            return expensesNotify;
        }

        public async Task GenerateNewTenantInvoices(int flatId)
        {
            var flat = (await _uow.FlatRepository.GetFullModels(x => x.Id == flatId)).FirstOrDefault();

            // costs is a lazy filter over flat.Expenses and is run again in each Add method. The
            // flat must exist, because flat.Expenses is read without a null check.
            var costs = flat.Expenses.Where(x => x.Status == ExpensesStatus.NotPaid);

            await AddRent(costs, flatId);
            await AddAdministrations(costs, flatId);
            await AddUtilities(costs, flatId);
            await AddGas(costs, flatId);

            // The four Create calls above are saved by this single Commit, so none of them is
            // committed unless this line runs.
            _uow.Commit();
        }

        public async Task<IEnumerable<ExpensesDTO>> GetTenantInvoicr(int flatId)
        {
            var expenses = (await _uow.ExpensesRepository.GetByPredicate(x => x.FlatId == flatId  && x.Status == ExpensesStatus.NotPaid)).ToList();
            // Only the four invoice types are returned, so Assessment and any other type is left
            // out even when it is unpaid.
            var forInvoice = expenses.Where(x => x.Type == ExpensesType.Rent || x.Type == ExpensesType.Administrations ||
            x.Type == ExpensesType.Utilities || x.Type == ExpensesType.Gas);
            return _mapper.Map<IEnumerable<ExpensesDTO>>(forInvoice);
        }

        public async Task Update(ExpensesUpdateDTO item)
        {
            // If no expense has item.Id, the method returns without changing or committing
            // anything.
            var oldItem = await _uow.ExpensesRepository.GetByID(item.Id);

            if (oldItem != null)
            {
                // Mapping onto the loaded oldItem means members the mapping does not set keep
                // their stored values.
                var updatedItem = _mapper.Map<ExpensesUpdateDTO, Expenses>(item, oldItem);

                await _uow.ExpensesRepository.Update(updatedItem);
                _uow.Commit();
            }
        }

        private async Task AddRent(IEnumerable<Expenses> costs, int flatId)
        {
            // MaxBy takes the unpaid Rent with the latest CreateTime. If two unpaid Rent rows have
            // values 400 and 450 and the 450 row is newer, the new Rent is 450 with that row's
            // account number. actualRent.Value must not be null, because .Value throws on null.
            var actualRent = costs.Where(x => x.Type == ExpensesType.Rent).MaxBy(x => x.CreateTime);

            var newRentDTO = actualRent != null
				? new ExpensesCreateDTO(ExpensesType.Rent, ExpensesStatus.NotPaid, DateTime.UtcNow, actualRent.Value.Value, actualRent.AccountNumber, actualRent.FlatId)
                : new ExpensesCreateDTO(ExpensesType.Rent, ExpensesStatus.NotPaid, DateTime.UtcNow, 0, "000", flatId);

            var newRent = _mapper.Map<Expenses>(newRentDTO);

            // This is only added to the unit of work; GenerateNewTenantInvoices commits it.
            await _uow.ExpensesRepository.Create(newRent);
        }

        private async Task AddAdministrations(IEnumerable<Expenses> costs, int flatId)
        {
			var actualAdministrations = costs.Where(x => x.Type == ExpensesType.Administrations).MaxBy(x => x.CreateTime);

			var newAdministrationsDTO = actualAdministrations != null
				? new ExpensesCreateDTO(ExpensesType.Administrations, ExpensesStatus.NotPaid, DateTime.UtcNow, actualAdministrations.Value.Value, actualAdministrations.AccountNumber, actualAdministrations.FlatId)
				: new ExpensesCreateDTO(ExpensesType.Administrations, ExpensesStatus.NotPaid, DateTime.UtcNow, 0, "0000", flatId);

			var newAdministrations = _mapper.Map<Expenses>(newAdministrationsDTO);

            await _uow.ExpensesRepository.Create(newAdministrations);
        }

        private async Task AddUtilities(IEnumerable<Expenses> costs, int flatId)
        {
            var actualUtilities = costs.Where(x => x.Type == ExpensesType.Utilities).MaxBy(x => x.CreateTime);

            var newUtilitiesDTO = actualUtilities != null
                ? new ExpensesCreateDTO(ExpensesType.Utilities, ExpensesStatus.NotPaid, DateTime.UtcNow, actualUtilities.Value.Value, actualUtilities.AccountNumber, actualUtilities.FlatId)
                : new ExpensesCreateDTO(ExpensesType.Utilities, ExpensesStatus.NotPaid, DateTime.UtcNow, 0, "000", flatId);

            var newUtilities = _mapper.Map<Expenses>(newUtilitiesDTO);

            await _uow.ExpensesRepository.Create(newUtilities);
        }

        private async Task AddGas(IEnumerable<Expenses> costs, int flatId)
        {
			var actualGas = costs.Where(x => x.Type == ExpensesType.Gas).MaxBy(x => x.CreateTime);

            var newGasDTO = actualGas != null
                ? new ExpensesCreateDTO(ExpensesType.Gas, ExpensesStatus.NotPaid, DateTime.UtcNow, actualGas.Value.Value, actualGas.AccountNumber, actualGas.FlatId)
                : new ExpensesCreateDTO(ExpensesType.Gas, ExpensesStatus.NotPaid, DateTime.UtcNow, 0, "000", flatId);

            var newGas = _mapper.Map<Expenses>(newGasDTO);

            await _uow.ExpensesRepository.Create(newGas);
        }
    }
}
