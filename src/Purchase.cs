/*
 * Switches the shop panels on button presses. Both open methods hide the gameplay panel, show the
 * purchase panel and turn on either the diamond or the coin subpanel. crossmethod closes all three
 * without turning the gameplay panel back on. Each method plays the click sound first.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Purchase : MonoBehaviour {
		
	public GameObject DiamondPanel;
	public GameObject coinPanel;
	public GameObject purchasepanel;
	public	GameObject gameplaypanel;
	
	public void ChooseDiamondPanel()
	{
		AudioManager.Instance.PlayClick();
		gameplaypanel.SetActive (false);	purchasepanel.SetActive (true);
		DiamondPanel.SetActive(true);	coinPanel.SetActive(false);	
		
	}
	public void ChooseCoindPanel()
	{
		AudioManager.Instance.PlayClick();
		gameplaypanel.SetActive (false);	purchasepanel.SetActive (true);
		DiamondPanel.SetActive(false);	coinPanel.SetActive(true);		
	} 
	
	public void crossmethod()
	{
		AudioManager.Instance.PlayClick();
		purchasepanel.SetActive (false);	
		DiamondPanel.SetActive(false);		coinPanel.SetActive(false);
	}
}
