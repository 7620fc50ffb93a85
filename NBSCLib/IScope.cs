namespace NBSCLib
{
    /// <summary>
    /// A scope display that a window hands out.
    /// </summary>
    public interface IScope
    {
    }
}
