using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, as Unity's is: the tests take turns in it.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Both helpers throw when no active object has the name, which fails the test.
	/// </summary>
	static T Get<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();

	static Transform At (string name) => GameObject.Find (name).transform;

	[Fact]
	public void SplashPopsInThePiecesThenFadesInTheBackdropAndThenTheTitle ()
	{
		Player.Boot ("Splash");
		Player.Do ("wait 2");
		// After 120 frames every piece has grown above scale 0 and the backdrop has begun to show,
		// while the title is still transparent.
		Assert.All (Enumerable.Range (1, 6), i => Assert.True (At ("Piece" + i).localScale.x > 0));
		Assert.True (Get<SpriteRenderer> ("Backdrop").color.a > 0);
		Assert.Equal (0, Get<TextMesh> ("Title").color.a);
		Player.Do ("wait 2.5");
		Assert.True (Get<SpriteRenderer> ("Backdrop").color.a >= 1);
		Assert.True (Get<TextMesh> ("Title").color.a >= 1);
	}

	[Fact]
	public void StartButtonOpensTheGallery ()
	{
		Player.Boot ("Start");
		Player.Do ("tap StartButton");
		// Find sees only active objects, so this expects the tap to have loaded CategorySelection
		// within the same frame.
		Assert.Null (GameObject.Find ("StartButton"));
		Assert.NotNull (GameObject.Find ("RotationHandler"));
	}

	[Fact]
	public void CategoryButtonShowsItsTitleDesignsAndButtons ()
	{
		Player.Boot ("CategorySelection");
		// Right after Boot the gallery title and the first design's name are set.
		Assert.Equal ("GALLERY", Get<TextMesh> ("Category").text);
		Assert.Equal ("vitoriaOne", Get<DataHolder> ("Image1").fileName);
		Player.Do ("tap Category3");
		Player.Do ("wait 2");
		Assert.Equal ("FOOD", Get<TextMesh> ("Category").text);
		Assert.Equal (new[] { "chineseOne", "chineseTwo", "chineseThree", "chineseFour", "chineseFive" },
			Enumerable.Range (1, 5).Select (i => Get<DataHolder> ("Image" + i).fileName));
		// Only the tapped button shows blue_button, and the other nine show pink_button.
		Assert.Equal ("blue_button", Get<SpriteRenderer> ("Category3").sprite.name);
		Assert.All (new[] { 2, 4, 5, 6, 7, 8, 9, 10 }, i => Assert.Equal ("pink_button", Get<SpriteRenderer> ("Category" + i).sprite.name));
		Assert.All (Enumerable.Range (1, 10), i => Assert.Equal (0, At ("Category" + i).localRotation.eulerAngles.y));
		Assert.All (Enumerable.Range (1, 5), i => Assert.Equal (1, At ("Image" + i).localScale.x));
		Assert.True (At ("ImageCategories").position.y <= 0);
	}

	[Fact]
	public void TappingADesignStoresItsNamesAndOpensGamePlay ()
	{
		Player.Boot ("CategorySelection");
		Player.Do ("tap Image2");
		// The thumbnail name is the design name with Thumb in front, and the handler's absence
		// shows a level was loaded.
		Assert.Equal ("victoriaTwo", DataManager.Instance.selectedFileName);
		Assert.Equal ("ThumbvictoriaTwo", DataManager.Instance.selectedThumb);
		Assert.Null (GameObject.Find ("RotationHandler"));
	}

	[Fact]
	public void SavedThumbnailIsShownOnlyWhenItsFileIsThere ()
	{
		string art = Path.Combine (AppContext.BaseDirectory, "Resources", "ActualPOC");
		// Keys are design names or Thumb plus a design name, and values are image paths. Image1
		// and Image2 have thumbnail files, while Image3's thumbnail path names no file.
		File.WriteAllLines ("playerprefs.txt", new[] {
			"vitoriaOne=" + Path.Combine (art, "pink_button.png"),
			"ThumbvitoriaOne=" + Path.Combine (art, "blue_button.png"),
			"ThumbvictoriaTwo=" + Path.Combine (art, "blue_button.png"),
			"victoriaThree=" + Path.Combine (art, "blue_button.png"),
			"ThumbvictoriaThree=" + Path.Combine (art, "missing.png"),
		});
		try {
			Player.Boot ("CategorySelection");
			Texture2D thumb = Get<SpriteRenderer> ("Image1").sprite.texture;
			Assert.Equal ((64, 32), (thumb.width, thumb.height));
			Assert.Equal (new Color32 (255, 255, 255, 255), thumb.GetPixels32 () [0]);
			Assert.Equal (64, Get<SpriteRenderer> ("Image2").sprite.texture.width);
			// Image3 has a main image entry, yet its missing thumbnail leaves it with no sprite.
			Assert.Null (Get<SpriteRenderer> ("Image3").sprite);
		} finally {
			// Deleted even on failure, so later tests find no saved preferences.
			File.Delete ("playerprefs.txt");
		}
	}

	[Fact]
	public void CameraFollowsADragWithinItsLimitsAndGlidesOnlyAfterAQuickRelease ()
	{
		Player.Boot ("CategorySelection");
		Transform camera = At ("Main Camera");
		Player.Do ("down 240 100");
		Player.Do ("move 240 200");
		// A 100-pixel drag up is 100 * 0.0125 * 0.6 = 0.75 units at 0.0125 units per pixel (10
		// units over 800 pixels), so y goes from 0.5 to 1.25.
		Assert.Equal (0.5f + 100 * 0.0125f * 0.6f, camera.position.y, 4);
		Player.Do ("move 240 2000");
		// Dragging far past either end clamps y to 12 above and 0.5 below.
		Assert.Equal (12, camera.position.y);
		Player.Do ("move 240 -2000");
		Assert.Equal (0.5f, camera.position.y);
		Player.Do ("up 240 -2000");

		// The pointer is held 2 seconds and then moves only 10 pixels, so after release the camera
		// must stay put.
		Player.Do ("down 240 100");
		Player.Do ("wait 2");
		Player.Do ("move 240 110");
		Player.Do ("up 240 110");
		float slow = camera.position.y;
		Player.Do ("wait 0.5");
		Assert.Equal (slow, camera.position.y);

		// A 200-pixel move in a single frame must keep the camera gliding at least 1 more unit
		// within 0.5 seconds, but never past 12.
		Player.Do ("down 240 100");
		Player.Do ("move 240 300");
		Player.Do ("up 240 300");
		float quick = camera.position.y;
		Player.Do ("wait 0.5");
		Assert.InRange (camera.position.y, quick + 1, 12);
	}

	[Fact]
	public void FloodFillStopsAtBlackLinesAndLeavesTheFillColourAlone ()
	{
		// 6 × 5 white pixels framed in black, with a black line at x = 3 between two regions.
		Color32[] pixels = new Color32[30], expected = new Color32[30];
		for (int i = 0; i < 30; i++) {
			int x = i % 6, y = i / 6;
			bool line = x == 0 || x == 3 || x == 5 || y == 0 || y == 4;
			pixels [i] = line ? Color.black : new Color (1, 1, 1, 1);
			// Only the left region, x 1 to 2 and y 1 to 3, should turn red. The right one at x = 4
			// and all black pixels stay.
			expected [i] = line || x > 3 ? pixels [i] : new Color (1, 0, 0, 1);
		}
		Texture2D texture = new Texture2D (6, 5, TextureFormat.PVRTC_RGBA4, false);
		texture.SetPixels32 (pixels);
		Color red = new Color (1, 0, 0, 1);
		FloodFiller.RevisedQueueFloodFill (texture, 1, 1, red, false);
		Color32[] filled = texture.GetPixels32 ();
		Assert.Equal (expected, filled);

		// Filling inside a region already red must change nothing, and the test expects
		// lastTargetColor to be red.
		FloodFiller.RevisedQueueFloodFill (texture, 2, 3, red, false);
		Assert.Equal (filled, texture.GetPixels32 ());
		Assert.Equal (red, FloodFiller.lastTargetColor);

		// A colour that 8-bit pixels can't hold exactly, filled again on a 1 × 2 region already painted with it.
		Color32[] two = Enumerable.Repeat ((Color32)Color.black, 12).ToArray ();
		// Indexes 4 and 7 are x 1, y 1 and x 1, y 2, a white 1 × 2 region in black.
		two [4] = two [7] = new Color32 (255, 255, 255, 255);
		texture = new Texture2D (3, 4, TextureFormat.PVRTC_RGBA4, false);
		texture.SetPixels32 (two);
		Color grey = new Color (0.5f, 0.5f, 0.5f, 1);
		FloodFiller.RevisedQueueFloodFill (texture, 1, 1, grey, false);
		// Grey 0.5 is stored as 128 of 255, so the painted pixels no longer equal 0.5 exactly. The
		// second fill must return within 5 seconds, or Wait gives false and the assertion fails.
		Assert.True (Task.Run (() => FloodFiller.RevisedQueueFloodFill (texture, 1, 2, grey, false)).Wait (5000));
	}

	[Fact]
	public void PathStorageFindsByExactNameAndReportsUnknownNames ()
	{
		Assert.Equal ("ActualPOC/gameplay ui/chinese/2", PathStorage.GetFilePathInResource ("chineseTwo"));
		Assert.Equal ("DesignOne", PathStorage.GetfilePath ("ImageOne"));
		Assert.Equal (49, PathStorage.ReturnIndex ("arabicFive"));
		// Lookups match case exactly, so chinesetwo is not found, and a null name gives null.
		Assert.Null (PathStorage.GetFilePathInResource ("chinesetwo"));
		Assert.Null (PathStorage.GetfilePath (null));
		// An unknown name gives index 0, not an error.
		Assert.Equal (0, PathStorage.ReturnIndex ("unknown"));
	}

	[Fact]
	public void PivotRotatorTurnsOnlyButtonsGrowsOnlyImagesAndReportsOnce ()
	{
		Player.Boot ("CategorySelection");
		Player.Do ("wait 2");
		PivotRotator button = Get<PivotRotator> ("Category1"), image = Get<PivotRotator> ("Image1");
		int turned = 0, grown = 0;
		button.onRotationComplete += () => turned++;
		image.onAnimComplete += () => grown++;
		button.endAngle = image.endAngle = 45;
		image.endScale = 2;
		button.CallRotate ();
		image.CallRotate ();
		image.CallScale ();
		Player.Do ("wait 1");
		// The button turns and the image does not, while the scales below show the image grows and
		// the button does not.
		Assert.Equal ((45f, 0f), (At ("Category1").localRotation.eulerAngles.y, At ("Image1").localRotation.eulerAngles.y));
		Assert.Equal ((1f, 2f), (At ("Category1").localScale.x, At ("Image1").localScale.x));
		Assert.Equal ((1, 1), (turned, grown));
		button.CallRotate ();
		Player.Do ("wait 1");
		// Asking for the same rotation again reports nothing further.
		Assert.Equal (1, turned);
		button.onRotationComplete += () => turned++;
		button.startAngle = 45;
		button.endAngle = -45;
		button.CallRotate ();
		Player.Do ("wait 1");
		// Rotating from 45 to -45 ends at 315, -45 wrapped into [0, 360), and with a second
		// handler added the count is expected to reach 2.
		Assert.Equal ((315f, 2), (At ("Category1").localRotation.eulerAngles.y, turned));
	}

	[Fact]
	public void TwitterScreenPostsOnlyAfterLoginAndEscapeQuits ()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		// Console output is captured because the Twitter test scene reports each event by logging
		// it.
		Console.SetOut (log);
		try {
			Player.Boot ("TwitterSNSTest");
			// Pointer y counts from the bottom and GUI.Button's from the top, so 760 and 690 are
			// 40 and 110 pixels from the top.
			Player.Do ("down 80 760");
			Player.Do ("up 80 760");
			// Posting before login fails with the stub's not-logged-in reason and keeps nothing.
			Assert.Contains ("OnFailedToPostMessage() Fired. Error: user is not logged in", log.ToString ());
			Assert.DoesNotContain ("OnMessagePosted", log.ToString ());
			Player.Do ("down 400 690");
			Player.Do ("up 400 690");
			Player.Do ("down 80 760");
			Player.Do ("up 80 760");
			Assert.Contains ("OnUserLoggedIn() Fired.", log.ToString ());
			Assert.Contains ("OnMessagePosted() Fired.", log.ToString ());
			// Exactly one post is kept, and its text before " (" is the test message.
			Assert.Equal ("This is a test message.", TwitterSNS.Instance ().posts.Single ().Split (" (") [0]);
			Player.Do ("key Escape");
			// Escape is expected to end the player through Application.Quit.
			Assert.True (Host.Quitting);
		} finally {
			Console.SetOut (console);
		}
	}
}
