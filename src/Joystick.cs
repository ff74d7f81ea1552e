using UnityEngine;

/// <summary>
/// On-screen touch pad. position is the held touch's offset from the centre of touchZone, -1 to 1
/// on each axis, and zero while nothing touches the pad.
/// </summary>
[System.Serializable]
public class Joystick : MonoBehaviour {
	public Rect touchZone;	// screen space, origin bottom-left like the touches
	public Vector2 position;

	public void Update () {
		position = Vector2.zero;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Vector2 touch = Input.GetTouch(i).position;
			if(touchZone.Contains(touch))
			{
				position.x = (touch.x - touchZone.x) / touchZone.width * 2 - 1;
				position.y = (touch.y - touchZone.y) / touchZone.height * 2 - 1;
				break;
			}
		}
	}

	public void Disable () {
		// A disabled pad gets no more Update calls, so position stays zero.
		enabled = false;
		position = Vector2.zero;
	}
}
