/*
 * Agreement operations: the shared reads and delete, plus listing by flat, creation that returns
 * the new id, and update.
 */
using BLL.DTO.Agreements;

namespace BLL.Interfaces
{
    public interface IAgreementService : IService<AgreementDTO>
    {
        Task<IEnumerable<AgreementDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(AgreementCreateDTO item);

        Task Update(AgreementUpdateDTO item);
    }
}
