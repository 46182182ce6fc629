namespace EvvoDex.Core.Data
{
    /// <summary>
    /// 外部データベースへの接続結果です。
    /// </summary>
    public enum DBConnection
    {
        /// <summary>取り消し</summary>
        Cancel,
        /// <summary>ODBCで接続した</summary>
        ODBC
    }
}
