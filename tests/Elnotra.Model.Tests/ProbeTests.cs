using System.Linq;
using Elnotra.Model;
using Xunit;

namespace Elnotra.Model.Tests
{
    public class ProbeTests
    {
        [Fact]
        public void Curve()
        {
            Assert.Equal(10, new FeatPointList("2|0,0|10,20").GetInterPointY(5).Single());
        }

        [Fact]
        public void Config()
        {
            Assert.Equal(20, ConfigParas.ModelCache);
            Assert.Equal(System.AppDomain.CurrentDomain.BaseDirectory + "Data", ConfigParas.DataFolder);
        }
    }
}
