using System;

namespace TorvoBex.DTO.OpenApi
{
    /// <summary>
    /// Customer summary for the open API. Designer, CustomerManager and WorkerPrincipal are plain
    /// strings with no matching id fields. CreateDate is not nullable, so an unset value serializes
    /// as DateTime.MinValue.
    /// </summary>
    public class OpenApiIntentCustomerOutput
    {
        /// <summary>
        /// 意向客户ID
        /// </summary>
        public long IntentCustomerId { set; get; }

        /// <summary>
        /// 组织代码
        /// </summary>
        public string OrgCode { set; get; }

        /// <summary>
        /// 组织名称
        /// </summary>
        public string OrgName { set; get; }



        /// <summary>
        /// 状态
        /// </summary>
        public int IntentCustomerState { set; get; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerNo { set; get; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { set; get; }

        /// <summary>
        /// 客户来源
        /// </summary>
        public string CustomerSource { set; get; }

        /// <summary>
        /// 装修地址
        /// </summary>
        public string DecorationFullAddress { set; get; }

        /// <summary>
        /// 设计师
        /// </summary>
        public string Designer { set; get; }

        /// <summary>
        /// 客服专员
        /// </summary>
        public string CustomerManager { set; get; }

        /// <summary>
        /// 施工主理
        /// </summary>
        public string WorkerPrincipal { set; get; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { set; get; }
    }
}
