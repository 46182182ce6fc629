/*
 * A numbering frame, derived from NumberFrame, that adds a centre position, a flag for sizing the
 * frame to the characters, and its own page-or-sheet numbering type that hides the base one. Clone
 * goes through the copy constructor and Copy overwrites an existing frame, and both copy the
 * numbering type and the flag after the base data. Serialization writes the base data, then a
 * version, the numbering type as an int and the flag, and the deserializing constructor reads them
 * back, tolerating a missing flag.
 */
using System;
using EvvoDex.Core.Parts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// CFT印字番号フレーム
    /// </summary>
    /// <remarks>
    /// 機能的にはスーパークラスのNumberFrameのままだが、表示位置が異なる
    /// 加えて単位調整しかできないので EvvoDex.Template.Parts にポートしている。
    /// </remarks>
    [Serializable]
    public class CftNumberFrame : NumberFrame, ISerializable
    {

        /// <summary>
        /// 印刷中心の位置
        /// </summary>
        RectD centerPosition = new RectD();

        /// <summary>
        /// 印字番号の中心表示位置
        /// </summary>
        public RectD CenterPosition
        {
            get { return centerPosition; }
            set { centerPosition = value; }
        }

        bool frameSizeToCharaSize = false;
        /// <summary>
        /// キャラクタサイズにあわせたフレームサイズ
        /// </summary>
        public bool FrameSizeToCharaSize
        {
            get { return frameSizeToCharaSize; }
            set { frameSizeToCharaSize = value; }
        }


        /// <summary>
        /// Declared with new, so code holding a NumberFrame reference reaches the base UpType, not
        /// this one; it defaults to Per_Page.
        /// </summary>
        NumberingType _upType = NumberingType.Per_Page;
        /// <summary>
        /// 番号の更新タイプ
        /// </summary>
        public new NumberingType UpType
        {
            get { return _upType; }
            set { _upType = value; }
        }


        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CftNumberFrame()
            : base()
        {
            _upType = NumberingType.Per_Page;
        }


        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">コピー元の CftNumberFrame インスタンス</param>
        protected CftNumberFrame(CftNumberFrame source)
            : base(source)
        {
            // Assigns through this class's hidden UpType, not the base one.
            UpType              = source.UpType;
            FrameSizeToCharaSize= source.FrameSizeToCharaSize;   //　キャラクタサイズにあわせたフレームサイズ 2013/2/6
        }

        /// <summary>
        /// フレームのインスタンスをコピーして返します。
        /// </summary>
        /// <returns>フレームのインスタンスのコピー</returns>
        public override PartsBase Clone()
        {
            return (new CftNumberFrame(this));
        }

        /// <summary>
        /// フレームのコピーを行います。
        /// </summary>
        /// <param name="sender">コピー元のフレーム</param>
        public override void Copy(object sender)
        {
            CftNumberFrame temp;

            // Any other frame type, or null, throws InvalidCastException before anything is
            // modified.
            temp = sender as CftNumberFrame;
            if (temp == null)
            {
                throw new InvalidCastException();
            }
            // The base copy and both assignments run between BeginUpdate and EndUpdate, so the
            // frame is updated as one change.
            BeginUpdate();

            base.Copy(temp);

            this.UpType = temp.UpType;

            this.FrameSizeToCharaSize = temp.FrameSizeToCharaSize;

            EndUpdate(false);
        }


        //--- ここからシリアライズ処理 --------------
        // -バージョン更新時は GetObjectData() と Iのメソッドを修正すること

        // バージョン参照用プロパティ
        public Version CurrentVersion
        {
            // A fresh 1.0 version is written with each serialized object and compared when reading
            // it back.
            get { return new Version(1, 0); }
        }

        protected CftNumberFrame(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // "CftNumberFrame_Version" に、現在クラスに格納されているバージョンがの情報が入っています

            Version version = (Version)info.GetValue("CftNumberFrame_Version", typeof(Version));

            if (version >= new Version(1, 0))        // version 情報によって処理を変えて下さい
            {
                // Stored as an int by GetObjectData, so the numeric values of NumberingType must
                // not change.
                UpType              = (NumberingType)info.GetInt32("UpType");
                try{
                // GetValue throws when the entry is missing; the empty catch lets streams without
                // this entry load, with the flag left false.
                FrameSizeToCharaSize= (Boolean)info.GetValue("FrameSizeToCharaSize", typeof(Boolean));
                }
                catch{}
            }
        }



        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, and then this class's entries under names that must
            // match the deserializing constructor.
            base.GetObjectData(info, context);
            info.AddValue("CftNumberFrame_Version", CurrentVersion); // -Register version

            info.AddValue("UpType", (int)UpType);

            info.AddValue("FrameSizeToCharaSize", FrameSizeToCharaSize);

        }

        //--- serialize end -------------

        /// <summary>
        /// フレームの表示机⑴を行います。
        /// </summary>
        /// <param name="drawingObject">IDrawingInterface：フレームの表示机⑴を行うために必要なオブジェクト</param>
        public override void Render(object drawingObject)
        {
            base.Render( drawingObject);
        }

        /// <summary>
        /// 番号の更新タイプ
        /// </summary>
        new public enum NumberingType
        {
            /// <summary>
            /// Persisted as these integers, so the values are part of the serialized format.
            /// </summary>
            Per_Sheet = 0,          //< 用紙毎に番号が更新される
            Per_Page = 1,           //< 1帳票ページ毎に番号が更新される
        }

        /// <summary>
        /// 印字文字列
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Text
        {
            get
            {
                // With a page set, this returns the indexer's string for that page; for example,
                // PageIndex 2 returns this[2]. Without pages, or with a negative index, it falls
                // back to the base text.
                if (this.FramePages != null && FramePages.PageIndex >= 0)
                {
                    return this[(uint)this.FramePages.PageIndex];
                }
                else
                {
                    return base.Text;
                }
            }
        }
    }

}
