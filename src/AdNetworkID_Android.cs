public class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.cityroads.buildersim";
	// A market search for the publisher's other apps.
	public const string MORE_APPS_URL = "market://search?q=com.example";
}
