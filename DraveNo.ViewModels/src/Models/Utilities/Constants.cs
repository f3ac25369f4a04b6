namespace DraveNo.Models.Utilities
{
    public static class Constants
    {
        /// <summary>
        /// Append adds the given profiles to those saved; Override writes them as the whole file.
        /// </summary>
        public enum WRITE_JSON_MODE
        {
            Append,
            Override
        }
    }
}
