using System;
using System.Collections.Generic;
using TeltaTro.Types;

namespace GartaTix.Controls
{
    /// <summary>Orders scripts for the recent SQL list: the most recently used first.</summary>
    internal class ScriptComparer : IComparer<ITeltaTroScript>
    {
        public int Compare(ITeltaTroScript x, ITeltaTroScript y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return 1;
            if (y == null)
                return -1;
            return DateTime.Compare(y.LastAccessed, x.LastAccessed);
        }
    }
}
