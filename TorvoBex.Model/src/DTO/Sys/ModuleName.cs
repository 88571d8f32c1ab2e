using System.Collections.Generic;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// 菜单定义
    /// </summary>
    public enum ModuleName
    {
        /// <summary>
        /// NoModule is 0, which is also the value of a ModuleName that was never assigned. Values
        /// are explicit, so give new members the next unused number, 23.
        /// </summary>
        NoModule=0,//默认模块
        Role=1,//角色模块
        PermissionResource=2,//资源模块
        WorkPost=3,//工作模块
        WorkflowConfig=4,//流程配置
        From=5,//表单模块
        Dictionary=6,//数组字典
        ConfigSetting=7,//参数设置

        FormulaVariable=8,//公式参数设置
        PrintTemplate=9,//打印模块设置
        QuesNaireType=10,//问卷配置
        ReceiptTemplate=11,//收款模板设置
        PayTemplate=12,//付款模板设置
        FieldPermission=13,//字段权限设置
        Material = 14,//材料管理
        Quota = 15,//材料管理
        Supply = 16,//供应商管理
        Stock = 17,//仓库管理
        Remind = 18,//备忘录
        ConstructionPlanTemplate = 19,//总控计划模板

        BalanceConfig = 20, //结算配置
        BudgetTemplate = 21, //预算模板配置
        Depart = 22,//机构管理
    }
}
