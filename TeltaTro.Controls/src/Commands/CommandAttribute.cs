using System;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Names the static table that makes the commands of a command-id enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class CommandAttribute : Attribute
    {
        public CommandAttribute(Type commandsType)
        {
            CommandsType = commandsType;
        }

        /// <summary>
        /// The static class holding the commands of the enum.
        /// </summary>
        public Type CommandsType { get; }
    }

    /// <summary>
    /// Says whether a command id is offered in the "more commands" list of the customization screens.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ShowInMoreCommandsAttribute : Attribute
    {
        public ShowInMoreCommandsAttribute(bool show)
        {
            Show = show;
        }

        public bool Show { get; }
    }
}
