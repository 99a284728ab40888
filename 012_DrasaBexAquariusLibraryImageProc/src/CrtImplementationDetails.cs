// The C++/CLI module start-up types that Module1.cs names (its load, unload and lock code), with only
// the members Module1.cs uses. 004_Trees holds the same shapes as internal classes of its own assembly
// (NestedExceptionBase, PrimaryNestedException, DomainUnloadHandlerStack), which this assembly cannot see.
using System;
using System.Collections;

namespace CrtImplementationDetails
{
    internal enum Progress
    {
    }

    internal struct LanguageSupport
    {
    }

    internal class ThisModule
    {
    }

    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message)
            : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A failure during the clean-up of a failed load: the primary failure is the inner exception,
    /// the later one is kept as NestedException.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; set; }
    }

    /// <summary>
    /// Handlers that run when the domain unloads or the process exits, the last added first.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += OnUnload;
            AppDomain.CurrentDomain.ProcessExit += OnUnload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (this)
            {
                Push(handler);
            }
        }

        private void OnUnload(object sender, EventArgs e)
        {
            lock (this)
            {
                while (Count > 0)
                {
                    ((EventHandler)Pop())(sender, e);
                }
            }
        }
    }
}
