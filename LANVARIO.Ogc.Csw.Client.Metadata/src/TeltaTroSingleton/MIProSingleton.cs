using System;
using System.Runtime.InteropServices;

namespace TeltaTroSingleton
{
    /// is a static class providing TeltaTro Professional.
    /// Singleton functionality by lazy instantiation.
    /// Singleton functionalities - 1. A private constructors. 2. A static variable that holds a reference to the
    /// single created instance, if any. 3. A public static method that returns the reference to the singleton object.
    public static class MIProSingleton
    {
        /// <summary>
        /// Shared by every caller in the process; one application object serves the whole library.
        /// </summary>
        private static object m_TeltaTroInstance = null;
        private static Type m_RuntimeTeltaTroType = null;

        /// returns the application type of teltatro professional.
        public static Type RunTimeTeltaTroTypeObject => m_RuntimeTeltaTroType;

        /// returns the object of teltatro type object.
        public static object RunningTeltaTroInstance
        {
            // Lazy creation: the first read starts the application, so even a read meant only as a
            // check can launch it.
            get
            {
                if (m_TeltaTroInstance == null)
                    CreateRunningInstance();
                return m_TeltaTroInstance;
            }
        }

        /// creates the runtime instance of the TeltaTro Professional's Application object.
        private static object CreateRunningInstance()
        {
            // Null when the automation ProgID is not registered; the instance then stays null and
            // every read retries the lookup.
            m_RuntimeTeltaTroType = Type.GetTypeFromProgID("TeltaTro.Application");

            if (m_RuntimeTeltaTroType != null)
            {
                m_TeltaTroInstance = Activator.CreateInstance(m_RuntimeTeltaTroType);
            }

            return m_TeltaTroInstance;
        }

        /// close the runtime instance of the TeltaTro Professional's Application object.
        /// returns true if it closed the object successfully.
        public static bool CloseRunningInstance()
        {
            if (m_TeltaTroInstance != null)
            {
                // FinalReleaseComObject drops every runtime-callable wrapper reference, so any
                // other holder of this object is left with a dead proxy.
                if (Marshal.FinalReleaseComObject(m_TeltaTroInstance) == 0)
                {
                    m_TeltaTroInstance = null;
                    m_RuntimeTeltaTroType = null;
                    // Clearing both fields lets the next RunningTeltaTroInstance read create a
                    // fresh application.
                    return true;
                }
            }

            // Also returned when nothing was ever created.
            return false;
        }
    }
}
