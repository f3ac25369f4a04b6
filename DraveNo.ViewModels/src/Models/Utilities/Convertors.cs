namespace DraveNo.Models.Utilities
{
    public static class Convertors
    {
        /// <summary>
        /// The key that makes two profiles the same: user name, server and port.
        /// </summary>
        public static string ProfileKeyBuilder(string? username, string? ip, string? port)
        {
            return $"{username}@{ip}:{port}";
        }
    }
}
