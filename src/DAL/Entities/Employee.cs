/*
 * User subtype with no fields of its own.
 */
namespace DAL.Entities
{
    public class Employee : User
    {
    }
}
