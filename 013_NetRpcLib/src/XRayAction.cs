/*
 * Serializable X-ray entry with a file name, introduction times, a shown flag and an index.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class XRayAction
  {
    public String fileName;
    public int introduceTime;
    public long introduceTimeReal;
    public bool showed;
    public int index;
  }
}
