/*
 * Holds sprite arrays for each tea item category, indexed by type, along with the pour effect
 * prefabs. An index must be within the array length, and each pour call instantiates a new copy.
 */
using UnityEngine;

public class LR_TeaData : Singleton<LR_TeaData> {
	
	public Sprite[] dianxin;
	public Sprite[] cookie;
	public Sprite[] guozhi;
	public Sprite[] coffee;
	
	public GameObject pourjuice;
	public GameObject pourcoffee;
	
	public Sprite getDianXinSprite(int t){
	  
	  return dianxin[t];
	
    }
	
	public Sprite getCookieSprite(int t){
	
	  return cookie[t];
	
	}
	
	public Sprite getGuoZhiSprite(int t){
	
	  return guozhi[t];
	
	}
	
	public Sprite getCoffeeSprite(int t){
	
	  return coffee[t];
	
	}
	
	public GameObject getPourJuice(){
		return Instantiate(pourjuice) as GameObject;
	}
	
	public GameObject getPourCoffee(){
		return Instantiate(pourcoffee) as GameObject;
	}
	
	
}
