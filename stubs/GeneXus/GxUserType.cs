// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GeneXus.Utils
{
   public class GxUserType
   {
      static readonly ConcurrentDictionary<string, XmlSerializer> serializers = new ConcurrentDictionary<string, XmlSerializer>();

      public GxUserType() { }
      public GxUserType(GeneXus.Application.IGxContext context) { }

      XmlSerializer Serializer(string name, string ns)
      {
         Type t = GetType();
         if (string.IsNullOrEmpty(ns)) ns = t.GetCustomAttribute<XmlRootAttribute>()?.Namespace;
         return serializers.GetOrAdd(t.FullName + "|" + name + "|" + ns, k => string.IsNullOrEmpty(name) ? new XmlSerializer(t)
            : new XmlSerializer(t, new XmlRootAttribute(name) { Namespace = ns }));
      }

      public string ToXml(bool includeHeader, bool includeState, string name, string sNameSpace)
      {
         XmlSerializer s = Serializer(name, sNameSpace);
         XmlSerializerNamespaces prefixes = new XmlSerializerNamespaces();
         prefixes.Add("", string.IsNullOrEmpty(sNameSpace) ? GetType().GetCustomAttribute<XmlRootAttribute>()?.Namespace ?? "" : sNameSpace);
         MemoryStream ms = new MemoryStream();
         using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { OmitXmlDeclaration = !includeHeader, Encoding = new UTF8Encoding(false) }))
            s.Serialize(w, this, prefixes);
         return Encoding.UTF8.GetString(ms.ToArray());
      }

      public bool FromXml(string xml, string name)
      {
         try
         {
            object o;
            using (XmlReader r = XmlReader.Create(new StringReader(xml)))
               o = Serializer(name, "").Deserialize(r);
            foreach (PropertyInfo p in GetType().GetProperties())
               if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                  p.SetValue(this, p.GetValue(o));
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }
   }

   public class GXBaseCollection<T> : List<T>
   {
      public void Add(T item, int index)
      {
         if (index <= 0 || index > Count) Add(item); else Insert(index - 1, item);
      }

      public T Item(int i)
      {
         return this[i - 1];
      }
   }
}
