using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// The strings of Properties.Resources in both languages the program offers.
    /// </summary>
    public class ResourcesTests
    {
        [Theory]
        [InlineData("en")]
        [InlineData("ja")]
        public void EveryStringExistsAndFormatsWithOneArgument(string language)
        {
            Assembly assembly = typeof(GlobalConstant).Assembly;
            ResourceManager manager = new ResourceManager("DlDesigner.Properties.Resources", assembly);
            ResourceSet set = manager.GetResourceSet(new CultureInfo(language), true, false);
            string[] names = assembly.GetType("DlDesigner.Properties.Resources")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToArray();
            Assert.Equal(237, names.Length);
            foreach (string name in names)
            {
                string text = set.GetString(name);
                Assert.False(string.IsNullOrEmpty(text), name);
                string.Format(text, "x");
                if (name.StartsWith("JavascriptMsg_") && name != "JavascriptMsg_Verify")
                {
                    Assert.DoesNotContain("'", text);
                }
            }
        }
    }
}
