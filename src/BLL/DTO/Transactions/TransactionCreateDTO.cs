/*
 * Input for a new transaction, filled either through setters or in one constructor call.
 */
using Common.Enums;

namespace BLL.DTO.Transactions
{
    public class TransactionCreateDTO
    {
        public decimal Sum { get; set; }
        public string Description { get; set; }
        public DateTime PaymentTime { get; set; }
        public int? InternalFlatId { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public TransactionStatus Status { get; set; }
        public int? FlatId { get; set; }
        public int ExportFilesId { get; set; }

        /// <summary>
        /// PaymentTime is not set here and stays at DateTime.MinValue unless assigned.
        /// </summary>
        public TransactionCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
            UpdateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Takes PaymentTime from UTC now rather than from a parameter; each UtcNow call is
        /// separate, so the three times may differ by a few ticks.
        /// </summary>
        public TransactionCreateDTO(int? internalFlatId, decimal sum, TransactionStatus status, int? flatId, int exportFilesId, string description)
        {
            Sum = sum;
            InternalFlatId = internalFlatId;
            PaymentTime = DateTime.UtcNow;
            Status = status;
            FlatId = flatId;
            ExportFilesId = exportFilesId;
            CreateTime = DateTime.UtcNow;
            UpdateTime = DateTime.UtcNow;
            Description = description;
        }
    }
}
