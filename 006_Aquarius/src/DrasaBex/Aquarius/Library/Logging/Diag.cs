namespace DrasaBex.Aquarius.Library.Logging
{
    /// <summary>
    ///   Diagnostic output for developers (the debugger's output window).
    /// </summary>
    public static class Diag
    {
        public static class Debug
        {
            public static void WriteLine(string message)
            {
                System.Diagnostics.Debug.WriteLine(message);
            }
        }
    }
}
