/*
 * Contract linking one flat, one tenant and one employee, with status, dates, RentPrice and
 * HGMTFee. Each link has an int foreign key and a lazily loaded virtual navigation. The keys are
 * non-nullable, so every contract needs all three.
 */
using Common.Enums;

namespace DAL.Entities
{
    public class RentalContract
    {
        public int Id { get; set; }

        public RentalContractStatus Status { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public decimal RentPrice { get; set; }

        public decimal HGMTFee { get; set; }

        public int FlatId { get; set; }

        public virtual Flat? Flat { get; set; }

        public int TenantId { get; set; }

        public virtual Tenant? Tenant { get; set; }

        public int EmployeeId { get; set; }

        public virtual Employee? Employee { get; set; }
    }
}
