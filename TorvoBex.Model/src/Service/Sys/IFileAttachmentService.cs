/*
 * Lists the file attachments linked to one referrer id and saves an edited collection back in a
 * single call.
 */
using TorvoBex.Model;
using TorvoBex.Model.Sys;

namespace TorvoBex.Service.Sys
{
    public interface IFileAttachmentService
    {
        EntityCollection<FileAttachment> GetFileAttachmentList(string fileRefererId);

        /// <summary>
        /// 按行状态保存新增、修改、删除的附件
        /// </summary>
        void SaveFileAttachmentList(EntityCollection<FileAttachment> fileAttachmentList);
    }
}
