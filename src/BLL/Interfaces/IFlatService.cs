/*
 * Flat operations: listings that pair each flat with its contract and rent, for all flats or for
 * one landlord, plus plain listings by landlord, tenant or employee. Create returns no id, so
 * callers find a new flat by listing again.
 */
using BLL.DTO.Flats;

namespace BLL.Interfaces
{
    public interface IFlatService : IService<FlatDTO>
    {
        Task<IEnumerable<FlatContractDTO>> GetAllWithContract();

        Task<IEnumerable<FlatContractDTO>> GetAllWithContractByLandlordId(int landlordId);

        Task Create(FlatCreateDTO item);

        Task Update(FlatUpdateDTO item);

        Task<IEnumerable<FlatDTO>> GetAllByLandlordId(int landlordId);

        Task<IEnumerable<FlatDTO>> GetAllByTenantId(int tenantId);

        Task<IEnumerable<FlatDTO>> GetAllByEmployeeId(int employeeId);
    }
}
