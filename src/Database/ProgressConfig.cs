/*
 * Holds a progress dialog's title, messages, cancel type and size. Overridable hooks fill these
 * in, and the base constructor calls them in a fixed order. ImportProgressConfig picks import or
 * load wording from UserSettings.Current.ReferenceDBSetting, and CardToolConfig replaces that
 * wording with fixed conversion text. Cancel and TrueEnd are plain read/write flags that callers
 * can change after construction.
 */
using System;
using System.Collections.Generic;

using EvvoDex.Template.Common;

namespace EvvoDex.Template.Database
{
    public class ProgressConfig
    {
        #region フィールドプロパティ
        /// <summary>プログレスダイアログの幅、フォーム初期化時に指定。</summary>
        protected int width = 0;
        /// <summary>プログレスダイアログの高さ、フォーム初期化時に指定。</summary>
        protected int height = 0;

        /// <summary>プログレスダイアログの幅</summary>
        public int Width { get { return this.width; } }
        /// <summary>プログレスダイアログの高さ</summary>
        public int Height { get { return this.height; } }

        /// <summary>プログレスダイアログのメッセージリスト</summary>
        protected List<string> messageList = new List<string>();
        /// <summary>プログレスダイアログの画面表示するメッセージのリスト</summary>
        public List<string> MessageList { get { return this.messageList; } }
        #endregion

        /// <summary>プログレスダイアログのタイトル</summary>
        protected string title = string.Empty;
        /// <summary>プログレスダイアログのタイトルを取得</summary>
        public string Title { get { return this.title; } }

        /// <summary>プログレスダイアログの処理タイプ</summary>
        protected ProgressViewType type = ProgressViewType.WithoutCancel;
        /// <summary>プログレスダイアログの処理タイプを取得</summary>
        public ProgressViewType Type { get { return this.type; } }

        /// <summary>中止ボタンが押されたかどうかのフラグ</summary>
        private bool cancel = false;
        /// <summary>中止ボタンを押したかどうかのフラグ</summary>
        public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }

        /// <summary>完全の真の終了かどうか</summary>
        private bool trueEnd = true;
        /// <summary>完全の真の終了かどうかを参照</summary>
        public bool TrueEnd { get { return this.trueEnd; } set { this.trueEnd = value; } }

        #region メソッド
        // コンストラクタ
        public ProgressConfig()
        {
            // The hooks run from the base constructor, so overrides execute before any derived
            // constructor body; an override must not depend on state that a derived constructor
            // sets.
            this.Initialize();
        }

        // 初期化処理
        private void Initialize()
        {
            // messageList already exists here because its field initializer runs before this
            // constructor body, so SetMessages overrides can add to it directly. With no
            // overrides, title stays empty, type stays WithoutCancel and the size stays 0 by 0.
            this.SetMessages();
            this.SetTitle();
            this.SetType();
            this.SetSize();
        }

        /// <summary>メッセージを設定</summary>
        protected virtual void SetMessages()
        {
            // 特になし
        }

        /// <summary>プログレスダイアログのタイプを設定</summary>
        protected virtual void SetType()
        {
            // 特になし
        }

        /// <summary>プログレスダイアログのタイトルを設定</summary>
        protected virtual void SetTitle()
        {
            // 特になし
        }

        /// <summary>プログレスダイアログのサイズを設定</summary>
        protected virtual void SetSize()
        {
            // 特になし
        }

        /// <summary>プログレスダイアログのメッセージ内容</summary>
        public enum MsgList
        {
            /// <summary>
            /// Only Default = 0 is defined; ImportProgressConfig and CardToolConfig hide this enum
            /// with their own identical one using new.
            /// </summary>
            Default = 0,
        }
        #endregion
    }

    /// <summary>
    /// Progress settings for a database import or load: one message, no cancel button, 316 by 111.
    /// </summary>
    public class ImportProgressConfig : ProgressConfig
    {
        protected override void SetMessages()
        {
            // The setting is read once, during construction, so a later change does not update an
            // existing instance; when it is true, the title becomes インポート中 and the import message
            // is added.
            if (UserSettings.Current.ReferenceDBSetting)
            {
                messageList.Add("データベースをインポートしています。");
            }
            else
            {
                messageList.Add("データベースを読み込んでいます。");
            }
        }

        protected override void SetTitle()
        {
            if (UserSettings.Current.ReferenceDBSetting)
            {
                this.title = "インポート中";
            }
            else
            {
                this.title = "読み込み中";
            }
        }

        protected override void SetType()
        {
            type = ProgressViewType.WithoutCancel;
        }

        protected override void SetSize()
        {
            width = 316;
            height = 111;
        }

        /// <summary>コンストラクタ</summary>
        public ImportProgressConfig()
            : base()
        { }

        /// <summary>プログレスダイアログのメッセージ内容</summary>
        public new enum MsgList
        {
            Default = 0,
        }
    }

    /// <summary>
    /// 名刺発行支援ツールコンバート構成
    /// </summary>
    class CardToolConfig : ImportProgressConfig
    {
        /// <summary>メッセージを設定</summary>
        protected override void SetMessages()
        {
            // Overrides without calling base, so ImportProgressConfig's setting-dependent message
            // and title are never applied; the list holds only this one message.
            this.messageList.Add("名刺発行支援ツールをコンバートしています。");
        }

        protected override void SetTitle()
        {
            this.title = "コンバート中";
        }

        protected override void SetType()
        {
            type = ProgressViewType.WithoutCancel;
        }

        protected override void SetSize()
        {
            width = 316;
            height = 111;
        }

        /// <summary>コンストラクタ</summary>
        public CardToolConfig()
            : base()
        { }

        /// <summary>プログレスダイアログのメッセージ内容</summary>
        public new enum MsgList
        {
            Default = 0,
        }
    }
}
