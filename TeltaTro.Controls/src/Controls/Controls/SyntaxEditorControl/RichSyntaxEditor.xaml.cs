namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    using TeltaTro.Commands;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;

    internal class RichSyntaxEditor : UserControl, IComponentConnector
    {
        private const int MethodTokenType = 3;

        private KeywordLookup _keywordLookup = new KeywordLookup();

        private readonly IntellisenseEventHandlers _currentHandlers = new IntellisenseEventHandlers(
            DEFAULT_STATE);


        private static readonly DefaultStateEventHandler DEFAULT_STATE = new DefaultStateEventHandler();
        private static readonly EditorFocusWithPopupEventHandler EDITORFOCUSWITHPOPUP = new EditorFocusWithPopupEventHandler();
        private static readonly ParametersPopupEventHandler PARAMETERSPOPUP = new ParametersPopupEventHandler();

        private bool _undoEnabled;

        private static bool _listBoxItemHandlerRegistered;

        private static void OnListBoxItemMouseDown(object sender, RoutedEventArgs e)
        {
            ItemsControl box = ItemsControl.ItemsControlFromItemContainer(sender as DependencyObject);
            DependencyObject node = box;
            while (node != null && !(node is RichSyntaxEditor))
            {
                node = LogicalTreeHelper.GetParent(node);
            }

            if (node is RichSyntaxEditor editor && box == editor.IntellisenseBox)
            {
                editor.IntellisenseBoxOnMouseDown(sender, e);
            }
        }

        public event EventHandler<AutoCompleteItem> IntellisenseItemSelected;

        internal virtual void OnIntellisenseItemSelected(AutoCompleteItem e)
        {
            IntellisenseItemSelected?.Invoke(this, e);
        }

        public event EventHandler<IEnumerable<Tuple<string, Color, string, int>>> WordsHighlighted;

        internal virtual void OnWordsHighlighted(IEnumerable<Tuple<string, Color, string, int>> e)
        {
            WordsHighlighted?.Invoke(this, e);
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        internal virtual void OnTextChanged(TextChangedEventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }

        public UndoManager UndoManager { get; } = new UndoManager();

        public bool HighlightingEnabled { get; set; }

        public Dictionary<char, ICollection<IContextBuilder>> IntellisenseContextBuilders { get; } =
            new Dictionary<char, ICollection<IContextBuilder>>();

        public string WatermarkText
        {
            get => (string)WatermarkLabel.Content;
            set => WatermarkLabel.Content = value;
        }

        public bool ShowNonFocusCaret { get; set; }

        public int? MaxHightlightCharLimit { get; set; }

        public RichSyntaxEditor()
        {
            InitializeComponent();
            ShowNonFocusCaret = true;
            WatermarkText = string.Empty;
            _undoEnabled = true;
            HighlightingEnabled = true;
            SetNonFocusCaretPosition();
            WordSeparationChars = new HashSet<char>
            {
                '\f',
                '\n',
                '\r',
                '\t',
                '\v',
                ((char) 0x0085),
                ' ',
                '(',
                ')',
                ','
            };

            exprRTB.Document.Blocks.Clear();

            DataObject.AddPastingHandler(exprRTB, PastingHandler);
            exprRTB.TextChanged += TextChangedHandler;
            exprRTB.PreviewKeyDown += (sender, args) =>
            {
                if(_undoEnabled)
                {
                    string sText = exprRTB.Text().Trim(new[] { '\r', '\n' });
                    UndoManager.AddUndoUnit(
                        new UndoUnit()
                        {
                            Text = sText,
                            CaretOffsetFromEnd = exprRTB.GetCaretOffsetFromEnd()
                        });

                    if(args.Key == Key.Tab ||
                        args.Key == Key.Space ||
                        args.Key == Key.OemComma ||
                        args.Key == Key.Oem4 ||
                        args.Key == Key.Oem6 ||
                        args.Key == Key.OemPeriod ||
                        args.Key == Key.Delete ||
                        args.Key == Key.Back)
                    {
                        UndoManager.LockUndoUnit();
                    }
                }
                _currentHandlers.PreviewKeyDown(this, args);
            };
            exprRTB.PreviewTextInput += (sender, args) => _currentHandlers.PreviewTextInput(this, args);
            IntellisensePopup.Closed += (sender, args) =>
            {
                _currentHandlers.Clear();
                _currentHandlers.AddHandler(DEFAULT_STATE);
                HideParametersBox();
            };

            ParametersPopup.Closed += (sender, args) =>
            {
                _currentHandlers.RemoveHandler(PARAMETERSPOPUP);
                _currentHandlers.AddHandler(DEFAULT_STATE);
            };

            if (!_listBoxItemHandlerRegistered)
            {
                _listBoxItemHandlerRegistered = true;
                EventManager.RegisterClassHandler(typeof(ListBoxItem), UIElement.MouseLeftButtonDownEvent,
                    new RoutedEventHandler(OnListBoxItemMouseDown));
            }

            TextBox.CommandBindings.Add(new CommandBinding(TeltaTro.Commands.ApplicationCommands.RunCurrentMapBasic,
                CommandBinding_OnExecuted, CommandBinding_OnCanExecute));

            TextBox.CommandBindings.Add(new CommandBinding(TeltaTro.Commands.ApplicationCommands.ClearEditContents,
                CommandBinding_OnExecuted, CommandBinding_OnCanExecute));

            TextBox.CommandBindings.Add(new CommandBinding(TeltaTro.Commands.ApplicationCommands.SaveEditContents,
                CommandBinding_OnExecuted, CommandBinding_OnCanExecute));

            TextBox.CommandBindings.Add(new CommandBinding(System.Windows.Input.ApplicationCommands.Undo,
                (s, e) => Undo(), (s, e) => e.CanExecute = CanUndo()));

            TextBox.CommandBindings.Add(new CommandBinding(System.Windows.Input.ApplicationCommands.Redo,
                (s, e) => Redo(), (s, e) => e.CanExecute = CanRedo()));
        }

        public void SetCustomMenuItemVisibility(CustomMenuItem customMenuItem, Visibility visibility)
        {
            switch (customMenuItem)
            {
                case CustomMenuItem.ClearContent:
                    ClearContentMenuItem.Visibility = visibility;
                    break;
                case CustomMenuItem.RunCommand:
                    RunCommandMenuItem.Visibility = visibility;
                    break;
                case CustomMenuItem.SaveContent:
                    SaveContentMenuItem.Visibility = visibility;
                    break;
            }
        }

        private void ExprRTB_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == System.Windows.Input.ApplicationCommands.Cut)
            {
                UndoManager.LockUndoUnit();
            }
        }

        private void ExprRTB_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateNonFocusCaretPosition();
        }

        private void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var command = e.Command as TeltaTro.Commands.MapBasicCommand;
            if (command != null)
            {
                if (command == TeltaTro.Commands.ApplicationCommands.ClearEditContents)
                {
                    UndoManager.LockUndoUnit();
                }
                command.Execute(sender, e);
            }
        }

        private void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var command = e.Command as TeltaTro.Commands.MapBasicCommand;
            if (command != null)
            {
                e.CanExecute = command.CanExecute(sender, e);
            }
        }

        private void IntellisenseBoxOnMouseDown(object sender, RoutedEventArgs routedEventArgs)
        {
            ListBoxItem item = sender as ListBoxItem;
            if (item != null && item.Tag is string tag &&
                tag.Equals("IntellisenseLBItem", StringComparison.InvariantCultureIgnoreCase))
            {
                AutoCompleteItem selectedItem = item.Content as AutoCompleteItem;
                if (selectedItem != null)
                {
                    item.IsSelected = true;
                    if (IntellisensePopup.Tag is IntellisenseContext ctx)
                    {
                        exprRTB.ReplaceText(selectedItem.Template,
                            ctx.InsertionStartOffset,
                            ctx.InsertionEndOffset,
                            ctx.bTreatOffsetAsLength,
                            selectedItem.CursorPosition,
                            true);
                        OnIntellisenseItemSelected(selectedItem);
                    }
                }
            }

            HideIntellisense();
        }

        public RichTextBox TextBox => exprRTB;

        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                Clipboard.SetText(Clipboard.GetText());
                if (Clipboard.ContainsText())
                {
                    UndoManager.LockUndoUnit();
                    exprRTB.Selection.Text = Clipboard.GetText();
                }
                e.Handled = true;
            }
            catch
            {
                e.Handled = false;
            }
        }

        private void IntellisensePopup_IsKeyboardFocusWithinChanged(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (!IntellisensePopup.IsKeyboardFocusWithin)
            {
                HideIntellisense();
            }
        }

        public void ResetAllFormatting()
        {
            try
            {
                if (exprRTB.Document == null)
                {
                    exprRTB.Document = new FlowDocument();
                }

                TextBox.BeginChange();

                TextBox.Document.FontFamily = TextBox.FontFamily;
                TextBox.Document.FontSize = TextBox.FontSize;
                TextBox.Document.FontStyle = TextBox.FontStyle;
                TextBox.Document.FontWeight = TextBox.FontWeight;


                if (!HighlightingEnabled)
                {

                    string text = TextBox.Text();
                    TextBox.Document.Blocks.Clear();

                    TextBox.Document.Foreground = TextBox.Foreground;

                    TextBox.AppendText(text);
                }
            }
            finally
            {
                TextBox.EndChange();
            }
        }

        public HashSet<char> WordSeparationChars { get; set; }

        readonly IReadOnlyDictionary<char, char> _completionChar = new Dictionary<char, char>
        {
            {'"', '"'},
            {'(', ')'},
            {'\'', '\''}
        };

        private void TextChangedHandler(object sender, TextChangedEventArgs e)
        {
            try
            {
                exprRTB.TextChanged -= TextChangedHandler;

                if (exprRTB.Document == null)
                {
                    exprRTB.Document = new FlowDocument();
                }

                if (e?.Changes?.Count > 0)
                {

                    try
                    {
                        var lastChange = e.Changes.Last();
                        if (lastChange != null && lastChange.AddedLength > 0)
                        {
                            var docPos = exprRTB.Document.ContentStart.GetPositionAtOffset(lastChange.Offset);

                            string lastChar = new TextRange(
                                docPos.GetPositionAtOffset(-5) ??
                                exprRTB.Document.ContentStart, docPos).Text;

                            bool bCheckCompletion = true;

                            if (lastChar.Length > 0)
                            {
                                if (!lastChar[lastChar.Length - 1].IsWordSeparationChar(WordSeparationChars))
                                {
                                    bCheckCompletion = false;
                                }
                            }

                            if (bCheckCompletion)
                            {
                                string nextFewChars = new TextRange(docPos,
                                    docPos.GetPositionAtOffset(5) ?? exprRTB.Document.ContentEnd).Text;

                                char closingChar = ' ';
                                char first = nextFewChars[0];
                                if (_completionChar.TryGetValue(first, out closingChar))
                                {
                                    bCheckCompletion = true;
                                    string trimmedText = nextFewChars.TrimEnd(new[] { '\r', '\n' });
                                    if (trimmedText.Length > 1)
                                    {
                                        if (trimmedText[1] == closingChar ||
                                            !trimmedText[1].IsWordSeparationChar(WordSeparationChars))
                                        {
                                            bCheckCompletion = false;
                                        }
                                    }

                                    if (bCheckCompletion)
                                    {
                                        exprRTB.CaretPosition.InsertTextInRun($"{closingChar}");
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (HighlightingEnabled)
                    {
                        foreach (TextChange change in e.Changes)
                        {
                            TextPointer end = null;
                            TextPointer start = null;

                            if (change.AddedLength > 0)
                            {
                                start = exprRTB.Document.ContentStart.GetPositionAtOffset(change.Offset);
                                end = exprRTB.Document.ContentStart.GetPositionAtOffset(change.Offset +
                                                                                        (MaxHightlightCharLimit ==
                                                                                         null
                                                                                            ? change.AddedLength
                                                                                            : Math.Min(
                                                                                                change.AddedLength,
                                                                                                MaxHightlightCharLimit
                                                                                                    .Value)));
                            }
                            else
                            {
                                start = exprRTB.Document.ContentStart.GetPositionAtOffset(change.Offset -
                                                                                          change.RemovedLength);
                                end = exprRTB.Document.ContentStart.GetPositionAtOffset(change.Offset);
                            }

                            if (MaxHightlightCharLimit == null ||
                                change.AddedLength < MaxHightlightCharLimit.Value)
                            {
                                if (start != null)
                                {
                                    start = start.GetLineStartPosition(0);
                                }

                                if (end != null)
                                {
                                    end = end.GetLineStartPosition(1);
                                }
                            }

                            Invalidate(start, end, false);
                        }
                    }
                }

                OnTextChanged(e);
            }
            finally
            {
                exprRTB.TextChanged += TextChangedHandler;
            }
        }

        private void Invalidate(TextPointer start, TextPointer end, bool bBlockEvent)
        {
            if (!HighlightingEnabled)
            {
                return;
            }

            try
            {
                if (bBlockEvent)
                {
                    exprRTB.TextChanged -= TextChangedHandler;
                }

                if (exprRTB.Document == null)
                {
                    exprRTB.Document = new FlowDocument();
                }

                TextPointer tpStart = start ?? exprRTB.Document.ContentStart;
                TextPointer tpEnd = end ?? exprRTB.Document.ContentEnd;
                TextRange txtRange = new TextRange(tpStart, tpEnd);
                if (string.IsNullOrWhiteSpace(txtRange.Text))
                {
                    return;
                }

                using (TextBox.DeclareChangeBlock())
                {
                    txtRange.ApplyPropertyValue(TextElement.ForegroundProperty, TextBox.Foreground);
                }

                var tags = new List<Tag>();

                var navigator = tpStart;
                string txt = null;
                while (navigator.CompareTo(tpEnd) < 0)
                {
                    TextPointerContext ctx = navigator.GetPointerContext(LogicalDirection.Forward);
                    if (navigator.Parent is Run)
                    {
                        if (ctx == TextPointerContext.Text ||
                            ctx == TextPointerContext.None)
                        {
                            Run thisRun = (Run)navigator.Parent;
                            string sText = thisRun.Text;
                            if (!string.IsNullOrWhiteSpace(sText))
                            {
                                if (txt != sText)
                                {
                                    txt = sText;
                                    CheckWordsInRun(thisRun, tags);
                                }
                            }
                        }
                    }
                    
                    navigator = navigator.GetNextContextPosition(LogicalDirection.Forward);
                }

                var highlightedWords = new List<Tuple<string, Color, string, int>>();
                using (TextBox.Dispatcher.DisableProcessing())
                {
                    using (TextBox.DeclareChangeBlock())
                    {
                        for (int i = 0; i < tags.Count; i++)
                        {
                            try
                            {
                                var tr = new TextRange(tags[i].StartPosition, tags[i].EndPosition);
                                tr.ApplyPropertyValue(TextElement.ForegroundProperty, tags[i].Foreground);
                                if (tags[i].Keyword != null)
                                {
                                    highlightedWords.Add(tags[i].Keyword);
                                }
                            }
                            catch (Exception)
                            {
                                //Do nothing
                            }

                        }
                    }
                }
                OnWordsHighlighted(highlightedWords);
            }
            finally
            {
                if (bBlockEvent)
                {
                    exprRTB.TextChanged += TextChangedHandler;
                }
            }
        }

        public void InvalidateSyntax(TextPointer start = null, TextPointer end = null)
        {
            Invalidate(start, end, true);
        }

        private void CheckWordsInRun(Run theRun, List<Tag> tags)
        {
            int wordBegin = 0;
            int wordEnd = 0;
            string runText = theRun.Text;
            bool bInQuote = false;

            var color = TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase.GetSyntaxColor(TeltaTro.Controls.ViewModels.IntellisenseItemGroup.Literals);

            for (int i = 0; i < runText.Length; i++)
            {
                if (runText[i] == '\"')
                {
                    bInQuote = !bInQuote;
                    if (bInQuote)
                    {
                        wordBegin = i;
                    }
                    else
                    {
                        wordEnd = i;
                        var w = runText.Substring(wordBegin, wordEnd - wordBegin + 1);
                        var tag = new Tag
                        {
                            StartPosition = theRun.ContentStart.GetPositionAtOffset(wordBegin, LogicalDirection.Forward),
                            EndPosition = theRun.ContentStart.GetPositionAtOffset(wordEnd + 1, LogicalDirection.Backward),
                            Word = w,
                            Foreground = new SolidColorBrush(color)
                        };

                        tags.Add(tag);
                    }
                }

                if (!bInQuote && runText[i].IsWordSeparationChar(WordSeparationChars))
                {
                    if (i > 0 && !runText[i - 1].IsWordSeparationChar(WordSeparationChars))
                    {
                        wordEnd = i - 1;

                        string theWord = runText.Substring(wordBegin, wordEnd - wordBegin + 1);
                        if (runText[i] == '(')
                        {
                            theWord += "(";
                        }
                        Tuple<string, Color, string, int> theKeyword = null;
                        if (_keywordLookup.IsKnownKeyword(theWord, out theKeyword) && theKeyword != null)
                        {
                            var tag = new Tag
                            {
                                StartPosition = theRun.ContentStart.GetPositionAtOffset(wordBegin, LogicalDirection.Forward),
                                EndPosition = theRun.ContentStart.GetPositionAtOffset(wordEnd + 1, LogicalDirection.Backward),
                                Word = theKeyword.Item4 == MethodTokenType ? theWord.TrimEnd('(') : theWord,
                                Foreground = new SolidColorBrush(theKeyword.Item2),
                                Keyword = theKeyword
                            };

                            tags.Add(tag);
                        }

                    }
                    wordBegin = i + 1;
                }
            }
            string theText = runText.Substring(wordBegin, runText.Length - wordBegin);
            if (bInQuote)
            {
                var tag = new Tag
                {
                    StartPosition = theRun.ContentStart.GetPositionAtOffset(wordBegin, LogicalDirection.Forward),
                    EndPosition = theRun.ContentStart.GetPositionAtOffset(runText.Length, LogicalDirection.Backward),
                    Word = theText,
                    Foreground = new SolidColorBrush(color)
                };

                tags.Add(tag);
            }
            else
            {
                Tuple<string, Color, string, int> theKeyword = null;

                if (_keywordLookup.IsKnownKeyword(theText, out theKeyword) && theKeyword != null)
                {
                    var tag = new Tag
                    {
                        StartPosition = theRun.ContentStart.GetPositionAtOffset(wordBegin, LogicalDirection.Forward),
                        EndPosition = theRun.ContentStart.GetPositionAtOffset(runText.Length, LogicalDirection.Backward),
                        Word = theKeyword.Item4 == MethodTokenType ? theText.TrimEnd('(') : theText,
                        Foreground = new SolidColorBrush(theKeyword.Item2),
                        Keyword = theKeyword
                    };

                    tags.Add(tag);
                }
            }
        }

        public void BuildContext(IntellisenseContext iContext)
        {
            try
            {
                char interactionKeyChar = '\n';
                if (iContext == null)
                {
                    return;
                }

                interactionKeyChar = iContext.InteractionKeyChar;
                ICollection<IContextBuilder> contextBuilders = null;

                IntellisenseContextBuilders.TryGetValue(interactionKeyChar, out contextBuilders);
                if (contextBuilders == null)
                {
                    return;
                }

                foreach (IContextBuilder contextBuilder in contextBuilders)
                {
                    if (contextBuilder.BuildAlways || iContext.InteractionMode != IntellisenseInteractionMode.InteractionKey)
                    {
                        contextBuilder.BuildContext(this, iContext);

                        if (contextBuilder.Handled)
                        {
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
                //Do nothing
            }
        }

        internal void SetKeywordLookup(KeywordLookup lookup)
        {
            if (lookup != null)
            {
                _keywordLookup = lookup;
            }
        }

        public void SetUndoRedoEnabled(bool bEnabled)
        {
            _undoEnabled = bEnabled;

            UndoManager.ClearUndoStack();
        }

        public void AddSyntaxWord(string word, Color color, string description, int token)
        {
            _keywordLookup.Add(new Tuple<string, Color, string, int>(word, color, description, token));
        }

        /// <summary>
        /// The table and column words (types 1 and 2) follow a change of the open tables' list, so that their
        /// colouring takes place as the tables get added or removed, without reinitializing the editor.
        /// </summary>
        public void FollowTables(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A Reset carries no item lists, so only the clear runs and every table and column word is
            // dropped.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                ClearSyntaxWordsByType(1, 2);
            }

            if (e.NewItems != null)
            {
                var color = TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase.GetSyntaxColor(TeltaTro.Controls.ViewModels.IntellisenseItemGroup.AllTables);
                foreach (TeltaTro.Controls.ViewModels.TableDataContext table in e.NewItems)
                {
                    AddSyntaxWord(table.TableAlias, color, table.Description, 1);
                    foreach (var col in table.Columns)
                    {
                        // A column's alias is added only when the column has a table; its plain name is always
                        // added.
                        if (col.Table != null)
                        {
                            AddSyntaxWord(col.Alias, color, col.Column.Type.ToString(), 2);
                        }
                        AddSyntaxWord(col.Column.Name, color, col.Column.Type.ToString(), 2);
                    }
                }
            }

            if (e.OldItems != null)
            {
                var color = TeltaTro.Controls.ViewModels.IntellisenseEditorModelBase.GetSyntaxColor(TeltaTro.Controls.ViewModels.IntellisenseItemGroup.AllTables);
                foreach (TeltaTro.Controls.ViewModels.TableDataContext table in e.OldItems)
                {
                    RemoveSyntaxWord(table.TableAlias);
                    foreach (var col in table.Columns)
                    {
                        if (col.Table != null)
                        {
                            RemoveSyntaxWord(col.Alias);
                        }
                        RemoveSyntaxWord(col.Column.Name);
                    }
                }

                // Re-added after any removal, because removing a table's column named obj by name would
                // also drop this shared word.
                AddSyntaxWord("obj", color, TeltaTro.Types.Data.ColumnType.Object.ToString(), 2);
            }
        }

        public void ClearSyntaxWordsByType(params int[] tokens)
        {
            foreach (var item in _keywordLookup.KeywordItems.ToArray())
            {
                if (tokens.Contains(item.Value.Item4))
                {
                    _keywordLookup.Remove(item.Key);
                }
            }
        }

        public Tuple<string, Color, string, int> FindSyntaxWord(string word)
        {
            return _keywordLookup.Find(word);
        }

        public void RemoveSyntaxWord(string word)
        {
            _keywordLookup.Remove(word);
        }

        public void ClearAllSyntaxWords()
        {
            _keywordLookup.Clear();
        }

        public void ShowIntellisense(IntellisenseContext iContext)
        {
            var tmpIndex = IntellisenseBox.SelectedIndex;

            IntellisenseBox.ItemsSource = null;
            if (iContext == null)
            {
                return;
            }

            if (iContext.AutoCompleteItems.Count > 0)
            {
                CollectionViewSource viewSource = new CollectionViewSource();
                viewSource.Source = iContext.AutoCompleteItems;
                viewSource.Filter += (sender, args) => ViewOnFilter(iContext, sender, args);

                IntellisenseBox.ItemsSource = viewSource.View;
                if (IntellisenseBox.Items.Count <= 0)
                {
                    HideIntellisense();
                }
                else
                {
                    IntellisenseBox.SelectedIndex = tmpIndex;
                    if (IntellisenseBox.SelectedIndex < 0)
                    {
                        IntellisenseBox.SelectedIndex = 0;
                    }

                    IntellisensePopup.Tag = iContext;
                    IntellisensePopup.PlacementRectangle = exprRTB.CaretPosition.GetCharacterRect(LogicalDirection.Forward);
                    IntellisensePopup.IsOpen = true;
                    exprRTB.Focus();

                    _currentHandlers.RemoveHandler(DEFAULT_STATE);
                    _currentHandlers.AddHandler(EDITORFOCUSWITHPOPUP);

                }
            }

            if (iContext.ParameterListItems.Count > 0)
            {
                tmpIndex = ParametersBox.SelectedIndex;
                CollectionViewSource viewSource = new CollectionViewSource();
                viewSource.Source = iContext.ParameterListItems;
                ParametersBox.ItemsSource = viewSource.View;
                if (ParametersBox.Items.Count <= 0)
                {
                    HideParametersBox();
                }
                else
                {
                    ParametersBox.SelectedIndex = tmpIndex;
                    if (ParametersBox.SelectedIndex < 0)
                    {
                        ParametersBox.SelectedIndex = 0;
                    }

                    if (iContext.CompletionWord.Contains(iContext.ParameterListItems[ParametersBox.SelectedIndex].ParamatersClosingChar.ToString()))
                    {
                        HideParametersBox();
                    }
                    else if (!iContext.ContextualWord.Equals(iContext.ParameterListItems[ParametersBox.SelectedIndex].MethodName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        HideParametersBox();
                    }
                    else
                    {
                        int paramsCount = iContext.ParameterListItems[ParametersBox.SelectedIndex].Parameters.Count;
                        if (paramsCount > 0)
                        {
                            var currentWordList = iContext.CompletionWord.Split(',');
                            if (currentWordList.Length > paramsCount)
                            {
                                HideParametersBox();
                                return;
                            }
                            else
                            {
                                foreach (ParameterListItem cur in iContext.ParameterListItems)
                                {
                                    cur.CurrentParameterIndex = -1;
                                }
                                iContext.ParameterListItems[ParametersBox.SelectedIndex].CurrentParameterIndex = currentWordList.Length - 1;
                            }
                        }

                        ParametersPopup.Tag = iContext;
                        ParametersPopup.PlacementRectangle = exprRTB.CaretPosition.GetCharacterRect(LogicalDirection.Forward);
                        ParametersPopup.IsOpen = true;
                        exprRTB.Focus();

                        _currentHandlers.RemoveHandler(DEFAULT_STATE);
                        _currentHandlers.AddHandler(PARAMETERSPOPUP);
                    }
                }
            }

            if (iContext.AutoCompleteItems.Count <= 0 && iContext.ParameterListItems.Count <= 0)
            {
                HideIntellisense();
                HideParametersBox();
            }
        }

        private void ViewOnFilter(IntellisenseContext context, object sender, FilterEventArgs filterEventArgs)
        {
            try
            {
                if (context == null)
                {
                    filterEventArgs.Accepted = true;
                }
                else if (string.IsNullOrEmpty(context.CompletionWord))
                {
                    filterEventArgs.Accepted = true;
                }
                else if (filterEventArgs.Item is AutoCompleteItem value)
                {
                    var text = context.CompletionWord.Split(',');
                    var word = text[text.Length - 1].Trim();

                    filterEventArgs.Accepted = value.DisplayName.IndexOf(word,
                         StringComparison.OrdinalIgnoreCase) >= 0;
                }
                else
                {
                    filterEventArgs.Accepted = false;
                }
            }
            catch
            {
                filterEventArgs.Accepted = true;
            }
        }

        public void HideIntellisense()
        {
            IntellisenseBox.ItemsSource = null;
            IntellisensePopup.IsOpen = false;

        }

        public void HideParametersBox()
        {
            ParametersBox.ItemsSource = null;
            ParametersPopup.IsOpen = false;
        }

        public bool HasOpenIntellisenseBox()
        {
            return IntellisensePopup.IsOpen;
        }

        public void ReplaceWord(string oldWord, string newWord)
        {
            if (string.IsNullOrWhiteSpace(oldWord) || string.IsNullOrWhiteSpace(newWord))
            {
                return;
            }

            string text = new TextRange(exprRTB.Document.ContentStart, exprRTB.Document.ContentEnd).Text;
            int caretOffset = exprRTB.Document.ContentStart.GetOffsetToPosition(exprRTB.CaretPosition);

            string newText = Regex.Replace(text, @"(?<!\w)" + Regex.Escape(oldWord) + @"(?!\w)",
                newWord.Replace("$", "$$"));
            new TextRange(exprRTB.Document.ContentStart, exprRTB.Document.ContentEnd).Text = newText;
            exprRTB.CaretPosition = exprRTB.Document.ContentStart.GetPositionAtOffset(caretOffset) ??
                                    exprRTB.Document.ContentEnd;
        }

        public bool CanUndo()
        {
            return UndoManager.CanUndo();
        }

        public bool CanRedo()
        {
            return UndoManager.CanRedo();
        }

        public void Undo()
        {
            if (!UndoManager.CanUndo())
            {
                return;
            }

            UndoManager.IsEnabled = false;
            UndoUnit uu = UndoManager.Undo();

            exprRTB.Document.Blocks.Clear();
            exprRTB.ReplaceText(uu.Text, 0, 0, false, uu.CaretOffsetFromEnd, false);

            UndoManager.IsEnabled = true;
        }

        public void Redo()
        {
            if (!UndoManager.CanRedo())
            {
                return;
            }

            UndoManager.IsEnabled = false;
            UndoUnit uu = UndoManager.Redo();
            exprRTB.Document.Blocks.Clear();
            exprRTB.ReplaceText(uu.Text, 0, 0, false, uu.CaretOffsetFromEnd, false);

            UndoManager.IsEnabled = true;
        }

        private void ExprRTB_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            SetNonFocusCaretPosition();
        }

        public void UpdateNonFocusCaretPosition()
        {
            if (ShowNonFocusCaret && NonFocusCaret.Visibility == Visibility.Visible)
            {
                var pos = TextBox.CaretPosition.GetCharacterRect(LogicalDirection.Forward);
                if (!pos.IsEmpty)
                {
                    Canvas.SetLeft(NonFocusCaret, pos.Left);
                    Canvas.SetTop(NonFocusCaret, pos.Top);
                }
            }
        }

        private void SetNonFocusCaretPosition()
        {
            if (!ShowNonFocusCaret)
            {
                NonFocusCaret.Visibility = Visibility.Hidden;
                return;
            }

            var pos = TextBox.CaretPosition.GetCharacterRect(LogicalDirection.Forward);
            if (!pos.IsEmpty)
            {
                Canvas.SetLeft(NonFocusCaret, pos.Left);
                Canvas.SetTop(NonFocusCaret, pos.Top);
                NonFocusCaret.Visibility = Visibility.Visible;
            }
            else
            {
                Canvas.SetLeft(NonFocusCaret, 0);
                Canvas.SetTop(NonFocusCaret, 0);
                NonFocusCaret.Visibility = Visibility.Hidden;
            }
            try
            {
                NonFocusCaret.Height = (double)new FontSizeConverter().ConvertFrom($"{TextBox.FontSize}pt");
            }
            catch
            {
                NonFocusCaret.Height = 15;
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/TeltaTro.Controls;component/src/controls/controls/syntaxeditorcontrol/richsyntaxeditor.xaml", UriKind.Relative);


            Application.LoadComponent(this, resourceLocater);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.MainGrid = (Grid)target;
                    break;
                case 2:
                    this.exprRTB = (RichTextBox)target;
                    this.exprRTB.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.ExprRTB_PreviewLostKeyboardFocus);
                    this.exprRTB.AddHandler(CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(this.ExprRTB_PreviewExecuted));
                    this.exprRTB.SizeChanged += new SizeChangedEventHandler(this.ExprRTB_SizeChanged);
                    break;
                case 3:
                    this.RunCommandMenuItem = (MenuItem)target;
                    break;
                case 4:
                    this.ClearContentMenuItem = (MenuItem)target;
                    break;
                case 5:
                    this.SaveContentMenuItem = (MenuItem)target;
                    break;
                case 6:
                    this.UndoMenuItem = (MenuItem)target;
                    break;
                case 7:
                    this.RedoMenuItem = (MenuItem)target;
                    break;
                case 8:
                    this.CutMenuItem = (MenuItem)target;
                    break;
                case 9:
                    this.CopyMenuItem = (MenuItem)target;
                    break;
                case 10:
                    this.PasteMenuItem = (MenuItem)target;
                    break;
                case 11:
                    this.SelectAllMenuItem = (MenuItem)target;
                    break;
                case 12:
                    this.WatermarkLabel = (Label)target;
                    break;
                case 13:
                    this.NonFocusCaretCanvas = (Canvas)target;
                    break;
                case 14:
                    this.NonFocusCaret = (Border)target;
                    break;
                case 15:
                    this.IntellisensePopup = (System.Windows.Controls.Primitives.Popup)target;
                    this.IntellisensePopup.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(this.IntellisensePopup_IsKeyboardFocusWithinChanged);
                    break;
                case 16:
                    this.IntellisenseBorder = (Border)target;
                    break;
                case 17:
                    this.IntellisenseBox = (ListBox)target;
                    break;
                case 18:
                    this.ParametersPopup = (System.Windows.Controls.Primitives.Popup)target;
                    break;
                case 19:
                    this.ParametersBorder = (Border)target;
                    break;
                case 20:
                    this.ParametersBox = (ListBox)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }

        internal System.Windows.Controls.Grid MainGrid;

        internal System.Windows.Controls.RichTextBox exprRTB;

        internal System.Windows.Controls.MenuItem RunCommandMenuItem;

        internal System.Windows.Controls.MenuItem ClearContentMenuItem;

        internal System.Windows.Controls.MenuItem SaveContentMenuItem;

        internal System.Windows.Controls.MenuItem UndoMenuItem;

        internal System.Windows.Controls.MenuItem RedoMenuItem;

        internal System.Windows.Controls.MenuItem CutMenuItem;

        internal System.Windows.Controls.MenuItem CopyMenuItem;

        internal System.Windows.Controls.MenuItem PasteMenuItem;

        internal System.Windows.Controls.MenuItem SelectAllMenuItem;

        internal System.Windows.Controls.Label WatermarkLabel;

        internal System.Windows.Controls.Canvas NonFocusCaretCanvas;

        internal System.Windows.Controls.Border NonFocusCaret;

        internal System.Windows.Controls.Primitives.Popup IntellisensePopup;

        internal System.Windows.Controls.Border IntellisenseBorder;

        internal System.Windows.Controls.ListBox IntellisenseBox;

        internal System.Windows.Controls.Primitives.Popup ParametersPopup;

        internal System.Windows.Controls.Border ParametersBorder;

        internal System.Windows.Controls.ListBox ParametersBox;

        private bool _contentLoaded;
    }
}
