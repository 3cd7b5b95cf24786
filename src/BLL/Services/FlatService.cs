/*
 * Serves flat data as DTOs by reading Flat and RentalContract entities through the unit of work
 * and converting them with AutoMapper. Read methods fetch entities from a repository, sometimes
 * filter, join or de-duplicate them in memory, and then map them. Write methods map the incoming
 * DTO onto an entity, call the repository and then Commit, so nothing is saved until Commit runs.
 * The contract-aware reads attach at most one active contract to each flat, and the landlord
 * variant also adds the current rent taken from the flat's expenses.
 */
using AutoMapper;
using BLL.DTO.Flats;
using BLL.DTO.RentalContract;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class FlatService : IFlatService
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        /// <summary>
        /// Ініціалізує нову інстанцію класу <see cref="FlatService"/>.
        /// </summary>
        /// <param name="uow">Інтерфейс одиниці роботи.</param>
        /// <param name="mapper">Інтерфейс для мапінгу.</param>
        public FlatService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<FlatDTO>> GetAll()
        {
            IEnumerable<Flat> allFlats = await _uow.FlatRepository.GetAll();

            IEnumerable<FlatDTO> allFlatDTOs = _mapper.Map<IEnumerable<FlatDTO>>(allFlats);

            return allFlatDTOs;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<FlatContractDTO>> GetAllWithContract()
        {
            var allFlats = (await GetAll()).ToList();

            // Only Active contracts are loaded, so a flat whose contracts are all in another
            // status gets no contract.
            var allActiveContracts = (await _uow.RentalContractRepository.GetByPredicate(x => x.Status == RentalContractStatus.Active)).ToList();

            // The GroupJoin keeps every flat, even one with no matching contract. For example,
            // flat 3 with no active contract gets FirstOrDefault() == null passed to the mapper,
            // and flat 5 with two active contracts gets only the first of them.
            var allFlatsWithContract = allFlats.GroupJoin(allActiveContracts,
                flat => flat.Id,
                contract => contract.FlatId,
                (flat, contract) => new FlatContractDTO()
                {
                    Flat = flat,
                    ActualContract = _mapper.Map<RentalContract, RentalContractDTO>(contract.FirstOrDefault())
                }).ToList();

            return allFlatsWithContract;
        }

        public async Task<IEnumerable<FlatContractDTO>> GetAllWithContractByLandlordId(int landlordId)
        {
            var flats = (await _uow.FlatRepository.GetFullModels(x => x.LandlordId == landlordId)).ToList();

            // The flats come from GetFullModels, and each flat's Expenses and RentalContracts
            // collections are read directly from these loaded entities.
            var flatDTOs = flats.Select(x => new FlatContractDTO()
            {
                Flat = _mapper.Map<FlatDTO>(x),
                Rent = GetSumRent(x.Expenses),
                ActualContract = _mapper.Map<RentalContract, RentalContractDTO>(x.RentalContracts.FirstOrDefault(s => s.Status == RentalContractStatus.Active))
            }).ToList();

            return flatDTOs;
        }

        /// <summary>
        /// Returns the Value of the first expense that is both Active and of type Rent, or 0 when
        /// there is none. For example, with an active Rent of 500 followed by another of 600, the
        /// result is 500. A matching expense whose Value is null throws when .Value is read.
        /// </summary>
        private decimal GetSumRent(IList<Expenses> expenses)
        {
            var rent = expenses.FirstOrDefault(x => x.Status == ExpensesStatus.Active && x.Type == ExpensesType.Rent);

            return rent != null
                ? rent.Value!.Value
                : decimal.Zero;
        }

        /// <inheritdoc/>
        public async Task<FlatDTO> GetById(int? id)
        {
            // The id must not be null, because reading Value of a null int? throws
            // InvalidOperationException.
            Flat flat = await _uow.FlatRepository.GetByID(id!.Value);

            var flatDTO = _mapper.Map<FlatDTO>(flat);

            return flatDTO;
        }

        /// <inheritdoc/>
        public async Task Delete(int? id)
        {
            // The id is only compared inside the predicate, so a null id is not dereferenced here.
            await _uow.FlatRepository.Delete(x => id == x.Id);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task Create(FlatCreateDTO item)
        {
            Flat newFlat = _mapper.Map<Flat>(item);
            await _uow.FlatRepository.Create(newFlat);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task Update(FlatUpdateDTO item)
        {
            var oldItem = await _uow.FlatRepository.GetByID(item.Id);

            // An unknown Id is ignored silently, and no Commit takes place.
            if (oldItem is not null)
            {
                // Map(item, oldItem) copies the DTO fields onto the loaded entity rather than
                // creating a new one.
                Flat updatedFlat = _mapper.Map(item, oldItem);

                await _uow.FlatRepository.Update(updatedFlat);
                _uow.Commit();
            }
        }

        public async Task<IEnumerable<FlatDTO>> GetAllByLandlordId(int landlordId)
        {
            IEnumerable<Flat> allFlats = await _uow.FlatRepository.GetByPredicate(x => x.LandlordId == landlordId);

            IEnumerable<FlatDTO> allFlatDTOs = _mapper.Map<IEnumerable<FlatDTO>>(allFlats);

            return allFlatDTOs;
        }

        public async Task<IEnumerable<FlatDTO>> GetAllByTenantId(int tenantId)
        {
            // A tenant with several contracts for the same flat gets that flat once, because
            // DistinctBy keys on flat Id.
            IEnumerable<Flat> allFlats = (await _uow.RentalContractRepository.GetByPredicate(x => x.TenantId == tenantId))
                .Select(x => x.Flat)
                .DistinctBy(x => x.Id);

            IEnumerable<FlatDTO> allFlatDTOs = _mapper.Map<IEnumerable<FlatDTO>>(allFlats);

            return allFlatDTOs;
        }

        public async Task<IEnumerable<FlatDTO>> GetAllByEmployeeId(int employeeId)
        {
            // Here there is no DistinctBy, so a flat appears once for each matching contract of
            // the employee.
            IEnumerable<Flat> allFlats = (await _uow.RentalContractRepository.GetByPredicate(x => x.EmployeeId == employeeId))
                .Select(x => x.Flat);

            IEnumerable<FlatDTO> allFlatDTOs = _mapper.Map<IEnumerable<FlatDTO>>(allFlats);

            return allFlatDTOs;
        }
    }
}
