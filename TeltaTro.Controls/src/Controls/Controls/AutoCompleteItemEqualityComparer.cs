/*
 * Treats two autocomplete items as equal when their display names match, so sets or Distinct calls
 * built with it keep one item per display name.
 */
using System.Collections.Generic;

namespace TeltaTro.Controls.Controls
{
    internal class AutoCompleteItemEqualityComparer : IEqualityComparer<SyntaxEditorControl.AutoCompleteItem>
    {
        public bool Equals(SyntaxEditorControl.AutoCompleteItem item1, SyntaxEditorControl.AutoCompleteItem item2)
        {
            if (item1 == null && item2 == null)
            {
                return true;
            }

            if (item1 == null || item2 == null)
            {
                return false;
            }

            // String equality here is ordinal and case-sensitive, so "Sum" and "SUM" are different
            // items, while two null names count as equal.
            if (item1.DisplayName == item2.DisplayName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hashes the display name, which is what Equals compares; when the name is null, the
        /// item's own hash code is used instead.
        /// </summary>
        public int GetHashCode(SyntaxEditorControl.AutoCompleteItem item)
        {
            if (item.DisplayName == null)
            {
                return item.GetHashCode();
            }

            return item.DisplayName.GetHashCode();
        }
    }
}
