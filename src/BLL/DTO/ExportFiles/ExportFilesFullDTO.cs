/*
 * Export-file read model extended with the transactions that belong to that file.
 */
using BLL.DTO.Transactions;

namespace BLL.DTO.ExportFiles
{
    public class ExportFilesFullDTO : ExportFilesDTO
    {
        public IList<TransactionDTO> Transactions { get; set; }
    }
}
