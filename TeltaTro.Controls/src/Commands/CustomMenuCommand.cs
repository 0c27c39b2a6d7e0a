/*
 * Abstract base for custom menu commands, passing name, command type and gestures to
 * TeltaTroCommand with empty text.
 */
using GartaTix;
using System;
using System.Windows.Input;
namespace TeltaTro.Commands
{
    [Serializable]
    internal abstract class CustomMenuCommand : TeltaTroCommand
    {
        protected CustomMenuCommand(string name, Type commandType, InputGestureCollection gestureCollection) : base("", name, commandType, gestureCollection) {}
    }
}
