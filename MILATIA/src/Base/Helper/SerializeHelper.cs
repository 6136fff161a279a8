/*
 * Copies an object's serializable fields to and from a SerializationInfo by field name, using
 * reflection. Reading back matches stored entries by name, and a field keeps the value it already
 * had if it has no entry, its name is in the ignore list, or its value fails to convert.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;

namespace MILATIA.Base.Helper
{
    public class SerializeHelper
    {
        public static void GenericSerializer(Object owner, SerializationInfo info, StreamingContext context)
        {
            MemberInfo[] miHierachy = FormatterServices.GetSerializableMembers(owner.GetType(), context);

            for (int i = 0; i < miHierachy.Length; i++)
            {
                // Every member from GetSerializableMembers is cast to FieldInfo and stored under
                // its bare field name.
                info.AddValue(miHierachy[i].Name, ((FieldInfo)miHierachy[i]).GetValue(owner));
            }
        }

        public static void GenericDeserializer(Object owner, SerializationInfo info, StreamingContext context)
        {
            GenericDeserializer(owner, info, context, null);
        }



        public static void GenericDeserializer(Object owner, SerializationInfo info, StreamingContext context, List<string> ignoreNames)
        {
            MemberInfo[] miHierachy = FormatterServices.GetSerializableMembers(owner.GetType(), context);

            SerializationInfoEnumerator siEnumerator = info.GetEnumerator();


            for (int i = 0; i < miHierachy.Length; i++)
            {
                bool blnHasValue = false;
                // The enumerator is rewound for each field and scanned from the start, so finding
                // each field costs one pass over the entries.
                siEnumerator.Reset();




                while (siEnumerator.MoveNext())
                {
                    if (siEnumerator.Name == miHierachy[i].Name)
                    {
                        blnHasValue = true;
                        break;
                    }
                }

                if (blnHasValue)
                {
                    
                    if (ignoreNames == null || !ignoreNames.Contains(miHierachy[i].Name))
                    {
                        // Any exception from reading or assigning the value is swallowed, leaving
                        // the field unchanged.
                        try
                        {
                            object value = info.GetValue(miHierachy[i].Name, ((FieldInfo)miHierachy[i]).FieldType);
                            ((FieldInfo)miHierachy[i]).SetValue(owner, value);
                        }
                        catch { }
                    }
                }
            }


        }

    }
}
