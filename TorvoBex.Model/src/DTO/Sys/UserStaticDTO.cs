namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// 用户登录统计
    /// </summary>
    public class UserLoginStaticDTO
    {
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 客户端登录次数
        /// </summary>
        public int ClientLoginCount { get; set; }

        /// <summary>
        /// 微信端登录次数
        /// </summary>
        public int WXLoginCount { get; set; }

        /// <summary>
        /// 移动端登录次数
        /// </summary>
        public int APPLoginCount { get; set; }
    }

    /// <summary>
    /// 用户签单客户统计
    /// </summary>
    public class UserSingCustomerStaticDTO
    {
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 新客户注册量
        /// </summary>
        public int CustomerCount { get; set; }

        /// <summary>
        /// 设计合同数量
        /// </summary>
        public int DesingContractCount { get; set; }

        /// <summary>
        /// 施工合同数量
        /// </summary>
        public int ConstructContractCount { get; set; }

        /// <summary>
        /// 预决算数量
        /// </summary>
        public int BudgetCount { get; set; }

        /// <summary>
        /// 总控计划数量
        /// </summary>
        public int ConstructPlanCount { get; set; }

        /// <summary>
        /// 验收数量
        /// </summary>
        public int InspectionCount { get; set; }

        /// <summary>
        /// 分段竣工统计数量
        /// </summary>
        public int AcceptanceCount { get; set; }

        /// <summary>
        /// 材料单数量
        /// </summary>
        public int MaterialBillCount { get; set; }

        /// <summary>
        /// 客户收款数量
        /// </summary>
        public int PaymentBillCount { get; set; }

        /// <summary>
        /// 供应商付款数量
        /// </summary>
        public int ReceiptBillCount { get; set; }

        /// <summary>
        /// 供应商单数量
        /// </summary>
        public int SupplyBillCount { get; set; }
    }
}
