/*
 * Describes a command offered for a task: the contract to run, its label, description, image,
 * parameter, and the task statuses in which it shows.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.AddIns.Common
{
    [TeltaTro.Types.MapBasicExclude]
    public class TaskCommand : MarshalByRefObject, ITaskCommandEx, ITaskCommand
    {
        public TaskCommand()
        {
            // Defaults to showing the command only for failed tasks.
            CommandVisibility = new List<TaskStatus> { TaskStatus.Failed };
        }
        public ICommandContract Command
        {
            get;
            set;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Image { get; set; }

        public object CommandParameter
        {
            get;
            set;
        }

        public IEnumerable<TaskStatus> CommandVisibility
        {
            get;
            set;
        }
    }
}
