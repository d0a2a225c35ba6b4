/*
 * Serializable path settings: line color, optional fill with its own color, points and a line
 * weight that defaults to 5.
 */
using System;

[Serializable()]
public class GoogleMapPath {
	public GoogleMapColor color;
	public bool fill;
	public GoogleMapColor fillColor;
	public GoogleMapLocation[] locations;
	public int weight = 5; // default
}
