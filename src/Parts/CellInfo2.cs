/*
 * Holds the state of one table cell: group, fill-area and border-area numbers, a cell style, four
 * frame styles, a text frame, and view and selection flags. Each setter changes its field only
 * when the new value differs, wrapping the change in BeginUpdate and EndUpdate(true). The style
 * and text setters reject null. The copy constructor and Copy both clone the style, the four frame
 * styles and the text, so the result shares none of those objects with its source. Serialization
 * stores a version entry and each field under fixed keys; Selected is not stored and is always
 * false after loading.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// セルの情報を格納する
    /// </summary>
    [Serializable]
    public class CellInfo2 : ObjectBase
    {
        /// <summary>
        /// Field initializers run before every constructor body, including the serialization one,
        /// so the style, the text and the four-slot frame array exist before any setter or indexer
        /// touches them.
        /// </summary>
        private CellStyle _cellStyle = new CellStyle();
        private FrameStyle[] _frameStyle = new FrameStyle[4];
        private DataFrame _text = new DataFrame();
        private int _groupNo;


        #region プロパティ


        /// <summary>枠線を区別するためのグループNo</summary>
        public int GroupNo
        {
            get { return _groupNo; }
            set
            {
                // Comparing first means that setting the same value again opens no update bracket.
                if (value != _groupNo)
                {
                    this.BeginUpdate();
                    _groupNo = value;
                    this.EndUpdate(true);
                }
            }
        }

        #region FillAreaNo

        private int _fillAreaNo;
        /// <summary>塗りつぶし領域のNo</summary>
        public int FillAreaNo
        {
            get { return _fillAreaNo; }
            set
            {
                if (value != _fillAreaNo)
                {
                    this.BeginUpdate();
                    _fillAreaNo = value;
                    this.EndUpdate(true);
                }
            }
        }

        #endregion

        #region BorderAreaNo

        private int _borderAreaNo;
        /// <summary>外枠領域のNo</summary>
        public int BorderAreaNo
        {
            get { return _borderAreaNo; }
            set
            {
                if (value != _borderAreaNo)
                {
                    this.BeginUpdate();
                    _borderAreaNo = value;
                    this.EndUpdate(true);
                }
            }
        }

        #endregion

        #region CellStyle


        /// <summary>装飾情報</summary>
        public CellStyle CellStyle
        {
            get { return _cellStyle; }
            set
            {
                // Null is rejected before the comparison, so the field never holds null after
                // construction through these setters.
                if (value == null)
                    throw new System.ArgumentNullException();
                if (value != _cellStyle)
                {
                    this.BeginUpdate();
                    _cellStyle = value;
                    this.EndUpdate(true);
                }
            }
        }

        #endregion

        #region FrameStyle

        /// <summary>線情報</summary>
        public FrameStyle[] FrameStyle
        {
            // The getter returns the live array, so assigning an element through it replaces a
            // frame style without the setter's update bracket.
            get { return _frameStyle; }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException();
                if (value != _frameStyle)
                {
                    this.BeginUpdate();
                    _frameStyle = value;
                    this.EndUpdate(true);
                }
            }
        }

        #endregion

        #region Text

        /// <summary>
        /// 文字情報
        /// </summary>
        public DataFrame Text
        {
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException();

                if (value != _text)
                {
                    this.BeginUpdate();
                    _text = value;
                    this.EndUpdate(true);
                }
            }
            get { return _text; }
        }

        #endregion

        #region AllView

        private bool _allView;

        /// <summary>フォームエディタのセルオブジェクトを全て表示する</summary>
        public bool AllView
        {
            set
            {
                if (value != _allView)
                {
                    this.BeginUpdate();
                    _allView = value;
                    this.EndUpdate(true);
                }
            }
            get { return _allView; }
        }

        #endregion

        #region Selected

        private bool _selected;

        /// <summary>選択されているかどうか</summary>
        public bool Selected
        {
            set
            {
                if (value != _selected)
                {
                    this.BeginUpdate();
                    _selected = value;
                    this.EndUpdate(true);
                }
            }
            get { return _selected; }
        }

        #endregion

        #endregion


        #region コンストラクタ

        /// <summary>
        /// CellInfo2クラスのインスタンスを初期化する
        /// </summary>
        public CellInfo2()
            : base()
        {
            // The array comes from the field initializer with all four slots null; only this
            // constructor fills them with new FrameStyle objects.
            this.FrameStyle[0] = new FrameStyle();
            this.FrameStyle[1] = new FrameStyle();
            this.FrameStyle[2] = new FrameStyle();
            this.FrameStyle[3] = new FrameStyle();
        }
        protected CellInfo2(CellInfo2 source)
        {
            // Each assignment here runs through a setter, so each value that differs from the
            // default is wrapped in its own update bracket.
            this.GroupNo = source.GroupNo;
            this.FillAreaNo = source.FillAreaNo;
            this.BorderAreaNo = source.BorderAreaNo;
            this.CellStyle = source.CellStyle.Clone();
            for (int i = 0; i < 4; i++)
                this.FrameStyle[i] = source.FrameStyle[i].Clone();
            this.Text = (DataFrame)source.Text.Clone();
            this.AllView = source.AllView;
            this.Selected = source.Selected;
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// オブジェクトのディープコピーを作成します
        /// </summary>
        /// <returns></returns>
        public virtual CellInfo2 Clone()
        {
            return new CellInfo2(this);
        }
        public override void Copy(object sender)
        {
            // Anything that is not a CellInfo2, including null, throws InvalidCastException.
            CellInfo2 src = sender as CellInfo2;
            if (src == null)
                throw new System.InvalidCastException();

            // The outer BeginUpdate wraps the base copy and every setter call below, and is closed
            // with EndUpdate(false), unlike the setters' EndUpdate(true).
            BeginUpdate();
            base.Copy(src);

            this.GroupNo = src.GroupNo;
            this.FillAreaNo = src.FillAreaNo;
            this.BorderAreaNo = src.BorderAreaNo;
            this.CellStyle = src.CellStyle.Clone();

            for (int i = 0; i < 4; i++)
                this.FrameStyle[i] = src.FrameStyle[i].Clone();

            this.Text = (DataFrame)src.Text.Clone();
            this.AllView = src.AllView;

            this.Selected = src.Selected;

            EndUpdate(false);
        }
        #endregion

        #region ISerializable メンバ

        /// <summary>
        /// This version is written with each object, and the serialization constructor loads fields
        /// only when the stored version is at least 1.0.
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// シリアライズ用のコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CellInfo2(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                Version ver = (Version)info.GetValue("CellInfo2_Version",
                    typeof(Version));

                // With an older stored version, every field keeps its initializer value, and the
                // four frame slots stay null.
                if (ver >= new Version(1, 0))
                {
                    this.GroupNo = (int)info.GetValue("GroupNo", typeof(int));
                    this.FillAreaNo = (int)info.GetValue("FillAreaNo", typeof(int));
                    this.BorderAreaNo = (int)info.GetValue("BorderAreaNo", typeof(int));
                    this.CellStyle = (CellStyle)info.GetValue("CellStyle", typeof(CellStyle));
                    this.FrameStyle[0] = (FrameStyle)info.GetValue("FrameStyle0", typeof(FrameStyle));
                    this.FrameStyle[1] = (FrameStyle)info.GetValue("FrameStyle1", typeof(FrameStyle));
                    this.FrameStyle[2] = (FrameStyle)info.GetValue("FrameStyle2", typeof(FrameStyle));
                    this.FrameStyle[3] = (FrameStyle)info.GetValue("FrameStyle3", typeof(FrameStyle));
                    this.Text = (DataFrame)info.GetValue("Text", typeof(DataFrame));
                    this.AllView = (bool)info.GetValue("AllView", typeof(bool));
                }
                // Selected is never written, so a loaded cell always starts unselected.
                Selected = false;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // A missing key or a wrong type is logged to the console and then rethrown, so the
                // load still fails.
                System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }
        /// <summary>
        /// シリアライズ用のメソッド
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // Each key here must match the key read in the serialization constructor; values
                // are read by name, so their order does not matter.
                info.AddValue("CellInfo2_Version", this.CurrentVersion);
                info.AddValue("GroupNo", this.GroupNo);
                info.AddValue("FillAreaNo", this.FillAreaNo);
                info.AddValue("BorderAreaNo", this.BorderAreaNo);
                info.AddValue("CellStyle", this.CellStyle);
                info.AddValue("FrameStyle0", this.FrameStyle[0]);
                info.AddValue("FrameStyle1", this.FrameStyle[1]);
                info.AddValue("FrameStyle2", this.FrameStyle[2]);
                info.AddValue("FrameStyle3", this.FrameStyle[3]);
                info.AddValue("Text", this.Text);
                info.AddValue("AllView", this.AllView);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }


        #endregion
    }
}
