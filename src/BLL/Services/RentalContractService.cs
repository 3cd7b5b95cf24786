/*
 * Rental contract service built the same way as the meter service: entities are read through the
 * unit of work, mapped to DTOs with AutoMapper, and every write is followed by Commit. The full
 * list and the per-flat list both come back with the highest Id first.
 */
using AutoMapper;
using BLL.DTO.RentalContract;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services;

public class RentalContractService(IUnitOfWork uow, IMapper mapper) : IRentalContractService
{
    public async Task<IEnumerable<RentalContractDTO>> GetAll()
    {
        var allRentalContracts = await uow.RentalContractRepository.GetAll();
        var allRentalContractDTOs =
            mapper.Map<IEnumerable<RentalContract>, IEnumerable<RentalContractDTO>>(allRentalContracts);
        return allRentalContractDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<RentalContractDTO> GetById(int? id)
    {
        var rentalContract = await uow.RentalContractRepository.GetByID(id.Value);
        var rentalContractDTO = mapper.Map<RentalContract, RentalContractDTO>(rentalContract);
        return rentalContractDTO;
    }

    public async Task Delete(int? id)
    {
        // Delete and Commit run without first checking that the contract exists; a null id throws
        // from Value before either call.
        await uow.RentalContractRepository.Delete(id.Value);
        uow.Commit();
    }

    public async Task<IEnumerable<RentalContractDTO>> GetAllByFlatId(int flatId)
    {
        var allRentalContracts = await uow.RentalContractRepository.GetByPredicate(x => x.FlatId == flatId);
        var allRentalContractDTOs =
            mapper.Map<IEnumerable<RentalContract>, IEnumerable<RentalContractDTO>>(allRentalContracts);
        return allRentalContractDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<int> Create(RentalContractCreateDTO item)
    {
        var rentalContract = mapper.Map<RentalContractCreateDTO, RentalContract>(item);
        await uow.RentalContractRepository.Create(rentalContract);
        uow.Commit();
        return rentalContract.Id;
    }

    public async Task Update(RentalContractUpdateDTO item)
    {
        var oldItem = await uow.RentalContractRepository.GetByID(item.Id);
        // When no contract has item.Id, the update is skipped silently: nothing is mapped and
        // Commit is not called.
        if (oldItem != null)
        {
            // Mapping onto oldItem copies the DTO's values into the loaded entity, so members the
            // mapping does not touch keep their stored values.
            var updatedItem = mapper.Map<RentalContractUpdateDTO, RentalContract>(item, oldItem);
            await uow.RentalContractRepository.Update(updatedItem);
            uow.Commit();
        }
    }
}
