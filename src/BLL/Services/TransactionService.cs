/*
 * Transaction service that maps entities to DTOs with AutoMapper and commits each write through
 * the unit of work. Delete checks that the record exists before removing it, and Update also
 * copies the owning flat's InternalId onto the transaction. Unlike the full list, the per-flat
 * list is returned in repository order without sorting.
 */
using AutoMapper;
using BLL.DTO.Transactions;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;
using Tenant = DAL.Entities.Tenant;

namespace BLL.Services;

public class TransactionService(IUnitOfWork uow, IMapper mapper) : ITransactionService
{
    private readonly IUnitOfWork _uow = uow;
    private readonly IMapper _mapper = mapper;

    public async Task<IEnumerable<TransactionDTO>> GetAll()
    {
        var allTransactions = await _uow.TransactionRepository.GetAll();
        var allTransactionDTOs = _mapper.Map<IEnumerable<Transaction>, IEnumerable<TransactionDTO>>(allTransactions);
        return allTransactionDTOs.OrderByDescending(x => x.Id);
    }

    public async Task<TransactionDTO> GetById(int? id)
    {
        var transaction = await _uow.TransactionRepository.GetByID(id.Value);
        var transactionDTO = _mapper.Map<Transaction, TransactionDTO>(transaction);
        return transactionDTO;
    }

    public async Task Delete(int? id)
    {
        // A missing transaction makes Delete a no-op with no Commit; a null id still throws from
        // Value here.
        var transaction = await _uow.TransactionRepository.GetByID(id.Value);
        if (transaction != null)
        {
            await _uow.TransactionRepository.Delete(x => x.Id == id.Value);
            _uow.Commit();
        }
    }

    public async Task<int> Create(TransactionCreateDTO item)
    {
        var transaction = _mapper.Map<TransactionCreateDTO, Transaction>(item);
        await _uow.TransactionRepository.Create(transaction);
        _uow.Commit();
        return transaction.Id;
    }

    public async Task<IEnumerable<TransactionDTO>> GetAllByFlatId(int flatId)
    {
        var allTransactions = await _uow.TransactionRepository.GetByPredicate(x => x.FlatId == flatId);
        var allTransactionDTOs = _mapper.Map<IEnumerable<Transaction>, IEnumerable<TransactionDTO>>(allTransactions);
        return allTransactionDTOs;
    }

    public async Task Update(TransactionUpdateDTO item)
    {
        var oldItem = await _uow.TransactionRepository.GetByID(item.Id);
        // The flat is looked up by the DTO's FlatId even when the transaction itself turns out to
        // be missing.
        var flat = await _uow.FlatRepository.GetByID(item.FlatId);
        if (oldItem != null)
        {
            var updatedItem = _mapper.Map<TransactionUpdateDTO, Transaction>(item, oldItem);
            if (flat != null)
            {
                // Set after mapping so the mapper cannot overwrite it; if no flat has that id,
                // InternalFlatId keeps whatever the mapping left.
                updatedItem.InternalFlatId = flat.InternalId;
            }

            await _uow.TransactionRepository.Update(updatedItem);
            _uow.Commit();
        }
    }
}
