/*
 * Models a pattern built from an ordered list of sub-patterns, each pairing a minimum and maximum
 * time with a CtgSetup of parameter values. Text is the exchange format both ways: Apply reads a
 * "Version;Type;Count" header followed by one "Min=..;Max=..;..." block per sub-pattern, and
 * Serialize writes the same layout back. The composite subscribes to each sub-pattern it creates,
 * so a sub-pattern's time change bubbles up. Changes made through the composite's methods re-raise
 * PatternChanged with the whole composite's serialized text.
 */
using System;
using System.Collections.Generic;

namespace CtgMonitor
{
    /// <summary>
    /// One timed block of a composite; the times are stored as doubles but exposed and copied as
    /// truncated ints.
    /// </summary>
    public class CtgCompositeSubPattern
    {
        double minTime, maxTime;
        CtgSetup pattern = new CtgSetup();

        /// <summary>
        /// Raised with this sub-pattern's serialized text, but only by the MinimumTime and
        /// MaximumTime setters; Parse, Copy and the Pattern setter change state without raising it.
        /// </summary>
        public event Action<string> PatternChanged;

        private void CallPatternChanged()
        {
            if (PatternChanged != null)
            {
                PatternChanged(this.Serialize());
            }
        }

        public CtgCompositeSubPattern()
        {

        }

        /// <summary>
        /// Expects the block layout Serialize produces, e.g. "Min=5;Max=9;A": the first two
        /// segments must be Min and Max, and only the text after the first '=' of each is read.
        /// </summary>
        public CtgCompositeSubPattern(string pattern)
        {
            string[] p = pattern.Split(';');
            Parse(p, 0);
        }

        /// <summary>
        /// Min and max are stored as given; the rule that keeps min at or below max applies only to
        /// the property setters.
        /// </summary>
        public CtgCompositeSubPattern(int min, int max, string patt)
        {
            minTime = min;
            maxTime = max;
            pattern.Clear();
            pattern.Apply(patt);
        }

        /// <summary>
        /// Copies through the int properties, so fractional times are truncated, and applies the
        /// source setup text without clearing this one's setup first.
        /// </summary>
        public void Copy(CtgCompositeSubPattern source)
        {
            minTime = source.MinimumTime;
            maxTime = source.MaximumTime;
            pattern.Apply(source.Pattern);
        }

        /// <summary>
        /// Reads one block starting at index and returns the index just past it, so several blocks
        /// can be parsed from one split array: ["Min=5","Max=9","A","Min=1",...] from 0 consumes
        /// three entries and returns 3. A missing Max entry or one without '=' throws.
        /// </summary>
        public int Parse(string[] tmpParams, int index)
        {
            int i = index;

            minTime = double.Parse(tmpParams[i++].Split('=')[1]);
            maxTime = double.Parse(tmpParams[i++].Split('=')[1]);
            pattern.Clear();
            // Setup entries run until the next block's Min= entry or the end of the array.
            while(i < tmpParams.Length && !tmpParams[i].StartsWith("Min="))
            {
                pattern.Apply(tmpParams[i++]);
            }

            return i;
        }

        public string Serialize()
        {
            return "Min=" + minTime.ToString() + ";Max=" + maxTime.ToString() + ";" + pattern.Serialize();
        }

        /// <summary>
        /// Raising the minimum above the maximum drags the maximum up with it (min 10, max 20, set
        /// 30 gives 30..30); MaximumTime mirrors this downward, so either setter leaves the pair
        /// ordered.
        /// </summary>
        public int MinimumTime { get { return (int)minTime; } set { if (value > maxTime) { maxTime = value; } minTime = value; CallPatternChanged(); } }
        public int MaximumTime { get { return (int)maxTime; } set { if (value < minTime) { minTime = value; } maxTime = value; CallPatternChanged(); } }
        /// <summary>
        /// Random.Next excludes its upper bound, so min 10, max 20 yields 10 to 19, and equal
        /// bounds yield that value.
        /// </summary>
        public int Time { get { Random r = new Random(); return r.Next(MinimumTime, MaximumTime); } }

