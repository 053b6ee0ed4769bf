/*
 * Drives a menu of ten rotating category buttons and a set of image tiles, which share one counter
 * field i and one delay table. Each category handler records the selected button, points every
 * image's DataHolder at a block of indices and calls ShowButtons. ShowButtons slides
 * imageCategories down and recolors the buttons in SelectionComplete, which then runs Reset. Reset
 * cancels running animations, and HideButtons gives each button's PivotRotator a staggered delay
 * so all of them turn back to 0 degrees.
 */
using UnityEngine;
using System.Collections;

public class RotationHandler : MonoBehaviour
{
	/// <summary>
	/// Must hold exactly ten entries: Start wires indices 0 to 9, and HideButtons reads its
	/// ten-entry buttonDelay table at each button index. Each entry needs Button and PivotRotator
	/// components.
	/// </summary>
	public GameObject[] buttons;

	public GameObject[] images;

	public GameObject menuButt;

	public GameObject imageCategories;

	public GameObject selection;

	/// <summary>
	/// Set to the button just before the selection, wrapping from 0 to 9; that is the button given
	/// delay 0.9 in each category table.
	/// </summary>
	public GameObject mostDelayed;

	public TextMesh category;

	public string lastSelectionName;

	/// <summary>
	/// SelectionComplete clears this before calling Reset, so HideButtons scales the images in only
	/// on the DefaultImages path, which calls Reset directly while the flag is still true.
	/// </summary>
	private bool newSelection;

	public float[] buttonDelay;

	private string[] strCatNames;

	/// <summary>
	/// Shared loop counter for every method. Any method that loops on it must finish its loop
	/// before calling another method that loops on it, or the outer loop resumes at the wrong
	/// index.
	/// </summary>
	private int i;

	private bool CallsFlag;

