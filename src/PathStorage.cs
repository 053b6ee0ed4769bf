/// <summary>
/// A fixed table of 50 designs kept in four parallel arrays, where position i in every array
/// describes the same design. Each lookup scans fileNames for an exact, case-sensitive match and
/// returns the entry at that position, either from another array or as the index itself. Adding or
/// reordering a design means editing all four arrays in step, or every lookup after that point will
/// be shifted.
/// </summary>
public static class PathStorage
{
	 /// <summary>
	 /// These are the lookup keys, and they are all distinct, so the first match found is also the
	 /// only match.
	 /// </summary>
	 public static string[] fileNames = new string[] { "testFile", "ImageOne","imageTwo","imageThree","imageFour",
		"vitoriaOne", "victoriaTwo", "victoriaThree", "victoriaFour" , "victoriaFive",
		"chineseOne", "chineseTwo", "chineseThree", "chineseFour" , "chineseFive",
		"geometryOne", "geometryTwo", "geometryThree", "geometryFour" , "geometryFive",
		"mehendiOne", "mehendiTwo", "mehendiThree", "mehendiFour" , "mehendiFive",
		"floralOne", "floralTwo", "floralThree", "floralFour" , "floralFive",
		"cartoonOne", "cartoonTwo", "cartoonThree", "cartoonFour" , "cartoonFive",
		"rangoliOne", "rangoliTwo", "rangoliThree", "rangoliFour" , "rangoliFive",
		"animalOne", "animalTwo", "animalThree", "animalFour" , "animalFive",
		"arabicOne", "arabicTwo", "arabicThree", "arabicFour" , "arabicFive" };

		/// <summary>
		/// Each entry is "Thumb" followed by the fileNames entry at the same index. SpriteSetter
		/// uses these strings as PlayerPrefs keys.
		/// </summary>
		public static string[] thumbFiles = new string[] {"ThumbtestFile", "ThumbImageOne","ThumbimageTwo","ThumbimageThree","ThumbimageFour",
	"ThumbvitoriaOne", "ThumbvictoriaTwo", "ThumbvictoriaThree", "ThumbvictoriaFour" , "ThumbvictoriaFive",
	"ThumbchineseOne", "ThumbchineseTwo", "ThumbchineseThree", "ThumbchineseFour" , "ThumbchineseFive",
    "ThumbgeometryOne", "ThumbgeometryTwo", "ThumbgeometryThree", "ThumbgeometryFour" , "ThumbgeometryFive",
    "ThumbmehendiOne", "ThumbmehendiTwo", "ThumbmehendiThree", "ThumbmehendiFour" , "ThumbmehendiFive",
	"ThumbfloralOne", "ThumbfloralTwo", "ThumbfloralThree", "ThumbfloralFour" , "ThumbfloralFive",
	"ThumbcartoonOne", "ThumbcartoonTwo", "ThumbcartoonThree", "ThumbcartoonFour" , "ThumbcartoonFive",
	"ThumbrangoliOne", "ThumbrangoliTwo", "ThumbrangoliThree", "ThumbrangoliFour" , "ThumbrangoliFive",
	"ThumbanimalOne", "ThumbanimalTwo", "ThumbanimalThree", "ThumbanimalFour" , "ThumbanimalFive",
	"ThumbarabicOne", "ThumbarabicTwo", "ThumbarabicThree", "ThumbarabicFour" , "ThumbarabicFive" };

	/// <summary>
	/// This array matches fileNames except at index 0 ("TestImage") and index 1 ("DesignOne").
	/// </summary>
	public static string[] filePaths = new string[] { "TestImage", "DesignOne","imageTwo","imageThree","imageFour",
		"vitoriaOne", "victoriaTwo", "victoriaThree", "victoriaFour" , "victoriaFive",
		"chineseOne", "chineseTwo", "chineseThree", "chineseFour" , "chineseFive",
		"geometryOne", "geometryTwo", "geometryThree", "geometryFour" , "geometryFive",
		"mehendiOne", "mehendiTwo", "mehendiThree", "mehendiFour" , "mehendiFive",
		"floralOne", "floralTwo", "floralThree", "floralFour" , "floralFive",
		"cartoonOne", "cartoonTwo", "cartoonThree", "cartoonFour" , "cartoonFive",
		"rangoliOne", "rangoliTwo", "rangoliThree", "rangoliFour" , "rangoliFive",
		"animalOne", "animalTwo", "animalThree", "animalFour" , "animalFive",
		"arabicOne", "arabicTwo", "arabicThree", "arabicFour" , "arabicFive" };

