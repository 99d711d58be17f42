/*
 * On a touch, shows the network panel when offline, queries the price when none is stored, or else
 * shows the pay panel.
 */
using UnityEngine;

public class LR_UILockButton : SCTouchBase2D {
	
	public override bool OnTouchDown(Vector3 T) {
		if(LR_BackButton.CannotOnClick())return false;
		UILoackProcess();
		return false;
	}
	void UILoackProcess(){
		if(Application.internetReachability == NetworkReachability.NotReachable){
			HG_NGUIScript.ProducePanels("PanelNet");
		}else{
			if(string.IsNullOrEmpty(LR_IAP.getPrice())){
				// The mask stays up until QuerySuccess or QueryFailed replaces it with a panel.
				HG_NGUIScript.ProduceMaskLayout();
				LR_IAP.QueryPrice();
			}else{
				HG_NGUIScript.setUIPrice(LR_IAP.getPrice());
				HG_NGUIScript.ProducePanels("PanelPay");
			}
		}
	}
}
