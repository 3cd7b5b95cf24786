/*
 * Invoice on a flat with status, text fields, amount, and times from CreateTime to EndTime.
 */
using Common.Enums;

namespace DAL.Entities
{
    public class Invoice
    {
        public int Id { get; set; }

        public InvoiceStatus Status { get; set; }

        public string? Title { get; set; }

        public string? Description { get; set; }

        public string? Comment { get; set; }

        /// <summary>
        /// decimal keeps currency amounts exact in base ten, unlike floating point types.
        /// </summary>
        public decimal Value { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime EndTime { get; set; }

        public int FlatId { get; set; }

        public virtual Flat? Flat { get; set; }
    }
}
