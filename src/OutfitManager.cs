/*
 * Shows and hides cat outfit pieces by toggling MeshRenderers on children of attachment containers
 * passed in by derived controllers. A saved index in UserPrefs.catData selects a name from the
 * fixed arrays, and that name is looked up under the container; -1 means nothing is worn. The
 * current fields cache the most recent piece found, and hideOutfitNormal relies on that cache, so
 * it only affects what the last set, reset or hide call touched. Glasses at index 0 render on
 * their own transform, while every other pair renders through its child meshes.
 */
using UnityEngine;

/*
 * Base Class for different outfit controllers
 * Provides basic functionality for showing and hiding outfit
 */
public class OutfitManager : MonoBehaviour {
	// Current Outfits
	private Transform currentHat;
	/// <summary>
	/// Overwritten by each set, reset and hide call, so these track the last piece looked up, not
	/// necessarily a visible one.
	/// </summary>
	private Transform currentGlasses;
	private Transform currentRLShoe;
	private Transform currentRRShoe;
	private Transform currentFLShoe;
	private Transform currentFRShoe;

	// Hat Array
	// IMPORTANT Assumption: 
	// No 5 different SHOES or HAT or GLASSES in a cat SHOULD have the same name FOR SIMPLICITY!
	private readonly string[] hatArray = new string[] {"Hat1", "Hat2", "Hat3", "Hat4", "Hat5"};
	private readonly string[] glassesArray = new string[] {"Glasses1", "Glasses2", "Glasses3", "Glasses4", "Glasses5"};
	/// <summary>
	/// The four shoe arrays share positions, so one index picks a matching set; for example, 2
	/// gives LeatherRL, LeatherRR, LeatherFL and LeatherFR.
	/// </summary>
	private readonly string[] shoesRLArray = new string[] {"CanvasRL", "CloneRL", "LeatherRL", "MozaRL", "SantaRL"};
	private readonly string[] shoesRRArray = new string[] {"CanvasRR", "CloneRR", "LeatherRR", "MozaRR", "SantaRR"};
	private readonly string[] shoesFLArray = new string[] {"CanvasFL", "CloneFL", "LeatherFL", "MozaFL", "SantaFL"};
	private readonly string[] shoesFRArray = new string[] {"CanvasFR", "CloneFR", "LeatherFR", "MozaFR", "SantaFR"};
	
	public void setHat(Transform hatContainer, int indexOfPlayer) {
		// The saved hat must lie between 0 and totalHats-1 to be shown; -1 or a larger value
		// leaves everything as it is.
		if (UserPrefs.catData[UserPrefs.playerID].currHat > -1 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats) {
			this.currentHat = hatContainer.FindChild(hatArray[UserPrefs.catData[indexOfPlayer].currHat]);
			this.currentHat.GetComponent<MeshRenderer>().enabled = true;
		}
	}
	
	public void resetHat(Transform hatContainer, int preHat) {
		// -1 means no hat was worn, so there is nothing to hide.
		if (preHat > -1 && preHat < Variables.totalHats) {
			this.currentHat = hatContainer.FindChild(hatArray[preHat]);
			this.currentHat.GetComponent<MeshRenderer>().enabled = false;
		}
	}


	public void setGlasses(Transform glassesContainer, int indexOfPlayer) {
		if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -1 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses) {
			this.currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[indexOfPlayer].currGlasses]);
			// Pair 0 carries its own MeshRenderer, while every other pair is built from child
			// meshes, so each child is switched on in turn.
			if (UserPrefs.catData[indexOfPlayer].currGlasses != 0) {
				for (int i = 0; i < this.currentGlasses.childCount; i++) {
					this.currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
				}
			}
			else {
				this.currentGlasses.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}
	
	public void resetGlasses(Transform glassesContainer, int preGlasses) {
		if (preGlasses > -1 && preGlasses < Variables.totalGlasses) {
			this.currentGlasses = glassesContainer.FindChild(glassesArray[preGlasses]);
			if (preGlasses != 0) {
				for (int i = 0; i < this.currentGlasses.childCount; i++) {
					this.currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
				}
			}
			else {
				this.currentGlasses.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	public void setHair(Transform hairContainer, int index) {
		// Hair is gated on the saved shoe value with a lower bound of -2, so a value of -1 still
		// passes and the texture is applied.
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -2 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes) {
			hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);
		}
	}
	
	public void setShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, 
	                     Transform frontLeftShoeContainer, Transform frontRightShoeContainer) {
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes) {
			this.currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			
			this.currentRLShoe.GetComponent<MeshRenderer>().enabled = true;
			this.currentRRShoe.GetComponent<MeshRenderer>().enabled = true;
			this.currentFLShoe.GetComponent<MeshRenderer>().enabled = true;
			this.currentFRShoe.GetComponent<MeshRenderer>().enabled = true;
		}
	}
	
	public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, 
	                       Transform frontLeftShoeContainer, Transform frontRightShoeContainer) {
		// Hides the pieces for the currently saved shoe index, so it has to run before that value
		// changes to hide what was shown.
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes) {
			this.currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			this.currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
			
			this.currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
			this.currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
			this.currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
			this.currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// Only sets the saved choices to -1; renderers stay as they are until a reset or hide call
	/// runs.
	/// </summary>
	public void resetOutfit() {
		UserPrefs.catData[UserPrefs.playerID].currHat = -1;
		UserPrefs.catData[UserPrefs.playerID].currGlasses = -1;
		UserPrefs.catData[UserPrefs.playerID].currShoes = -1;
	}

	public void hideOutfit (int index, Transform hatContainer, Transform glassesContainer, Transform hairContainer) {
		// Looks up every hat and glasses name in turn and skips names missing from the container,
		// so every known piece is hidden whatever was worn. hatArray.Length bounds both lookups
		// because the two arrays are the same length.
		for(int i = 0; i < hatArray.Length; i++) {
			currentHat = hatContainer.FindChild(hatArray[i]);
			currentGlasses = glassesContainer.FindChild(glassesArray[i]);
			
			if(currentHat != null) {
				currentHat.GetComponent<MeshRenderer>().enabled = false;
			}
			
			if(currentGlasses != null) {
				if (i != 0) {
					for (int j = 0; j < currentGlasses.childCount; j++) {
						currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
					}
				}
				else {
					currentGlasses.GetComponent<MeshRenderer>().enabled = false;
				}
			}
		}

		// Sets the shoe value that setHair also checks to -1, then reapplies the hair texture for
		// index directly, without that check.
		UserPrefs.catData[index].currShoes = -1;
		hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);
	}

	public void hideOutfitNormal () {
		if(currentHat != null) {
			currentHat.GetComponent<MeshRenderer>().enabled = false;
		}
		
		if(currentGlasses != null) {
			// Hidden as resetGlasses hides them, through child meshes for all but the first pair.
			resetGlasses(currentGlasses.parent, System.Array.IndexOf(glassesArray, currentGlasses.name));
		}

	}

	public void meow() {

	}
}
