using Xunit;

namespace VELRIVEX.Tests
{
    public class ProgramaTests
    {
        [Fact]
        public void Sobre_MostraTituloECopyrightDoAno()
        {
            AssemblyInfo info = new AssemblyInfo();
            Assert.Equal("VELRIVEX Compras", info.Title);
            Assert.Contains(System.DateTime.Now.Year.ToString(), info.Copyright);
        }
    }
}
