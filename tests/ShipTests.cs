/*
 * Tests the flight of AI, AIsfire and BadMothership by stepping fixed 0.02 s frames and checking
 * positions, velocities and the scripts' public fields, so each expected number is a speed times a
 * count of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class ShipTests : Level {
    [Fact]
    public void AIFliesBetweenTheChildWaypointsOfTheMaster() {
        AI ai = WaypointShip();
        // Skip(1) drops the master's own transform, which GetComponentsInChildren lists first.
        Transform[] spots = ai.MasterWaypoint.GetComponentsInChildren<Transform>().Skip(1).ToArray();
        Engine.Step();
        // One frame at MoveSpeed 10 covers 10 × 0.02 = 0.2 from the start at the origin.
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

    [Fact]
    public void AIWithoutAMasterUsesTheWaypointsItWasGivenFromTheFirst() {
        AI ai = Make("Ship").AddComponent<AI>();
        ai.waypoints = new[] { Make("Waypoint", new Vector3(10f, 0f, 0f)).transform };
        ai.MoveSpeed = 10;
        Steps(40);
        // Forty frames at 0.2 each give 8 along x, short of the waypoint at 10, so the ship must
        // fly straight at it from the first frame.
        Assert.Equal(8f, ai.transform.position.x, 3);
    }

    [Fact]
    public void AIsfireChasesThePlayerFiresWithin50AndStopsWithin20() {
        AIsfire ai = Fighter("Enemy", new Vector3(0f, 0f, 300f));
        Rigidbody body = ai.GetComponent<Rigidbody>();
        Engine.Step();
        // The Player is at the origin, so the fighter at z 300 is expected to head straight at it
        // at 200 units per second.
        Assert.Equal(-200f, body.velocity.z, 3);
        while (ai.pDist > 50f) {
            Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
            Engine.Step();
        }
        Engine.Step();
        GameObject[] shots = GameObject.FindGameObjectsWithTag("EnemyBullet");
        // No shot appears while pDist is over 50, and exactly one appears on the frame after that.
        Assert.Single(shots);
        Assert.Equal(-40f, shots[0].GetComponent<Rigidbody>().velocity.z, 3);
        Steps(50);
        Assert.InRange(GameObject.FindGameObjectsWithTag("EnemyBullet").Length, 2, 3);
        for (int i = 0; i < 1000 && ai.pDist >= 20f; i++) Engine.Step();
        Vector3 stop = ai.transform.position;
        Steps(10);
        Assert.Equal(0f, Vector3.Distance(stop, ai.transform.position));
        Assert.InRange(ai.pDist, 19f, 20f);
    }

    [Fact]
    public void AIsfireIsKilledByAPlayerBulletAlone() {
        AIsfire ai = Fighter("Enemy", new Vector3(0f, 0f, 10f));
        Hit(ai.gameObject, "EnemyBullet");
        Hit(ai.gameObject, "Player");
        Assert.Equal(10f, ai.AIHealth);
        Assert.True(ai.gameObject);
        Hit(ai.gameObject, "PlayerBullet");
        Assert.False(ai.gameObject);
        Assert.Contains("Dead", Log.ToString());
    }

    [Fact]
    public void AIsfireNotTaggedEnemyKeepsItsHealthAndIsNeverDestroyed() {
        AIsfire ai = Fighter("Ally", new Vector3(0f, 0f, 10f));
        ai.AIHealth = 5f;
        Hit(ai.gameObject, "PlayerBullet");
        Steps(2);
        // One player bullet takes 10, from 5 down to -5, yet the ship stays because it is not
        // tagged Enemy.
        Assert.Equal(-5f, ai.AIHealth);
        Assert.True(ai.gameObject);
        Assert.DoesNotContain("Dead", Log.ToString());
    }

    [Fact]
    public void BadMothershipFliesToTheMothershipFrom500AndStopsWithin470() {
        Make("MotherShip");
        GameObject escort = Make("Escort", new Vector3(300f, 0f, 400f));
        Rigidbody body = escort.AddComponent<Rigidbody>();
        escort.AddComponent<BadMothership>();
        Engine.Step();
        // The escort starts 500 from the origin, a 3-4-5 triangle, and the first frame's velocity
        // (-150, 0, -200) points straight back at 250 units per second.
        Assert.Equal(-150f, body.velocity.x, 2);
        Assert.Equal(-200f, body.velocity.z, 2);
        Steps(20);
        Assert.Equal(0f, Vector3.Distance(body.velocity, default));
        Assert.InRange(escort.GetComponent<BadMothership>().pDist, 465f, 470f);
    }
}
