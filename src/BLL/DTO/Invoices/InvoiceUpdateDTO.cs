/*
 * Editable invoice fields keyed by Id; without CreateTime or FlatId, an update cannot restamp an
 * invoice or move it to another flat.
 */
using Common.Enums;

namespace BLL.DTO.Invoices
{
    public class InvoiceUpdateDTO
    {
        public int Id { get; set; }

        public InvoiceStatus Status { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public string? Comment { get; set; }

        public decimal Value { get; set; }

        public DateTime EndTime { get; set; }
    }
}
