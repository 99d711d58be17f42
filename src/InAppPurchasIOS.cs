/// <summary>
/// Talks to the same store as the Android handler.
/// </summary>
public class InAppPurchasIOS : InAppPurchasAndroid {

}
