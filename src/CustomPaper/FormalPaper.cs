/*
 * One choice in a custom paper size list, holding the name, unit, size, margins and identifier as
 * public fields. It is filled either from a Paper through the constructor or field by field, as
 * the driver paper dialog does. Name and ToString both return name for display.
 */
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    /// <summary>
    /// カスタム用紙の用紙サイズ選択肢（定形用紙・ドライバー用紙）
    /// </summary>
    public struct FormalPaper
    {
        /// <summary>表示名</summary>
        public string name;
        /// <summary>サイズと余白の単位</summary>
        public UnitType unit;
        /// <summary>用紙幅</summary>
        public double width;
        /// <summary>用紙長さ</summary>
        public double height;
        public double topmargin;
        public double bottommargin;
        public double rightmargin;
        public double leftmargin;
        /// <summary>用紙の識別番号</summary>
        public int id;
        /// <summary>0以外なら縁なし（マイクロマージン）用紙</summary>
        public uint micromargin;

        /// <summary>
        /// 定形用紙から選択肢を作る
        /// </summary>
        /// <param name="paper">定形用紙</param>
        /// <param name="id">識別番号</param>
        public FormalPaper(Paper paper, int id)
        {
            this.name = paper.ProductName;
            this.unit = paper.Unit;
            this.width = paper.Width;
            // Paper.Length becomes height here.
            this.height = paper.Length;
            // Paper.Margins は 左・上・右・下 の順
            this.leftmargin = paper.Margins[0];
            this.topmargin = paper.Margins[1];
            this.rightmargin = paper.Margins[2];
            this.bottommargin = paper.Margins[3];
            this.id = id;
            // Any Edgeless value other than PAPER_EDGELESS_NO counts as edgeless and is stored as
            // 1.
            this.micromargin = (paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO) ? 1u : 0u;
        }

        /// <summary>
        /// 表示名（コンボボックスの DisplayMember）
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
