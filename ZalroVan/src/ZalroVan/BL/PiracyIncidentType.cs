/*
 * Piracy incident kinds, numbered from zero in declaration order, so Kidnap is 8.
 */
namespace ZalroVan.BL
{
    public enum PiracyIncidentType
    {
        AttemptedRobbery = 0,
        SuspiciousApproach,
        Theft,
        AttemptedAttack,
        AttemptedBoarding,
        ArmedRobbery,
        ArmedAssault,
        Hijack,
        Kidnap
    }
}
