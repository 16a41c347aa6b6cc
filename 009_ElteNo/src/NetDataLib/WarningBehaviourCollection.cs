/*
 * Keeps per-warning flags for logging, sending and showing, keyed by warning name. Entries must
 * first be added with AddBehaviour. A settings string parsed by WarningBehaviourData.FromString
 * then updates only names already present, and the three queries answer true for any name with no
 * entry.
 */
using System.Collections.Generic;

namespace NetDataLib
{
  public class WarningBehaviourCollection
  {
    private Dictionary<string, WarningBehaviourData> theBehaviours;


    public WarningBehaviourCollection()
    {
      theBehaviours = new Dictionary<string, WarningBehaviourData>();
    }

    public List<WarningBehaviourData> GetBehaviourList()
    {
      List<WarningBehaviourData> ret = new List<WarningBehaviourData>();
      foreach (KeyValuePair<string, WarningBehaviourData> e in theBehaviours)
        ret.Add(e.Value);
      return ret;
    }

    public void ChangeBehaviour(string settings)
    {
      if (!string.IsNullOrEmpty(settings))
      {
        // Parsed names with no stored entry are skipped, since the private overload returns false
        // without adding them.
        List<WarningBehaviourData> behaviours = WarningBehaviourData.FromString(settings);
        foreach (WarningBehaviourData b in behaviours)
        {
          ChangeBehaviour(b.Name, b.Log, b.Send, b.Show);
        }
      }
    }

    public int Count
    {
      get { return theBehaviours.Count; }
    }


    public void Clear()
    {
      theBehaviours.Clear();
    }

    private bool ChangeBehaviour(string aName, bool aLog, bool aSend, bool aShow)
    {
      WarningBehaviourData data;
      if (!theBehaviours.TryGetValue(aName, out data))
        return false;
      
      data.Log = aLog;
      data.Send = aSend;
      data.Show = aShow;
      return true;
    }

    public void AddBehaviour(string aName, bool aLog, bool aSend, bool aShow)
    {
      AddBehaviour(new WarningBehaviourData(aName, aLog, aSend, aShow));
    }

    private void AddBehaviour(WarningBehaviourData aBehaviour)
    {
      // Dictionary.Add throws ArgumentException when the name is already present, so each name can
      // be added only once until Clear empties the collection.
      theBehaviours.Add(aBehaviour.Name, aBehaviour);
    }

    public bool ShowWarning(string name)
    {
      // An unknown name gives true, so a warning with no entry is shown; SendWarning and
      // LogWarning default the same way.
      return (theBehaviours.ContainsKey(name) ? theBehaviours[name].Show : true);
    }

    public bool SendWarning(string name)
    {
      return (theBehaviours.ContainsKey(name) ? theBehaviours[name].Send : true);
    }

    public bool LogWarning(string name)
    {
      return (theBehaviours.ContainsKey(name) ? theBehaviours[name].Log : true);
    }
  }
}
