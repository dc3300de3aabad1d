/*
 * Places a waypoint marker that shows only while its target is off screen, using viewport
 * coordinates, either on a ring around the centre (Compass) or clamped inside the edges (Clamp).
 * Update positions it, toggles it, and then tints and turns the optional arrow, which Enable
 * toggles along with the widget.
 */
using UnityEngine;

/// <summary>Offscreen widget implementation</summary>
public class OffScreenWidget : WaypointWidget
{
	[SerializeField]
	private RotatableGUITexture m_Arrow;

	/// <summary>Ticks every Update() while the widget is active and visible</summary>
	protected override void Update ()
	{
		base.Update();

		Vector3 screenPos = GetScreenPos();
		Position(screenPos);

		if (m_Waypoint == null) { return; }

		Enable(!OnScreen(screenPos));

		if (m_Arrow != null)
		{
			Color color = m_Waypoint.IconTint;
			color.a *= m_AlphaFactor;
			m_Arrow.Color = color;

			Vector2 direction = new Vector2(
				m_CachedTransform.localPosition.x - 0.5f,
				m_CachedTransform.localPosition.y - 0.5f);

			m_Arrow.Rotation = Vector2.Angle(Vector2.up, direction.normalized);
			// Vector2.Angle is unsigned, so the left half negates it: at (0.2, 0.5) the direction
			// (-0.3, 0) gives -90.
			if (direction.x < 0) { m_Arrow.Rotation *= -1; }
		}
	}

	/// <summary>Positions the widget</summary>
	protected override void Position(Vector3 screenPos)
	{
		if (m_Waypoint == null || WaypointSystem.Instance.Camera == null)
		{
			base.transform.localPosition = screenPos;
			return;
		}

		switch (WaypointSystem.Instance.Style)
		{
			case WaypointSystem.OffscreenStyle.Compass:
				{
					Vector3 dirToTarget = m_Waypoint.transform.position -
							WaypointSystem.Instance.Camera.transform.position;

					Vector3 newPos = WaypointSystem.Instance.Camera.transform.
							InverseTransformDirection(dirToTarget);
					newPos.z = 0;
					// Halved to length 0.5, then x is divided by aspect so the ring stays round: a
					// target to the right with CompassSize 1 and aspect 2 gives (0.75, 0.5).
					newPos = newPos.normalized / 2;

					screenPos.x = 0.5f +
							newPos.x * WaypointSystem.Instance.CompassSize /
							WaypointSystem.Instance.Camera.aspect;
					screenPos.y = 0.5f +
							newPos.y * WaypointSystem.Instance.CompassSize;

					m_CachedTransform.localPosition = screenPos;
				}
				break;

			case WaypointSystem.OffscreenStyle.Clamp:
				{
					float margin = WaypointSystem.Instance.SafeMargin;
					screenPos.x = Mathf.Clamp(screenPos.x, margin, 1 - margin);
					screenPos.y = Mathf.Clamp(screenPos.y, margin, 1 - margin);

					bool behindCamera = Vector3.Dot(
							WaypointSystem.Instance.Camera.transform.forward,
							WaypointSystem.Instance.Camera.transform.position -
							m_Waypoint.transform.position) <= 0;

					// The flag is true when the waypoint is in front of or level with the camera,
					// and the coordinates are kept. Otherwise both are mirrored about 0.5, because
					// projection flips points behind the camera.
					screenPos.x = behindCamera ? screenPos.x : 1 - screenPos.x;
					screenPos.y = behindCamera ? screenPos.y : 1 - screenPos.y;

					m_CachedTransform.localPosition = screenPos;
				}
				break;

			default:
				throw new UnityException("WaypointSystem.OffscreenStyle " +
						"enumeration element not implemented in " +
						"OffScreenWidget::Widget");
		}
	}

	/// <summary>Enables/disables the widget</summary>
	protected override void Enable(bool enable)
	{
		base.Enable(enable);
		if (m_Arrow != null) { m_Arrow.gameObject.SetActive(enable); }
	}
}
