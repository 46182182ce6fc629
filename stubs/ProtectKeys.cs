// LICENCE STAND-IN — grants nothing.
//
// ProtectKeys is the licence check of the part library: ToolManager.SetTool asks
// ProtectKeys.License before each insert tool and, when the flag is false, shows
// Resources.Message_ProtectKeys and falls back to the editing tool. The key source the real class
// reads cannot be had, so this stand-in finds no key: Load() leaves every licence flag false. No
// key, setting, start option or test turns a flag on; the flags have no setters.

namespace EvvoDex.Template
{
    /// <summary>
    /// ライセンスキー（スタンドイン：どの機能も許可しない）
    /// </summary>
    public static class ProtectKeys
    {
        /// <summary>
        /// キーを読み込みます。キーの取得元がないため、何も見つかりません。
        /// </summary>
        /// <returns>キーが見つかったか（常に false）</returns>
        public static bool Load()
        {
            return false;
        }

        /// <summary>
        /// 機能ごとのライセンス（すべて未許可）
        /// </summary>
        public static class License
        {
            public static bool TextBase { get { return false; } }
            public static bool TypeAlign { get { return false; } }
            public static bool ImageBase { get { return false; } }
            public static bool BarcodeBase { get { return false; } }
            public static bool BarcodeAd { get { return false; } }
            public static bool DataFrame { get { return false; } }
            public static bool NumberFrame { get { return false; } }
            public static bool DateBase { get { return false; } }
            public static bool Table { get { return false; } }
            public static bool Line { get { return false; } }
            public static bool Rectangle { get { return false; } }
            public static bool Ellipse { get { return false; } }
            public static bool Polygon { get { return false; } }
            public static bool Arc { get { return false; } }
            public static bool PolyLine { get { return false; } }
            public static bool PolyBezier { get { return false; } }
        }
    }
}
