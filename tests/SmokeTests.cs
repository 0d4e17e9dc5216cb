using Xunit;

public class SmokeTests
{
    [Fact]
    public void Starts() { TestGame.Fresh(); TestGame.Start("Campaign"); Assert.Equal("Campaign", UnityEngine.Host.SceneName); }
}
