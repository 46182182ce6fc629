namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 互換性を確認する版の対象です。
    /// </summary>
    public enum ExaminationTarget
    {
        /// <summary>文書の版。</summary>
        DocVersion = 0,
        /// <summary>このプログラムの版。</summary>
        ModuleVersion = 1,
        /// <summary>文書とプログラムの両方の版。</summary>
        BothVersion = 2,
    }

    /// <summary>
    /// 互換性を確認する項目です。
    /// </summary>
    public enum CompatibilityItem
    {
        /// <summary>枠内の複数行テキスト。</summary>
        TextNewLine = 0,
        /// <summary>表のクエリ。</summary>
        TableQuery = 1,
        /// <summary>項目の数 (項目なし)。</summary>
        Count = 2,
    }

    /// <summary>
    /// 互換性確認の結果です。
    /// </summary>
    public enum CompatibilityResult
    {
        /// <summary>読み込みを続けます。</summary>
        Continue = 0,
        /// <summary>読み込めません。</summary>
        Error = 1,
        /// <summary>読み込みをやめて戻ります。</summary>
        Return = 2,
    }

    /// <summary>
    /// 版の比較条件です。2 値は確認の版と比べる版、3 値は D (文書), M (プログラム), V (確認の版) の並びと
    /// 間の関係 (a: &lt;=, e: ==, o: &lt;) を表します。
    /// </summary>
    public enum Condition
    {
        /// <summary>確認の版より新しい。</summary>
        Exceed = 0,
        /// <summary>確認の版以上。</summary>
        Above = 1,
        /// <summary>確認の版と等しい。</summary>
        Equals = 2,
        /// <summary>確認の版以下。</summary>
        Following = 3,
        /// <summary>確認の版より古い。</summary>
        Under = 4,
        DaMaV,
        DaMeV,
        DaMoV,
        DaVaM,
        DaVeM,
        DaVoM,
        DeMaV,
        DeMeV,
        DeMoV,
        DeVaM,
        DeVeM,
        DeVoM,
        DoMaV,
        DoMeV,
        DoMoV,
        DoVaM,
        DoVeM,
        DoVoM,
        MaDaV,
        MaDeV,
        MaDoV,
        MaVaD,
        MaVeD,
        MaVoD,
        MeDaV,
        MeDeV,
        MeDoV,
        MeVaD,
        MeVeD,
        MeVoD,
        MoDaV,
        MoDeV,
        MoDoV,
        MoVaD,
        MoVeD,
        MoVoD,
        VaDaM,
        VaDeM,
        VaDoM,
        VaMaD,
        VaMeD,
        VaMoD,
        VeDaM,
        VeDeM,
        VeDoM,
        VeMaD,
        VeMeD,
        VeMoD,
        VoDaM,
        VoDeM,
        VoDoM,
        VoMaD,
        VoMeD,
        VoMoD,
    }
}
