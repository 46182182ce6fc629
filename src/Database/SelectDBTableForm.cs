/*
 * Shows a modal list of table names and reports the chosen one through the public TableName field.
 * The caller fills tableList before the form loads. The Load handler copies those names into the
 * list box, clears TableName and disables OK. Selection changes and focus moving into or out of
 * the list all re-run the OK check. OK or a double-click stores the selected item in TableName,
 * while Cancel closes with TableName still empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// テーブルオブジェクトを選択するダイアログ
    /// </summary>
    public partial class SelectDBTableForm : Form
    {
        /// <summary> 選択されたテーブル名 </summary>
        public string TableName;
        /// <summary> テーブル名リスト </summary>
        public List<string> tableList = new List<string>();
        /// <summary>
        /// タイトルに表示する文章
        /// </summary>
        private string _TitleText = String.Empty;
        /// <summary>
        /// ラベルに表示する文章
        /// </summary>
        private string _LabelText = String.Empty;         
        #region コンストラクタ
        /// <summary>SelectDBTableFormのコンストラクタです。</summary>
        public SelectDBTableForm()            
        {
            //デザイナ用コンストラクタに転送
            InitializeComponent();

            _TitleText = String.Empty;
            _LabelText = String.Empty;

            UtilityResource.SetIcon(this);
        }
        /// <summary>
        /// An empty title or label leaves the designer's resource text in place, because the Load
        /// handler only overrides non-empty values.
        /// </summary>
        public SelectDBTableForm(string strTitle,string strLabel)  
        {
            //デザイナ用コンストラクタに転送
            InitializeComponent();

            _TitleText = strTitle;
            _LabelText = strLabel;
            
            UtilityResource.SetIcon(this);
        }
        #endregion

        /// <summary>
        /// フォームが表示される前の処理
        /// </summary>
        private void SelectDBTableForm_Load(object sender, EventArgs e)
        {
            if (_TitleText != String.Empty) this.Text = _TitleText;
            if (_LabelText != String.Empty) label1.Text = _LabelText;
 
 
            TableName = "";

            // Names added to tableList after Load are not shown, because the list box is filled
            // only here.
            foreach (string tbl in tableList)
            {
                listTable.Items.Add(tbl);
            }
            // OK starts disabled; ChangeOkBtnEnable turns it on once SelectedItems is non-empty.
            btnOK.Enabled = false;
        }

        #region イベントメソッド
        /// <summary>
        /// テーブルリストのフォーカスが外れたときのイベント
        /// </summary>
        private void listTable_Leave(object sender, EventArgs e)
        {
            // Leave and Enter re-run the same check as a selection change, so the button state is
            // refreshed whenever focus moves through the list.
            ChangeOkBtnEnable();
        }
        /// <summary>
        /// テーブルリストが変更されたときのイベント
        /// </summary>
        private void listTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeOkBtnEnable();
        }
        /// <summary>
        /// テーブルリストにフォーカスが入ったときのイベント
        /// </summary>
        private void listTable_Enter(object sender, EventArgs e)
        {
            ChangeOkBtnEnable();
        }

        /// <summary>
        /// ボタンの有効無効を切り替える
        /// </summary>
        private void ChangeOkBtnEnable()
        {

            if (listTable.SelectedItems.Count > 0)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }

        }

        /// <summary>
        /// テーブルリストがダブルクリックされた時のイベント
        /// </summary>

        private void listTable_DoubleClick(object sender, EventArgs e)
        {

            // A double-click with nothing selected does nothing; otherwise the selected name is
            // stored and the form closes with OK.
            if (listTable.SelectedItems.Count > 0)
            {

                if (SetTableName() == false)
                {
                    this.DialogResult = DialogResult.None;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// OKボタンが押されたときの処理
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
                        // btnOK carries DialogResult.OK, so the form closes after this handler
                        // unless DialogResult is reset to None here. That happens only when
                        // nothing is selected, which keeps the dialog open with TableName still
                        // empty.
                        if (SetTableName() == false)
                        {
                            this.DialogResult = DialogResult.None;
                        }
            return;
        }



        /// <summary>
        /// 選択テーブル名をTableNameにセット
        /// list.SelectedItem記述がうまくいかないのでclass変数にセット
        /// </summary>
        private bool SetTableName()
        {
            if (listTable.SelectedItems.Count > 0)
            {
                // The items cast to string here come from tableList, which Load copies into the
                // list box.
                TableName = (string)listTable.SelectedItem;
                return true;
            }
            return false;
        }
        #endregion
    }
}
