/*
 * Codes 0 to 3 naming why handling a click failed.
 */
namespace ChartboostSDK {

	public enum CBClickError {
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3,
	};

}
