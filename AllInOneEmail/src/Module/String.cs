namespace Module
{
    /// <summary>
    /// The program's strings are hidden behind keys. This stand-in decodes nothing and holds no
    /// text for them: it gives back the key it is asked for.
    /// </summary>
    public class String
    {
        public static String Default { get; } = new String();

        public string this[string key] => key;
    }
}
