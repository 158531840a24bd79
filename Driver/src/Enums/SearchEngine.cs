/*
 * Engine choice: Bing gets BingExtractor, any other value GoogleExtractor.
 */
namespace Driver.Enums
{
    public enum SearchEngine
    {
        Google,
        Bing
    }
}
