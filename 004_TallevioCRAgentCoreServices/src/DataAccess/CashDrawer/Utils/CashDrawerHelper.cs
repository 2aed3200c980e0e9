namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils
{
    public static class CashDrawerHelper
    {
        /// <summary>
        /// Turns a comma-separated list of decimal codes into a string of characters, for example
        /// "27,112,0" becomes the characters 27 and 112.
        /// </summary>
        public static string ControlCodeToAscii(string controlCode)
        {
            string controlCodeAscii = string.Empty;
            // Entries that are not integers or fall outside 1 to 255 are dropped without notice,
            // so 0 and 256 are skipped and an input with no valid entry gives an empty string.
            controlCode.Split(",").ToList().ForEach(entry => { if(int.TryParse(entry, out int target) && target >= 1 && target <= 255) { controlCodeAscii += (char)target; } });
            return controlCodeAscii;
        }

        /// <summary>
        /// Compares the first three characters case-insensitively, so "com3" is accepted, and a
        /// value shorter than three characters throws.
        /// </summary>
        public static bool ValueIsCOMPort(string value)
        {
            // Substring throws on a null value or one shorter than three characters, so callers
            // must check the target first.
            return string.Equals(value.Substring(0, 3), "COM", StringComparison.OrdinalIgnoreCase);
        }

        public static bool ValueIsLPTPort(string value)
        {
            return string.Equals(value.Substring(0, 3), "LPT", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds the path by simple concatenation under C:\ssi, the folder that FileExist
        /// searches.
        /// </summary>
        public static string GetFullFileNameFileCashDrawer(string fileName)
        {
            return "C:\\ssi\\" + fileName;
        }
    }
}
