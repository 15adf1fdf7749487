/*
 * Drives GuideManager, reached through BaseMonoBehaviour.main.guide, with taps and with direct
 * bind, unbind, showGuide and checkGuide calls, and checks the mask, the button clone, the arrow
 * and the log lines "[Guide Over]", "[Guide Next]" and "[Mystery Guide]". Level1 is a role reply
 * whose level 1 starts the guide chain on the home screen. The component tests write a prefab
 * description to a temporary file, open it, and check LoopMap scrolling, TestLine's VectorLine and
 * LabelWarp cutting. The last test follows GlobalTools stage switching through the preloading
 * scene. Tests leave the guide by skipping or finishing it, because the guide lives on the shared
 * main object.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vectrosity;
using Xunit;

/// <summary>The guide, scene switching and the reusable components.</summary>
public class GuideTests
{
	const string Level1 = "server Role.info {\"data\":{\"uid\":\"u1\",\"role_name\":\"Ann\",\"level\":1}}";

	static GuideManager Guide { get { return BaseMonoBehaviour.main.guide; } }

	[Fact]
	public void LevelOneRoleWalksTheChain()
	{
		// The role reply arrives after the recruit tap, yet the recruit panel stays closed and the
		// guide's first step covers the screen with a message, no arrow and no hero view.
		Session.Home("tap IndexPanel/recuitBtn", Level1);
		Assert.False(Session.Shown("RecuitPanel"));
		Assert.True(Session.Shown("GuideManager"));
		Assert.Equal("欢迎来到大陆,领主!先去招募几位武将吧。", Session.Text("GuideManager/msgBox/label"));
		Assert.False(Session.Shown("GuideManager/arrow") || Session.Shown("IndexPanel/hero"));
		// A tap on the mask moves to the step that clones the recruit button at the button's world
		// position, with the arrow 60 units above it.
		Session.Run("tap GuideManager/black");
		Assert.Equal("点击这里招募武将。", Session.Text("GuideManager/msgBox/label"));
		Vector3 button = Session.Find("IndexPanel/recuitBtn").transform.position;
		Assert.Equal(button, Session.Find("GuideManager/recuitBtn(Clone)").transform.position);
		Assert.Equal(new Vector3(button.x, button.y + 60), Session.Find("GuideManager/arrow").transform.localPosition);
		// On this step a mask tap changes nothing, because only a tap on the cloned button goes
		// on.
		Session.Run("tap GuideManager/black");
		Assert.Equal("点击这里招募武将。", Session.Text("GuideManager/msgBox/label"));
		// Tapping the clone ends the guide and also performs the button's own action, the recruit
		// request.
		string output = Session.Run("tap GuideManager/recuitBtn(Clone)");
		Assert.Contains("[Guide Over]", output);
		Assert.Contains("-> RoleScout.getinfo", output);
		Assert.False(Session.Shown("GuideManager"));
	}

	[Fact]
	public void SkipHidesAtOnce()
	{
		Session.Home(Level1);
		// Skip logs no guide line and clears isGuide. The recruit panel then opens and returns to
		// the home screen as usual.
		Assert.DoesNotContain("[Guide", Session.Run("tap GuideManager/skip"));
		Assert.False(Session.Shown("GuideManager") || Guide.isGuide);
		Session.Run("tap IndexPanel/recuitBtn", "tap RecuitPanel/returnBtn");
		Assert.True(Session.Shown("IndexPanel/chatPanel"));
	}

	[Fact]
	public void ForcedStepWaitsForItsButtonAndFinishActionsRun()
	{
		Session.Home();
		GameObject button = Session.Find("IndexPanel/recuitBtn");
		List<int> finished = new List<int>();
		Session.Do(() =>
		{
			// The button is unbound first, so step 2 has no button, and showGuide(2) shows nothing
			// until bind and checkGuide supply one.
			Guide.unbind(button);
			Guide.bindFinish(1, () => finished.Add(1));
			Guide.showGuide(2);
		});
		Assert.False(Session.Shown("GuideManager"));
		Session.Do(() => { Guide.bind(button, 2, new Vector2(0, 10), GuideManager.Dir.DOWN); Guide.checkGuide(); });
		Assert.True(Session.Shown("GuideManager/recuitBtn(Clone)"));
		// With Dir.DOWN the arrow is flipped by a y scale of -1.
		Assert.Equal(-1f, Session.Find("GuideManager/arrow").transform.localScale.y);
		Session.Do(() => Guide.showGuide(1));
		// Moving to step 1 removes the clone; Session.Find throws ArgumentException for a missing
		// path.
		Assert.Throws<System.ArgumentException>(() => Session.Find("GuideManager/recuitBtn(Clone)"));
		Session.Run("tap GuideManager/black");
		// Finishing step 1 with a mask tap runs the action given to bindFinish once.
		Assert.Equal(new[] { 1 }, finished);
	}

	[Fact]
	public void NoClickTipGoesOnFromTheMaskAndMysteryGuideStops()
	{
		Session.Home();
		GameObject button = Session.Find("IndexPanel/recuitBtn");
		// The last bind argument true makes the clone without a BoxCollider, so the step is a tip
		// that the mask tap ends, without the recruit request.
		Session.Do(() => { Guide.bind(button, 2, default(Vector2), GuideManager.Dir.UP, true); Guide.showGuide(2); });
		Assert.Null(Session.Get<BoxCollider>("GuideManager/recuitBtn(Clone)"));
		string over = Session.Run("tap GuideManager/black");
		Assert.Contains("[Guide Over]", over);
		Assert.DoesNotContain("-> RoleScout.getinfo", over);

		// The flag is set only for this step and cleared right after, because Session.Data is
		// shared with later tests.
		Session.Data.mystery.isGuide = true;
		Session.Do(() => { Guide.bind(button, 2); Guide.showGuide(1); });
		string output = Session.Run("tap GuideManager/black");
		Session.Data.mystery.isGuide = false;
		Assert.Contains("[Mystery Guide]", output);
		Assert.DoesNotContain("[Guide Next]", output);
		Assert.False(Session.Shown("GuideManager"));
	}

	[Fact]
	public void MovieStepsPlayTheirMovie()
	{
		Session.Home();
		foreach (int id in new[] { 3, 4 })
		{
			// Steps 3 and 4 play movie1 and movie2. The actor starts near x -300 or 0, judged
			// within 20 units by VectorComparer.
			Session.Run("send GuideManager showGuide " + id);
			string movie = "GuideManager/movie" + (id - 2);
			Assert.Equal(new Vector3(id == 3 ? -300 : 0, 0, 0), Session.Find(movie + "/actor").transform.localPosition, new VectorComparer());
			Session.Run("wait 1");
			Assert.True(Session.Shown(movie));
			// The movie is still shown after 1 second and removed by 1.6 seconds.
			Session.Run("wait 0.6");
			Assert.Throws<System.ArgumentException>(() => Session.Find(movie));
		}
		Session.Run("tap GuideManager/skip");
	}

	class VectorComparer : IEqualityComparer<Vector3>
	{
		/// <summary>
		/// Vectors count as equal within 20 units. GetHashCode returns one value for all, so
		/// hashing never splits vectors that Equals would match.
		/// </summary>
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 20; }
		public int GetHashCode(Vector3 v) { return 0; }
	}

	[Fact]
	public void UnbindDropsTheButtonsSteps()
	{
		Session.Home();
		GameObject button = Session.Find("IndexPanel/recuitBtn");
		// One bind can take a list of steps, 2 and 5, and unbind drops them all, so step 2 then
		// shows nothing.
		Session.Do(() => { Guide.bind(button, new System.Collections.ArrayList { 2, 5 }); Guide.unbind(button); Guide.showGuide(2); });
		Assert.False(Session.Shown("GuideManager"));
		Session.Do(() => { Guide.bind(button, 2); Guide.checkGuide(); });
		Session.Run("tap GuideManager/skip");
	}

	static string PrefabFile(string text)
	{
		// A new Guid name per call keeps one test's prefab file from overwriting another's.
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefab");
		File.WriteAllText(file, text);
		return file;
	}

	[Fact]
	public void LoopMapScrollsItsLayersAndWrapsCopies()
	{
		// The far layer holds three copies and the middle layer two, each spaced 1024 apart, with
		// 1024 by 512 textures.
		Session.Home("open " + PrefabFile("LoopMap: LoopMap UIWidget"), "send LoopMap initMap 1");
		Transform far = Session.Find("LoopMap/Treasurefar1").transform, middle = Session.Find("LoopMap/Treasuremap1").transform;
		Assert.Equal(new[] { 3, 2 }, new[] { far.childCount, middle.childCount });
		Assert.Equal(new[] { 1024f, 1024f }, new[] { far.GetChild(1).localPosition.x - far.GetChild(0).localPosition.x, far.GetChild(2).localPosition.x - far.GetChild(1).localPosition.x });
		Assert.Equal(new[] { 1024, 512 }, new[] { middle.GetChild(1).GetComponent<UITexture>().width, middle.GetChild(1).GetComponent<UITexture>().height });
		Session.Run("wait 1");
		// After one second the middle layer has moved about 78 units left and the far layer about
		// 28, so the nearer layer scrolls faster.
		Assert.InRange(middle.GetChild(0).localPosition.x, -82f, -75f);
		Assert.InRange(far.GetChild(0).localPosition.x, -30f, -27f);
		Session.Run("wait 14");
		// By 15 seconds the first middle copy has passed its left limit and been moved back to the
		// right, between 800 and 1024.
		Assert.InRange(middle.GetChild(0).localPosition.x, 800f, 1024f);
		Object.Destroy(Session.Find("LoopMap"));
	}

	[Fact]
	public void TestLineFollowsItsEndsAndScrollsItsTexture()
	{
		// sourceGO and targetGO point at the children a and b; the line is found in
		// VectorLine.lines by its width of 15.
		Session.Home("open " + PrefabFile("Line: TestLine sourceGO=@a targetGO=@b\n  a\n  b"));
		Transform a = Session.Find("Line/a").transform, b = Session.Find("Line/b").transform;
		b.localPosition = new Vector3(100, 50, 0);
		Session.Run("wait 0.1");
		VectorLine line = VectorLine.lines.Find(l => l.lineWidth == 15f);
		Assert.True(line.drawnAuto);
		// The points follow the two ends' world positions, and they are read again after each
		// move.
		Assert.Equal(new[] { a.position, b.position }, line.points3);
		float offset = line.textureOffset;
		a.localPosition = new Vector3(-30, 0, 0);
		Session.Run("wait 0.1");
		Assert.Equal(new[] { a.position, b.position }, line.points3);
		// The texture offset changes over time, which is what makes the texture scroll.
		Assert.NotEqual(offset, line.textureOffset);
		Object.Destroy(Session.Find("Line"));
	}

	[Fact]
	public void LabelWarpEndsLongTextWithDots()
	{
		Session.Home("open " + PrefabFile("Warp: LabelWarp UILabel width=100 height=40"), "send Warp show short");
		Assert.Equal("short", Session.Text("Warp"));
		Session.Run("send Warp show abcdefghijklmnop");
		// In a 100 by 40 label the long text is cut to nine letters followed by "...".
		Assert.Equal("abcdefghi...", Session.Text("Warp"));
		Object.Destroy(Session.Find("Warp"));
	}

	[Fact]
	public void StagesPassThroughPreLoading()
	{
		Session.Home();
		// GotoStage loads the preloading scene first and remembers the scene it left and the one
		// asked for; GotoNextStage then loads the one asked for.
		Session.Do(() => GlobalTools.GotoStage(GlobalTools.LoginStage));
		Assert.Equal(new[] { GlobalTools.PreLoadingStage, GlobalTools.IndexStage, GlobalTools.LoginStage },
			new[] { SceneManager.GetActiveScene().name, GlobalTools.PreviousStage, GlobalTools.NextStage });
		Session.Do(() => GlobalTools.GotoNextStage());
		Assert.Equal(GlobalTools.LoginStage, SceneManager.GetActiveScene().name);
		Assert.True(GlobalTools.GotoInitDate());
		// GotoInitDate returns whether isUpToDate is set. The flag is restored before the last
		// check so later tests see it set; after these calls the active scene is the empty stage.
		GlobalTools.isUpToDate = false;
		Assert.False(GlobalTools.GotoInitDate());
		GlobalTools.isUpToDate = true;
		Assert.Equal(GlobalTools.EmptyStage, SceneManager.GetActiveScene().name);
	}
}
