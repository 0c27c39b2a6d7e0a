/*
 * Two object-copy helpers. CreateDeepCopy builds a new object by serializing the input to XML in
 * memory and reading it back, so only what XmlSerializer writes survives. DeepApplyObject changes
 * an existing object instead: through reflection it copies value-type and string properties by
 * name from a source object and descends into properties that hold classes. It updates nested
 * destination objects in place and creates no new ones.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TeltaTro.ThreeD.Helper
{
    public static class Helper
    {
        /// <summary>
        /// create a DeepCopy of the object
        /// <br />
        /// T : Type of object
        /// <seealso cref="DeepApplyObject(object, object)"/>
        /// </summary>
        /// <param name="obj">object to copy</param>
        /// <typeparam name="T">The type of object</typeparam>
        public static T CreateDeepCopy<T>(T obj)
        {
            // A null reference comes back unchanged without touching the serializer.
            if (obj == null)
            {
                return obj;
            }

            using (var ms = new MemoryStream())
            {
                // The serializer uses the runtime type rather than T, so a derived instance
                // round-trips with its own members before the cast back to T.
                var xs = new XmlSerializer(obj.GetType());
                xs.Serialize(ms, obj);
                // The stream is rewound after writing so that deserialization reads from the
                // start.
                ms.Seek(0, SeekOrigin.Begin);
                return (T)xs.Deserialize(ms);
            }

        }

        /// <summary>
        /// Apply the source object's property values to the destination object<br />
        /// "Different objects with 2 properties of the same name and type can receive each other's data."<br />
        /// <para />
        /// <remarks><para />
        /// Value types and strings are copied, properties holding class instances are applied recursively.
        /// </remarks>
        /// </summary>
        /// <param name="sourceObject">source</param>
        /// <param name="destObject">destination</param>
        public static void DeepApplyObject(object sourceObject, object destObject)
        {
            try
            {

                // A null on either side is a no-op; in recursion this means a null nested
                // destination object is left null rather than created.
                if (sourceObject == null || destObject == null)
                {
                    return;
                }

                Type destObjectType = destObject.GetType();
                Type sourceObjectType = sourceObject.GetType();

                // Only the destination's public properties drive the copy; the source lookup below
                // also accepts non-public properties.
                PropertyInfo[] destObjectProperties = destObjectType.GetProperties();

                if (destObjectProperties.Length <= 0)
                {
                    return;
                }

                foreach (PropertyInfo itemdestObject in destObjectProperties)
                {
                    // Matched by name ignoring case, so a source property "name" feeds a
                    // destination property "Name".
                    PropertyInfo itemsourceObject =
                        sourceObjectType.GetProperty(itemdestObject.Name,
                            BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public |
                            BindingFlags.NonPublic | BindingFlags.ExactBinding);
                    if (itemsourceObject == null ||
                        !itemsourceObject.CanRead ||
                        !itemdestObject.CanWrite)
                    {
                        continue;
                    }

                    Type sourceObjectPropertyType = itemsourceObject.PropertyType;
                    Type destObjectPropertyType = itemdestObject.PropertyType;
                    // Nullable wrappers are unwrapped on both sides, so an int? property and an
                    // int property count as the same type.
                    if (sourceObjectPropertyType.IsGenericType &&
                        sourceObjectPropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        sourceObjectPropertyType = sourceObjectPropertyType.GetGenericArguments()[0];
                    }

                    if (destObjectPropertyType.IsGenericType &&
                        destObjectPropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        destObjectPropertyType = destObjectPropertyType.GetGenericArguments()[0];
                    }

                    if (destObjectPropertyType == sourceObjectPropertyType)
                    {
                        // String is a class, so it is matched by name here to be copied as a whole
                        // value rather than recursed into.
                        if (sourceObjectPropertyType.IsValueType || sourceObjectPropertyType.IsPrimitive ||
                            sourceObjectPropertyType.Name == "String")
                        {
                            var value = itemsourceObject.GetValue(sourceObject);
                            itemdestObject.SetValue(destObject, value);
                            continue;
                        }
                    }

                    // For class-typed properties the destination's existing instance is updated
                    // recursively; the reference itself is never replaced.
                    if (destObjectPropertyType == sourceObjectPropertyType && sourceObjectPropertyType.IsClass)
                    {
                        var sourceObj = itemsourceObject.GetValue(sourceObject);
                        var destObj = itemdestObject.GetValue(destObject);
                        // Any exception in this call or in a nested call is swallowed, which stops
                        // the copy at that point and leaves the destination partly updated.
                        DeepApplyObject(sourceObj, destObj);
                    }

                }
            }
            catch (Exception)
            {
                // ignored

            }

        }

    }
}
