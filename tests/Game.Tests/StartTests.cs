using UnityEngine;
using Xunit;

// Part 1: the start, the login, the create role, the guide, the settings and the notifications (jobs 1, 2, 3, 36, 38, 41).
public class StartTests
{
    [Fact]
    public void LoginReachesTheMainCityWithTheSeedsRole()
    {
        Play.InCity();
        Assert.Equal("Hero", PlayerData.Instance.Name);
        Assert.Equal(50000, (int)PlayerData.Instance.Money);
    }
}
