using Xunit;
namespace DorreLia.Tests { public class SmokeTests { [Fact] public void Runs() { Assert.True(true); } } }
