namespace Tallevio.CR.Agent.Core.Services.DataAccess.CashDrawer.Utils
{
    public static class CashDrawerHelper
    {
        /// <summary>
        /// Turns a comma-separated list of decimal codes into a string of characters, for example
        /// "27,112,0" becomes the characters 27, 112 and 0.
        /// </summary>
        public static string ControlCodeToAscii(string controlCode)
        {
            string controlCodeAscii = string.Empty;
            // Entries that are not integers or fall outside 0 to 255 are dropped without notice,
            // so 256 is skipped and an input with no valid entry gives an empty string.
            controlCode.Split(",").ToList().ForEach(entry => { if(int.TryParse(entry, out int target) && target >= 0 && target <= 255) { controlCodeAscii += (char)target; } });
            return controlCodeAscii;
        }

        /// <summary>
        /// Compares the first three characters case-insensitively, so "com3" is accepted, and a
        /// null value or one shorter than three characters is not a port.
        /// </summary>
        public static bool ValueIsCOMPort(string value)
        {
            return value?.StartsWith("COM", StringComparison.OrdinalIgnoreCase) == true;
        }

        public static bool ValueIsLPTPort(string value)
        {
            return value?.StartsWith("LPT", StringComparison.OrdinalIgnoreCase) == true;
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
