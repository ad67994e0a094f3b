// Stand-in for the Google Play Games multiplayer plug-in (a sign-in and real-time room service that
// cannot be had here). The room holds what this phone sent; the other player's part is the host's.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGMultiplayer
{
	/// <summary>Every message this phone sent to the room, in order.</summary>
	public static readonly List<byte[]> sent = new List<byte[]>();
	public static bool inRoom = true;

	public static void sendUnreliableRealtimeMessageToAll(byte[] message) { if (inRoom) sent.Add(message); }
	public static void leaveRoom() { inRoom = false; }
}

public static class GPGMultiplayerManager
{
	public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;

	/// <summary>Host side: a message from another participant arrives; the plug-in hands it on during the next frame.</summary>
	public static void Receive(string senderParticipantId, byte[] message)
	{
		Engine.Post(() => { if (onRealTimeMessageReceivedEvent != null) onRealTimeMessageReceivedEvent(senderParticipantId, message); });
	}
}
