/*
 * Moves this object up and down as the primary mouse button or a touch drags, clamping y between
 * verticalLowerLimit and verticalLimit, and lets it keep gliding after release. Start measures the
 * world size of one screen pixel through otherCam. Update then handles press, drag, release and,
 * with no button in use, decaying momentum, one branch per frame.
 */
using UnityEngine;

public class CameraScroller : MonoBehaviour
{
	public Camera otherCam;
	private float initialTouchPos;
	private float touchStartTime;
	public float verticalLimit = 12f;
	public float verticalLowerLimit = 0.5f;
	private float minZoom = -7.2f;
	private float scrollSpeed = 0.6f;
	private float previousTouchPos;
	private float currentTouchPos;
	private float worldUnitsPerScreenPixel;
	private float speedToAutoScroll = 0.2f;
	private bool hasMomentum = false;
	private float momentum;
	private float damping = 4f;
	private float f = 0.01f;
	float initYTouch;
	bool dragging = false;
	
	void OnEnable()
	{
	}

	void Start()
	{
		transform.position = new Vector3 (transform.position.x, verticalLowerLimit, transform.position.z);
		// Two rays one pixel apart vertically, each sampled one unit from otherCam, give the y
		// change that one pixel of mouse movement stands for; it is measured once, at the mouse
		// position at Start.
		worldUnitsPerScreenPixel = otherCam.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y + 1, Input.mousePosition.z)).GetPoint (1).y 
			- otherCam.ScreenPointToRay (Input.mousePosition).GetPoint (1).y;
	}

	public void setParams(float upperLimit, float lowerLimit)
	{
		verticalLimit = upperLimit;
		verticalLowerLimit = lowerLimit;
	}

	public void Update()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			hasMomentum = false;
			initialTouchPos = Input.mousePosition.y * worldUnitsPerScreenPixel;
			touchStartTime = Time.time;
			initYTouch = Input.mousePosition.y; 
			currentTouchPos = Input.mousePosition.y * worldUnitsPerScreenPixel;
			previousTouchPos = currentTouchPos;
			dragging = true;
		} 
		else if (Input.GetMouseButton (0) && dragging) 
		{
			currentTouchPos = Input.mousePosition.y * worldUnitsPerScreenPixel;
			float posY = Mathf.Clamp (transform.position.y - (previousTouchPos - currentTouchPos) * scrollSpeed, verticalLowerLimit, verticalLimit);
			transform.position = new Vector3 (transform.position.x, posY, transform.position.z);
			previousTouchPos = currentTouchPos;
		} 
		else if (Input.GetMouseButtonUp (0)) 
		{
			// This is the average speed over the whole drag, not the last frame: a 1-unit upward
			// drag in 0.5 s gives (0 - 1) / 0.5 = -2, which exceeds speedToAutoScroll and keeps
			// moving the object up.
			momentum = (initialTouchPos - Input.mousePosition.y * worldUnitsPerScreenPixel) / (Time.time - touchStartTime);
			dragging = false;
			
			if (Mathf.Abs (momentum) > speedToAutoScroll)
				hasMomentum = true;
		} 
		else if (hasMomentum) 
		{
			// Momentum shrinks each frame by damping * deltaTime of itself, and scrolling ends
			// once its size is 1 or less.
			if (Mathf.Abs (momentum) > 1f)
			{
				float posY = Mathf.Clamp (transform.position.y - momentum * Time.deltaTime * scrollSpeed, verticalLowerLimit, verticalLimit);
				transform.position = new Vector3 (transform.position.x, posY, transform.position.z);
				momentum = Mathf.Lerp (momentum, 0, damping * Time.deltaTime);
			}
			else
			{
				momentum = 0f;
				hasMomentum = false;
			}
		}
	}
}
