/*
 * Document operations: the shared reads and delete, plus creation that returns the new id.
 */
using BLL.DTO.Documents;

namespace BLL.Interfaces
{
    public interface IDocumentService : IService<DocumentDTO>
    {
        Task<int> Create(DocumentCreateDTO item);
    }
}
