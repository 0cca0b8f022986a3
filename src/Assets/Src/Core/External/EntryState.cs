/*
 * Entry states offline, online and maintain, numbered implicitly from zero.
 */
namespace Assets.Src.Core.External
{
    public enum EntryState
    {

        OFFLINE ,


        ONLINE ,

 
        MAINTAIN

    }
}
