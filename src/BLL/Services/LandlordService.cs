/*
 * Manages landlord accounts: listing, lookup, creation with password hashing, update, deletion and
 * blocking, all through the unit of work, with AutoMapper converting to and from DTOs. On create,
 * the password that arrives in the DTO is salted and hashed before mapping, so only the hash
 * reaches the entity. Blocking changes the status and clears credentials on the loaded entity
 * before saving it.
 */
using AutoMapper;
using Common.Enums;
using Common.Security;
using BLL.DTO.Landlords;
using BLL.Interfaces;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services
{
    public class LandlordService : ILandlordService
    {
        private readonly IUnitOfWork _uow;
        private readonly IMapper _mapper;

        /// <summary>
        /// Ініціалізує нову інстанцію класу <see cref="LandlordService"/>.
        /// </summary>
        /// <param name="uow">Інтерфейс одиниці роботи.</param>
        /// <param name="mapper">Інтерфейс для мапінгу.</param>
        public LandlordService(IUnitOfWork uow, IMapper mapper)
        {
            _uow = uow;
            _mapper = mapper;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<LandlordDTO>> GetAll()
        {
            IEnumerable<Landlord> allLandlords = await _uow.LandlordRepository.GetAll();

            IEnumerable<LandlordDTO> allLandlordDTOs = _mapper.Map<IEnumerable<LandlordDTO>>(allLandlords);

            return allLandlordDTOs.OrderByDescending(x => x.Id);
        }

        /// <inheritdoc/>
        public async Task<LandlordDTO> GetById(int? id)
        {
            // The lookup uses a predicate instead of GetByID, so a null id matches nothing and the
            // mapper receives null.
            Landlord landlord = (await _uow.LandlordRepository.GetByPredicate(x => x.Id == id)).FirstOrDefault();

            LandlordDTO landlordDTO = _mapper.Map<LandlordDTO>(landlord);

            return landlordDTO;
        }

        /// <inheritdoc/>
        public async Task Delete(int? id)
        {
            await _uow.LandlordRepository.Delete(x => id == x.Id);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task Create(LandlordCreateDTO item)
        {
            // The salt must be set first, because the next line hashes with it. Both steps must
            // happen before mapping so that the entity receives the hash and not the plain
            // password held in PasswordHash.
            item.Salt = PasswordHash.GenerateDynamicSalt();
            item.PasswordHash = PasswordHash.CreatePasswordHash(item.PasswordHash, item.Salt);

            Landlord newLandlord = _mapper.Map<Landlord>(item);

            await _uow.LandlordRepository.Create(newLandlord);
            _uow.Commit();
        }

        /// <inheritdoc/>
        public async Task Update(LandlordUpdateDTO item)
        {
            var oldItem = await _uow.LandlordRepository.GetByID(item.Id);

            if (oldItem is not null)
            {
                Landlord updatedItem = _mapper.Map(item, oldItem);

                await _uow.LandlordRepository.Update(updatedItem);
                _uow.Commit();
            }
        }

        /// <inheritdoc/>
        public async Task Block(int id, bool blocked)
        {
            var oldItem = await _uow.LandlordRepository.GetByID(id);

            // An unknown id is ignored, and no Commit takes place.
            if (oldItem is not null)
            {
                oldItem.Status = blocked ? UserStatus.Blocked : UserStatus.Active;
                // Blocking also clears the refresh token and overwrites the stored password hash.
                // Unblocking only resets the status and leaves both fields as they are.
                if (blocked)
                {
                    oldItem.RefreshToken = null;
                    oldItem.PasswordHash = "1";
                }

                await _uow.LandlordRepository.Update(oldItem);
                _uow.Commit();
            }
        }
    }
}
