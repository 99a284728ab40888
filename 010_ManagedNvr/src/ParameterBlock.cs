using System.Collections.Generic;

/// <summary>
/// Base class for a set of named string parameters that can be applied.
/// </summary>
public abstract class ParameterBlock
{
    private Dictionary<string, string> parameters;

    public abstract void Apply();

    public ParameterBlock()
    {
        parameters = new Dictionary<string, string>();
    }

    /// <summary>
    /// The setter replaces the whole dictionary and accepts null.
    /// </summary>
    public Dictionary<string, string> Parameters
    {
        get
        {
            return parameters;
        }
        set
        {
            parameters = value;
        }
    }
}