        /// <summary>
        /// Builds a separate simple pattern whose own setup is filled from this sub-pattern's
        /// serialized setup text.
        /// </summary>
        public CtgSimplePattern GetAsSimplePattern()
        {
            CtgSimplePattern p = new CtgSimplePattern();
            p.Clear();
            p.PatternType = CtgPatternType.SimpleFHR;
            p.GetSetup().Apply(pattern.Serialize());
            return p;
        }

        /// <summary>
        /// Replaces the setup wholesale with Clear then Apply and, unlike the time setters, raises
        /// no event.
        /// </summary>
        public string Pattern { get { return pattern.Serialize(); } set { pattern.Clear(); pattern.Apply(value); } }

        public override string ToString()
        {
            string ret = string.Format("{0} [{1},{2}]", pattern, minTime, maxTime);
            return ret;
        }
    }

    /// <summary>
    /// The order of subs is significant: it is the serialization order and the meaning of the
    /// indexes taken by GetTime, UpdateSubPattern, Copy(int), Remove and Swap.
    /// </summary>
    public class CtgCompositePattern : CtgPattern
    {
        List<CtgCompositeSubPattern> subs = new List<CtgCompositeSubPattern>();
        public event Action<string> PatternChanged;

        private void CallPatternChanged()
        {
            if (PatternChanged != null)
            {
                PatternChanged(this.Serialize());
            }
        }

        /// <summary>
        /// Version, Type and Count are consumed in that order, and Count decides how many blocks
        /// are read; if the text holds fewer blocks, parsing an empty block throws. Single-value
        /// override types return without touching this pattern.
        /// </summary>
        public override void Apply(string pattern, bool useOnlyStorablePatternTypes)
        {
            int i = 0;
            i = pattern.IndexOf(';');

            string version = "";
            string patternType = "";
            string count = "0";
            ExtractVersionAndType(ref pattern, ref version, ref patternType);
            ExtractString(ref pattern, ref count);
            // If the Count segment has no '=', ExtractString leaves count at "0" and no
            // sub-patterns are read.
            int subPatternCount = Int32.Parse(count);
            // Serialize writes the type as its integer; Enum.Parse accepts that numeric text as
            // well as a member name.
            CtgPatternType type = (CtgPatternType)Enum.Parse(typeof(CtgPatternType), patternType);
            switch (type)
            {
                case CtgPatternType.SingleValueOverrideFHR:
                case CtgPatternType.SingleValueOverrideBV:
                case CtgPatternType.SingleValueOverrideUA:
                    return;
                default:
                    PatternType = type;
                    subs.Clear();
                    // Each sub-pattern's text runs up to the next ";Min=" or to the end. The extra
                    // index step skips the ';' so the remainder starts at "Min=". Sub-patterns
                    // read here get a PatternChanged subscription, like those created by Add or
                    // Copy(int).
                    for (int x = 0; x < subPatternCount; x++)
                    {
                        // With remaining text "Min=5;Max=9;A;Min=1;Max=2;B", i is 13, the block is
                        // "Min=5;Max=9;A" and the remainder becomes "Min=1;Max=2;B"; for the last
                        // block there is no match and the whole rest is taken.
                        i = pattern.IndexOf(";Min=");
                        if (i == -1)
                        {
                            i = pattern.Length;
                        }
                        CtgCompositeSubPattern sp = new CtgCompositeSubPattern(pattern.Substring(0, i));
                        sp.PatternChanged += new Action<string>(OnSubPatternChanged);
                        subs.Add(sp);
                        i++;
                        // After the last block i is Length + 1; clamping keeps Substring from
                        // throwing and leaves an empty remainder.
                        if (i > pattern.Length)
                        {
                            i = pattern.Length;
                        }
                        pattern = pattern.Substring(i);
                    }
                    // Raised once after all blocks are read, not once per block.
                    CallPatternChanged();
                    break;
            }
        }

        void OnSubPatternChanged(string value)
        {
            CallPatternChanged();
        }

