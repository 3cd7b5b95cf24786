/*
 * Payment entry that belongs to one export file, with amount, description, payment time and
 * status. FlatId and InternalFlatId are nullable, so an entry can be stored with no flat linked.
 * ExportFilesId is required.
 */
using Common.Enums;

namespace DAL.Entities
{
    public class Transaction
    {
        public int Id { get; set; }

        public decimal Sum { get; set; }

        public string? Description { get; set; }

        public int? InternalFlatId { get; set; }

        public DateTime PaymentTime { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public TransactionStatus Status { get; set; }

        public int? FlatId { get; set; }

        public virtual Flat? Flat { get; set; }

        public int ExportFilesId { get; set; }

        public virtual ExportFiles? ExportFiles { get; set; }
    }
}
