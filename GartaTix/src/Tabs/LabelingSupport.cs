using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;

namespace GartaTix.Tabs
{
    /// <summary>Whether label rules are previewed on the map while the pointer rests on them.</summary>
    public class LabelPreviewController
    {
        public static LabelPreviewController Instance { get; } = new LabelPreviewController();

        public bool IsPreviewOn { get; set; } = true;
    }

    /// <summary>The command of a label rule button: applies the rule (its parameter) to the selected layers.</summary>
    public class LabelRulesCommand : RoutedCommand
    {
        public LabelRulesCommand() : base("LabelRules", typeof(LabelRulesCommand))
        {
        }

        /// <summary>The one command the label rule buttons share.</summary>
        public static LabelRulesCommand Instance { get; } = new LabelRulesCommand();

        /// <summary>Applies the rule: the core runs the rule's menu command on the selected layers.</summary>
        public static void Apply(LabelRules rule)
        {
            TeltaTro.Application.TeltaTroApplication.Instance.RunMapBasicCommand("Run Menu Command " + (int)rule);
        }

        /// <summary>The controller of the open layer control; null when none is open.</summary>
        public static ILayerControlController GetController()
        {
            return DialogControllers.LcController ?? DialogControllers.WorkspaceExplorerLcController;
        }

        /// <summary>What choosing the rule does: the previewer takes it as its rule.</summary>
        public static Action LabelRuleAction(LabelRules rule, ILabelRule previewer)
        {
            if (previewer == null)
                return null;
            return () => previewer.SetRule((int)rule);
        }
    }

    /// <summary>An entry of the label expression list: a column, an expression, or the button that opens the expression builder.</summary>
    public class ExpressionItem
    {
        public enum ItemType
        {
            Column,
            Expression,
            Button
        }

        public ExpressionItem(string name, ItemType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public ItemType Type { get; }

        public override string ToString() => Name;
    }

    /// <summary>The label settings of the selected layer that the labeling tab edits.</summary>
    public class LabelProperties
    {
        public string Expression { get; set; }

        public string AbbreviationExpression { get; set; }

        public string Offset { get; set; }

        /// <summary>The label position clause: Center, Above, Below, Left, Right or a pair such as Above Left.</summary>
        public string Position { get; set; }
    }

    /// <summary>The layer properties being edited (the selected layer's labels).</summary>
    public static class LayerPropsController
    {
        public static LayerLabelController LayerController { get; } = new LayerLabelController();
    }

    /// <summary>
    /// Keeps the label settings of the selected layer and hands changes to the core as MapBasic
    /// (Set Map Window … Layer … Label …).
    /// </summary>
    public class LayerLabelController
    {
        private KeyValuePair<int, int>? _layer;

        public LayerLabelController()
        {
            var events = GartaTixApplication.ApplicationInstance?.Events;
            if (events != null)
            {
                events.LayerSelectionChanged += (s, e) =>
                {
                    _layer = e.Items.Count == 1 && e.Items[0].Value >= 0 ? e.Items[0] : (KeyValuePair<int, int>?)null;
                    LabelProps = new LabelProperties();
                };
            }
        }

        public LabelProperties LabelProps { get; private set; } = new LabelProperties();

        /// <summary>Applies the label settings to the selected layer; nothing happens when no single layer is selected.</summary>
        public void ApplyChanges()
        {
            if (_layer == null)
                return;
            var command = string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Layer {1} Label", _layer.Value.Key, _layer.Value.Value);
            if (!string.IsNullOrEmpty(LabelProps.Expression))
                command += " With " + LabelProps.Expression;
            if (!string.IsNullOrEmpty(LabelProps.Position))
                command += " Position " + LabelProps.Position;
            if (!string.IsNullOrEmpty(LabelProps.Offset))
                command += " Offset " + LabelProps.Offset;
            GartaTixApplication.ApplicationInstance?.RunMapBasicCommand(command);
        }

        /// <summary>Places the selected layer's labels at that position.</summary>
        public void SetPosition(string position)
        {
            LabelProps.Position = position;
            ApplyChanges();
        }

        /// <summary>
        /// Starts a new label expression from the current one; the expression builder is not part
        /// of the shell, so the current expression is kept (null: nothing new was chosen).
        /// </summary>
        public ExpressionItem SetNewExpression(string currentExpression)
        {
            return null;
        }

        public void OnExpressionSelection(ExpressionItem item)
        {
            LabelProps.Expression = item?.Name;
            ApplyChanges();
        }

        /// <summary>Takes the abbreviation expression; false when it is not a valid expression (empty).</summary>
        public bool SetNewAbbreviationExpression(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                return false;
            LabelProps.AbbreviationExpression = expression;
            return true;
        }

        public void OnAbbreviationExpressionSelection()
        {
            ApplyChanges();
        }
    }
}
