using System;
using System.Linq;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Python console's scope as the console takes it from the application object (GetPythonScope):
    /// the code runs on IronPython, what it prints reaches the message window as Print statements, the
    /// names it defined come back as completion symbols, and a syntax error is thrown in the
    /// "Type : message, file, line, column" form the console underlines from.
    /// </summary>
    public class PythonConsoleScopeTests
    {
        [Fact]
        public void CodeRunsPrintsAndDefinesSymbols_SyntaxErrorGivesItsLine()
        {
            var application = new GartaTixApplicationImpl();
            var scope = application.GetPythonScope("PythonConsole");

            scope.ExecutePythonCode("print(2 + 3)\ntotal = 7\ndef area(r):\n    return r * r", null);

            Assert.Equal(new[] { "Print \"5\"" }, application.CommandLog);
            var symbols = scope.GetSymbols("").Select(s => s.Text).ToList();
            Assert.Contains("total", symbols);
            Assert.Contains("area", symbols);
            Assert.Contains("bit_length", scope.GetSymbols("total").Select(s => s.Text));

            var error = Assert.ThrowsAny<Exception>(() => scope.ExecutePythonCode("x = 1\nif x\n    y = 2", null));
            Assert.Equal("SyntaxError : invalid syntax, <string>, 2, 5", error.Message);
        }

        /// <summary>The console runs its text (Ctrl+Enter) through the application with no scope name, and a line (Shift+Enter) in its own scope.</summary>
        [Fact]
        public void CtrlEnterAndShiftEnterShareTheConsoleScope()
        {
            var application = new GartaTixApplicationImpl();
            application.ExecutePythonCode("a = 3\ndef area(r):\n    return r * r", null);
            application.GetPythonScope("PythonConsole").ExecutePythonCode("print(area(a))", null);
            Assert.Equal(new[] { "Print \"9\"" }, application.CommandLog);
        }
    }
}
