using System.Runtime.CompilerServices;
using System.Threading;

namespace TeltaTro.Tools
{
    /// <summary>
    /// Gives each object one int id for its lifetime, so the same object handed to the native
    /// host twice gets the same handle. The table holds the objects weakly.
    /// </summary>
    public static class ObjectUniqueID
    {
        private class Id
        {
            public int Value;
        }

        private static readonly ConditionalWeakTable<object, Id> _ids = new ConditionalWeakTable<object, Id>();
        private static int _lastId;

        public static int GetObjectID(object obj, out bool alreadyHasID)
        {
            Id id;
            lock (_ids)
            {
                alreadyHasID = _ids.TryGetValue(obj, out id);
                if (!alreadyHasID)
                {
                    id = new Id { Value = Interlocked.Increment(ref _lastId) };
                    _ids.Add(obj, id);
                }
            }
            return id.Value;
        }
    }
}
