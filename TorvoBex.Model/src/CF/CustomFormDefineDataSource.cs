/*
 * Defines the fixed column sets that custom form fields can draw options from, with one internal
 * class per source: intent customers, workers, suppliers, materials, quotas, sales customers and
 * users. Each class passes its value type string unchanged to the BaseCustomColumnProp
 * constructor, reports itself as custom, and declares an nvarchar column with a default length of
 * "32". The OptionColumns getter builds a fresh list on every read, so a caller that changes the
 * returned collection does not affect later reads. Every list has the same shape: the ID column
 * first with the flag pair (false, true), a code or name column second with (true, false), and the
 * rest with (false, false).
 */
using System.Collections.Generic;

namespace TorvoBex.CF
{
    #region 客户自定义字段

    /// <summary>
    /// Option source for intent customer records, offering seven columns.
    /// </summary>
    class IntentCustomerCustomColumnData : BaseCustomColumnProp
    {
        /// <summary>
        /// valueType goes straight to the base class, and nothing here checks it.
        /// </summary>
        public IntentCustomerCustomColumnData(string valueType)
            : base(valueType)
        { }

        /// <summary>
        /// Overridden to always return true, as in every sibling class in this file.
        /// </summary>
        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns only the type name, with no length; the length comes separately from
        /// GetDefaultLength.
        /// </summary>
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        /// <summary>
        /// The length is returned as the string "32", not as a number, and every class in this file
        /// returns the same value.
        /// </summary>
        public override string GetDefaultLength()
        {
            return "32";
        }

        /// <summary>
        /// A new list is built on each access, so two reads never share the same instance.
        /// </summary>
        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // The ID column is the only entry with the flag pair (false, true).
                    list.Add(new OptionColumn("客户ID", "IntentCustomerId", false, true));
                    // The code column is the only entry with (true, false); the remaining five
                    // entries use (false, false).
                    list.Add(new OptionColumn("客户编码", "CustomerNo", true, false));
                    list.Add(new OptionColumn("客户姓名", "CustomerName", false, false));
                    list.Add(new OptionColumn("短信手机号", "MobileTelephone", false, false));
                    list.Add(new OptionColumn("装修地址", "DecorationFullAddress", false, false));
                    list.Add(new OptionColumn("设计合同号", "DesignContractNo", false, false));
                    list.Add(new OptionColumn("施工合同号", "ConstructionContractNo", false, false));
                }
                return list;
            }
        }
    }

    #endregion

    #region 工人自定义字段

    /// <summary>
    /// Option source for worker records, offering four columns.
    /// </summary>
    class WorkerCustomColumnData : BaseCustomColumnProp
    {
        public WorkerCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    list.Add(new OptionColumn("工人ID", "WorkerId", false, true));
                    // Here the (true, false) entry is the worker name, not a code as in most other
                    // classes.
                    list.Add(new OptionColumn("工人姓名", "WorkerName", true, false));
                    list.Add(new OptionColumn("工种", "WorkerType", false, false));
                    list.Add(new OptionColumn("电话号码", "TelPhone", false, false));
                }
                return list;
            }
        }
    }
    #endregion

    #region 供应商自定义字段

    /// <summary>
    /// Option source for supplier records, offering five columns.
    /// </summary>
    class SupplyCustomColumnData : BaseCustomColumnProp
    {
        public SupplyCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // The ID entry with (false, true) leads the list, as in every class here.
                    list.Add(new OptionColumn("供应商ID", "SupplyId", false, true));
                    list.Add(new OptionColumn("供应商编码", "SupplyCode", true, false));
                    list.Add(new OptionColumn("供应商名称", "SupplyName", false, false));
                    list.Add(new OptionColumn("供应商地址", "Address", false, false));
                    list.Add(new OptionColumn("供应商电话", "Phone", false, false));

                }
                return list;
            }
        }
    }

    #endregion

    #region 材料自定义字段

    /// <summary>
    /// Option source for material records, offering six columns, the only list here that includes a
    /// price column.
    /// </summary>
    class MaterialCustomColumnData : BaseCustomColumnProp
    {
        public MaterialCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // The column name is written MaterialID, with an uppercase D, unlike the Id
                    // casing of the other classes.
                    list.Add(new OptionColumn("材料ID", "MaterialID", false, true));
                    list.Add(new OptionColumn("材料编码", "MaterialCode", true, false));
                    list.Add(new OptionColumn("材料名称", "MaterialName", false, false));
                    list.Add(new OptionColumn("材料规格", "Spec", false, false));
                    list.Add(new OptionColumn("材料单位", "Unit", false, false));
                    list.Add(new OptionColumn("材料销售价格", "SalePrice", false, false));

                }
                return list;
            }
        }
    }

    #endregion

    #region 定额自定义字段

    /// <summary>
    /// 定额自定义字段
    /// </summary>
    class QuotaCustomColumnData : BaseCustomColumnProp
    {
        /// <summary>
        /// Option source for quota records, offering five columns.
        /// </summary>
        public QuotaCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // The ID entry (false, true) and the code entry (true, false) follow the same
                    // order as in the other classes.
                    list.Add(new OptionColumn("定额ID", "QuotaId", false, true));
                    list.Add(new OptionColumn("定额编码", "QuotaCode", true, false));
                    list.Add(new OptionColumn("定额名称", "QuotaName", false, false));
                    list.Add(new OptionColumn("定额单位", "Unit", false, false));
                    list.Add(new OptionColumn("定额综合价", "QuotaPrice", false, false));

                }
                return list;
            }
        }
    }
    #endregion

    #region 销售客户自定义字段

    /// <summary>
    /// Option source for sales customer records, offering five columns.
    /// </summary>
    class SaleCustomerCustomColumnData : BaseCustomColumnProp
    {
        public SaleCustomerCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // Column names in this list are used exactly as written, so any lookup by name
                    // must match this spelling.
                    list.Add(new OptionColumn("销售客户ID", "SaleCustomertId", false, true));
                    list.Add(new OptionColumn("销售客户编码", "SaleCustomerCode", true, false));
                    list.Add(new OptionColumn("销售客户姓名", "SaleCustomerName", false, false));
                    list.Add(new OptionColumn("销售客户地址", "Adress", false, false));
                    list.Add(new OptionColumn("销售客户联系电话", "Phone", false, false));
                }
                return list;
            }
        }
    }
    #endregion


    #region 员工自定义字段

    /// <summary>
    /// Option source for user records, offering the shortest list in this file with three columns.
    /// </summary>
    class UserCustomColumnData : BaseCustomColumnProp
    {
        public UserCustomColumnData(string valueType)
            : base(valueType)
        { }

        public override bool IsCustom
        {
            get
            {
                return true;
            }
        }
        public override string GetDataColumnType()
        {
            return "nvarchar";
        }

        public override string GetDefaultLength()
        {
            return "32";
        }

        public override ICollection<OptionColumn> OptionColumns
        {
            get
            {
                var list = new List<OptionColumn>();
                {
                    // The ID, code and name entries keep the same flag pattern as the other
                    // classes.
                    list.Add(new OptionColumn("用户ID", "UserId", false, true));
                    list.Add(new OptionColumn("用户编码", "UserCode", true, false));
                    list.Add(new OptionColumn("用户名", "UserName", false, false));

                }
                return list;
            }
        }
    }
    #endregion
}
