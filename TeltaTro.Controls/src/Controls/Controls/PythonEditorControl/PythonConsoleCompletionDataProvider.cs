/*
 * Turns a console line into completion candidates and symbol descriptions by querying a Python
 * scope. GenerateCompletionData finds where the current expression starts, skipping brackets and
 * quoted text. It splits that expression into a dotted parent and a partial last word, then asks
 * the scope for the parent's symbols. GenerateDescription asks the scope only when no description
 * was supplied. Both set a volatile flag while the scope is queried, so the flag can be polled
 * through AutoCompletionInProgress.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using TeltaTro.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace TeltaTro.Controls.Controls.PythonEditorControl
{
    internal class PythonConsoleCompletionDataProvider : IPythonCompletionDataProvider, IDisposable
    {
        private static readonly Regex MATCH_ALL_WORD = new Regex(@"^\w+$");
        /// <summary>
        /// Matches the run of word characters at the very end of the text, which is the identifier
        /// being typed. The match is empty when the text ends in a dot or any other symbol.
        /// </summary>
        private static readonly Regex MATCH_LAST_WORD = new Regex(@"\w+$");
        /// <summary>
        /// Dots are not in this set, so a dotted chain such as a.b.c stays one keyword and is split
        /// into parent and word later.
        /// </summary>
        private static readonly char[] DELIMITING_CHARS = new char[] { ',', '\t', ' ', ':', ';', '+', '-', '=', '*', '/', '&', '|', '^', '%', '~', '<', '>' };

        private volatile bool AutocompletionInProgress;

        public PythonConsoleCompletionDataProvider(ITeltaTroPythonScope scope)
        {
            Scope = scope;
        }

        public ITeltaTroPythonScope Scope { get; private set; }

        public bool ExcludeCallables { get; set; }

        public bool AutoCompletionInProgress()
        {
            return AutocompletionInProgress;
        }

        /// <summary>
        /// Returns the candidates, the parent expression and the partial word. It returns null when
        /// callables are excluded and the keyword contains a ')'. With no scope it returns an empty
        /// array and two empty strings. Example: for "x = foo.ba" the last delimiter is the space
        /// at 3, so the keyword is "foo.ba", the word is "ba" and the parent is "foo".
        /// </summary>
        public Tuple<ICompletionData[], string, string> GenerateCompletionData(string line)
        {
            List<ICompletionData> items = new List<ICompletionData>();
            string parent = string.Empty;
            string word = string.Empty;

            if (Scope != null)
            {
                int keywordDelimiterLocation = FindLastDelimiter(line);
                string keyword = line.Substring(keywordDelimiterLocation + 1);

                // A ')' ends up here, for example, when FindLastDelimiter skipped over a balanced
                // call such as "f(a, b).x", which then stays whole in the keyword.
                bool isCallable = keyword.Contains(')');

                // we are definately done.
                if (ExcludeCallables && isCallable)
                {
                    return null;
                }

                try
                {
                    AutocompletionInProgress = true;
                    var word_last = GetLastWord(keyword);
                    // Only a trailing dot marks member access. For a bare "ba" the parent stays
                    // empty and GetSymbols is called with an empty string.
                    var parent_last = keyword.Substring(0, keyword.Length - word_last.Length);
                    if (parent_last.EndsWith("."))
                    {
                        parent = parent_last.Substring(0, parent_last.Length - 1);
                        word = word_last;
                    }
                    else
                    {
                        parent = string.Empty;
                        word = word_last;
                    }

                    var availableWords = Scope.GetSymbols(parent);
                    if (availableWords != null)
                    {
                        foreach (var item in availableWords)
                        {
                            items.Add(new PythonCompletionData(item.Text, item.Stub, item.IsInstance) { Description = item.Description });
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // ResetAbort cancels the pending abort so the thread keeps running. Like any
                    // other swallowed failure, the items collected before the error are still
                    // returned, and the flag is cleared in finally.
                    Thread.ResetAbort();
                }
                catch
                {
                }
                finally
                {
                    AutocompletionInProgress = false;
                }
            }

            return Tuple.Create<ICompletionData[], string, string>(items.ToArray(), parent, word);
        }

        /// <summary>
        /// Always ends with exactly one call to updateDescription. The scope is asked only when
        /// desc is blank, item is non-empty and a scope is present. In every other case, and after
        /// a failed or aborted lookup, desc is passed back unchanged.
        /// </summary>
        public void GenerateDescription(string stub, string item, DescriptionUpdateDelegate updateDescription, bool isInstance, string desc)
        {
            string desc_final = desc;
            if (string.IsNullOrWhiteSpace(desc_final) && !string.IsNullOrEmpty(item) && Scope != null)
            {
                try
                {
                    AutocompletionInProgress = true;
                    desc_final = Scope.GetSymbolDescription(new PythonSymbolImpl(item, stub, isInstance));
                    AutocompletionInProgress = false;
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    AutocompletionInProgress = false;
                }
                catch
                {
                    AutocompletionInProgress = false;
                }
            }

            updateDescription(desc_final);
        }

        #region Utility Methodss

        private static string GetLastWord(string text)
        {
            var oLastMatch = MATCH_LAST_WORD.Match(text);
            return oLastMatch.Value;
        }

        /// <summary>
        /// Returns the index of the delimiter or open bracket just before the current expression,
        /// or -1 when the expression starts the line. Scanning begins after the last unbalanced (
        /// or [, then moves forward outside quotes, skipping balanced bracket groups and keeping
        /// the last delimiter seen. Example: in "print(a, obj.na" the '(' at 5 is the start, then
        /// the comma at 7 and the space at 8 follow, so the result is 8 and the keyword is
        /// "obj.na".
        /// </summary>
        private static int FindLastDelimiter(string text)
        {
            // first go for obvious unbalanced braces.

            int last = -1;

            // look for () braces first.
            // last = -1 indicates that everything's balanced.
            // if last = some_value, it means we have some open braces.
            int idx1 = FindLastUnbalancedChar(text, '(', ')');
            int idx2 = FindLastUnbalancedChar(text, '[', ']');

            last = Math.Max(idx1, idx2);
            bool isStringStarted = false;
            bool isStringStartedSingleQuote = false;

            for (int i = last + 1; i < text.Length; i++)
            {
                var ch = text[i];
                if (ch == '\"' && !isStringStartedSingleQuote)
                {
                    isStringStarted = !isStringStarted;
                }
                else if (ch == '\'' && !isStringStarted)
                {
                    isStringStartedSingleQuote = !isStringStartedSingleQuote;
                }
                else if (!isStringStarted && !isStringStartedSingleQuote)
                {
                    if (ch == '(')
                    {
                        // The returned index is relative to the substring after i, so adding it
                        // plus one puts i on the matching closer and the loop's increment steps
                        // past it. Example: for "f(a, b).x" at i=1, the substring "a, b).x" gives
                        // 4 and i becomes 6, so the inner comma is never taken as a delimiter. If
                        // -1 comes back, i is unchanged and scanning continues inside.
                        int tmp_idx = FindLastUnbalancedChar(text.Substring(i + 1), '(', ')');
                        i += tmp_idx + 1;
                    }
                    else if (ch == '[')
                    {
                        int tmp_idx = FindLastUnbalancedChar(text.Substring(i + 1), '[', ']');
                        i += tmp_idx + 1;
                    }
                    else if (DELIMITING_CHARS.Contains(ch))
                    {
                        last = i;
                    }
                }
            }
            return last;
        }

        /// <summary>
        /// Returns the most recent opener left on the stack; failing that, the last closer that had
        /// nothing to match; or -1 when the brackets balance. Brackets inside single- or
        /// double-quoted text are ignored. Example: "a(b(c)" pushes 1 and 3, pops 3 at the ')', and
        /// returns 1.
        /// </summary>
        private static int FindLastUnbalancedChar(string text, char openedChar, char closedChar)
        {
            int last = -1;
            bool isStringStartedDoubleQuote = false;
            bool isStringStartedSingleQuote = false;
            Stack<int> stack = new Stack<int>();
            for (int i = 0; i < text.Length; i++)
            {
                var ch = text[i];
                if (ch == '\"' && !isStringStartedSingleQuote)
                {
                    isStringStartedDoubleQuote = !isStringStartedDoubleQuote;
                }
                else if (ch == '\'' && !isStringStartedDoubleQuote)
                {
                    isStringStartedSingleQuote = !isStringStartedSingleQuote;
                }
                else if (!isStringStartedDoubleQuote && !isStringStartedSingleQuote)
                {
                    if (ch == openedChar)
                    {
                        stack.Push(i);
                    }
                    else if (ch == closedChar)
                    {
                        if (stack.Count == 0)
                        {
                            last = i;
                        }
                        else
                        {
                            stack.Pop();
                        }
                    }
                }
            }
            if (stack.Count > 0)
            {
                last = stack.Pop();
            }

            return last;
        }

        #endregion Utility Methodss

        #region IDisposable pattern

        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // With Scope null, GenerateCompletionData returns empty results and
                // GenerateDescription returns desc unchanged.
                Scope = null;

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion IDisposable pattern
    }
}
