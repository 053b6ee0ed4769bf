/*
 * Shows a saved thumbnail for this object's DataHolder design as its sprite. It runs on Start and
 * again each time DataHolder.GetFileName changes the names.
 */
using UnityEngine;

public class SpriteSetter : MonoBehaviour
{
	int texWidth;
	int texHeight;
	Texture2D image;
	
	void Start ()
	{
		 SetSprite();
	}

	public void SetSprite()
	{
		texWidth=texHeight=256;
        // PlayerPrefs maps the thumbnail name to a stored file key. Without that key, or without a
        // DataManager, the sprite is left unchanged.
        if (PlayerPrefs.HasKey (gameObject.GetComponent <DataHolder>().thumbName) && DataManager.Instance != null)
		{

            
            image = new Texture2D(texWidth, texHeight, TextureFormat.PVRTC_RGBA4, false);
			if(DataManager.Instance.FileReaderBytes(PlayerPrefs.GetString(gameObject.GetComponent <DataHolder>().thumbName))!=null)
			{
				image.LoadImage (DataManager.Instance.FileReaderBytes(PlayerPrefs.GetString(gameObject.GetComponent <DataHolder>().thumbName)));
				image.Apply ();
                // The sprite uses a centred pivot.
                gameObject.GetComponent<SpriteRenderer>().sprite = Sprite.Create(image, new Rect (0, 0, texWidth, texHeight), new Vector2(0.5f, 0.5f));
			}
		}
	}
}
