/*
 * Names post-processing event kinds, with Idle at zero so the default value is Idle, plus the
 * command kinds.
 */
namespace Assets.Scripts.Application.GameMain
{
	public enum PostProcessorEventType
	{
		Idle = 0,

		Appear,
		Win,
		Fail,
		Encore,
		Combo1,
		Combo2,
		Combo3,
		Pinch,
		ReachScoreD
	}

	public enum PostProcessorCommandType
	{
		Fade,
		Wait,
		GotoTop,
		LightIntencity,
		LightColor
	}
}
