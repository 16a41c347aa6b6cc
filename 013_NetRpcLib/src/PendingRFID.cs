/*
 * Serializable RFID tag state returned by getCurrentRFIDTag.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class PendingRFID
  {
    public String rfid;
    public bool skipFlowMeasure;
    public int id;
    public bool useTag;
    public int measuredVolume;
  }
}
