/*
 * Dialog that lists the users found by a search and lets exactly one be checked as the
 * representative. At Load the grid is filled from the DataTable rows whose indexes were passed in,
 * a check-box column is put in front, and AManage decides which columns show. OK validates the
 * checks and rejects the logged-in user. On success it stores the chosen row index in
 * RepresentUser and that row's visible cell values in UserData for the caller, while a closeCancel
 * flag vetoes the close the OK button would otherwise cause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template.Representation
{
    /// <summary>
    /// 検索結果表示画面
    /// </summary>
    public partial class SearchResultForm : Form
    {
        /// <summary>
        /// 終了キャンセルフラグ
        /// </summary>
        private bool closeCancel;

        /// <summary>
        /// 権限管理クラス
        /// </summary>
        private AuthorityManagement aManage;

        /// <summary>
        /// 取得データベース
        /// </summary>
        private DataTable db;

        /// <summary>
        /// 該当ユーザ一覧
        /// </summary>
        private List<int> hitUsers;
        
        /// <summary>
        /// ユーザデータ
        /// </summary>
        private string userData = string.Empty;
        /// <summary>
        /// ユーザデータ
        /// </summary>
        public string UserData
        {
            // Holds the comma-joined visible cells of the chosen row, and stays empty until OK
            // succeeds.
            get { return userData; }
            set { userData = value; }
        }

        /// <summary>
        /// 権限管理クラス
        /// </summary>
        public AuthorityManagement AManage
        {
            // Must be assigned before the form loads, because SetDB and SetColumnAttrib read it.
            get { return aManage; }
            set { aManage = value; }
        }
        
        /// <summary>
        /// 代行するユーザのID
        /// </summary>
        private int representUser;
        /// <summary>
        /// 代行するユーザのID
        /// </summary>
        public int RepresentUser
        {
            // Set only by a successful SetRepresenter, to the DataTable row index of the checked
            // user.
            get { return representUser; }
            set { representUser = value; }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchResultForm(DataTable _db, List<int> _hitUser)
        {
            InitializeComponent();

            // Only stored here; the grid is built at Load, after the caller has had the chance to
            // set AManage.
            db = _db;
            hitUsers = _hitUser;

            this.FormClosing += new FormClosingEventHandler(SearchResultForm_FormClosing); 
            UtilityResource.SetIcon(this); 
        }

        /// <summary>
        /// 終了キャンセル制御
        /// </summary>
        private void SearchResultForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // One-shot veto: the flag is cleared as soon as it is used, so only the next close
            // attempt is blocked.
            e.Cancel = closeCancel;
            closeCancel = false;
        }

        /// <summary>
        /// ビューにデータベースを設定
        /// </summary>
        private void SetDB()
        {
            // One text column per DbColmns entry, named Column0, Column1 and so on, with the entry
            // as its header text.
            for(int i = 0; i < aManage.DbColmns.Count; i++)
            {
                string   name    = "Column" + i.ToString();
                searchResultDataGridView.Columns.Add(name, aManage.DbColmns[i]); 
            }

            searchResultDataGridView.Rows.Clear();
            // Grid row i is built from hitUsers[i], and each row keeps its hitUsers entry in Tag
            // so SetRepresenter can map the checked row back even after the grid is sorted.
            foreach(int index in hitUsers)
            {
                List<string> addList = new List<string>();

                // Cell k of a row comes from DataTable column DataColumnFirstIndex + k; for
                // example, with a first index of 2 and five columns, columns 2, 3 and 4 fill
                // Column0 to Column2.
                for(int j = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; j < db.Columns.Count; j++)
                {
                    addList.Add(db.Rows[index].ItemArray[j].ToString());
                }
                int rowIndex = searchResultDataGridView.Rows.Add(addList.ToArray()); 
                searchResultDataGridView.Rows[rowIndex].Tag = index;
            }

            // Inserted after the rows exist, so every row's check cell starts with a null Value
            // and the data columns shift to index 1 onward.
            searchResultDataGridView.Columns.Insert(0, new DataGridViewCheckBoxColumn());
            searchResultDataGridView.Columns[0].HeaderText = "代行者";

            SetColumnAttrib();
        }

        /// <summary>
        /// カラムの属性を系統を見て設定
        /// </summary>
        private void SetColumnAttrib()
        {
            List<string> visibleCol  = aManage.GetVisibleColumns();
            List<string> editableCol = aManage.GetEditableColumns();

            for(int i = 0; i < searchResultDataGridView.Columns.Count; i++)
            {
                // Column 0 is skipped, so the check column stays visible and editable, while each
                // data column is hidden and read-only unless its cleaned header matches a visible
                // name.
                if(i != 0)
                {
                    searchResultDataGridView.Columns[i].Visible  = false;
                    searchResultDataGridView.Columns[i].ReadOnly = true;
                }

                for(int j = 0; j < visibleCol.Count; j++)
                {
                    string headerStr = PrintCommonMethod.RejectColmunHeader(searchResultDataGridView.Columns[i].HeaderText);
                    if(headerStr == visibleCol[j])
                    {
                        searchResultDataGridView.Columns[i].Visible  = true;
                    }
                }
            }
        }

        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool inputOk = InputCheck();
            if(!inputOk)
            {
                MessageBox.Show("対象者が選択されていない、または複数人選択されています。", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                // The OK button's DialogResult closes the dialog after this handler, and this flag
                // makes FormClosing veto that close so the user can correct the checks.
                closeCancel = true;
                
                return;
            }
            
            // True means the dialog must stay open.
            bool result = SetRepresenter();
            if( result )
            {
                closeCancel = true;
            }
        }

        /// <summary>
        /// 入力内容判定
        /// </summary>
        /// <returns>false:エラー true:入力正常</returns>
        private bool InputCheck()
        {
            // Counting stops at two because only the exactly-one case passes.
            int count = 0;
            for(int i = 0; i < searchResultDataGridView.Rows.Count; i++)
            {
                // An untouched check cell is still null rather than false.
                if(searchResultDataGridView.Rows[i].Cells[0].Value != null)
                {
                    if((bool)searchResultDataGridView.Rows[i].Cells[0].Value)
                    {
                        count++;
                        if(count > 1)
                        {
                            break;
                        }
                    }
                }
            }
            
            if(count == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 代行ユーザ設定
        /// </summary>
        private bool SetRepresenter()
        {
            // Acts on the first checked row, which InputCheck has already made the only one.
            for(int i = 0; i < searchResultDataGridView.Rows.Count; i++)
            {
                if(searchResultDataGridView.Rows[i].Cells[0].Value != null)
                {
                    if((bool)searchResultDataGridView.Rows[i].Cells[0].Value)
                    {
                        // Tag holds the DataTable row index stored when the grid was built.
                        int userIndex = (int)searchResultDataGridView.Rows[i].Tag;
                        if(aManage.GetLoginUserIndex() == userIndex)
                        {
                            MessageBox.Show("自分自身を代行者に設定出来ません。", "警告",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);  
                            // Returning true keeps the dialog open after the warning.
                            return true;
                        }
                        
                        representUser = userIndex;
                        SetUserInfo(userIndex);
                        
                        // Returning false lets the OK close proceed.
                        return false;
                    }
                }
            }
            
            // Reached only when no row is checked.
            return false; 
        }

        /// <summary>
        /// 抽出ユーザ情報を上位フォームへ渡す
        /// </summary>
        /// <param name="index">ユーザ番号</param>
        private void SetUserInfo(int index)
        {
            // For example, with visible cells "A", "B" and "C" in the checked row, userData
            // becomes "A,B,C"; with no visible data columns it becomes an empty string.
            List<string> dataList = new List<string>(); 
            for(int i = 0; i < searchResultDataGridView.Rows.Count; i++)
            {
                if(searchResultDataGridView.Rows[i].Cells[0].Value != null &&
                    (bool)searchResultDataGridView.Rows[i].Cells[0].Value == true)
                {
                    // Starts at 1 to skip the check column.
                    for(int j = 1; j < searchResultDataGridView.ColumnCount; j++)
                    {
                        if(searchResultDataGridView.Columns[j].Visible == true)
                        {
                            dataList.Add(searchResultDataGridView.Rows[i].Cells[j].Value.ToString()); 
                        }
                    }
                    
                    break; 
                }
            }
            
            userData = string.Join(",", dataList.ToArray()); 
        }

        /// <summary>
        /// 読み込み時
        /// </summary>
        private void SearchResultForm_Load(object sender, EventArgs e)
        {
            // Building the grid here rather than in the constructor lets AManage be set after
            // construction.
            SetDB();
        }

        /// <summary>
        /// キャンセルボタンクリック時
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // closeCancel is normally false here, so this close goes through.
            Close();
        }
    }
}
