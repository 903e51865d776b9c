using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTextTests
{
    [Fact]
    public void LoadingTextShowsPercentUntilItsObjectIsDisabled()
    {
        Host.Reset();
        GameObject loading = null;
        Host.Register("loading-test", () =>
        {
            new GameObject("EventManager").AddComponent<EventManager>();
            loading = new GameObject("LoadingTxt");
            loading.AddComponent<Text>();
            loading.AddComponent<LoadingCtrl>();
        });
        Host.Load("loading-test");
        Host.Frame();

        EventManager.TriggerEvent("LoadindProcess", "40");
        Assert.Equal("Loading: 40%", loading.GetComponent<Text>().text);

        EventManager.TriggerEvent("LoadindProcess", null);
        Assert.Equal("Loading: 40%", loading.GetComponent<Text>().text);

        loading.SetActive(false);
        EventManager.TriggerEvent("LoadindProcess", "70");
        Assert.Equal("Loading: 40%", loading.GetComponent<Text>().text);
        Assert.Empty(Host.Errors);
    }
}
