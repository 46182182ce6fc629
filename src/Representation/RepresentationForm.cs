/*
 * Lets the user choose up to two representers, show their user details from a table, check the
 * choices and write them back into a Representation. AManage and DbTable must be set before the
 * form is shown, because loading looks up the stored representer IDs in DbTable through AManage.
 * Loading fills each slot from the given Representation. A search dialog can replace either slot
 * and records the chosen row index. OK checks for blank and duplicate slots, and the closeCancel
 * flag tells FormClosing whether to keep the dialog open. When the checks pass, SetRepresenter
 * copies the result into Representors, RepData and Rep.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Template.Authority;
using System.Data;


namespace EvvoDex.Template.Representation
{
	/// <summary>
	/// 代行者設定フォームクラス
	/// </summary>
	public partial class RepresentationForm : Form
	{
        #region 列挙子

        /// <summary>
        /// 状態
        /// </summary>
        private enum RepStatus
        {
            /// <summary>
            /// 存在しない
            /// </summary>
            NotExist    = 0,
            /// <summary>
            /// 代行者1登録済み
            /// </summary>
            Rep1Regist  = 0x01,
            /// <summary>
            /// 代行者1存在
            /// </summary>
            Rep1Exist   = 0x02,
            /// <summary>
            /// 代行者2登録済み
            /// </summary>
            Rep2Regist  = 0x04,
            /// <summary>
            /// 代行者2存在
            /// </summary>
            Rep2Exist   = 0x08
        }

        #endregion

        #region 定数

        /// <summary>
        /// 代行者数
        /// </summary>
        private const int repNum = 2;

        #endregion

        #region フィールド

		/// <summary>
		/// 設定マネージャ
		/// </summary>
		private AuthorityManagement aManage;

        /// <summary>
        /// データベースの登録データ
        /// </summary>
        private DataTable dbTable;

        /// <summary>
        /// 代行者設定
        /// </summary>
        private Representation rep;

		// コンボボックスでの選択位置
		private int rep1Index = -1;
		/// <summary>
		/// -1 means the slot has not been searched since the form loaded, so SetRepresenter keeps
		/// the stored representer instead of reading a new row.
		/// </summary>
		private int rep2Index = -1;

        /// <summary>
        /// 代行者1検索結果
        /// </summary>
        private string rep1Data = string.Empty;
        /// <summary>
        /// 代行者2検索結果
        /// </summary>
        private string rep2Data = string.Empty;

        /// <summary>
        /// ダイアログを閉じる:false、閉じない:true
        /// </summary>
        private bool closeCancel = false;

        /// <summary>
        /// 代行者場所
        /// </summary>
        private string[] repData = new string[repNum];

        /// <summary>
        /// 代行者のユーザーID
        /// </summary>
		private string[] representors=new string[repNum];

        #endregion

        #region プロパティ

		/// <summary>
		/// 設定マネージャ
		/// </summary>
		public AuthorityManagement AManage
		{
			get{return aManage;}
			set{aManage=value;}
		}

        /// <summary>
        /// 代行者場所
        /// </summary>
		public string[] RepData
        {
			get{return repData;}
			set{repData = value;}
		}

        /// <summary>
        /// 代行者のユーザーID
        /// </summary>
		public string[] Representors
        {
			get{return representors;}
            set { representors = value; }
		}

        /// <summary>
        /// データベースの登録データ
        /// </summary>
        public DataTable DbTable
        {
            get { return dbTable; }
            set { dbTable = value; }
        }

        /// <summary>
        /// 代行者情報
        /// </summary>
        public Representation Rep
        {
            get { return rep; }
            set { rep = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ(初期化)
        /// </summary>
        public RepresentationForm(Representation _rep)
        {
            // コンポーネントの初期化
            InitializeComponent();

            // rep may be null; loading then leaves both slots empty, and SetRepresenter creates a
            // new instance when OK succeeds.
            rep = _rep;

            // アイコンの取得
            UtilityResource.SetIcon(this);

            // クローズ時
            this.FormClosing += new FormClosingEventHandler(RepresentationForm_FormClosing);
        }

        /// <summary>
        /// クローズ時
        /// </summary>
        private void RepresentationForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // OK has DialogResult.OK, so clicking it always starts a close; when validation
            // failed, the flag cancels that one close and is then cleared so Cancel or a later
            // valid OK can close the form.
            e.Cancel = closeCancel;
            closeCancel = false;
        }

        #endregion

		#region フォームイベント

		/// <summary>
		/// ロード時
		/// </summary>
		private void RepresentationForm_Load(object sender, EventArgs e)
		{
            // Resetting here means only searches made after this load replace the stored
            // representers.
            rep1Index = -1;
            rep2Index = -1;
            SettingRefrection();
		}

        /// <summary>
        /// 初期設定を行う
        /// </summary>
        private void SettingRefrection()
        {
            if(rep == null)
            {
                return;
            }

            // Bit set built below: each slot can set a Regist bit and, if its user was found, an
            // Exist bit; for example, 0x01|0x02|0x04 means both slots are registered and only slot
            // 2 is missing.
            RepStatus check = RepStatus.NotExist;

            // 代行者１指定時
            if(rep.Representer[0] != string.Empty && rep.Representer[0] != this.AManage.LoginUser)
            {
                // A slot counts as registered only when its ID is non-empty and differs from the
                // login user; a slot holding the login user stays unchecked.
                check |= RepStatus.Rep1Regist;
                // GetUserInfo returns empty text when no row has this ID, and the check below
                // relies on that to decide existence.
                this.rep1TextBox.Text = GetUserInfo(rep.Representer[0]);
                // Setting Checked raises CheckedChanged, which enables the slot's panel.
                this.rep1CheckBox.Checked = true;

                if(rep1TextBox.Text != string.Empty)
                {
                    check |= RepStatus.Rep1Exist;
                }
            }

            // 代行者２指定時
            if(rep.Representer[1] != string.Empty && rep.Representer[1] != this.AManage.LoginUser)
            {
                check |= RepStatus.Rep2Regist;
                this.rep2TextBox.Text = GetUserInfo(rep.Representer[1]);
                this.rep2CheckBox.Checked = true;

                if (rep2TextBox.Text != string.Empty)
                {
                    check |= RepStatus.Rep2Exist;
                }
            }

            // 代行者が存在するかを確認する
            CheckRepresenterStatus(check);
        }

        /// <summary>
        /// 代行者が存在するかを確認する
        /// </summary>
        /// <param name="status">状態</param>
        private static void CheckRepresenterStatus(RepStatus status)
        {
            // 確認結果
            bool check = true;

            // 確認項目
            string item = string.Empty;

            // 代行者1存在チェック
            if((int)(status & RepStatus.Rep1Regist) > 0 && (int)(status & RepStatus.Rep1Exist) <= 0)
            {
                // When both slots are missing, this label is overwritten by slot 2's label and
                // then by the generic one below.
                item = "代行者1";
            }

            // 代行者2存在チェック
            if ((int)(status & RepStatus.Rep2Regist) > 0 && (int)(status & RepStatus.Rep2Exist) <= 0)
            {
                item = "代行者２";
            }

            // 確認項目が存在したら
            if(item != string.Empty)
            {
                check = false;

                // 代行者１、代行者２が存在しない場合
                if((int)(status & RepStatus.Rep1Exist) <= 0 && (int)(status & RepStatus.Rep2Exist) <= 0)
                {
                    // This also applies when only one slot is registered and it is missing,
                    // because the other slot's Exist bit is clear too; for example, 0x01 alone
                    // shows the generic label rather than slot 1's.
                    item = "代行者";
                }
            }

            // 代行者が存在しない時
            if(!check)
            {
                // Only a warning is shown; the form still opens and keeps the unmatched slot
                // checked with empty text.
                MessageBox.Show(string.Format("{0}がデータベース上に存在しません。\r\n管理者に問い合わせてください。", item)
                    , EvvoDex.Template.Properties.Resources.Message_Confirmation
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
            }
        }

		/// <summary>
		/// 指定されたユーザーIDに対応するユーザー情報を取得する
		/// </summary>
		/// <param name="id">ユーザーID</param>
		private string GetUserInfo( string id )
		{
			string info = string.Empty;

            // 表示用にユーザーIDの行を取得する
            int uid = this.AManage.GetLoginIndex(); // ユーザーIDの行
            // Values from the visible columns of the matching row, in table column order.
            List<string> listStr = new List<string>();

            // 可視の列を取得する
            List<string> visible = this.AManage.GetVisibleColumns();

            // ユーザーID情報を検知する
            for ( int i=0; i<dbTable.Rows.Count; i++ )
            {
                // The ID column is the one that GetLoginIndex points to, and the comparison uses
                // its string form; the first matching row wins because of the break below.
                if ( dbTable.Rows[ i ].ItemArray[ uid ].ToString() == id )
                {
                    // ユーザー情報を配列に格納する
                    for (int j = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; j < dbTable.Columns.Count; j++)
                    {
                        for ( int k=0; k<visible.Count; k++ )
                        {
                            if ( dbTable.Columns[ j ].Caption == visible[ k ] )
                            {
                                // A column is added once for each entry in the visible list that
                                // equals its caption.
                                listStr.Add( dbTable.Rows[ i ].ItemArray[ j ].ToString() );
                            }
                        }
                    }
					// For example, visible columns holding "A" and "B" give "A,B".
					info = string.Join( ",", listStr.ToArray() );
                    break;
                }
            }

			// Empty when no row matches id, or when the matched row has no visible columns.
			return( info );
		}

        /// <summary>
        /// コンボボックスに表示する情報をセットする
        /// </summary>
        private void SetComboItem()
        {
            //コンボボックスに表示する情報を配列に格納する
            List<string> repList = new List<string>();

			// ユーザー情報表示用にユーザーIDの列を取得する
			int uid = 0;
			string colName = this.aManage.CCollection.GetColumnName( ColumnAttrib.Representation );
            for ( int i = 0; i < dbTable.Columns.Count; i++ )
            {
                if ( dbTable.Columns[ i ].Caption == colName )
                {
                    uid = i;
                }
            }

            // コンボボックスに表示する情報を配列に格納する
            for (int i = 0; i < dbTable.Rows.Count; i++)
            {
                repList.Add(dbTable.Rows[i].ItemArray[uid].ToString());
            }
        }

        #endregion

        #region ボタンイベント

        /// <summary>
        /// 検索ボタンイベント
        /// </summary>
        private void search_Click(object sender, EventArgs e)
        {
			// Both search buttons share this handler; Search uses sender to tell which slot to
			// fill.
			Search( sender );
        }

        /// <summary>
        /// ブランクでないかを確認する
        /// </summary>
        /// <returns>true:ブランクの文字列でない, false:ブランク</returns>
        private bool CheckBlank()
        {
            // Only checked slots need text; unchecked slots are ignored whatever they contain.
            if (rep1CheckBox.Checked && rep1TextBox.Text == String.Empty)
            {
                return(false);
            }

            if (rep2CheckBox.Checked && rep2TextBox.Text == String.Empty)
            {
                return(false);
            }

            return( true );
        }


		/// <summary>
		/// 検索処理
		/// </summary>
		private void Search( object sender )
		{
			// The dialog searches the same table, so the index it returns can be passed to
			// GetIdColumnData.
			UserSearchForm userSearch = new UserSearchForm( dbTable );
			userSearch.AManage = AManage;
			DialogResult result = userSearch.ShowDialog( );

			if ( result == DialogResult.OK )
			{
				// 検索を行った方のコントロールを取得する
				Button button = (Button)sender;
				// A sender that is neither button changes nothing.
				if ( button == search1Button )
				{
					// 代行者1をセットする
					rep1Index = userSearch.Representer;
					// The row index is kept and turned into a user ID only in SetRepresenter; the
					// text box shows the dialog's display string.
					rep1TextBox.Text = userSearch.UserData;
				}
				else if ( button == search2Button )
				{
					// 代行者2をセットする
					rep2Index = userSearch.Representer;
					rep2TextBox.Text = userSearch.UserData;
				}
			}

		}

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool res = CheckBlank();

            if (res)
            {
                // 代行者1、代行者2の値が同じかの確認
                if (CheckDuplicate())
                {
                    // The flag is set before the message so that the close the OK button starts
                    // after this handler is cancelled.
                    closeCancel = true;
                    MessageBox.Show("代行者1、代行者2に同じユーザーを指定することはできません。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // The only place where the dialog's results are written; a Cancel close leaves rep
                // and the arrays untouched.
                SetRepresenter();

            }
            else
            {
                closeCancel = true;
                MessageBox.Show("代行者情報が登録されていません。代行者を検索してください。",
                    "警告",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 代行者1、代行者2が重複しているかを確認する
        /// </summary>
        /// <returns>true:重複</returns>
        private bool CheckDuplicate()
        {
            // This compares the displayed info strings, not user IDs, and applies only when both
            // slots are checked.
            if (this.rep1CheckBox.Checked && this.rep2CheckBox.Checked &&
                this.rep1TextBox.Text == this.rep2TextBox.Text)
            {
                return( true );
            }

            return (false);
        }

        /// <summary>
        /// 代行者を設定する
        /// </summary>
        private void SetRepresenter()
        {
            if (this.rep1CheckBox.Checked)
            {
                // A new search takes priority over the stored value; otherwise the stored ID and
                // display data are reused unchanged.
                if (rep1Index != -1)
                {
                    representors[0] = this.aManage.GetIdColumnData(rep1Index);
                    repData [0] = rep1TextBox.Text;
                }
                else
                {
                    representors[0] = this.rep.Representer[0];
                    repData[0] = this.rep.RepData[0];
                }
            }
            else
            {
                // An unchecked slot is cleared even if it held a representer before.
                representors[0] = string.Empty;
                repData[0] = string.Empty;
            }

            if (this.rep2CheckBox.Checked)
            {
                if (rep2Index != -1)
                {
                    representors[1] = this.aManage.GetIdColumnData(rep2Index);
                    repData[1] = rep2TextBox.Text;
                }
                else
                {
                    representors[1] = this.rep.Representer[1];
                    repData[1] = this.rep.RepData[1];
                }
            }
            else
            {
                representors[1] = string.Empty;
                repData[1] = string.Empty;
            }

            // 代行者情報を生成
            if (rep == null)
            {
                rep = new Representation();
            }

            // These are the form's own arrays, so Representors, RepData and rep refer to the same
            // instances after OK.
            rep.Representer = representors;
            rep.RepData = repData;
            // The logged-in user becomes the client for whom the representers act.
            rep.Client = aManage.LoginUser;

        }

        #endregion

        #region チェックボックスイベント

        /// <summary>
        /// 代行者1の選択状態を変更する
        /// </summary>
        private void rep1CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the panel also disables its text box and search button.
            rep1Panel.Enabled = rep1CheckBox.Checked;
        }

        /// <summary>
        /// 代行者2の選択状態を変更する
        /// </summary>
        private void rep2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            rep2Panel.Enabled = rep2CheckBox.Checked;
        }

        #endregion

    }

}
