using System;
using System.Collections.Generic;
using Valbeza.Nimbus.Core.TestPoints;

namespace Valbeza.Nimbus.Core.TestPort
{
    /// <summary>
    /// Runs test port command lines against the registered commands; replies go to TestPortFeedback.
    /// </summary>
    public static class TestPortCommandProcessor
    {
        private static readonly Dictionary<string, VirtualTestPortCommand> _commands =
            new Dictionary<string, VirtualTestPortCommand>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Registers the test points and the test point commands.
        /// </summary>
        public static void Initialize()
        {
            TestPoints.TestPoints.Initialize();
            TestPointCommands.initialize();
        }

        /// <summary>
        /// A command added again under the same name replaces the earlier one.
        /// </summary>
        public static void AddCommand(VirtualTestPortCommand command)
        {
            lock (_commands)
            {
                _commands[command.name] = command;
            }
        }

        /// <summary>
        /// Splits "name:value", e.g. "-random:10" gives "-random" and 10. False without a colon or
        /// an integer value.
        /// </summary>
        public static bool ParseTokenToNameIntValue(string token, out string name, out int value)
        {
            int colon = token.IndexOf(':');
            name = colon < 0 ? token : token.Substring(0, colon);
            value = 0;
            return colon >= 0 && int.TryParse(token.Substring(colon + 1), out value);
        }

        /// <summary>
        /// Runs one command line, the command name first and then its arguments separated by blanks.
        /// An unknown command or a failing one is reported as an error; a line that does not parse
        /// also gets the command's usage.
        /// </summary>
        public static void ProcessCommandLine(string line)
        {
            string[] tokens = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
                return;

            VirtualTestPortCommand command;
            lock (_commands)
            {
                _commands.TryGetValue(tokens[0], out command);
            }
            if (command == null)
            {
                TestPortFeedback.ReportError("Unknown command: " + tokens[0]);
                return;
            }

            try
            {
                command.parseAndExecute(tokens);
            }
            catch (TestPortCommandlineParsingException ex)
            {
                TestPortFeedback.ReportError(ex.Message);
                TestPortFeedback.SendLine(command.usageDescription);
            }
            catch (Exception ex)
            {
                TestPortFeedback.ReportError(ex.Message);
            }
        }
    }
}
