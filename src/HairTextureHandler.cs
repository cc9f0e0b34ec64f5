using UnityEngine;

/// <summary>
/// Puts one of its hair textures on the hair's renderer.
/// </summary>
public class HairTextureHandler : MonoBehaviour {

	public Texture[] hairTextures;

	public void setHairTexture(int index) {
		GetComponentInChildren<Renderer>().material.mainTexture = hairTextures[index];
	}
}
