/*
 * Stores, per warning name, whether that warning is logged, sent or shown. Behaviours are added by
 * name and can later be updated from a settings string parsed by WarningBehaviourData.FromString.
 * Names never added answer true to all three checks.
 */
using System;
using System.Collections.Generic;

namespace NetDataLib
{
    public class WarningBehaviourCollection
    {
        /// <summary>
        /// Keyed by behaviour name using the default string comparer, so lookups are
        /// case-sensitive.
        /// </summary>
        private Dictionary<string, WarningBehaviourData> theBehaviours;

        public WarningBehaviourCollection()
        {
            theBehaviours = new Dictionary<string, WarningBehaviourData>();
        }

        public List<WarningBehaviourData> GetBehaviourList()
        {
            List<WarningBehaviourData> list = new List<WarningBehaviourData>();
            foreach (var main in theBehaviours)
            {
                list.Add(main.Value);
            }
            return list;
        }

        public void ChangeBehaviour(string settings)
        {
            if (!String.IsNullOrEmpty(settings))
            {
                // Only names already added are updated; unknown names in the settings are ignored.
                var list = WarningBehaviourData.FromString(settings);
                foreach (var item in list)
                {
                    ChangeBehaviour(item.Name, item.Log, item.Send, item.Show);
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
            WarningBehaviourData aWarningBehaviour;
            if (!theBehaviours.TryGetValue(aName, out aWarningBehaviour))
            {
                return false;
            }
            aWarningBehaviour.Log = aLog;
            aWarningBehaviour.Send = aSend;
            aWarningBehaviour.Show = aShow;
            return true;
        }
        public void AddBehaviour(string aName, bool aLog, bool aSend, bool aShow)
        {
            AddBehaviour(new WarningBehaviourData(aName, aLog, aSend, aShow));
        }
        private void AddBehaviour(WarningBehaviourData aBehaviour)
        {
            // Dictionary.Add throws on a name already present or on a null name.
            theBehaviours.Add(aBehaviour.Name, aBehaviour);
        }

        public bool ShowWarning(string name)
        {
            // An unregistered name returns true, so unknown warnings are shown; sending and
            // logging follow the same rule below.
            return (!theBehaviours.ContainsKey(name) || theBehaviours[name].Show);
        }

        public bool SendWarning(string name)
        {
            return (!theBehaviours.ContainsKey(name) || theBehaviours[name].Send);
        }

        public bool LogWarning(string name)
        {
            return (!theBehaviours.ContainsKey(name) || theBehaviours[name].Log);
        }
    }
}
