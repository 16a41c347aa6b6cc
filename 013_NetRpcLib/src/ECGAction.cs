/*
 * Serializable bundle of ECG settings sent by setECG31 and SetWaitEcgData and returned by
 * syncECGDataStructs. Rhythm, QRS and extrasystole kinds travel as strings; rates, delays and
 * severity travel as ints.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class EcgAction
  {
      public bool blank;                //0=off 1=on
      public bool muscularArtefacts;    //0=off 1=on
      public bool electricalArtefacts;            //0=off 1=on
        public double emdOrPea;
        public int extrasystRate;
        public String basicRythm;
        public String qrs;
      public String extrasyst;
      public int hrData;
      public int minutesDelay;
      public int secondsDelay;
      public int severity;
      public bool pulseOn;
  }
}
