/*
 * Holds one piracy incident record, as filled from the deserialized feed, with two derived
 * read-only values: a display name for the incident type and a map Location built from latitude
 * and longitude.
 */
using System;
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.UI.Controls;

namespace ZalroVan.BL
{
    public class PiracyIncident
    {
        public string IncidentNumber { get; set; }

        public DateTime Timestamp { get; set; }

        public PiracyIncidentType TypeOfIncident { get; set; }

        /// <summary>
        /// Computed on every read rather than stored, so it always matches the current
        /// TypeOfIncident.
        /// </summary>
        public string TypeOfIncidentName => TypeToString(TypeOfIncident);

        public string Area { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string VesselName { get; set; }

        public string VesselFlag { get; set; }

        public string VesselType { get; set; }

        public string Narrative { get; set; }

        public string Source { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// A new Location is created on each access, with latitude passed first.
        /// </summary>
        public Location Location => new Location(Latitude, Longitude);

        public static string TypeToString(PiracyIncidentType type)
        {
            switch (type)
            {
                case PiracyIncidentType.AttemptedRobbery:
                    return "Attempted robbery";
                case PiracyIncidentType.SuspiciousApproach:
                    return "Suspicious approach";
                case PiracyIncidentType.Theft:
                    return "Theft";
                case PiracyIncidentType.AttemptedAttack:
                    return "Attempted attack";
                case PiracyIncidentType.AttemptedBoarding:
                    return "Attempted boarding";
                case PiracyIncidentType.ArmedRobbery:
                    return "Armed robbery";
                case PiracyIncidentType.ArmedAssault:
                    return "Armed assault";
                case PiracyIncidentType.Hijack:
                    return "Hijack";
                case PiracyIncidentType.Kidnap:
                    return "Kidnap";
                // Any value not listed above, including values added to the enum later, displays
                // as "<Unknown>".
                default:
                    return "<Unknown>";
            }
        }
    }
}
