/*
 * Pairs a flat with its ActualContract and a rent amount for listings.
 */
using BLL.DTO.RentalContract;

namespace BLL.DTO.Flats
{
    public class FlatContractDTO
    {
        public FlatDTO Flat { get; set; }

        public RentalContractDTO ActualContract { get; set; }

        public decimal Rent { get; set; }
    }
}
