/*
 * Puts the saved hat, glasses and shoes on a cat whose rig uses Bip01 bone names. Start resolves
 * six attachment transforms from fixed hierarchy paths, then showOutfitOnStart checks the
 * Variables flags and hands each container to the OutfitManager helpers, which pick the piece from
 * the player's saved cat data and toggle its MeshRenderer. The containers must be resolved before
 * any show or hide call, because the helpers dereference them.
 */
using UnityEngine;

/*
 * Derived class to manage outfit of fluffy cat
 * Total outfit count rendered on fluffy cat {Hats, Glasses, Shoes}
 */

public class FlufflyCatOutfitController : OutfitManager
{
	// All outfit
	private const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
	private const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
	private const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
	private const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
	/// <summary>
	/// Front shoes hang under the hand bones and rear shoes under the foot bones, so all four feet
	/// get a shoe.
	/// </summary>
	private const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
	private const string frontRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";
	
	private Transform hatContainer;
	private Transform glassesContainer;
	private Transform rearLeftShoeContainer;
	private Transform rearRightShoeContainer;
	private Transform frontLeftShoeContainer;
	private Transform frontRightShoeContainer;
	
	void Start () {
		// FindChild follows the slash-separated path from this object down to the container and
		// returns null if any step is missing.
		this.hatContainer = this.gameObject.transform.FindChild(hatBody);
		this.glassesContainer = this.gameObject.transform.FindChild(glassesBody);
		this.rearLeftShoeContainer = this.gameObject.transform.FindChild(rearLeftShoeBody);
		this.rearRightShoeContainer = this.gameObject.transform.FindChild(rearRightShoeBody);
		this.frontLeftShoeContainer = this.gameObject.transform.FindChild(frontLeftShoeBody);
		this.frontRightShoeContainer = this.gameObject.transform.FindChild(frontRightShoeBody);
		
		showOutfitOnStart();
	}

	public void showOutfitOnStart() {
		if (Variables.isHatOn) {
			showHat(UserPrefs.playerID);
		}
		
		if (Variables.isGlassesOn) {
			showGlasses(UserPrefs.playerID);
		}
		
		if (Variables.isShoesOn) {
			showShoes();
		}
	}
	
	public void showHat(int index) {
		setHat(hatContainer, index);
	}
	
	/// <summary>
	/// resetHat already ignores -1 and every other out-of-range value, so this needs no guard of
	/// its own.
	/// </summary>
	public void hideHat(int preHat) {
		resetHat(hatContainer, preHat);
	}
	
	
	public void showGlasses(int index) {
		setGlasses(glassesContainer, index);
	}
	
	public void hideGlasses(int preGlasses) {
		resetGlasses(glassesContainer, preGlasses);
	}
	
	/// <summary>
	/// Takes no index: setShoes reads the saved shoe choice itself, so one value picks all four
	/// matching pieces.
	/// </summary>
	public void showShoes() {
		setShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}
	
	public void hideShoes() {
		resetShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}
}
