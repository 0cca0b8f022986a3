/*
 * Turns an old and a new power value into view data for the power change display: a colored,
 * signed difference in Alter, and two digit lists in OldPower and NewPower padded to equal length.
 */
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using UnityEngine;

namespace Assets.Src.SG.M.MPlayer.View.Power
{
    class PowerPresenter : Presenter
    {
        [Inject]
        private PowerViewData mPVD;
        [Inject]
        private PlayerEventGroup mPEG;

        private GameObject powerPanel;

        public void UpdateInfo(long oldPower, long newPower)
        {
            // A positive change gets a leading plus and green. Zero or a drop goes red with no
            // plus; for example, 500 to 450 gives "-50".
            long alter = newPower - oldPower;
            if (alter > 0)
            {
                mPVD.Alter.Value = "+{0}".Formatx(alter).FormatColor(Color.green);
            }
            else
            {
                mPVD.Alter.Value = "{0}".Formatx(alter).FormatColor(Color.red);
            }

            char[] np = newPower.ToString().ToCharArray();
            char[] op = oldPower.ToString().ToCharArray();
            // Both lists are cleared first, so a repeated call replaces the digits instead of
            // appending to them.
            mPVD.NewPower.Clear();
            mPVD.OldPower.Clear();

            // The shorter number is padded with leading "0" entries. For example, old 980 and new
            // 1234 give OldPower 0,9,8,0 and NewPower 1,2,3,4. With equal lengths, neither list is
            // padded.
            if (np.Length > op.Length)
            {
                foreach (char item in np)
                {
                    mPVD.NewPower.Add(item.ToString());
                }

                for (int i = op.Length; i < np.Length; i++)
                {
                    mPVD.OldPower.Add("0");
                }

                foreach (char item in op)
                {
                    mPVD.OldPower.Add(item.ToString());
                }
            }
            else
            {
                for (int i = np.Length; i < op.Length; i++)
                {
                    mPVD.NewPower.Add("0");
                }

                foreach (char item in np)
                {
                    mPVD.NewPower.Add(item.ToString());
                }

                foreach (char item in op)
                {
                    mPVD.OldPower.Add(item.ToString());
                }
            }
        }
    }
}
