using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 031: the time tab's span arithmetic (SpanHelper.Age), run in the shell's own assembly. Mono
    /// aborts the test host when a test method binds GartaTix.exe directly, so the shell's method is
    /// reached by reflection.
    /// </summary>
    public class GartaTixSpanHelperTests
    {
        private static double Age(TimeSpan span, string unit)
        {
            var shell = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GartaTix.exe"));
            var age = shell.GetType("GartaTix.Tabs.SpanHelper", true).GetMethod("Age");
            var unitType = age.GetParameters()[1].ParameterType;
            return (double)age.Invoke(null, new[] { (object)span, Enum.Parse(unitType, unit) });
        }

        [Fact]
        public void AgeUsesFixedMonthAndYearLengths()
        {
            Assert.Equal(2.0, Age(TimeSpan.FromDays(730), "Year"), 6);
            Assert.Equal(24.333333, Age(TimeSpan.FromDays(730), "Month"), 5);
            Assert.Equal(0.2, Age(TimeSpan.FromDays(730), "Decade"), 6);
            Assert.Equal(-1.5, Age(TimeSpan.FromMinutes(-90), "Hour"), 6);
        }

        [Fact]
        public void AgeOfAnUnmatchedUnitIsZero()
        {
            Assert.Equal(0.0, Age(TimeSpan.FromDays(3), "NotSet"), 6);
        }
    }
}
