/*
 * Tenant service that maps tenant entities to and from DTOs and commits every write through the
 * unit of work. Create salts and hashes the incoming password before mapping, and Block changes a
 * tenant's status.
 */
using AutoMapper;
using BLL.DTO.Tenant;
using BLL.Interfaces;
using Common.Enums;
using Common.Security;
using DAL.Entities;
using DAL.Interfaces;
using Tenant = DAL.Entities.Tenant;

namespace BLL.Services;

public class TenantService(IUnitOfWork uow, IMapper mapper) : ITenantService
{
    private readonly IUnitOfWork _uow = uow;
    private readonly IMapper _mapper = mapper;

    public async Task<IEnumerable<TenantDTO>> GetAll()
    {
        var allTenants = await _uow.TenantRepository.GetAll();
        var allTenantDTOs = _mapper.Map<IEnumerable<TenantDTO>>(allTenants);
        return allTenantDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<TenantDTO> GetById(int? id)
    {
        // The nullable id goes straight into the predicate, so Value is never read here;
        // FirstOrDefault yields null when nothing matches.
        var tenant = (await _uow.TenantRepository.GetByPredicate(x => x.Id == id)).FirstOrDefault();
        var tenantDTO = _mapper.Map<TenantDTO>(tenant);
        return tenantDTO;
    }

    public async Task Delete(int? id)
    {
        await _uow.TenantRepository.Delete(x => x.Id == id);
        _uow.Commit();
    }

    public async Task Create(TenantCreateDTO item)
    {
        // The salt must be set before hashing because the hash is computed from it. On input
        // PasswordHash holds the password to be hashed, and both new values are written back into
        // the caller's DTO before it is mapped.
        item.Salt = PasswordHash.GenerateDynamicSalt();
        item.PasswordHash = PasswordHash.CreatePasswordHash(item.PasswordHash, item.Salt);
        var newTenant = _mapper.Map<Tenant>(item);
        await _uow.TenantRepository.Create(newTenant);
        _uow.Commit();
    }

    public async Task Update(TenantUpdateDTO item)
    {
        var oldItem = await _uow.TenantRepository.GetByID(item.Id);
        if (oldItem != null)
        {
            var updatedItem = _mapper.Map<TenantUpdateDTO, Tenant>(item, oldItem);
            await _uow.TenantRepository.Update(updatedItem);
            _uow.Commit();
        }
    }

    public async Task Block(int id, bool blocked)
    {
        var oldItem = await _uow.TenantRepository.GetByID(id);
        if (oldItem != null)
        {
            oldItem.Status = blocked ? UserStatus.Blocked : UserStatus.Active;
            // Unblocking only resets Status to Active; the cleared token and replaced hash are not
            // restored.
            if (blocked)
            {
                oldItem.RefreshToken = null;
                oldItem.PasswordHash = "1";
            }
            await _uow.TenantRepository.Update(oldItem);
            _uow.Commit();
        }
    }
}
