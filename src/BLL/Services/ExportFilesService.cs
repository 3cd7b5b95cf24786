/*
 * Records an imported payment file and its transactions, and reads or deletes such files. Create
 * saves a file record, then makes one transaction per input tuple, and finally stores how many
 * tuples matched a flat. Delete removes a file together with every transaction that points to it,
 * in one commit.
 */
using BLL.DTO.ExportFiles;
using BLL.DTO.Transactions;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;

using AutoMapper;

namespace BLL.Services
{
	public class ExportFilesService : IExportFilesService
	{
		private readonly IUnitOfWork _uow;
		private readonly IMapper _mapper;
        private readonly ITransactionService _transactionService;

        public ExportFilesService(IUnitOfWork uow, IMapper mapper, ITransactionService service)
		{
			_uow = uow;
			_mapper = mapper;
            _transactionService = service;
        }
		public async Task<IEnumerable<ExportFilesDTO>> GetAll()
		{
			var allExports = await _uow.ExportFilesRepository.GetAll();
			var allExportsDTOs = _mapper.Map<IEnumerable<ExportFiles>, IEnumerable<ExportFilesDTO>>(allExports);

			// Higher Ids come first.
			return allExportsDTOs.OrderByDescending(x => x.Id);
		}

		public async Task<ExportFilesDTO> GetById(int? id)
		{
			var export = await _uow.ExportFilesRepository.GetByID(id.Value);
			var exportDTO = _mapper.Map<ExportFiles, ExportFilesDTO>(export);

			return exportDTO;
		}

		public async Task Delete(int? id)
		{
			// The lookup makes Delete do nothing, including no commit, when the id is unknown. id
			// must not be null.
			var export = await _uow.ExportFilesRepository.GetByID(id.Value);

			if (export != null)
			{
				await _uow.ExportFilesRepository.Delete(x => x.Id == id.Value);
				// Transactions are matched by ExportFilesId, so all of a file's transactions are
				// removed in the same commit as the file itself.
				await _uow.TransactionRepository.Delete(x => x.ExportFilesId == id.Value);
				_uow.Commit();
			}
		}

        public async Task<ExportFilesFullDTO> GetFullModel(int exportFileId)
        {
            var export = (await _uow.ExportFilesRepository.GetFullModels(x => x.Id == exportFileId)).FirstOrDefault();
            var exportDTO = _mapper.Map<ExportFiles, ExportFilesFullDTO>(export);

            return exportDTO;
        }

        /// <summary>
        /// Item1 is parsed as a flat's InternalId. Item3 is the amount, and Item2 is passed through
        /// to each transaction.
        /// </summary>
        public async Task<int?> Create(string hash, string fileName, IList<(string, string, decimal)> transactions)
		{
			int countAll = transactions.Count;
			int countSuccessful = 0;

			var newItemDTO = new ExportFilesCreateDTO(fileName, countAll, countSuccessful, hash);
			var newItem = _mapper.Map<ExportFiles>(newItemDTO);

			await _uow.ExportFilesRepository.Create(newItem);
			// The file record is created and committed before the loop, and newItem.Id is given to
			// every transaction built below.
			_uow.Commit();

			foreach (var tr in transactions)
			{
				// Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for a
				// null string, and an exception here stops the loop partway.
				var flatNumber = Convert.ToInt32(tr.Item1);
				var flat = (await _uow.FlatRepository.GetByPredicate(x => x.InternalId == flatNumber)).FirstOrDefault();

				if (flat != null)
				{
					countSuccessful++;

					var newTransaction = new TransactionCreateDTO(flat.InternalId,
						tr.Item3, TransactionStatus.PaymentReceived, flat.Id, newItem.Id, tr.Item2);

					await _transactionService.Create(newTransaction);
				}

				else
				{
					// A tuple with no matching flat still becomes a transaction, with ErrorPayment
					// status and null flat fields, so every tuple is recorded.
					var newTransaction = new TransactionCreateDTO(null,
						tr.Item3, TransactionStatus.ErrorPayment, null, newItem.Id, tr.Item2);

					await _transactionService.Create(newTransaction);
				}
			}

			// With 3 tuples of which 2 match a flat, the saved file keeps CountAll 3 and now gets
			// CountSuccessful 2.
			newItem.CountSuccessful = countSuccessful; 
			await _uow.ExportFilesRepository.Update(newItem);
			_uow.Commit();

			return newItem.Id;
		}
	}
}
