/*
 * Replacement values for a MediaAction, passed to updateDelayedMediaAction; each new field mirrors
 * one MediaAction field.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class MediaActionUpdate
  {
    public int index;
    public int newIntroduceTime;
    public long newIntroduceTimeReal;
    public bool newShowed;
    public String newMediaName;
    public int newDelay;
  }
}
