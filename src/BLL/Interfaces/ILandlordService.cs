/*
 * Landlord operations; Create returns no id, so the sample finds the new landlord by email through
 * GetAll.
 */
using BLL.DTO.Landlords;

namespace BLL.Interfaces
{
    public interface ILandlordService : IService<LandlordDTO>
    {
        Task Create(LandlordCreateDTO item);

        Task Update(LandlordUpdateDTO item);

        Task Block(int id, bool blocked);
    }
}
