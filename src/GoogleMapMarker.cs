/*
 * Serializable marker settings: one of three sizes, a color, a label and the locations the marker
 * applies to.
 */
using System;
using UnityEngine;

[Serializable()]
public class GoogleMapMarker {

    public enum GoogleMapMarkerSize
    {
        Tiny,
        Small,
        Mid
    }

    public GoogleMapMarkerSize size;
	public GoogleMapColor color;
	public string label;
	public GoogleMapLocation[] locations;
}
