using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 付款单明细---单据的一条记录(DTO )
    /// </summary>
    public class PGPaymentBillDetailDto : PaymentBillDetailDto
    {
        
    }
}
