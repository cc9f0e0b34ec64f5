/*
 * Shows the saved hat and glasses on a cat rigged with Bip001 bone names. Start resolves the two
 * head containers by path, then showOutfitOnStart checks the Variables flags before calling the
 * OutfitManager helpers.
 */
using UnityEngine;

/*
 * Derived class to manage outfit of normal cat
 * Total outfit count rendered on normal cat {Hats, Glasses}
 */

public class NormalCatOutfitController : OutfitManager
{
	// All outfit
	private const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
	private const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";

	private Transform hatContainer;
	private Transform glassesContainer;
	
	void Start () {
		// Both containers must be found here before showHat or showGlasses run, because the
		// helpers dereference them.
		hatContainer = transform.FindChild(hatBody);
		glassesContainer = transform.FindChild(glassesBody);
		
		showOutfitOnStart();
	}
	
	public void showOutfitOnStart() {
		if (Variables.isHatOn) {
			showHat(UserPrefs.playerID);
		}
		
		if (Variables.isGlassesOn) {
			showGlasses(UserPrefs.playerID);
		}
	}
	
	public void showHat(int index) {
		setHat(hatContainer, index);
	}
	
	public void hideHat(int preHat) {
		resetHat(hatContainer, preHat);
	}
	
	
	public void showGlasses(int index) {
		setGlasses(glassesContainer, index);
	}
	
	public void hideGlasses(int preGlasses) {
		resetGlasses(glassesContainer, preGlasses);
	}
}
