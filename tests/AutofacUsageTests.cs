/*
 * Runs AutofacUsage's demos by reflection and checks what each writes to Trace. Traced attaches a
 * listener that writes into a StringWriter for one call, and the tests compare the captured text
 * with the expected lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AutofacDemo
{
    /// <summary>
    /// Trace listeners are global, so the tests stay in one class and never run side by side.
    /// </summary>
    public class AutofacUsageTests
    {
        /// <summary>
        /// Each name must match a public parameterless method of AutofacUsage. The expected lines
        /// are joined so that each ends with a newline, which means a demo must write exactly those
        /// lines in this order.
        /// </summary>
        [Theory]
        [InlineData("RegisterInstance1", "10-Tom-Cat is here!")]
        [InlineData("RegisterInstance2", "11-Tom-Cat is here!")]
        [InlineData("RegisterInstance3", "1-Tom-Cat is here!")]
        [InlineData("RegisterTypeNoneParameterConstructor", "0--Cat is here!")]
        [InlineData("RegisterTypeIncludeOneParameterConstructor1", "1--Cat is here!")]
        [InlineData("RegisterTypeIncludeOneParameterConstructor2", "2--Cat is here!")]
        [InlineData("RegisterTypeIncludeOneParameterConstructor3", "3--Cat is here!")]
        [InlineData("RegisterTypeIncludeTwoParametersConstructor", "4-Jim-Cat is here!")]
        [InlineData("RegisterTypeCommon1", "12-Tom-Cat is here!xi'an")]
        [InlineData("RegisterTypeCommon2", "12-Tom-Cat is here!")]
        [InlineData("RegisterTypeCommon3", "The infor as below :0")]
        [InlineData("RegisterAssembly", "11--Cat is here!")]
        [InlineData("RegisterModule", "22-Jim-Mouse is here!")]
        [InlineData("RegisterModuleByXML1", "22-Jim-Mouse is here!", "The infor as below :0")]
        [InlineData("RegisterModuleByXML2", "10--Cat is here!", "The infor as below :0")]
        public void DemoTracesItsResult(string demo, params string[] expected)
        {
            AutofacUsage usage = new AutofacUsage();
            // An unknown name makes GetMethod return null, and an exception thrown by a demo
            // arrives wrapped in TargetInvocationException.
            string traced = Traced(() => typeof(AutofacUsage).GetMethod(demo).Invoke(usage, null));
            Assert.Equal(string.Join(Environment.NewLine, expected) + Environment.NewLine, traced);
        }

        [Fact]
        public void MainRunsEveryDemoAndReturnsAfterEnter()
        {
            // Gives the entry point one empty line to read from the console, so a line read there
            // returns at once.
            Console.SetIn(new StringReader(Environment.NewLine));
            string traced = Traced(() => typeof(AutofacUsage).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            // Blank lines are dropped, so the 17 counted are all non-empty. Indexes 15 and 16
            // match the two lines of the RegisterModuleByXML2 case.
            string[] lines = traced.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(17, lines.Length);
            Assert.Equal("10-Tom-Cat is here!", lines[0]);
            Assert.Equal(new[] { "10--Cat is here!", "The infor as below :0" }, lines[15..]);
        }

        private static string Traced(Action demo)
        {
            StringWriter writer = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                demo();
            }
            finally
            {
                // Removing the listener in finally keeps a failing demo from leaving it to capture
                // the output of later tests.
                Trace.Listeners.Remove(listener);
            }
            return writer.ToString();
        }
    }
}