        public override string Serialize()
        {
            string result = "Version=" + CtgPatternCollection.Version.ToString() + ";Type=" + (int)PatternType + ";Count=" + subs.Count;
            foreach (CtgCompositeSubPattern p in subs)
            {
                result += ";" + p.Serialize();
            }
            return result;
        }

        /// <summary>
        /// Accepts only a simple pattern of the same family as this composite (SimpleFHR into
        /// CompositeFHR, and so on); on a mismatch nothing changes and false is returned. The
        /// sub-pattern's Pattern setter raises nothing itself, so the composite raises
        /// PatternChanged here.
        /// </summary>
        public bool UpdateSubPattern(int index, string newPattern)
        {
            // Check types match
            CtgPatternType type = CtgPatternCollection.GetPatternType(newPattern);
            if ((PatternType == CtgPatternType.CompositeFHR && type == CtgPatternType.SimpleFHR) ||
                (PatternType == CtgPatternType.CompositeUA && type == CtgPatternType.SimpleUA) ||
                (PatternType == CtgPatternType.CompositeBV && type == CtgPatternType.SimpleBV))
            {
                subs[index].Pattern = newPattern;
                CallPatternChanged();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Random value from MinimumTime up to but excluding MaximumTime of the chosen sub-pattern;
        /// an index outside subs throws.
        /// </summary>
        public int GetTime(int index)
        {
            Random r = new Random();
            CtgCompositeSubPattern sp = subs[index];
            return r.Next(sp.MinimumTime, sp.MaximumTime);
        }

        public void Add(int min, int max, string pattern)
        {
            CtgCompositeSubPattern subp = new CtgCompositeSubPattern(min, max, pattern);
            subp.PatternChanged += new Action<string>(OnSubPatternChanged);
            subs.Add(subp);
            CallPatternChanged();
        }

        public override void Copy(CtgPattern source)
        {
            CtgCompositePattern composite = source as CtgCompositePattern;
            if (composite == null)
            {
                throw new ArgumentException("Assigning simple pattern to composite pattern not allowed");
            }
            else
            {
                Copy(composite);
            }
        }

        /// <summary>
        /// Copies by serializing the source and applying that text, so this instance gets its own
        /// new sub-pattern objects, subscribed to itself.
        /// </summary>
        private void Copy(CtgCompositePattern source)
        {
            Apply(source.Serialize());
        }

        /// <summary>
        /// Appends a duplicate of the sub-pattern at subIndex to the end of the list, and -1 is a
        /// no-op. The copy's Copy call raises no event, so only the PatternChanged below fires.
        /// </summary>
        public void Copy(int subIndex)
        {
            if (subIndex == -1)
            {
                return;
            }
            CtgCompositeSubPattern comp = new CtgCompositeSubPattern();
            comp.PatternChanged += new Action<string>(OnSubPatternChanged);
            comp.Copy(subs[subIndex]);
            subs.Add(comp);
            CallPatternChanged();
        }

        public void Remove(int subIndex)
        {
            if (subIndex == -1)
            {
                return;
            }
            // A new delegate instance still detaches the earlier subscription because delegates
            // compare equal by target and method.
            subs[subIndex].PatternChanged -= new Action<string>(OnSubPatternChanged);
            subs.RemoveAt(subIndex);
            CallPatternChanged();
        }

        public void Swap(int sub1, int sub2)
        {
            // Either index being -1 makes this a no-op; other out-of-range indexes throw from the
            // list indexer.
            if (sub1 == -1 || sub2 == -1)
            {
                return;
            }
            CtgCompositeSubPattern comp = subs[sub1];
            subs[sub1] = subs[sub2];
            subs[sub2] = comp;
            CallPatternChanged();
        }

        /// <summary>
        /// Returns the live list, so changes made through it skip the subscription and raise no
        /// PatternChanged.
        /// </summary>
        public List<CtgCompositeSubPattern> SubPatterns { get { return subs; } }
        public int Count { get { return subs.Count; } }
    }
}
