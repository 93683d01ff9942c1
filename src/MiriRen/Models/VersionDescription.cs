/*
 * Pairs a version code string with a description string.
 */
namespace MiriRen.Models
{
    public class VersionDescription
    {
        public string VersionCode { get; set; }
        public string Description { get; set; }
    }
}
