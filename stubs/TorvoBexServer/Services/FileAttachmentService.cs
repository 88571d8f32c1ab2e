// Stand-in for the TorvoBex application server: file attachments by referer id.
using System.Data;
using System.Linq;
using TorvoBex.Model;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;

namespace TorvoBexServer.Services
{
    public class FileAttachmentService : IFileAttachmentService
    {
        public EntityCollection<FileAttachment> GetFileAttachmentList(string fileRefererId)
        {
            CallContext.RequireSession();
            var list = new EntityCollection<FileAttachment>();
            foreach (var file in Store.Data.FileAttachments.Where(f => f.FileRefererId == fileRefererId && !f.IsDelete))
            {
                var item = new FileAttachment();
                ConvertHelper.EntityConvert(file, item);
                item.__State = DataRowState.Unchanged;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 按行状态: 新增的插入, 修改的更新(IsDelete 则删除), 移除的删除
        /// </summary>
        public void SaveFileAttachmentList(EntityCollection<FileAttachment> fileAttachmentList)
        {
            CallContext.RequireSession();
            var files = Store.Data.FileAttachments;
            foreach (var item in fileAttachmentList.GetAllList())
            {
                var model = files.Find(f => f.FileAttachmentId == item.FileAttachmentId && item.FileAttachmentId != 0);
                switch (item.__State)
                {
                    case DataRowState.Added:
                        if (!item.IsDelete)
                        {
                            model = new FileAttachment { FileAttachmentId = files.Select(f => f.FileAttachmentId).DefaultIfEmpty(0).Max() + 1 };
                            Copy(item, model);
                            files.Add(model);
                        }
                        break;
                    case DataRowState.Modified:
                        if (model != null && item.IsDelete)
                        {
                            files.Remove(model);
                        }
                        else if (model != null)
                        {
                            Copy(item, model);
                        }
                        break;
                    case DataRowState.Deleted:
                        if (model != null)
                        {
                            files.Remove(model);
                        }
                        break;
                }
            }
        }

        private static void Copy(FileAttachment from, FileAttachment to)
        {
            to.FileRefererId = from.FileRefererId;
            to.Name = from.Name;
            to.Path = from.Path;
            to.Description = from.Description;
            to.FileType = from.FileType;
            to.IsUploaded = from.IsUploaded;
            to.__State = DataRowState.Unchanged;
        }
    }
}
