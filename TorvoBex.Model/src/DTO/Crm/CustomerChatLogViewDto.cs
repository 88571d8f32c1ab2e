using System;

namespace TorvoBex.DTO.Crm
{
    /// <summary>
    /// Chat log summary flattened together with customer details. The numeric IntentCustomerState
    /// and the text CustomerState are set separately, and nothing here keeps them in step. IsWalkIn
    /// and CreateDate are nullable, so a missing value stays null and is distinct from false or the
    /// default date.
    /// </summary>
    public class CustomerChatLogViewDto
    {
        /// <summary>
        /// 小结内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerNo { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 小结级别
        /// </summary>
        public int LogClass { get; set; }

        /// <summary>
        /// 小结类型
        /// </summary>
        public string LogType { get; set; }

        /// <summary>
        /// 装修面积
        /// </summary>
        public string DecorationArea { get; set; }

        /// <summary>
        /// 小区
        /// </summary>
        public string Estate { get; set; }

        /// <summary>
        /// 装修地址
        /// </summary>
        public string DecorationAddress { get; set; }

        /// <summary>
        /// 当前地址
        /// </summary>
        public string PresentAddress { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string MobileTelephone { get; set; }

        /// <summary>
        /// 客户状态值
        /// </summary>
        public int IntentCustomerState { get; set; }

        /// <summary>
        /// 客户状态文本
        /// </summary>
        public string CustomerState { get; set; }

        /// <summary>
        /// 其他电话
        /// </summary>
        public string OtherTelephone { get; set; }

        /// <summary>
        /// 是否走进(小结时判断客户式走进还是走递客户)
        /// </summary>
        public bool? IsWalkIn { get; set; }

        /// <summary>
        /// 门店机构编码
        /// </summary>
        public string StoreOrgCode { get; set; }

        /// <summary>
        /// 门店机构名称
        /// </summary>
        public string StoreOrgName { get; set; }
    }
}
