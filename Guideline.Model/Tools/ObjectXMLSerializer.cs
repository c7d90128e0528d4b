using System.IO;
using System.Xml.Serialization;

namespace Guideline.Tools.XMLTools
{
    /// <summary>
    /// Reads objects of type T from XML files with the XmlSerializer.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
