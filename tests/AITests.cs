using System.Linq;
using UnityEngine;
using Xunit;

public class AITests : Level {
    [Fact]
    public void FliesBetweenTheChildWaypointsOfTheMaster() {
        GameObject master = Make("MasterWaypoint", new Vector3(0f, 100f, 0f));
        Transform[] spots = {
            Make("Waypoint", new Vector3(10f, -100f, 0f), master.transform).transform,
            Make("Waypoint", new Vector3(-10f, -100f, 0f), master.transform).transform,
            Make("Waypoint", new Vector3(0f, -100f, 10f), master.transform).transform,
        };
        AI ai = Make("Ship").AddComponent<AI>();
        ai.MasterWaypoint = master;
        ai.MoveSpeed = 10;

        Engine.Step();
        Assert.Equal(0.2f, Vector3.Distance(ai.transform.position, new Vector3()), 3);
        var reached = new bool[spots.Length];
        for (int i = 0; i < 1000; i++) {
            Engine.Step();
            Assert.True(ai.transform.position.y < 1f, "the ship turned to the master waypoint");
            for (int s = 0; s < spots.Length; s++)
                reached[s] |= Vector3.Distance(ai.transform.position, spots[s].position) < 0.95f;
        }
        Assert.True(reached.Count(r => r) >= 2);
    }
}
