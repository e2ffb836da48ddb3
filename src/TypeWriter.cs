using UnityEngine;

/// <summary>
/// The text that FaderScript fades; it has no behaviour of its own.
/// </summary>
public class TypeWriter : MonoBehaviour {

}
