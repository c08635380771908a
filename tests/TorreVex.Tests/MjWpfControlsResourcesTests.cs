using Xunit;

namespace TorreVex.Tests
{
    /// <summary>MjWpfControls reads its strings from the Resources.resx embedded under the name Properties/Resources.cs asks for.</summary>
    public class MjWpfControlsResourcesTests
    {
        [Fact]
        public void Strings_ComeFromTheEmbeddedResx()
        {
            Assert.Equal("[소계]", MjWpfControls.Properties.Resources.Str047);
        }
    }
}
