/*
 * Declares no properties, so an instance carries no values of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI.QuantityGoldBill
{
    public class GetQuantityGoldBillCollectInputDto
    {
        public GetQuantityGoldBillCollectInputDto() { }
	}
}
