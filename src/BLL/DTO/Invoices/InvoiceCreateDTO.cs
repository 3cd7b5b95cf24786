/*
 * Input for a new invoice on a flat; the constructor presets CreateTime to the current UTC time,
 * while EndTime stays DateTime.MinValue and Value stays zero unless set.
 */
using Common.Enums;

namespace BLL.DTO.Invoices
{
    public class InvoiceCreateDTO
    {
        public InvoiceStatus Status { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public string? Comment { get; set; }

        public decimal Value { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime EndTime { get; set; }

        public int FlatId { get; set; }

        public InvoiceCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }
    }
}
