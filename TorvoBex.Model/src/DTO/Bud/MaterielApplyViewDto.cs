using System;

namespace TorvoBex.DTO.Bud
{
    public class MaterielApplyViewDto
    {
        /// <summary>
        /// 申请单Id
        /// </summary>
        public long ApplyBillId { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        public long BudgetId { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public long IntentCustomerId { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustomerNo { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }
        /// <summary>
        /// 申请人
        /// </summary>
        public string ApplyUserName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 编辑时间
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 编辑人
        /// </summary>
        public string EditUserName { get; set; }
        /// <summary>
        /// 组织编码
        /// </summary>
        public string OrgCode { get; set; }
        /// <summary>
        /// 组织名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 是否已关闭订单
        /// </summary>
        public bool IsClosed { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string ApproveUserName { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? ApproveDate { get; set; }

        /// <summary>
        /// Binding uses the name as spelled.
        /// </summary>
        public string ApproveOpnoin { get; set; }

        /// <summary>
        /// 提交人
        /// </summary>
        public string SubmitUserName { get; set; }

        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime? SubmitDate { get; set; }
        /// <summary>
        /// 吊牌提醒采购人
        /// </summary>
        public string RemindUserNames { get; set; }

        /// <summary>
        /// 拆分标记
        /// 已拆分1
        /// 未拆分0
        /// </summary>
        public int SpiltStatus { get; set; }

        /// <summary>
        /// These three counts feed BillStatus. They are filled from outside, and nothing here
        /// checks that they add up.
        /// </summary>
        public int DetailCount { get; set; }

        public int FinishBillCount { get; set; }

        public int UndoBillCount { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int BillStatus
        {
            get
            {
                // This check runs first, so when every count is 0 the status is 2, not 0.
                if (DetailCount == FinishBillCount)
                {
                    return 2;
                }
                // Example: 5 details, 2 finished and 1 undone gives 1. 5 undone gives 0.
                if (DetailCount == UndoBillCount)
                {
                    return 0;
                }
                return 1;
            }
        }
    }
}
