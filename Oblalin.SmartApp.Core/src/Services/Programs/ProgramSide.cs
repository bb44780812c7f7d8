/*
 * Side a program applies to; unlike Side, it also has Both.
 */
namespace Oblalin.SmartApp.Core.Services.Programs
{
    public enum ProgramSide
    {
        Left,
        Right,
        Both
    }
}
