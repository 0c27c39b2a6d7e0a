// Stand-in for the host's TeltaTro.Types object model: the task members and the attribute that
// 013's tasks (MDALSaveCopyAsTask, TaskCommand, TaskMessage) use.
using System;

namespace TeltaTro.Types
{
    public abstract partial class TaskBase
    {
        /// <summary>The task can be started again once it has finished.</summary>
        public bool IsReRunnable { get; protected set; }

        /// <summary>Pack URI of the icon the task manager shows for the task.</summary>
        public string Image { get; set; }
    }

    /// <summary>Keeps a type or member out of what MapBasic can reach.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed partial class MapBasicExcludeAttribute : Attribute
    {
    }
}
