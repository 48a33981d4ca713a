// Stand-in for the ad SDK's AdController: no network; each request is reported through
// AdRequested (section id, type) so that it can be seen, and it never fails.
public class AdController {

	public static int TYPE_DISPLAY = 1;
	public static event System.Action<string, int> AdRequested;
	static string sectionId;
	static int type;

	public static void initAdWithSectionId(string id, int adType) {
		sectionId = id;
		type = adType;
	}

	public static void loadAd() {
		AdRequested?.Invoke(sectionId, type);
	}
}
