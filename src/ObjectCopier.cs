using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Deep copies through the BinaryFormatter; everything reachable must be [Serializable].
/// </summary>
public static class ObjectCopier
{
    public static T Clone<T>(T source)
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (MemoryStream stream = new MemoryStream())
        {
            bf.Serialize(stream, source);
            stream.Position = 0;
            return (T)bf.Deserialize(stream);
        }
    }
}
