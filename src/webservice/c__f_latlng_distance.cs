/*
 * Returns the great-circle distance between two latitude/longitude points given in degrees, using
 * the haversine formula with f_rad for the degree-to-radian conversions. The result is in
 * kilometres because the radius used is 6371.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

namespace webservice
{
    [PBGroupAttribute("f_latlng_distance", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_latlng_distance : PBFunction_Object 
    {
        [PBFunctionAttribute("f_latlng_distance", new string[]{"double","double","double","double"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBDouble f_latlng_distance(PBDouble lat, PBDouble lng, PBDouble lat2, PBDouble lng2)
        {
            PBDouble EARTH_RADIUS = PBDouble.DefaultValue;
            PBDouble lat1 = PBDouble.DefaultValue;
            PBDouble lat2r = PBDouble.DefaultValue;
            PBDouble delta_lat = PBDouble.DefaultValue;
            PBDouble delta_lng = PBDouble.DefaultValue;
            PBDouble sin_lat = PBDouble.DefaultValue;
            PBDouble cos_var = PBDouble.DefaultValue;
            PBDouble dist = PBDouble.DefaultValue;
            PBDouble ld_two = (PBDouble)new PBInt(2);

            EARTH_RADIUS = (PBDouble)new PBInt(6371);
            lat1 = c__f_rad.f_rad(lat);
            lat2r = c__f_rad.f_rad(lat2);
            delta_lat = c__f_rad.f_rad(lat2 - lat);
            delta_lng = c__f_rad.f_rad(lng2 - lng);
            // sin_lat is the haversine term a = sin²(Δlat/2) + cos(lat1)·cos(lat2)·sin²(Δlng/2),
            // which lies between 0 and 1 for real coordinates.
            sin_lat = PBSystemFunctions.Sin(delta_lat / ld_two) * PBSystemFunctions.Sin(delta_lat / ld_two) + PBSystemFunctions.Cos(lat1) * PBSystemFunctions.Cos(lat2r) * PBSystemFunctions.Sin(delta_lng / ld_two) * PBSystemFunctions.Sin(delta_lng / ld_two);
            // 2·atan(√a/√(1−a)) gives the central angle in radians. For two points one degree of
            // latitude apart on the same longitude, a ≈ 0.0000762, the angle ≈ 0.017453 and the
            // distance ≈ 111.2.
            cos_var = ld_two * PBSystemFunctions.ATan(PBSystemFunctions.Sqrt(sin_lat) / PBSystemFunctions.Sqrt((PBDouble)new PBInt(1) - sin_lat));
            dist = EARTH_RADIUS * cos_var;
            return dist;
        }

        public c__f_latlng_distance()
        {
        }
    }
}
