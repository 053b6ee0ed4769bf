/*
 * Animates its object in equal per-frame steps: pivotRotate turns local Y from startAngle to
 * endAngle, and ScaleObject grows a uniform scale from startScale to endScale. Callers set the
 * public fields, then CallRotate or CallScale starts the coroutine after delay seconds. Each
 * coroutine fires its event once and then clears all subscribers.
 */
using UnityEngine;
using System.Collections;

public class PivotRotator : MonoBehaviour
{
	public delegate void OnAnimDone();

	public event OnAnimDone onAnimComplete;

	public event OnAnimDone onRotationComplete;

	public GameObject test;

	public bool start;

	public bool scale;

	public float delay;

	public float framesTime;

	public float startAngle;

	public float endAngle;

	public float startScale;

	public float endScale;

	private void Start ()
	{
		this.start = true;
		this.scale = true;
		base.Invoke ("StartScale", this.delay);
	}

	public void CallScale ()
	{
		this.scale = true;
		base.Invoke ("StartScale", this.delay);
	}

	public void StartScale ()
	{
		base.StartCoroutine (this.ScaleObject ());
	}

	public void CallRotate ()
	{
		this.start = true;
		base.Invoke ("StartRotate", this.delay);
	}

	private void StartRotate ()
	{
		base.StartCoroutine (this.pivotRotate ());
	}

	public IEnumerator pivotRotate ()
	{
		Quaternion currentRotation = base.gameObject.transform.localRotation;
		currentRotation.eulerAngles = new Vector3 (0f, this.startAngle, 0f);
		// Speed is in degrees per step, so the turn takes about framesTime steps: startAngle 90,
		// endAngle 0 and framesTime 24 give 3.75 per step.
		float speed = Vector3.Distance (new Vector3 (0f, this.startAngle, 0f), new Vector3 (0f, this.endAngle, 0f)) / this.framesTime;
		while (Mathf.Abs (Mathf.DeltaAngle (currentRotation.eulerAngles.y, this.endAngle)) > 0.01f) {
			currentRotation.eulerAngles = Vector3.MoveTowards (currentRotation.eulerAngles, new Vector3 (0f, this.endAngle, 0f), speed);
			// Only objects tagged Buttons are actually turned; others still run the loop and fire
			// the event without moving.
			if (base.transform.CompareTag ("Buttons")) {
				base.gameObject.transform.localRotation = currentRotation;
			}
			yield return new WaitForSeconds (0f);
		}

		if (this.onRotationComplete != null) {
			this.onRotationComplete ();
			this.onRotationComplete = null;
		}
	}

	private IEnumerator ScaleObject ()
	{
		float frameTime = this.framesTime / 2f;
		Vector3 currentScale = new Vector3 (this.startScale, this.startScale, this.startScale);
		Vector3 endingScale = new Vector3 (this.endScale, this.endScale, this.endScale);
		// A framesTime of 90 gives 45 steps; going from scale 0 to 1, each axis grows by 1/45 per
		// frame along the diagonal.
		float speed = Vector3.Distance (currentScale, endingScale) / frameTime;
		// Only growth is animated: if startScale is not below endScale, the loop is skipped and
		// onAnimComplete fires at once.
		while (currentScale.y < endingScale.y) {
			currentScale = Vector3.MoveTowards (currentScale, endingScale, speed);
			if (base.transform.CompareTag ("Images")) {
				base.gameObject.transform.localScale = currentScale;
			}
			yield return null;
		}
		if (this.onAnimComplete != null) {
			this.onAnimComplete ();
			this.onAnimComplete = null;
		}
		yield return new WaitForEndOfFrame ();
	}
}
