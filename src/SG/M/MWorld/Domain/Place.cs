/*
 * Abstract base for map places. It holds the position and name, both fixed in the constructor,
 * plus a mutable Going flag. Each subclass reports its own PlaceType.
 */
namespace Assets.Src.SG.M.MWorld.Domain
{
    using FF.Common;

    public abstract class Place
    {
        private Pos mPos;
        private string mName;
        private bool mGoing;

        public Place(Pos pos, string name)
        {
            mPos = pos;
            mName = name;
        }

        public Pos Position
        {
            get { return mPos; }
        }

        public string Name
        {
            get { return mName; }
        }

        public bool Going
        {
            get { return mGoing; }
            set { mGoing = value; }
        }

        public abstract PlaceType Type { get; }
    }
}
