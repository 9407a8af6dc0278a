// Stand-in for the Google Play Games plugin: only the Invitation type the game refers to.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
