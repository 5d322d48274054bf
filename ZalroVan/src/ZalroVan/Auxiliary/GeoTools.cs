using System;
using System.Collections.Generic;
using System.Linq;
using MapControl;
using ZalroVan.PortalService;

namespace ZalroVan.Auxiliary
{
	/// <summary>
	/// The members shared with the map control (distances, great circles, longitude ranges) stand
	/// in MapControl.GeoTools and are inherited here.
	/// </summary>
	class GeoTools : MapControl.GeoTools
	{
		public static double GetRhumbBearing(
			Location	start,
			Location	end)
		{
			double dLon = DegToRad(end.Longitude - start.Longitude);
			double latStart = DegToRad(start.Latitude);
			double dPhi = Math.Log(Math.Tan(DegToRad(end.Latitude) / 2 + Math.PI / 4)
					/ Math.Tan(latStart / 2 + Math.PI / 4));

			if (Math.Abs(dLon) > Math.PI)
			{
				dLon = dLon > 0
					   ? -(2 * Math.PI - dLon)
					   : (2 * Math.PI + dLon);
			}

			// Result is in degrees within (-180, 180], measured clockwise from north.
			return RadToDeg(Math.Atan2(dLon, dPhi));
		}
        //checks whether the working area is valid and does not exceed 85 degrees. It because of some strange problem with mercator projection on MapControl
		public static bool IsCircleValid(Location center, double radius)
		{
			// Only the due-north and due-south points are checked, as they reach the highest and
			// lowest latitudes of the circle.
			Location locationDegree0 = GetRhumbDestination(center, 0, radius);
			if (!LocationEx.IsValid(locationDegree0)
				 || locationDegree0.Latitude > 85)
				return false;

			Location locationDegree180 = GetRhumbDestination(center, 180, radius);
			if (!LocationEx.IsValid(locationDegree180)
				 || locationDegree180.Latitude < -85)
				return false;

			return true;
		}

		public static List<Location> GenerateCircle(Location center, double radius, int noOfPointsToGenerate, out  LocationRect boundingRect)
		{
			List<Location> locations = new List<Location>();
			// For example, 36 points gives a step of 10 degrees of azimuth.
			double dAzimuth = 360.0 / noOfPointsToGenerate;

			double west = center.Longitude;
			double east = center.Longitude;
		    double north = center.Latitude;
		    double south = center.Latitude;

		    for (double dAzimuthIterator = 0; dAzimuthIterator < 360; dAzimuthIterator += dAzimuth)
		    {
		        Location rhumbDestination = GetRhumbDestination(center, dAzimuthIterator, radius);
		        if (LocationEx.IsValid(rhumbDestination))
		        {
                    // Points on the eastern half must lie east of the centre and points on the
                    // western half west of it; a point that wrapped across the antimeridian is
                    // moved by 360 so the ring stays continuous and the bounding box does not span
                    // the whole globe.
                    if (dAzimuthIterator > 0 && dAzimuthIterator < 180 && rhumbDestination.Longitude < center.Longitude)
		                rhumbDestination.Longitude += 360;
		            else if (dAzimuthIterator > 180 && dAzimuthIterator < 360 && center.Longitude < rhumbDestination.Longitude)
		                rhumbDestination.Longitude -= 360;

		            locations.Add(rhumbDestination);

		            if (rhumbDestination.Longitude < west)
		            {
		                west = rhumbDestination.Longitude;
		            }
		            else if (rhumbDestination.Longitude > east) 
		            {
		                east = rhumbDestination.Longitude;
		            }

		            if (rhumbDestination.Latitude > north)
		            {
		                north = rhumbDestination.Latitude;
		            }
		            else if (rhumbDestination.Latitude < south)
		            {
		                south = rhumbDestination.Latitude;
		            } 
		            
		        }
                
			}

			// West or east may lie outside [-180, 180] after the shift above.
			boundingRect = new LocationRect(north, west, south, east);

			return locations;
		}

		public static Location GetRhumbDestination(
			Location	start,
			double		bearing,
			double		distance)
		{
			double dRad = distance / sm_a;
			double dBearing = DegToRad(bearing);
			double dLat1 = DegToRad(start.Latitude);
			double dLon1 = DegToRad(start.Longitude);

			// The latitude is clamped at the pole so the Mercator logarithm below stays finite.
			double dLat2 = dLat1 + dRad * Math.Cos(dBearing);
			if (dLat2 > Math.PI/2.0)
				dLat2 = Math.PI/2.0;
			else if (dLat2 < -Math.PI/2.0)
				dLat2 = -Math.PI/2.0;

			double dPhi = Math.Log(Math.Tan(dLat2/2 + Math.PI/4)/Math.Tan(dLat1/2 + Math.PI/4));
			
			double q = Math.Abs(dLat2 - dLat1) > 1E-10
					   ? (dLat2 - dLat1) / dPhi
					   : Math.Cos(dLat1);

			double dLon = dRad * Math.Sin(dBearing) / q;

			// check for going past the pole, normalise latitude if so
			if (Math.Abs(dLat2) > Math.PI / 2)
				dLat2 = dLat2 > 0 ? Math.PI - dLat2 : -Math.PI - dLat2;

			// Normalises the longitude to [-180, 180); adding 3*pi keeps the operand of % positive
			// for inputs down to -3*pi.
			double dLon2 = (dLon1 + dLon + 3 * Math.PI) % (2 * Math.PI) - Math.PI;

			return new Location(RadToDeg(dLat2), RadToDeg(dLon2));
		}

