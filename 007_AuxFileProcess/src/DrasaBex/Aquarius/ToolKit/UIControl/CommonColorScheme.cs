namespace DrasaBex.Aquarius.ToolKit.UIControl
{
    /// <summary>
    ///   Colour schemes: the controls' own colours, or a custom scheme read from a file.
    /// </summary>
    public enum CommonColorScheme
    {
        Default = 0,
        Custom = 1
    }
}
