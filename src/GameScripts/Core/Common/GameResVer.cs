/*
 * Holds a single integer resource version number, readable and writable through Ver.
 */
namespace Assets.Src.Core.Common
{
  internal class GameResVer
   {
       private int ver;

       public GameResVer(){
       }

       public int Ver{
           get{
           return ver;
           }
           set{
           ver=value;
           }
       }
   }
}
