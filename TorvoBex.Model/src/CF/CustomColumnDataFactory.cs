/*
 * Maps a column type name to the object that describes its storage; each call returns a new
 * instance that carries the given name as its ValueType.
 */
using System;
using TorvoBex.CF.CustomColumns;
using TorvoBex.DTO.CF;

namespace TorvoBex.CF
{
    public static class CustomColumnDataFactory
    {
        /// <summary>
        /// Matching is an exact, case-sensitive comparison against the FormDefineColumnType
        /// constants. A null name matches no case and falls through to the default branch.
        /// </summary>
        public static BaseCustomColumnProp CreateCustomColumnData(string valueType)
        {
            switch (valueType)
            {
                case FormDefineColumnType.Long:
                    return new LongCustomColumnData(valueType);
                case FormDefineColumnType.Decimal:
                    return new DecimalCustomColumnData(valueType);
                // PrimaryKey and SingleText share one branch, so a primary-key column is described
                // by TextCustomColumnData, which is nvarchar with a default length of 64.
                case FormDefineColumnType.PrimaryKey:
                case FormDefineColumnType.SingleText:
                    return new TextCustomColumnData(valueType);
                case FormDefineColumnType.MultiText:
                    return new MTextCustomColumnData(valueType);
                case FormDefineColumnType.Date:
                    return new DateCustomColumnData(valueType);
                case FormDefineColumnType.Options:
                    return new OptionCustomColumnData(valueType);
                case FormDefineColumnType.Bool:
                    return new BoolCustomColumnData(valueType);
                case FormDefineColumnType.IntentCustomer:
                    return new IntentCustomerCustomColumnData(valueType);
                case FormDefineColumnType.Material:
                    return new MaterialCustomColumnData(valueType);
                case FormDefineColumnType.Quota:
                    return new QuotaCustomColumnData(valueType);
                case FormDefineColumnType.Supply:
                    return new SupplyCustomColumnData(valueType);
                case FormDefineColumnType.SaleCustomer:
                    return new SaleCustomerCustomColumnData(valueType);
                case FormDefineColumnType.Worker:
                    return new WorkerCustomColumnData(valueType);
                case FormDefineColumnType.User:
                    return new UserCustomColumnData(valueType);
                // BudgetDetail and FileAttachment produce internal classes, so code outside this
                // assembly sees them only as BaseCustomColumnProp.
                case FormDefineColumnType.BudgetDetail:
                    return new BudgetDetailCustomColumnData(valueType);
                case FormDefineColumnType.FileAttachment:
                    return new FileAttachmentCustomColumnData(valueType);

                // Any name not listed throws ArgumentOutOfRangeException, so callers never get
                // null back.
                default:
                    throw new ArgumentOutOfRangeException("不存在的类型");
            }
        }
    }
}
