/*
 * Runs the chat and the floating name tags in scenes made online by an MP object, and reads back
 * the drawn labels, buttons, windows and text fields. Chat builds the scene with a peer type and a
 * language pref. Send types characters and clicks the send button within one frame. Drawn returns
 * the text of the first drawn element of a kind. The name-tag test assigns the local player only
 * after the rename RPC, to check that the tag waits for it.
 */
using UnityEngine;
using Xunit;

// The chat and the name tags, in an online scene.
public class OnlineTests : SceneTest {
	
	// The online scene as the game sets it up for the chat: MP with the local player's inventory and
	// name, and the chat object.
	static NetworkView Chat (NetworkPeerType peer, string lang) {
		// The language is stored before the scene activates, so the chat's labels come out in it.
		PlayerPrefs.SetString("Lang", lang);
		NetworkManager nm = Online(peer);
		// The manager gets the player's inventory before activation; sent lines carry the name Ann
		// set by Online.
		nm.inv = Scene.Make("Player", "Player").AddComponent<Inventory>();
		GameObject chat = Scene.Make("Chat");
		NetworkView view = chat.AddComponent<NetworkView>();
		chat.AddComponent<Chat>();
		Scene.Activate();
		Host.Step();
		return view;
	}
	
	// Keys typed into the chat field, then a click on the send button, in one frame.
	static void Send (string text) {
		foreach(char c in text){
			Event key = new Event();
			key.type = EventType.KeyDown;
			key.character = c;
			Host.Send(key);
		}
		Event click = new Event();
		click.type = EventType.MouseUp;
		// The click at (10, 280) lands on the send button; afterwards the field is empty, and an
		// empty send adds nothing to the log.
		click.mousePosition = new Vector2(10, 280);
		Host.Send(click);
		Host.Step();
	}
	
	static string Drawn (string kind) {
		return Host.screen.Find(d => d.kind == kind).text;
	}
	
	[Fact]
	public void ASentMessageShowsInTheChatWindowWithTheServersName () {
		Chat(NetworkPeerType.Server, "English");
		Send("hi");
		// Each message ends with a blank line, and on the server it is prefixed with [Server].
		Assert.Equal("[Server]Ann: hi\n\n", Drawn("Label"));
		Assert.Equal("Send", Drawn("Button"));
		Assert.Equal("Chat", Drawn("Window"));
		Assert.Equal("", Drawn("TextField"));
		Send("");
		Assert.Equal("[Server]Ann: hi\n\n", Drawn("Label"));
	}
	
	[Fact]
	public void OnAClientTheMessageHasThePlainNameAndTheLabelsFollowTheLanguage () {
		Chat(NetworkPeerType.Client, "French");
		Send("hi");
		Assert.Equal("Ann: hi\n\n", Drawn("Label"));
		Assert.Equal("Envoyer", Drawn("Button"));
		Assert.Equal("Bavarder", Drawn("Window"));
	}
	
	[Fact]
	public void KillConnectionAndServerNoticesShowNewestFirst () {
		NetworkView chat = Chat(NetworkPeerType.Server, "English");
		// Three notices are sent in one frame, and the label lists the last one first.
		chat.RPC("TellKillEveryone", RPCMode.All, "Bob", "Ann");
		chat.RPC("PlayerCon", RPCMode.All, "Cid");
		chat.RPC("Server", RPCMode.All, "Restart soon");
		Host.Step();
		Assert.Equal("Restart soon\n\nCid connected to server\n\nBob killed Ann\n\n", Drawn("Label"));
	}
	
	[Fact]
	public void OfflineTheChatDrawsNothing () {
		Chat(NetworkPeerType.Disconnected, "English");
		Send("hi");
		Assert.Empty(Host.screen);
	}
	
	[Fact]
	public void SetUsernameNamesThePlayerAndItsLabelWhichFacesTheCameraWithinThirtyUnits () {
		NetworkManager nm = Online(NetworkPeerType.Server);
		GameObject localRoot = Scene.Make("Local root");
		ToNet net = localRoot.AddComponent<ToNet>();
		GameObject local = Scene.Make("Local", "Player", localRoot.transform);
		net.Player = local.AddComponent<NetworkView>();
		net.cam = Scene.Make("Camera", "Untagged", local.transform).AddComponent<Camera>();
		net.cam.transform.localPosition = new Vector3(3, 2, -5);
		GameObject root = Scene.Make("Other root");
		root.transform.position = new Vector3(0, 0, 10);
		GameObject other = Scene.Make("Other", "Player", root.transform);
		other.AddComponent<NetworkView>().isMine = false;
		SyncTransform sync = other.AddComponent<SyncTransform>();
		GameObject label = Scene.Make("Label", "Untagged", other.transform);
		label.transform.localPosition = new Vector3(0, 2.5f, 0);
		sync.Name = label.AddComponent<TextMesh>();
		MeshRenderer mesh = label.AddComponent<MeshRenderer>();
		label.AddComponent<NameRot>().enabled = false;
		Scene.Activate();
		Host.Step();
		// The rename arrives buffered while no local player is set; the label stays visible
		// meanwhile.
		other.networkView.RPC("SetUsername", RPCMode.AllBuffered, "Ann");
		// Until the local player is assigned, the label waits for it.
		Host.Step();
		Assert.True(mesh.enabled);
		nm.MyPlayer = localRoot;
		// No step runs between assigning MyPlayer and this check, so the earlier frame has already
		// renamed the other player, its root, the label and the text mesh.
		Assert.Equal(new string[] { "Ann", "Ann", "Ann", "Ann" }, new string[] { other.name, root.name, label.name, sync.Name.text });
		Assert.True(label.GetComponent<NameRot>().enabled);
		Host.Step();
		// One frame after NameRot is enabled, the label's forward points at the local camera.
		Near((net.cam.transform.position - label.transform.position).normalized, label.transform.forward);
		Assert.True(mesh.enabled);
		// At z -25 the local player is 35 units from the other root at z 10, which hides the
		// label; at z -15 it is 25 away and the label shows again.
		local.transform.position = new Vector3(0, 0, -25);
		Host.Step();
		Assert.False(mesh.enabled);
		local.transform.position = new Vector3(0, 0, -15);
		Host.Step();
		Assert.True(mesh.enabled);
	}
}
