/*
 * Export-file operations: fetch one file with its transactions, or create one from a hash and a
 * name.
 */
using BLL.DTO.ExportFiles;

namespace BLL.Interfaces
{
    public interface IExportFilesService : IService<ExportFilesDTO>
    {
        Task<ExportFilesFullDTO> GetFullModel(int exportFileId);

        /// <summary>
        /// Transactions arrive as tuples of two strings and an amount; the nullable result means
        /// creation can yield no id.
        /// </summary>
        Task<int?> Create(string hash, string fileName, IList<(string, string, decimal)> transactions);
    }
}
