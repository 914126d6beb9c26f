/*
 * Steps a store tutorial by showing one prompt at a time. Each Enforce method first hides every
 * prompt through DisableAll, then enables its own prompt and usually the hand pointer, moving the
 * hand with LeanTween where a step needs it. Every step except the welcome dialogue does nothing
 * once the buy-gun tutorial flag in Sniper3DTutorialPreferenceManager is set. enforcePlay hides
 * both shop buttons and pulses both start buttons.
 */
using UnityEngine;

public class GunBuyStoreTutorial : MonoBehaviour {

	public Transform Welcome;
	public Transform SelectGun;
	public Transform ClickBuy;
	public Transform ConfirmBuy;
	public Transform EquipGun;
	public Transform Back;
	public Transform PlayPanel;
    public GameObject gunButton;
    public GameObject BuyButton;
    public GameObject HandAnimation;

    public GameObject ShopButtonEp1;
    public GameObject ShopButtonEp2;

    public GameObject StartButtonEp1;
    public GameObject StartButtonEp2;

    

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void enforceWelcomeDialogue(){
		DisableAll ();
		Welcome.gameObject.SetActive (true);
		// DisableAll leaves the buy button's parent alone, so the steps that care set it
		// themselves: hidden here and in gun selection, shown for the buy step.
		BuyButton.transform.parent.gameObject.SetActive (false);
	}

	public void EnforceGunSelection(){
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
			DisableAll ();
			BuyButton.transform.parent.gameObject.SetActive (false);
			SelectGun.gameObject.SetActive (true);
            HandAnimation.SetActive(true);
		}
	}

	public void EnforceGunBuy(){
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
			DisableAll ();
            BuyButton.transform.parent.gameObject.SetActive(true);
            ClickBuy.gameObject.SetActive (true);
            HandAnimation.SetActive(true);
            // Moves the hand to a fixed local position over one second; LeanTween carries out the
            // move over the following frames.
            LeanTween.moveLocal(HandAnimation ,new Vector3(-64.5f,136.4f,-18f) ,1.0f);
        }
	}

	public void EnforceGunEquip(){
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
			DisableAll ();
            HandAnimation.SetActive(true);
            EquipGun.gameObject.SetActive (true);
		}
	}

	public void EnforceGunBuyConfirmation(){
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
			DisableAll ();
            HandAnimation.SetActive(true);
            ConfirmBuy.gameObject.SetActive (true);
            LeanTween.moveLocal(HandAnimation, new Vector3(31.7f, 201.3f, -18f), 1.0f);
        }
	}

	public void enforcePlay(){
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
			DisableAll ();
            ShopButtonEp1.SetActive(false);
            ShopButtonEp2.SetActive(false);
            // Keeps x and y and sets only z, to -200.
            ShopButtonEp1.transform.position = new Vector3(ShopButtonEp1.transform.position.x, ShopButtonEp1.transform.position.y, -200);
            ShopButtonEp2.transform.position = new Vector3(ShopButtonEp2.transform.position.x, ShopButtonEp2.transform.position.y, -200);

            // Scales each start button up to 1.1 times over half a second and back, looping with
            // no end set here.
            LeanTween.scale(StartButtonEp1.gameObject, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
            LeanTween.scale(StartButtonEp2.gameObject, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
            PlayPanel.gameObject.SetActive (true);
        }
	}


	/// <summary>
	/// Hides the prompts and hand only; the buy button, shop buttons and start buttons are not
	/// touched, so callers enable what they need afterwards.
	/// </summary>
	public void DisableAll(){
		SelectGun.gameObject.SetActive (false);
		ClickBuy.gameObject.SetActive (false);
		ConfirmBuy.gameObject.SetActive (false);
		EquipGun.gameObject.SetActive (false);
		Welcome.gameObject.SetActive (false);
        HandAnimation.SetActive(false);
        PlayPanel.gameObject.SetActive (false);
	}
}
