using UnityEngine;

/// <summary>
/// Holds the sprites that the HUD looks up by name.
/// </summary>
public class ReferenceScript : MonoBehaviour {

	public Sprite[] sprites = new Sprite[0];

	// Null when no sprite has that name.
	public Sprite GetSprite(string spriteName) {
		foreach (Sprite sprite in sprites) {
			if (sprite && sprite.name == spriteName) {
				return sprite;
			}
		}
		return null;
	}
}
