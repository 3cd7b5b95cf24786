/*
 * Tenant operations: create, update, and Block, which sets or clears the blocked state by flag.
 */
using BLL.DTO.Tenant;

namespace BLL.Interfaces
{
    public interface ITenantService : IService<TenantDTO>
    {
        Task Create(TenantCreateDTO item);

        Task Update(TenantUpdateDTO item);

        Task Block(int id, bool blocked);
    }
}
