/*
 * Inserts numeric values at the top of combo box lists. AddComboListTop sends font-size combo
 * boxes to AddFontSize, which rebuilds the FontSizes array and skips values already present. Any
 * other combo box gets each value inserted at index 0, with no duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template.PropertyControls
{
    public static class PanelsCommon
    {
        internal static void AddComboListTop(List<double> addList, ComboBox addComboBox)
        {
            if (addComboBox is EvvoDex.Library.Controls.FontSizeComboBox)
            {
                AddFontSize(addList, (EvvoDex.Library.Controls.FontSizeComboBox)addComboBox);
            }
            else
            {
                // Each value goes to index 0, so the values end up in reverse order: adding [8,
                // 10] puts 10 first, then 8, then the old items.
                foreach (double addvalue in addList)
                {
                    double num = addvalue;
                    addComboBox.Items.Insert(0, num);
                }
            }
        }

        internal static void AddFontSize(List<double> addfontlist, EvvoDex.Library.Controls.FontSizeComboBox addComboBox)
        {
            foreach (double addFontvalue in addfontlist)
            {
                double addFontSize = addFontvalue;
                try
                {
                    bool isSame = false;
                    foreach (double fontSizeValue in addComboBox.FontSizes)
                    {
                        double fontsize = fontSizeValue;
                        // double.Equals needs an exact match, so 10.5 and 10.500001 count as
                        // different sizes; the scan goes on through every entry even after a
                        // match.
                        if (addFontSize.Equals(fontsize))
                        {
                            isSame = true;
                        }
                    }
                    if (isSame == false)
                    {
                        System.Collections.ArrayList fonts = new System.Collections.ArrayList();
                        fonts.AddRange(addComboBox.FontSizes);
                        fonts.Insert(0, addFontSize);
                        // A new array with the value first is written back; with existing sizes
                        // [8, 10], adding 12 gives [12, 8, 10].
                        addComboBox.FontSizes = (double[])fonts.ToArray(typeof(double));

                    }
                }
                catch
                {
                    // Any exception while reading or assigning FontSizes restores the default
                    // items, and the loop then goes on with the next value.
                    addComboBox.SetDefaultItems();
                }
            }
        }
    }
}
