/*
 * Routes user checks, purchases and price queries through one lazily created, platform-specific
 * purchase component. A request returns false and does nothing while base64 is empty or the shared
 * busy flag is set. Otherwise it stores its two callbacks on the singleton, calls the matching
 * abstract hook and returns true. Subclasses do the platform work and report back through
 * sendMessage, setPrice and the static msg.
 */
using UnityEngine;

public delegate void RegisterDelegate();

public abstract class InAppPurchas : MonoBehaviour  {

    /// <summary>
    /// One busy flag is shared by all three request kinds, so while it is true every new request is
    /// refused; only setOperating changes it.
    /// </summary>
    private bool isOperating = false;

    protected RegisterDelegate onUserListener;    
    protected RegisterDelegate onUserError;
    protected RegisterDelegate onPurchasListener;    
    protected RegisterDelegate onPurchasError;
    protected RegisterDelegate onPriceListener;
    protected RegisterDelegate onPriceError;

    /// <summary>
    /// Stays empty until a subclass calls setPrice.
    /// </summary>
    private static string _mPrice = string.Empty;

    protected static string base64 = string.Empty;

    protected static string msg = string.Empty;

    protected static string getMessage()
    {
        return msg;
    }

    protected static void setPrice(string p)
    {
        _mPrice = p;
    }
    public static string getPrice()
    {
        return _mPrice;
    }
    public static void setBase64Char(string sBase64)
    {
        base64 = sBase64;
    }
    private bool IsOperating()
    {
        // A null or empty base64 counts as busy, so nothing can start until setBase64Char gets a
        // non-empty string.
        if (string.IsNullOrEmpty(base64))
        {
            return true;
        }
        return isOperating;
    }

    protected void setOperating(bool operaing = true)
    {
        isOperating = operaing;
    }

    /// <summary>
    /// Invokes one stored callback and skips it when the caller passed null.
    /// </summary>
    protected void sendMessage(RegisterDelegate msg)
    {
        if (msg != null)
        {
            msg();
        }
    }

    private static InAppPurchas _registergame;

    /// <summary>
    /// Built on first use and reused afterwards; DontDestroyOnLoad keeps the host object, and its
    /// stored callbacks, alive across scene loads.
    /// </summary>
    protected static InAppPurchas _RegisterGame
    {
        get
        {
            if (_registergame == null)
            {
                GameObject iapgo = new GameObject("InAppPurchasGameObject");
                DontDestroyOnLoad(iapgo);

                // Any platform other than Android or the Windows editor and player, such as macOS
                // or Linux, gets the iOS component.
                if (Application.platform == RuntimePlatform.Android)
                {
                    _registergame = iapgo.AddComponent<InAppPurchasAndroid>();
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    _registergame = iapgo.AddComponent<InAppPurchasWindows>();
                }
                else
                {
                    _registergame = iapgo.AddComponent<InAppPurchasIOS>();
                }

                if (_registergame == null)
                {
                    Debug.LogError("In App Purchas Object Initstance Error");
                }


            }
            return _registergame;
        }
    }

    /// <summary>
    /// 用户验证服务
    /// </summary>
    public static bool RegisterService(RegisterDelegate dothing, RegisterDelegate error)
    {
        if (_RegisterGame.IsOperating())
        {
            return false;
        }
        // Overwrites the callbacks from any earlier user check, so only the latest pair can be
        // fired.
        _RegisterGame.onUserListener = dothing;
        _RegisterGame.onUserError = error;
        _RegisterGame.IAPQueryUser();
        return true;
    }

    /// <summary>
    /// 购买游戏服务
    /// </summary>
    public static bool BuyPayGame(RegisterDelegate dothing, RegisterDelegate error)
    {
        //支付 请求
        if (_RegisterGame.IsOperating())
        {
            return false;
        }
        _RegisterGame.onPurchasListener = dothing;
        _RegisterGame.onPurchasError = error;
        _RegisterGame.IAPBuyGame();
        return true;
    }

    /// <summary>
    /// 查询SKU价格服务
    /// </summary>
    public static bool QuerySKUPrice(RegisterDelegate dothing, RegisterDelegate error)
    {
        if (_RegisterGame.IsOperating())
        {
            return false;
        }
        _RegisterGame.onPriceListener = dothing;
        _RegisterGame.onPriceError = error;
        _RegisterGame.IAPQueryPrice();
        return true;
    }

    protected abstract void IAPQueryUser();

    protected abstract void IAPQueryPrice();

    protected abstract void IAPBuyGame();

}
/// <summary>
/// Its hooks do nothing, so a request is reported as started but neither callback ever runs.
/// </summary>
public class InAppPurchasBase : InAppPurchas
{
    public InAppPurchasBase()
    {

    }

    protected override void IAPQueryUser()
    {
        
    }

    protected override void IAPQueryPrice()
    {
        
    }

    protected override void IAPBuyGame()
    {
        
    }
}
