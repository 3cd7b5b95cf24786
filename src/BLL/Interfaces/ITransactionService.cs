/*
 * Transaction operations: the shared reads and delete, plus listing by flat, creation that returns
 * an id, and update.
 */
using BLL.DTO.Transactions;

namespace BLL.Interfaces
{
    public interface ITransactionService : IService<TransactionDTO>
    {
        Task<IEnumerable<TransactionDTO>> GetAllByFlatId(int flatId);

        Task<int> Create(TransactionCreateDTO item);

        Task Update(TransactionUpdateDTO item);
    }
}
