/*
 * MALE is 1 and FEMALE 2, so the default value 0 has no name.
 */
using System;
namespace Assets.Src.SG.Server.Enum
{
    public enum Gender
    {
        MALE = 1,
        FEMALE = 2,
    }
}
