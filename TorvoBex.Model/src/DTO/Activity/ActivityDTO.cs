using System;

namespace TorvoBex.DTO.Activity
{
    /// <summary>
    /// 活动
    /// </summary>
    public class ActivityDTO
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 活动状态0 活动开启，1 草稿，2 活动结束
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 报名上限人数
        /// </summary>
        public int UpperLimit { get; set; }
        /// <summary>
        /// 报名人数
        /// </summary>
        public int JoinNum { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人ID
        /// </summary>
        public int CreateUserId { get; set; }

        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public DateTime? EditDate { get; set; }

        /// <summary>
        /// 编辑人ID
        /// </summary>
        public int? EditUserId { get; set; }

        /// <summary>
        /// 编辑人姓名
        /// </summary>
        public string EditUserName { get; set; }

        /// <summary>
        /// 商户编码
        /// </summary>
        public string OrgCode { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 引用附件的Id
        /// </summary>
        public string FileRefererId { get; set; }
        /// <summary>
        /// 活动描述
        /// </summary>
        public string Discript { get; set; } 
    }
}
