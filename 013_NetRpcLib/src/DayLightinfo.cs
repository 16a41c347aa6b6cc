/*
 * Serializable record of one time zone period (a name, a bias and its transition date fields),
 * passed in pairs to SetServerTime.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class DayLightInfo
  {
    public String name;
    public int bias;
    public int month;
    public int hour;
    public int minute;
    public int dayOfWeek;
    public int day;
  }
}
