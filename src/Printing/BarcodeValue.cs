/*
 * Rescales barcode bars in form pages for a new resolution. BarValueChange walks every page, every
 * layout and every part, sending DataFrame parts to BarValueAdjust and GroupBase parts to
 * BarValueAdjustInGroup. BarValueAdjustInGroup recurses through nested groups depth-first.
 * BarValueAdjust routes by frame type: CFT barcodes have their manual black and white width arrays
 * rebuilt and are then resized, and BarAd barcodes are only resized. Each resize brackets its
 * changes between BeginUpdate and EndUpdate. The static PrinterName is applied to CFT barcodes
 * during the pass, so it needs to be set before BarValueChange is called.
 */
using System;

using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Documents;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// バーコードの説明
    /// </summary>
    public static class BarcodeValue
    {
        /// <summary>
        /// プリンター名
        /// </summary>
        public static string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        /// <summary>
        /// Shared by all callers; read in each CFT adjustment.
        /// </summary>
        private static string printerName = String.Empty;

        #region " 変更後解像度に合わせてバーの幅調整処理 "
        /// <summary>
        /// Form帳票内にあるバーの幅調整を行います。
        /// </summary>
        /// <param name="newResulution">変更後解像度</param>
        /// <param name="autoBarAdjustParam">自動バー調整パラメータ</param>
        /// <param name="pages">ページコレクション</param>
        /// <returns>幅調整を行ったら true を返す、調整しなかったときには false を返す</returns>
        internal static bool BarValueChange(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, PageCollection
            pages)
        {
            // Only ever switched to true, through the ref parameters below, and never reset; one
            // adjusted frame is enough for a true result.
            bool ret = false;
            // Walks pages, then layouts, then parts in index order.
            for (int pg = 0; pg < pages.Count; pg++)
            {
                for (int ly = 0; ly < pages[pg].LayoutList.Count; ly++)
                {
                    for (int cnt = 0; cnt < pages[pg].LayoutList[ly].PartsList.Count; cnt++)
                    {
                        PartsBase partsBase = pages[pg].LayoutList[ly].PartsList[cnt];
                        // Parts that are neither data frames nor groups are skipped.
                        if (partsBase is DataFrame)
                        {
                            DataFrame frameParts = partsBase as DataFrame;
                            if (frameParts != null)
                            {
                                #region " フィールドバー調整 "
                                BarValueAdjust(newResulution, ref autoBarAdjustParam, ref ret, frameParts);
                                #endregion
                            }
                        }
                        #region GroupParts
                        else if (partsBase is GroupBase)
                        {
                            // Groups may hold further groups, which the helper handles by
                            // recursion.
                            BarValueAdjustInGroup(pages[pg].LayoutList[ly].PartsList[cnt], newResulution, ref autoBarAdjustParam, ref ret);
                        }
                        #endregion
                    }
                }
            }
            // False when no page held a barcode frame of either handled type.
            return ret;
        }
        #endregion
        #region " グループ内解像度変更 "
        /// <summary>
        /// グループ内バー調整
        /// </summary>
        /// <param name="partsBase">パーツ</param>
        /// <param name="newResulution">変更後解像度</param>
        /// <param name="autoBarAdjustParam">自動バー調整パラメータ</param>
        /// <param name="resChange">調整を行ったかどうか</param>
        private static void BarValueAdjustInGroup(PartsBase partsBase, double newResulution, ref BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, ref bool resChange)
        {
            // A part that is not a GroupBase is ignored.
            GroupBase group = partsBase as GroupBase;
            DataFrame frame;
            if (group != null)
            {
                foreach (PartsBase graParts in group.PartsList)
                {
                    // Nested groups recurse with the same ref parameters, so a barcode found at
                    // any depth still sets the caller's flag.
                    if (graParts is GroupBase)
                    {
                        BarValueAdjustInGroup(graParts, newResulution, ref autoBarAdjustParam, ref resChange);
                    }
                    else if (graParts is DataFrame)
                    {
                        frame = graParts as DataFrame;
                        #region " フィールドバー調整処理 "
                        if (frame != null)
                        {
                            BarValueAdjust(newResulution, ref autoBarAdjustParam, ref resChange, frame);
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion
        #region " バーコードの調整 "
        /// <summary>
        /// バーコードの調整
        /// </summary>
        /// <param name="newResulution">変更後解像度</param>
        /// <param name="autoBarAG">自動バー調整パラメータ</param>
        /// <param name="resChange">調整を行ったかどうか</param>
        /// <param name="frameParts">フレーム</param>
        private static void BarValueAdjust(double newResulution, ref BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAG, ref bool resChange, DataFrame frameParts)
        {
            // Frame types other than the two barcode types leave the frame and the flag unchanged.
            switch (frameParts.FrameType)
            {
                case FrameTypes.FieldBarcodeCft:
                    FieldBarcodeCft cft = frameParts.InternalParts as FieldBarcodeCft;
                    // A CFT frame whose inner part is not a FieldBarcodeCft returns without
                    // setting the flag.
                    if (cft == null)
                    {
                        return;
                    }
                    #region " 手動指定の白黒を再作成 "
                    // The manual widths are rebuilt before the resize so the resize works on the
                    // new arrays.
                    RemakeManualBlackandWhite(cft);
                    #endregion
                    #region " バー幅変更 "
                    AdjustCFTBarValue(newResulution, autoBarAG, cft);
                    #endregion
                    // Set only after the adjustment calls return normally.
                    resChange = true;
                    break;
                case FrameTypes.FieldBarcodeAd:
                    FieldBarcodeAd ad = frameParts.InternalParts as FieldBarcodeAd;
                    // Same rule as the CFT case: a mismatched inner part leaves the flag as it
                    // was.
                    if (ad == null)
                    {
                        return;
                    }
                    #region " バー幅変更 "
                    AdjustBarAdValue(newResulution, autoBarAG, ad);
                    #endregion
                    resChange = true;
                    break;
            }
        }
        #endregion

        #region " 手動指定の白 / 黒の再作成 "
        /// <summary>
        /// 手動指定の白 / 黒を再作成
        /// </summary>
        /// <param name="cft">変更対象のバーコードCFT</param>
        private static void RemakeManualBlackandWhite(FieldBarcodeCft cft)
        {
            // If either array is null or shorter than four, the exception is swallowed. When the
            // black array succeeds and the white one fails, only black has been rebuilt.
            try
            {
                // 黒
                int firstBlack = cft.ManualBarWidthBlack[0];
                // All four values are read before the property is replaced, since the new array
                // starts as zeros.
                int secondBlack = cft.ManualBarWidthBlack[1];
                int thirdBlack = cft.ManualBarWidthBlack[2];
                int fourthBlack = cft.ManualBarWidthBlack[3];

                // Any elements past index 3 in the old array are not carried over.
                cft.ManualBarWidthBlack = new int[4];
                cft.ManualBarWidthBlack[0] = firstBlack;
                cft.ManualBarWidthBlack[1] = secondBlack;
                cft.ManualBarWidthBlack[2] = thirdBlack;
                cft.ManualBarWidthBlack[3] = fourthBlack;

                // 白
                int firstWhite = cft.ManualBarWidthWhite[0];
                int secondWhite = cft.ManualBarWidthWhite[1];
                int thirdWhite = cft.ManualBarWidthWhite[2];
                int fourthWhite = cft.ManualBarWidthWhite[3];

                // Same steps for the white widths: the new four-element array is filled from the
                // saved values through the property.
                cft.ManualBarWidthWhite = new int[4];
                cft.ManualBarWidthWhite[0] = firstWhite;
                cft.ManualBarWidthWhite[1] = secondWhite;
                cft.ManualBarWidthWhite[2] = thirdWhite;
                cft.ManualBarWidthWhite[3] = fourthWhite;
            }
            catch
            {
            }
        }
        #endregion

        #region " バー幅を変更後解像度に合わせる "
        /// <summary>
        /// バー幅を変更後解像度に合わせる
        /// </summary>
        /// <param name="newResulution">変更後解像度</param>
        /// <param name="autoBarAdjustParam">自動バー調整パラメータ</param>
        /// <param name="barcodeCft">バーコードCFT</param>
        private static void AdjustCFTBarValue(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, FieldBarcodeCft barcodeCft)
        {
            // The result of UpdateDrawParam is passed to EndUpdate, so the initial false only
            // applies if that call throws.
            bool raise = false;
            // フレームパーツを更新中にする
            barcodeCft.BeginUpdate();
            // バー解像度変更
            barcodeCft.ChangeResulution(newResulution);
            // プリンタ名を設定
            barcodeCft.PrinterName = PrinterName;
            // 描画パラメータを更新
            raise = barcodeCft.UpdateDrawParam(autoBarAdjustParam);
            // EndUpdate closes the BeginUpdate above; skipping it would leave the part in its
            // updating state.
            barcodeCft.EndUpdate(raise);
        }
        #endregion
        #region " BarAdのバー幅を変更後解像度に合わせる "
        /// <summary>
        /// BarAdのバー幅を変更後解像度に合わせる
        /// </summary>
        /// <param name="newResulution">変更後解像度</param>
        /// <param name="autoBarAdjustParam">自動バー調整パラメータ</param>
        /// <param name="barcodeAd">BarAd</param>
        private static void AdjustBarAdValue(double newResulution, BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam, FieldBarcodeAd barcodeAd)
        {
            // Same sequence as the CFT case but without setting a printer name.
            bool raise = false;
            // フレームパーツを更新中にする
            barcodeAd.BeginUpdate();
            // バー解像度変更
            barcodeAd.ChangeResulution(newResulution);
            // 描画パラメータを更新
            raise = barcodeAd.UpdateDrawParam(autoBarAdjustParam);
            // Ends the update, passing on whether UpdateDrawParam reported a change.
            barcodeAd.EndUpdate(raise);
        }
        #endregion
    }
}
