/*
 * Inspection operations: the shared reads and delete, plus listing by flat and creation that
 * returns an id.
 */
using BLL.DTO.Inspection;

namespace BLL.Interfaces
{
    public interface IInspectionService : IService<InspectionDTO>
    {
        Task<IEnumerable<InspectionDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(InspectionCreateDTO item);
    }
}
