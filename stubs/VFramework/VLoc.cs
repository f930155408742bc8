// Stand-in for VFramework, the maker's own framework, which can't be had: the localizer.
namespace VFramework
{
    public static class VLoc
    {
        /// <summary>
        /// The localized text. The program ships no translations, so it is the text itself.
        /// </summary>
        public static string Get(string text)
        {
            return text;
        }
    }
}
