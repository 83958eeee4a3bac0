using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job the game offers, played as a user would.</summary>
public class JobTests : Play
{
    [Fact]
    public void Splash_fills_its_bar_then_loads_the_menu()
    {
        Assert.StartsWith("Loading", Do("show"));
        Do("wait 1");
        Assert.Equal(0.5f, Find("loadingBar").GetComponent<Slider>().value, 1);
        Assert.StartsWith("menue", Do("wait 1.1", "show"));
    }
}