    /// <summary>
    /// These are Resources-relative asset paths. "butterfly" appears at both index 0 and index 4,
    /// so a path does not identify a single design.
    /// </summary>
    public static string[] filePathInResources = new string[] {"butterfly",
	    "design2New",
	    "ActualPOC/design3",
	    "ActualPOC/design4",
	    "butterfly",
	    "ActualPOC/gameplay ui/victorian/1",
	    "ActualPOC/gameplay ui/victorian/2",
	    "ActualPOC/gameplay ui/victorian/3",
	    "ActualPOC/gameplay ui/victorian/4",
	    "ActualPOC/gameplay ui/victorian/5",
	    "ActualPOC/gameplay ui/chinese/1",
	    "ActualPOC/gameplay ui/chinese/2",
	    "ActualPOC/gameplay ui/chinese/3",
	    "ActualPOC/gameplay ui/chinese/4",
	    "ActualPOC/gameplay ui/chinese/5",
	    "ActualPOC/gameplay ui/geometric/1",
	    "ActualPOC/gameplay ui/geometric/2",
	    "ActualPOC/gameplay ui/geometric/3",
	    "ActualPOC/gameplay ui/geometric/4",
	    "ActualPOC/gameplay ui/geometric/5",
	    "ActualPOC/gameplay ui/mehendi/1",
	    "ActualPOC/gameplay ui/mehendi/2",
	    "ActualPOC/gameplay ui/mehendi/3",
	    "ActualPOC/gameplay ui/mehendi/4",
	    "ActualPOC/gameplay ui/mehendi/5",
	    "ActualPOC/gameplay ui/floral/1",
	    "ActualPOC/gameplay ui/floral/2",
	    "ActualPOC/gameplay ui/floral/3",
	    "ActualPOC/gameplay ui/floral/4",
	    "ActualPOC/gameplay ui/floral/5",
	    "ActualPOC/gameplay ui/cartoon/1",
	    "ActualPOC/gameplay ui/cartoon/2",
	    "ActualPOC/gameplay ui/cartoon/3",
	    "ActualPOC/gameplay ui/cartoon/4",
	    "ActualPOC/gameplay ui/cartoon/5",
	    "ActualPOC/gameplay ui/rangoli/1",
	    "ActualPOC/gameplay ui/rangoli/2",
	    "ActualPOC/gameplay ui/rangoli/3",
	    "ActualPOC/gameplay ui/rangoli/4",
	    "ActualPOC/gameplay ui/rangoli/5",
	    "ActualPOC/gameplay ui/animal/1",
	    "ActualPOC/gameplay ui/animal/2",
	    "ActualPOC/gameplay ui/animal/3",
	    "ActualPOC/gameplay ui/animal/4",
	    "ActualPOC/gameplay ui/animal/5",
	    "ActualPOC/gameplay ui/arabic/1",
	    "ActualPOC/gameplay ui/arabic/2",
	    "ActualPOC/gameplay ui/arabic/3",
	    "ActualPOC/gameplay ui/arabic/4",
	    "ActualPOC/gameplay ui/arabic/5"
    };
	
	
	/// <summary>
	/// The result is null when the name is not found. For example, "chineseTwo" sits at index 11,
	/// so this returns "ActualPOC/gameplay ui/chinese/2".
	/// </summary>
	public static string GetFilePathInResource(string fileName){
		for (int i = 0; i < fileNames.Length; i++) {
			if(fileNames[i]==fileName){
				return filePathInResources[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// This follows the same scan as GetFilePathInResource and returns null on a miss. For example,
	/// "ImageOne" at index 1 gives "DesignOne".
	/// </summary>
	public static string GetfilePath(string fileName)
	{
		for (int i = 0; i < fileNames.Length; i++) {
			if(fileNames[i]==fileName){
				return filePaths[i];
			}
		}
		return null;
	}

	/// <summary>
	/// This gives the position of fileName, which can be used as DataHolder.Index.
	/// </summary>
	public static int ReturnIndex(string fileName)
	{
		
		for (int i = 0; i < fileNames.Length; i++) {
			
			if(fileNames[i]==fileName){
				return i;
			}
		}
		// An unknown name also returns 0, which cannot be told apart from "testFile", whose real
		// index is 0.
		return 0;
	}
	
}
