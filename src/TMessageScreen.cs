/*
 * One-button message overlay: focusScreen centres the camera on it and sets focused and
 * hudEnabled. Back, by Escape or by message, restores the camera, clears both flags and sends the
 * registered method name to the target.
 */
using UnityEngine;

public class TMessageScreen : MonoBehaviour
{
	protected Vector3 cameraPositionOnBack;
	
	protected GameObject targetObject;
	
	protected string methodName = string.Empty;
	
	protected tk2dTextMesh OverlayText;
	
	public bool focused;
	public bool hudEnabled;
	
	void Awake()
	{
		OverlayText = TUtils.findChild(this.gameObject, "OverlayText").GetComponent<tk2dTextMesh>();
		cameraPositionOnBack = Camera.main.transform.position;
		focused = false;
		hudEnabled = false;
	}
	
	public void focusScreen()
	{
		Vector3 tmp = Camera.main.transform.position;
		tmp.x = this.transform.position.x;
		tmp.y = this.transform.position.y;
		
		Camera.main.transform.position = tmp;
		
		focused = true;
		hudEnabled = true;
	}
	
	public void setCallBack(GameObject targetObject, string methodName)
	{
		this.targetObject = targetObject;
		this.methodName = methodName;
	}

	public void init()
	{
		print("init");
	}
	
	public void setCameraPositionOnBack(float x, float y, float z)
	{
		cameraPositionOnBack.x = x;
		cameraPositionOnBack.y = y;
		cameraPositionOnBack.z = z;
	}
	
	public void setMessage(string text)
	{
		// Looks the text mesh up again if it is unset, as when this is called before Awake has
		// run.
		if(OverlayText == null) {
			OverlayText = TUtils.findChild(this.gameObject, "OverlayText").GetComponent<tk2dTextMesh>();
		}
		
		if(OverlayText != null) {
			if(OverlayText.text != text) {
				OverlayText.text = text;
				OverlayText.Commit();
			}
		} else {
			print("OVERLAY TEXT IS NULL: "+this+" text: "+text);
		}
	}
	
	void OnDestroy()
	{
		print("destroyad");
	}
	
	void onBackHandler()
	{
		// The hudEnabled guard makes back run once per focus, so a second Escape does nothing
		// until focusScreen is called again.
		if(!hudEnabled) {
			return;
		}
		focused = false;
		hudEnabled = false;
		
		print("Message screen back: "+methodName);
		Camera.main.transform.position = cameraPositionOnBack;
		
		if(targetObject != null && methodName != string.Empty) {
			targetObject.SendMessage(methodName);	
		}
	}
	
	
	void Update()
	{
		// Escape is ignored until focusScreen has been called.
		if(Input.GetKeyDown(KeyCode.Escape) && hudEnabled) {
			onBackHandler();
		}
	}
	
}
