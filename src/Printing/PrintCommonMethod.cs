/*
 * Provides static helpers for print settings. They turn page-range text such as "1-3,5" into a
 * list of zero-based indices, build a compressed range string back from a list of numbers, decide
 * whether any page chosen for printing carries a numbering object, check whether any page holds a
 * non-printable object, and strip a leading "header:" label from text. The helpers share no state,
 * so they can be called in any order. The page checks read Document pages, and the numbering check
 * also reads the global Program.pType and a CustomSettingInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvoDex.Library.Database;
using EvvoDex.Library.Controls;
using EvvoDex.Template;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Printing
{
    public static class PrintCommonMethod
    {
        /// <summary>
        /// Builds the string in one pass, remembering the previous value in beforeValue. A run is
        /// opened by appending "-" and closed by writing its last value when a gap or the end of
        /// the list is reached. For [1,3,5,6,7,9] the string grows "1", "1,3", "1,3,5", "1,3,5-",
        /// is unchanged at 7, and the gap before 9 writes 7, giving "1,3,5-7,9" with no spaces. An
        /// empty list returns an empty string. Runs are only found in ascending input, and values
        /// are written as given, without undoing the minus one applied by SentenceToIndexList.
        /// </summary>
        public static string RemakeSentence(List<Int32> indexies)
        {
            // Consecutive values are joined with "-", others separated by ","
            // <example> 1, 3, 5-7, 9.
            int beforeValue = 0;
            string toReturn = string.Empty;

            for (int i = 0; i < indexies.Count; i++)
            {
                if (i == 0)
                {
                    toReturn = indexies[i].ToString();

                }
                else
                {
                    if (beforeValue + 1 == indexies[i])
                    {
                        // Only the first value of a run appends the dash; later consecutive values
                        // leave the open run untouched until it ends.
                        if (toReturn.Substring(toReturn.Length - 1, 1) != "-")
                        {
                            toReturn += "-";
                        }
                        // A run that reaches the end of the list would otherwise stay open as
                        // "5-", so its final value is written here.
                        if (i == indexies.Count - 1)
                        {
                            if (toReturn != indexies[i].ToString())
                            {
                                toReturn += indexies[i].ToString();
                            }
                        }
                    }
                    else
                    {
                        // A gap after an open run first closes that run with the previous value.
                        if (toReturn.Substring(toReturn.Length - 1, 1) == "-")
                        {
                            toReturn += beforeValue.ToString();
                        }

                        // This skips the value only when the whole string so far equals it, so
                        // [5,5] gives "5".
                        if (toReturn != indexies[i].ToString())
                        {
                            toReturn += ("," + indexies[i].ToString());
                        }
                    }
                }

                beforeValue = indexies[i];
            }
            return toReturn;
        }

        /// <summary>
        /// Check whether a numbering object exists in the pages to print.
        /// </summary>
        /// <param name="doc">Document object</param>
        /// <param name="customSettingInfo">Print settings that select the pages</param>
        /// <returns>exist or not</returns>
        public static bool IsExistNumberingObj(Document doc, 
            CustomSettingInfo customSettingInfo)
        {
            // Collects the zero-based indices of pages that contain a numbering object; if there
            // are none, no print selection can include one.
            List<int> indexList = new List<int>();
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                if (doc.Pages[i].IsExistNumberingObj())
                {
                    indexList.Add(i);
                }
            }

            if (indexList.Count == 0)
            {
                return false;
            }

            // For the label products, FormSelect picks all forms (0), the current form (1) or
            // named forms (2); any other value, or named forms with no name match, falls through
            // to false.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE || 
                Program.pType == PRODUCT_TYPE.LB_PROFESSIONAL)
            {
                if (customSettingInfo.FormSelect == 0)  // すべてのフォーム
                {
                    return true;
                }
                else if (customSettingInfo.FormSelect == 1) // 現在選択フォーム
                {
                    return indexList.Contains(customSettingInfo.CurrentIndex);
                }
                else if (customSettingInfo.FormSelect == 2) //　フォームを選択
                {
                    for (int j = 0; j < customSettingInfo.SelectedForms.Count; j++)
                    {
                        for (int k = 0; k < indexList.Count; k++)
                        {
                            // Pages are matched to the selection by name, so a numbering page
                            // counts if its name appears anywhere in SelectedForms.
                            if (doc.Pages[indexList[k]].Name == customSettingInfo.SelectedForms[j])
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // DUPLEX prints both sides, so any numbering page is enough.
                if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.DUPLEX)
                {
                    return true;
                }
                else
                {
                    // pageIndexScuh starts at 0 and keeps the last page whose name matches the
                    // chosen side's resource name; if no page matches, page 0 is the one checked.
                    int pageIndexScuh = 0;
                    for (int i = 0; i < doc.Pages.Count; i++)
                    {
                        if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.SURFACE &&
                            doc.Pages[i].Name == Properties.Resources.SurfaceFormName)
                        {
                            pageIndexScuh = i;
                        }
                        else if (customSettingInfo.CardFormSelectEnum == CARD_FORM_SELECT.BACK &&
                            doc.Pages[i].Name == Properties.Resources.BackFormName)
                        {
                            pageIndexScuh = i;
                        }
                    }

                    return indexList.Contains(pageIndexScuh);
                }
            }
            
            // Any other product type reports no numbering.
            return false;
        }
        /// <summary>
        /// Convert the text into number list. 
        /// text is input like "1-6, 4, 3, 5, 8, 123".
        /// </summary>
        /// <param name="indexRange">the Input Text</param>
        /// <param name="indexList">the Parsed Result</param>
        /// <returns>successful or not</returns>
        public static bool SentenceToIndexList(string indexRange, List<Int32> indexList)
        {
            char[] sepc = { ',' };
            string[] array;
            int wrappedValue;
            int indexWrappedValueChange;
            int wrappedValueOne;
            int wrappedValueTwo;
            int groupValue;
            int temp;
            int checkIndex;

            try
            {
                // The list is cleared before parsing, so on a false return it may still hold
                // indices added before the part that failed.
                indexList.Clear();

                // Only commas separate parts, and Int32.Parse accepts surrounding spaces, so "1-6,
                // 4" parses. Text such as "a", or an empty side of a dash, throws and the catch
                // turns it into false.
                array = indexRange.Split(sepc);
                wrappedValue = 0;
                foreach (string arrayValue in array)
                {
                    // Blank part is skipped. 
                    if (!(String.IsNullOrEmpty(arrayValue)))
                    {
                        // index detection in wrapped part
                        indexWrappedValueChange = arrayValue.IndexOf("-");
                        // Only Num.
                        if (indexWrappedValueChange == -1)
                        {
                            // Single numbers become zero-based and are added only once, in
                            // first-seen order rather than sorted; "1-3,2,5" gives [0,1,2,4].
                            wrappedValue = Int32.Parse(arrayValue) - 1;
                            if (!indexList.Contains(wrappedValue))
                            {
                                indexList.Add(wrappedValue);
                            }
                        }
                        // Wrapped Num.
                        else
                        {
                            // Beginning
                            wrappedValueOne = Int32.Parse(arrayValue.Substring(0, indexWrappedValueChange)) - 1;
                            // Ending
                            wrappedValueTwo = Int32.Parse(arrayValue.Substring(indexWrappedValueChange + 1, arrayValue.Length - (indexWrappedValueChange + 1))) - 1;
                            // Input Value IS negative value.
                            if (wrappedValueOne < 0 || wrappedValueTwo < 0)
                            {
                                return false;
                            }
                            // Batch Conversion Amount
                            groupValue = wrappedValueTwo - wrappedValueOne;
                            // Beginning / Ending Exchange
                            temp = 0;
                            // Reversed ranges are swapped, so "3-1" adds 0, 1 and 2 just like
                            // "1-3".
                            if (groupValue < 0)
                            {
                                temp = wrappedValueOne;
                                wrappedValueOne = wrappedValueTwo;
                                wrappedValueTwo = temp;
                            }
                            // Wrapped Part Addition
                            for (checkIndex = wrappedValueOne; checkIndex <= wrappedValueTwo; checkIndex++)
                            {
                                if (!indexList.Contains(checkIndex))
                                {
                                    indexList.Add(checkIndex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
       }

        /// <summary>
        /// Slice Header ( : )
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static string RejectColmunHeader(string target)
        {
            // Splitting on the colon only tests whether one exists. With a colon, the text after
            // the first colon is returned trimmed, so "Size: A4" gives "A4" and "a:b:c" gives
            // "b:c"; without one, the whole text is returned trimmed.
            string hearth = ":";
            char[] charHearth = hearth.ToCharArray();

            string rejectedText = string.Empty;

            string[] MassBlock = target.Split(charHearth);
            if (MassBlock.Length >= 2)
            {
                int colmunIndex = target.IndexOf(hearth);
                if (colmunIndex >= 0)
                {
                    //コロン分に＋１しているのは取り除く為
                    int CaretIndex = target.Length - (colmunIndex + 1);
                    rejectedText = target.Substring(colmunIndex + 1, CaretIndex).Trim();
                }
            }
            else
            {
                string value = MassBlock[0].Trim();
                rejectedText = value;
            }

            return rejectedText;
        }

        /// <summary>
        /// Every page of the document is scanned, and the first page reporting a non-printable
        /// object ends the search with true.
        /// </summary>
        internal static bool IsExistNotPrintableObjInGroup(Document doc)
        {
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                if (doc.Pages[i].IsExistNotPrintableObj())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
