/*
 * A multiplayer chat panel, shown only while connected and while the local player's Inventory
 * reports the game menu. Awake picks the button and window labels from the PlayerPrefs "Lang"
 * setting and fetches the Inventory from the NetworkManager on the "MP" object. Update fills it in
 * later from NM.MyPlayer if it was still null. OnGUI draws the input field, the send button and
 * the log window, and a send broadcasts SendMessageToEveryone to all peers. That RPC and the kill,
 * connect and server RPCs each prepend a line to the shared log.
 */
using UnityEngine;
 
public class Chat : MonoBehaviour
{
    // store the discussion in here
    private string communication;
 
    private bool showTextBox = false;
 
    private bool sendMessage = false;
    public bool unlockCursor = false;
    private Rect windowsRect;
    public int windowTop = 0;
 
    // use in scrollview
    Vector2 scrollPosition;
    bool istyping;
    NetworkManager NM;
    public int C;
    public int c1;
    string send;
    string chat;
    private string playerName = string.Empty;
    private string messageToSend = string.Empty;
    public int windowLeft = 100;
    public int windowWidth = 300;
    public int windowHeight = 140;
    private int padding = 20;
    private int textFieldHeight = 30;
    private GUIStyle myStyle = new GUIStyle();    
   public Inventory inv;
    void Awake()
    {
        // For a value matching none of these, send and chat stay unset.
        string lang = PlayerPrefs.GetString("Lang");
        if (lang == "Russian")
        {
            send = "Отправить";
            chat = "Чат";
        }
        if (lang == "English")
        {
             send = "Send";
             chat = "Chat";
        }
        if (lang == "China")
        {
            send = "发送";
            chat = "聊天";
        }
        if (lang == "Japan")
        {
            send = "送る";
            chat = "チャット";
        }
        if (lang == "Korean")
        {
            send = "보내려면";
            chat = "잡담";
        }
        if (lang == "French")
        {
            send = "Envoyer";
            chat = "Bavarder";
        }
        if (lang == "Deutsch")
        {
            send = "So senden";
            chat = "Plaudern";
        }
        if (lang == "Italian")
        {
            send = "Inviare";
            chat = "Сhiacchierare"; 
        }
 
        // Key presses still reach Input while the chat field has focus.
        Input.eatKeyPressOnTextFieldFocus = false;
        messageToSend = string.Empty;
        myStyle.normal.textColor = Color.white;
        myStyle.wordWrap = true;
        // Requires an object tagged "MP" with a NetworkManager, so this panel only works in a
        // multiplayer scene.
        inv = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>().inv;
    }
 
    void Start()
    {
      NM= GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>();
      playerName = NM.username;
    }
    void Update()
    {
        // The local player may spawn after Awake, so inv is filled in once NM.MyPlayer exists.
        if(inv == null && NM.MyPlayer!=null)
        {
            inv= NM.MyPlayer.GetComponent<ToNet>().Player.gameObject.GetComponent<Inventory>();
        }
    }
    void CommLogWindow(int windowID)
    {
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(string.Empty + communication, myStyle);

        GUILayout.EndScrollView();
    }
 

    void OnGUI()
    {
        // Both inv.menu == "game" and inv.Menu == "Game" must hold for the panel to appear.
        if (Network.peerType != NetworkPeerType.Disconnected && inv != null && inv.menu == "game" && inv.Menu == "Game")
        
        {


            // Everything sits in the left 30% of the screen, and the field holds at most 25
            // characters. The int math gives 216 for a 1080 px tall screen (1080/10*2), and the
            // button below lands at 270.
            messageToSend = GUI.TextField(new Rect(0, Screen.height / 10 * 2, Screen.width / 10 * 3, Screen.height / 10 / 2), messageToSend, 25);


            if (GUI.Button(new Rect(0, Screen.height / 10 * 2.5f, Screen.width / 10 * 3, Screen.height / 10 / 2), send))
            {
                sendMessage = true;
            }
            Rect window1 = new Rect(0, 0, Screen.width / 10 * 3, Screen.height / 10 * 2);
            window1 = GUI.Window(5, window1 , CommLogWindow, chat);
            GUILayout.BeginArea(new Rect(0, 0, Screen.width / 10 * 3, Screen.height / 10 * 2));
            // The flag set by the button is handled in this same OnGUI pass and then cleared.
            if (sendMessage == true)
            {
                
                if (messageToSend != string.Empty)
                {
                    if (Network.isClient)
                        networkView.RPC("SendMessageToEveryone", RPCMode.All, messageToSend, playerName);
                    // RPCMode.All includes the sender, so its own log shows the message too. The
                    // host's name gets a "[Server]" prefix.
                    if(Network.isServer)
                        networkView.RPC("SendMessageToEveryone", RPCMode.All, messageToSend, "[Server]" + playerName);
                }
                showTextBox = false;
 
                messageToSend = string.Empty;
                //  setting up sendmessage to false is important
                sendMessage = false;
 
            }
            GUILayout.EndArea();
        }
    }
 
    [RPC]
    void SendMessageToEveryone(string message, string pName)
    {
        communication = pName + ": " + message + "\n\n" + communication;
 
    }
    [RPC]
    void TellKillEveryone(string killer, string pName)
    {
        communication = killer + " killed " + pName + "\n\n" + communication;
    }
 
    [RPC]
    void PlayerCon(string username)
    {
        communication = username + " connected to server" + "\n\n" + communication;
    }
    [RPC]
    void Server(string message)
    {
        communication = message + "\n\n" + communication;
    }
}
