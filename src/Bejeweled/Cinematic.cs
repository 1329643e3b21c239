namespace Bejeweled
{
	// The cinematic scenes the scene navigator can show.
	public enum Cinematic
	{
		IntroPage1,
		IntroPage2,
		SoftLaunchUpgrade,
	}
}
