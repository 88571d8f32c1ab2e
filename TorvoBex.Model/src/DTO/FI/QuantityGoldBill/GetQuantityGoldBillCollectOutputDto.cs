/*
 * Holds one summary row: a user's name, department name and department code, with receipt, payment
 * and current amounts. Nothing here computes CurrentAmount from the other two.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI.QuantityGoldBill
{
    public class GetQuantityGoldBillCollectOutputDto
    {
        public GetQuantityGoldBillCollectOutputDto()
        {

        }

        public string UserName { set; get; }

        public string UserDeptName { set; get; }

        public string UserDeptCode { set; get; }

        public decimal ReceiptAmount { set; get; }

        public decimal PaymentAmount { set; get; }

        public decimal CurrentAmount { set; get; }
    }
}
