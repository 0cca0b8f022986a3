/*
 * Builds random names by joining a surname to a given name from the male or female list. All three
 * lists load lazily from comma-separated localized strings on first use, drop blank entries, and
 * are cached in static fields.
 */
using System;
using System.Collections.Generic;

using FF.Common;
using Assets.Src.SG.Server.Enum;

class NameUtil{

    static IList<string> surnameList = new List<string>();
    static IList<string> maleNameList = new List<string>();
    static IList<string> femaleNameList = new List<string>();

    public static string GetRandomName(Gender gender){
        Random rd = new Random();
        // Next(0, Count) excludes Count, so with three surnames the index is 0, 1 or 2.
        string surname = SurnameList[rd.Next(0, SurnameList.Count)];
        // Any gender other than MALE takes a given name from the female list.
        if(gender == Gender.MALE)
            return surname.Append(MaleNameList[rd.Next(0, MaleNameList.Count)]);
        else
            return surname.Append(FemaleNameList[rd.Next(0, FemaleNameList.Count)]);
    }

    static IList<string> SurnameList{
        get{
            // The list is reloaded only while empty, so a source string with no non-blank entries
            // is read again on every access.
            if(surnameList.IsBlank())
                surnameList = CommonExtensions.GetLan("SURNAME_LIST").SplitByChar(',').Stream().Filter(FFExtensions.IsNotBlank).ToList();
            return surnameList;
        }
    }
    static IList<string> MaleNameList{
        get{
            if(maleNameList.IsBlank())
                maleNameList = CommonExtensions.GetLan("MALE_NAME_LIST").SplitByChar(',').Stream().Filter(FFExtensions.IsNotBlank).ToList();
            return maleNameList;
        }
    }
    static IList<string> FemaleNameList{
        get{
            if(femaleNameList.IsBlank())
                femaleNameList = CommonExtensions.GetLan("FEMALE_NAME_LIST").SplitByChar(',').Stream().Filter(FFExtensions.IsNotBlank).ToList();
            return femaleNameList;
        }
    }
}
