/*
 * Carries one timestamped task message with its severity, which defaults to Info; the constructor
 * sets all values, and afterwards only subclasses can change them.
 */
using System;
using TeltaTro.Types;

namespace TeltaTro.AddIns.Common
{
    [TeltaTro.Types.MapBasicExclude]
    public class TaskMessage : MarshalByRefObject, ITaskMessage
    {
        public TaskMessage(string message, DateTime timeStamp, MessageSeverity severity = MessageSeverity.Info)
        {
            Severity = severity;
            Message = message;
            TimeStamp = timeStamp;
        }

        public MessageSeverity Severity { get; protected set; }

        public string Message { get; protected set; }

        public DateTime TimeStamp { get; protected set; }
    }
}
