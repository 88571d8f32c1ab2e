using System;

namespace TorvoBex.DTO.CF
{
    /// <summary>
    /// These are const fields, so every assembly that uses them compiles the value in. After
    /// changing one, rebuild all callers or they keep the old text.
    /// </summary>
    public static class FormDefineConstString
    {
        /// <summary>
        /// Each ColumnNameString has a matching DisplayNameString. Edit them as pairs so a column
        /// and its label stay in step.
        /// </summary>
        public const string MasterIdColumnNameString = "MasterId";
        public const string DetailIdColumnNameString = "DetailId";
        public const string MasterIdDisplayNameString = "主表Id";
        public const string DetailIdDisplayNameString = "细表Id";
        /// <summary>
        /// Same spelling as the IntentCustomerId property on WorkFlowInstanceClientDto. Keep the
        /// two in step if either is renamed.
        /// </summary>
        public const string IntentCustomerIdColumnNameString = "IntentCustomerId";
        public const string IntentCustomerIdDisplayNameString = "客户Id";
        /// <summary>
        /// Joined with a name, these give, e.g., Form_Custom_X for the master and
        /// Form_Custom_X_Detail for the child. Changing either points at different table names.
        /// </summary>
        public const string MasterTableNamePrefix = "Form_Custom_";
        public const string ChildTableNameSuffix = "_Detail";
        /// <summary>
        /// Assembly-qualified type name made of type, assembly, Version, Culture and
        /// PublicKeyToken. Resolving it by name needs every part to match the deployed assembly, so
        /// update Version here whenever that assembly's version changes.
        /// </summary>
        public const string CustomFormUrl = "TorvoBex.CF.FormCustomForm, TorvoBex.CF, Version = 1.0.0.0, Culture = neutral, PublicKeyToken = 6331a86ec958a3ff";

        /// <summary>
        /// Master表创建日期字段名
        /// </summary>
        public const string CreateDateColumnNameString = "CreateDate";
        /// <summary>
        /// Master表创建日期字段显示名
        /// </summary>
        public const string CreateDateDisplayNameString = "创建日期";
        /// <summary>
        /// Master表创建人字段名
        /// </summary>
        public const string CreateUserIdColumnNameString = "CreateUserId";
        /// <summary>
        /// Master表创建人字段显示名
        /// </summary>
        public const string CreateUserIdDisplayNameString = "创建人Id";
        /// <summary>
        /// Master表编辑日期字段名
        /// </summary>
        public const string EditDateColumnNameString = "EditDate";
        /// <summary>
        /// Master表编辑日期字段显示名
        /// </summary>
        public const string EditDateDisplayNameString = "最后编辑日期";
        /// <summary>
        /// Master表编辑人字段名
        /// </summary>
        public const string EditUserIdColumnNameString = "EditUserId";
        /// <summary>
        /// Master表编辑人字段显示名
        /// </summary>
        public const string EditUserIdDisplayNameString = "最后编辑人Id";
        /// <summary>
        /// Master表机构编码字段名
        /// </summary>
        public const string OrgCodeColumnNameString = "OrgCode";
        /// <summary>
        /// Master表机构编码字段显示名
        /// </summary>
        public const string OrgCodeDisplayNameString = "机构编码";
        /// <summary>
        /// Master表机构名称字段名
        /// </summary>
        public const string OrgNameColumnNameString = "OrgName";
        /// <summary>
        /// Master表机构名称字段显示名
        /// </summary>
        public const string OrgNameDisplayNameString = "机构名称";

        /// <summary>
        /// 布局分类组名
        /// </summary>
        public const string LayoutGroupMasterName = "groupMaster";
        /// <summary>
        /// 编辑控件名前缀
        /// </summary>
        public const string MasterEditNamePrefix = "master_";
        /// <summary>
        /// 布局分类前缀
        /// </summary>
        public const string LayoutItemPrefix = "item_";
        /// <summary>
        /// 布局分类组名
        /// </summary>
        public const string LayoutGroupDetailName = "groupDetails";
        /// <summary>
        /// 表格控件名
        /// </summary>
        public const string FormDetailGridNameString = "detailGrid";
        /// <summary>
        /// 细表字段前缀
        /// </summary>
        public const string FormDetailColumnNamePrefix = "detail_";
        /// <summary>
        /// 主表字段分类组的caption
        /// </summary>
        public const string LayoutGroupMasterCaption = "主项";
        /// <summary>
        /// 细表字段分类组的caption
        /// </summary>
        public const string LayoutGroupDetailCaption = "细项";
        /// <summary>
        /// 表格控件名
        /// </summary>
        public const string FormDetailGridViewNameString = "grvChild";
        /// <summary>
        /// 字段类型名
        /// </summary>
        public const string RelFieldTypeName = "nvarchar";
        /// <summary>
        /// 字段长度
        /// </summary>
        public const string RelFieldLength = "512";

        /// <summary>
        /// 状态列名
        /// </summary>
        public const string StatusColumnNameString = "Status";
        /// <summary>
        /// 状态列显示名
        /// </summary>
        public const string StatusDisplayNameString = "状态";
        /// <summary>
        /// 是否删除列名
        /// </summary>
        public const string IsDeletedColumnNameString = "IsDeleted";
        /// <summary>
        /// 是否删除列显示名
        /// </summary>
        public const string IsDeletedDisplayNameString = "是否删除";
        /// <summary>
        /// 创建人列名
        /// </summary>
        public const string CreateUserNameColumnNameString = "CreateUserName";
        /// <summary>
        /// 创建人列显示名
        /// </summary>
        public const string CreateUserNameDisplayNameString = "创建人";
        /// <summary>
        /// 编辑人姓名列名
        /// </summary>
        public const string EditUserNameColumnNameString = "EditUserName";
        /// <summary>
        /// 编辑人姓名列显示名
        /// </summary>
        public const string EditUserNameDisplayNameString = "最后编辑人";
    }
}
