/*
 * Event id with its string values, passed to eventOccurred and compositeEventOccurred.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class EventValue
  {
    public String eventId;
    public String[] values;
  }
}
