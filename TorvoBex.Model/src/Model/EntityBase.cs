/*
 * Serializable base for entities that raises property-change notifications and carries a row
 * state, which starts as Detached.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace TorvoBex.Model
{
    /// <summary>
    /// 实体基类: 属性变更通知与行状态
    /// </summary>
    [Serializable]
    public class EntityBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 行状态(新增、修改、删除)
        /// </summary>
        public DataRowState __State { get; set; } = DataRowState.Detached;

        /// <summary>
        /// Public, so derived setters and outside code can raise the event. Nothing is raised when
        /// there are no subscribers.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
