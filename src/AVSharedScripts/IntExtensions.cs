namespace AVSharedScripts
{
    public static class IntExtensions
    {
        /// <summary>
        /// The number with the separator every three digits, e.g. 250000 with " " gives "250 000".
        /// </summary>
        public static string NumberCoder(this int number, string separator)
        {
            return AVMathFunctions.NumberCoder(number, separator);
        }
    }
}
