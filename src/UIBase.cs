using UnityEngine;

/// <summary>
/// Base of the screens.
/// </summary>
public class UIBase : MonoBehaviour {
}
