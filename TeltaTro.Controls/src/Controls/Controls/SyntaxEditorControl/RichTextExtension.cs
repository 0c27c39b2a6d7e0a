/*
 * Extension methods that navigate a WPF RichTextBox's FlowDocument through TextPointers: finding
 * whole-line text, word and whitespace boundaries, and the character next to a position,
 * converting character counts to pointers, and replacing text and moving the caret. Most
 * navigators step one insertion position at a time and read the text between two pointers with
 * TextRange.Text, taking its first character as the character crossed. Paragraph breaks read as
 * "\r\n", so a backward or forward step across one yields '\r'. ReplaceText depends on
 * TextLengthToTextPointer and SetCaretPositionFromEnd. The public mutable sets
 * DefaultWhiteSpaceChars and DefaultWordSeparatorChars are shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    public static class RichTextExtension
    {
        /// <summary>
        /// Whitespace set used by the non-whitespace walkers; a copy of it is the default separator
        /// set wherever a method takes a null wordSeparationChars.
        /// </summary>
        public static HashSet<char> DefaultWhiteSpaceChars = new HashSet<char> { '\f', '\n', '\r', '\t', '\v', '\x0085', ' ' };    
        /// <summary>
        /// Whitespace plus '(', ')' and ','; in this class only WordPointersAtCursor reads it, so
        /// "foo(bar" splits into "foo" and "bar" there.
        /// </summary>
        public static HashSet<char> DefaultWordSeparatorChars = new HashSet<char> { '\f', '\n', '\r', '\t', '\v', '\x0085', ' ', '(', ')', ',' };

        /// <summary>
        /// Adds each character in turn; characters already in the set are ignored by HashSet, so
        /// repeats in enumerable are harmless.
        /// </summary>
        public static void AddRange(this HashSet<char> set, IEnumerable<char> enumerable)
        {
            foreach (var item in enumerable)
                set.Add(item);
        }

        /// <summary>
        /// Returns the whole logical line around the caret. GetLineStartPosition counts rendered
        /// lines, so a wrapped paragraph spans several of them; both loops keep stepping line by
        /// line until the character across the boundary is a line break.
        /// </summary>
        public static string GetCurrentLineText(this RichTextBox textBox)
        {
            // Start of the rendered line holding the caret; null when no line can be located, in
            // which case the document start is used.
            TextPointer currentLineStart = textBox.CaretPosition.GetLineStartPosition(0);
            if (currentLineStart == null)
                currentLineStart = textBox.CaretPosition.DocumentStart;
            else
            {
                int count = 0;
                // If the character just before this line start is not '\r' or '\n', the line is a
                // wrap continuation and the real start lies further back.
                char? adjacentChar = textBox.GetAdjacentChar(LogicalDirection.Backward, currentLineStart);
                while (adjacentChar != null && adjacentChar != '\r' && adjacentChar != '\n')
                {
                    // Step back one more rendered line (-1, -2, ...); running out of lines means
                    // the logical line starts at the document start.
                    currentLineStart = textBox.CaretPosition.GetLineStartPosition(--count);
                    if (currentLineStart == null)
                    {
                        currentLineStart = textBox.CaretPosition.DocumentStart;
                        break;
                    }
                    else
                        adjacentChar = textBox.GetAdjacentChar(LogicalDirection.Backward, currentLineStart);
                }
            }

            // Start of the next rendered line; null means the caret is on the last line, so the
            // text runs to the document end.
            TextPointer currentLineEnd = textBox.CaretPosition.GetLineStartPosition(1);
            if (currentLineEnd == null)
                currentLineEnd = textBox.CaretPosition.DocumentEnd;
            else
            {
                int count = 1;
                // A line break before the next line's start marks the end of the logical line; any
                // other character means the next rendered line is still a wrap of the same
                // paragraph.
                char? adjacentChar = textBox.GetAdjacentChar(LogicalDirection.Backward, currentLineEnd);
                // Once currentLineEnd reaches DocumentEnd, the loop ends.
                while (adjacentChar != null)
                {
                    if (adjacentChar == '\r' || adjacentChar == '\n')
                        break;

                    // Move the candidate end one rendered line further down.
                    currentLineEnd = textBox.CaretPosition.GetLineStartPosition(++count);
                    if (currentLineEnd == null)
                    {
                        currentLineEnd = textBox.CaretPosition.DocumentEnd;
                        break;
                    }

                    adjacentChar = textBox.GetAdjacentChar(LogicalDirection.Backward, currentLineEnd);
                }
            }

            // When the end stops at the start of a following line, the range crosses the break
            // before it, so the returned text ends with that line break.
            return new TextRange(currentLineStart, currentLineEnd).Text;
        }

        /// <summary>
        /// Walks backward from textPointer (the caret when null) while the character behind is
        /// whitespace, so for "ab   |" it returns the position just after 'b'. Paragraph breaks
        /// count as whitespace because they read as "\r\n". Steps that yield no text are passed
        /// over, and the walk stops at ContentStart.
        /// </summary>
        public static TextPointer GetLastNonWhitespacePointer(this RichTextBox textBox, TextPointer textPointer)
        {
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer prevWordPointer = textPointer;
            int comparison = prevWordPointer.CompareTo(textBox.Document.ContentStart);
            while (comparison > 0)
            {
                var newWordPointer = prevWordPointer.GetNextInsertionPosition(LogicalDirection.Backward);
                if (newWordPointer == null)
                    break;

                // The range covers exactly one insertion step, so text[0] is the character
                // crossed.
                var text = new TextRange(newWordPointer, prevWordPointer).Text;
                if (!string.IsNullOrEmpty(text))
                    if (!DefaultWhiteSpaceChars.Contains( text[0]))
                        break;
                prevWordPointer = newWordPointer;
                comparison = prevWordPointer.CompareTo(textBox.Document.ContentStart);
            }

            return prevWordPointer;
        }

        /// <summary>
        /// Forward mirror of GetLastNonWhitespacePointer: skips whitespace after textPointer and
        /// returns the position just before the next non-whitespace character, or ContentEnd.
        /// </summary>
        public static TextPointer GetNextNonWhitespacePointer(this RichTextBox textBox, TextPointer textPointer)
        {
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer nextWordPointer = textPointer;
            int comparison = nextWordPointer.CompareTo(textBox.Document.ContentEnd);
            while (comparison < 0)
            {
                var newWordPointer = nextWordPointer.GetNextInsertionPosition(LogicalDirection.Forward);
                if (newWordPointer == null)
                    break;

                var text = new TextRange(nextWordPointer, newWordPointer).Text;
                if (!string.IsNullOrEmpty(text))
                    if (!DefaultWhiteSpaceChars.Contains(text[0]))
                        break;

                nextWordPointer = newWordPointer;
                comparison = nextWordPointer.CompareTo(textBox.Document.ContentEnd);
            }

            return nextWordPointer;
        }

        /// <summary>
        /// Walks backward until the character behind is in wordSeparationChars (whitespace by
        /// default) and returns the start of the word ending at textPointer; for "foo bar|" that is
        /// the position before 'b'. Unlike the whitespace walkers, a step that yields no text ends
        /// the walk.
        /// </summary>
        public static TextPointer GetLastWordPointer(this RichTextBox textBox, TextPointer textPointer, HashSet<char> wordSeparationChars = null)
        {
            if (wordSeparationChars == null)
                wordSeparationChars = new HashSet<char>(DefaultWhiteSpaceChars);
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer prevWordPointer = textPointer;
            int comparison = prevWordPointer.CompareTo(textBox.Document.ContentStart);
            while (prevWordPointer != null && comparison > 0)
            {
                var newWordPointer = prevWordPointer.GetNextInsertionPosition(LogicalDirection.Backward);
                if (newWordPointer == null)
                    break;

                var text = new TextRange(newWordPointer, prevWordPointer).Text;

                if (string.IsNullOrEmpty(text))
                    break;

                if (wordSeparationChars.Contains(text[0]))
                    break;

                prevWordPointer = newWordPointer;
                comparison = prevWordPointer.CompareTo(textBox.Document.ContentStart);
            }

            return prevWordPointer;
        }

        /// <summary>
        /// Forward counterpart of GetLastWordPointer: returns the position just before the first
        /// separator after textPointer, or where a step yields no text, or ContentEnd.
        /// </summary>
        public static TextPointer GetNextWordPointer(this RichTextBox textBox, TextPointer textPointer, HashSet<char> wordSeparationChars = null)
        {
            if (wordSeparationChars == null)
                wordSeparationChars = new HashSet<char>(DefaultWhiteSpaceChars);
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer nextWordPointer = textPointer;
            int comparison = nextWordPointer.CompareTo(textBox.Document.ContentEnd);
            while (nextWordPointer != null && comparison < 0)
            {
                var newWordPointer = nextWordPointer.GetNextInsertionPosition(LogicalDirection.Forward);
                if (newWordPointer == null)
                    break;

                string text = new TextRange(nextWordPointer, newWordPointer).Text;

                if (string.IsNullOrEmpty(text))
                    break;

                if (wordSeparationChars.Contains(text[0]))
                    break;

                nextWordPointer = newWordPointer;
                comparison = nextWordPointer.CompareTo(textBox.Document.ContentEnd);
            }

            return nextWordPointer;
        }

        /// <summary>
        /// Text from the word start found by GetLastWordPointer up to textPointer; "foo bar|" gives
        /// "bar", and a pointer right after a separator gives an empty string.
        /// </summary>
        public static string GetLastWord(this RichTextBox textBox, TextPointer textPointer, HashSet<char> wordSeparationChars = null)
        {
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer wordPointer = GetLastWordPointer(textBox, textPointer, wordSeparationChars);
            TextRange textRange = new TextRange(wordPointer, textPointer);
            return textRange.Text;
        }

        /// <summary>
        /// Text from textPointer to the word end found by GetNextWordPointer; "|foo bar" gives
        /// "foo".
        /// </summary>
        public static string GetNextWord(this RichTextBox textBox, TextPointer textPointer, HashSet<char> wordSeparationChars = null)
        {
            if (textPointer == null)
                textPointer = textBox.CaretPosition;

            TextPointer wordPointer = GetNextWordPointer(textBox, textPointer, wordSeparationChars);
            TextRange textRange = new TextRange(textPointer, wordPointer);
            return textRange.Text;
        }

        /// <summary>
        /// Returns the first character crossed by one insertion step from textPointer (the caret
        /// when null) in the given direction. Returns null at ContentStart going backward, at
        /// ContentEnd going forward, or when the step yields no text.
        /// </summary>
        public static char? GetAdjacentChar(this RichTextBox textBox, LogicalDirection direction, TextPointer textPointer = null)
        {
            TextPointer ptr = textBox.CaretPosition;
            if (textPointer != null)
                ptr = textPointer;

            var comparison = ptr.CompareTo(direction == LogicalDirection.Backward ? textBox.Document.ContentStart : textBox.Document.ContentEnd);
            if (ptr != null)
            {
                // Step only when the pointer is strictly inside the content in the direction of
                // travel.
                if ((comparison > 0 && direction == LogicalDirection.Backward) || (comparison < 0 && direction == LogicalDirection.Forward))
                {
                    var nextWordPointer = ptr.GetNextInsertionPosition(direction);
                    if (nextWordPointer != null)
                    {
                        var text = new TextRange(nextWordPointer, ptr).Text;

                        if (!string.IsNullOrEmpty(text))
                            return text.ToCharArray()[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Membership test against the given set, defaulting to a copy of the whitespace set.
        /// </summary>
        public static bool IsWordSeparationChar(this char charToCheck, HashSet<char> wordSeparationChars = null)
        {
            if(wordSeparationChars == null)
                wordSeparationChars = new HashSet<char>(DefaultWhiteSpaceChars);

            return wordSeparationChars.Contains(charToCheck);
        }

        /// <summary>
        /// True only for ASCII letters and digits; the * quantifier makes an empty string match
        /// too.
        /// </summary>
        public static bool IsAlphaNumeric(this string strToCheck)
        {
            Regex regex = new Regex("^[a-zA-Z0-9]*$");
            return regex.IsMatch(strToCheck);
        }

        /// <summary>
        /// Also allows whitespace (any character \s matches) and commas; an empty string matches.
        /// </summary>
        public static bool IsAlphaNumericWithSpace(this string strToCheck)
        {
            Regex regex = new Regex(@"^[a-zA-Z0-9\s,]*$");
            return regex.IsMatch(strToCheck);
        } 

        /// <summary>
        /// Treats the document as empty when it is missing, has no blocks, or the first insertion
        /// position after ContentStart equals the last before ContentEnd, which is the case for a
        /// single empty paragraph.
        /// </summary>
        public static bool IsEmpty(this RichTextBox textBox)
        {
            if (textBox.Document == null)
                return true;

            if (textBox.Document != null && textBox.Document.Blocks.Count == 0)
                return true;

            TextPointer beginPtr = textBox.Document.ContentStart.GetNextInsertionPosition(LogicalDirection.Forward);
            TextPointer endPtr = textBox.Document.ContentEnd.GetNextInsertionPosition(LogicalDirection.Backward);

            // No insertion position in either direction also counts as empty.
            if (endPtr == null || beginPtr == null)
                return true;
            return beginPtr.CompareTo(endPtr) == 0;
        }

        /// <summary>
        /// Finds the pointer at which the text counted from ContentStart is textLength characters
        /// long. GetPositionAtOffset counts symbols, including element edges, so the first guess
        /// may miss. The loops correct it by insertion steps: e.g. with textLength 5 and a guess
        /// whose preceding text is 3 characters, the forward loop steps until the length reaches at
        /// least 5. The length is always measured from ContentStart, whatever startPointer is.
        /// </summary>
        public static TextPointer TextLengthToTextPointer(this RichTextBox textBox, TextPointer startPointer, int textLength)
        {
            TextPointer endPointer = textBox.Document.ContentEnd;

            try
            {
                if (startPointer == null)
                    startPointer = textBox.Document.ContentStart;
                // Get offset pointer
                // if forward, then this will not take into account when we start inside of a TextPointerContext.Text run
                endPointer = startPointer.GetPositionAtOffset(textLength, LogicalDirection.Forward);
                // Adjust the offset 
                int totalTextLength = new TextRange(textBox.Document.ContentStart, endPointer).Text.Length;
                // Too far: step back until the text length is no more than textLength.
                if (totalTextLength > textLength)
                {
                    // work back to correct position
                    while (totalTextLength > textLength)
                    {
                        if (endPointer == null)
                            break;
                        TextPointer newTextPointer = endPointer.GetNextInsertionPosition(LogicalDirection.Backward);
                        if (newTextPointer == null)
                            break;
                        endPointer = newTextPointer;
                        totalTextLength = new TextRange(textBox.Document.ContentStart, endPointer).Text.Length;
                    }
                }
                else
                {
                    // work forward to correct position
                    while (totalTextLength < textLength)
                    {
                        // Stops early when no further insertion position exists, leaving the
                        // closest reachable pointer.
                        if (endPointer == null)
                            break;
                        TextPointer newTextPointer = endPointer.GetNextInsertionPosition(LogicalDirection.Forward);
                        if (newTextPointer == null)
                            break;
                        endPointer = newTextPointer;
                        totalTextLength = new TextRange(textBox.Document.ContentStart, endPointer).Text.Length;
                    }
                }
            }
            catch
            {
                // Any exception during the search falls back to ContentEnd.
                endPointer = textBox.Document.ContentEnd;
            }

            return endPointer;
        }

        /// <summary>
        /// Despite the name, moves the caret cursorPosFromEnd characters back from its current
        /// position. With the caret after 10 characters and an argument of 3, the caret lands after
        /// 7 characters. A result of 0 or less, or a failure, puts the caret at ContentEnd.
        /// Arguments of 0 or less leave the caret unchanged.
        /// </summary>
        public static void SetCaretPositionFromEnd(this RichTextBox textBox, int cursorPosFromEnd)
        {
            if (cursorPosFromEnd > 0)
            {
                try
                {
                    // Calculate length from start
                    int length = new TextRange(textBox.Document.ContentStart, textBox.CaretPosition).Text.Length;
                    length -= cursorPosFromEnd;
                    // Position cursor
                    if (length > 0)
                    {
                        TextPointer pointer = textBox.TextLengthToTextPointer(null, length);
                        if (pointer != null)
                            textBox.CaretPosition = pointer;
                        else
                            textBox.CaretPosition = textBox.Document.ContentEnd;
                    }
                    else
                        textBox.CaretPosition = textBox.Document.ContentEnd;
                }
                catch
                {
                    textBox.CaretPosition = textBox.Document.ContentEnd;
                }
            }
        }

        /// <summary>
        /// Scans forward through context positions and returns the start of the first ordinal,
        /// case-insensitive match of word inside a single text run. It returns null once
        /// GetNextContextPosition runs off the end. A match split across two runs is not found.
        /// </summary>
        public static TextPointer FindWordFromPosition(this TextPointer position, string word)
        {
            while (position != null)
            {
                if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    // GetTextInRun returns only the text from position to the end of the current
                    // run, so the index is relative to position.
                    int indexInRun = position.GetTextInRun(LogicalDirection.Forward).IndexOf(word, StringComparison.OrdinalIgnoreCase);
                    if (indexInRun >= 0)
                    {
                        // Within a run, symbol offsets equal character offsets, so this lands on
                        // the match's first character.
                        position = position.GetPositionAtOffset(indexInRun);
                        break;
                    }
                }
                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }
            return position;
        }

        /// <summary>
        /// Replaces the span between startOffset and endOffset with text. With bTreatOffsetAsLength
        /// the offsets are character counts resolved by TextLengthToTextPointer; otherwise they are
        /// raw symbol offsets from ContentStart. If either pointer cannot be resolved, nothing
        /// changes.
        /// </summary>
        public static void ReplaceText(this RichTextBox textBox, string text, int startOffset, int endOffset, bool bTreatOffsetAsLength,
            int cursorPosFromEnd = 0, bool setFocus = true)
        {
            TextPointer StartTextPointer = bTreatOffsetAsLength ? textBox.TextLengthToTextPointer(null, startOffset) :
                                        textBox.Document.ContentStart.GetPositionAtOffset(startOffset, LogicalDirection.Forward);
            if (StartTextPointer == null)
                return;
            TextPointer EndTextPointer = bTreatOffsetAsLength ? textBox.TextLengthToTextPointer(null, endOffset) :
                                        textBox.Document.ContentStart.GetPositionAtOffset(endOffset, LogicalDirection.Forward);
            if (EndTextPointer == null)
                return;
            textBox.Selection.Select(StartTextPointer, EndTextPointer);
            textBox.Selection.Text = string.Empty;
            if (text == null)
                text = "";
            textBox.Selection.Text = text;
            // Collapses the selection to the end of the inserted text so the caret sits there;
            // SetCaretPositionFromEnd then measures back from this caret.
            textBox.Selection.Select(textBox.Selection.End, textBox.Selection.End);
            // Default 0 leaves the caret just after the inserted text.
            textBox.SetCaretPositionFromEnd(cursorPosFromEnd);
            if (setFocus)
                textBox.Focus();
        }

        /// <summary>
        /// Returns a symbol offset (element edges count) from the caret to ContentEnd, not the
        /// character count SetCaretPositionFromEnd takes; -1 when there is no box or document.
        /// </summary>
        public static int GetCaretOffsetFromEnd(this RichTextBox textBox)
        {
            if (textBox == null || textBox.Document == null)
                return -1;

            // The end pointer includes linefeeds that are not written unless some text follows them
            // Subtract 2 to cancel out linefeed sequence if there is one
            return textBox.CaretPosition.GetOffsetToPosition(textBox.Document.ContentEnd) - 2;
        }

        public static string Text(this RichTextBox textBox)
        {
            if (textBox == null || textBox.Document == null)
                return string.Empty;

            // Whole document text, with paragraph breaks as "\r\n".
            return new TextRange(textBox.Document.ContentStart, textBox.Document.ContentEnd).Text;
        }

        /// <summary>
        /// Selects the word found by WordPointersAtCursor; nothing is selected when either pointer
        /// is null.
        /// </summary>
        public static void SelectWordAtCursor(this RichTextBox textRtb)
        {

            TextPointer start, end;
            textRtb.WordPointersAtCursor(out start, out end);

            if (start != null && end != null)
            {
                textRtb.Selection.Select(start, end);
            }
        }

        /// <summary>
        /// Finds word bounds around the caret using only the text run containing it, so a word
        /// split by a formatting change is cut at the run edge. Separators come from
        /// DefaultWordSeparatorChars: in "foo(barbaz)" with the caret after "bar", prevOffset and
        /// nextOffset are both 3, giving "barbaz".
        /// </summary>
        public static void WordPointersAtCursor(this RichTextBox textRtb, out TextPointer start, out TextPointer end)
        {
            start = textRtb.CaretPosition;
            end = textRtb.CaretPosition;

            string prevText = start.GetTextInRun(LogicalDirection.Backward);
            string nextText = start.GetTextInRun(LogicalDirection.Forward);

            int prevOffset = 0;
            int nextOffset = 0;

            // Count characters back from the caret until the first separator.
            for (int i = prevText.Length - 1; i >= 0; i--)
            {
                if (IsWordSeparationChar(prevText[i], DefaultWordSeparatorChars))
                    break;
                prevOffset++;
            }

            for (int i = 0; i < nextText.Length; i++)
            {
                if (IsWordSeparationChar(nextText[i], DefaultWordSeparatorChars))
                    break;
                nextOffset++;
            }

            // Offsets stay inside one run, where symbol offsets match character counts.
            start = start.GetPositionAtOffset(-prevOffset);
            end = end.GetPositionAtOffset(nextOffset);
        }

        private static string StrIndent(int indent)
        {
            // A newline followed by four spaces per level: indent 2 gives "\n" plus 8 spaces; 0 or
            // negative gives just "\n".
            string str = "\n";
            int i = 0;
            while (i++ < indent)
                str += "    ";
            return str;
        }

        /// <summary> Tries to convert char to System.Windows.Input.Key
        /// </summary>
        private static Key AsKey(this char charToCheck)
        {
            // Maps the character to a Key member name: digits become D0–D9, and the arithmetic
            // characters become numeric-keypad names such as Add and Decimal. Any other character
            // keeps its own text, so letters parse case-insensitively ('a' gives Key.A).
            var str = charToCheck.ToString();

            switch (charToCheck)
            {
                case ' ': str = "Space"; break;
                case '.': str = "Decimal"; break;
                case '+': str = "Add"; break;
                case '-': str = "Subtract"; break;
                case '/': str = "Divide"; break;
                case '*': str = "Multiply"; break;
                case '0': str = "D0"; break;
                case '1': str = "D1"; break;
                case '2': str = "D2"; break;
                case '3': str = "D3"; break;
                case '4': str = "D4"; break;
                case '5': str = "D5"; break;
                case '6': str = "D6"; break;
                case '7': str = "D7"; break;
                case '8': str = "D8"; break;
                case '9': str = "D9"; break;
                case '\t': str = "Tab"; break;
                // These characters keep their own text, which names no Key member, so the parse
                // fails.
                case '!':
                case '"':
                case '#':
                case '$':
                case '%':
                case '&':
                case '\'':
                case '(':
                case ')':
                case ',':
                default:
                    break;
            }
            Key charKey = Key.None;
            // A failed parse leaves default(Key), which is Key.None.
            Enum.TryParse(str, true, out charKey);

            return charKey;
        }

        /// <summary>
        /// Turns a key into the text it types for digits (both top-row and numeric-keypad keys),
        /// keypad operators, Space and Tab. Any other key returns its enum name, e.g. Key.A gives
        /// "A".
        /// </summary>
        public static string AsString(this Key keyCode)
        {
            switch (keyCode)
            {
                case Key.Add: return "+";
                case Key.D0: return "0";
                case Key.NumPad0: return "0";
                case Key.D1: return "1";
                case Key.NumPad1: return "1";
                case Key.D2: return "2";
                case Key.NumPad2: return "2";
                case Key.D3: return "3";
                case Key.NumPad3: return "3";
                case Key.D4: return "4";
                case Key.NumPad4: return "4";
                case Key.D5: return "5";
                case Key.NumPad5: return "5";
                case Key.D6: return "6";
                case Key.NumPad6: return "6";
                case Key.D7: return "7";
                case Key.NumPad7: return "7";
                case Key.D8: return "8";
                case Key.NumPad8: return "8";
                case Key.D9: return "9";
                case Key.NumPad9: return "9";
                case Key.Decimal: return ".";
                case Key.Divide: return "/";
                case Key.Multiply: return "*";
                case Key.Space: return " ";
                case Key.Subtract: return "-";
                case Key.Tab: return "\t";
                default: return keyCode.ToString();
            }
        }
    }
}
