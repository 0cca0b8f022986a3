/*
 * Names three skill natures by explicit codes 1 to 3, so zero has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum SkillNature
    {
        POLITICS = 1,
        ACTIVE = 2,
        PASSIVE = 3,
    }
}
