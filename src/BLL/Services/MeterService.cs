/*
 * Meter CRUD service that maps repository entities to DTOs with AutoMapper and writes through the
 * shared unit of work, calling Commit after every Create, Update and Delete. Lists come back
 * sorted by Id descending, and GetAllByFlatId narrows the query with a predicate on FlatId.
 */
using AutoMapper;
using BLL.DTO.Meter;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services;

public class MeterService(IUnitOfWork uow, IMapper mapper) : IMeterService
{
    public async Task<IEnumerable<MeterDTO>> GetAll()
    {
        var allMeters = await uow.MeterRepository.GetAll();
        var allMeterDTOs = mapper.Map<IEnumerable<Meter>, IEnumerable<MeterDTO>>(allMeters);
        // Sorting is done on the mapped DTOs and waits until the result is enumerated; ids 3, 7, 5
        // come out as 7, 5, 3.
        return allMeterDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<MeterDTO> GetById(int? id)
    {
        // A null id throws InvalidOperationException from Value before any repository call.
        var meter = await uow.MeterRepository.GetByID(id.Value);
        var meterDto = mapper.Map<Meter, MeterDTO>(meter);
        return meterDto;
    }

    public async Task Delete(int? id)
    {
        await uow.MeterRepository.Delete(id.Value);
        uow.Commit();
    }

    public async Task<IEnumerable<MeterDTO>> GetAllByFlatId(int flatId)
    {
        var allMeters = await uow.MeterRepository.GetByPredicate(x => x.FlatId == flatId);
        var allMeterDTOs = mapper.Map<IEnumerable<Meter>, IEnumerable<MeterDTO>>(allMeters);
        return allMeterDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<int> Create(MeterCreateDTO item)
    {
        var meter = mapper.Map<MeterCreateDTO, Meter>(item);
        await uow.MeterRepository.Create(meter);
        uow.Commit();
        // Id is read from the same entity instance after Commit, so a key set on saving is what
        // gets returned.
        return meter.Id;
    }

    public async Task Update(MeterUpdateDTO item)
    {
        var oldItem = await uow.MeterRepository.GetByID(item.Id);
        if (oldItem != null)
        {
            var updatedItem = mapper.Map<MeterUpdateDTO, Meter>(item, oldItem);

            await uow.MeterRepository.Update(updatedItem);
            uow.Commit();
        }
    }
}
