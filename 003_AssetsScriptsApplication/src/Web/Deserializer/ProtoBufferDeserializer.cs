using System.IO;

namespace Assets.Scripts.Application.Web.Deserializer
{
    /// <summary>
    /// Decodes protocol buffer bodies with the precompiled ProtoSerializer model.
    /// </summary>
    public class ProtoBufferDeserializer : IDeserializer
    {
        private readonly ProtoSerializer serializer = new ProtoSerializer();

        public T Deserialize<T>(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            {
                return (T)serializer.Deserialize(ms, null, typeof(T));
            }
        }
    }
}
