/*
 * Static pass-through to InAppPurchas that forwards every argument and returns the base result
 * unchanged, so both entry points share one singleton and one busy flag.
 */
using UnityEngine;

public class RegisterGame : MonoBehaviour  {

    public static string getPrice()
    {
        return InAppPurchas.getPrice();
    }
    public static void setBase64Char(string sBase64)
    {
        InAppPurchas.setBase64Char(sBase64);
    }

    /// <summary>
    /// 用户验证服务
    /// </summary>
    public static bool RegisterService(RegisterDelegate dothing, RegisterDelegate error)
    {
        // True only means the request was started; the result arrives later through dothing or
        // error.
        return InAppPurchas.RegisterService(dothing, error);
    }

    /// <summary>
    /// 购买游戏服务
    /// </summary>
    public static bool BuyPayGame(RegisterDelegate dothing, RegisterDelegate error)
    {
        return InAppPurchas.BuyPayGame(dothing, error);
    }

    /// <summary>
    /// 查询SKU价格服务
    /// </summary>
    public static bool QuerySKUPrice(RegisterDelegate dothing, RegisterDelegate error)
    {
        return InAppPurchas.QuerySKUPrice(dothing, error);
    }

}
