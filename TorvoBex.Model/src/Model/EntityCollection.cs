/*
 * Binding list of entities that remembers removals, so a save can send deletions together with the
 * current rows. Removing a row that is not Added marks it Deleted and keeps it aside. GetAllList
 * returns the current rows followed by the ones kept aside. The JSON converter writes that
 * combined list and, on reading, puts Deleted rows back aside, so the removed set survives a round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorvoBex.Model
{
    /// <summary>
    /// 实体集合: 记住被移除的实体, 保存时连同删除状态一起传给服务端
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(EntityCollectionConverter))]
    public class EntityCollection<T> : BindingList<T> where T : EntityBase
    {
        private readonly List<T> removedItems = new List<T>();

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            // Added rows are dropped outright and are not kept aside.
            if (item.__State != DataRowState.Added)
            {
                item.__State = DataRowState.Deleted;
                removedItems.Add(item);
            }
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            // Removes rows from the end, one at a time, so every row goes through RemoveItem and
            // its state tracking.
            while (this.Count > 0)
            {
                this.RemoveItem(this.Count - 1);
            }
        }

        /// <summary>
        /// 当前实体与已删除实体
        /// </summary>
        public List<T> GetAllList()
        {
            return this.Concat(removedItems).ToList();
        }

        internal void AddRemoved(T item)
        {
            removedItems.Add(item);
        }
    }

    /// <summary>
    /// 序列化全部实体(含已删除的), 反序列化时已删除的放回删除列表
    /// </summary>
    public class EntityCollectionConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(EntityCollection<>);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Called by reflection because the converter does not know T.
            var all = (System.Collections.IEnumerable)value.GetType().GetMethod("GetAllList").Invoke(value, null);
            writer.WriteStartArray();
            foreach (var item in all)
            {
                serializer.Serialize(writer, item);
            }
            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // A new collection is always created, and existingValue is ignored.
            var list = (System.Collections.IList)Activator.CreateInstance(objectType);
            var itemType = objectType.GetGenericArguments()[0];
            // NonPublic is needed because AddRemoved is internal.
            var addRemoved = objectType.GetMethod("AddRemoved", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (var token in JArray.Load(reader))
            {
                var item = (EntityBase)token.ToObject(itemType, serializer);
                // Deleted rows go back to the removed list and stay out of the visible rows, while
                // all other rows are added normally.
                if (item.__State == DataRowState.Deleted)
                {
                    addRemoved.Invoke(list, new object[] { item });
                }
                else
                {
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
