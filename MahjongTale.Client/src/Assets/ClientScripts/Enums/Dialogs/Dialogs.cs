/*
 * Two enums for dialogs: the avatar to show, and the trigger that starts a dialog.
 */
namespace MahjongTaleClient.SharedScripts.Enums.Dialogs
{
	public enum DialogAvatar
	{
		fox_0,
        evilfox_0,
        mouse_0,
        mysteryfox_0,
        elemental_0,
	}

	public enum DialogTrigger
	{
		MissionStart,
		BeforeSpotAnimation,
		AfterSpotAnimation,
		RoomEnter
	}
}
