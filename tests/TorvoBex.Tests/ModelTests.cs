using TorvoBex.DTO;
using Xunit;

namespace TorvoBex.Tests
{
    public class ModelTests
    {
        [Fact]
        public void Probe()
        {
            Assert.NotNull(new PagerInfo());
        }
    }
}
