/*
 * Manages report templates grouped by class code. It lists them per class and saves one. It also
 * fetches a template's content separately by id and deletes by id.
 */
using System.Collections.Generic;
using TorvoBex.Model.Sys;

namespace TorvoBex.Service.Sys
{
    public interface IReportTemplateService
    {
        List<ReportTemplate> GetReportTemplateList(string classCode);

        /// <summary>
        /// TemplateId为0时新增, 否则修改; 版本号加一
        /// </summary>
        void Save(ReportTemplate template);

        string GetTemplateContentById(long templateId);

        void Delete(long templateId);
    }
}