		public static List<Location> GenerateRhumbline(
			Location				startPoint, 
			Location				endPoint,
			bool					isIncludeExtremePoints = false,
			double					maxDistanceInMeters = 926 * 100)
		{
			double	distance			= GetRhumbDistance(startPoint, endPoint);
			
			// Short legs are returned as the two end points, whatever isIncludeExtremePoints is
			// set to.
			if (distance <= maxDistanceInMeters)
				return new List<Location>{ startPoint, endPoint };

			// The default spacing of 92600 m is 50 nautical miles, as 926 m is half a nautical
			// mile.
			List<Location>	locations	= new List<Location>((int)Math.Ceiling(distance / maxDistanceInMeters) + 1);
			if (isIncludeExtremePoints)
				locations.Add(startPoint);


			double				newDistance = maxDistanceInMeters;
			double				bearing		= GetRhumbBearing(startPoint, endPoint);

			while (newDistance < distance)
			{
				// Every point is measured from the start along one fixed bearing, so rounding
				// errors do not build up from step to step.
				Location	newLocation	= GetRhumbDestination(startPoint, bearing, newDistance);
				locations.Add(newLocation);

				newDistance += maxDistanceInMeters;
			}

			if (isIncludeExtremePoints)
				locations.Add(endPoint);

			return locations;
		}


        public static Location TrackPointToLocation(TrackPoint trackPoint)
	    {
	        return new Location(trackPoint.Latitude, trackPoint.Longitude);
	    }

		public static Location TryToPutLocationToRect(LocationRect rect, Location location) 
		{
			// A rect that crosses the antimeridian has East less than West; the location is then
			// only normalised.
			if (rect.East < rect.West)
				return new Location(location.Latitude, MapLongitudeTo180_180(location.Longitude));

			// put location on the left border of the rect
			if (location.Longitude <= rect.East)
				return new Location(location.Latitude, location.Longitude + 360 * (int)((rect.East - location.Longitude) / 360));

		    // put location on the right border of the rect
		    return new Location(location.Latitude, location.Longitude - 360 * (int)((location.Longitude - rect.West) / 360));
		}

		/// <summary>
		/// Make continuous list of leg locations.
		/// The returned list is short list of points which represents polyline
		/// Smallest distance between following points with respect to antimeridian must be smaller than 360 degree
		/// </summary>
		/// <param name="locations">string of locations that represents </param>
		/// <returns></returns>
		public static List<Location> FlattenLegLocations(List<Location> locations)
		{
			if (locations.Count < 1)
 				return locations;

			var flatLocations = new List<Location>(locations.Count) { locations[0] };

			for (int i = 1; i < locations.Count; i++)
			{
				var lastPoint = flatLocations[i - 1];
				var currentPoint = locations[i];
				// Each point is shifted by whole turns to lie within 180 degrees of the previous
				// flattened point, so 179 followed by -179 becomes 179 and 181.
				var newLongitude = currentPoint.Longitude - 360 * Math.Round((currentPoint.Longitude - lastPoint.Longitude) / 360);
				flatLocations.Add(new Location(currentPoint.Latitude, newLongitude));
			}

			return flatLocations;
		}

