using UnityEngine;

/// <summary>
/// The animals' patrol script; the collision scripts switch it off when the animal dies. It holds
/// nothing, as its callers only switch it off.
/// </summary>
[System.Serializable]
public class PatrolJavaScript : MonoBehaviour {
}
