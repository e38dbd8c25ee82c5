using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Starts()
        {
            string output = Start.Run("frame 5\nshow \"Overview Camera\"\n");
            Assert.Contains("orthographic", output);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
