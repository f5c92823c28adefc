/*
 * Defines SourceType, an enum with two values, SGT and File.
 */
namespace Export2WAPRO
{
    public enum SourceType
    {
        SGT,
        File
    }
}
