/*
 * Three status-bar handling choices, numbered implicitly 0, 1 and 2.
 */
namespace ChartboostSDK {
	
	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect,
	};

}
