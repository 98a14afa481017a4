using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class AutoScrollingTests : EngineTest
{
	/// <summary>The more-games panel, shown, over a list of five games that ReadData holds.</summary>
	static AutoScrolling ShowPanel(bool isAutoScroll)
	{
		GameObject panel = null;
		Engine.Build(() =>
		{
			Add<ServerManager>();
			Add<ReadData>().moreGamesData.link.AddRange(Enumerable.Range(1, 5).Select(i => "game " + i));
			// The panel is built hidden, gets its settings inside Build, and is activated only
			// after Build returns.
			panel = Hidden();
			AutoScrolling panelScrolling = panel.AddComponent<AutoScrolling>();
			panelScrolling.ScrollBar = Add<Scrollbar>();
			panelScrolling.scrollsteps = 0.05f;
			panelScrolling.IsAutoScroll = isAutoScroll;
			panelScrolling.slideDelay = 1;
		});
		panel.SetActive(true);
		return panel.GetComponent<AutoScrolling>();
	}

	static float ValueAfter(AutoScrolling scrolling, float seconds)
	{
		float end = Time.time + seconds;
		Engine.RunUntil(() => Time.time >= end, 1000);
		return scrolling.ScrollBar.value;
	}

	[Fact]
	public void ButtonsStepTheScrollbarWhichEasesTowardTheTarget()
	{
		AutoScrolling scrolling = ShowPanel(false);
		scrolling.NextButton();
		Engine.Frame();
		// After one frame the bar has covered only a tenth of the 0.3 step that the later asserts
		// show, so it eases toward the target rather than jumping.
		Assert.Equal(0.03f, scrolling.ScrollBar.value, 3);
		scrolling.NextButton();
		Assert.Equal(0.6f, ValueAfter(scrolling, 2), 3);
		scrolling.PreviousButton();
		Assert.Equal(0.3f, ValueAfter(scrolling, 2), 3);

		// Setting the value and calling ContentDrag before PreviousButton makes the step start
		// from 0.8, so it lands at 0.5.
		scrolling.ScrollBar.value = 0.8f;
		scrolling.ContentDrag();
		scrolling.PreviousButton();
		Assert.Equal(0.5f, ValueAfter(scrolling, 2), 3);
	}

	[Fact]
	public void AutoScrollWalksToTheLastGameAndBack()
	{
		AutoScrolling scrolling = ShowPanel(true);
		// During the first 0.9 seconds, still inside the one-second slideDelay, the bar has not
		// moved.
		Assert.Equal(0f, ValueAfter(scrolling, 0.9f));
		Assert.Equal(0.3f, ValueAfter(scrolling, 0.6f), 1);
		Assert.Equal(1f, ValueAfter(scrolling, 4), 2);
		Assert.Equal(0f, ValueAfter(scrolling, 5), 2);
	}
}
