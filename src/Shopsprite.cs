/*
 * Keeps one persistent holder of shop icon arrays that Instance exposes. Each getter indexes its
 * array directly, so an index outside the array's range throws.
 */
using UnityEngine;

public class ShopSprite : MonoBehaviour {
	public Sprite[] heroSprite;
	public Sprite[] gunSprite;
	public Sprite[] itemSprite;
	public Sprite[] purchaseIcon;
	private static ShopSprite _instance;
	protected ShopSprite() { }
	public static ShopSprite Instance {
		get {
			return _instance;
		}
	}
	void Awake() {
		// The first copy survives scene loads. Any copy created later destroys its own GameObject.
		if (FindObjectsOfType(typeof(ShopSprite)).Length > 1) {
			
			Destroy(gameObject);
		}
		else {
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	public Sprite GetGunIcon(int _index) {
		return gunSprite [_index];
	}
	public Sprite GetItemIcon(int _index) {
		return itemSprite [_index];
	}
	public Sprite GetHeroIcon(int _index) {
		return heroSprite [_index];
	}
	public Sprite GetPurchaseIcon(int _index) {
		return purchaseIcon [_index];
	}
}
