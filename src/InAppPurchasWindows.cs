/// <summary>
/// Component picked for the Windows editor and player; it keeps the inherited do-nothing hooks.
/// </summary>
public class InAppPurchasWindows : InAppPurchasBase {

    public InAppPurchasWindows()
    {
        
    }
}
