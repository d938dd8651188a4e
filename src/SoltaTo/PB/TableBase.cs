/*
 * Gives protobuf-backed config tables their shared loading and lookup. InitTable loads the table's
 * binary file through ResourceMgr and deserializes it as TableData. It then passes the result to
 * the subclass's LoadTable, which is expected to call Init with the row list. Init keeps that list
 * and indexes each row in DataDict by a key read through reflection, an int property named ID
 * unless a subclass overrides this, then broadcasts TableCompleteMessage. GetData finds rows by
 * that key and logs a warning on a miss, and GetAllData returns the stored list itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ProtoBuf;
using UnityEngine;

namespace SoltaTo.PB
{
    namespace Table
    {
        public abstract class TableBase<TablePB, TableData> : ITable where TablePB : IExtensible where TableData : IExtensible
        {
            /// <summary>
            /// 存储读取文件
            /// </summary>
            protected List<TablePB> DataList = new List<TablePB>();
            /// <summary>
            /// 存储根据KeyID索引的数据
            /// </summary>
            protected Dictionary<System.Object, TablePB> DataDict = new Dictionary<System.Object, TablePB>();

            public abstract string TablePath { get; set; }

            public abstract void LoadTable(TableData tableData);

            /// <summary>
            /// 加载表
            /// </summary>
            /// <param name="initCallback"></param>
            public void InitTable(Action<bool> initCallback)
            {
                // 通过资源管理器进行读取表格(序列化)
                Singleton<ResourceMgr>.Instance.LoadAsync(TablePath,
                    new Callback<AssetResource>(delegate (AssetResource asset) {
                        // A missing asset or byte array logs the asset path, or the table path
                        // when there is no asset, and reports false to the callback.
                        if (asset == null || asset.bytes == null)
                        {
                            Debuger.LogError(string.Format("{0} TableLoad Error Path= {1}", typeof(TablePB).Name, asset != null ? asset.path : TablePath));
                            if (initCallback != null)
                                initCallback(false);
                            return;
                        }
                        // 内存反序列化
                        using (MemoryStream ms = new MemoryStream(asset.bytes))
                        {
                            TableData data_ = Serializer.Deserialize<TableData>(ms);
                            // A null deserialization result is logged and returns without calling
                            // initCallback.
                            if (data_ == null)
                            {
                                Debuger.LogError(string.Format("{0} TableLoad Error Path= {1}", typeof(TablePB).Name, asset.path));
                                return;
                            }
                            // The callback reports true only after LoadTable has returned.
                            LoadTable(data_);
                            if (initCallback != null)
                                initCallback(true);
                        }
                    }), LoadType.Binary);
            }

            /// <summary>
            /// 初始化表
            /// </summary>
            /// <param name="list"></param>
            public void Init(List<TablePB> list)
            {
                if (list == null)
                {
                    Debuger.LogError(string.Format("{0} TableInit Error Data Is Null", typeof(TablePB).Name));
                    return;
                }
                // The list is stored by reference, so Destroy later clears the caller's list too.
                DataList = list;
                for (var i = 0; i < list.Count; i++)
                {
                    TablePB data_ = list[i];
                    // The property is looked up on each row's runtime type and must have exactly
                    // the key type. A row without it is logged and stops indexing: rows before it
                    // stay indexed, and no completion broadcast is sent.
                    PropertyInfo property = data_.GetType().GetProperty(GetKeyName(), GetKeyType()); // 根据名字，类型，来获取属性 ID int
                    if (property != null)
                    {
                        System.Object id_ = property.GetValue(data_, null); // 通过属性获取对应的值(key)
                        // For duplicate keys, AddData keeps the first row in DataDict and logs the
                        // rest, but every row stays in DataList.
                        AddData(id_, data_);
                        SetMapping(data_);
                    }
                    else
                    {
                        Debuger.LogError(string.Format("{0} Is Not Find {1} Property", typeof(TablePB).Name, GetKeyName()));
                        return;
                    }
                }
                // Sent once per table after its rows are indexed.
                Singleton<GlobalEventMgr>.Instance.Broadcast(TableDataMgr.TableCompleteMessage);
            }
            // 默认索引键
            protected virtual string GetKeyName()
            {
                return "ID";
            }

            /// <summary>
            /// A subclass overrides GetKeyName and GetKeyType together to key by another property.
            /// The key type must equal the property's declared type, or GetProperty finds nothing.
            /// </summary>
            protected virtual Type GetKeyType()
            {
                return typeof(int);
            }

            // 映射
            protected virtual void SetMapping(TablePB data)
            {
            }

            // 设置键值
            private void AddData(System.Object id, TablePB value)
            {
                if (!DataDict.ContainsKey(id))
                    DataDict.Add(id, value);
                else
                    Debuger.LogError(string.Format("{0} Already Exists {1} = {2}",
                        typeof(TablePB).Name, GetKeyName(), id));
            }

            /// <summary>
            /// Keys are boxed objects, so the id must be of the key's own type. A boxed long 5 does
            /// not equal a boxed int 5. A miss logs a warning and returns the type's default value.
            /// </summary>
            public TablePB GetData(System.Object id)
            {
                TablePB data_;
                if (!DataDict.TryGetValue(id, out data_))
                    Error(GetKeyName(), id);
                return data_;
            }

            public List<TablePB> GetAllData()
            {
                return DataList;
            }

            // 错误信息
            protected void Error(params object[] arg)
            {
                // Arguments are read as name and value pairs, so ("ID", 7) logs "<row type> ID=7
                // Not Find!". A trailing unpaired argument is dropped.
                var sb_ = new StringBuilder();
                sb_.Append(typeof(TablePB).Name);
                for (var i = 0; i < arg.Length; i++)
                {
                    if (i % 2 == 0)
                        if (i + 1 < arg.Length)
                            sb_.Append(" ").Append(arg[i]).Append("=").Append(arg[i + 1]);
                }
                sb_.Append(" Not Find!");
                Debuger.LogWarning(sb_);
                sb_ = null;
            }

            public int GetCount()
            {
                return DataList.Count;
            }

            // 释放表
            public virtual void Destroy()
            {
                // Empties both the list and the index. Because the list is the one passed to Init,
                // the caller's list is emptied as well.
                DataList.Clear();
                DataDict.Clear();
            }
        }
    }
}
