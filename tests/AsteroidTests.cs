/*
 * Tests how AsteroidControl breaks apart under hits from the field Host builds. Break fires one
 * bullet short of a piece's limit, asserts it survives, then fires the last and asserts it is
 * gone. Pieces counts only active objects, so the inactive templates never appear in the counts.
 */
using UnityEngine;
using Xunit;
using static Host;

public class AsteroidTests : Level {
    // It stands all but the last of its bullets: 5 health for each bullet it takes.
    static void Break(GameObject piece, int bullets) {
        Hit(piece, "PlayerBullet", bullets - 1);
        Assert.True(piece);
        Hit(piece, "PlayerBullet");
        Assert.False(piece);
    }

    static GameObject[] Pieces(string tag) {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    [Fact]
    public void BulletsBreakEachSizeIntoTheNextDownToRocksThatVanish() {
        AsteroidControl large = AsteroidField(new Vector3(0f, 0f, 50f));
        Break(large.gameObject, 20);
        GameObject[] mediums = Pieces("MediumAsteroid");
        Assert.Equal(4, mediums.Length);
        Transform[] bursts = { large.LBurst, large.LBurst1, large.LBurst2, large.LBurst3 };
        for (int i = 0; i < 4; i++)
            Assert.InRange(Vector3.Distance(mediums[i].transform.position, bursts[i].position), 0f, 0.1f);
        Break(mediums[0], 10);
        Assert.Equal(3, Pieces("MediumAsteroid").Length);
        Assert.Equal(3, Pieces("SmallAsteroid").Length);
        Break(Pieces("SmallAsteroid")[0], 5);
        Assert.Equal(2, Pieces("RockAsteroid").Length);
        Break(Pieces("RockAsteroid")[0], 1);
        Assert.Single(Pieces("RockAsteroid"));
        // The medium and small templates must still exist after their copies have been destroyed.
        Assert.True(large.MediumOrigin && large.MediumOrigin.GetComponent<AsteroidControl>().SmallOrigin);
    }

    [Fact]
    public void ThePlayerBreaksAnyPieceAtOnce() {
        AsteroidControl large = AsteroidField(new Vector3(0f, 0f, 50f));
        Hit(large.gameObject, "Player");
        Assert.Equal(4, Pieces("MediumAsteroid").Length);
        Hit(Pieces("MediumAsteroid")[0], "Player");
        Assert.Equal(3, Pieces("SmallAsteroid").Length);
    }
}
