// Stand-in for the waypoint package (its drawing is not rebuilt): a waypoint gets one copy of each
// widget that the system holds when it starts; a hidden waypoint's widgets don't show, and they go
// with it. Widgets place themselves in viewport units (0 to 1).
using UnityEngine;

public class WaypointSystem : MonoBehaviour
{
	public enum OffscreenStyle { Compass, Clamp }

	public static WaypointSystem Instance;
	public Camera Camera;
	public OffscreenStyle Style = OffscreenStyle.Clamp;
	public float CompassSize = 1, SafeMargin = 0.05f;
	public GameObject Player;
	public GameObject[] Widgets;

	void Awake() => Instance = this;
}

public class Waypoint : MonoBehaviour
{
	public enum Display { Normal, Hidden }

	public Color IconTint = new Color(1, 1, 1);
	public Display DisplayStyle = Display.Normal;

	void Start()
	{
		foreach (GameObject prefab in WaypointSystem.Instance.Widgets)
		{
			var widget = (GameObject)Instantiate(prefab);
			widget.name = prefab.name;
			widget.transform.parent = transform;
			widget.GetComponent<WaypointWidget>().m_Waypoint = this;
		}
	}

	void Update()
	{
		foreach (Transform widget in transform.children)
			widget.gameObject.SetActive(DisplayStyle == Display.Normal);
	}
}

public class RotatableGUITexture : MonoBehaviour
{
	public Color Color;
	public float Rotation;
}

public class WaypointWidget : MonoBehaviour
{
	protected internal Waypoint m_Waypoint;
	protected float m_AlphaFactor = 1;
	protected Transform m_CachedTransform;
	public bool Shown;

	void Awake() => m_CachedTransform = transform;

	protected virtual void Update() { }

	protected Vector3 GetScreenPos() => m_Waypoint == null ? Vector3.zero : WaypointSystem.Instance.Camera.WorldToViewportPoint(m_Waypoint.transform.position);

	protected bool OnScreen(Vector3 screenPos) => screenPos.z > 0 && screenPos.x >= 0 && screenPos.x <= 1 && screenPos.y >= 0 && screenPos.y <= 1;

	protected virtual void Position(Vector3 screenPos) { }

	protected virtual void Enable(bool enable) => Shown = enable;
}
