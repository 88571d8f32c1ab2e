namespace TorvoBex.DTO.Crm
{
    /// <summary>
    /// No format or length checks are attached to any of the three phone fields.
    /// </summary>
    public class CustomerPhoneOutput
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string MobileTelephone { get; set; }

        /// <summary>
        /// 座机号码
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 其他座机
        /// </summary>
        public string OtherTelephone { get; set; }
    }
}
