/*
 * Manages invoices through the unit of work and maps between Invoice entities and invoice DTOs
 * with AutoMapper. Each list method returns mapped DTOs sorted by descending Id, and the landlord
 * list gathers invoices from all of that landlord's flats. Writes follow the pattern repository
 * call, then Commit, and Update changes only an invoice that already exists.
 */
using AutoMapper;
using BLL.DTO.Invoices;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class InvoiceService : IInvoiceService
    {
        private IUnitOfWork _uow;
        private IMapper _mapper;

        /// <summary>
        /// Ініціалізує нову інстанцію класу <see cref="InvoiceService"/>.
        /// </summary>
        /// <param name="uow">Інтерфейс одиниці роботи.</param>
        /// <param name="mapper">Інтерфейс для мапінгу.</param>
        public InvoiceService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<InvoiceDTO>> GetAll()
        {
            IEnumerable<Invoice> allInvoices = await _uow.InvoiceRepository.GetAll();

            IEnumerable<InvoiceDTO> allInvoiceDTOs = _mapper.Map<IEnumerable<Invoice>, IEnumerable<InvoiceDTO>>(allInvoices);

            // The ordering is applied in memory to the mapped DTOs, with the highest Id first.
            return allInvoiceDTOs.OrderByDescending(x => x.Id);
        }

        /// <inheritdoc/>
        public async Task<InvoiceDTO> GetById(int? id)
        {
            // The id must not be null, because reading Value of a null int? throws
            // InvalidOperationException.
            Invoice invoice = await _uow.InvoiceRepository.GetByID(id!.Value);

            InvoiceDTO invoiceDTO = _mapper.Map<Invoice, InvoiceDTO>(invoice);

            return invoiceDTO;
        }

        /// <inheritdoc/>
        public async Task Delete(int? id)
        {
            // A null id throws here, before any delete is attempted.
            await _uow.InvoiceRepository.Delete(id!.Value);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<InvoiceDTO>> GetAllByFlatId(int flatId)
        {
            IEnumerable<Invoice> allInvoices = await _uow.InvoiceRepository.GetByPredicate(x => x.FlatId == flatId);

            IEnumerable<InvoiceDTO> allInvoiceDTOs = _mapper.Map<IEnumerable<Invoice>, IEnumerable<InvoiceDTO>>(allInvoices);

            return allInvoiceDTOs.OrderByDescending(x => x.Id);
        }

        public async Task<IEnumerable<InvoiceDTO>> GetAllByLandlordId(int landlordId)
        {
            // Loads the landlord's flats with GetFullModels and flattens each flat's Invoices into
            // one sequence. A landlord with no flats yields an empty result.
            IEnumerable<Invoice> landlordInvoices = (await _uow.FlatRepository.GetFullModels(x => x.LandlordId == landlordId))
                .SelectMany(x => x.Invoices);

            var invoiceDTOs = _mapper.Map<IEnumerable<InvoiceDTO>>(landlordInvoices).OrderByDescending(x => x.Id);

            return invoiceDTOs;
        }

        /// <inheritdoc/>
        public async Task<int> Create(InvoiceCreateDTO item)
        {
            Invoice invoice = _mapper.Map<InvoiceCreateDTO, Invoice>(item);

            await _uow.InvoiceRepository.Create(invoice);
            _uow.Commit();

            // Id is read after Commit, so the value returned is whatever the entity holds once the
            // unit of work has saved.
            return invoice.Id;
        }

        public async Task Update(InvoiceUpdateDTO item)
        {
            var oldItem = await _uow.InvoiceRepository.GetByID(item.Id);

            // If no invoice has item.Id, nothing is changed and nothing is committed.
            if (oldItem is not null)
            {
                // The DTO values are copied onto the loaded entity, which is then passed to
                // Update.
                Invoice updatedItem = _mapper.Map(item, oldItem);

                await _uow.InvoiceRepository.Update(updatedItem);
                _uow.Commit();
            }
        }
    }
}
