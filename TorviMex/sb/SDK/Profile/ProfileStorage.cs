/*
 * Base store of profile paths; ProfileCount counts the list from GetProfilesList, which returns a
 * new empty list, so the count reads 0.
 */
using System.Collections.Generic;


namespace TorviMex.sb.SDK.Profile
{
    public class ProfileStorage
    {
        public int ProfileCount => GetProfilesList().Count;

        public List<string> GetProfilesList()
        {
            return new List<string>();
        }
        public bool ProfileExists(string path)
        {
            return true;
        }
        public void AddProfile(string path)
        {

        }
        public void SetProfileUnused(string path)
        {

        }
    }
}
