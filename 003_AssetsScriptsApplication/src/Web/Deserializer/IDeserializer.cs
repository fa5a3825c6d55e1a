namespace Assets.Scripts.Application.Web.Deserializer
{
    /// <summary>
    /// Decodes a response body into T.
    /// </summary>
    public interface IDeserializer
    {
        T Deserialize<T>(byte[] data);
    }
}
