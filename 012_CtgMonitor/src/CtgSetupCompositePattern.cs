namespace CtgMonitor
{
    /// <summary>
    /// The button captions of the composite pattern view (CtgCompositePatternView.xaml).
    /// </summary>
    public static class CtgSetupCompositePattern
    {
        public static string Up { get { return Properties.Resources.Up; } }
        public static string Down { get { return Properties.Resources.Down; } }
        public static string Add { get { return Properties.Resources.Add; } }
        public static string Copy { get { return Properties.Resources.Copy; } }
        public static string Remove { get { return Properties.Resources.Remove; } }
    }
}
