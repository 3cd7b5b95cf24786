/*
 * Equipment operations: the shared reads and delete, plus listing by flat, creation that returns
 * the id, and update.
 */
using BLL.DTO.Equipment;

namespace BLL.Interfaces
{
    public interface IEquipmentService : IService<EquipmentDTO>
    {
        Task<IEnumerable<EquipmentDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(EquipmentCreateDTO item);

        Task Update(EquipmentUpdateDTO item);
    }
}
