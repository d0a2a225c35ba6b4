/*
 * Serializable location record with an address string and latitude and longitude fields.
 */
using System;

[Serializable()]
public class GoogleMapLocation
{
    public string address;
    public float latitude;
    public float longitude;
}
