namespace NetDataLib
{
    /// <summary>
    /// A flag that can also be left unset.
    /// </summary>
    public enum TripleBool
    {
        NotUsed = 0,
        False = 1,
        True = 2
    }
}
