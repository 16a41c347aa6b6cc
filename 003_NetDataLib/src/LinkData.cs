/*
 * Serializable descriptions of a named link: its URIs and the services it offers, each with a
 * contents type and formatter types.
 */
using System;
using System.Xml.Serialization;

namespace NetDataLib
{
  [Serializable]public class ServiceData
  {
    public string mName;
    public ContentsType mContentsType;
    public FormatterType[] mFormatterTypeList;
  }

  [Serializable]
  public class LinkData
  {
    public string mName;
    public string[] mUriList;
    public ServiceData[] mServiceDataList;
  }
}
