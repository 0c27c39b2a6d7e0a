/*
 * Orders keyword strings by invariant-culture, case-insensitive comparison, so "Where" equals
 * "WHERE".
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl;

internal class KeywordTupleComparer : IComparer<string>
{
    public int Compare(string x, string y)
    {
        return string.Compare(x, y, StringComparison.InvariantCultureIgnoreCase);
    }
}
