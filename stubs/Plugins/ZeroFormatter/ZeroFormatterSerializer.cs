// Stand-in for ZeroFormatter's ZeroFormatterSerializer: writes strings and dictionaries of them to
// bytes in ZeroFormatter's layout (little-endian int32 lengths, -1 for null, UTF-8 strings) and
// reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZeroFormatter
{
    public static class ZeroFormatterSerializer
    {
        public static byte[] Serialize<T>(T obj)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                Write(writer, typeof(T), obj);
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static T Deserialize<T>(byte[] bytes)
        {
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                return (T)Read(reader, typeof(T));
            }
        }

        private static Type[] DictionaryArguments(Type type)
        {
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                if (definition == typeof(IDictionary<,>) || definition == typeof(Dictionary<,>))
                {
                    return type.GetGenericArguments();
                }
            }
            return null;
        }

        private static void Write(BinaryWriter writer, Type type, object value)
        {
            if (type == typeof(string))
            {
                if (value == null)
                {
                    writer.Write(-1);
                    return;
                }
                var bytes = Encoding.UTF8.GetBytes((string)value);
                writer.Write(bytes.Length);
                writer.Write(bytes);
                return;
            }
            var arguments = DictionaryArguments(type);
            if (arguments == null)
            {
                // Any other type throws here, while ZeroFormatter itself also handles primitives,
                // arrays, lists and classes marked [ZeroFormattable].
                throw new InvalidOperationException("Type is not supported, please register " + type.FullName);
            }
            if (value == null)
            {
                writer.Write(-1);
                return;
            }
            var dictionary = (System.Collections.IDictionary)value;
            writer.Write(dictionary.Count);
            foreach (System.Collections.DictionaryEntry entry in dictionary)
            {
                Write(writer, arguments[0], entry.Key);
                Write(writer, arguments[1], entry.Value);
            }
        }

        private static object Read(BinaryReader reader, Type type)
        {
            var length = reader.ReadInt32();
            if (length == -1)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return Encoding.UTF8.GetString(reader.ReadBytes(length));
            }
            var arguments = DictionaryArguments(type);
            if (arguments == null)
            {
                throw new InvalidOperationException("Type is not supported, please register " + type.FullName);
            }
            var dictionary = (System.Collections.IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(arguments));
            for (var i = 0; i < length; i++)
            {
                var key = Read(reader, arguments[0]);
                dictionary[key] = Read(reader, arguments[1]);
            }
            return dictionary;
        }
    }
}
