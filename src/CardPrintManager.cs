/*
 * Adjusts the card print preview before handing off to the base preview. In a design preview, it
 * can replace the material's record indices with the sorted, de-duplicated rows of users returned
 * by GetRepList for the login user, plus the login user's own row. It then shows or hides page
 * navigation according to how many records remain. It also has a helper that prompts before
 * back-side printing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template {
  public class CardPrintManager : PrintManager {
    
    public override PreviewEnd DoPrintPreview(Document document, FrameTable frameTable, 
                                              FramePages framePages, List<bool> printReqList, 
                                              PrintOption printOption, int curPageIndex, MainForm mainform, PrintMaterial material) {
      // The order matters: record indices are set first, because LimitUserUISetting reads their
      // count.
      RepUserSetMaterial(document, material);
      LimitUserUISetting(material);
      return base.DoPrintPreview(document, frameTable, framePages, printReqList, printOption, curPageIndex, mainform, material);
    }
    
    private void RepUserSetMaterial(Document document, PrintMaterial material) {
      List<string> repUserList = document.RCollection.GetRepList(document.Authority.LoginUser);
      // This applies only to design previews in management mode without authority management. An
      // empty rep list leaves the material unchanged.
      if (repUserList.Count != 0 && document.Authority.ManagementMode && !document.Authority.IsAuthorityManagement && material.From == PreviewFrom.DesignPreview) {
        List<int> recordList = new List<int>();
        for (int i = 0; i < repUserList.Count; i++) {
          int temp = document.Authority.GetRowIndex(repUserList[i]);
          // Duplicate rows collapse here. For example, rows 3, 1, 3 plus login row 2 become [1, 2,
          // 3] after sorting.
          if (!recordList.Contains(temp)) {
            recordList.Add(temp);
          }
        }
        if (!recordList.Contains(document.Authority.GetLoginUserIndex())) {
          recordList.Add(document.Authority.GetLoginUserIndex());
        }
        recordList.Sort();

        RepList = recordList;
        if (RepList != null) {
          if (RepList.Count != 0) {
            material.RecordIndex = RepList;
          }
        }
      }
    }

    private void LimitUserUISetting(PrintMaterial material) {
      if (material.From == PreviewFrom.DesignPreview && (material.Mode & AppMode.AuthorityLimit) > 0) {
        // Page arrows and spin are shown only when more than one record is left.
        if (material.RecordIndex.Count > 1) {
          ppEX.ArrowButtonAdd  = true;
          ppEX.PageSpinVisible = true;
          return;
        }
        ppEX.ArrowButtonAdd  = false;
        ppEX.PageSpinVisible = false;
      }
    }

    protected void BackSideMessage() {
      if (!PrintCustomInfo.BackPrintMsg) {
        return;
      }

      bool isBack = false;
      // With a format value of 1, it is the back only when the current form matches the second
      // page's name. With a value of 0, every side counts.
      if (PrintCustomInfo.PrintPerFormat == 1) {
        if (PrintingDocument.Pages[1].Name == ppManager.NowForm.FormName) {
          isBack = true;
        }
      } else if (PrintCustomInfo.PrintPerFormat == 0) {
        isBack = true;
      }

      // Both PrintCustomInfo and customInfo must enable the message.
      if (customInfo.BackPrintMsg) {
        if (isBack) {
          MessageBox.Show("裏面を印刷します。\r\n用紙セット後、[OK]ボタンを押下して印刷処理を再開させてください。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    public override void SetClient(List<int> index) {
      // Stores the caller's list reference itself.
      VariableIndexList = index;
    }

  }
}