		/// <summary>
		/// The Coordinates can be shifted by 360 to right or to left. It depends on if the legCoordinates and mapBoundings are overlaped.
		/// In some cases the leg coordinates can be show twice - on the left side and right side of the map
		/// </summary>
		/// <param name="mapBounding"></param>
		/// <param name="coordinates"></param>
		/// <param name="coordinatesBounding"></param>
		/// <returns></returns>
		public static List<IEnumerable<Location>> CorrectLegCoordinates(LocationRect mapBounding, IEnumerable<Location> coordinates, LocationRect coordinatesBounding)
		{
			var deltaCenterLongitude = mapBounding.Center.Longitude - coordinatesBounding.Center.Longitude;
			// Smallest whole-turn shift that moves the leg box onto or east of the map centre, the
			// second copy being one turn to the west; the leg is drawn once for each copy that
			// overlaps the map.
			var shiftToRightSide = 360 * (int)Math.Ceiling(deltaCenterLongitude/360);
			var shiftToLeftSide = shiftToRightSide - 360;

			var coordinatesBoundsMovedToRight = new LocationRect(
				coordinatesBounding.North, 
				coordinatesBounding.West + shiftToRightSide,
				coordinatesBounding.South,
				coordinatesBounding.East + shiftToRightSide);

			var coordinatesBoundsMovedToLeft = new LocationRect(
				coordinatesBounding.North,
				coordinatesBounding.West + shiftToLeftSide,
				coordinatesBounding.South,
				coordinatesBounding.East + shiftToLeftSide);

			var result = new List<IEnumerable<Location>>();
			
			if (coordinatesBoundsMovedToRight.West < mapBounding.East)
			{
				result.Add(coordinates.Select(coord => new Location(coord.Latitude, coord.Longitude + shiftToRightSide)));
			}

			if (mapBounding.West < coordinatesBoundsMovedToLeft.East)
			{
				result.Add(coordinates.Select(coord => new Location(coord.Latitude, coord.Longitude + shiftToLeftSide)));
			}

			return result;
		}

		/// <summary>
		/// When Points are Clockwise orientated, usually surrounded are hole, so exclude it
		/// false  - CounterClockwise
		/// true - Clockwise
		///
		/// ClockWise is:
		/// det(
		///	[sx] [sy] [1],
		///	[tx] [ty] [1],
		///	[ux] [uy] [1]
		/// ) &lt; 0
		///
		/// Where:
		///  Triangle{ (sx, sy), (tx, ty), (ux, uy) } are the top-most point and its neighbours
		/// </summary>
		public static bool? IsClockWiseOriented(List<Location> flatGeography)
		{
			if (flatGeography == null || flatGeography.Count < 3)
				return null;

			int n = flatGeography.Count;
			// The vertex with the highest latitude lies on the convex hull, so the turn made there
			// gives the winding of the whole ring.
			int nextTopRight = 0;
			double? topRightLongitude = null;

			for (int i = 1; i < n; i++)
			{
				// I choose the most top object, and among equally top ones the most right one
				if ((flatGeography[nextTopRight].Latitude < flatGeography[i].Latitude)
					 || ((Math.Abs(flatGeography[nextTopRight].Latitude - flatGeography[i].Latitude) < double.Epsilon)
						 && topRightLongitude.GetValueOrDefault(double.MinValue) <= flatGeography[i].Longitude))
				{
					nextTopRight = i;
					topRightLongitude = flatGeography[nextTopRight].Longitude;
				}
			}

			Location topRightObject = flatGeography[nextTopRight];

			// Next have to find subsequent element - it can't be equal to topRight Element
			int nextObjectIndexIn1 = -1;
			for (int i = 1; i < n; i++)
			{
				int x = (nextTopRight + i)%n;
				Location loc = flatGeography[x];
				if (!loc.Equals(flatGeography[nextTopRight]))
				{
					nextObjectIndexIn1 = (nextTopRight + i)%n;
					break;
				}
			}
			if (nextObjectIndexIn1 == -1)
				return null;

			int previousObjectIndexIn1 = -1;
			// How far ahead the next vertex is; the backward search stops before that index so the
			// previous vertex never coincides with it.
			int distance = nextObjectIndexIn1 > nextTopRight ? nextObjectIndexIn1 - nextTopRight : nextObjectIndexIn1 + n - nextTopRight;
			for (int i = n - 1; distance < i; i--)
			{
				int x = (nextTopRight + i)%n;
				Location loc = flatGeography[x];
				if (!loc.Equals(flatGeography[nextTopRight]))
				{
					previousObjectIndexIn1 = (nextTopRight + i) % n;
					break;
				}
			}
			if (previousObjectIndexIn1 == -1)
				return null;

			Location previousObject = flatGeography[previousObjectIndexIn1];
			Location nextObject = flatGeography[nextObjectIndexIn1];

			// A 3x3 determinant expanded along the column of ones, as in the summary; the three
			// pairs feed the 2x2 minors.
			List<Tuple<double, double[,]>> data = new List<Tuple<double, double[,]>>
			                                      {
													  Tuple.Create(1.0, new [,]{{topRightObject.Longitude, topRightObject.Latitude}, {nextObject.Longitude, nextObject.Latitude}}),
													  Tuple.Create(-previousObject.Longitude, new [,]{{1.0, topRightObject.Latitude}, {1.0, nextObject.Latitude}}),
													  Tuple.Create(previousObject.Latitude, new [,]{{1.0, topRightObject.Longitude}, {1.0, nextObject.Longitude}})
			                                      };
			double result = 0.0;
			foreach (var tuple in data)
			{
				double[,] m = tuple.Item2;
				result += tuple.Item1 * (m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]);
			}

			return result < 0;
		}
	}
}
