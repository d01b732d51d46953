// Stand-in for the licensing toolkit's licence level enum (outside licensing toolkit, not served here).
namespace Galtarix.GaltarixLicensing.KLC
{
    public enum LicenseLevel
    {
        Galtarix_NONE,
        KVRS5_BASIC,
        KVRS5_STANDARD,
        KVRS5_PREMIUM
    }
}
