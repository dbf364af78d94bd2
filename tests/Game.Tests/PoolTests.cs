/*
 * Exercises PathologicalGames pooling and a few timed effects by stepping the engine frame by
 * frame: a delegate run when a pool is created, a spawner that reuses a despawned particle, a
 * reward moved by iTween, and GameManager.Boom's camera shake. The frame counts assume about 60
 * frames per second, as 310 frames stand for just over 5 s.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PoolTests
    {
        [Fact]
        public void OnCreatedDelegateRunsWhenItsPoolIsCreated()
        {
            Engine.Reset();
            List<string> log = new List<string>();
            Application.RegisterLogCallback((text, stack, type) => log.Add(text));
            new GameObject("Example").AddComponent<OnCreatedDelegateExample>();
            // Another pool plus a frame must not fire the delegate, which is tied to the Audio
            // pool.
            PoolManager.Pools.Create("Effects");
            Engine.Frame();
            Assert.DoesNotContain("Delegate ran for pool Audio", log);
            PoolManager.Pools.Create("Audio");
            // No frame is stepped: the delegate has already run during Create.
            Assert.Contains("Delegate ran for pool Audio", log);
        }

        [Fact]
        public void SpawnerGetsTheDespawnedParticleBack()
        {
            Engine.Reset();
            SpawnPool pool = PoolManager.Pools.Create("Particles");
            ReallySimpleParticleSpawner spawner = new GameObject("Spawner").AddComponent<ReallySimpleParticleSpawner>();
            spawner.poolName = "Particles";
            spawner.prefab = new GameObject("Spark").AddComponent<ParticleSystem>();
            // The first particle appears on the first frame; with an interval of 6 s the next
            // spawn comes after 6 s.
            spawner.spawnInterval = 6;
            Engine.Frame();
            Transform spark = pool.transform.GetChild(0);
            Assert.True(pool.IsSpawned(spark));
            // 310 frames are about 5.2 s, past the particle's 5 s of play, so the pool has taken
            // it back and deactivated it.
            Engine.Frames(310); // the particle system has stopped playing (5 s)
            Assert.False(pool.IsSpawned(spark));
            Assert.False(spark.gameObject.activeSelf);
            // 60 more frames bring the total past the 6 s interval; the same transform is spawned
            // again, and the pool still has one child.
            Engine.Frames(60);
            Assert.True(pool.IsSpawned(spark));
            Assert.Equal(1, pool.transform.childCount);
        }

        [Fact]
        public void GameRewardMovesAlongItsPathUntilItsTweenIsRemoved()
        {
            Engine.Reset();
            Transform node = new GameObject("Node").transform;
            node.position = new Vector3(10, 0, 0);
            GameReward reward = new GameObject("Bird").AddComponent<GameReward>();
            reward.paths = new Transform[] { node };
            // The path runs to x = 10 at speed 10, so after 30 frames, about 0.5 s, x is near 5.
            Engine.Frames(30); // speed 10: about half a second of travel
            float x = reward.transform.position.x;
            Assert.InRange(x, 4.5f, 5.5f);
            Object.Destroy(reward.GetComponent<iTween>()); // as GameReward.Shoot does
            Engine.Frames(30);
            // With the tween gone, the bird moves no more than 0.2 in the next 30 frames.
            Assert.InRange(reward.transform.position.x, x, x + 0.2f);
        }

        [Fact]
        public void BoomShakesTheCameraAndPutsItBack()
        {
            Engine.Reset();
            Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
            cam.transform.position = new Vector3(1, 2, -10);
            GameManager.Boom(Vector3.zero, 1, 1, JoyControl.P1);
            // Three frames in, the camera is off its start; after 60 more it is back exactly at
            // (1, 2, -10).
            Engine.Frames(3);
            Assert.NotEqual(new Vector3(1, 2, -10), cam.transform.position);
            Engine.Frames(60);
            Assert.Equal(new Vector3(1, 2, -10), cam.transform.position);
        }
    }
}
