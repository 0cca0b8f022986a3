/*
 * Read-only record of one coliseum fight, keyed by RecordID through Keyable<long>; it holds the
 * attacking and defending players and the record type, and all of these can be set only inside the
 * class.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MColiseum.Domain;

namespace Assets.Src.SG.M.MColiseum.Domain
{
    class ColiseumRecord : Keyable<long>
    {
        public long RecordID { get;  private set; }
        
        public bool Unread
        {
            get { return true; }
        }

        public long Time
        {
            get { return 0; }
        }
        
        public MCommon.PlayerInfo.Domain.BasicPlayer AttackPlayer { get; private set; }

        public MCommon.PlayerInfo.Domain.BasicPlayer DefendPlayer { get; private set; }

        public ColiseumRecordType  RecordType { get; private set; }

        public long GetKey()
        {
            return (RecordID);
        }
        
    }
}
