/*
 * Data classes exchanged with the drug calls of the service contract. DrugAdminInfo describes a
 * drug that can be given, and DrugAdministration is the request to give one. InfusionInfo,
 * NebulizerInfo and DermalInfo report active administrations. All of them carry indexKey, which
 * ties a request or a status entry back to its DrugAdminInfo entry. Because the classes are
 * Serializable, their fields travel by name, so renaming a field changes the wire format seen by
 * the other side.
 */
using System;
using NetCommonLib;

namespace NetRpcLib
{
  [Serializable]
  public class DrugAdministration
  {
    public int indexKey;
    public double adminDose;
    public bool slow;
    public bool usingPump;
    public double capTotal;
    public int temperature;
    public bool activatedByRFID;

  }

  [Serializable]
  public class DrugAdminInfo
  {
    public int indexKey;
    public DrugEnum drugId;
    public String drugDisplayName;
    public DrugCategory categoryId;
    public AdminType adminType;
    public int displayDecimals;
    public FocusPictureType picture;    
    public UnitValue defaultValue;
    public UnitValue maxValue;
    public UnitValue concentrationValue;
    public String RFID;
    public String tsNote;
    public bool slowDefault;
    public double defaultInfVolumeML;
    public int temperature;

    /// <summary>
    /// Returns a new DrugAdminInfo whose three UnitValue fields are new objects, each built from
    /// the original through the UnitValue constructor, so the copy holds none of those references.
    /// Every other field is assigned directly.
    /// </summary>
    public DrugAdminInfo deepCopy()
    {
        return new DrugAdminInfo
        {
            indexKey = indexKey,
            drugId = drugId,
            drugDisplayName = drugDisplayName,
            categoryId = categoryId,
            adminType = adminType,
            displayDecimals = displayDecimals,
            picture = picture,
            defaultValue = new UnitValue(defaultValue),
            maxValue = new UnitValue(maxValue),
            concentrationValue = new UnitValue(concentrationValue),
            RFID = RFID,
            tsNote = tsNote,
            slowDefault = slowDefault,
            defaultInfVolumeML = defaultInfVolumeML,
            temperature = temperature
        };
    }
  }

  [Serializable]
  public class InfusionInfo
  {
    public int indexKey;  //same as in DrugAdminInfo
    public UnitValue rate;
    public UnitValue accDose;
    public bool putOnHold;
    public bool usingPump;
    public double capTotal;
  }

  [Serializable]
  public class NebulizerInfo
  {
    public int indexKey;  //same as in DrugAdminInfo
    public UnitValue dose;
  }

  [Serializable]
  public class DermalInfo
  {
    public int indexKey;  //same as in DrugAdminInfo
    public UnitValue dose;
  }
}
