namespace EvvoDex.Template.Common
{
    /// <summary>
    /// ログオンユーザの権限の判定結果
    /// </summary>
    public enum LogonUserResult
    {
        /// <summary>判定できなかった</summary>
        Error,
        /// <summary>管理者権限</summary>
        Admin,
        /// <summary>ユーザー権限</summary>
        Normal,
    }
}
