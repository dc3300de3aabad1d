using UnityEngine;

/// <summary>Onscreen widget implementation</summary>
public class OnScreenWidget : WaypointWidget
{
	/// <summary>Ticks every Update() while the widget is active and visible</summary>
	protected override void Update ()
	{
		base.Update();

		Vector3 screenPos = GetScreenPos();
		// Shown only while the waypoint is on screen, the reverse of OffScreenWidget.
		Enable(OnScreen(screenPos));
		Position(screenPos);
	}

	/// <summary>Positions the widget</summary>
	protected override void Position(Vector3 screenPos)
	{
		// Without a waypoint the raw screen position is still applied.
		if (m_Waypoint == null) { base.transform.localPosition = screenPos; return; }
		m_CachedTransform.localPosition = screenPos;
	}
}
