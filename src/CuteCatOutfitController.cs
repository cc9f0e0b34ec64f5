using UnityEngine;

/*
 * Derived class to manage outfit of cute cat
 * Total outfit count rendered on cute cat {Hats, Glasses, Hairs}
 */
public class CuteCatOutfitController : OutfitManager
{
	// Outfit Containers
	public Transform hatContainer;
	public Transform glassesContainer;
	public Transform hairContainer;
	
	// Shoes are not available
	private Transform rearLeftShoeContainer;
	private Transform rearRightShoeContainer;
	private Transform frontLeftShoeContainer;
	private Transform frontRightShoeContainer;
	
	void Start () {
		showOutfitOnStart();
	}

	public void showOutfitOnStart() {
		// The "MainMenuMermaid" object shows each item only when it is unlocked; every other
		// object shows it unconditionally.
		if(this.name.Equals("MainMenuMermaid")) {
			if(UserPrefs.catData[UserPrefs.playerID].unlockedHats[UserPrefs.playerID]) {
				showHat(UserPrefs.playerID);
			}
		}
		else {
			showHat(UserPrefs.playerID);
		}
		
		
		if (this.name.Equals("MainMenuMermaid")) {
			if (UserPrefs.catData[UserPrefs.playerID].unlockedGlasses[UserPrefs.playerID]) {
				showGlasses(UserPrefs.playerID);
			}
		}
		else {
			showGlasses(UserPrefs.playerID);
		}
		
		
		if (this.name.Equals("MainMenuMermaid")) {
			// The unlocked-shoes flag decides whether hair is shown, since this cat uses hair
			// where the others use shoes.
			if (UserPrefs.catData[UserPrefs.playerID].unlockedShoes[UserPrefs.playerID]) {
				showHair(UserPrefs.playerID);
			}
		}
		else {
			showHair(UserPrefs.playerID);
		}
	}
	
	public void hideOutfit(int index) {
		hideOutfit(index, hatContainer, glassesContainer, hairContainer);
	}

	public void showHat(int index) {
		setHat(hatContainer, index);
	}
	
	public void hideHat(int preHat) {
		// -1 means nothing was worn, so there is nothing to hide.
		if (preHat == -1) {
			return;
		}
		resetHat(hatContainer, preHat);
	}
	
	public void showHair(int index) {
		setHair(hairContainer, index);
	}
	
	public void showGlasses(int index) {
		setGlasses(glassesContainer, index);
	}
	
	public void hideGlasses(int preGlasses) {
		if (preGlasses == -1) {
			return;
		}
		resetGlasses(glassesContainer, preGlasses);
	}
	
	// Shoes will neved be shown. Defined for uniformity. :D
	public void showShoes() {
	}
	
	// Shoes will never be hidden. :D
	public void hideShoes() {
	}
}
