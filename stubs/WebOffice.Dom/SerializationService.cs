// Stand-in for the maker's LordaLia.WebOffice.Dom SerializationService: the two value parsers that
// 002's reader calls, doing what the inline parsing in 002's other files does.
namespace LordaLia.WebOffice.Dom
{
    public static class SerializationService
    {
        // "1" is true, "0" is false, anything else (or null) is no value.
        public static bool? DeserializeNullableBool(string value)
        {
            if ("1".Equals(value)) return true;
            if ("0".Equals(value)) return false;
            return null;
        }

        // uint.TryParse with the current culture and default style; no value when it fails.
        public static uint? TryParseUInt32(string value)
        {
            uint parsed;
            if (value != null && uint.TryParse(value, out parsed)) return parsed;
            return null;
        }
    }
}
