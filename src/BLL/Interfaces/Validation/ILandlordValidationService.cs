/*
 * Answers whether the landlord with a given user id may be blocked or deleted.
 */
namespace BLL.Interfaces.Validation
{
    public interface ILandlordValidationService
    {
        Task<bool> CanBlockLandlord(int id);

        Task<bool> CanDeleteLandlord(int id);
    }
}
