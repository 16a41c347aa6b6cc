/*
 * Serializable descriptor returned in arrays by getModelControlVariables, with a name, a postfix
 * and two unit flags.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class ModelControlVariable
  {
    public String name;
    public String postFix;
    public bool hasUnit;
    public bool hasUnitFactor;
  }
}