	private void Start ()
	{
		// Runs before the buttons are wired: it selects buttons[1], loads image names from index 5
		// and, through Reset, starts the first rotation and image scale-in.
		this.DefaultImages ();
		// Shows an interstitial ad at the default location through the ChartboostSDK library.
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		// This is cleared only after DefaultImages has used it, so later Reset calls from the menu
		// button do not rescale the images.
		this.newSelection = false;
		this.buttons [0].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryOne);
		this.buttons [1].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryTwo);
		this.buttons [2].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryThree);
		this.buttons [3].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryFour);
		this.buttons [4].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryFive);
		this.buttons [5].GetComponent<Button> ().CallOnTouchUpInside (this.CategorySix);
		this.buttons [6].GetComponent<Button> ().CallOnTouchUpInside (this.CategorySeven);
		this.buttons [7].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryEight);
		this.buttons [8].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryNine);
		this.buttons [9].GetComponent<Button> ().CallOnTouchUpInside (this.CategoryTen);
		// The menu button goes straight to Reset and skips SelectionComplete, so button colours
		// stay as they are.
		this.menuButt.GetComponent<Button> ().CallOnTouchUpInside (this.Reset);
		this.i = 0;
		while (this.i < this.images.Length) {
			// Overwrites the Index values DefaultImages set (5 + i) with the plain position i;
			// GetFileName is not called again here.
			this.images [this.i].GetComponent<DataHolder> ().Index = this.i;
			this.images [this.i].GetComponent<Button> ().CallOnTouchUpInside (this.images [this.i].GetComponent<DataHolder> ().loadGamePlay);
			this.i++;
		}
		// Nine names for the nine handlers CategoryTwo to CategoryTen, which read entries 0 to 8
		// in order; CategoryOne reads none.
		this.strCatNames = new string[9];
		this.strCatNames [0] = "MANDALAS";
		this.strCatNames [1] = "FOOD";
		this.strCatNames [2] = "BUILDINGS";
		this.strCatNames [3] = "MANDALAS";
		this.strCatNames [4] = "ANIMALS";
		this.strCatNames [5] = "FLORALS";
		this.strCatNames [6] = "3D-ANIMALS";
		this.strCatNames [7] = "GEOMETRIES";
		this.strCatNames [8] = "FOREST";
	}

	private void DefaultImages ()
	{
		// Sets up the same selection and image block as CategoryTwo, but titles the header GALLERY
		// and calls Reset instead of ShowButtons, so SelectionComplete does not run.
		this.category.text = "GALLERY";
		this.CallsFlag = false;
		this.selection = this.buttons [1];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [0];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 5 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f
		};
		this.Reset ();
	}

	private void CallRotate (float delay)
	{
		this.buttonDelay = new float[] {
			0f,
			0.1f,
			0.175f,
			0.25f,
			0.325f
		};
		this.ShowButtons ();
	}

	/// <summary>
	/// Slides imageCategories down to y 0 in about 40 equal frame-end steps, with the step size
	/// computed once from the start height: at y 8 it moves 0.2 per step. If it starts at or below
	/// 0, nothing happens.
	/// </summary>
	private IEnumerator resetImageCategories ()
	{
		float frameTime = 40f;
		float frameSpeed = this.imageCategories.transform.position.y / frameTime;
		while (this.imageCategories.transform.position.y > 0f) {
			this.imageCategories.transform.position = new Vector3 (this.imageCategories.transform.position.x, this.imageCategories.transform.position.y - frameSpeed, this.imageCategories.transform.position.z);
			yield return new WaitForEndOfFrame ();
		}
	}

	/// <summary>
	/// Recolors buttons from index 1 up: a button whose name equals the selection's turns the
	/// selection itself blue, and every other one turns pink, while buttons[0] keeps its sprite. It
	/// then clears newSelection and always ends in Reset.
	/// </summary>
	private void SelectionComplete ()
	{
		if (this.newSelection) {
			this.i = 1;
			while (this.i < this.buttons.Length) {
				if (this.buttons [this.i].transform.name == this.selection.transform.name) {
					this.selection.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("ActualPOC/blue_button");
				} else if (this.buttons [this.i].transform.name != this.selection.transform.name) {
					this.buttons [this.i].GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("ActualPOC/pink_button");
				}
				this.i++;
			}
		}
		this.newSelection = false;
		this.Reset ();
	}

	/// <summary>
	/// Starts pivotRotate at once on every button except the last, using whatever angles their
	/// PivotRotators hold; then HideButtons schedules the delayed rotation on all ten.
	/// </summary>
	private void NewReset ()
	{
		this.i = 0;
		while (this.i < this.buttons.Length - 1) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StartCoroutine (this.buttons [this.i].GetComponent<PivotRotator> ().pivotRotate ());
			this.i++;
		}
		this.HideButtons ();
	}

	private void Reset ()
	{
		this.CallsFlag = true;
		this.menuButt.SetActive (false);
		this.i = 0;
		while (this.i < this.buttons.Length) {
			// StopAllCoroutines does not cancel pending Invoke calls, so a StartRotate queued by
			// an earlier CallRotate can still fire after this.
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.HideButtons ();
		// Stopping before restarting leaves only one slide coroutine running, including the one
		// ShowButtons started moments earlier in the same call chain.
		base.StopAllCoroutines ();
		base.StartCoroutine (this.resetImageCategories ());
	}

	private void CategoryOne ()
	{
		// Unlike the other handlers, this one leaves the header text, lastSelectionName and image
		// indices unchanged.
		this.selection = this.buttons [0];
		this.mostDelayed = this.buttons [9];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		// Each delay table gives the selected button 0 and each following button 0.1 s more,
		// wrapping around, so the button before the selection gets 0.9.
		this.buttonDelay = new float[] {
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f
		};
		this.ShowButtons ();
	}

	private void StopAllButtons ()
	{
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
	}

	private void StopAllImages ()
	{
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
	}

	private void SetMenu ()
	{
		this.menuButt.SetActive (true);
	}

	private void CategoryTwo ()
	{
		this.category.text = this.strCatNames [0];
		this.CallsFlag = false;
		this.selection = this.buttons [1];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [0];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			// Each category maps its images to its own block: Two 5, Three 10, Nine 15, Five 20,
			// Seven 25, Eight 30, Four 35, Six 40, Ten 45. With more than five images,
			// neighbouring blocks overlap.
			this.images [this.i].GetComponent<DataHolder> ().Index = 5 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f
		};
		this.ShowButtons ();
	}

	private void CategoryThree ()
	{
		this.category.text = this.strCatNames [1];
		this.selection = this.buttons [2];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [1];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 10 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f
		};
		this.ShowButtons ();
	}

	private void CategoryFour ()
	{
		this.category.text = this.strCatNames [2];
		this.selection = this.buttons [3];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [2];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 35 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f
		};
		this.ShowButtons ();
	}

	private void CategoryFive ()
	{
		this.category.text = this.strCatNames [3];
		this.selection = this.buttons [4];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [3];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 20 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f
		};
		this.ShowButtons ();
	}

	private void CategorySix ()
	{
		this.category.text = this.strCatNames [4];
		this.selection = this.buttons [5];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [4];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 40 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f
		};
		this.ShowButtons ();
	}

	private void CategorySeven ()
	{
		this.category.text = this.strCatNames [5];
		this.selection = this.buttons [6];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [5];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 25 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f,
			0.3f
		};
		this.ShowButtons ();
	}

	private void CategoryEight ()
	{
		this.category.text = this.strCatNames [6];
		this.selection = this.buttons [7];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [6];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 30 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f,
			0.2f
		};
		this.ShowButtons ();
	}

	private void CategoryNine ()
	{
		this.category.text = this.strCatNames [7];
		this.selection = this.buttons [8];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [7];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 15 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f,
			0.1f
		};
		this.ShowButtons ();
	}

	private void CategoryTen ()
	{
		this.category.text = this.strCatNames [8];
		this.selection = this.buttons [9];
		this.lastSelectionName = this.selection.transform.name;
		this.mostDelayed = this.buttons [8];
		this.newSelection = true;
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().StopAllCoroutines ();
			this.i++;
		}
		this.i = 0;
		while (this.i < this.images.Length) {
			this.images [this.i].GetComponent<DataHolder> ().Index = 45 + this.i;
			this.images [this.i].GetComponent<DataHolder> ().GetFileName ();
			this.i++;
		}
		this.buttonDelay = new float[] {
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f,
			0f
		};
		this.ShowButtons ();
	}

	private void ShowButtons ()
	{
		// StartCoroutine runs the slide up to its first yield, so one step happens here before
		// Reset stops and restarts it.
		base.StartCoroutine (this.resetImageCategories ());
		this.SelectionComplete ();
	}

	private void HideButtons ()
	{
		// Button i starts turning i tenths of a second after the call, so the ten buttons return
		// to 0 degrees in a cascade from buttons[0] to buttons[9].
		this.buttonDelay = new float[] {
			0f,
			0.1f,
			0.2f,
			0.3f,
			0.4f,
			0.5f,
			0.6f,
			0.7f,
			0.8f,
			0.9f
		};
		this.i = 0;
		while (this.i < this.buttons.Length) {
			this.buttons [this.i].GetComponent<PivotRotator> ().framesTime = 24f;
			this.buttons [this.i].GetComponent<PivotRotator> ().test = this.buttons [this.i];
			// The current local Y becomes the start, so a button already at 0 has zero speed,
			// skips its loop and fires onRotationComplete at once.
			this.buttons [this.i].GetComponent<PivotRotator> ().startAngle = this.buttons [this.i].transform.localRotation.eulerAngles.y;
			this.buttons [this.i].GetComponent<PivotRotator> ().endAngle = 0f;
			this.buttons [this.i].GetComponent<PivotRotator> ().delay = this.buttonDelay [this.i];
			this.buttons [this.i].GetComponent<PivotRotator> ().CallRotate ();
			this.i++;
		}
		if (this.newSelection) {
			this.i = 0;
			while (this.i < this.images.Length) {
				// This gives ScaleObject 45 frames, since it halves framesTime.
				this.images [this.i].GetComponent<PivotRotator> ().framesTime = 90f;
				this.images [this.i].GetComponent<PivotRotator> ().CallScale ();
				this.i++;
			}
		}
	}
}
