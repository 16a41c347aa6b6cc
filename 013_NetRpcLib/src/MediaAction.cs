/*
 * Serializable media entry; its MediaType is sent alongside it to addMediaAction and getMedia, and
 * MediaActionUpdate carries a matching index field.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class MediaAction
  {
    public enum MediaType
    {
      RADIOLOGY, OTHER_FILE, LAB
    };

    public String fileName;
    public int introduceTime;
    public long introduceTimeReal;
    public bool showed;
    public int index;
    public String mediaName;
    public int delay;
    public String autoreportId;
  }
}
