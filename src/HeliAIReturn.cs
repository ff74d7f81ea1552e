/*
 * Moves the helicopter toward target, raised by verticalDistance, and clears the HeliAI and
 * HeliScriptInvoke spawn flags every frame.
 */
using UnityEngine;

[System.Serializable]
public class HeliAIReturn : MonoBehaviour {

    public float verticalDistance;
    public float maxMovementSpeed;
    public Transform target;
    [System.NonSerialized]
    public static bool heliDepart ;
    public GameObject heliChild;
    // Use this for initialization
    public void Start () {
        heliDepart = false;
    }
    
    public void Update () {
        Vector3 delta = target.position - transform.position;
        delta.y += verticalDistance;
        // Each frame covers delta times deltaTime, capped at maxMovementSpeed times deltaTime, so
        // the helicopter slows near the target.
        transform.position += Vector3.ClampMagnitude(delta * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
        HeliAI.heliEnemiesJumpOut = false;
        HeliScriptInvoke.shouldInstanteH_enemy = false;
    }
}
