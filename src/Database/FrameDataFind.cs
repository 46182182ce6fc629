/*
 * A search-only dialog that adds no controls to DBSearch. It sets the title and loads the
 * search-word history that the base SaveHistory updates.
 */
using System.Windows.Forms;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// データベース画面の検索ダイアログです。
    /// </summary>
    public class FrameDataFind : DBSearch
    {
        public FrameDataFind(FrameDataGridView dataGrid, DataGridView wrapper)
            : base(dataGrid, wrapper)
        {
            this.Name = "FrameDataFind";
            this.Text = "検索";
            SetHistory(this.searchWordComboBox, UserSettings.Current.SearchDlgSearchWords);
            UtilityResource.SetIcon(this);
        }
    }
}
