// The crowd of charlies: isDistractionMove is set while they are drawn away by a distraction.
public static class CrowdController {
	public static bool isDistractionMove;
}
