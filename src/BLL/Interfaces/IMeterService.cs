/*
 * Meter operations: the shared reads and delete, plus listing by flat, creation that returns an
 * id, and update.
 */
using BLL.DTO.Meter;

namespace BLL.Interfaces
{
    public interface IMeterService : IService<MeterDTO>
    {
        Task<IEnumerable<MeterDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(MeterCreateDTO item);

        Task Update(MeterUpdateDTO item);
    }
}
