/*
 * Builds single game components on bare GameObjects, wires their fields by hand and calls them the
 * way their callers would, then checks the state each call leaves behind. Tests that need pools or
 * managers call StartGame first, and the rest run without it. Make and Obj create the objects.
 * Pool looks a SpawnPool up by name in PoolManager.Pools. Seconds advances engine time in
 * quarter-second frames, so each timed assertion depends on how many such frames pass. Tests that
 * change EngineHost language or platform put the old value back in a finally block, so later tests
 * see the default.
 */
using System.Collections.Generic;
using DefineType;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Components no scene here uses, each built in the test and called as its callers would.
public class ComponentTests : GameTest
{
	/// <summary>
	/// Sets the active flag before AddComponent, so a component made with active false gets no
	/// enable callback until the test activates it after wiring its fields.
	/// </summary>
	static T Make<T>(bool active = true, string name = "Part") where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	static GameObject Obj(string name = "Obj", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static SpawnPool Pool(string name) { return PoolManager.Pools[name]; }

	/// <summary>
	/// Runs whole 0.25 s frames until the remaining time is zero or below. Seconds(1) runs 4 frames
	/// and Seconds(1.25f) runs 5. A value that is not a multiple of 0.25, such as 0.1, still runs
	/// one full frame.
	/// </summary>
	static void Seconds(float s) { for (; s > 0; s -= 0.25f) EngineHost.Frame(0.25f); }

	/// <summary>
	/// With Count 2, the loop calls Check hits − 1 times and the box must still be spawned, so a
	/// Gold box with hits 1 gets no loop call. The two Checks after that must despawn it, and the
	/// second of them lands on an already despawned box. Only Honey adds honey, and only Block
	/// leaves "0" in its count text.
	/// </summary>
	[Theory]
	[InlineData(Box.Type.Block, 2, 0)]
	[InlineData(Box.Type.Gold, 1, 0)]
	[InlineData(Box.Type.AddBall, 1, 0)]
	[InlineData(Box.Type.Honey, 2, 1)]
	public void BoxBreaksAfterItsHits(Box.Type type, int hits, int honey)
	{
		StartGame();
		// A pooled GuideBall only hosts the Box, so IsSpawned on its transform shows whether the
		// Box gave itself back to the pool.
		Transform t = Pool("GamePlayPoolManager").Spawn("GuideBall");
		Box box = t.gameObject.AddComponent<Box>();
		box.CountText = t.gameObject.AddComponent<TextMeshPro>();
		box.CurrentType = type;
		box.Count = 2;
		for (int i = 1; i < hits; i++) box.Check();
		Assert.True(Pool("GamePlayPoolManager").IsSpawned(t));
		box.Check();
		box.Check();
		Assert.False(Pool("GamePlayPoolManager").IsSpawned(t));
		Assert.Equal(honey, (int)GameScoreManager.Instance.currentHoney);
		Assert.Equal(type == Box.Type.Block ? "0" : null, box.CountText.text);
	}

	[Fact]
	public void BallArrowViewLaysOutTheGuide()
	{
		StartGame();
		BallArrowView view = Make<BallArrowView>();
		view.BallArrow = Obj();
		view.StartPoint = Obj("Start", false);
		view.BallCountText = Make<TextMeshPro>();
		view.guideBallCount = 3;
		view.lineDistanceMin = 0.5f;
		view.lineDistanceMax = 2;
		view.sensitivityUpDown = 1;
		// ShowBall moves the hidden StartPoint to the given point, which is the first assertion.
		view.ShowBall(new Vector3(1, 2, 0));
		Assert.Equal(new Vector3(1, 2, 0), view.StartPoint.transform.position);
		// A drag of 0.5 toward (−1,1) is inside the 0.5–2 range. The third guide ball must sit at
		// local (0,2,0) with scale 0.75, and the view must turn to 45° about z, the angle of
		// (−1,1).
		view.DragBall(0.5f, new Vector3(-1, 1, 0));
		Assert.Equal(new Vector3(0, 2, 0), view.guideBallList[2].localPosition);
		Assert.Equal(new Vector3(0.75f, 0.75f, 1), view.guideBallList[2].localScale);
		Assert.Equal(45, view.transform.eulerAngles.z, 3);
		// A drag of 9 is past lineDistanceMax, so the guide list must be emptied and the arrow
		// hidden.
		view.DragBall(9, new Vector3(1, 0, 0));
		Assert.Empty(view.guideBallList);
		Assert.False(view.BallArrow.activeSelf);
		view.SetBallCount(3);
		Assert.Equal("x3", view.BallCountText.text);
		// After a count of 0, HideBall must hide both the count text and the start point.
		view.SetBallCount(0);
		view.HideBall();
		Assert.False(view.BallCountText.gameObject.activeSelf || view.StartPoint.activeSelf);
	}

	/// <summary>
	/// Each row gives the number of Block_ colliders stacked 0.5 apart at x −1.5, with two Wall
	/// colliders above them. The expected height is the y of the first Wall, 0.5 × rows. Zero or
	/// two blocks leave the camera at z −15, and six blocks pull it back to −17.5.
	/// </summary>
	[Theory]
	[InlineData(0, 0, -15)]
	[InlineData(2, 1, -15)]
	[InlineData(6, 3, -17.5f)]
	public void CameraCheckerFramesTheFirstEmptyRow(int rows, float y, float z)
	{
		CameraChecker checker = Make<CameraChecker>();
		checker.mCamera = Make<Camera>();
		checker.mCamera.transform.position = new Vector3(0, 0, -10);
		checker.screenPoint = Obj().transform;
		checker.cameraMovePos = Obj().transform;
		checker.cameraMovePos.localPosition = new Vector3(0, 7, 0);
		for (int i = 0; i < rows + 2; i++)
		{
			BoxCollider block = Make<BoxCollider>(true, i < rows ? "Block_" + i : "Wall");
			block.transform.position = new Vector3(-1.5f, 0.5f * i, 0);
			block.size = new Vector3(0.2f, 0.2f, 1);
		}
		// Reset starts the check, and one second of frames lets the camera and move point settle
		// before they are read.
		checker.Reset();
		Seconds(1);
		Assert.Equal(y, checker.cameraMovePos.localPosition.y, 3);
		Assert.Equal(z, checker.mCamera.transform.localPosition.z, 3);
	}

	[Fact]
	public void CamerasFollowTheirTargets()
	{
		CameraFollow follow = Make<CameraFollow>();
		follow.target = Obj().transform;
		follow.target.position = new Vector3(10, 0, 0);
		follow.speed = 6;
		// Target at x 10 and speed 6: after one frame the follower must sit at x 1, a tenth of the
		// way there.
		Frames(1);
		Assert.Equal(new Vector3(1, 0, 0), follow.transform.position);

		CameraUpMove up = Make<CameraUpMove>();
		up.CharacterMover = Obj().transform;
		up.CharacterMover.position = new Vector3(2, 5, 4);
		up.Camera_0 = Obj().transform;
		up.Gameplay_3D = Obj().transform;
		// StartFollow must reparent Camera_0 under the mover and place it at (3,0,3) from a
		// character at (2,5,4). StopFollow must return Camera_0 to Gameplay_3D and zero the local
		// position.
		up.StartFollow();
		Assert.Equal(new Vector3(3, 0, 3), up.transform.localPosition);
		Assert.Same(up.transform, up.Camera_0.parent);
		up.StopFollow();
		Assert.Same(up.Gameplay_3D, up.Camera_0.parent);
		Assert.Equal(Vector3.zero, up.transform.localPosition);
	}

	[Fact]
	public void ComboLightsStepsAndEndsAfterItsWindow()
	{
		ComboManager combo = Make<ComboManager>();
		combo.ComboImgs = new GameObject[7];
		for (int i = 0; i < 7; i++) combo.ComboImgs[i] = Obj();
		// Seven images and eight combos: the count keeps going past the last image while every
		// image stays lit.
		combo.Reset();
		Assert.DoesNotContain(combo.ComboImgs, img => img.activeSelf);
		for (int i = 0; i < 8; i++) combo.AddCombo();
		Assert.Equal(8, combo.comboCount);
		Assert.All(combo.ComboImgs, img => Assert.True(img.activeSelf));
		// The combo survives two seconds without a hit, and a new hit restarts the wait. It must
		// end between 2 and 3.5 seconds after the last hit, which resets the count to 0 and turns
		// every image off.
		Seconds(2);
		combo.AddCombo();
		Seconds(2);
		Assert.Equal(9, combo.comboCount);
		Seconds(1.5f);
		Assert.Equal(0, combo.comboCount);
		Assert.DoesNotContain(combo.ComboImgs, img => img.activeSelf);
	}

	[Fact]
	public void AttackButtonRunsTwoSecondsAndLocksFive()
	{
		AttackButton button = Make<AttackButton>();
		button.circleImg = Make<Image>();
		// At 2.5 s the run must be over and the fill must be 0.5. A click then must be ignored.
		// Three seconds later, 5.5 s after the first click, a click must start a new run.
		button.ClickButton();
		Assert.True(button.isRun);
		Seconds(2.5f);
		Assert.False(button.isRun);
		Assert.Equal(0.5f, button.circleImg.fillAmount, 2);
		button.ClickButton();
		Assert.False(button.isRun);
		Seconds(3);
		button.ClickButton();
		Assert.True(button.isRun);
	}

	[Fact]
	public void EffectManagerShowsShieldAndReturnsArrowHit()
	{
		StartGame();
		Transform target = Obj("Target").transform;
		target.position = new Vector3(1, 2, 0);
		EffectManager.Instance.Src_Effect_Shield = Obj("Shield");
		// The shield copy must become a child of the target at local zero. The arrow hit must be
		// spawned from PoolManager_Game at the target's position and despawned within 1.25 s.
		EffectManager.Instance.ShowEffect_Shield(target);
		Assert.Equal(Vector3.zero, target.GetChild(0).localPosition);
		EffectManager.Instance.PlayArrowHit(target);
		Transform hit = GameObject.Find("ArrowHit001").transform;
		Assert.Equal(target.position, hit.position);
		Seconds(1.25f);
		Assert.False(Pool("PoolManager_Game").IsSpawned(hit));
	}

	[Fact]
	public void CharacterFxAnchorsGiveBackTheirEffectsOnDestroy()
	{
		StartGame();
		// Two pooled Fx_Hit effects and one plain object hang under the anchor. Destroying the
		// controller must give both effects back to the pool, which puts them back under the
		// pool's transform. The plain child must survive with no parent.
		CharacterFXPositonController fx = Make<CharacterFXPositonController>();
		fx.Position_FxHit = Obj("Anchor").transform;
		fx.Position_FxHit.SetParent(fx.transform);
		Transform hit = Pool("PoolManager").Spawn("Fx_Hit");
		hit.SetParent(fx.Position_FxHit);
		Transform other = Obj("Other").transform;
		other.SetParent(fx.Position_FxHit);
		Transform hit2 = Pool("PoolManager").Spawn("Fx_Hit");
		hit2.SetParent(fx.Position_FxHit);
		Object.Destroy(fx.gameObject);
		Frames(1);
		Assert.False(Pool("PoolManager").IsSpawned(hit) || Pool("PoolManager").IsSpawned(hit2));
		Assert.True(hit != null && hit.parent == Pool("PoolManager").transform && hit2 != null && other != null && other.parent == null);
	}

	[Fact]
	public void SmallComponentsDoTheirOneJob()
	{
		StartGame();
		GameFSMManager fsm = Make<GameFSMManager>();
		// The second Despawn of the same transform must not throw and must leave it despawned.
		Transform t = fsm.Spawn("Fx_Hit");
		Assert.True(Pool("PoolManager").IsSpawned(t));
		fsm.Despawn(t);
		fsm.Despawn(t);
		Assert.False(Pool("PoolManager").IsSpawned(t));

		DemoPlayManager demo = DemoPlayManager.Instance;
		Frames(1);
		// A second Play while already in Demo leaves the state at Demo, and Stop returns it to
		// None.
		demo.Play();
		demo.Play();
		Assert.Equal(DemoPlayManager.State.Demo, demo.currentState);
		demo.Stop();
		Assert.Equal(DemoPlayManager.State.None, demo.currentState);

		// Created inactive so that the Animator is wired before activation, when "Move" must start
		// playing.
		DummyPlayDoves doves = Make<DummyPlayDoves>(false);
		doves.anim = Make<Animator>();
		doves.gameObject.SetActive(true);
		Assert.Equal("Move", doves.anim.playing);

		// MainShopPanel3D must switch its own GameObject off as soon as it is added.
		Assert.False(Make<MainShopPanel3D>().gameObject.activeSelf);

		InGameLvUp lv = Make<InGameLvUp>();
		lv.Exp = Obj();
		lv.LvUp = Obj("LvUp", false);
		lv.SetSkillUpButton();
		Assert.True(!lv.Exp.activeSelf && lv.LvUp.activeSelf);
		lv.SetLevelGauge();
		Assert.True(lv.Exp.activeSelf && !lv.LvUp.activeSelf);

		GaugeBar gauge = Make<GaugeBar>();
		gauge.Gauge = Make<Image>();
		gauge.SetGauge(0.3f);
		Assert.Equal(0.3f, gauge.Gauge.fillAmount);
	}

	[Theory]
	[InlineData(SystemLanguage.English, SystemLanguage.English, true)]
	[InlineData(SystemLanguage.French, SystemLanguage.English, true)]
	[InlineData(SystemLanguage.Korean, SystemLanguage.English, false)]
	[InlineData(SystemLanguage.Korean, SystemLanguage.Korean, true)]
	public void LocalizationOnOffShowsTheDeviceLanguage(SystemLanguage device, SystemLanguage select, bool shown)
	{
		// Only a device language equal to selectLanguage keeps the item active, except that a
		// French device also counts as English. A Korean device hides an English item.
		SystemLanguage old = EngineHost.Language;
		EngineHost.Language = device;
		try
		{
			LocalizationOnOff item = Make<LocalizationOnOff>(false);
			item.selectLanguage = select;
			item.gameObject.SetActive(true);
			Assert.Equal(shown, item.gameObject.activeSelf);
		}
		finally { EngineHost.Language = old; }
	}

	[Fact]
	public void IrvManagerIsConnectedOnceTheServerAnswers()
	{
		IRVManager irv = Make<IRVManager>();
		irv.irv = irv.gameObject.AddComponent<InternetReachabilityVerifier>();
		Assert.False(irv.IsConnected());
		// IsConnected is false right after creation and must turn true within 300 frames. Setting
		// status to Error must make it false again.
		Assert.True(RunUntil(() => irv.IsConnected(), 300));
		irv.irv.status = InternetReachabilityVerifier.Status.Error;
		Assert.False(irv.IsConnected());
	}

	[Fact]
	public void GameStartManagerSlidesAlongWallsAndPicksPositions()
	{
		GameStartManager gsm = Make<GameStartManager>();
		Vector3 dir = new Vector3(1, 0, 1);
		// With nothing in the way the direction comes back unchanged. An untagged collider is
		// ignored. A "Wall" at x 0.5 removes the x part, giving (0,0,1). A "Mob" at z 0.5 then
		// removes z as well, giving zero.
		Assert.Equal(dir, gsm.CheckPositionArea(Vector3.zero, dir));
		BoxCollider wall = Make<BoxCollider>(true, "WallX");
		wall.transform.position = new Vector3(0.5f, 0, 0);
		wall.size = new Vector3(0.2f, 5, 5);
		Assert.Equal(dir, gsm.CheckPositionArea(Vector3.zero, dir));
		wall.tag = "Wall";
		Assert.Equal(new Vector3(0, 0, 1), gsm.CheckPositionArea(Vector3.zero, dir));
		BoxCollider mob = Make<BoxCollider>(true, "MobZ");
		mob.transform.position = new Vector3(0, 0, 0.5f);
		mob.size = new Vector3(5, 5, 0.2f);
		mob.tag = "Mob";
		Assert.Equal(Vector3.zero, gsm.CheckPositionArea(Vector3.zero, dir));

		gsm.GamePanCube = Make<BoxCollider>(true, "Pan");
		gsm.GamePanCube.size = new Vector3(4, 1, 2);
		// Turned −45° about y, the random point must lie at height 1 and within ±2 on x and ±1 on
		// z, the half sizes of the 4×2 pan cube.
		Vector3 p = Quaternion.Euler(0, -45, 0) * gsm.GetRandomPosition();
		Assert.True(p.y > 0.999f && p.y < 1.001f && Mathf.Abs(p.x) <= 2.001f && Mathf.Abs(p.z) <= 1.001f, p.ToString());
	}

	[Theory]
	[InlineData(ResponseCode.Success, "A,B")]
	[InlineData(ResponseCode.AlreadyUser, "A,B")]
	[InlineData(ResponseCode.Fail, null)]
	public void GhostPlayDropsOwnNickname(ResponseCode code, string names)
	{
		InstantDeviceID.Instance.SetNickName("Me");
		MGSceneManager.Instance.LoadingView = Obj("Loading", false);
		GameStartManager gsm = Make<GameStartManager>();
		// Success and AlreadyUser must keep the list without any "Me" entry, giving "A,B", and
		// show the loading view. Fail must leave ghostData null and the view hidden.
		gsm.Protocol_GetGhostPlay_Complete(code, "{\"NickNameList\":[\"A\",\"Me\",\"Me\",\"B\"]}");
		Assert.Equal(names, gsm.ghostData == null ? null : string.Join(",", gsm.ghostData.NickNameList));
		Assert.Equal(names != null, MGSceneManager.Instance.LoadingView.activeSelf);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, false)]
	[InlineData(RuntimePlatform.Android, true)]
	public void ShareButtonHidesItsFrameOnIphone(RuntimePlatform platform, bool frame)
	{
		// An iPhone platform must hide the share frame on enable, and Android must keep it shown.
		RuntimePlatform old = EngineHost.Platform;
		EngineHost.Platform = platform;
		try
		{
			Button_Share share = Make<Button_Share>(false);
			share.Frame = Obj();
			share.gameObject.SetActive(true);
			Assert.Equal(frame, share.Frame.activeSelf);
		}
		finally { EngineHost.Platform = old; }
	}
}
