using System;
using System.Collections.Generic;
using System.IO;
using Valbeza.Nimbus.Core.Collections;
using Valbeza.Nimbus.Core.CommandLine;
using Xunit;

namespace Nimbus.Tests
{
    public class CoreTests
    {
        /// <summary>Declared like the Client Manager's command line.</summary>
        private class CommandLineArguments
        {
            /// <summary>
            /// The field starts at 0, but the test below expects 8989 when no argument is given, so
            /// the parser writes DefaultValue over the initializer.
            /// </summary>
            [Argument(ArgumentType.AtMostOnce, ShortName = "port", DefaultValue = 8989, HelpText = "Port to listen on")]
            public int Port = 0;
        }

        [Fact]
        public void PortArgumentFillsTheFieldAndTheDefaultAppliesWhenAbsent()
        {
            var given = new CommandLineArguments();
            Assert.True(Parser.ParseArgumentsWithUsage(new[] { "/port:9000" }, given));
            Assert.Equal(9000, given.Port);

            var absent = new CommandLineArguments();
            Assert.True(Parser.ParseArgumentsWithUsage(new string[0], absent));
            Assert.Equal(8989, absent.Port);
        }

        [Theory]
        [InlineData("/bogus:1")]
        [InlineData("/port:abc")]
        public void BadArgumentPrintsUsageAndFails(string argument)
        {
            // Usage text goes to Console.Error, so it is captured here. The previous writer is
            // restored in finally so later tests write to the real stream even if the assertion
            // throws.
            var error = new StringWriter();
            TextWriter old = Console.Error;
            Console.SetError(error);
            try
            {
                Assert.False(Parser.ParseArgumentsWithUsage(new[] { argument }, new CommandLineArguments()));
            }
            finally
            {
                Console.SetError(old);
            }
            Assert.Contains(argument, error.ToString());
            Assert.Contains("/port:<Int32>  Port to listen on (default 8989)", error.ToString());
        }

        [Fact]
        public void ForEachChainFiltersWithEveryClauseAndOrders()
        {
            var list = new List<int> { 5, 12, 3, 8, 15, 6, 1 };
            var result = new List<int>();

            // Of 5, 12, 3, 8, 15, 6, 1, the values above 2 that divide by 3 are 12, 3, 15 and 6.
            // Descending order gives 15, 12, 6, 3. The source list is left in its original order.
            ForEach<int>.In(list).Where(i => i > 2).And(i => i % 3 == 0).OrderBy(ComparisonUtility.Descending<int>()).Do(result.Add);

            Assert.Equal(new[] { 15, 12, 6, 3 }, result);
            Assert.Equal(new[] { 5, 12, 3, 8, 15, 6, 1 }, list);
        }
    }
}
