/*
 * Manages employee accounts through the unit of work: listing, lookup, creation with salted
 * password hashing, field updates and blocking. Lookups and deletes match on a predicate over the
 * nullable id, so a null id matches no row instead of throwing. Create and Block rewrite
 * credential fields before the entity is saved, and every write ends with _uow.Commit().
 */
using AutoMapper;
using BLL.DTO.Documents;
using BLL.DTO.Employees;
using BLL.Interfaces;
using Common.Enums;
using Common.Security;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class EmployeeService : IEmployeeService, IService<EmployeeDTO>
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        public EmployeeService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        public async Task<IEnumerable<EmployeeDTO>> GetAll()
        {
            IEnumerable<DAL.Entities.Employee> allEmployees = await _uow.EmployeeRepository.GetAll();
            IEnumerable<EmployeeDTO> allEmployeeDTO = _mapper.Map<IEnumerable<EmployeeDTO>>(allEmployees);
            return allEmployeeDTO.OrderByDescending(x => x.Id);
        }
        public async Task<EmployeeDTO> GetById(int? id)
        {
            // Comparing the int Id with the int? id is false for every row when id is null, so
            // FirstOrDefault then gets an empty sequence.
            var employees = await _uow.EmployeeRepository.GetByPredicate(x => x.Id == id);
            EmployeeDTO employeeDTO = _mapper.Map<EmployeeDTO>(employees.FirstOrDefault());
            return employeeDTO;
        }
        public async Task Delete(int? id)
        {
            await _uow.EmployeeRepository.Delete(x => x.Id == id);
            _uow.Commit();
        }
        public async Task Create(EmployeeCreateDTO item)
        {
                // The salt is generated first because the hash is computed from it. On entry, the
                // PasswordHash field holds the plain password; it is overwritten with its hash,
                // which also changes the caller's DTO.
                item.Salt = PasswordHash.GenerateDynamicSalt();
                item.PasswordHash = PasswordHash.CreatePasswordHash(item.PasswordHash, item.Salt);
                var newEmployee = _mapper.Map<DAL.Entities.Employee>(item);
                await _uow.EmployeeRepository.Create(newEmployee);
                _uow.Commit();
        }
        public async Task Update(EmployeeUpdateDTO item)
        {
            var oldItem = await _uow.EmployeeRepository.GetByID(item.Id);
            // An unknown Id leaves the store untouched and reports nothing to the caller.
            if(oldItem != null)
            {
                var updatedItem = _mapper.Map<EmployeeUpdateDTO, DAL.Entities.Employee>(item, oldItem);
                await _uow.EmployeeRepository.Update(updatedItem);
                _uow.Commit();
            }
        }
        public async Task Block(int id, bool blocked)
        {
            var oldItem = await _uow.EmployeeRepository.GetByID(id);
            if(oldItem != null)
            {
                oldItem.Status = blocked ? UserStatus.Blocked : UserStatus.Active;
                // Only blocking touches credentials: the refresh token is cleared and the stored
                // hash is replaced with a fixed value. Unblocking sets Status to Active but
                // restores neither.
                if (blocked)
                {
                    oldItem.RefreshToken = null;
                    oldItem.PasswordHash = "1";
                }
                await _uow.EmployeeRepository.Update(oldItem);
                _uow.Commit();
            }
        }
    }
}
