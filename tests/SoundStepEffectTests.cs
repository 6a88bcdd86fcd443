/*
 * Checks the sound manager, timed step scripts, blinking sprites, spent effects and the character
 * and lips scripts inside scenes built by Scene, moving time forward with Host.Run and Host.Frame.
 * Each test begins with Scene.New, which resets the host and adds a SoundManager with one
 * AudioSource per SoundName, so sounds are checked through Scene.Playing. Components are added
 * while the scene root is inactive and wake only on Scene.Start. Several tests read static state
 * such as ProjectManager.MFX, ProjectManager.ChangeLips and WatchVideo.soundval, and the
 * assembly-level setting runs the tests one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SoundStepEffectTests
{
	[Fact]
	public void SoundManagerRegistersAndIsKeptAcrossSceneLoads()
	{
		// With MFX cleared, PlaySound and StopSound are expected to return without throwing,
		// because no manager has registered yet.
		ProjectManager.MFX = null;
		ProjectManager.PlaySound(SoundName.logo);
		ProjectManager.StopSound(SoundName.logo);
		// Scene.New activates the Sounds object, and the SoundManager on it must then be the
		// instance held in ProjectManager.MFX.
		Scene.New();
		Assert.Same(GameObject.Find("Sounds").GetComponent<SoundManager>(), ProjectManager.MFX);
		ProjectManager.PlaySound(SoundName.logo);
		Assert.True(Scene.Playing(SoundName.logo));
		ProjectManager.StopSound(SoundName.logo);
		Assert.False(Scene.Playing(SoundName.logo));
		// After scene 1 loads, the test root is gone, but MFX still passes Unity's object truth
		// check, so the manager outlived the old scene.
		SceneManager.LoadScene(1);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("Scene"));
		Assert.True(ProjectManager.MFX);
	}

	[Fact]
	public void PlayFormsStartOneOrManySoundsNowOrDelayedAndLooped()
	{
		Scene.New();
		var sounds = ProjectManager.MFX;
		// The six calls cover the overloads: sound alone, with delay, with delay and loop, with
		// loop, array with loop and delay, and array with delay. Only the two calls without a
		// delay start at once.
		sounds.Play(SoundName.logo);
		sounds.Play(SoundName.wrong, 0.5f);
		sounds.Play(SoundName.dragdrop, 0.5f, true);
		sounds.Play(SoundName.btnpress, true);
		sounds.Play(new[] { SoundName.mainmenu }, true, 0.5f);
		sounds.Play(new[] { SoundName.selection }, 0.5f);
		Assert.True(Scene.Playing(SoundName.logo) && Scene.Playing(SoundName.btnpress));
		Assert.False(Scene.Playing(SoundName.wrong) || Scene.Playing(SoundName.dragdrop) || Scene.Playing(SoundName.mainmenu) || Scene.Playing(SoundName.selection));
		// Running 0.6 s passes every 0.5 s delay above.
		Host.Run(0.6f);
		Assert.True(Scene.Playing(SoundName.wrong) && Scene.Playing(SoundName.dragdrop) && Scene.Playing(SoundName.mainmenu) && Scene.Playing(SoundName.selection));
		// The loop flags follow the calls: dragdrop, btnpress and mainmenu were asked to loop, and
		// wrong was not.
		Assert.Equal(new[] { true, true, true, false }, new[] { SoundName.dragdrop, SoundName.btnpress, SoundName.mainmenu, SoundName.wrong }.Select(n => sounds.GetSound(n).loop));

		sounds.StopAll();
		Assert.DoesNotContain(System.Enum.GetValues<SoundName>(), Scene.Playing);
		// Passing false clears the loop flag that mainmenu kept from its earlier looping play.
		sounds.Play(new[] { SoundName.mainmenu, SoundName.gameplay }, false);
		Assert.False(sounds.GetSound(SoundName.mainmenu).loop);
		sounds.Play(new[] { SoundName.logo });
		Assert.True(Scene.Playing(SoundName.mainmenu) && Scene.Playing(SoundName.gameplay) && Scene.Playing(SoundName.logo));
		sounds.StopAll();
		// PlayInUpdate is expected to start wrong at once, even while a 1 s delayed play of the
		// same sound is still pending.
		sounds.Play(SoundName.wrong, 1f);
		sounds.PlayInUpdate(SoundName.wrong);
		sounds.PlayInUpdate(SoundName.logo);
		Assert.True(Scene.Playing(SoundName.wrong) && Scene.Playing(SoundName.logo));
	}

	[Fact]
	public void StopFormsStopTheNamedOrAllButTheNamedSounds()
	{
		Scene.New();
		var sounds = ProjectManager.MFX;
		var all = System.Enum.GetValues<SoundName>();
		// Every sound is started first, so the Where filters below show, in enum order, exactly
		// which sounds each stop call left running.
		sounds.Play(all);
		sounds.Stop(SoundName.logo);
		sounds.Stop(new[] { SoundName.wrong, SoundName.dragdrop });
		Assert.Equal(new[] { SoundName.btnpress, SoundName.mainmenu, SoundName.selection, SoundName.gameplay }, all.Where(Scene.Playing));
		// StopExcept keeps only the named sound or sounds playing and stops all the others.
		sounds.StopExcept(SoundName.gameplay);
		Assert.Equal(new[] { SoundName.gameplay }, all.Where(Scene.Playing));
		sounds.Play(all);
		sounds.StopExcept(new[] { SoundName.logo, SoundName.wrong });
		Assert.Equal(new[] { SoundName.wrong, SoundName.logo }, all.Where(Scene.Playing));
		// StopAllSound and PlayAllSounds are checked only through AudioListener.volume: 0 after
		// muting and 1 after unmuting.
		sounds.StopAllSound();
		Assert.Equal(0, AudioListener.volume);
		sounds.PlayAllSounds();
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void SoundScriptsPlayAndStopTheirSounds()
	{
		Scene.New();
		// The logo is started before the scene wakes and is expected to be stopped once
		// Scene.Start runs the new scripts, while their own selection and btnpress sounds play.
		ProjectManager.MFX.Play(SoundName.logo);
		Scene.Add<SoundPlayer>("Music").Select = Select.selection;
		var play = Scene.Add<SoundPlay>("Play");
		play.Sound = SoundName.btnpress;
		var voice = Scene.Make("Voice", active: false);
		var ofObject = voice.AddComponent<PlaySoundofObject>();
		// Here name is the component's SoundName field, not the object's name text.
		ofObject.name = SoundName.wrong;
		ofObject.PlaySoundOnStart = true;
		ofObject.delay = 0.5f;
		Scene.Start();
		Assert.False(Scene.Playing(SoundName.logo));
		Assert.True(Scene.Playing(SoundName.selection) && Scene.Playing(SoundName.btnpress));
		// SendMessage calls StopSound and play by name, the same way a UI event would, so these
		// methods do not need to be public.
		play.SendMessage("StopSound");
		Assert.False(Scene.Playing(SoundName.btnpress));
		play.SendMessage("play");
		Assert.True(Scene.Playing(SoundName.btnpress));

		// The voice object starts inactive, so its 0.5 s start delay counts from this activation:
		// the sound is not playing at 0.4 s but is playing at 0.6 s.
		voice.SetActive(true);
		Host.Run(0.4f);
		Assert.False(Scene.Playing(SoundName.wrong));
		Host.Run(0.2f);
		Assert.True(Scene.Playing(SoundName.wrong));
		// Deactivating the object is expected to stop its sound at once.
		voice.SetActive(false);
		Assert.False(Scene.Playing(SoundName.wrong));
	}

	[Fact]
	public void SoundButtonFlipsTheSoundAndRepeatsTheLogoOnlyInSceneOne()
	{
		Scene.New();
		// A soundval of 0 is the muted setting, and the button built in the next load should show
		// icons[1] for it.
		WatchVideo.soundval = 0;
		var icons = new[] { new Sprite(), new Sprite() };
		SoundMainMenu button = null;
		// SceneBuilder runs on every LoadScene and builds a new SoundButton, so button always
		// refers to the one in the latest scene.
		Host.SceneBuilder = index =>
		{
			var g = new GameObject("SoundButton");
			g.AddComponent<SpriteRenderer>();
			button = g.AddComponent<SoundMainMenu>();
			button.SoundOnOff = icons;
		};
		SceneManager.LoadScene(0);
		Host.Frame();
		Host.Frame();
		Assert.Same(icons[1], button.GetComponent<SpriteRenderer>().sprite);
		// In scene 0 the logo is not expected to play, even after 1.1 s.
		Host.Run(1.1f);
		Assert.False(Scene.Playing(SoundName.logo));
		// ClickSound flips soundval from 0 to 1, sets the listener volume to match and switches to
		// the icons[0] sprite.
		button.SendMessage("ClickSound");
		Assert.Equal(1, WatchVideo.soundval);
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(icons[0], button.GetComponent<SpriteRenderer>().sprite);

		SceneManager.LoadScene(1);
		Host.Frame();
		Host.Frame();
		// The button built for scene 1 reads the static soundval set before the load, so it starts
		// with the on icon.
		Assert.Same(icons[0], button.GetComponent<SpriteRenderer>().sprite);
		Host.Run(1.1f);
		Assert.True(Scene.Playing(SoundName.logo));
		ProjectManager.MFX.StopAll();
		// After StopAll the logo is expected back between 4.5 and 5.1 s later, so in scene 1 it
		// keeps repeating.
		Host.Run(4.5f);
		Assert.False(Scene.Playing(SoundName.logo));
		Host.Run(0.6f);
		Assert.True(Scene.Playing(SoundName.logo));
		button.SendMessage("ClickSound");
		Assert.Equal(0, WatchVideo.soundval);
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(icons[1], button.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void NextObjectActiveStepsAfterItsDelayAlsoWhenEnabledLater()
	{
		Scene.New();
		// step runs on start with a 0.5 s delay: Next is still hidden at 0.4 s, and by 0.6 s Next
		// is shown and Old is hidden.
		var step = Scene.Add<NextObjectActive>("Step");
		step.onStart = true;
		step.delayTime = 0.5f;
		step.NextObjects = new[] { Scene.Make("Next", active: false) };
		step.ObjectToDeactive = new[] { Scene.Make("Old") };
		// later is disabled before the scene starts, so it does nothing until it is enabled. After
		// that, one frame is enough to show Last.
		var later = Scene.Add<NextObjectActive>("Later");
		later.enabled = false;
		later.onStart = true;
		later.NextObjects = new[] { Scene.Make("Last", active: false) };
		// idle keeps onStart false and is expected never to show its object.
		var idle = Scene.Add<NextObjectActive>("Idle");
		idle.NextObjects = new[] { Scene.Make("Never", active: false) };
		Scene.Start();
		Host.Run(0.4f);
		Assert.False(step.NextObjects[0].activeSelf);
		Host.Run(0.2f);
		Assert.True(step.NextObjects[0].activeSelf);
		Assert.False(step.ObjectToDeactive[0].activeSelf);
		Host.Run(1);
		Assert.False(later.NextObjects[0].activeSelf);
		later.enabled = true;
		Host.Frame();
		Assert.True(later.NextObjects[0].activeSelf);
		Assert.False(idle.NextObjects[0].activeSelf);
	}

	[Fact]
	public void TimedStepsHideShowAndAnimateAfterEachEnable()
	{
		Scene.New();
		// deactivationAfterTime hides its own object 0.5 s after being enabled. The second cycle
		// checks that the timer restarts on each re-enable.
		var timed = Scene.Add<deactivationAfterTime>("Timed");
		timed.endTime = 0.5f;
		// The two indicators differ only in b_animator. Both set b_itween, and every part starts
		// disabled so the script's effects can be seen.
		var indicators = new[] { true, false }.Select(animator =>
		{
			var g = Scene.Make("Indicator", active: false);
			g.AddComponent<SpriteRenderer>().enabled = false;
			g.AddComponent<Animator>().enabled = false;
			g.AddComponent<iTweenMoveHelper>().enabled = false;
			var script = g.AddComponent<indicatorEnableScript>();
			script.b_animator = animator;
			script.b_itween = true;
			return g;
		}).ToArray();
		var eyes = new[] { Scene.Make("Left"), Scene.Make("Right") };
		foreach (var eye in eyes)
			eye.AddComponent<Animator>().enabled = false;
		// CloseEye is expected to enable the Animator on each eye as soon as the scene starts.
		Scene.Add<CloseEye>("Eyes").Eyes = eyes;
		Scene.Start();
		Assert.True(eyes.All(e => e.GetComponent<Animator>().enabled));
		Host.Run(0.4f);
		Assert.True(timed.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(timed.gameObject.activeSelf);
		timed.gameObject.SetActive(true);
		Host.Run(0.4f);
		Assert.True(timed.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(timed.gameObject.activeSelf);

		foreach (var g in indicators)
			g.SetActive(true);
		// The renderers come on between 0.9 and 1.1 s after activation. After that, b_animator
		// true enables only the Animator, and false enables only the iTweenMoveHelper.
		Host.Run(0.9f);
		Assert.False(indicators[0].GetComponent<SpriteRenderer>().enabled);
		Host.Run(0.2f);
		Assert.True(indicators.All(g => g.GetComponent<SpriteRenderer>().enabled));
		Assert.True(indicators[0].GetComponent<Animator>().enabled);
		Assert.False(indicators[0].GetComponent<iTweenMoveHelper>().enabled);
		Assert.False(indicators[1].GetComponent<Animator>().enabled);
		Assert.True(indicators[1].GetComponent<iTweenMoveHelper>().enabled);
	}

	[Fact]
	public void CountdownTextBlinksThenHandsOnToTheNextStep()
	{
		Scene.New();
		// Counter carries the countdown, its gameplay sound and a disabled NextObjectActive, so
		// all three wake together on Scene.Start.
		var counter = Scene.Make("Counter", active: false);
		var countdown = counter.AddComponent<TextController_Telrara>();
		countdown.limit = 3;
		countdown.TextOn = Scene.Make("TextOn", active: false);
		countdown.text = countdown.TextOn.AddComponent<Text>();
		var sound = counter.AddComponent<PlaySoundofObject>();
		sound.name = SoundName.gameplay;
		sound.PlaySoundOnStart = true;
		var next = counter.AddComponent<NextObjectActive>();
		next.enabled = false;
		next.onStart = true;
		next.NextObjects = new[] { Scene.Make("Done", active: false) };
		counter.SetActive(true);
		Scene.Start();
		Assert.True(countdown.TextOn.activeSelf);
		Assert.Equal("0", countdown.text.text);
		Assert.True(Scene.Playing(SoundName.gameplay));
		// The expected timeline: the text shows "0" at start and "2" by 0.25 s, is hidden at 0.35
		// s and is shown again at 0.85 s, so it blinks while counting.
		Host.Run(0.25f);
		Assert.Equal("2", countdown.text.text);
		Host.Run(0.1f);
		Assert.False(countdown.TextOn.activeSelf);
		Host.Run(0.5f);
		Assert.True(countdown.TextOn.activeSelf);
		Assert.False(next.NextObjects[0].activeSelf);
		// By 1.85 s the countdown is over: the text is hidden, the gameplay sound has stopped and
		// Done is shown, which requires the disabled NextObjectActive on the same object to have
		// been enabled.
		Host.Run(1);
		Assert.False(countdown.TextOn.activeSelf);
		Assert.False(Scene.Playing(SoundName.gameplay));
		Assert.True(next.NextObjects[0].activeSelf);
	}

	[Fact]
	public void SpritesBlinkUnlessTheyToggleOnClick()
	{
		Scene.New();
		// Sprite and Image use the default blink: off at start, still off at 1.2 s, on by 1.4 s
		// and off again by 1.7 s.
		var sprite = Scene.Make("Sprite").AddComponent<SpriteRenderer>();
		sprite.gameObject.AddComponent<SpriteOnOff>();
		var image = Scene.Make("Image").AddComponent<Image>();
		image.gameObject.AddComponent<SpriteOnOff>();
		// random picks onOffAfterTime between minRange and maxRange, here 2 to 3, so it is still
		// off at 1.4 s.
		var random = Scene.Add<SpriteOnOff>("Random");
		random.gameObject.AddComponent<SpriteRenderer>();
		random.onOffRandomly = true;
		random.minRange = 2;
		random.maxRange = 3;
		var click = Scene.Make("Click").AddComponent<SpriteRenderer>();
		// OnOffOnClick leaves the renderer on and flips it on each OnClickSpriteOnOff message
		// instead of on a timer.
		click.gameObject.AddComponent<SpriteOnOff>().OnOffOnClick = true;
		Scene.Start();
		Assert.InRange(random.onOffAfterTime, 2, 3);
		Assert.False(sprite.enabled || image.enabled);
		Host.Run(1.2f);
		Assert.False(sprite.enabled || image.enabled);
		Host.Run(0.2f);
		Assert.True(sprite.enabled && image.enabled);
		Assert.False(random.GetComponent<SpriteRenderer>().enabled);
		Host.Run(0.3f);
		Assert.False(sprite.enabled || image.enabled);
		Assert.True(click.enabled);
		click.SendMessage("OnClickSpriteOnOff");
		Assert.False(click.enabled);
		click.SendMessage("OnClickSpriteOnOff");
		Assert.True(click.enabled);
	}

	[Fact]
	public void SpentEffectsAreDestroyedOrDeactivatedAndSamplesRock()
	{
		Scene.New();
		// Sparks is expected to be destroyed by 1.5 s, while Pooled, with OnlyDeactivate set,
		// survives as an inactive object.
		var destroyed = Scene.Add<CFX_AutoDestructShuriken>("Sparks").gameObject;
		var pooled = Scene.Add<CFX_AutoDestructShuriken>("Pooled");
		pooled.OnlyDeactivate = true;
		var rocking = Scene.Add<RotateSample>("Sample");
		Scene.Add<SampleInfo>("Info");
		Scene.Start();
		// SampleInfo's GUI text and link button are read and pressed through Host.Gui, Host.Click
		// and Host.OpenedUrl.
		Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", Host.Gui);
		Host.Click("http://itween.pixelplacement.com");
		Host.Frame();
		Assert.Equal("http://itween.pixelplacement.com", Host.OpenedUrl);
		Host.Run(0.3f);
		Assert.True(destroyed.activeSelf && pooled.gameObject.activeSelf);
		// The rocking sample's x angle is near 0 at 0.3 s, between 75 and 90 degrees at 1.5 s, and
		// back within 0 to 15 degrees at 2.5 s.
		Assert.Equal(0, rocking.transform.eulerAngles.x, 3);
		Host.Run(1.2f);
		Assert.False(destroyed);
		Assert.True(pooled.gameObject && !pooled.gameObject.activeSelf);
		Assert.InRange(rocking.transform.eulerAngles.x, 75, 90);
		Host.Run(1);
		Assert.InRange(rocking.transform.eulerAngles.x, 0, 15);
	}

	[Fact]
	public void CharacterAndLipsShowTheChosenSprite()
	{
		Scene.New();
		var characters = new[] { Scene.Make("Boy", active: false), Scene.Make("Girl", active: false) };
		// CharacterActive is expected to show only Characters[0] here. After CharacterSelected is
		// set to 1 below, it should show only Characters[1].
		Scene.Add<CharacterActive>("Characters").Characters = characters;
		var lips = Scene.Add<LipsChanger>("Lips");
		lips.lipExpression = Scene.Make("Mouth");
		var mouth = lips.lipExpression.AddComponent<SpriteRenderer>();
		lips.lips = new[] { new Sprite(), new Sprite() };
		Scene.Start();
		Assert.True(characters[0].activeSelf);
		// LipsChanger registers itself as ProjectManager.ChangeLips, so LipsChanges reaches it.
		// smile shows lips[1] after the 0.5 s delay, and normal shows lips[0] at once through
		// ChangeLipAnim.
		Assert.Same(lips, ProjectManager.ChangeLips);
		ProjectManager.LipsChanges(LipAnim.smile, 0.5f);
		Host.Run(0.4f);
		Assert.Null(mouth.sprite);
		Host.Run(0.2f);
		Assert.Same(lips.lips[1], mouth.sprite);
		lips.ChangeLipAnim(LipAnim.normal);
		Assert.Same(lips.lips[0], mouth.sprite);

		Scene.New();
		PlayerPrefs.SetInt("CharacterSelected", 1);
		characters = new[] { Scene.Make("Boy", active: false), Scene.Make("Girl", active: false) };
		Scene.Add<CharacterActive>("Characters").Characters = characters;
		Scene.Start();
		Assert.Equal(new[] { false, true }, characters.Select(c => c.activeSelf));
	}
}
