// Stand-in for the native core's licence types (TeltaTro.Licensing). The stand-in core holds no
// licence, so it never hands out LicenseInformation.
namespace TeltaTro.Licensing
{
    public enum LicenseType
    {
        None = 0
    }

    /// <summary>What a licensed core reports about its licence.</summary>
    public class LicenseInformation
    {
        public string SerialNumber { get; set; }
        public string AccessCode { get; set; }
        public string LicenseInformationString { get; set; }
        public string AdvancedTrialPeriodInformationString { get; set; }
        public LicenseType LicenseType { get; set; }
    }
}
