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
		float startTime = 0f;
		float frameTime = this.framesTime;
		Quaternion originalAngles = base.gameObject.transform.localRotation;
		originalAngles.eulerAngles = new Vector3 (0f, this.startAngle, 0f);
		float speed = Vector3.Distance (new Vector3 (0f, this.startAngle, 0f), new Vector3 (0f, this.endAngle, 0f)) / frameTime;
		while (Mathf.Abs (Mathf.DeltaAngle (originalAngles.eulerAngles.y, this.endAngle)) > 0.01f) {
			startTime += 1f / frameTime;
			originalAngles.eulerAngles = Vector3.MoveTowards (originalAngles.eulerAngles, new Vector3 (0f, this.endAngle, 0f), speed);
			if (base.transform.CompareTag ("Buttons")) {
				base.gameObject.transform.localRotation = originalAngles;
			}
			yield return new WaitForSeconds (0f);
		}

		if (this.onRotationComplete != null) {
			this.onRotationComplete ();
			this.onRotationComplete = null;
		}
		yield break;
	}

	private IEnumerator ScaleObject ()
	{
		float startTime = 0f;
		float frameTime = this.framesTime / 2f;
		Vector3 origScale = new Vector3 (this.startScale, this.startScale, this.startScale);
		Vector3 endingScale = new Vector3 (this.endScale, this.endScale, this.endScale);
		float speed = Vector3.Distance (origScale, endingScale) / frameTime;
		while (origScale.y < endingScale.y) {
			startTime += 1f / frameTime;
			origScale = Vector3.MoveTowards (origScale, endingScale, speed);
			if (base.transform.CompareTag ("Images")) {
				base.gameObject.transform.localScale = origScale;
			}
			yield return null;
		}
		if (this.onAnimComplete != null) {
			this.onAnimComplete ();
			this.onAnimComplete = null;
		}
		yield return new WaitForEndOfFrame ();
		yield break;
	}
}
