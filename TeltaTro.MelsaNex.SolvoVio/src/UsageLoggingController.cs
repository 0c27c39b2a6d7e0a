using System;

namespace TeltaTro.MelsaNex.SolvoVio
{
    /// <summary>
    /// The host's IUsageLoggingController: the shell fills it in and hands it to
    /// UsageLogger.UsageLoggingController before any event is logged.
    /// </summary>
    public class UsageLoggingController : IUsageLoggingController
    {
        /// <summary>
        /// Set by the host when the licence requires usage reporting; the opt-in screens then
        /// lock the choice on.
        /// </summary>
        public static bool RequireParticipation { get; set; }

        public bool ParticipateInUserExperienceProgram { get; set; }

        public string AppDataPath { get; set; }

        public Version TeltaTroVersion { get; set; }

        public IntPtr ParentHwnd { get; set; }
    }
}
