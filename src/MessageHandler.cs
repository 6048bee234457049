/*
 * Shows push (GCM) messages in a GUITexture dialog. While it is enabled and GCM is on, it listens
 * to GCMAndroidManager's message event, splits each message on "##" into a title, body and value,
 * and shows the dialog. Update polls three custom buttons: OK and Cancel hide the dialog, and Open
 * passes the value text to GCMFacade.openWebView. Apart from that, it keeps a 20-slot ring of
 * strings, where setMessage pushes and getMessage pops the newest one.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class MessageHandler : MonoBehaviour
{
	public static int msgType;
	
	private static int Message_GCM_ITEM = 1;
	private static int Message_GCM_URL = 2;
	private static int Message_System;
	
	private static int MaxMessageCount = 20;
	
	public GUITexture[] menuItems = new GUITexture[3];
	
	private Paladin.GUI.CustomButton[] menuButtons;
	
	private int MENU_ID_OK = 0;
	private int MENU_ID_OPEN = 1;
	private int MENU_ID_CANCEL = 2;

	public GUITexture gui_bg;
	public GUIText gui_title;
	public GUIText gui_body;
	public GUIText gui_value;
	
	private bool hasNewMessage = false;
	
	/// <summary>
	/// The write index wraps at MaxMessageCount, so later writes reuse the earliest slots.
	/// </summary>
	private string[] MessageQueue = new string[MaxMessageCount];

	public static int msgNone = -1;
	public static int msgTitle = 1;
	public static int msgBody = 2;
	public static int msgValue = 3;
	

	private int MessageCount = 0;
	private int MessageIndex = 0;
	
	private GCMFacade gcmFacade;
	
	private static MessageHandler instance;
	
	
	
	public void Awake(){
		
		// The static reference points to whichever instance woke last.
		instance = (this);
		
		// One CustomButton wraps each GUITexture; the index order 0 OK, 1 Open, 2 Cancel must
		// match the switch in Update.
		menuButtons = new Paladin.GUI.CustomButton[menuItems.Length];
		
		//set up menuButton animation
		for(int i = 0; i < menuButtons.Length; i++) {
		
			menuButtons[i]= new Paladin.GUI.CustomButton(menuItems[i]);
		}
		
		// The dialog stays hidden until a message arrives.
		showUI(false);
	}

	public virtual void Start()
	{
		// The facade exists only when GCM is on; OnButtonOPEN checks for this.
		if(ConstInstance.useGCM && gcmFacade == null){
			gcmFacade = new GCMFacade();
		}
	}

	public virtual void OnEnable()
    {
		// Subscribing here and unsubscribing in OnDisable means a disabled handler gets no
		// messages.
		if(ConstInstance.useGCM)
			GCMAndroidManager.getGCMMessageEvent += getGCMMessageEvent;
		
	}

	public virtual void OnDisable()
    {
		if(ConstInstance.useGCM)
			GCMAndroidManager.getGCMMessageEvent -= getGCMMessageEvent;
	}

	public virtual void getGCMMessageEvent(string message)
    {
		setGCMText(message);
		// The text is filled in before the dialog is shown.
		showUI(true);
    }


	
	public virtual void Update()
	{
		for(int i = 0; i < menuButtons.Length; i++) {
			// A click counts only when that button already has focus.
			if(Paladin.Util.Utility.onButtonFocused_check(menuButtons[i],Paladin.Util.ConstParameter.COLOR_NORMAL,Paladin.Util.ConstParameter.COLOR_FOCUSED)){
				
				if(Paladin.Util.Utility.onButtonClicked_check(menuButtons[i],Paladin.Util.ConstParameter.COLOR_FOCUSED,Paladin.Util.ConstParameter.COLOR_CLICKED)){
					
					switch(i){
					case 0:
						OnButtonOK();
						
						break;
						
					case 1:
						OnButtonOPEN();
						break;
						
					case 2:
						OnButtonCANCEL();
						break;
					
					}
				}
			}
		}
			
	}

	public virtual void OnButtonOK()
    {
		showUI(false);
		
    }
	
	public virtual void OnButtonOPEN()
    {
		if(ConstInstance.useGCM && gcmFacade != null){
			gcmFacade.openWebView(gui_value.text);
		}
	}

	public virtual void OnButtonCANCEL()
    {
		showUI(false);
	}
	
	public virtual void showUI(bool show)
    {

		for(int i = 0; i < menuButtons.Length; i++) {
			menuItems[i].enabled = show;
		}

		gui_bg.enabled = show;
		gui_title.enabled = show;
		gui_body.enabled = show;
		gui_value.enabled = show;
    }
	
	public virtual void setMessage(string message)
	{
		// Writes at the current index and then moves forward with wrap, so index 19 writes slot 19
		// and moves to (19+1)%20 = 0.
		MessageQueue[MessageIndex] = message;
		MessageIndex++;
		MessageIndex %= MaxMessageCount;
		MessageCount++;
		hasNewMessage = true;
	}
	
	public virtual string getMessage()
	{
		// Stays null when no message is pending.
		string message = null;
		
		if(hasNewMessage){
			if(MessageCount>0){
				// Steps back with wrap, so from index 0 it goes to (-1+20)%20 = 19; this reads the
				// most recent write, which makes the ring last-in, first-out.
				MessageIndex--;
				MessageIndex = (MessageIndex + MaxMessageCount) % MaxMessageCount;
				message = MessageQueue[MessageIndex];
				MessageCount--;
				
				if(MessageCount==0){
					hasNewMessage = false;
				}
			}
		}
		
		return message;
	}
	
	public virtual string[] parseGCMMessage(string message)
	{
		// Splits on the string "##", so "x##T##B##V" gives ["x","T","B","V"].
		string[] contents = new string[1];
		contents[0]="##"; 
		string[] result = message.Split(contents, System.StringSplitOptions.None);
		
		return result;
	}
	
	public virtual void setGCMText(string message)
	{
		string[] contents = parseGCMMessage(message);
		
		// Piece 0 is skipped; the message must contain at least three "##" separators so that
		// pieces 1 to 3 exist.
		gui_title.text = contents[1];
		gui_body.text = contents[2];
		gui_value.text = contents[3];
	}
	
	public void Main(){}

}
