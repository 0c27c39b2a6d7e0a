/*
 * Keeps a set of keywords sorted and keyed case-insensitively by word. Each entry is a tuple of
 * the word, a Color, a description and an int token. Adding skips empty words and words already
 * present under any casing, so the first entry wins; Find and Remove match regardless of case. The
 * copy constructor fills a new sorted list with another lookup's entries under the same comparer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    internal class KeywordLookup
    {
        public KeywordLookup(KeywordLookup lookup)
        {
            KeywordItems = new SortedList<string, Tuple<string, Color, string, int>>(lookup.KeywordItems, new KeywordTupleComparer());
        }

        public KeywordLookup()
        {
            KeywordItems = new SortedList<string, Tuple<string, Color, string, int>>(new KeywordTupleComparer());
        }

        public void Add(string word, Color color, string description, int token = 0)
        {
            Add(new Tuple<string, Color, string, int>(word, color, description, token));
        }

        public void Add(Tuple<string, Color, string, int> keywordTuple)
        {
            // An empty or null word is silently ignored rather than stored.
            if (string.IsNullOrEmpty(keywordTuple.Item1))
            {
                return;
            }
            try
            {
                // The check keeps SortedList.Add from throwing on a duplicate key. For example,
                // once "SELECT" is stored, adding "select" is dropped and the original tuple with
                // its colour stays.
                if (!IsKnownKeyword(keywordTuple.Item1, out _))
                {
                    KeywordItems.Add(keywordTuple.Item1, keywordTuple);
                }
            }
            catch
            { }
        }

        public void Remove(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            // Removal is case-insensitive, so Remove("select") deletes an entry stored as
            // "SELECT"; a missing word is a no-op.
            KeywordItems.Remove(word);
        }

        public void Remove(Tuple<string, Color, string, int> tuple)
        {
            if (tuple == null || string.IsNullOrEmpty(tuple.Item1))
            {
                return;
            }
            KeywordItems.Remove(tuple.Item1);
        }

        public void Clear()
        {
            KeywordItems.Clear();
        }

        public Tuple<string, Color, string, int> Find(string word)
        {
            if (string.IsNullOrEmpty(word))
                return null;
            Tuple<string, Color, string, int> keyword = null;
            // The comparer makes this lookup case-insensitive, so Find("where") returns the tuple
            // stored under "WHERE". A miss yields null.
            if (!KeywordItems.TryGetValue(word, out keyword))
                keyword = null;
            return keyword;
        }

        /// <summary>
        /// Exposed directly, so adding through this list bypasses the empty-word and duplicate
        /// checks in Add.
        /// </summary>
        public SortedList<string, Tuple<string, Color, string, int>> KeywordItems { get; }

        public bool IsKnownKeyword(string word, out Tuple<string, Color, string, int> keyword)
        {
            keyword = Find(word);
            return keyword != null;
        }
    }
}
