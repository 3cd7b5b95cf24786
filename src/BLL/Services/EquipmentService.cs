/*
 * Works the same way as the agreement service, but for equipment. Entities come from the unit of
 * work's equipment repository and are mapped to DTOs. Full lists and per-flat lists are returned
 * sorted by Id, largest first, and each write commits at once.
 */
using AutoMapper;
using BLL.DTO.Equipment;
using BLL.DTO.Users;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;
using System.Security.Claims;

namespace BLL.Services
{
    public class EquipmentService : IEquipmentService, IService<EquipmentDTO>
    {
        private IUnitOfWork _uow;
        private IMapper _mapper;

        public EquipmentService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        public async Task<IEnumerable<EquipmentDTO>> GetAll()
        {
            var allEquipments = await _uow.EquipmentRepository.GetAll();
            var allEquipmentDTOs = _mapper.Map<IEnumerable<EquipmentDTO>>(allEquipments);
            // Sorting is done in memory after mapping, so Ids 2, 9, 4 are returned as 9, 4, 2.
            return allEquipmentDTOs.OrderByDescending(x=>x.Id);
        }
        public async Task<EquipmentDTO> GetById(int? id)
        {
            var equipment = await _uow.EquipmentRepository.GetByID(id.Value);
            var equipmentDTO = _mapper.Map<EquipmentDTO>(equipment);
            return equipmentDTO;
        }
        /// <summary>
        /// Deletes by key; a null id throws at id.Value before any repository call, so Commit is
        /// never reached.
        /// </summary>
        public async Task Delete(int? id)
        {
            await _uow.EquipmentRepository.Delete(id.Value);
            _uow.Commit();
        }
        public async Task<IEnumerable<EquipmentDTO>> GetAllByFlatId(int flatId)
        {
            var allEquipments = await _uow.EquipmentRepository.GetByPredicate(x => x.FlatId == flatId);
            var allEquipmentDTOs = _mapper.Map<IEnumerable<EquipmentDTO>>(allEquipments);
            return allEquipmentDTOs.OrderByDescending(x => x.Id);
        }
        public async Task<int> Create(EquipmentCreateDTO item)
        {
            var equipment = _mapper.Map<Equipment>(item);
            await _uow.EquipmentRepository.Create(equipment);
            _uow.Commit();
            // Id is returned after Commit, from this mapped instance.
            return equipment.Id;
        }
        public async Task Update(EquipmentUpdateDTO item)
        {
            var oldItem = await _uow.EquipmentRepository.GetByID(item.Id);
            // An unknown Id leaves the store untouched and reports nothing to the caller.
            if (oldItem != null)
            {
                // The two-argument Map writes onto the loaded entity in place, and that same
                // instance is passed to Update.
                var updatedItem = _mapper.Map<EquipmentUpdateDTO, Equipment>(item, oldItem);
                await _uow.EquipmentRepository.Update(updatedItem);
                _uow.Commit();
            }
        }
    }
}
