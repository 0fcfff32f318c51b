/*
 * Runs game components frame by frame through Scene.step and checks what they leave behind: the
 * logo's alpha curve and level load, the music manager keeping one track, pooled effects that
 * despawn themselves, the values a death animation flings a body with, the kamikaze warning's
 * placement, objects kept across a level load, the collision messages' log lines and the camera
 * resolution match. Pooled tests build their SpawnPool through makePool and spawn from an inactive
 * template object.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 4 and 15 to 20: the logo intro, music, pooled effects and the small gameplay pieces.</summary>
public class EffectsTests
{
	[Fact]
	public void logoFadesInHoldsFadesOutThenLoadsSplashScreen()
	{
		using (new Scene())
		{
			tk2dSprite logo = Scene.add<tk2dSprite>("MeldazoImg");
			Scene.add<MeldazoScene>("Meldazo");

			// Counting 0.1 per step, the checks fall at about 0.1, 0.5, 1.1, 2.9, 3.3 and 3.9
			// seconds: transparent, fading in, full, still full, fading out, then SplashScreen
			// loaded.
			Scene.step(1, 0.1f);
			Assert.Equal(0f, logo.color.a);
			Scene.step(4, 0.1f);
			Assert.InRange(logo.color.a, 0.2f, 0.8f);
			Scene.step(6, 0.1f);
			Assert.Equal(1f, logo.color.a);
			Scene.step(18, 0.1f);
			Assert.Equal(1f, logo.color.a);
			Scene.step(4, 0.1f);
			Assert.InRange(logo.color.a, 0.2f, 0.8f);
			// LoadLevel only records the name; the level is loaded at the end of a frame, so it is
			// still empty while the logo fades out.
			Assert.Equal("", Application.loadedLevelName);
			Scene.step(6, 0.1f);
			Assert.Equal("SplashScreen", Application.loadedLevelName);
		}
	}

	[Fact]
	public void musicTrackPlaysOnceAndBadPathKeepsIt()
	{
		using (new Scene())
		{
			SoundManager music = SoundManager.instance();
			music.setMusicTrack("Prefabs/Music/MenuTheme");
			// An instantiated prefab carries the "(Clone)" suffix, which is how the track is
			// found.
			GameObject track = GameObject.Find("MenuTheme(Clone)");
			Assert.True(track.audio.isPlaying);

			Application.LoadLevel("selectCharacterMenu");
			Scene.step();
			// After a level load, asking for the same track and then a missing path are both
			// expected to leave the same object playing.
			music.setMusicTrack("Prefabs/Music/MenuTheme");
			music.setMusicTrack("Prefabs/Music/Missing");
			Assert.Same(track, GameObject.Find("MenuTheme(Clone)"));
			Assert.True(track.audio.isPlaying);

			music.stopMusic();
			Assert.False(track.audio.isPlaying);
			music.playMusic();
			Assert.True(track.audio.isPlaying);
			music.muteMusic = true;
			Assert.True(track.audio.mute && music.muteMusic);
		}
	}

	static SpawnPool makePool()
	{
		// The object is inactive while SpawnPool is added and named, so the pool starts only on
		// activation with poolName already set and can be looked up by that name.
		GameObject pool = new GameObject("Pools");
		pool.active = false;
		pool.AddComponent<SpawnPool>().poolName = "SpawningPool";
		pool.active = true;
		return PoolManager.Pools["SpawningPool"];
	}

	[Fact]
	public void timerKillerDespawnsAfterTimeToKill()
	{
		using (new Scene())
		{
			GameObject effect = new GameObject("Spark");
			effect.AddComponent<TimerKiller>().timeToKill = 0.25f;
			// The template is turned off so only the spawned copy runs its timer.
			effect.active = false;

			Transform spark = makePool().Spawn(effect.transform);
			// With timeToKill 0.25, the effect is still active after 10 default steps and inactive
			// after 15.
			Scene.step(10);
			Assert.True(spark.gameObject.active);
			Scene.step(5);
			Assert.False(spark.gameObject.active);
			// Spawning again returns the same Transform, reactivated, so a despawned instance is
			// reused.
			Assert.Same(spark, PoolManager.Pools["SpawningPool"].Spawn(effect.transform));
			Assert.True(spark.gameObject.active);
		}
	}

	[Fact]
	public void deathAnimationFlingsTheBodyWhichMovesTurnsAndFalls()
	{
		using (new Scene())
		{
			GameObject unit = new GameObject("DeadUnit");
			unit.AddComponent<UnitDeathAnimation>().timeToKill = 1f;
			new GameObject("Body").transform.parent = unit.transform;
			unit.transform.GetChild(0).gameObject.AddComponent<FlixelPhysics>();
			unit.active = false;

			Transform dead = makePool().Spawn(unit.transform);
			FlixelPhysics body = dead.GetComponentInChildren<FlixelPhysics>();
			Scene.step();
			Assert.InRange(body.angularVelocity, 5f, 10f);
			Assert.InRange(body.velocityX, 30f, 70f);
			// The lower bound 10 - 1.2 allows the vertical speed to have already lost 1.2 to the
			// -60 acceleration during the first step.
			Assert.InRange(body.velocityY, 10f - 1.2f, 30f);
			Assert.Equal(-60f, body.accelerationY);
			Assert.Equal(0f, body.gravity);

			// After 41 steps the body is checked over one more step: it moves right and down and
			// its z rotation keeps growing from a positive value.
			Scene.step(40);
			Vector3 before = body.transform.position;
			float turned = body.transform.localEulerAngles.z;
			Scene.step();
			Assert.True(body.transform.position.x > before.x && body.transform.position.y < before.y);
			Assert.True(body.transform.localEulerAngles.z > turned && turned > 0f);
			// 52 steps in all pass timeToKill 1, so the pooled unit is despawned.
			Scene.step(10);
			Assert.False(dead.gameObject.active);
		}
	}

	[Fact]
	public void kamikazeWarningSitsUnderTheCameraAndFollowsThePlayer()
	{
		using (Scene scene = new Scene())
		{
			TPlayer player = Scene.add<TPlayer>("Player");
			player.character = new GameObject("Character");
			player.character.transform.position = new Vector3(0, 3, 0);
			TKamikazeWarning warning = Scene.add<TKamikazeWarning>("Warning");

			warning.setWithCamera();
			Assert.Same(scene.camera.transform, warning.transform.parent);
			// Compared as text because Vector3.ToString rounds each axis to one decimal with the
			// invariant culture, so float noise cannot fail the check.
			Assert.Equal("(4.4, 3.0, 9.9)", warning.transform.localPosition.ToString());

			player.character.transform.position = new Vector3(0, -2, 0);
			Scene.step();
			// One step later the warning's world y has followed the character's y of -2.
			Assert.Equal(-2f, warning.transform.position.y);
		}
	}

	[Fact]
	public void dontDestroyOnLoadKeepsItsObjectOnly()
	{
		using (new Scene())
		{
			GameObject kept = Scene.add<DontDestroyOnLoad>("Kept").gameObject;
			GameObject other = new GameObject("Other");
			Application.LoadLevel("mainMenu");
			Scene.step();
			Assert.Same(kept, GameObject.Find("Kept"));
			// The load is expected to destroy Other, which then compares equal to null, while Kept
			// is found as the same object.
			Assert.True(other == null);
		}
	}

	[Fact]
	public void collisionMessagesPrint()
	{
		using (Scene scene = new Scene())
		{
			GameObject test = Scene.add<Test>("Test").gameObject;
			test.SendMessage("OnControllerColliderHit", new ControllerColliderHit());
			test.SendMessage("OnCollisionEnter", new Collision());
			test.SendMessage("OnCollisionStay", new Collision());
			// Each message writes one line, in the order sent.
			Assert.Equal("hit\nhit 2\nhit stay\n", scene.log.ToString());
		}
	}

	[Fact]
	public void resolutionOverrideMatchesOnlyItsExactSize()
	{
		// Match is true only for the exact width and height; one pixel off or another width fails.
		tk2dCameraResolutionOverride resolution = new tk2dCameraResolutionOverride { width = 960, height = 640 };
		Assert.True(resolution.Match(960, 640));
		Assert.False(resolution.Match(960, 641));
		Assert.False(resolution.Match(1136, 640));
	}
}
