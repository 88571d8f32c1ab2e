using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Model
{
    /// <summary>
    ///<inheritdoc cref="TorvoBex.Model.ActionLog"/>
    /// Table:ActionLog
    /// </summary>
    public class ActionLogEditDto
    {
        /// <inheritdoc cref="TorvoBex.Model.ActionLog.ActionName"/>
        public string ActionName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.ActionLog.TotalsTime"/>
        public long TotalsTime { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.ActionLog.Remark"/>
        public string Remark { set; get; }


    }

}
