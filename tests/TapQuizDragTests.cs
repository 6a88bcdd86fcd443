/*
 * Drives input-based scripts through Host.Press, Move and Release, or through Scene.Tap and Drag,
 * on scenes built with Scene. These cover tap buttons that send messages, the ads detector, the
 * quiz with its answer checker, the drag tool, and the scripts the tool hits: CheckupCollision,
 * LaserCollision, EyeTreatmentCollision and PicturesLasers. Targets get a BoxCollider2D so the
 * pointer or the dragged tool can touch them, and they are placed 2 or more units apart so each
 * tap or move reaches exactly one. The quiz and the eye chart each choose an answer the test must
 * read back before it can pick a wrong one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TapQuizDragTests
{
	/// <summary>
	/// Recorder is the message target for ButtonClicked and the ads detector. Hit logs each value
	/// it receives, and a null, as from a message sent without a parameter, is stored as "no
	/// value".
	/// </summary>
	class Recorder : MonoBehaviour
	{
		public List<object> got = new List<object>();

		void Hit(object value)
		{
			got.Add(value ?? "no value");
		}
	}

	[Fact]
	public void ButtonSendsItsParameterOnlyOnATapThatBeginsOnIt()
	{
		Scene.New();
		var target = Scene.Add<Recorder>("Target", 20, 20);
		var indicator = Scene.Make("Indicator");
		for (int i = 0; i < 3; i++)
		{
			// The buttons sit at x 0, 2 and 4. Button 0 carries an int, button 1 a string and
			// button 2 nothing, to cover each parameter case.
			var button = Scene.Make("Button" + i, 2 * i, 0);
			button.AddComponent<BoxCollider2D>();
			var clicked = button.AddComponent<ButtonClicked>();
			clicked.TragetObject = target.gameObject;
			clicked.SendMessageToTraget = "Hit";
			clicked.IndicatorOff = indicator;
			if (i == 0)
				clicked.IntParameter = 3;
			if (i == 1)
				clicked.StringParameter = "eye";
		}
		Scene.Start();
		// A tap at (10, 10) hits no button, so nothing is sent and the indicator stays on.
		Scene.Tap(10, 10);
		Assert.Empty(target.got);
		Assert.True(indicator.activeSelf);
		// This press starts above Button0 and only moves onto it before release. No message is
		// expected, so a tap must begin on the button.
		Host.Press(new Vector2(0, 5));
		Host.Move(new Vector2(0, 0));
		Host.Release();
		Assert.Empty(target.got);
		Scene.Tap(0);
		Scene.Tap(2);
		Scene.Tap(4);
		// Each tap on a button sends that button's parameter to Target. A successful tap also
		// hides IndicatorOff and plays btnpress.
		Assert.Equal(new object[] { 3, "eye", "no value" }, target.got);
		Assert.False(indicator.activeSelf);
		Assert.True(Scene.Playing(SoundName.btnpress));
	}

	[Fact]
	public void AdsTapDetectorAndCharacterButtonsToggle()
	{
		Scene.New();
		var target = Scene.Add<Recorder>("Target", 20, 20);
		var detector = Scene.Add<ClickedDetactorAds>("Ads", 5, 5);
		detector.TragetObject = target.gameObject;
		detector.SendMessageToTraget = "Hit";
		var buttons = new[] { Scene.Make("Boy"), Scene.Make("Girl"), Scene.Make("Other") };
		var toggle = Scene.Make("Toggle", 0, 0);
		toggle.AddComponent<BoxCollider2D>();
		toggle.AddComponent<CharcterButton>().buttons = buttons;
		var clicked = toggle.AddComponent<ButtonClicked>();
		clicked.TragetObject = toggle;
		clicked.SendMessageToTraget = "ClickedButton";
		Scene.Start();
		// No collider was added to Ads in setup, so ClickedDetactorAds is expected to add a
		// BoxCollider2D itself.
		Assert.NotNull(detector.GetComponent<BoxCollider2D>());
		Scene.Tap(5, 5);
		// The ads detector sends Hit with no parameter, which is logged as "no value".
		Assert.Equal(new object[] { "no value" }, target.got);
		Scene.Tap(0);
		// Each tap on Toggle makes ButtonClicked call ClickedButton on CharcterButton. From all
		// shown it goes to only the second, then to only the first, with the third hidden both
		// times.
		Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.activeSelf));
		Scene.Tap(0);
		Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.activeSelf));
	}

	[Fact]
	public void QuizAsksEndAfterItemsThenEndsTheScene()
	{
		Scene.New();
		var items = new[] { Scene.Make("A"), Scene.Make("B"), Scene.Make("C") };
		var positions = new[] { Scene.Make("P1", 0, -5), Scene.Make("P2", 2, -5), Scene.Make("P3", 4, -5) };
		var correct = Scene.Make("Correct", active: false);
		var wrong = Scene.Make("Wrong", active: false);
		var quiz = Scene.Add<ActiveItems>("Quiz");
		// Host.Set assigns fields by name. ObjectToActive holds the three items, and the checker's
		// Position holds one marker spot per answer.
		Host.Set(quiz, "ObjectToActive", items);
		quiz.EndAfter = 3;
		var checker = Scene.Add<AnswerChecker>("Checker");
		Host.Set(checker, "Position", positions);
		Host.Set(checker, "Correct", correct);
		Host.Set(checker, "Wrong", wrong);
		checker.Sounds = new[] { SoundName.logo, SoundName.selection, SoundName.mainmenu };
		checker.SceneEnded = Scene.Make("End", active: false);
		for (int n = 1; n <= 3; n++)
		{
			// Answer n sits at x 2n−2 (0, 2 or 4) and sends CheckAnswer with n, matching the
			// 1-based ActiveItems.Ans.
			var button = Scene.Make("Answer" + n, 2 * n - 2, 0);
			button.AddComponent<BoxCollider2D>();
			var clicked = button.AddComponent<ButtonClicked>();
			clicked.TragetObject = checker.gameObject;
			clicked.SendMessageToTraget = "CheckAnswer";
			clicked.IntParameter = n;
		}
		Scene.Start();

		// Ans%3+1 always picks a different answer in the range 1 to 3: Ans 1 gives 2, Ans 2 gives
		// 3, and Ans 3 gives 1.
		int miss = ActiveItems.Ans % 3 + 1;
		Scene.Tap(2 * miss - 2);
		Assert.True(wrong.activeSelf);
		Assert.False(correct.activeSelf);
		// The Wrong marker is moved to the tapped answer's x, and it is hidden again by 0.6 s.
		Assert.Equal(2 * miss - 2, wrong.transform.position.x);
		Assert.True(Scene.Playing(SoundName.wrong));
		Host.Run(0.6f);
		Assert.False(wrong.activeSelf);

		// Ans is read again each round, because the quiz is expected to pick a new answer after
		// each correct one. Only item Ans−1 is shown during a round.
		for (int round = 1; round <= 3; round++)
		{
			Assert.False(checker.SceneEnded.activeSelf);
			int ans = ActiveItems.Ans;
			Assert.Equal(new[] { ans - 1 }, Enumerable.Range(0, 3).Where(i => items[i].activeSelf));
			// Stopping sounds first ensures the check below sees the sound started by this tap,
			// not one left over from the last round.
			ProjectManager.MFX.StopAll();
			Scene.Tap(2 * ans - 2);
			Assert.True(correct.activeSelf);
			Assert.Equal(2 * ans - 2, correct.transform.position.x);
			Assert.True(Scene.Playing(checker.Sounds[ans - 1]));
		}
		// The wrong tap did not count: three correct answers reach EndAfter 3 and show SceneEnded.
		Assert.True(checker.SceneEnded.activeSelf);
		Host.Run(0.6f);
		Assert.False(correct.activeSelf);
	}

	[Fact]
	public void DraggedToolFollowsThePointerAndGoesBackOnRelease()
	{
		Scene.New();
		var drag = Scene.Tool();
		var sprite = drag.GetComponent<SpriteRenderer>();
		sprite.enabled = false;
		// moveAway 1 raises the tool by one unit while it is held, on top of the pointer offset.
		drag.moveAway = 1;
		drag.spriteToChange = new[] { new Sprite(), new Sprite() };
		drag.indicator = Scene.Make("Indicator");
		drag.ClickOnOff = Scene.Make("Click", 10, 10, active: false);
		drag.ClickOnOff.AddComponent<SoundPlay>().Sound = SoundName.dragdrop;
		var eye = Scene.Add<EyeBallController>("Eye", 0, -5);
		eye.xmin = -1;
		eye.xmax = 1;
		eye.ymin = -6;
		eye.ymax = -4;
		Scene.Start();

		// A press at (3, 3) misses the tool, so check stays false.
		Host.Press(new Vector2(3, 3));
		Assert.False(drag.check);
		Host.Release();
		Host.Press(new Vector2(0.2f, 0.2f));
		Assert.True(sprite.enabled);
		Assert.Same(drag.spriteToChange[1], sprite.sprite);
		Assert.True(drag.ClickOnOff.activeSelf);
		Assert.False(drag.indicator.activeSelf);
		Assert.True(Scene.Playing(SoundName.btnpress));
		// Pressed at (0.2, 0.2), the tool keeps that grab offset and rises by moveAway 1. It sits
		// at (0, 1) here, and after the pointer moves to (3, −5.5) it sits at (2.8, −4.7).
		Assert.Equal(new Vector3(0, 1), drag.transform.position);
		Host.Move(new Vector2(3, -5.5f));
		Assert.Equal(2.8f, drag.transform.position.x, 3);
		Assert.Equal(-4.7f, drag.transform.position.y, 3);
		// The eye follows the pointer, clamped to its box: x 3 is cut to xmax 1, and y −5.5
		// already lies within −6 to −4.
		Assert.Equal(new Vector3(1, -5.5f), eye.transform.position);
		Assert.True(Scene.Playing(SoundName.dragdrop));

		// On release the tool returns to its start, the first sprite comes back, ClickOnOff is
		// hidden and its dragdrop sound stops. The eye returns to (0, −5) after one frame.
		Host.Release();
		Assert.Equal(new Vector3(0, 0), drag.transform.position);
		Assert.Same(drag.spriteToChange[0], sprite.sprite);
		Assert.False(drag.ClickOnOff.activeSelf);
		Assert.False(Scene.Playing(SoundName.dragdrop));
		Host.Frame();
		Assert.Equal(new Vector3(0, -5), eye.transform.position);
	}

	[Fact]
	public void ToolHitShowsTheNextStepAndEndsTheDrag()
	{
		Scene.New();
		var drag = Scene.Tool();
		var target = Scene.Make("Eye", 4, 0);
		target.AddComponent<BoxCollider2D>();
		var checkup = target.AddComponent<CheckupCollision>();
		checkup.ObjectToActive = new[] { Scene.Make("Next", active: false) };
		checkup.ObjectToDeactive = new[] { Scene.Make("Old") };
		Scene.Start();
		// The tool is held and moved onto the target at x 4, and one frame runs before the checks.
		Host.Press(new Vector2(0, 0));
		Host.Move(new Vector2(4, 0));
		Host.Frame();
		Assert.True(Scene.Playing(SoundName.dragdrop));
		Assert.True(checkup.ObjectToActive[0].activeSelf);
		Assert.False(checkup.ObjectToDeactive[0].activeSelf);
		// The hit ends the drag: check is false, and a later move leaves the tool at x 4.
		Assert.False(drag.check);
		Host.Move(new Vector2(6, 0));
		Assert.Equal(4, drag.transform.position.x);
	}

	[Fact]
	public void ConditionalHitsOnAllTargetsAddUpThenStartAgain()
	{
		Scene.New();
		var drag = Scene.Tool();
		var next = Scene.Make("Next", active: false);
		var deactive = new[] { Scene.Make("Old"), Scene.Make("Tissue") };
		var animated = Scene.Make("Anim");
		var animator = animated.AddComponent<Animator>();
		animator.enabled = false;
		// Both targets share one Next, one Old and Tissue list and one Animator, and each needs
		// noOfCollision 2. Only A sets tissue.
		var targets = new[] { Scene.Make("A", 4, 0), Scene.Make("B", 0, 4) }.Select(t =>
		{
			t.AddComponent<BoxCollider2D>();
			var c = t.AddComponent<CheckupCollision>();
			c.conditional = true;
			c.noOfCollision = 2;
			c.ObjectToActive = new[] { next };
			c.ObjectToDeactive = deactive;
			c.AnimatorOnOff = animated;
			c.delayAnim = 0.5f;
			return c;
		}).ToArray();
		targets[0].tissue = true;
		Scene.Start();

		// The first hit, on A, starts the animator and hides Tissue but not Old, and Next stays
		// hidden. Scene.Drag releases, so the tool is back at x 0.
		Scene.Drag(new Vector2(0, 0), new Vector2(4, 0));
		Assert.True(animator.enabled);
		Assert.False(deactive[1].activeSelf);
		Assert.True(deactive[0].activeSelf);
		Assert.False(next.activeSelf);
		Assert.Equal(0, drag.transform.position.x);
		// delayAnim 0.5 turns the animator off again by 0.6 s.
		Host.Run(0.6f);
		Assert.False(animator.enabled);
		// The second hit, this time on B, shows Next and hides Old, so hits on different targets
		// add up.
		Scene.Drag(new Vector2(0, 0), new Vector2(0, 4));
		Assert.True(next.activeSelf);
		Assert.False(deactive[0].activeSelf);

		// After Next is hidden again, one more drag does not bring it back, but the following drag
		// onto B does, so counting starts over after reaching 2.
		next.SetActive(false);
		Scene.Drag(new Vector2(0, 4), new Vector2(4, 0));
		Assert.False(next.activeSelf);
		Scene.Drag(new Vector2(0, 0), new Vector2(0, 4));
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void LaserCountsHitsWithItsColliderOffBetweenThem()
	{
		Scene.New();
		var beam = Scene.Tool();
		var target = Scene.Make("Eye", 4, 0);
		target.AddComponent<BoxCollider2D>();
		var laser = target.AddComponent<LaserCollision>();
		laser.AnimDelay = true;
		// With noOfCollision 2 and AnimDelay set, a contact starts the animator and turns the
		// beam's collider off for the 0.5 s delay.
		laser.noOfCollision = 2;
		laser._delay = 0.5f;
		laser.AnimatorOnOff = Scene.Make("Anim", active: false);
		var animator = laser.AnimatorOnOff.AddComponent<Animator>();
		animator.enabled = false;
		laser.ObjectToActive = new[] { Scene.Make("Next", active: false) };
		Scene.Start();

		Host.Press(new Vector2(0, 0));
		Host.Move(new Vector2(4, 0));
		Host.Frame();
		Assert.True(animator.enabled);
		Assert.False(beam.GetComponent<BoxCollider2D>().enabled);
		Assert.False(laser.ObjectToActive[0].activeSelf);
		// After 0.6 s the animator is off, the beam's collider is back on, Next is shown and the
		// drag has ended.
		Host.Run(0.6f);
		Assert.False(animator.enabled);
		Assert.True(beam.GetComponent<BoxCollider2D>().enabled);
		Assert.True(laser.ObjectToActive[0].activeSelf);
		Assert.False(beam.check);
	}

	[Fact]
	public void LaserWithoutCountShowsItsTweensThenStepsAfterTheDelay()
	{
		Scene.New();
		Scene.Tool();
		var target = Scene.Make("Eye", 4, 0);
		target.AddComponent<BoxCollider2D>();
		var laser = target.AddComponent<LaserCollision>();
		// With isHasItween set, contact shows Ring with its scale and move helpers enabled, while
		// Old is hidden only after the 1 s _delay.
		laser.isHasItween = true;
		laser._delay = 1;
		var shown = Scene.Make("Ring", 10, 10, active: false);
		var scale = shown.AddComponent<iTweenScaleHelper>();
		scale.enabled = false;
		var move = shown.AddComponent<iTweenMoveHelper>();
		move.enabled = false;
		laser.ObjectToActive = new[] { shown };
		laser.ObjectToDeactive = new[] { Scene.Make("Old") };
		Scene.Start();

		Host.Press(new Vector2(0, 0));
		Host.Move(new Vector2(4, 0));
		Host.Frame();
		Assert.True(shown.activeSelf);
		Assert.True(scale.enabled && move.enabled);
		Assert.True(laser.ObjectToDeactive[0].activeSelf);
		Host.Run(1.1f);
		Assert.False(laser.ObjectToDeactive[0].activeSelf);
	}

	[Fact]
	public void TreatingEveryChildEnablesTheToolsNextStep()
	{
		Scene.New();
		var tool = Scene.Tool().gameObject;
		var spots = Scene.Make("Spots");
		var helpers = new[] { Scene.Make("S1", 4, 0), Scene.Make("S2", 0, 4) }.Select(s =>
		{
			s.transform.parent = spots.transform;
			// Each spot starts with a disabled collider and a scale helper aimed at zero.
			// Scene.Start is expected to enable the colliders of all children of ParentObject.
			s.AddComponent<BoxCollider2D>().enabled = false;
			var helper = s.AddComponent<iTweenScaleHelper>();
			helper.enabled = false;
			helper.scale = new Vector3(0, 0, 0);
			return helper;
		}).ToArray();
		tool.AddComponent<EyeTreatmentCollision>().ParentObject = spots;
		var next = tool.AddComponent<NextObjectActive>();
		next.enabled = false;
		next.onStart = true;
		next.NextObjects = new[] { Scene.Make("Done", active: false) };
		Scene.Start();
		Assert.True(helpers.All(h => h.GetComponent<BoxCollider2D>().enabled));

		// Held without release, the tool is moved onto S1 and later S2. Each touched spot gets its
		// helper enabled and its collider disabled.
		Host.Press(new Vector2(0, 0));
		Host.Move(new Vector2(4, 0));
		Host.Frame();
		Assert.True(helpers[0].enabled);
		Assert.False(helpers[0].GetComponent<BoxCollider2D>().enabled);
		// With S2 still untreated, 2.5 s is not enough: the NextObjectActive stays disabled until
		// every child is treated.
		Host.Run(2.5f);
		Assert.False(next.enabled);
		Host.Move(new Vector2(0, 4));
		Host.Frame();
		Host.Run(2.5f);
		// Once both spots are treated and 2.5 s pass, NextObjectActive is enabled and shows Done,
		// and S2's tween has shrunk it to an x scale of 0.
		Assert.True(next.enabled);
		Assert.True(next.NextObjects[0].activeSelf);
		Assert.Equal(0, helpers[1].transform.localScale.x, 3);
	}

	[Fact]
	public void EyeChartShowsTheBlurOfEachLensAndEndsOnTheRightOne()
	{
		Scene.New();
		var chart = Scene.Add<PicturesLasers>("Chart");
		chart.gameObject.AddComponent<BoxCollider2D>();
		chart.BlurImage = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		chart.Correct = Scene.Make("Correct", active: false);
		chart.Worng = Scene.Make("Wrong", active: false);
		chart.BlurImages = Scene.Make("Blur");
		var blur = chart.BlurImages.AddComponent<SpriteRenderer>();
		chart.ActiveObj = Scene.Make("Active", active: false);
		var active = chart.ActiveObj.AddComponent<SpriteRenderer>();
		chart.SceneEnded = Scene.Make("End", active: false);
		// Lenses 1 to 4 sit at x 10 to 40, away from the chart, and each is moved onto the chart
		// to make a choice.
		var lenses = Enumerable.Range(1, 4).Select(i =>
		{
			var lens = Scene.Make(i.ToString(), 10 * i, 10);
			lens.AddComponent<BoxCollider2D>();
			lens.AddComponent<SpriteRenderer>().sprite = new Sprite();
			return lens;
		}).ToArray();
		Scene.Start();
		// The chart's answer is the field ans, read by reflection and expected in the range 1 to
		// 4. ans%4+1 gives a different lens; for example, ans 4 gives 1.
		int ans = (int)typeof(PicturesLasers).GetField("ans", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
		Assert.InRange(ans, 1, 4);
		int miss = ans % 4 + 1;

		lenses[miss - 1].transform.position = new Vector3(0, 0);
		Host.Frame();
		Assert.True(chart.ActiveObj.activeSelf && active.enabled);
		Assert.False(lenses[miss - 1].GetComponent<SpriteRenderer>().enabled);
		// A wrong lens shows ActiveObj, hides the lens sprite and picks blur sprite |ans−miss|.
		// For example, ans 2 and miss 3 give BlurImage[1], and ans 4 and miss 1 give BlurImage[3].
		// ActiveObj and Wrong are hidden again by 1.1 s.
		Assert.Same(chart.BlurImage[Mathf.Abs(ans - miss)], blur.sprite);
		Assert.True(chart.Worng.activeSelf);
		Host.Run(1.1f);
		Assert.False(chart.ActiveObj.activeSelf || chart.Worng.activeSelf);

		// The right lens, given a null sprite, is placed at (0, 0.5). The sharp BlurImage[0] is
		// shown, ActiveObj's renderer is off and Correct appears, and SceneEnded follows after 1.1
		// s.
		lenses[ans - 1].GetComponent<SpriteRenderer>().sprite = null;
		lenses[ans - 1].transform.position = new Vector3(0, 0.5f);
		Host.Frame();
		Assert.True(chart.ActiveObj.activeSelf);
		Assert.False(active.enabled);
		Assert.Same(chart.BlurImage[0], blur.sprite);
		Assert.True(chart.Correct.activeSelf);
		Assert.False(chart.SceneEnded.activeSelf);
		Host.Run(1.1f);
		Assert.True(chart.SceneEnded.activeSelf);
	}
}
