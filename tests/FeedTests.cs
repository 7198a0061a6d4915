/*
 * Checks the feed: messages take the grid's Text rows in order of arrival, rows without a message
 * are hidden, and when a message expires the rest move up.
 */
using System.Linq;
using Landfall.Network;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FeedTests : SceneTest
{
    [Fact]
    public void MessagesShowInOrderForTheirLifeThenLeaveTheGrid()
    {
        GameObject feed = Build("Feed");
        GameObject grid = Child("Grid", feed);
        Text[] rows = Enumerable.Range(0, 3).Select(i => Add<Text>(Child("Row" + i, grid))).ToArray();
        Serialize(Add<FeedManager>(feed), "m_FeedGrid", grid.transform);
        feed.SetActive(true);
        FeedManager manager = feed.GetComponent<FeedManager>();

        manager.AddMessage("Player 2 was downed");
        RunFrames(1f);
        manager.AddMessage("Player 3 joined");
        RunFrames(1f);
        Assert.Equal(new[] { "Player 2 was downed", "Player 3 joined" }, rows.Take(2).Select(row => row.text));
        Assert.Equal(new[] { true, true, false }, rows.Select(row => row.gameObject.activeSelf));

        // At 5.5 s the first message has gone and the second, 4.5 s old, has moved to the first
        // row; with the check a second later, a message lives more than 4.5 and at most 5.5
        // seconds.
        RunFrames(3.5f);
        Assert.Equal("Player 3 joined", rows[0].text);
        Assert.Equal(new[] { true, false, false }, rows.Select(row => row.gameObject.activeSelf));
        RunFrames(1f);
        Assert.All(rows, row => Assert.False(row.gameObject.activeSelf));
    }
}
