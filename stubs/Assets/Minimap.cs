// Stand-ins for two outside assets: MapMarker, a minimap marker component (enabled shows the marker),
// and SeparatorAttribute, an inspector decoration with no effect on play.
using System;
using UnityEngine;

public class MapMarker : MonoBehaviour { }

[AttributeUsage(AttributeTargets.Field)]
public class SeparatorAttribute : Attribute
{
    public SeparatorAttribute(string title) { }
}
