/*
 * Pairs a raw version string with its display text. ToString returns the display text, so list
 * controls show that while version keeps the raw value.
 */
namespace MagSiteManLib
{
    public class VerListItem
    {
        public string version;
        public string readableString;

        public VerListItem(string readableString, string version)
        {
            this.readableString = readableString;
            this.version = version;
        }

        public override string ToString()
        {
            return readableString;
        }
    }
}
