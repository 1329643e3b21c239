using LanroNix.Audio;

// The game's audio events: ID, name and the most instances that may sound at once (0: no limit).
// The IDs and limits are placeholders; the names come from the code.
public static class AudioEventList
{
	public static readonly AudioEvent PLAY_ACCORDION_CONTRACT = new AudioEvent(1, "Play_Accordion_Contract", 0);
	public static readonly AudioEvent PLAY_ACCORDION_EXPAND = new AudioEvent(2, "Play_Accordion_Expand", 0);
	public static readonly AudioEvent PLAY_FROSTBLOOM_COUNTDOWN = new AudioEvent(3, "Play_Frostbloom_Countdown", 0);
	public static readonly AudioEvent PLAY_FROSTBLOOM_SHARDS = new AudioEvent(4, "Play_Frostbloom_Shards", 2);
	public static readonly AudioEvent PLAY_GEM_DESTROY_FLYBY = new AudioEvent(5, "Play_Gem_Destroy_Flyby", 4);
	public static readonly AudioEvent PLAY_UI_ANIMATIC_BUTTON_CONTINUE = new AudioEvent(6, "Play_UI_Animatic_Button_Continue", 0);
	public static readonly AudioEvent PLAY_UI_FRIENDBOUQUET_CLOSE = new AudioEvent(7, "Play_UI_FriendBouquet_Close", 0);
	public static readonly AudioEvent PLAY_UI_FRIENDBOUQUET_OPEN = new AudioEvent(8, "Play_UI_FriendBouquet_Open", 0);
}
