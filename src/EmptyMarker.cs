/// <summary>
/// Holds no state or behavior; its constructor takes no arguments and does nothing.
/// </summary>
internal class EmptyMarker
{
    public EmptyMarker()
    {
    }
}
