using System.Collections.Generic;
using System.Windows.Documents;

using System.Windows.Media;

namespace TeltaTro.Controls.Controls.SyntaxEditorControl
{
    /// <summary>
    /// template class for intellisense items
    /// client can provide meta data for intellsense items displayed in the intellisense UI
    /// rather than ListBox.Item.ToString, it will display DisplayName from intellisense items in list box
    /// 
    /// for example, consider following set of functions that may provided by a plugin
    /// Rectangle
    /// Rectangle( object )
    /// Rectangle( object, integer, integer )
    /// 
    /// it would be good to group these functions together and display in list box. 
    /// it's easy to defect that all functions are with same name. 
    /// Each one of those functions would become intellisense items
    /// client can now provide two tamplates (with seperate offsets) via AutoCompleteItem. 
    /// Template will be inserted in document. CursorPosition defines where caret should be placed after insertion
    /// client can provide second template describing parameter. 
    /// ParamatersIntellisenseItem will have two templates, one for prettified method name (with parameter type)
    /// and another template containing parameter name
    /// </summary>
    public class AutoCompleteItem
    {
        /// <summary>
        /// constructor
        /// </summary>
        public AutoCompleteItem()
        {
            // Empty strings rather than null so the list box and template insertion never meet a
            // null.
            DisplayName = "";
            Template = "";
            Description = "";
            CursorPosition = 0;
            Token = 0;
            TokenColor = Colors.Black;
        }

        /// <summary>
        /// Text shown for the item in the suggestion list.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Template to insert when method signatre is selected for brief description
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// Caret position to place caret after insertion to document
        /// value is considered as offset from text start
        /// by convention - placeholder markup can be used in method signatures, such as <TAB> etc..
        /// </summary>
        public int CursorPosition { get; set; }

        /// <summary>
        /// Method signature description is shown in parameter popup
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Token and TokenColor default to zero and black until a provider sets them.
        /// </summary>
        public int Token { get; set; }
        public Color TokenColor { get; set; }
    }

    /// <summary>
    /// class representing parameter box item
    /// </summary>
    public class ParameterListItem
    {
        /// <summary>
        /// list of parameters marked up as method's parameters
        /// </summary>
        public List<string> Parameters { get; } = new List<string>();

        public string MethodName { get; set; }
        public string ReturnType { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// which parameter is being typed by user
        /// </summary>
        public int CurrentParameterIndex { get; set; }

        /// <summary>
        /// formatted current parameter argument to be highlighted
        /// </summary>
        public string FormattedCurrentParameterString
        {
            get
            {
                var result = "";
                // An index outside the parameter list, such as the -1 used to clear all items,
                // yields an empty highlighted part.
                if (CurrentParameterIndex >= 0 && CurrentParameterIndex < Parameters.Count)
                    result = Parameters[CurrentParameterIndex];
                return result;
            }
        }

        public char ParamatersClosingChar { get; set; }
        public char ParamatersOpeningChar { get; set; }

        /// <summary>
        /// formatted string containing all previous method parameters
        /// </summary>
        public string FormattedPreParameterString
        {
            get
            {
                // Builds the opening character plus every parameter before the current one, ending
                // with a separator when a current parameter follows. Example: parameters a, b, c
                // with index 2 give "(a, b, ".
                var result = ParamatersOpeningChar.ToString();
                for (var i = 0; i < Parameters.Count; i++)
                {
                    // With an index of -1 or past the end the loop never breaks, so all parameters
                    // land in the pre string.
                    if (i == CurrentParameterIndex)
                    {
                        result += (i == 0) ? "" : ", ";
                        break;
                    }
                    result += ((i == 0) ? "" : ", ") + Parameters[i];
                }
                return result;
            }
        }

        /// <summary>
        /// formatted string containing all parameters
        /// highlighting has been taken care of in XAML template
        /// </summary>
        public string FormattedPostParameterString
        {
            get
            {
                var result = "";
                if (CurrentParameterIndex >= 0 && CurrentParameterIndex < Parameters.Count)
                {
                    // Starts one past the current parameter, so i is never 0 here and every entry
                    // gets a leading ", ". Example: a, b, c with index 0 give ", b, c".
                    for (var i = CurrentParameterIndex + 1; i < Parameters.Count; i++)
                        result += ((i == 0) ? "" : ", ") + Parameters[i];
                }
                // Closing character, return type and description always follow, even when no
                // parameter is current.
                result += (ParamatersClosingChar + ": " + ReturnType);
                result += ("\n" + Description);
                return result;
            }
        }
    }

    // Context for Intellisense
    public class IntellisenseContext
    {
        public IntellisenseContext()
        {
            Tag = null;
            ContextualWord = string.Empty;
            CompletionWord = string.Empty;
            // Newline is the default interaction key and also marks "start of line" in
            // InitializeContext.
            InteractionKeyChar = '\n';
            InteractionMode = IntellisenseInteractionMode.CtrlSpace;
            InsertionStartPointer = null;
            InsertionEndPointer = null;
            InsertionStartOffset = 0;
            InsertionEndOffset = 0;
            // When true, InsertionEndOffset is read as a character count past the start rather
            // than an absolute document offset.
            bTreatOffsetAsLength = false;
        }

        public IntellisenseInteractionMode InteractionMode { get; set; }
        public char InteractionKeyChar { get; set; }
        public string CompletionWord { get; set; }
        public TextPointer InsertionStartPointer { get; set; }
        public TextPointer InsertionEndPointer { get; set; }
        public int InsertionStartOffset { get; set; }
        public int InsertionEndOffset { get; set; }
        /// <summary>
        /// Set only on the fallback path of InitializeContext, where offsets are counted in plain
        /// text characters.
        /// </summary>
        public bool bTreatOffsetAsLength { get; set; }
        public string ContextualWord { get; set; }

        public object Tag { get; set; }

        public List<AutoCompleteItem> AutoCompleteItems { get; } = new List<AutoCompleteItem>();
        public List<ParameterListItem> ParameterListItems { get; } = new List<ParameterListItem>();
    }
}
