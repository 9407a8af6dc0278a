/*
 * Delegate for a received multiplayer invitation plus a shouldAutoAccept flag.
 */
namespace GooglePlayGames.BasicApi {
public delegate void InvitationReceivedDelegate(
	GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
