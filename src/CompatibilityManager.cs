/*
 * Keeps a serializable collection of CompatibilitySubject entries, either built one at a time from
 * SubjectInfo values or restored through the deserialization constructor.
 */
using System;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Core.Parts;
using System.Runtime.Serialization;

namespace EvvoDex.Template
{
    /// <summary>
    /// 項目互換情報管理クラス
    /// </summary>
    [Serializable]
    public class CompatibilityManager : CollectionBase<CompatibilitySubject>
    {
        private SerializationInfo info;

        private StreamingContext context;
        /// <summary>
        /// デシリアライズ用コンストラクタ
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_context"></param>
        public CompatibilityManager(SerializationInfo _info, StreamingContext _context) : base(_info, _context)
        {
            // The base class restores the collection itself; the serialization info and context
            // are also kept in fields.
            info = _info;
            context = _context;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompatibilityManager()
            : base()
        {

        }
        /// <summary>
        /// アイテムを追加更新
        /// </summary>
        /// <param name="info">項目情報</param>
        public void AddSubject(SubjectInfo info)
        {
            // Copies Item, CheckCondition, ReadPermission, Target and VertifiCationVersion into a
            // new entry and then passes it to the base Add.
            CompatibilitySubject item = new CompatibilitySubject();
            item.Item = info.Item;
            item.CheckCondition = info.CheckCondition;
            item.ReadPermission = info.ReadPermission;
            item.Target = info.Target;
            item.VertifiCationVersion = info.VertifiCationVersion;
            this.Add(item);
        }
    }
}
