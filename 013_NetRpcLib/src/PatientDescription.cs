/*
 * Serializable patient record returned by getPatients, made only of strings: identity, descriptive
 * texts, learning objectives, bleeding details and the names of associated files.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class PatientDescription
  {
    public String id;
    public String name;
    public String group;
    public String shortDescription;
    public String introduction;
      public String generalLearningObjectives;
      public String specificLearningObjectives;
      public String bleedingRegion;
      public String bleedingType;
      public String binaryFileName;
      public String useractionFileName;
      public String licenseDescription;
      public String mergeProfileFileNames;
  }
}
