namespace Valbeza.Nimbus.Core.TestPort
{
    /// <summary>
    /// A command of the test port; the subclass sets its name and texts and runs its tokens.
    /// </summary>
    public abstract class VirtualTestPortCommand
    {
        protected internal string name;

        protected internal string shortDescription;

        /// <summary>
        /// Sent back after the error when the command line does not parse.
        /// </summary>
        protected internal string usageDescription;

        /// <summary>
        /// tokens[0] is the command name. Throws TestPortCommandlineParsingException for a bad line.
        /// </summary>
        public abstract void parseAndExecute(string[] tokens);
    }
}
