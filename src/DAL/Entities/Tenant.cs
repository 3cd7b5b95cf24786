/*
 * Adds nothing to User; it only gives tenants their own entity type.
 */
namespace DAL.Entities
{
    public class Tenant : User
    {
    }
}
