/*
 * Gives print templates user, intent-customer, distribution-row, supplier and sale-customer
 * records through ServiceFactory, along with a formula-variable lookup and a converter from
 * amounts to uppercase Chinese currency text. Each record kind has a one-entry cache in static
 * fields: the id last fetched successfully and its result, so repeated calls for the same id skip
 * the service. A call with a different id replaces that entry. A missing record yields a
 * placeholder object that is not cached. All callers share these static fields, and nothing locks
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using TorvoBex.Model;
using TorvoBex.Model.DTO;
using TorvoBex.Service.Sys;
using TorvoBex.Service.Crm;
using TorvoBex.Service.Base;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// 打印工具
    /// 可用数据源有:
    /// User,VIntentCustomer,FormDistributeDTO,Supply,SaleCustomer
    /// </summary>
    public static class PrintUtility
    {
        #region cache

        /// <summary>
        /// One-entry cache for GetUserInfo, holding the id and record of the last user found. Both
        /// are replaced together, and only after a non-null fetch.
        /// </summary>
        private static int cacheUserId;
        private static User cacheUser;

        private static long cacheIntentCustomerId;
        private static VIntentCustomer cacheIntentCustomer;

        /// <summary>
        /// Keyed only by intent customer id. The whole distribution list is kept, so lookups by
        /// different postCode values for the same customer are served from memory.
        /// </summary>
        private static long cacheDistributeIntentCustomerId;
        private static List<FormDistributeDTO> cacheDistributeUsers;

        private static long cacheSupplyId;
        private static Supply cacheSupply;

        private static long cacheSaleCustomerId;
        private static SaleCustomer cacheSaleCustomer;
        #endregion

        #region get data

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static User GetUserInfo(int userId)
        {
            User user;
            if (cacheUserId == userId)
            {
                return cacheUser;
            }


            // Cache miss: the record is fetched through the user service, and the cache changes
            // only if a record comes back.
            user = ServiceFactory.Invoke<IUserService, User>(f =>
            {
                return f.GetEntityByKey(userId);
            });


            if (user != null)
            {
                cacheUserId = userId;
                cacheUser = user;

                return user;
            }

            // The not-found placeholder carries a message in UserName, so a template prints it
            // where the name would go. It is not cached, so the next call with this id queries the
            // service again.
            return new User() { UserName = "用户不存在!" };
        }

        /// <summary>
        /// 获取客户意向信息
        /// </summary>
        /// <param name="intentCustomerId"></param>
        /// <returns></returns>
        public static VIntentCustomer GetIntentCustomerInfo(long intentCustomerId)
        {
            VIntentCustomer intentCustomer;
            if (cacheIntentCustomerId == intentCustomerId)
            {
                return cacheIntentCustomer;
            }

            intentCustomer = ServiceFactory.Invoke<IIntentCustomerService, VIntentCustomer>(f =>
                {
                    return f.GetByIntentCustomerId(intentCustomerId);
                });

            if (intentCustomer != null)
            {
                cacheIntentCustomerId = intentCustomerId;
                cacheIntentCustomer = intentCustomer;

                return intentCustomer;
            }

            return new VIntentCustomer() { CustomerName = "客户不存在！" };
        }

        /// <summary>
        /// 获取下单明细
        /// </summary>
        /// <param name="intentCustomerId"></param>
        /// <param name="postCode"></param>
        /// <returns></returns>
        public static FormDistributeDTO GetDistributeInfo(long intentCustomerId, string postCode)
        {
            FormDistributeDTO info;
            List<FormDistributeDTO> items;
            // On a hit the postCode is searched in the cached list. For example, a matching id
            // with postCode "A1" absent from the list returns an empty DTO and makes no service
            // call.
            if (cacheDistributeIntentCustomerId == intentCustomerId)
            {
                info = cacheDistributeUsers.FirstOrDefault(d => d.PostCode == postCode);
                return info ?? new FormDistributeDTO();
            }

            items = ServiceFactory.Invoke<IFormDistributeService, List<FormDistributeDTO>>(f =>
                {
                    return f.GetDistributeUsers(intentCustomerId);
                });

            // Here the list is cached whatever it holds, so an empty result is also reused for
            // later calls with this id.
            cacheDistributeIntentCustomerId = intentCustomerId;
            cacheDistributeUsers = items;

            info = items.FirstOrDefault(d => d.PostCode == postCode);

            return info ?? new FormDistributeDTO();
        }

        /// <summary>
        /// 获取供应商信息
        /// </summary>
        /// <param name="supplyId"></param>
        /// <returns></returns>
        public static Supply GetSupplyInfo(long supplyId)
        {
            Supply supply;
            if (cacheSupplyId == supplyId)
            {
                return cacheSupply;
            }

            supply = ServiceFactory.Invoke<ISupplyService, Supply>(f =>
                {
                    return f.GetEntityByKey(supplyId);
                });

            if (supply != null)
            {
                cacheSupplyId = supplyId;
                cacheSupply = supply;

                return supply;
            }

            return new Supply() { SupplyName = "供应商不存在！" };
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="saleCustomerId"></param>
        /// <returns></returns>
        public static SaleCustomer GetSaleCustomerInfo(long saleCustomerId)
        {
            SaleCustomer saleCustomer;
            if (cacheSaleCustomerId == saleCustomerId)
            {
                return cacheSaleCustomer;
            }

            saleCustomer = ServiceFactory.Invoke<ISaleCustomerService, SaleCustomer>(f =>
                {
                    return f.GetEntityByKey(saleCustomerId);
                });

            if (saleCustomer != null)
            {
                cacheSaleCustomerId = saleCustomerId;
                cacheSaleCustomer = saleCustomer;

                return saleCustomer;
            }

            return new SaleCustomer() { SaleCustomerName = "客户不存在！" };
        }

        /// <summary>
        /// 获取公式变量的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="intentCustomerId"></param>
        /// <param name="specialCode"></param>
        /// <returns></returns>
        public static decimal GetFormulaVariableValue(string name,long intentCustomerId,string specialCode)
        {
            // Not cached: every call goes to the service, scoped to the current
            // AppContext.OrgCode.
            return ServiceFactory.Invoke<IFormulaVariableService, decimal>(f => { return f.GetFormulaVariableValue(AppContext.OrgCode, name, intentCustomerId, specialCode); });
        }
        #endregion



        #region currency string

        /// <summary>
        /// 把数字转换为大写的人民币金额
        /// </summary>
        /// <param name="num">需要转换的数字，如果有小数只保留两位</param>
        /// <returns>大写的人民币金额</returns>
        public static string CmycurD(decimal num)
        {
            // First pass: the custom numeric format writes each digit followed by a letter literal
            // from the pattern, so every digit carries a marker of its place. The tail after the
            // point keeps two fraction digits.
            string str = num.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");
            // Second pass, with three alternatives. The first drops everything before the first
            // nonzero digit, after an optional minus sign. The second collapses a run of zeros and
            // lower-place letters into one zero when a nonzero digit follows, and into nothing
            // before a group letter F-L, the point or the end. The third keeps a group letter but
            // drops the zeros after it by the same rule. The balancing group z emits a zero only
            // where one is still needed.
            string result = System.Text.RegularExpressions.Regex.Replace(str, @"((?<=-|^)[^1-9-]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}");
            // Third pass: each remaining character (minus sign, digits, point and letters) is
            // replaced by one table character chosen by its code offset.
            return System.Text.RegularExpressions.Regex.Replace(result, ".",
                delegate(Match m)
                {
                    //大写中文金额字符,以字符编码减去'-'的值为索引
                    return "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[m.Value[0] - 45].ToString();
                });
        }
        #endregion
    }
}
