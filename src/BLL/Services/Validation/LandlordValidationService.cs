/*
 * Decides whether a landlord may be blocked or deleted: blocking needs only that the landlord
 * exists, while deletion also needs that no flat refers to it by LandlordId.
 */
using BLL.Interfaces.Validation;
using DAL.Entities;
using DAL.Interfaces;

namespace BLL.Services.Validation;

public class LandlordValidationService(IUnitOfWork uow) : ILandlordValidationService
{
    public async Task<bool> CanBlockLandlord(int id)
    {
        var landlord = await uow.LandlordRepository.GetByID(id);
        if (landlord == null) return false;
        return true;
    }
    
    public async Task<bool> CanDeleteLandlord(int id)
    {
        var landlord = await uow.LandlordRepository.GetByID(id);
        if (landlord == null) return false;
        // Existence is checked first, so a missing landlord returns false without querying flats.
        if (await HasFlats(id)) return false;
        return true;
    }

    private async Task<bool> HasFlats(int id)
    {
        return (await uow.FlatRepository.GetByPredicate(x => x.LandlordId == id)).Any();
    }
}
