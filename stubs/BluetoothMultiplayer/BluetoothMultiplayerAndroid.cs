// Stand-in for the Android Bluetooth multiplayer plug-in (a device that is not here). It keeps the
// adapter's state and raises the plug-in's events, in its order, at the end of the frame; what the
// user or the other phone does (turning the adapter on, picking a device, joining) is the host's.
using System;
using UnityEngine;

public enum BluetoothMultiplayerMode { None, Server, Client }

public class BluetoothDevice
{
	public string name;
	public string address;
}

public static class BluetoothMultiplayerAndroid
{
	static BluetoothMultiplayerMode mode = BluetoothMultiplayerMode.None;
	static bool initialized;
	/// <summary>Host side: whether the adapter is on.</summary>
	public static bool adapterEnabled = true;
	/// <summary>Host side: whether the device list is shown and waiting for a pick.</summary>
	public static bool deviceListShown;

	public static bool Init(string uuid) { initialized = !string.IsNullOrEmpty(uuid); return initialized; }
	public static void SetVerboseLog(bool verbose) { }
	public static BluetoothMultiplayerMode CurrentMode() { return mode; }
	public static bool IsBluetoothEnabled() { return adapterEnabled; }
	public static bool RequestBluetoothEnable() { return true; }
	public static bool RequestDiscoverable(int seconds) { return adapterEnabled; }

	public static bool InitializeServer(int port)
	{
		if (!adapterEnabled) return false;
		mode = BluetoothMultiplayerMode.Server;
		Engine.Post(() => BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent));
		return true;
	}

	public static bool ShowDeviceList()
	{
		if (!adapterEnabled) return false;
		deviceListShown = true;
		return true;
	}

	public static bool Connect(string address, int port)
	{
		if (!adapterEnabled) return false;
		mode = BluetoothMultiplayerMode.Client;
		var device = new BluetoothDevice { name = address, address = address };
		Engine.Post(() => BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent, device));
		return true;
	}

	public static bool Disconnect()
	{
		mode = BluetoothMultiplayerMode.None;
		deviceListShown = false;
		return true;
	}

	/// <summary>Host side: the user turns the adapter on or off.</summary>
	public static void SetAdapter(bool on)
	{
		if (adapterEnabled == on) return;
		adapterEnabled = on;
		if (!on) mode = BluetoothMultiplayerMode.None;
		Engine.Post(() => BluetoothMultiplayerAndroidManager.Raise(on ? BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent : BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent));
	}

	/// <summary>Host side: the user picks a device from the shown list.</summary>
	public static void PickDevice(string name)
	{
		if (!deviceListShown) return;
		deviceListShown = false;
		var device = new BluetoothDevice { name = name, address = name };
		Engine.Post(() => BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent, device));
	}

	/// <summary>Host side: another phone connects to this listening server, then joins its game server.</summary>
	public static void ClientJoins(string name)
	{
		if (mode != BluetoothMultiplayerMode.Server) return;
		var device = new BluetoothDevice { name = name, address = name };
		Engine.Post(() => BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent, device));
		Network.PeerJoined();
	}

	/// <summary>Host side: the other phone leaves. The link drops first (the plug-in's event), then Unity's connection.</summary>
	public static void PeerLeaves()
	{
		var device = new BluetoothDevice { name = "peer", address = "peer" };
		if (mode == BluetoothMultiplayerMode.Server) Engine.Post(() => { BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent, device); Network.PeerLeft(); });
		else if (mode == BluetoothMultiplayerMode.Client) Engine.Post(() => { BluetoothMultiplayerAndroidManager.Raise(BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent, device); Network.PeerLeft(); });
	}
}

public static class BluetoothMultiplayerAndroidManager
{
	public static Action onBluetoothListeningStartedEvent;
	public static Action onBluetoothListeningCanceledEvent;
	public static Action onBluetoothAdapterEnabledEvent;
	public static Action onBluetoothAdapterEnableFailedEvent;
	public static Action onBluetoothAdapterDisabledEvent;
	public static Action<BluetoothDevice> onBluetoothConnectedToServerEvent;
	public static Action<BluetoothDevice> onBluetoothConnectToServerFailedEvent;
	public static Action<BluetoothDevice> onBluetoothDisconnectedFromServerEvent;
	public static Action<BluetoothDevice> onBluetoothClientConnectedEvent;
	public static Action<BluetoothDevice> onBluetoothClientDisconnectedEvent;
	public static Action<BluetoothDevice> onBluetoothDevicePickedEvent;

	internal static void Raise(Action handler) { if (handler != null) handler(); }
	internal static void Raise(Action<BluetoothDevice> handler, BluetoothDevice device) { if (handler != null) handler(device); }
}
