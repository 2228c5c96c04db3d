/*
 * Handler signature for a received multiplayer invitation plus an auto-accept flag.
 */
using System.Runtime.CompilerServices;

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(
		GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
