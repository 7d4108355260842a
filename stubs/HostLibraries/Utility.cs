// Stand-in for the host program's utility library (string and serialization helpers).
// The real library can't be had here; this holds only the members that FSEINI calls.
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Eu.Dedalus.MilleCommons.Utility
{
    public static class Extensions
    {
        /// <summary>Hexadecimal text, two digits a character, back to text.</summary>
        public static string esa2string(this string esa)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i + 1 < esa.Length; i += 2)
            {
                text.Append((char)Convert.ToInt32(esa.Substring(i, 2), 16));
            }
            return text.ToString();
        }

        /// <summary>The XmlSerializer XML of an object; an exception, which XmlSerializer can't write, as its text.</summary>
        public static string Serialize(this object obj)
        {
            if (obj is Exception)
            {
                return obj.ToString();
            }
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(this string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
