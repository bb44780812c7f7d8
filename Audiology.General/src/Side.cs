/*
 * Declares the Side enum with three members.
 */
namespace Audiology.General
{
    public enum Side
    {
        /// <summary>
        /// Unknown comes first, so it is 0, the default for unset values.
        /// </summary>
        Unknown,
        Right,
        Left
    }
}
