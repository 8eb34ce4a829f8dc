using System;
using System.IO;
using System.Xml.Serialization;

namespace Bravilia.Utilities
{
    public static class XmlHelper
    {
        /// <summary>
        /// Reads an object of the given type from its XmlSerializer form.
        /// </summary>
        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
