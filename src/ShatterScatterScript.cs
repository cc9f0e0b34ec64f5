using UnityEngine;

/// <summary>
/// A prop made of child pieces that come loose and fall when it breaks.
/// </summary>
public class ShatterScatterScript : MonoBehaviour {

	public void breakProp() {
		// The pieces are listed first, because unparenting shortens the child list.
		Transform[] pieces = new Transform[transform.childCount];
		for (int i = 0; i < pieces.Length; i++) {
			pieces[i] = transform.GetChild(i);
		}
		foreach (Transform piece in pieces) {
			piece.parent = null;
			Rigidbody body = piece.GetComponent<Rigidbody>();
			if (!body) {
				body = piece.gameObject.AddComponent<Rigidbody>();
			}
			body.isKinematic = false;
			body.useGravity = true;
		}
	}
}
