namespace TorlaNex.Utilities
{
    /// <summary>
    /// Debug output of the library
    /// </summary>
    public static class Debugger
    {
        /// <summary>
        /// Writes a debug line to the trace
        /// </summary>
        public static void OnDebug(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
