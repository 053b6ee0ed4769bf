/*
 * Holds one design's file and thumbnail names, picked by Index from PathStorage's parallel arrays.
 * It refreshes the sprite through SpriteSetter and hands the chosen names to DataManager before
 * GamePlay loads.
 */
using UnityEngine;

public class DataHolder : MonoBehaviour {
	 public string fileName;
	 public string thumbName;
	 public int Index;

	private void Start()
	{
		if (SceneManager.Instance != null)
		{
			SceneManager.Instance.StopAllCoroutines();
            SceneManager.Instance.Loading = false;
		}
		
	}
	

	
	public void GetFileName ()
	{
		// Index must fall within 0 to 49, the length shared by all PathStorage arrays.
		thumbName = PathStorage.thumbFiles[Index];
		fileName = PathStorage.fileNames [Index];
		gameObject.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadUnusedAssets();
		gameObject.GetComponent<SpriteSetter>().SetSprite();
	}
	public void loadGamePlay()
	{
		DataManager.Instance.selectedFileName = fileName;
		DataManager.Instance.selectedThumb = thumbName;

		if(SceneManager.Instance!= null)
		{
			Application.LoadLevel ("GamePlay");
		}
	}
	


}
