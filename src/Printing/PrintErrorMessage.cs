/*
 * Turns a PrintCommonExeption.ErrorCode into the Japanese text shown to the user for a print
 * error. It compares the code against fourteen values in an if/else chain and returns the matching
 * message. Two of the texts are yes/no questions, so callers showing them need a way to take the
 * user's answer.
 */
namespace EvvoDex.Template.Printing
{
    public static class PrintErrorMessage
    {
        /// <summary>
        /// 印刷エラーのエラーメッセージを取得
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns>エラーメッセージ文字列</returns>
        public static string GetErrorMessage(PrintCommonExeption.ErrorCode errorCode)
        {
            // Stays empty for any code not listed below, so an unknown code yields string.Empty
            // rather than an exception.
            string message = string.Empty;

            if (errorCode == PrintCommonExeption.ErrorCode.Error_ContinuePrintStartIndex)
            {
                //途中から印刷の開始Indexまたは終わりのIndexがレコード指定に存在しない
                message = "途中から印刷の開始Indexが、レコード指定に含まれていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_PaperLandscape)
            {
                //用紙の向きを取得できない
                message = "印刷対象ページの用紙向きが揃っていません。全て同じ向きに揃えてください。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_RecordNotInputed)
            {
                //レコード指定に記載が無い
                message = "<レコード指定>欄に値が入力されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_ContinuePrintStartForm)
            {
                //途中から印刷で開始対象ページのフォームがフォーム一覧にない
                message = "途中から印刷で設定されたフォームが、印刷データとして選択されていません。\r\n" +
                          "[フォーム設定]タブの<印刷対象フォーム>と、[オプション]タブの<印刷開始フォーム>を確認してください。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSelectedForm)
            {
                //フォームが選択されずに生成された
                message = "[フォーム設定]タブで<選択したフォーム>が選択されていますが、\r\n" +
                          "印刷対象のフォームが選択されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSetCopies)
            {
                //レコードのIndex成功はしたが、画面表示の印刷部数が0で印刷データが得られなかった
                message = "レコードに対して部数が設定されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_RecordRangeInvalide)
            {
                // Gives no hint about which setting to fix, unlike the form-related messages
                // above.
                message = "印刷範囲が不正です。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_OnlyCopiesSetPrint)
            {
                // 部数オプションで「部数を入力しているレコードのみ」印刷となっている為、ユーザーに通知し判断を仰ぐ
                message = "選択されているレコードに対して印刷部数が設定されていない項目があります。\r\n" +
                          "設定されているレコードのみ印刷を実行してもよろしいですか？";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotSetCopiesRecordExist)
            {
                // 選択されたレコードの中に部数が設定されていない項目が見つかったので、ユーザーに通知をする
                message = "選択されたレコードに対して、印刷部数が設定されていない項目があります。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotExistPrintTarget)
            {
                // 選択されたレコードの印刷部数がすべて設定されていなかったので、ユーザーに通知をする
                message = "選択されたレコードに対して、印刷部数が設定されていません。";
            }
            else if(errorCode == PrintCommonExeption.ErrorCode.Error_NotPrintableRecordFromDB)
            {
                // This message says the copies are not set correctly, while the next one asks
                // whether to apply the setting only to the records that have copies.
                message = "選択されているレコードに対して、印刷部数が正しく設定されていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_SomePrintableRecordFromDB)
            {
                message = "選択されているレコードに対して印刷部数が設定されていない項目があります。\r\n" +
                          "設定されているレコードのみ設定を反映させますか？";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_NotPrintableData)
            {
                // This one says the chosen field holds no value usable as copies, whereas the next
                // says some of its values are unusable.
                message = "部数指定として選択された項目情報に、部数として扱える値が含まれていません。";
            }
            else if (errorCode == PrintCommonExeption.ErrorCode.Error_SameDataNotPrintable)
            {
                message = "部数指定として選択された項目情報に、部数として扱えない値が含まれています。";
            }
            return message;
        }
    }
}
