/*
 * Merges rows from an imported DataTable into a destination DataTable, matching rows on one key
 * column. MargeTable stores both tables and the key offset in fields, then TargetTabelCheck
 * confirms that the import's column names match the destination's position by position and finds
 * the key column in the import. Only when that check passes does UpdateTable write into a copy of
 * the destination, and that copy replaces the caller's table. The index of each row it changes or
 * adds goes into MargeIndexList.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Database
{
  public class DBEditor
  {
    #region メンバ変数定義

    //0-INDEX列を格納するリスト
    private List<int> margeIndexList = new List<int>();
    /// <summary>
    /// Nothing here clears this list, so indices from successive MargeTable calls accumulate until
    /// the caller resets it.
    /// </summary>
    public List<int> MargeIndexList
    {
      get { return margeIndexList; }
      set { margeIndexList = value; }
    }

    //変更先DBDataTable
    private DataTable DstTable = null;
    //変更元DataTable
    private DataTable AddTable = null;

    //ターゲット列
    private int TargetColumNum = -1;
    #endregion
    /// <summary>
    /// 指定行が存在しているかチェック行ない場合は新規行追加する。どちらかのDBが存在しない場合は機能しない
    /// </summary>
    /// <param name="dstTable">更新(コピー)先DB</param>
    /// <param name="addTable">更新(コピー元DB</param>
    /// <param name="ColumnIndex">データベース共通の項目0-INがターゲット</param>
    /// <returns>true-正常終了 false-異常終了:ターゲット列ない</returns>    
    internal virtual bool MargeTable(ref DataTable dstTable, DataTable addTable, int ColumnIndex)
    {
      //テンポラリに格納
      DstTable = dstTable;
      AddTable = addTable;
      //操作前にバックアップとる。
      DataTable DstTemp = dstTable.Copy();
      //指定インデックスに設定
      TargetColumNum = ColumnIndex;

      int TargetColumIndex = -1;

      // On failure the check has already shown a warning and set the import-close flag, so this
      // returns false and leaves the caller's table reference unchanged.
      TargetColumIndex = TargetTabelCheck();
      if (TargetColumIndex < 0)
      {
        return false;
      }
      UpdateTable(ref DstTemp, TargetColumIndex);

      // The caller receives the merged copy; the table object it passed in is not modified.
      dstTable = DstTemp;

      return true;
    }
    #region internal通信
    /// <summary>
    /// 変換後のリビュー用テーブルを作成
    /// </summary>
    private void UpdateTable(ref DataTable dstTemp, int addTargetColumIndex)
    {
      for (int i = 0; i < AddTable.Rows.Count; i++)
      {
        bool flag = true;
        // Keys are compared as trimmed strings, so " A01" in the import matches "A01" in the
        // destination.
        string addDataTemp = AddTable.Rows[i][addTargetColumIndex].ToString().Trim();
        // The search runs over DstTable, not dstTemp, so rows appended earlier in this loop are
        // not found, and two import rows with the same new key each add a row. Row k of DstTable
        // is row k of dstTemp because dstTemp is a copy.
        for (int k = 0; k < DstTable.Rows.Count; k++)
        {
          string dataTemp = DstTable.Rows[k][TargetColumNum + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].ToString().Trim();
          if (dataTemp == addDataTemp)
          {
            // Columns before DataColumnFirstIndex are left untouched, and values are written as
            // strings, so a DBNull becomes an empty string.
            for (int j = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; j < AddTable.Columns.Count; j++)
            {
              dstTemp.Rows[k][j] = AddTable.Rows[i][j].ToString();
            }
            margeIndexList.Add(k);
            flag = false;
            // Only the first destination row with a matching key is updated.
            break;
          }
        }
        if (flag)
        {
          dstTemp.Rows.Add();
          for (int j = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; j < AddTable.Columns.Count; j++)
          {
            dstTemp.Rows[dstTemp.Rows.Count - 1][j] = AddTable.Rows[i][j].ToString();
          }
          margeIndexList.Add(dstTemp.Rows.Count - 1);
        }
      }
    }
    /// <summary>
    /// 新規作成、追加可能かどうかをチェックし、ターゲット列がスタートする列位置を返す
    /// </summary>
    private int TargetTabelCheck()
    {
      int adcount = AddTable.Rows.Count;
      int tgAddColumnIndex = -1;
     
      // An import with no rows is rejected before any column is compared.
      if (adcount <= 0)
      {       
        AppShareCommand.dbImportClose = true;
        MessageBox.Show("インポートに指定されたデータベースにはデータが存在しません。ファイルの内容を確認してやりなおしてください。"
          , "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return tgAddColumnIndex;
      }
      bool flag = false;
      // For example, with ColumnIndex 2 the key is destination column DataColumnFirstIndex + 2.
      // Its caption is used without the ColumnName fallback applied below.
      string dstTargetColumn = DstTable.Columns[TargetColumNum + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].Caption.Trim();       //ターゲットはキーになるものだけ0は１とみなして比較する
      for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; i < AddTable.Columns.Count; i++)
      {
        // The destination may have extra trailing columns, but the import may not have more
        // columns than the destination.
        if (i >= DstTable.Columns.Count)
        {
          flag = true;
          break;
        }
        //項目の名前で比較する
        string dstColumn = DstTable.Columns[i].Caption.Trim();
        string addColumn = AddTable.Columns[i].Caption.Trim();
        // On either side, an empty caption falls back to the column name.
        if (addColumn == "")
        {
          addColumn = AddTable.Columns[i].ColumnName.Trim();
        }
        if (dstColumn == "")
        {
          dstColumn = DstTable.Columns[i].ColumnName.Trim();
        }
        if (!dstColumn.Equals(addColumn))
        {
          flag = true;
          break;
        }
        if (dstTargetColumn.Equals(addColumn) && tgAddColumnIndex == -1)
        {
          tgAddColumnIndex = i;
        }
      }
      //存在する場合は処理設定
      //完全にない場合は取込
      //同じ項目の列がない場合はエラー
      if (flag)
      {
        AppShareCommand.dbImportClose = true;
        MessageBox.Show("指定されたファイルとデータベースの項目名、項目位置が異なるため、インポートできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return -1;
      }
      // This warns but still returns -1, which the caller treats as failure.
      if (tgAddColumnIndex < 0)
      {
        AppShareCommand.dbImportClose = true;
        MessageBox.Show("インポートに指定されたファイルには、キーとなる項目名が存在しないためインポートできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      return tgAddColumnIndex;
    }

    /// <summary>
    /// DBをコピーして返す
    /// </summary>
    internal virtual DataTable GetTable(FrameDataGridView dataGridView)
    {
      // Copy gives a separate table, so edits to it do not change the grid's own table.
      return dataGridView.Table.Copy();
    }
    #endregion
  }
}
