using UnityEngine;

/// <summary>
/// Walks an animal on its patrol; the collision scripts switch it off when the animal dies.
/// </summary>
[System.Serializable]
public class PatrolJavaScript : MonoBehaviour {
}
