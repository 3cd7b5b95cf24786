/*
 * Lists, fetches, creates and deletes documents through the unit of work, with AutoMapper
 * converting between entities and DTOs. There is no update path, and each write commits at once.
 */
using AutoMapper;
using BLL.DTO.Documents;
using BLL.DTO.Users;
using BLL.Interfaces;
using Common.Enums;
using DAL.Entities;
using DAL.Interfaces;
using System.Security.Claims;

namespace BLL.Services
{
    public class DocumentService : IDocumentService, IService<DocumentDTO>
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        public DocumentService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }
        public async Task<IEnumerable<DocumentDTO>> GetAll()
        {
            var allDocuments = await _uow.DocumentRepository.GetAll();
            var allDocumentDTOs = _mapper.Map<IEnumerable<DocumentDTO>>(allDocuments);
            return allDocumentDTOs.OrderByDescending(x => x.Id);
        }
        /// <summary>
        /// A null id throws at id.Value before the repository is reached.
        /// </summary>
        public async Task<DocumentDTO> GetById(int? id)
        {
            var document = await _uow.DocumentRepository.GetByID(id.Value);
            var documentDTO = _mapper.Map<DocumentDTO>(document);
            return documentDTO;
        }
        public async Task Delete(int? id)
        {
            // Deletes by a predicate on Id rather than by key, unlike the Delete methods of the
            // agreement and equipment services.
            await _uow.DocumentRepository.Delete(x => x.Id == id.Value);
            _uow.Commit();
        }
        public async Task<int> Create(DocumentCreateDTO item)
        {
            var newDocument = _mapper.Map<Document>(item);
           await _uow.DocumentRepository.Create(newDocument);
            _uow.Commit();
            // The returned Id is read from the mapped entity after Commit.
            return newDocument.Id;
        }
    }
}
