namespace TorvoBex.DTO.OpenApi
{
    /// <summary>
    /// 收款明细输出
    /// </summary>
    public class OpenApiReceiptBillDetailOutput
    {
        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.DetailId"/>
        public long DetailId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.ReceiptBillId"/>
        public long ReceiptBillId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.FeeCategory"/>
        public string FeeCategory { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.Summary"/>
        public string Summary { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.Amount"/>
        public decimal Amount { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBillDetail.Remark"/>
        public string Remark { get; set; }
    }
}
