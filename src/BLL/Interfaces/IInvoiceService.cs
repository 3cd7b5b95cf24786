/*
 * Invoice operations: the shared reads and delete, listings by flat or landlord, creation that
 * returns an id, and update.
 */
using BLL.DTO.Invoices;

namespace BLL.Interfaces
{
    public interface IInvoiceService : IService<InvoiceDTO>
    {
        Task<IEnumerable<InvoiceDTO>> GetAllByFlatId(int flatId);

        Task<IEnumerable<InvoiceDTO>> GetAllByLandlordId(int landlordId);

        Task<int> Create(InvoiceCreateDTO item);

        Task Update(InvoiceUpdateDTO item);
    }
}
