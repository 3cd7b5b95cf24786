/*
 * Asynchronous yes-or-no check keyed on a file hash.
 */
namespace BLL.Interfaces.Validation
{
    public interface IValidationExportFilesService
    {
        Task<bool> CanSync(string hash);
    }
}
