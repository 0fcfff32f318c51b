using UnityEngine;

/// <summary>
/// Shop overlay. It readies the store and shows the store's answer on its message screen; back puts
/// the camera back and clears focused, so the menu's Escape works again. Nothing is bought here.
/// </summary>
public class TShopScreen : MonoBehaviour
{
	protected Vector3 cameraPositionOnBack;
	
	protected TSubMessageScreen messageScreenScript;
	
	protected string storeMessage = string.Empty;
	
	public bool focused = false;
	
	void Awake()
	{
		messageScreenScript = TUtils.findChild(this.gameObject, "MessageScreenShop").GetComponent<TSubMessageScreen>();
		cameraPositionOnBack = Camera.main.transform.position;
		messageScreenScript.setCallBack(this.gameObject, "messageFinished");
		focused = false;
	}
	
	public void setCameraPositionOnBack(float x, float y, float z)
	{
		cameraPositionOnBack.x = x;
		cameraPositionOnBack.y = y;
		cameraPositionOnBack.z = z;
	}
	
	public void initPayment()
	{
		BillingService.Initialize(onStoreReady);
	}
	
	protected void onStoreReady(bool success, string message)
	{
		print("Store ready: " + success + " " + message);
		storeMessage = message;
	}
	
	/// <summary>
	/// Moves the camera onto the shop; a store answer is shown on the message screen, which has the
	/// focus until its back.
	/// </summary>
	public void focusShopScreen()
	{
		Vector3 tmp = Camera.main.transform.position;
		tmp.x = this.transform.position.x;
		tmp.y = this.transform.position.y;
		
		Camera.main.transform.position = tmp;
		focused = true;
		
		if(storeMessage != string.Empty) {
			messageScreenScript.setMessage(storeMessage);
			messageScreenScript.gameObject.SetActiveRecursively(true);
			messageScreenScript.focusScreen();
			focused = false;
		}
	}
	
	protected void messageFinished()
	{
		messageScreenScript.gameObject.SetActiveRecursively(false);
		focused = true;
	}
	
	public bool messageScreenFocused {
		get {
			return messageScreenScript != null && messageScreenScript.focused;
		}
	}
	
	void onBackHandler()
	{
		if(!focused) {
			return;
		}
		
		Camera.main.transform.position = cameraPositionOnBack;
		focused = false;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && focused) {
			onBackHandler();
		}
	}
}
