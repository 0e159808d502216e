using System;
using System.Linq;
using Highscores2;
using Xunit;

public class HighscoreStorageTests
{
    [Fact]
    public void LocalHighscoresKeepTheBestPerGameTypeInOrderAcrossARestart()
    {
        // A game type of its own, so scores left in the store by earlier runs do not count.
        string gametype = "Test" + Guid.NewGuid().ToString("N");
        DefaultHighscoreStorage.Create(null, false);
        // Score -hits and duration -seconds, as the gameplay screen records them: twelve games,
        // two more than are kept; equal scores are ranked by duration.
        int[] hits = { 5, 0, 9, 3, 3, 7, 1, 11, 2, 8, 6, 4 };
        for (int i = 0; i < hits.Length; i++)
            Storage.Instance.AddHighscore(new Highscore(DateTime.Now, "P" + i, gametype, -hits[i], -60 - i, 1, string.Empty), ENetworkStatus.OFFLINE);
        Storage.Instance.StartSaving();

        Storage reloaded = DefaultHighscoreStorage.Create(null, false);
        Highscore[] kept = reloaded.QueryLocalHighscores(null, gametype, null, null, null, Storage.MaxHighscoresPerGametypeLocal);

        Assert.Same(reloaded, Storage.Instance);
        Assert.Equal(new[] { "P1", "P6", "P8", "P3", "P4", "P11", "P0", "P10", "P5", "P9" }, kept.Select(h => h.Gamertag));
        Assert.Equal(-64, kept[4].Duration);
    }
}
