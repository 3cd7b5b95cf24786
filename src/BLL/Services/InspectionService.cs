/*
 * Reads, creates and deletes inspections through the unit of work and maps them to and from DTOs
 * with AutoMapper. Both list methods sort the result by descending Id after mapping. Create and
 * Delete call Commit after the repository call, so a change is saved only once that Commit runs.
 */
using AutoMapper;
using BLL.DTO.Inspection;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class InspectionService : IInspectionService
    {
        private IUnitOfWork _uow;
        private IMapper _mapper;

        /// <summary>
        /// Ініціалізує нову інстанцію класу <see cref="InspectionService"/>.
        /// </summary>
        /// <param name="uow">Інтерфейс одиниці роботи.</param>
        /// <param name="mapper">Інтерфейс для мапінгу.</param>
        public InspectionService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<InspectionDTO>> GetAll()
        {
            IEnumerable<Inspection> allInspections = await _uow.InspectionRepository.GetAll();

            IEnumerable<InspectionDTO> allInspectionDTOs = _mapper.Map<IEnumerable<Inspection>, IEnumerable<InspectionDTO>>(allInspections);

            // The sort runs in memory on the mapped DTOs, putting the highest Id first.
            return allInspectionDTOs.OrderByDescending(x => x.Id);
        }

        /// <inheritdoc/>
        public async Task<InspectionDTO> GetById(int? id)
        {
            // The id must not be null, because reading Value of a null int? throws
            // InvalidOperationException.
            Inspection inspection = await _uow.InspectionRepository.GetByID(id!.Value);

            InspectionDTO inspectionDTO = _mapper.Map<Inspection, InspectionDTO>(inspection);

            return inspectionDTO;
        }

        /// <inheritdoc/>
        public async Task Delete(int? id)
        {
            // Unlike FlatService, this deletes by key, so a null id throws before the repository
            // is reached.
            await _uow.InspectionRepository.Delete(id!.Value);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<InspectionDTO>> GetAllByFlatId(int flatId)
        {
            // If the flat has no inspections, the result is an empty sequence.
            IEnumerable<Inspection> allInspections = await _uow.InspectionRepository.GetByPredicate(x => x.FlatId == flatId);

            IEnumerable<InspectionDTO> allInspectionDTOs = _mapper.Map<IEnumerable<Inspection>, IEnumerable<InspectionDTO>>(allInspections);

            return allInspectionDTOs.OrderByDescending(x => x.Id);
        }

        /// <inheritdoc/>
        public async Task<int> Create(InspectionCreateDTO item)
        {
            Inspection inspection = _mapper.Map<InspectionCreateDTO, Inspection>(item);

            await _uow.InspectionRepository.Create(inspection);
            _uow.Commit();

            // Id is read after Commit, so the value returned is whatever the entity holds once the
            // unit of work has saved.
            return inspection.Id;
        }
    }
}
