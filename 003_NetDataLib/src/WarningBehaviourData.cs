/*
 * Named flags for logging, sending and showing a warning, with conversion of a list to and from an
 * XML array.
 */
using NetCommonLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace NetDataLib
{
  [Serializable]
  public class WarningBehaviourData
  {
    public WarningBehaviourData() { }

    public WarningBehaviourData(string aName, bool aLog, bool aSend, bool aShow)
    {
      Name = aName;
      Log = aLog;
      Send = aSend;
      Show = aShow;
    }

    public static string ToString(List<WarningBehaviourData> list)
    {
      // A null list throws here, and an empty one yields an empty XML array.
      XmlSerializer serializer = new XmlSerializer(typeof(WarningBehaviourData[]));
      using (StringWriter writer = new StringWriter())
      {
        serializer.Serialize(writer, list.ToArray());
        return writer.ToString();
      }
    }

    public static List<WarningBehaviourData> FromString(string str)
    {
      try
      {
        // Null, empty or unparsable input and any deserialization error all yield an empty list
        // instead of an exception; DTDs are prohibited and no resolver is set, so the XML cannot
        // pull in external content.
        if(String.IsNullOrEmpty(str))
          return new List<WarningBehaviourData>();

        XmlSerializer formatter = new XmlSerializer(typeof(WarningBehaviourData[]));

        using (StringReader reader = new StringReader(str))
        using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
          object deserializedObject = formatter.Deserialize(xmlReader);
          WarningBehaviourData[] ret = deserializedObject as WarningBehaviourData[];
          if (ret != null) 
            return new List<WarningBehaviourData>(ret);
        }
      }    
      catch
      { }

      return new List<WarningBehaviourData>();
    }

    public string Name;
    public bool Log;
    public bool Send;
    public bool Show;
  }
}
