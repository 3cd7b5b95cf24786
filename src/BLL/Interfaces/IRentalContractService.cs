/*
 * Rental contract operations: the shared reads and delete, plus listing by flat, creation that
 * returns an id, and update.
 */
using BLL.DTO.RentalContract;

namespace BLL.Interfaces
{
    public interface IRentalContractService : IService<RentalContractDTO>
    {
        Task<IEnumerable<RentalContractDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(RentalContractCreateDTO item);

        Task Update(RentalContractUpdateDTO item);
    }
}
