/*
 * Carries out reflective calls for a native host: constructing objects, calling methods, and
 * adding or removing event handlers. Each operation turns incoming Arg values into objects through
 * ToValues, invokes through reflection, and reports failures as the Mi exception types. Results
 * that are not simple values are stored in the caller-supplied dictionary under an ObjectUniqueID
 * id. They are returned as handles, which later calls pass back as arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TeltaTro.Tools;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Makes the calls that the native host asks ProAppDomainManager for: creates add-in objects,
    /// calls their methods and hooks their events. Objects handed back to the host are kept in the
    /// handle map shared with the domain manager, and arguments that carry a handle are looked up
    /// there.
    /// </summary>
    public class MethodInvoker
    {
        /// <summary>
        /// Maps handle ids to live objects. Only Register writes to it, and no entry is ever
        /// removed here.
        /// </summary>
        internal readonly Dictionary<int, dynamic> _clrObjectList;

        public MethodInvoker(Dictionary<int, dynamic> clrObjectList)
        {
            _clrObjectList = clrObjectList;
        }

        public void CreateInstance(Type classType, Arg[] args, SimpleArg returnArg)
        {
            object instance;
            try
            {
                // Constructors are matched by the runtime types of the values. A null or empty Arg
                // array selects the parameterless constructor.
                instance = Activator.CreateInstance(classType, ToValues(args));
            }
            catch (MissingMethodException ex)
            {
                throw new MiMethodNotFoundException(classType.FullName + ".ctor", ex);
            }
            catch (TargetInvocationException ex)
            {
                // Exceptions thrown inside the constructor arrive wrapped, so the host is given
                // the inner exception and its message.
                throw new MiUserException(classType.FullName + ".ctor", ex.InnerException.Message, ex.InnerException);
            }

            if (returnArg != null)
            {
                returnArg.Data = Register(instance);
                returnArg.IsObjectHandle = true;
            }
        }

        public void CallMethod(Type classType, string methodName, Arg[] args, SimpleArg returnArg, object target)
        {
            // With no target, static members are bound. IgnoreCase accepts method names in any
            // letter case, and FlattenHierarchy also finds public static methods inherited from
            // base classes.
            var flags = BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy
                        | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            object result;
            try
            {
                result = classType.InvokeMember(methodName, flags, null, target, ToValues(args));
            }
            catch (MissingMethodException ex)
            {
                throw new MiMethodNotFoundException(classType.FullName + "." + methodName, ex);
            }
            catch (TargetInvocationException ex)
            {
                throw new MiUserException(methodName, ex.InnerException.Message, ex.InnerException);
            }

            if (returnArg != null)
            {
                // Strings, primitives, decimal, DateTime and enums go back as plain data. Any
                // other non-null result, for example a List<int>, is registered and returned as
                // its id. A void method gives null, which is returned as plain data.
                bool isHandle = result != null && !(result is string) && !result.GetType().IsPrimitive
                                && !(result is decimal) && !(result is DateTime) && !result.GetType().IsEnum;
                returnArg.Data = isHandle ? Register(result) : result;
                returnArg.IsObjectHandle = isHandle;
            }
        }

        /// <summary>
        /// Adds or removes a handler for an event of the target. The arguments are the event name,
        /// the object that holds the handler (a handle), and the name of the handler method.
        /// </summary>
        public void AddOrRemoveEventHandler(Arg[] args, object target, bool remove)
        {
            if (target == null)
            {
                throw new MiInvalidTargetException("AddOrRemoveEventHandler", "Invalid target object");
            }

            var values = ToValues(args);
            var eventName = (string)values[0];
            var handlerObject = values[1];
            var handlerName = (string)values[2];

            // GetEvent with just a name finds only public events of the target's runtime type.
            var eventInfo = target.GetType().GetEvent(eventName);
            if (eventInfo == null)
            {
                throw new MiMethodNotFoundException(eventName, null);
            }

            Delegate handler;
            try
            {
                // The method is bound by name on handlerObject, ignoring letter case. An
                // ArgumentException means no method of that name fits the event's delegate type.
                handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, handlerObject, handlerName, true);
            }
            catch (ArgumentException ex)
            {
                throw new MiMethodNotFoundException(handlerName, ex);
            }

            if (remove)
            {
                eventInfo.RemoveEventHandler(target, handler);
            }
            else
            {
                eventInfo.AddEventHandler(target, handler);
            }
        }

        private int Register(object instance)
        {
            bool alreadyHasId;
            var id = ObjectUniqueID.GetObjectID(instance, out alreadyHasId);
            // The entry is written whether or not the object already had an id, so registering the
            // same object again rewrites the same slot.
            _clrObjectList[id] = instance;
            return id;
        }

        private object[] ToValues(Arg[] args)
        {
            if (args == null)
            {
                return new object[0];
            }

            var values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                // A null Arg leaves its slot null, and the call receives null in that position.
                if (args[i] == null)
                {
                    continue;
                }

                if (args[i].IsObjectHandle)
                {
                    dynamic value;
                    // Data must unbox to int; a handle stored as another numeric type throws
                    // InvalidCastException instead of reaching this lookup.
                    if (!_clrObjectList.TryGetValue((int)args[i].Data, out value))
                    {
                        throw new MiInvalidTargetException("Argument " + i, "Invalid object handle");
                    }
                    values[i] = value;
                }
                else
                {
                    values[i] = args[i].Data;
                }
            }
            return values;
        }
    }
}
