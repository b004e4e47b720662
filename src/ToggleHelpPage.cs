/*
 * Pages a help image between two sprites with arrow buttons. Start shows the first sprite with the
 * left arrow hidden, TogglePage(1) shows the second sprite and swaps which arrow is visible,
 * TogglePage(2) restores the first, and any other value does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleHelpPage : MonoBehaviour {

	public Sprite firstHelpImage;
	public Sprite secondHelpImage;
	public GameObject HelpImageGo;
	private Image HelpImage;
	public GameObject LeftArrow;
	public GameObject RightArrow;
	// Use this for initialization
	void Start () {
	    LeftArrow.SetActive(false);
		HelpImage = HelpImageGo.GetComponent<Image>(); 
		HelpImage.sprite = firstHelpImage;
	}

	public void TogglePage(int status) {
		if (status == 1) {
			HelpImage.sprite = secondHelpImage;
			LeftArrow.SetActive(true);
			RightArrow.SetActive(false);
		}
	
		else if (status == 2) {
			LeftArrow.SetActive(false);
			RightArrow.SetActive(true);
			HelpImage.sprite = firstHelpImage;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
