/*
 * Manages a set of child panels: at start it splits its children into the mask object named
 * SpriteMask and a list of the others, then hides them all. ProducePanels shows only the panels
 * whose name matches and hides the rest, and it shows the mask only if something matched, so an
 * empty name closes everything. The static helpers do nothing when there is no instance or no
 * mask.
 */
using UnityEngine;
using System.Collections.Generic;

public class HG_NGUIScript : Singleton<HG_NGUIScript> {
	public UILabel uIprice;
	private GameObject maskLayout;
	private List<GameObject> panel_list = new List<GameObject>();
	// Use this for initialization
	void Start () {
		if(transform.childCount > 0){
			GameObject panelpay = null;
			for(int i = 0; i < transform.childCount; i++){
				GameObject g = transform.GetChild(i).gameObject;
				// The mask stays out of panel_list, so ProducePanels never toggles it by name.
				// Only ProduceMaskLayout does.
				if(g.name == "SpriteMask"){
					maskLayout = g;
				}else{
					panel_list.Add(g);
				}
				if(g.name == "PanelPay")panelpay = g;
			}
			if(panelpay.transform.childCount > 0){

			}	
		}
		ProducePanels(string.Empty);
	}
	// Update is called once per frame
	void Update () {
	}

	public static bool IsStateOfShow(){
		// The mask is active while a panel is open or a billing call is pending, so its state
		// serves as the showing flag.
		if(Single != null && Single.maskLayout != null)return Single.maskLayout.activeSelf;
		return false;
	}

	public static void ProducePanels(string panel){
		bool f = false;
		if(Single != null && Single.panel_list.Count > 0){
			foreach(GameObject g in Single.panel_list){
				// Panels that share a name are all shown. f only records that at least one
				// matched.
				if(g.name == panel){
					g.SetActive(true);
					f = true;
				}else{
					g.SetActive(false);
				}
			}
		}
		ProduceMaskLayout(f);

	}
	public static void ProduceMaskLayout(bool f = true){
		if(Single != null && Single.maskLayout != null)Single.maskLayout.SetActive(f);
	}
	public static void setUIPrice(string s){
		if(Single != null && Single.uIprice != null)Single.uIprice.text = s;
	}

	public void QuitPanel(){
		ProducePanels(string.Empty);
	}

	public void Pay(){
		QuitPanel();
		// Turned back on after QuitPanel hid it, so the mask covers the screen until a LR_IAP
		// callback picks a panel.
		ProduceMaskLayout(true);
		LR_IAP.BuyCommodity();
	}

	public void Restore(){
		QuitPanel();
		ProduceMaskLayout(true);
		LR_IAP.RestoreBuy();
	}

}
