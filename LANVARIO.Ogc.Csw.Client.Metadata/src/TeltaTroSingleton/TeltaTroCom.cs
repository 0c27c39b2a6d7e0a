/*
 * Forwards command strings to the COM application object held by MIProSingleton, calling its Eval
 * or Do method through late-bound reflection. Eval returns the result text, and Do reports whether
 * the call was made. Both return their default, null or false, when no application object or type
 * is available. Any exception from the call is rethrown, so callers such as MDOperations catch it
 * and record the message themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTroSingleton
{
    /// TeltaTro Com API.
    public static class TeltaTroCom
    {
        /// evaluate method.
        public static string Eval(string command)
        {
            string result = null;

            // InvokeMember takes its arguments positionally as an object array; the single element
            // is the command text.
            object[] parameters = new object[] { command };

            try
            {
                // Reading RunningTeltaTroInstance creates the application on first use, so it is
                // read before the type check, which a fresh process would otherwise fail.
                if (MIProSingleton.RunningTeltaTroInstance != null && MIProSingleton.RunTimeTeltaTroTypeObject != null)
                {
                    // The return value is cast with as, so a non-string result from Eval becomes
                    // null instead of throwing.
                    result = MIProSingleton.RunTimeTeltaTroTypeObject.InvokeMember(
                                                                    "Eval",
                                                                    System.Reflection.BindingFlags.DeclaredOnly |
                                                                    System.Reflection.BindingFlags.Instance |
                                                                    System.Reflection.BindingFlags.Public |
                                                                    System.Reflection.BindingFlags.NonPublic |
                                                                    System.Reflection.BindingFlags.InvokeMethod,
                                                                    null,
                                                                    MIProSingleton.RunningTeltaTroInstance,
                                                                    parameters) as string;
                }
            }
            catch (COMException ex)
            {
                result = null;
                throw ex;
            }
            catch (Exception e)
            {
                result = null;
                throw e;
            }
            finally
            {
                parameters = null;
            }

            // Null here means the application or its type was unavailable, or Eval produced no
            // string.
            return result;
        }

        /// do method.
        public static bool Do(string command)
        {
            bool result = false;

            // Same argument packing as Eval; the single element is the command text.
            object[] parameters = new object[] {command};
            try
            {
                if (MIProSingleton.RunningTeltaTroInstance != null && MIProSingleton.RunTimeTeltaTroTypeObject != null)
                {
                    // Do's own return value is discarded; only whether the invocation completed
                    // matters here.
                    MIProSingleton.RunTimeTeltaTroTypeObject.InvokeMember(
                        "Do",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Instance |
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.InvokeMethod, null, 
                        MIProSingleton.RunningTeltaTroInstance,
                        parameters);
                    // Reached only when InvokeMember returns without throwing, so true means the
                    // command was delivered, not what it did.
                    result = true;
                }
            }
            catch (COMException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                parameters = null;
            }

            // False means no application object or type was available. Failures inside the call
            // surface as exceptions instead.
            return result;
        }
    }
}
