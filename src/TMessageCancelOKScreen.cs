/*
 * Two-button message overlay: focusScreen centres the camera on it. The cancel or OK handler moves
 * the camera back to cameraPositionOnBack and sends the method name registered for that button to
 * its target object.
 */
using UnityEngine;

public class TMessageCancelOKScreen : MonoBehaviour
{
	protected Vector3 cameraPositionOnBack;
	
	protected GameObject targetObjectCancel;
	protected GameObject targetObjectOK;
	
	protected string methodNameCancel = string.Empty;
	protected string methodNameOK = string.Empty;
	
	protected tk2dTextMesh OverlayText;
	
	void Awake()
	{
		OverlayText = TUtils.findChild(this.gameObject, "OverlayText").GetComponent<tk2dTextMesh>();
		// Defaults to the camera position at Awake, and setCameraPositionOnBack can override it.
		cameraPositionOnBack = Camera.main.transform.position;
		
		
	}
	
	public void focusScreen()
	{
		Vector3 tmp = Camera.main.transform.position;
		// Only x and y follow the overlay; z is kept so the camera's depth does not change.
		tmp.x = this.transform.position.x;
		tmp.y = this.transform.position.y;
		
		Camera.main.transform.position = tmp;
	}
	
	public void setCallBackCancel(GameObject targetObject, string methodName)
	{
		this.targetObjectCancel = targetObject;
		this.methodNameCancel = methodName;
	}
	
	public void setCallBackOK(GameObject targetObject, string methodName)
	{
		this.targetObjectOK = targetObject;
		this.methodNameOK = methodName;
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
		if(OverlayText.text != text) {
			OverlayText.text = text;
			OverlayText.Commit();
		}
	}
	
	void OnDestroy()
	{
		print("destroyad");
	}
	
	void onCancelHandler()
	{
		Camera.main.transform.position = cameraPositionOnBack;
		
		// With no target or an empty method name, the handler still restores the camera but
		// notifies no one.
		if(targetObjectCancel != null && methodNameCancel != string.Empty) {
			targetObjectCancel.SendMessage(methodNameCancel);	
		}
	}
	
	void onOKHandler()
	{
		Camera.main.transform.position = cameraPositionOnBack;
		
		if(targetObjectOK != null && methodNameOK != string.Empty) {
			targetObjectOK.SendMessage(methodNameOK);	
		}
	}
	
	
	void Update()
	{
		
	}
	
}
