/*
 * Reads and writes agreement records through the unit of work's agreement repository, using
 * AutoMapper to turn entities into DTOs and back. List queries map the entities to AgreementDTO
 * and then sort them by Id, largest first. Every write calls _uow.Commit() right after its
 * repository call, so each public method persists its own change.
 */
using AutoMapper;
using BLL.DTO.Agreements;
using BLL.DTO.Users;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;
using System.Security.Claims;

namespace BLL.Services
{
    public class AgreementService : IAgreementService, IService<AgreementDTO>
    {
        private IUnitOfWork _uow;
        private IMapper _mapper;

        public AgreementService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }
        public async Task<IEnumerable<AgreementDTO>> GetAll()
        {
            var allAgreements = await _uow.AgreementRepository.GetAll();
            var allAgreementDTOs = _mapper.Map<IEnumerable<AgreementDTO>>(allAgreements);
            // Sorting runs in memory after mapping, so Ids 3, 7, 5 come back as 7, 5, 3.
            return allAgreementDTOs.OrderByDescending(x => x.Id);
        }
        /// <summary>
        /// id must carry a value, because id.Value throws InvalidOperationException when it is
        /// null.
        /// </summary>
        public async Task<AgreementDTO> GetById(int? id)
        {
            var agreement = await _uow.AgreementRepository.GetByID(id.Value);
            var agreementDTO = _mapper.Map<AgreementDTO>(agreement);
            return agreementDTO;
        }
        public async Task Delete(int? id)
        {
            await _uow.AgreementRepository.Delete(id.Value);
            _uow.Commit();
        }
        /// <summary>
        /// Filters on FlatId in the repository call, then sorts the same way as GetAll.
        /// </summary>
        public async Task<IEnumerable<AgreementDTO>> GetAllByFlatId(int flatId)
        {
            var allAgreements = await _uow.AgreementRepository.GetByPredicate(x => x.FlatId == flatId);
            var allAgreementDTOs = _mapper.Map<IEnumerable<AgreementDTO>>(allAgreements);
            return allAgreementDTOs.OrderByDescending(x => x.Id);
        }
        public async Task<int> Create(AgreementCreateDTO item)
        {
            var agreement = _mapper.Map<Agreement>(item);
            await _uow.AgreementRepository.Create(agreement);
            _uow.Commit();
            // Id is read only after Commit, from the same entity instance that was passed to
            // Create.
            return agreement.Id;
        }
        public async Task Update(AgreementUpdateDTO item)
        {
            var oldItem = await _uow.AgreementRepository.GetByID(item.Id);
            // An Id that matches no agreement is skipped silently: nothing is written and no error
            // is raised.
            if(oldItem != null)
            {
                // Copies the DTO's mapped fields onto the loaded entity instead of building a new
                // one, and that instance is then passed to Update.
                var updatedItem = _mapper.Map<AgreementUpdateDTO, Agreement>(item, oldItem);
                await _uow.AgreementRepository.Update(updatedItem);
                _uow.Commit();
            }
        }
    }
}
