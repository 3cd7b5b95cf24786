/*
 * Input for creating an expense on a flat: type, status, amount and the account it relates to.
 */
using Common.Enums;

namespace BLL.DTO.Expenses
{
    public class ExpensesCreateDTO
    {
        public ExpensesType Type { get; set; }

        public ExpensesStatus Status { get; set; }

        public DateTime CreateTime { get; set; }

        public decimal? Value { get; set; }

        public string? AccountNumber { get; set; }

        public int FlatId { get; set; }

        /// <summary>
        /// Used with object initializers; it sets CreateTime to now in UTC and leaves Value and
        /// AccountNumber null until assigned.
        /// </summary>
        public ExpensesCreateDTO()
        {
            CreateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Sets every field from its arguments, so CreateTime is the caller's value rather than
        /// now, and Value can never be null on this path.
        /// </summary>
        public ExpensesCreateDTO(ExpensesType type, ExpensesStatus status, DateTime createTime, decimal value, string accountNumber, int flatId)
        {
            Type = type;
            Status = status;
            CreateTime = createTime;
            Value = value;
            AccountNumber = accountNumber;
            FlatId = flatId;
        }
    }
}
