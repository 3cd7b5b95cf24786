/*
 * Employee operations; Create returns no id, and Block sets or clears the blocked state according
 * to the flag.
 */
using BLL.DTO.Employees;

namespace BLL.Interfaces
{
    public interface IEmployeeService : IService<EmployeeDTO>
    {
        Task Create(EmployeeCreateDTO item);

        Task Update(EmployeeUpdateDTO item);

        Task Block(int id, bool blocked);
    }
}
