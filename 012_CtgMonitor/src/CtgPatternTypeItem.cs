/*
 * Pairs display text with a CtgPatternType, plus flags for showing FHR, BV and UA and for
 * composite types. The constructor sets only Text and Type.
 */
namespace CtgMonitor
{
    internal class CtgPatternTypeItem
    {
        public CtgPatternTypeItem(string text, CtgPatternType type)
        {
            this.Text = text;
            this.Type = type;
        }

        public string Text { get; set; }
        public CtgPatternType Type { get; set; }
        public bool ShowFHR { get; set; }
        public bool ShowBV { get; set; }
        public bool ShowUA { get; set; }
        public bool IsComposite { get; set; }
    }
}
