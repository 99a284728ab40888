/*
 * Two exception types for a failed module load, each with message and message-plus-inner
 * constructors, plus a protected serialization constructor so a serialized instance can be
 * rebuilt.
 */
using System;

[Serializable]
internal class ModuleLoadException : Exception
{
    protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public ModuleLoadException(string message) : base(message)
    {
    }
}

[Serializable]
internal class NestedModuleLoadException : Exception
{
    /// <summary>
    /// Fixed text for a failure that follows the primary one; it ends with a newline.
    /// </summary>
    public const string NestedFailureMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    protected NestedModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    public NestedModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public NestedModuleLoadException(string message) : base(message)
    {
    }
}
