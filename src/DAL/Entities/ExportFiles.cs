/*
 * Stored record of an imported file, with its entry counts, hash and transactions.
 */
namespace DAL.Entities
{
    public class ExportFiles
    {
        public int Id { get; set; }

        public string? FileName { get; set; }

        public int CountAll { get; set; }

        public int CountSuccessful { get; set; }

        public string? Hash { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Starts as an empty list, so new records can take transactions with no null check;
        /// virtual for lazy loading.
        /// </summary>
        public virtual IList<Transaction> Transactions { get; set; } = new List<Transaction>();
    }
}
