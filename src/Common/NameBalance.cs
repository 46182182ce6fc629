/*
 * Holds name-layout options: whether to insert a space, whether to balance, a spacing preset and
 * the numeric character spacing. Each setter ignores an unchanged value and otherwise wraps the
 * assignment in the base class's BeginUpdate/EndUpdate pair. Choosing a Spacing preset loads its
 * numeric spacing from application settings, so CharacterSpacing has to be assigned after Spacing
 * to keep a custom value. The copy constructor, Copy and the deserialization constructor all
 * follow that order. Instances are duplicated through Clone or Copy, and GetObjectData and the
 * deserialization constructor read and write state under the same key names.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Template.Properties;
namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 名前バランス構造体
    /// </summary>
    [Serializable]
    public class NameBalance : ObjectBase
    {
        /// <summary>
        /// スペースを挿入するか
        /// </summary>
        public bool IsInsertSpace
        {
            get
            {
                return _isInsertSpace;
            }
            set
            {
                // Assigning the current value returns early, so no BeginUpdate/EndUpdate pair
                // runs.
                if (value != _isInsertSpace)
                {
                    BeginUpdate();
                    _isInsertSpace = value;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// バランスを取るか
        /// </summary>
        public bool IsBalance
        {
            get
            {
                return _isBalance;
            }
            set
            {
                if (value != _isBalance)
                {
                    BeginUpdate();
                    _isBalance = value;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// バランスの基準となる幅
        /// </summary>
        public NameCharSpacing Spacing
        {
            get
            {
                return _spacing;
            }
            set
            {
                if (value != _spacing)
                {
                    BeginUpdate();
                    _spacing = value;
                    // The preset overwrites CharacterSpacing. For example, a custom spacing
                    // followed by a switch from Normal to Wide ends up holding the Wide setting
                    // value. An enum value outside these three cases keeps the previous spacing.
                    switch (_spacing)
                    {
                        case NameCharSpacing.Narrow:
                            _characterSpacing =
                                Settings.Default.NameCharacterSpacing_Narrow;
                            break;
                        case NameCharSpacing.Normal:
                            _characterSpacing =
                                Settings.Default.NameCharacterSpacing_Normal;
                            break;
                        case NameCharSpacing.Wide:
                            _characterSpacing =
                                Settings.Default.NameCharacterSpacing_Wide;
                            break;
                    }
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// スペシャル名前文字列の間隔
        /// </summary>
        public double CharacterSpacing
        {
            get
            {
                return _characterSpacing;
            }
            set
            {
                // Exact double comparison, so any bit-level difference counts as a change.
                if (value != _characterSpacing)
                {
                    BeginUpdate();
                    _characterSpacing = value;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// The defaults match the Normal preset, so a new instance has the same spacing as one
        /// explicitly set to Normal.
        /// </summary>
        private bool _isInsertSpace = true;
        private bool _isBalance = true;
        private NameCharSpacing _spacing = NameCharSpacing.Normal;
        private double _characterSpacing =
            Settings.Default.NameCharacterSpacing_Normal;
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public NameBalance() : base()
        {
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">コピー元オブジェクト</param>
        protected NameBalance(NameBalance source) : base()
        {
            IsInsertSpace = source.IsInsertSpace;
            IsBalance = source.IsBalance;
            // Spacing is set before CharacterSpacing, because the Spacing setter replaces the
            // numeric spacing with the preset value; the next line then restores the source's
            // possibly custom value.
            Spacing = source.Spacing;
            CharacterSpacing = source.CharacterSpacing;
        }
        /// <summary>
        /// オブジェクトを複製する
        /// </summary>
        /// <returns>オブジェクト複製結果</returns>
        public virtual NameBalance Clone()
        {
            // Goes through the protected copy constructor, so the copy passes every value through
            // the property setters.
            return new NameBalance(this);
        }
        /// <summary>
        /// オブジェクトをコピーする
        /// </summary>
        /// <param name="sender">コピー元オブジェクト</param>
        public override void Copy(object sender)
        {
            NameBalance copySource = sender as NameBalance;
            // A null sender or any object that is not a NameBalance is rejected here, before any
            // state is touched.
            if (copySource == null)
            {
                throw new InvalidCastException();
            }
            // The outer BeginUpdate/EndUpdate(false) pair brackets the base copy and the four
            // setter calls, each of which runs its own inner pair when its value changes.
            BeginUpdate();
            base.Copy(copySource);
            IsInsertSpace = copySource.IsInsertSpace;
            IsBalance = copySource.IsBalance;
            Spacing = copySource.Spacing;
            CharacterSpacing = copySource.CharacterSpacing;
            EndUpdate(false);
        }
        /// <summary>
        /// 現在のバージョン
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                // A fresh Version object is built on each read; it is stored with the data and
                // checked on load.
                return new Version(1, 0);
            }
        }
        /// <summary>
        /// デシリアライズコンストラクタ
        /// </summary>
        /// <param name="info">シリアライズ情報</param>
        /// <param name="context">コンテキスト</param>
        protected NameBalance(SerializationInfo info, StreamingContext context)
            : base()
        {
            Version version = (Version)info.GetValue("NameBalance_Version",
                typeof(Version));
            // Data stored with a version below 1.0 skips every field read, leaving the constructor
            // defaults in place.
            if (version >= new Version(1, 0))
            {
                IsInsertSpace =
                    (bool)info.GetValue("IsInsertSpace", typeof(bool));
                IsBalance =
                    (bool)info.GetValue("IsBalance", typeof(bool));
                // As in the copy constructor, Spacing is restored before CharacterSpacing so the
                // stored custom spacing is not replaced by the preset value.
                Spacing = (NameCharSpacing)info.GetValue("Spacing",
                    typeof(NameCharSpacing));
                CharacterSpacing =
                    (double)info.GetValue("CharacterSpacing", typeof(double));
            }
        }
        /// <summary>
        /// シリアライズ情報
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, 
             Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // The version is written under the same key that the deserialization constructor reads
            // first to decide whether the four fields can be read.
            info.AddValue("NameBalance_Version", CurrentVersion);
            info.AddValue("IsInsertSpace", IsInsertSpace);
            info.AddValue("IsBalance", IsBalance);
            info.AddValue("Spacing", Spacing);
            info.AddValue("CharacterSpacing", CharacterSpacing);
        }
    }
}
