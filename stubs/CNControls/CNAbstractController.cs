// Stand-in of the outside touch-controls package (CN controls): a small working replacement written
// from its callers in src/. A touch that begins in the control's screen zone takes it; while that
// finger stays down the axes are its offset from the zone's centre, -1..1; lifting it raises FingerLiftedEvent.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	/// <summary>The control's zone on the screen, in pixels from the bottom left, as touches are.</summary>
	public Rect TouchZone;

	public event Action<Vector3, CNAbstractController> ControllerMovedEvent;
	public event Action<CNAbstractController> FingerTouchedEvent;
	public event Action<CNAbstractController> FingerLiftedEvent;

	Vector3 axes;
	int finger = -1;

	public float GetAxis (string axisName)
	{
		if (axisName == "Horizontal") return axes.x;
		if (axisName == "Vertical") return axes.y;
		return 0;
	}

	protected virtual void Update ()
	{
		for (int i = 0; i < Input.touchCount && finger < 0; i++) {
			Touch t = Input.GetTouch (i);
			if (t.phase == TouchPhase.Began && TouchZone.Contains (t.position)) {
				finger = t.fingerId;
				if (FingerTouchedEvent != null) FingerTouchedEvent (this);
			}
		}
		if (finger < 0) return;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.GetTouch (i);
			if (t.fingerId == finger && t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) {
				axes = new Vector3 (Offset (t.position.x, TouchZone.x, TouchZone.width), Offset (t.position.y, TouchZone.y, TouchZone.height), 0);
				if (ControllerMovedEvent != null) ControllerMovedEvent (axes, this);
				return;
			}
		}
		finger = -1;
		axes = Vector3.zero;
		if (FingerLiftedEvent != null) FingerLiftedEvent (this);
	}

	static float Offset (float at, float start, float size)
	{
		return Math.Max (-1, Math.Min (1, (at - start - size / 2) / (size / 2)));
	}
}
