// Stand-in for the TorvoBex application server: report templates by print class code.
using System.Collections.Generic;
using System.Linq;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;

namespace TorvoBexServer.Services
{
    public class ReportTemplateService : IReportTemplateService
    {
        /// <summary>
        /// 列表不带模板内容(用 GetTemplateContentById 取)
        /// </summary>
        public List<ReportTemplate> GetReportTemplateList(string classCode)
        {
            CallContext.RequireSession();
            return Store.Data.ReportTemplates.Where(t => t.ClassCode == classCode).Select(t =>
            {
                var item = new ReportTemplate();
                ConvertHelper.EntityConvert(t, item);
                item.TemplateContent = null;
                return item;
            }).ToList();
        }

        public void Save(ReportTemplate template)
        {
            CallContext.RequireSession();
            if (string.IsNullOrWhiteSpace(template.TemplateName))
            {
                throw new ServiceException("模板名称不能为空！");
            }
            ReportTemplate model;
            if (template.TemplateId == 0)
            {
                model = new ReportTemplate { TemplateId = Store.Data.ReportTemplates.Select(t => t.TemplateId).DefaultIfEmpty(0).Max() + 1 };
                Store.Data.ReportTemplates.Add(model);
            }
            else
            {
                model = Find(template.TemplateId);
            }
            model.ClassCode = template.ClassCode;
            model.TemplateName = template.TemplateName;
            model.Remark = template.Remark;
            model.IsActive = template.IsActive;
            if (template.TemplateContent != null)
            {
                model.TemplateContent = template.TemplateContent;
            }
            model.VersionNo++;
        }

        public string GetTemplateContentById(long templateId)
        {
            CallContext.RequireSession();
            return Find(templateId).TemplateContent;
        }

        public void Delete(long templateId)
        {
            CallContext.RequireSession();
            Store.Data.ReportTemplates.Remove(Find(templateId));
        }

        private static ReportTemplate Find(long templateId)
        {
            var model = Store.Data.ReportTemplates.Find(t => t.TemplateId == templateId);
            if (model == null)
            {
                throw new ServiceException("打印模板不存在或已被删除！");
            }
            return model;
        }
    }
}
