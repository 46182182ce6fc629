/*
 * Shows a list of clients, each with a print check box and a copy count, checks the entries when
 * OK is pressed, and exposes the result through MyPrintNum, SelectIndex and CopiesNum for the
 * caller to read after the dialog closes. Typing a count ticks or unticks that row's check box,
 * and the OK button is enabled only while at least one row is ticked. A failed check shows a
 * warning and sets a flag that the FormClosing handler uses to cancel the close that the OK
 * button's DialogResult would otherwise cause.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    public partial class ClientListForm : Form
    {
        /// <summary>
        /// 自分の印刷行部数
        /// </summary>
        private int myPrintNum = 0;
        /// <summary>
        /// Copies for the user's own print; okButton_Click sets it from the text box when the
        /// own-print box is checked and resets it to 0 otherwise, so 0 means none.
        /// </summary>
        public int MyPrintNum
        {
            get { return myPrintNum; }
            set { myPrintNum = value; }
        }

        /// <summary>
        /// 印刷を行う人のインデックス
        /// </summary>
        private List<int> selectIndex = new List<int>();
        /// <summary>
        /// Hidden ID values of the ticked rows, which are positions in the list given to the
        /// constructor, in grid row order; cleared at the start of each accepted OK.
        /// </summary>
        public List<int> SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }
         
        /// <summary>
        /// 印刷部数リスト
        /// </summary>
        private List<int> copiesNum = new List<int>();
        /// <summary>
        /// Each accepted OK adds one count per ticked row in the same loop that fills SelectIndex,
        /// so within that pass the entries line up with the ones added to SelectIndex; this class
        /// only ever appends to it.
        /// </summary>
        public List<int> CopiesNum
        {
            get { return copiesNum; }
            set { copiesNum = value; }
        }

        /// <summary>
        /// Grid column positions, matching the order in which the designer adds the columns: hidden
        /// ID, check box, copy count, client name.
        /// </summary>
        enum ColumnAttrib : int
        {
            ID = 0,
            PrintCheck,
            PrintNum,
            Client,
        }

        /// <summary>
        /// Result of InputCheck; only the first problem found is reported, and None lets OK
        /// proceed.
        /// </summary>
        enum InputError : int
        {
            NotInput = 0,//入力がない場合
            PrintNumLimitOver,//印刷部数が制限を越えている
            PrintNumParseError,//印刷部数に数値以外が入力されている
            None//エラー無し
        }
        /// <summary>
        /// Set by ErrorMessageShow so that the next FormClosing is cancelled once, which keeps the
        /// dialog open after a rejected OK.
        /// </summary>
        private bool closeCancel = false;

        public ClientListForm(List<string> clients)
        {
            InitializeComponent();
            // Hooked here because the OK button's DialogResult closes the form after every click,
            // and a rejected click must be able to stop that close.
            FormClosing += new FormClosingEventHandler(ClientListForm_FormClosing);
            // ユーザーリスト表示
            SetClients(clients);
            UtilityResource.SetIcon(this);
        }

        private void ClientListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is used and then reset, so a later close, such as the cancel button, goes
            // through.
            e.Cancel = closeCancel;
            closeCancel = false;
        }
        /// <summary>
        /// 代行元リストを一覧に表示する
        /// </summary>
        /// <param name="clients">印刷部数を持った代行元のリスト</param>
        private void SetClients(List<string> clients)
        {
            // Row i gets the client name in the read-only column and i as text in the hidden ID
            // column; the ID keeps the link to the caller's list even after the user sorts the
            // grid by the check box column.
            for (int i = 0; i < clients.Count; i++)
            {
                clientDataGridView.Rows.Add();
                clientDataGridView.Rows[i].Cells[3].Value = clients[i];
                clientDataGridView.Rows[i].Cells[0].Value = i.ToString();
            }
        }
        /// <summary>
        /// エラー時のメッセージを表示する
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        private void ErrorMessageShow(string msg)
        {
            // The flag must be set before okButton_Click returns, because the close caused by the
            // button follows the click handler.
            closeCancel = true;
            MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        private void okButton_Click(object sender, EventArgs e)
        {
            // Validation runs before any property is written, so a rejected OK leaves the previous
            // results untouched.
            ClientListForm.InputError check = InputCheck();
            if (check == ClientListForm.InputError.PrintNumLimitOver)
            {
                ErrorMessageShow("印刷範囲を超えています。1～9999以内で設定してください。");
                return;
            }
            else if (check == ClientListForm.InputError.PrintNumParseError)
            {
                ErrorMessageShow("印刷部数に数値以外が入力されています。");
                return;
            }
            else if (check == ClientListForm.InputError.NotInput)
            {
                ErrorMessageShow("印刷対象として設定されている項目に印刷部数の指定がありません。");
                return;
            }
            //処理に進む
            SelectIndex.Clear();
            if (myselefPrintCheckBox.Checked)
            {
                // InputCheck has already parsed this text and found it within 1 to 9999, so this
                // parse succeeds.
                MyPrintNum = int.Parse(ownPrintNumTextBox.Text);
            }
            else
            {
                MyPrintNum = 0;
            }

            for (int i = 0; i < clientDataGridView.Rows.Count; i++)
            {
                // A check box cell that was never clicked holds null, so null is tested before the
                // cast to bool.
                if (clientDataGridView.Rows[i].Cells[1].Value != null && (bool)clientDataGridView.Rows[i].Cells[1].Value)
                {
                    // The hidden ID is stored rather than the row index, so sorting the grid does
                    // not change which client is chosen.
                    SelectIndex.Add(int.Parse(clientDataGridView.Rows[i].Cells[0].Value.ToString()));
                    string numStr = clientDataGridView.Rows[i].Cells[2].Value.ToString();
                    // InputCheck has already required a non-null count within 1 to 9999 for every
                    // ticked row.
                    CopiesNum.Add(int.Parse(numStr));
                }
            }
        }

        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        /// <returns>チェックの結果が返る</returns>
        private ClientListForm.InputError InputCheck()
        {
            int num = 0;
            // The own count is checked first, so an error there is reported before any row is
            // looked at.
            if (myselefPrintCheckBox.Checked)
            {
                try
                {
                    num = int.Parse(ownPrintNumTextBox.Text);
                    // int.Parse accepts surrounding spaces, so " 5 " passes; "0" or "10000" gives
                    // PrintNumLimitOver, while "abc", an empty box or a number too large for int
                    // throws and becomes PrintNumParseError.
                    if ((num < 1) || (num > 9999))
                    {
                        return ClientListForm.InputError.PrintNumLimitOver;
                    }
                }
                catch
                {
                    return ClientListForm.InputError.PrintNumParseError;
                }
                if (ownPrintNumTextBox.Text == string.Empty)
                {
                    return ClientListForm.InputError.NotInput;

                }
            }
            string str = string.Empty;
            // Only ticked rows are checked, so unticked rows may hold any text; rows are scanned
            // in grid order and the first bad one decides the result.
            for (int i = 0; i < clientDataGridView.RowCount; i++)
            {
                if (clientDataGridView.Rows[i].Cells[1].Value != null && (bool)clientDataGridView.Rows[i].Cells[1].Value)
                {
                    if (clientDataGridView.Rows[i].Cells[2].Value != null)
                    {
                        str = clientDataGridView.Rows[i].Cells[2].Value.ToString();
                        // A blank or whitespace-only count counts as NotInput rather than as a
                        // parse error.
                        if (str.Trim() == string.Empty)
                        {
                            return ClientListForm.InputError.NotInput;
                        }
                        try
                        {
                            //印刷部数に数字が入っているか
                            num = int.Parse(str);
                            //印刷部数が制限範囲内
                            if ((num < 1) || (num > 9999))
                            {
                                return ClientListForm.InputError.PrintNumLimitOver;
                            }
                        }
                        catch
                        {
                            return ClientListForm.InputError.PrintNumParseError;
                        }
                    }
                    else
                    {
                        //印刷部数がnullならば
                        return ClientListForm.InputError.NotInput;
                    }
                }
            }

            //ここまで来たらエラー無し
            return ClientListForm.InputError.None;
        }
       
        /// <summary>
        /// The own-count text box is usable only while own printing is requested.
        /// </summary>
        private void myselefPrintCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ownPrintNumTextBox.Enabled = myselefPrintCheckBox.Checked;
        }

        /// <summary>
        /// Runs after each committed edit, which clientDataGridView_CurrentCellDirtyStateChanged
        /// forces as soon as a cell changes.
        /// </summary>
        private void clientDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row.
            if (clientDataGridView.Rows.Count == 0 || e.RowIndex < 0)
            {
                return;
            }
            //印刷チェック、もしくは印刷部数以外のセルイベントの場合－処理終了
            if (e.ColumnIndex != (int)ColumnAttrib.PrintNum &&
                e.ColumnIndex != (int)ColumnAttrib.PrintCheck)
            {
                return;
            }
            // Editing a count drives the check box; a direct click on the check box is left as the
            // user set it.
            if (e.ColumnIndex == (int)ColumnAttrib.PrintNum)
            {
                //印刷部数値チェック（1以上なら印刷チェックON)
                SetPrintCheckState(e);
            }
            //OKボタンボタンの有効無効を切り替える
            OKButtonEnable();
        }
        

        /// <summary>
        /// 印刷部数の値により印刷チェックON/OFFを切り替える
        /// </summary>
        /// <param name="e"></param>
        private void SetPrintCheckState(DataGridViewCellEventArgs e)
        {
            // Example: "3" ticks the row, while "0", "-2", "x" or a cleared cell unticks it;
            // "10000" is ticked here but rejected later by InputCheck.
            if (clientDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                int num = 0;
                bool result = int.TryParse(clientDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out num);
                if (result && num > 0)
                {
                    clientDataGridView.Rows[e.RowIndex].Cells[(int)ColumnAttrib.PrintCheck].Value = true;
                }
                else
                {
                    clientDataGridView.Rows[e.RowIndex].Cells[(int)ColumnAttrib.PrintCheck].Value = false;
                }
            }
            else
            {
                clientDataGridView.Rows[e.RowIndex].Cells[(int)ColumnAttrib.PrintCheck].Value = false;
            }
        }

        /// <summary>
        /// OKボタンの有効無効を切り替える
        /// </summary>
        private void OKButtonEnable()
        {
            for (int i = 0; i < clientDataGridView.Rows.Count; i++)
            {
                if (clientDataGridView.Rows[i].Cells[(int)ColumnAttrib.PrintCheck].Value != null)
                {
                    // bool.ToString gives "True", which upper-cases to "TRUE"; any single ticked
                    // row enables OK, and the own-print box plays no part in it.
                    string tmpStr = clientDataGridView.Rows[i].Cells[(int)ColumnAttrib.PrintCheck].Value.ToString().ToUpper();
                    if (tmpStr == "TRUE")
                    {
                        okButton.Enabled = true;
                        return;
                    }
                }
            }
            okButton.Enabled = false;
        }

        /// <summary>
        /// Commits the pending edit as soon as the cell becomes dirty, so a check box click raises
        /// CellValueChanged at once instead of waiting for the cell to lose focus.
        /// </summary>
        private void clientDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            clientDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
