/*
 * CanSync returns true only when some stored export file already has exactly the given hash, and
 * false otherwise.
 */
using BLL.Interfaces.Validation;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services.Validation;

public class ValidationExportFilesService(IUnitOfWork uow) : IValidationExportFilesService
{
    public async Task<bool> CanSync(string hash)
    {
        var hasSameFile = (await uow.ExportFilesRepository.GetByPredicate(x => x.Hash == hash)).Any();
        return hasSameFile;
    }
}
