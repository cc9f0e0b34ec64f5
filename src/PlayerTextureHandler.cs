using UnityEngine;

/// <summary>
/// On the menu's player: shows the texture of the chosen player, one texture a player id.
/// </summary>
public class PlayerTextureHandler : MonoBehaviour {

	public Texture[] playerTextures;

	public void setTexture() {
		GetComponentInChildren<Renderer>().material.mainTexture = playerTextures[UserPrefs.playerID];
	}
}
