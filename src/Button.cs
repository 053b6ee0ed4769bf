using UnityEngine;

public class Button : MonoBehaviour
{
	public delegate void OnTouchUpInsideDelegate ();

	private OnTouchUpInsideDelegate onTouchUpInside;

	public void CallOnTouchUpInside (OnTouchUpInsideDelegate handler)
	{
		this.onTouchUpInside = handler;
	}

	/// <summary>
	/// Sent by the engine when a touch is released on this object.
	/// </summary>
	void OnMouseUpAsButton ()
	{
		if (this.onTouchUpInside != null)
			this.onTouchUpInside ();
	}
}
