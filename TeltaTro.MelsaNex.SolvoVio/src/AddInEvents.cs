/*
 * Two usage events for add-ins, both taking the shared header from Event. AddInEvent records an
 * add-in's named action with an optional map of string details, and AddInInfo records a life-cycle
 * action. Both are set only in their constructors. The DataMember names fix the JSON keys, so
 * renaming a property leaves stored records unchanged, but changing a Name does not.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using TeltaTro.MelsaNex.SolvoVio;

namespace TeltaTro.MelsaNex.Addin
{
    /// <summary>An add-in's action (e.g. "NewSplash", "FileDLG") with its details.</summary>
    [DataContract]
    public class AddInEvent : Event
    {
        /// <summary>
        /// The dictionary reference is stored as passed, so the caller's later changes to it show
        /// up when the event is serialized.
        /// </summary>
        public AddInEvent(string addinName, string eventType, Dictionary<string, string> eventDetails)
        {
            AddinName = addinName;
            EventType = eventType;
            EventDetails = eventDetails;
        }

        [DataMember(Name = "addinName")]
        public string AddinName { get; private set; }

        [DataMember(Name = "eventType")]
        public string EventType { get; private set; }

        /// <summary>
        /// With EmitDefaultValue false, a null dictionary leaves the eventDetails key out entirely
        /// rather than writing null.
        /// </summary>
        [DataMember(Name = "eventDetails", EmitDefaultValue = false)]
        public Dictionary<string, string> EventDetails { get; private set; }
    }

    /// <summary>A life-cycle action of an add-in (Initialize, Register, Terminated).</summary>
    [DataContract]
    public class AddInInfo : Event
    {
        public AddInInfo(string addInName, string addInAction)
        {
            AddInName = addInName;
            AddInAction = addInAction;
        }

        [DataMember(Name = "addInName")]
        public string AddInName { get; private set; }

        [DataMember(Name = "addInAction")]
        public string AddInAction { get; private set; }
    }
}
